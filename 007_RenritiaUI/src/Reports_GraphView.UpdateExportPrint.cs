/*
 * Provides the interaction, refresh, export and print side of a TeeChart graph view whose bottom
 * axis holds OLE Automation dates. Mouse handlers turn pixel positions into dates and values,
 * report them to the main form and toolbar boxes, and may snap the reading to the synchronized
 * cursor. The Update* methods rebuild parts of the chart in a set order: clear events and breaks,
 * recompute the Y axis, plot events and breaks again, then refresh. Export and print put a
 * file-info header above the chart header and set it back afterwards. Legend items may carry text
 * after a colon, and several methods cut that text back to the series name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Steema.TeeChart;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Document;
using Steema.TeeChart.Styles;
using System.Drawing;
using System.IO;
using Steema.TeeChart.Tools;
using Renritia.UI;
using Renritia.Common.Resources;
using ActiproSoftware.UIStudio.Dock;

namespace Renritia.UI
{
    public partial class Reports_GraphView : BaseForm
    {
        #region EventHandlers
        /// <summary>
        /// Mouse Double Click event for tchart
        /// </summary>
        private void tChart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Any exception is logged and swallowed, so a failure in the main form's update does
            // not escape the mouse handler.
            try
            {
                // The flag is read only here and is set to true again at the end of every call. A
                // caller that sets it to false suppresses just the next double-click.
                if (EventInfoShowBlank == true)
                {
                    Rectangle chartrect = tChart1.Chart.ChartRect;

                    // The comparisons are strict, so a click exactly on the plot rectangle's
                    // border is ignored.
                    if ((e.X > chartrect.Left) && (e.X < chartrect.Right) && (e.Y > chartrect.Top) && (e.Y < chartrect.Bottom))
                    {
                        int X = e.X;
                        // This builds a ±5 pixel window around the click, so a click at X=200
                        // gives 195..205.
                        int Xlower = X - 5;
                        int Xupper = X + 5;

                        // A window edge that falls outside the plot is pulled two pixels inside
                        // it. For example, with Left=50 and a click at X=53, Xlower goes from 48
                        // to 52.
                        if (Xlower < tChart1.Chart.ChartRect.Left)
                        {
                            Xlower = tChart1.Chart.ChartRect.Left + 2;
                        }
                        if (Xupper > tChart1.Chart.ChartRect.Right)
                        {
                            Xupper = tChart1.Chart.ChartRect.Right - 2;
                        }

                        // CalcPosPoint maps a pixel to a bottom-axis value, which is an OA date,
                        // so FromOADate turns it into a DateTime.
                        double Xout = (double)tChart1.Chart.Axes.Bottom.CalcPosPoint(Xlower);
                        double Xout1 = (double)tChart1.Chart.Axes.Bottom.CalcPosPoint(Xupper);

                        // The exact clicked time goes to UpdateEventInfo as the third argument,
                        // after the two window bounds.
                        DateTime dt = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.CalcPosPoint(e.X));

                        mainform.UpdateEventInfo(DateTime.FromOADate(Xout), DateTime.FromOADate(Xout1), dt);
                    }
                }
                EventInfoShowBlank = true;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

       
        /// <summary>
        /// Gets the Date & Time Range for maximum range
        /// </summary>
        /// <param name="date"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        private void GetDateRange(double date, out DateTime fromDate, out DateTime toDate)
        {
            // The date is mapped to its pixel, and the points 3 pixels either side are mapped
            // back. The window's width in time therefore follows the zoom: if 1 day spans 480
            // pixels, each pixel is 3 minutes and the window is 18 minutes wide. Unlike the
            // double-click handler, the pixels are not clamped to the plot rectangle.
            int iPos = tChart1.Chart.Axes.Bottom.CalcPosValue(date);

            int eX = iPos + 3;
            int sX = iPos - 3;

            double toDouble = (double)tChart1.Chart.Axes.Bottom.CalcPosPoint(eX);
            toDate = DateTime.FromOADate(toDouble);

            double fromDouble = (double)tChart1.Chart.Axes.Bottom.CalcPosPoint(sX);
            fromDate = DateTime.FromOADate(fromDouble);
        }
       

        /// <summary>
        /// Redraw Legend for Graph
        /// </summary>
        private void RefreshLegend()
        {
            // Matching runs only when the legend already has items, but the chart is refreshed in
            // every case.
            if (tChart1.Legend != null && tChart1.Legend.Items != null && tChart1.Legend.Items.Count > 0)
            {
                // Sensor lines come first, then setpoint lines, so sensors get the first chance to
                // claim legend items.
                List<FastLine> TotalSensor = new List<FastLine>();
                if (LineObj != null)
                {
                    TotalSensor.AddRange(LineObj);
                }
                if (LineSPObj != null)
                {
                    TotalSensor.AddRange(LineSPObj);
                }

                // Each active, visible, in-legend line takes the first legend item whose name part
                // equals its title. Setting the item's text to the title drops any ":value"
                // suffix.
                for (int i = 0; i < TotalSensor.Count; i++)
                {
                    if (TotalSensor[i].Active == true && TotalSensor[i].Visible == true && TotalSensor[i].ShowInLegend == true)
                    {
                        for (int j = 0; j < tChart1.Legend.Items.Count; j++)
                        {
                            LegendItem lItem = tChart1.Legend.Items[j];
                            string srcName = "";
                            if (lItem.Text != null)
                            {
                                // Only a colon after the first character separates the name. "T1:
                                // 4.5" gives "T1", while a text that starts with a colon is
                                // compared whole.
                                if (lItem.Text.IndexOf(":") > 0)
                                {
                                    srcName = lItem.Text.Substring(0, lItem.Text.IndexOf(":"));
                                }
                                else
                                {
                                    srcName = lItem.Text;
                                }
                            }
                            if (lItem != null)
                            {
                                // An item with null or empty text has an empty name, which matches
                                // any line, so the first line to reach it gives it its title.
                                if (TotalSensor[i].Title == srcName || srcName == "")
                                {
                                    lItem.Text = TotalSensor[i].Title;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            this.tChart1.Refresh();
        }

        /// <summary>
        /// Update Sensor View.
        /// </summary>
        public void UpdateSensorView()
        {
            // The value cursor is switched off here. MouseMove switches it back on when Show
            // Values or Sync Legend is checked.
            cursorTool2.Active = false;
            strQuery = "";
            // Sensors the filter hides are also taken out of the legend. Sensors it shows stay in
            // the legend, and their lines follow the legend check status.
            foreach (string sensor in sensorsPlotted.Keys)
            {
                if (SensorFilter.GetSensorVisibility(sensor))
                {
                    sensorsPlotted[sensor].Visible = SensorFilter.GetSensorLegendCheckStatus(sensor);
                    sensorsPlotted[sensor].ShowInLegend = true;
                }
                else
                {
                    sensorsPlotted[sensor].Visible = false;
                    sensorsPlotted[sensor].ShowInLegend = false;
                }
            }

            // This builds a quoted, comma-separated list with a trailing comma: sensors A and B
            // give "'A','B',". The list is empty when no sensor is visible.
            foreach (string sensor in sensorsPlotted.Keys)
            {
                if (SensorFilter.GetSensorVisibility(sensor))
                {
                    strQuery += "'" + sensor + "',";
                }
            }

            // The legend is cleared and rebuilt through the replot. SetYAxisMinMax runs between
            // clearing and plotting, so events and breaks are plotted after the axis update.
            tChart1.Legend.Items.Clear();
            ClearEvents();
            ClearBreaks();
            SetYAxisMinMax();
            PlotEvents();
            PlotBreaks();
            tChart1.Refresh();

            // The cursor is recentred after the refresh, and only then are legend names restored.
            SetCursorToolToMiddle(XCrossHair, YCrossHair);
            RefreshLegend();
           
            // When the toolbar button's text equals the BreaksOn resource string, the break lines
            // PlotBreaks just drew are hidden again.
            if (tsbBreaksOff.Text == ControlResource.Reports_GraphView_BreaksOn)
            {
                foreach (var fastNew in LineBreakObj)
                {
                    fastNew.Visible = false;
                }
            }
        }

        /// <summary>
        /// Update Event View
        /// </summary>
        public void UpdateEventView()
        {
            // maxYVal is taken from the left axis as currently shown before events are replotted,
            // so they follow the displayed range.
            ClearEvents();
            maxYVal = tChart1.Chart.Axes.Left.Maximum;
            PlotEvents();
        }

        /// <summary>
        /// Update X-Axis on Date & Time Range
        /// </summary>
        public void UpdateDateRangeView()
        {
            UpdateScrollBarNoScroll();
            
            // This save is paired with ResetCrossHairPosition at the end of the method.
            SaveCrossHairPosition();
            if (XAutoScale == true)
            {
                XUserInput = false;
                XUserScale = false;
            }
            // Both branches switch to auto-scale and clear the user scale and user input modes, so
            // any date-range change drops a chosen time scale. With all dates, the window is the
            // data span widened by 5 minutes each side, so 08:00–18:00 shows 07:55–18:05.
            if (CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                XAutoScale = true;
                XUserInput = false;
                XUserScale = false;
                minDateTime = CData.StartDate.AddMinutes(-5);
                maxDateTime = CData.EndDate.AddMinutes(5);
            }
            else
            {
                XAutoScale = true;
                XUserInput = false;
                XUserScale = false;
                DateTime dt = CData.DateFilter.FromDate;
                // Rebuilding from its parts drops the fraction of a second, and the result has
                // Unspecified kind.
                DateTime dtNew = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second); 
                minDateTime = dtNew;
                maxDateTime = CData.DateFilter.ToDate;
            }
            SetXMinMax(minDateTime.ToOADate(), maxDateTime.ToOADate());

            tChart1.Refresh();

            ClearEvents();
            ClearBreaks();
            SetYAxisMinMax();
            PlotEvents();
            PlotBreaks();
            tChart1.Refresh();
            ResetCrossHairPosition();
        }

        /// <summary>
        /// When Legend Properties get Changes
        /// </summary>
        public void UpdateLegendPropChanged()
        {
            // Sensors and setpoints are rebuilt from scratch. RefreshLegend does nothing while the
            // legend has no items, so the chart is refreshed before it, and again afterwards to
            // show the renamed items.
            ClearSensors();
            ClearSetpoints();
            LoadSensors();
            LoadSetpoints();
            tChart1.Refresh();
            RefreshLegend();
            tChart1.Refresh();
        }

        

        /// <summary>
        /// Update View
        /// </summary>
        public void UpdateView()
        {
            // A full rebuild happens only when the temperature or pressure unit differs from the
            // cached strings. A change of date unit alone only replots the actual dates. The
            // caches are updated at the end, so the next call compares against this state.
            SaveCrossHairPosition();
            if (curTempUnit != Members.TemperatureUnit.ToString() || curPressureUnit != Members.PressureUnit.ToString())
            {
                ClearEvents();
                ClearBreaks();
                ClearSensors();
                ClearSetpoints();
                // Every series is removed, and the actual-time line is disposed and built again on
                // the chart so it exists before the plotting that follows.
                this.tChart1.Series.Clear();
                LabelYAxis();
                // sensorAdded is reset before LoadSensors runs again.
                sensorAdded = false;
                LineActualTime.Clear();
                LineActualTime.Dispose();
                LineActualTime = new FastLine(tChart1.Chart);
                LoadSensors();
                LoadSetpoints();
                // PlotLines runs when fewer than two sensors and setpoints were loaded in total,
                // or when neither a setpoint nor a sensor was found.
                if (noOfSensors + noOfSetpoints < 2 || (setPointFound == false && sensorFound == false))
                {
                    PlotLines();
                }
                // These copies are what ScaleScreen later applies to the left axis when the Y
                // scale is not user-set.
                minYValue = minYVal;
                maxYValue = maxYVal;
                PlotBreaks();

                PlotActualDate();

                LabelXAxis();
                // The display format is chosen only on this rebuild path.
                if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                {
                    strDisplayDateFormat = "dd-MM-yyyy HH:mm";
                }
                else
                {
                    strDisplayDateFormat = "MM-dd-yyyy HH:mm";
                }

                tChart1.Refresh();

                // The whole-graph Y extents are captured before SetYAxisMinMax changes the axis.
                maxYValForEntireGraph = maxYVal;
                minYValForEntireGraph = minYVal;
                // When breaks are off, the break lines drawn just above are hidden.
                if (BreaksOn == false)
                {
                    foreach (var fastNew in LineBreakObj)
                    {
                        fastNew.Visible = false;
                    }
                }
                SetYAxisMinMax();
                PlotEvents();
            }
            else if (curDateUnit != Members.DateUnit.ToString())
            {
                PlotActualDate();
            }
            tChart1.Refresh();
            ResetCrossHairPosition();
            // The units are cached as strings, matching the comparisons at the top of the method.
            this.curTempUnit = Members.TemperatureUnit.ToString();
            this.curPressureUnit = Members.PressureUnit.ToString();
            this.curDateUnit = Members.DateUnit.ToString();
        }


        /// <summary>
        /// Mouse Move
        /// </summary>
        private void tChart1_MouseMove(object sender, MouseEventArgs e)
        {
            Rectangle chartRect = tChart1.Chart.ChartRect;
            double lowerValue = 0;
            double higherValue = 0;
            double minSpan = 0;
            double offsetForTimeScale = 0;

            // The parent form is cast to MainForm, and both tool windows are looked up by their
            // type's full name.
            DockManager dockmanager = ((MainForm)ParentForm).MainDockManager;
            ToolWindow tw0 = dockmanager.ToolWindows[typeof(QuickLink).FullName];
            ToolWindow tw1 = dockmanager.ToolWindows[typeof(Reports_QuickLinks).FullName];

            // The snap tuning depends on which tool windows are auto-hidden. Both hidden gives
            // minSpan 350 and offset 0.21. Only one hidden gives 500 and 0.08. Neither hidden
            // gives 700 and 0.
            if (tw0 != null && tw0.State == ActiproSoftware.UIStudio.Dock.ToolWindowState.AutoHide)
            {
                if (tw1.State == ActiproSoftware.UIStudio.Dock.ToolWindowState.AutoHide)
                {
                    minSpan = 350;
                    offsetForTimeScale = 0.21;

                }
                else
                {
                    minSpan = 500;
                    offsetForTimeScale = 0.08;
                }
            }
            else if ((tw0 != null && tw0.State == ActiproSoftware.UIStudio.Dock.ToolWindowState.AutoHide) || tw1.State == ActiproSoftware.UIStudio.Dock.ToolWindowState.AutoHide)
            {
                minSpan = 500;
                offsetForTimeScale = 0.08;
            }
            else
            {
                offsetForTimeScale = 0;
                minSpan = 700;
            }

            // Readings are shown only inside the plot rectangle; outside it the boxes and legend
            // suffixes are cleared.
            if ((e.X > chartRect.Left) && (e.X < chartRect.Right) && (e.Y > chartRect.Top) && (e.Y < chartRect.Bottom))
            {
                // The Y value passes through float and is rounded to one decimal, so 12.345 shows
                // as "12.3", with the current culture's decimal separator.
                double dateValue = tChart1.Axes.Bottom.CalcPosPoint(e.X);
                double showValue = (float)tChart1.Axes.Left.CalcPosPoint(e.Y);
                string strShowValue = ((float)Math.Round(showValue, 1)).ToString();
                // With synchronized scrolling, a mouse date close enough to cursorTool1 snaps to
                // the cursor's date. The snap window's half-width is in days and depends on the
                // plot width and the scale.
                if (cursorTool1 != null && UIManager.SynchronizedScroll)
                {
                    if (chartRect.Right - chartRect.Left > minSpan)
                    {
                        if (XAutoScale == true)
                        {
                            // In auto-scale, the half-width is 1/120 of the visible range, so a
                            // 30-day range snaps within 0.25 days (6 hours) either side.
                            double range = tChart1.Chart.Axes.Bottom.Maximum - tChart1.Chart.Axes.Bottom.Minimum;
                            double offsetRange = range / 120;

                            lowerValue = cursorTool1.XValue - offsetRange;
                            higherValue = cursorTool1.XValue + offsetRange;
                        }
                        else if (timeScale == Renritia.Document.Enumerations.TimeScaleUserScale.Seven_DaysPerWin)
                        {
                            // With offset 0.08, the half-width is 0.0505 + 0.0133 ≈ 0.064 days,
                            // about 1.5 hours.
                            lowerValue = cursorTool1.XValue - 0.0505 - offsetForTimeScale / 6;
                            higherValue = cursorTool1.XValue + 0.0505 + offsetForTimeScale / 6;
                        }
                        else if (timeScale == Renritia.Document.Enumerations.TimeScaleUserScale.Thirty_DaysPerWin)
                        {
                            lowerValue = cursorTool1.XValue - 0.1705 - offsetForTimeScale;
                            higherValue = cursorTool1.XValue + 0.1705 + offsetForTimeScale;
                        }
                        else if (timeScale == Renritia.Document.Enumerations.TimeScaleUserScale.FortyFive_DaysPerWin)
                        {
                            lowerValue = cursorTool1.XValue - 0.2405 - offsetForTimeScale;
                            higherValue = cursorTool1.XValue + 0.2405 + offsetForTimeScale;
                        }
                        else if (timeScale == Renritia.Document.Enumerations.TimeScaleUserScale.TwentyFour_HrsPerWin)
                        {
                            lowerValue = cursorTool1.XValue - 0.0095 - offsetForTimeScale / 35;
                            higherValue = cursorTool1.XValue + 0.0095 + offsetForTimeScale / 35;
                        }
                        else
                        {
                            // This covers every remaining scale, including 12 hours per window.
                            // The half-width is 0.004 days, about 5.8 minutes, plus offset/50.
                            lowerValue = cursorTool1.XValue - 0.004 - offsetForTimeScale / 50;
                            higherValue = cursorTool1.XValue + 0.004 + offsetForTimeScale / 50;
                        }

                        if (lowerValue < dateValue && higherValue > dateValue)
                        {
                            dateValue = cursorTool1.XValue;
                        }
                    }
                    else
                    {
                        // A plot no wider than minSpan uses a fixed ±0.035 days, about 50 minutes.
                        if (cursorTool1.XValue - 0.035 < dateValue && cursorTool1.XValue + 0.035 > dateValue)
                        {
                            dateValue = cursorTool1.XValue;
                        }
                    }
                }

                // The plotted date is converted by GetActualDateForGraph before display. The
                // format follows the date unit, with dd-MM as the default for any unit other than
                // MMDDYYYY.
                DateTime dt = DateTime.FromOADate(dateValue);
                DateTime dtActual;
                CData.GetActualDateForGraph(dt, out dtActual);
                string strDate = "";

                if (Members.DateUnit == Renritia.Common.Enumerations.Date.MMDDYYYY)
                {
                    strDate = dtActual.ToString("MM-dd-yyyy HH:mm");
                }
                else
                {
                    strDate = dtActual.ToString("dd-MM-yyyy HH:mm");
                }

                tstbDateCursor.Text = strDate.ToString();
                tstbCursor.Text = strShowValue.ToString();

                // If neither option is checked, RefreshLegend strips value suffixes from the
                // legend instead.
                if (cursorTool2 != null && (tsbShowValues.Checked == true || tsbSyncLegend.Checked == true))
                {
                    cursorTool2.Active = true;
                }
                else
                {
                    RefreshLegend();
                }
            }
            else
            {
                // Leaving the plot clears both boxes. Legend suffixes after a colon are removed
                // only when cursorTool2 exists.
                tstbDateCursor.Text = "";
                tstbCursor.Text = "";
                if (cursorTool2 != null)
                {
                    cursorTool2.Active = false;
                    foreach (LegendItem lItem1 in tChart1.Legend.Items)
                    {
                        if (lItem1 != null)
                        {
                            if (lItem1.Text != null)
                            {
                                if (lItem1.Text.IndexOf(':') > 0)
                                {
                                    string replaceText = lItem1.Text.Substring(0, lItem1.Text.IndexOf(':'));
                                    lItem1.Text = replaceText;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sync Scroll Text Box
        /// </summary>
        public void SetSyncScrollTextBox()
        {
            // A call from another thread is re-sent to the chart's UI thread through Invoke and
            // then returns, so the body below always runs on the UI thread.
            if (tChart1.InvokeRequired)
            {
                tChart1.Invoke(new UpdateUIHandler(SetSyncScrollTextBox));
                return;
            }
            // This shows cursorTool1's exact date, with no snapping, in the same date format as
            // MouseMove.
            DateTime dt = DateTime.FromOADate(cursorTool1.XValue);
            DateTime dtActual;
            CData.GetActualDateForGraph(dt, out dtActual);
            string strDate = "";

            if (Members.DateUnit == Renritia.Common.Enumerations.Date.MMDDYYYY)
            {
                strDate = dtActual.ToString("MM-dd-yyyy HH:mm");
            }
            else
            {
                strDate = dtActual.ToString("dd-MM-yyyy HH:mm");
            }

            tstbDateCursor.Text = strDate.ToString();
        }

        /// <summary>
        /// Get ConfigDate TIme
        /// </summary>
        /// <returns></returns>
        public DateTime GetConfigDateTime()
        {
            // The cursor date is clamped to the data's start and end. A cursor two days past
            // EndDate returns EndDate. With no cursor, EndDate is returned.
            DateTime SaveDateTime = new DateTime();
            if (cursorTool1 != null)
            {
                SaveDateTime = DateTime.FromOADate(cursorTool1.XValue);
                if (SaveDateTime > CData.EndDate)
                {
                    SaveDateTime = CData.EndDate;
                }
                else if (SaveDateTime < CData.StartDate)
                {
                    SaveDateTime = CData.StartDate;
                }
            }
            else
            {
                SaveDateTime = CData.EndDate;
            }
            return SaveDateTime;
        }
        #endregion

        #region Export
        /// <summary>
        /// Export graph to Pdf/Jpeg/Gif/Png/Tiff..etc
        /// </summary>
        public void ExportGraph(string exportFile, string extention)
        {
            // The header gets the file info, the old header and a newline, aligned to the near
            // side. At the end the text is set back, but the alignment is set to Center rather
            // than to its earlier value.
            string strFileHeader = PrintFileHeaderInfo();
            string currentHeaderText = tChart1.Header.Text;
            tChart1.Header.Alignment = System.Drawing.StringAlignment.Near;
            tChart1.Header.Text = string.Format("{0}{1}{2}", strFileHeader, currentHeaderText, Environment.NewLine);
            // The extension is lower-cased and matched by substring in the order pdf, jpeg, gif,
            // png, tiff. An extension that matches none of them writes no file.
            if (extention.ToLowerInvariant().Contains("pdf"))
            {
                // For PDF the chart's fonts are switched to Times New Roman for the save.
                // Afterwards they are set to Verdana, not to whatever was in use before.
                Font tempFont = new Font("Times New Roman",8);
                Steema.TeeChart.Drawing.ChartFont fntTemp = new Steema.TeeChart.Drawing.ChartFont(tChart1.Chart, new Font("Times New Roman", 8));
                fntTemp.Name = "Times New Roman";
                fntTemp.DrawingFont = tempFont;
                Steema.TeeChart.Drawing.ChartFont fntTemp1 = new Steema.TeeChart.Drawing.ChartFont(tChart1.Chart, new Font("Verdana", 8));
                fntTemp1.Name = "Verdana";
                fntTemp1.DrawingFont = tempFont;
                // The header's private font is used only during the PDF save and is turned off at
                // the end of this branch.
                tChart1.Header.Font.UsePrivateFont = true;

                tChart1.Axes.Bottom.Labels.Font.Name = "Times New Roman";
                tChart1.Axes.Right.Labels.Font.Name = "Times New Roman";
                tChart1.Axes.Left.Labels.Font.Name = "Times New Roman";
                tChart1.Axes.Top.Labels.Font.Name = "Times New Roman";

                tChart1.Axes.Bottom.Title.Font.Name = "Times New Roman";
                tChart1.Axes.Right.Title.Font.Name = "Times New Roman";
                tChart1.Axes.Left.Title.Font.Name = "Times New Roman";
                tChart1.Axes.Top.Title.Font.Name = "Times New Roman";

                tChart1.Legend.Font.Name = "Times New Roman";
                tChart1.Header.Font.Name = "Times New Roman";

                point.Marks.Font = fntTemp;
                tChart1.Axes.Depth.Labels.Font = fntTemp;
                tChart1.Axes.DepthTop.Labels.Font = fntTemp;
                tChart1.Series.Chart.Header.Font = fntTemp;
                tChart1.Series.Chart.Legend.Font = fntTemp;
                tChart1.Graphics3D.Font = fntTemp;
                tChart1.Footer.Font = fntTemp;
                tChart1.Export.Image.PDF.Save(exportFile);

                tChart1.Axes.Bottom.Labels.Font.Name = "Verdana";
                tChart1.Axes.Right.Labels.Font.Name = "Verdana";
                tChart1.Axes.Left.Labels.Font.Name = "Verdana";
                tChart1.Axes.Top.Labels.Font.Name = "Verdana";

                tChart1.Axes.Bottom.Title.Font.Name = "Verdana";
                tChart1.Axes.Right.Title.Font.Name = "Verdana";
                tChart1.Axes.Left.Title.Font.Name = "Verdana";
                tChart1.Axes.Top.Title.Font.Name = "Verdana";

                tChart1.Legend.Font.Name = "Verdana";
                tChart1.Header.Font.Name = "Verdana";

                point.Marks.Font = fntTemp1;
                tChart1.Axes.Depth.Labels.Font = fntTemp1;
                tChart1.Axes.DepthTop.Labels.Font = fntTemp1;
                tChart1.Series.Chart.Header.Font = fntTemp1;
                tChart1.Series.Chart.Legend.Font = fntTemp1;
                tChart1.Graphics3D.Font = fntTemp1;
                tChart1.Footer.Font = fntTemp1;
                tChart1.Header.Font.UsePrivateFont = false;
            }
            else if (extention.ToLowerInvariant().Contains("jpeg"))
            {
                tChart1.Export.Image.JPEG.Save(exportFile);
            }
            else if (extention.ToLowerInvariant().Contains("gif"))
            {
                tChart1.Export.Image.GIF.Save(exportFile);
            }
            else if (extention.ToLowerInvariant().Contains("png"))
            {
                tChart1.Export.Image.PNG.Save(exportFile);
            }
            else if (extention.ToLowerInvariant().Contains("tiff"))
            {
                tChart1.Export.Image.TIFF.Save(exportFile);
            }
            tChart1.Header.Text = currentHeaderText;
            tChart1.Header.Alignment = System.Drawing.StringAlignment.Center;
        }
        #endregion

        #region Print
        /// <summary>
        /// Print file header info
        /// </summary>
        /// <returns></returns>
        private string PrintFileHeaderInfo()
        {
            // This builds the multi-line header text used by both export and print.
            StringBuilder tes = new StringBuilder();

            List<Field> fileParam;
            CData.GetFileInfo(out fileParam, CData.EndDate.ToOADate());

            List<Field> fileParamsEvents;
            CData.GetExtractionInfo(out fileParamsEvents, CData.EndDate.ToOADate());

            Dictionary<string, Field> tempParams = new Dictionary<string, Field>();

            // The loop keeps the first field that holds each of the three element names and stops
            // once all three are found. A name that never appears gives no header line.
            foreach (Field field in fileParam)
            {
                if (tempParams.Count == 3)
                {
                    break;
                }
                foreach (FieldElement elem in field.Element)
                {
                    if (tempParams.Count == 3)
                    {
                        break;
                    }
                    if (elem.Name == "UnitModelNumber" || elem.Name == "TruckTrailerId" || elem.Name == "UnitSerialNumber")
                    {
                        if (!tempParams.ContainsKey(elem.Name))
                        {
                            tempParams.Add(elem.Name, field);
                        }
                    }
                }
            }

            tes = new StringBuilder();
            string truckTralierID = string.Empty;
            string ModelNo = string.Empty;
            string SerialNo = string.Empty;
            char[] delimiterChars = { ':' };
            //File
            FileInfo fi = new FileInfo(CData.FileName);
            // Only the file name, without its directory, appears in the header.
            string fileParamString = "File Name:" + fi.Name;
            // The four AddBlankSpacetoParamText calls use widths 39, 40, 34 and 35 for the file,
            // trailer, model and serial lines.
            fileParamString = CData.AddBlankSpacetoParamText(fileParamString, 39);
            tes.Append(fileParamString);

            if (tempParams.ContainsKey("TruckTrailerId"))
            {
                // The element text is split on ':', and only the first two parts are kept, each
                // trimmed. A label like "Id Entered : X1" becomes "Id:X1".
                string[] strGetUnitModelNo = CData.GetTextForElement("TruckTrailerId", tempParams["TruckTrailerId"]).Trim().Split(delimiterChars);
                truckTralierID = String.Format("{0}:{1}",(strGetUnitModelNo[0]).Trim().Replace(" Entered",""), (strGetUnitModelNo[1]).Trim());                
                truckTralierID = CData.AddBlankSpacetoParamText(truckTralierID, 40);
                tes.Append(Environment.NewLine).Append(truckTralierID);
            }
            if (tempParams.ContainsKey("UnitModelNumber"))
            {
                string[] strGetUnitModelNo = CData.GetTextForElement("UnitModelNumber", tempParams["UnitModelNumber"]).Trim().Split(delimiterChars);
                // " Changed" is removed from the model label, as " Entered" is from the trailer
                // label. The serial number label is kept as it is.
                ModelNo = String.Format("{0}:{1}", (strGetUnitModelNo[0]).Trim().Replace(" Changed",""), (strGetUnitModelNo[1]).Trim());
                ModelNo = CData.AddBlankSpacetoParamText(ModelNo, 34);
                tes.Append(Environment.NewLine).Append(ModelNo);
            }
            if (tempParams.ContainsKey("UnitSerialNumber"))
            {
                string[] strGetUnitModelNo = CData.GetTextForElement("UnitSerialNumber", tempParams["UnitSerialNumber"]).Trim().Split(delimiterChars);
                SerialNo = String.Format("{0}:{1}", (strGetUnitModelNo[0]).Trim(), (strGetUnitModelNo[1]).Trim());
                SerialNo = CData.AddBlankSpacetoParamText(SerialNo, 35);
                tes.Append(Environment.NewLine).Append(SerialNo);
            }

            // A non-empty header line is set apart by blank lines. Either way the text ends with a
            // blank line before the chart's own header.
            if(!string.IsNullOrEmpty(UIManager.HeaderLine))
            {
                tes.Append(Environment.NewLine);
                tes.Append(Environment.NewLine);
                tes.Append(UIManager.HeaderLine);
                tes.Append(Environment.NewLine);
                tes.Append(Environment.NewLine);
            }
            else
            {
                tes.Append(Environment.NewLine);
                tes.Append(Environment.NewLine);
            }
            return tes.ToString();
        }

        /// <summary>
        /// To Print Graph
        /// </summary>
        public void PrintGraph(bool print)
        {
            // Printing uses the same header change as export. It also moves the legend's top-left
            // position to 30 for the print and to MAX_DEPTH afterwards.
            string strFileHeader = PrintFileHeaderInfo();
            tChart1.Legend.TopLeftPos = 30;
            string currentHeaderText = tChart1.Header.Text;
            tChart1.Header.Alignment = System.Drawing.StringAlignment.Near;
            tChart1.Header.Text = string.Format("{0}{1}{2}", strFileHeader, currentHeaderText, Environment.NewLine);
            if (print)
            {
                // The page setup dialog is bound to the chart's print document, and printing
                // happens only when the dialog returns OK.
                this.pageSetup.Document = tChart1.Printer.PrintDocument;
                if (pageSetup.ShowDialog() == DialogResult.OK)
                {
                    tChart1.Printer.Print(true);
                }
            }
            else
                tChart1.Printer.Preview();
            // These settings are set back whether the dialog was cancelled, printing ran or only a
            // preview was shown.
            tChart1.Legend.TopLeftPos = MAX_DEPTH;
            tChart1.Header.Text = currentHeaderText;
            tChart1.Header.Alignment = System.Drawing.StringAlignment.Center;
        }
        #endregion

        #region Help Functions

        /// <summary>
        /// Zoom in/ Zoom Out on Graph
        /// </summary>
        private void ScaleScreen(DateTime dateTime)
        {
            // The starting window is the date filter's range, or the full data range when all
            // dates are selected. A scale case below may replace it.
            SaveCrossHairPosition();
            DateTime fromDate = new DateTime();
            DateTime toDate = new DateTime();
            if (CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                fromDate = CData.StartDate;
                toDate = CData.EndDate;
            }
            else
            {
                fromDate = CData.DateFilter.FromDate;
                toDate = CData.DateFilter.ToDate;
            }

            // Unless the user set the Y scale, the left axis goes back to the limits stored by
            // UpdateView.
            if (YUserScale == false)
            {
                tChart1.Chart.Axes.Left.SetMinMax(minYValue, maxYValue);
            }

            int totalHours;

            if (XUserScale)
            {
                // Each time scale is passed to AdjustTimeScale as hours: 12, 24, 168 (7 days), 720
                // (30 days) or 1080 (45 days). A scale outside these cases keeps the starting
                // window.
                switch (timeScale)
                {
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Twelve_HrsPerWin:
                        AdjustTimeScale(out fromDate, out toDate, 12, dateTime);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.TwentyFour_HrsPerWin:
                        AdjustTimeScale(out fromDate, out toDate, 24, dateTime);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Seven_DaysPerWin:
                        AdjustTimeScale(out fromDate, out toDate, 168, dateTime);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Thirty_DaysPerWin:
                        AdjustTimeScale(out fromDate, out toDate, 720, dateTime);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.FortyFive_DaysPerWin:
                        AdjustTimeScale(out fromDate, out toDate, 1080, dateTime);
                        break;
                }
                SetXMinMax(fromDate.ToOADate(), toDate.ToOADate());
            }
            else if (XUserInput)
            {
                // The typed value is parsed with the application's culture and passed to
                // AdjustTimeScale in the same place as the hour counts. Text that does not parse
                // makes float.Parse throw.
                float input = float.Parse(userInputValue, Renritia.Common.Utilities.culture);
                AdjustTimeScale(out fromDate, out toDate, input, dateTime);
                SetXMinMax(fromDate.ToOADate(), toDate.ToOADate());
            }
            else if (XAutoScale)
            {
                SetXMinMax(fromDate.ToOADate(), toDate.ToOADate());
            }

            ClearEvents();
            ClearBreaks();
            maxYVal = tChart1.Chart.Axes.Left.Maximum;

            // totalHours counts whole window widths from the start to dateTime. Start day 0,
            // dateTime 3.5 days later and a 1-day window give 3, and the cast truncates toward
            // zero.
            double totalTimeScale = tChart1.Chart.Axes.Bottom.Maximum - tChart1.Chart.Axes.Bottom.Minimum;
            if (CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                totalHours = (int)((dateTime.ToOADate() - CData.StartDate.ToOADate()) / totalTimeScale);
            }
            else
            {
                totalHours = (int)((dateTime.ToOADate() - CData.DateFilter.FromDate.ToOADate()) / totalTimeScale);
            }
            int hourValue = totalHours;
            // The position is clamped to the scroll bar's range before it is assigned.
            if (hourValue < hScrollBar.Minimum)
            {
                hourValue = hScrollBar.Minimum;
            }
            else if (hourValue > hScrollBar.Maximum)
            {
                hourValue = hScrollBar.Maximum;
            }
            hScrollBar.Value = hourValue;

            hScrollBar.Refresh();

            PlotEvents();
            PlotBreaks();
            // When breaks are off, the break lines just replotted are hidden.
            if (BreaksOn == false)
            {
                foreach (var fastNew in LineBreakObj)
                {
                    fastNew.Visible = false;
                }
            }
            tChart1.Refresh();
            ResetCrossHairPosition();
            // The synchronized-scroll update runs only when none of the three X scale modes is
            // set.
            if (XUserInput == false && XUserScale == false && XAutoScale == false)
            {
                UpdateScrollOnSyncScroll(dateTime);
            }
        }
        #endregion
    }
}
