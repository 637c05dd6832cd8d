/*
 * Turns a document's setpoint, sensor and event data into chart series on tChart1 and handles the
 * graph's mouse and tool-strip actions. Setpoint plotting reads fields from CData, applies the
 * display temperature and pressure units, and writes step lines into LineSPObj[noOfSetpoints]
 * while widening the shared minYVal/maxYVal and minDateTime/maxDateTime fields. PlotEvents stacks
 * event markers into the shared point series at heights measured down from maxYVal, so it must run
 * after the Y range is known. A right-button drag clears and re-plots events and breaks against
 * the current axes, and each toggle button mirrors its flag into UIManager and Utilities settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using Renritia.Common;
using System.Windows.Forms;
using ActiproSoftware.UIStudio;
using System.Drawing;
using System.Runtime.InteropServices;
using Renritia.Common.Resources;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;
using Steema.TeeChart;

namespace Renritia.UI
{
    public partial class Reports_GraphView : BaseForm
    {
        #region Plotting

        #region Setpoints
        /// <summary>
        /// Draws one setpoint as a step line in LineSPObj[noOfSetpoints], which must already exist.
        /// Each new value first gets a point at its own time that holds the previous value, then a
        /// point at the new value, so changes show as vertical steps. Break fields insert null
        /// points that split the line. Returns true if any break or data point was added.
        /// </summary>
        private bool PlotSetpoints(string setPointName)
        {
            List<Field> fieldlist;
            CData.GetElementData(setPointName, out fieldlist);

            bool bDataFound = false;
            bool bChangedFirstPoint = false;
            double oldSPValue = 0;
            // The held value starts at 0, passed through ConvertTemperature when the display unit
            // is F, so the first step rises from that baseline.
            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
            {
                oldSPValue = CData.ConvertTemperature(oldSPValue);
            }
            foreach (Field item in fieldlist)
            {
                // Break fields carry no setpoint value. They are handled here and always skipped
                // by the continue below, even once the break limit has been passed.
                if (item.Name != null && item.Name.Contains(BREAK))
                {
                    if (breakfields.Count <= MAX_BREAK_POINTS)
                    {
                        DateTime datetime = DateTime.Parse(item.VirtualDateTime);
                        // Truncating to whole seconds drops the milliseconds, so points from the
                        // same second share one X value.
                        DateTime time = new DateTime(datetime.Year, datetime.Month, datetime.Day, datetime.Hour, datetime.Minute, datetime.Second);
                        // A "start" break closes the line at the held value before the gap, and an
                        // "end" break reopens it at that value after the gap. Both points use the
                        // break's own timestamp.
                        if (item.Name.ToLower().Contains("start"))
                        {
                            LineSPObj[noOfSetpoints].Add(time, oldSPValue);
                        }
                        // Color.Transparent makes TeeChart treat this as a null point. Because
                        // TreatNulls is set to DontPaint at the end of the method, the line is not
                        // drawn through it, and -999 never appears as a plotted value.
                        LineSPObj[noOfSetpoints].Add(time, -999, "", Color.Transparent);
                        if (item.Name.ToLower().Contains("end"))
                        {
                            LineSPObj[noOfSetpoints].Add(time, oldSPValue);
                        }
                        bDataFound = true;
                    }
                    continue;
                }
                // Fields with an empty element array are skipped. A null first element is not
                // skipped: it plots as 0.
                if (item.Element.Length == 0)
                    continue;
                FieldElement fElement = item.Element[0];

                double newVal;
                if (fElement == null)
                {
                    newVal = 0;
                }
                else
                {
                    // Empty and out-of-range readings are dropped entirely, so the held value
                    // carries across them.
                    if (string.IsNullOrEmpty(fElement.Value) || fElement.Value.Contains(OUT_OF_RANGE))
                        continue;

                    // If parsing fails, TryParse leaves newVal at 0, so a non-numeric value plots
                    // as 0 rather than being skipped.
                    if (double.TryParse(fElement.Value, System.Globalization.NumberStyles.Number, Renritia.Common.Utilities.culture, out newVal))
                    {
                        newVal = Convert.ToDouble(fElement.Value, Renritia.Common.Utilities.culture);
                    }
                    // Values whose unit contains "°c" are converted only when the display unit is
                    // F. "psig" values are converted for every pressure unit except MM. Other
                    // units plot as stored.
                    if (fElement.Unit.ToLowerInvariant().Contains("°c"))
                    {
                        if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                        {
                            newVal = CData.ConvertTemperature(newVal);
                        }
                    }
                    else if (fElement.Unit.ToLowerInvariant().Contains("psig") && Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                    {
                        newVal = CData.ConvertPressure(newVal);
                    }
                }

                DateTime datetimess = DateTime.Parse(item.VirtualDateTime);
                DateTime time2 = new DateTime(datetimess.Year, datetimess.Month, datetimess.Day, datetimess.Hour, datetimess.Minute, datetimess.Second);
                // The held-value point comes before the new one. Example: held 4 and a new reading
                // of 6 at 10:00 add (10:00, 4) and then (10:00, 6). The held value advances only
                // inside this block.
                if (this.LineSPObj.Count != 0)
                {
                    if (bChangedFirstPoint)
                    {
                        LineSPObj[noOfSetpoints].Add(time2, oldSPValue);
                        oldSPValue = newVal;
                    }
                    else
                    {
                        LineSPObj[noOfSetpoints].Add(time2, oldSPValue);
                        oldSPValue = newVal;
                        bChangedFirstPoint = true;
                    }
                }

                LineSPObj[noOfSetpoints].Add(time2, newVal);
                bDataFound = true;

                // When the user has not fixed the Y scale, every plotted value widens
                // minYVal/maxYVal. Both branches apply the same update, and the fields keep their
                // values between calls, so the range grows across setpoints plotted one after
                // another.
                if (!EditYScale)
                {
                    if (noOfSetpoints == 0)
                    {
                        if (maxYVal < newVal)
                        {
                            maxYVal = newVal;
                        }
                        if (minYVal > newVal)
                        {
                            minYVal = newVal;
                        }
                    }
                    else
                    {
                        if (maxYVal < newVal)
                        {
                            maxYVal = newVal;
                        }
                        if (minYVal > newVal)
                        {
                            minYVal = newVal;
                        }
                    }
                }
                // The first point seen sets both ends of the date range, and later points only
                // widen it. PlotSetpointsForSummit and PlotEvents update the same fields in the
                // same way.
                if (minMaxDateTimeSet == false)
                {
                    minDateTime = maxDateTime = time2;
                    minMaxDateTimeSet = true;
                }
                else
                {
                    if (time2 < minDateTime)
                        minDateTime = time2;
                    if (time2 > maxDateTime)
                        maxDateTime = time2;
                }
                bDataFound = true;
            }

            DateTime endDateTime = CData.EndDate;
            // The closing point at CData.EndDate carries the last held value to the end of the
            // data, so the final step spans the rest of the graph.
            LineSPObj[noOfSetpoints].Add(CData.EndDate, oldSPValue);
            LineSPObj[noOfSetpoints].TreatNulls = TreatNullsStyle.DontPaint;
            return bDataFound;
        }

        /// <summary>
        /// For each enabled and visible setpoint of graphType, finds the value in effect at DT and
        /// widens MinVal or MaxVal with it. Fields are walked in order: each field before DT stores
        /// its value, and the first field at or after DT ends the walk. Example: fields at 9:00
        /// "3", 9:30 "5" and 10:00 "7" with DT 9:45 use 5. If the first field is already at or
        /// after DT, or no field reaches DT, that setpoint changes nothing. Values are used as
        /// stored, without the unit conversion done when plotting.
        /// </summary>
        private void GetMaxSetPointValue(DateTime DT, ref double MinVal, ref double MaxVal)
        {
            strSetPoint spoint = new strSetPoint();
            // The filter hands out setpoints one at a time until it returns false, and spoint is
            // overwritten on each pass.
            while (SetPointFilter.GetNextEnableAndVisibleSetpoint(graphType, out spoint))
            {
                List<Field> fieldlist;
                CData.GetElementData(CData.GetSetPointName(spoint.Number), out fieldlist);

                double oldSPValue = 0;
                bool bfirstTimeDone = false;
                foreach (Field item in fieldlist)
                {
                    if (item.Name != null && item.Name.Contains(BREAK))
                        continue;

                    if (item.Element.Length == 0)
                        continue;
                    FieldElement fElement = item.Element[0];
                    if (DateTime.Parse(item.VirtualDateTime) >= DT)
                    {
                        if (bfirstTimeDone)
                        {
                            // Only one bound can change per setpoint, because a value below MinVal
                            // leaves the walk before MaxVal is checked.
                            if (oldSPValue < MinVal)
                            {
                                MinVal = oldSPValue;
                                break;
                            }
                            if (oldSPValue > MaxVal)
                            {
                                MaxVal = oldSPValue;
                                break;
                            }
                            break;
                        }
                        else
                            break;
                    }
                    else
                    {
                        bfirstTimeDone = true;
                    }
                    // A value that does not parse sets oldSPValue to 0 through TryParse's out
                    // parameter.
                    if (double.TryParse(fElement.Value, System.Globalization.NumberStyles.Number, Renritia.Common.Utilities.culture, out oldSPValue))
                    {

                        oldSPValue = Convert.ToDouble(fElement.Value, Renritia.Common.Utilities.culture);
                    }
                }
            }
        }
        /// <summary>
        /// Widens MinVal or MaxVal with the most recent usable sensor value among the fields CData
        /// returns for the enabled and visible sensors and DT. The list is walked backwards from
        /// its end. Breaks, empty fields and the three out-of-range strings are passed over, and
        /// any other non-numeric value counts as 0. The first usable value found is applied once,
        /// and then the loop stops. An empty list, or one holding only out-of-range values, leaves
        /// both bounds unchanged.
        /// </summary>
        private void GetMaxSensorValue(DateTime DT, ref double MinVal, ref double MaxVal)
        {
            List<Field> fieldlist;
            CData.GetSensorDataForGraphLessThanDate(SensorFilter.GetListOfEnableAndVisibleSensor(graphType), DT, out fieldlist, true);

            double sValue = 0;
            bool bNumber = false;
            for (int j = fieldlist.Count - 1; j >= 0; j--)
            {
                Field item = fieldlist[j];
                if (item.Name != null && item.Name.Contains(BREAK))
                    continue;

                if (item.Element.Length == 0)
                    continue;
                FieldElement fElement = item.Element[0];

                DateTime tempTime = DateTime.Parse(item.VirtualDateTime);
                if (double.TryParse(fElement.Value, System.Globalization.NumberStyles.Number, Renritia.Common.Utilities.culture, out sValue))
                {
                    bNumber = true;
                    sValue = Convert.ToDouble(fElement.Value, Renritia.Common.Utilities.culture);
                }
                else if (fElement.Value != "Out of Range High" && fElement.Value != "Out of Range Low" && fElement.Value != OUT_OF_RANGE)
                {
                    bNumber = true;
                    sValue = 0;
                }
                if (bNumber)
                {
                    if (sValue < MinVal)
                    {
                        MinVal = sValue;
                        break;
                    }
                    if (sValue > MaxVal)
                    {
                        MaxVal = sValue;
                        break;
                    }
                    break;
                }
            }
        }

        #endregion

        #region Summit
        /// <summary>
        /// Summit variant of setpoint plotting. The line starts at the value chosen by
        /// GetOldValueOfSetPoint rather than at 0, and a held-value point is added only when the
        /// value changes. Example: held 4 and then 6 at 10:00 add (10:00, 4) and (10:00, 6), while
        /// a further 6 at 11:00 adds only (11:00, 6). Break fields, which have no elements, split
        /// the line. Returns true if any point was added.
        /// </summary>
        private bool PlotSetpointsForSummit(string setPointName)
        {
            List<Field> fieldlist;
            CData.GetElementData(setPointName, out fieldlist);

            bool dataFound = false;
            double oldSpValue = 0;
            oldSpValue = GetOldValueOfSetPoint(fieldlist);

            foreach (Field item in fieldlist)
            {
                // Unlike PlotSetpoints, a null element array is treated like an empty one and sent
                // to the break handling below.
                if ((item.Element != null) && (item.Element.Length > 0))
                {
                    FieldElement fElement = item.Element[0];

                    double newVal;
                    if (fElement == null)
                    {
                        newVal = 0;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(fElement.Value) || fElement.Value.Contains(OUT_OF_RANGE))
                            continue;

                        if (double.TryParse(fElement.Value, System.Globalization.NumberStyles.Number, Renritia.Common.Utilities.culture, out newVal))
                        {
                            newVal = Convert.ToDouble(fElement.Value, Renritia.Common.Utilities.culture);
                        }
                        if (fElement.Unit.ToLowerInvariant().Contains("°c"))
                        {
                            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                            {
                                newVal = CData.ConvertTemperature(newVal);
                            }
                        }
                        else if (fElement.Unit.ToLowerInvariant().Contains("psig") && Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                        {
                            newVal = CData.ConvertPressure(newVal);
                        }
                    }
                    // Summit points use the virtual time for X, truncated to whole seconds like
                    // the other series.
                    DateTime datetimess = DateTime.Parse(item.VirtualDateTime);
                    DateTime time = new DateTime(datetimess.Year, datetimess.Month, datetimess.Day, datetimess.Hour, datetimess.Minute, datetimess.Second);
                    DateTime actualTime = DateTime.Parse(item.ActualDateTime);
                    DateTime actTime = new DateTime(actualTime.Year, actualTime.Month, actualTime.Day, actualTime.Hour, actualTime.Minute, actualTime.Second);

                    if (newVal != oldSpValue)
                    {
                        LineSPObj[noOfSetpoints].Add(time, oldSpValue);
                    }
                    LineSPObj[noOfSetpoints].Add(time, newVal);
                    oldSpValue = newVal;

                    // The Y range and date range updates here match those in PlotSetpoints.
                    if (!EditYScale)
                    {
                        if (noOfSetpoints == 0)
                        {
                            if (maxYVal < newVal)
                            {
                                maxYVal = newVal;
                            }
                            if (minYVal > newVal)
                            {
                                minYVal = newVal;
                            }
                        }
                        else
                        {
                            if (maxYVal < newVal)
                            {
                                maxYVal = newVal;
                            }
                            if (minYVal > newVal)
                            {
                                minYVal = newVal;
                            }
                        }
                        
                    }
                    if (minMaxDateTimeSet == false)
                    {
                        minDateTime = maxDateTime = time;
                        minMaxDateTimeSet = true;
                    }
                    else
                    {
                        if (time < minDateTime)
                            minDateTime = time;
                        if (time > maxDateTime)
                            maxDateTime = time;
                    }
                    dataFound = true;
                }
                else
                {
                    // Breaks beyond MAX_BREAK_POINTS add nothing. Element-less fields that are not
                    // breaks also add nothing.
                    if (((item.Name != null) && (item.Name.Contains(BREAK))) && (breakfields.Count <= MAX_BREAK_POINTS))
                    {
                        DateTime datetime2 = DateTime.Parse(item.VirtualDateTime);
                        DateTime time2 = new DateTime(datetime2.Year, datetime2.Month, datetime2.Day, datetime2.Hour, datetime2.Minute, datetime2.Second);
                        DateTime dtActualTime = DateTime.Parse(item.ActualDateTime);
                        DateTime dtTime1 = new DateTime(dtActualTime.Year, dtActualTime.Month, dtActualTime.Day, dtActualTime.Hour, dtActualTime.Minute, dtActualTime.Second);

                        // Every break pins the held value at its time. A "start" break then adds a
                        // second point with Color.Transparent, which TeeChart treats as null, so
                        // under DontPaint the line is not drawn into or out of that point.
                        LineSPObj[noOfSetpoints].Add(time2, oldSpValue);
                        if (item.Name.ToLower().Contains("start"))
                        {
                            LineSPObj[noOfSetpoints].Add(time2, oldSpValue, "NULL", Color.Transparent);
                        }
                        dataFound = true;
                    }
                }
            }

            
            DateTime endDateTime = CData.EndDate;
            // This adds the same closing point at CData.EndDate as PlotSetpoints, holding the last
            // value.
            LineSPObj[noOfSetpoints].Add(CData.EndDate, oldSpValue);
            LineSPObj[noOfSetpoints].TreatNulls = TreatNullsStyle.DontPaint;
            return dataFound;
        }

        /// <summary>
        /// Picks the starting held value for PlotSetpointsForSummit. Break, empty and out-of-range
        /// fields are passed over, and a null element sets the running value to 0. The loop stops
        /// at the first value that needs converting, which is °C with a Fahrenheit display or psig
        /// with a non-PSIG pressure unit, and returns it converted. Otherwise it runs to the end
        /// and returns the last value read. Example: °C values 3, 5, 7 return ConvertTemperature(3)
        /// when the display is F, and 7 when it is C. An empty list returns 0.
        /// </summary>
        private double GetOldValueOfSetPoint(List<Field> fieldlist)
        {
            double oldSpValue = 0;
            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
            {
                oldSpValue = CData.ConvertTemperature(oldSpValue);
            }
            double spValue = 0;
            foreach (Field item in fieldlist)
            {
                if (item.Name != null && item.Name.Contains(BREAK))
                    continue;

                if ((item.Element == null) || (item.Element.Length == 0))
                    continue;
                FieldElement fElement = item.Element[0];
                if (fElement == null)
                {
                    spValue = 0;
                    continue;
                }
                if (string.IsNullOrEmpty(fElement.Value) || fElement.Value.Contains(OUT_OF_RANGE))
                    continue;

                // Failed parsing leaves spValue at 0, and that 0 can become the returned value.
                if (double.TryParse(fElement.Value, System.Globalization.NumberStyles.Number, Renritia.Common.Utilities.culture, out spValue))
                {
                    spValue = Convert.ToDouble(fElement.Value, Renritia.Common.Utilities.culture);
                }
                if (fElement.Unit.ToLowerInvariant().Contains("°c"))
                {
                    if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                    {
                        spValue = CData.ConvertTemperature(spValue);
                        break;
                    }
                }
                else if (fElement.Unit.ToLowerInvariant().Contains("psig") && Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                {
                    spValue = CData.ConvertPressure(spValue);
                    break;
                }
            }
            return spValue;
        }
        #endregion

        #region Events
        /// <summary>
        /// Adds every visible event in the bottom axis range to the point series and puts that
        /// series on tChart1. X is the event's minute with the seconds fixed at 30, so events in
        /// one minute share a column. Within a column, yellow markers stack downward from maxYVal -
        /// step, one step apart, and wrap back to the top row after MAX_DEPTH rows. The highlighted
        /// event IDs go to maxYVal in red. Events also widen the shared date range. ClearEvents
        /// must run before any second call, since each call adds the series to the chart again.
        /// </summary>
        private void PlotEvents()
        {
            string abbreviation = string.Empty;
            List<Field> fieldlist = new List<Field>();
            if (!UIManager.SynchronizedScroll)
            {
                CData.GetEventDataForGraphBetweenDateRange(out fieldlist, bottomMin, bottomMax);
            }
            else
            {
                CData.GetEventDataForGraphBetweenDateRange(out fieldlist, bottomMin, bottomMax);
            }
            // This sets the highlighted event ID for each file format. CFR21_508 and Summit each
            // get one, CFR21_110 uses IDs 33 and 34 further down, and other formats keep -1.
            int compSetPointID = -1;
            if (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.CFR21_508)
            {
                compSetPointID = 14;
            }
            else if (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.Summit)
            {
                compSetPointID = 17;
            }
            int iFilledDepth = 0;
            // Seeding with DateTime.Now makes the first event open a new column unless its rounded
            // time equals the current instant.
            DateTime oldDateTime = DateTime.Now;
            // The step from CalculateNextPoint sets the vertical gap between stacked markers.
            double step = CalculateNextPoint();
            double yAxisVal = maxYVal - step;
            foreach (Field item in fieldlist)
            {
                // Events hidden by EventFilter are skipped entirely, so they neither open a column
                // nor take a row.
                if (EventFilter.GetEventVisibility(Convert.ToInt32(item.ID)))
                {
                    strEvents eventItem = EventFilter.GetEvent(Convert.ToInt32(item.ID));
                    DateTime datetime13 = DateTime.Parse(item.VirtualDateTime);
                    // Seconds are replaced by 30, so 10:04:05 and 10:04:58 both land at 10:04:30
                    // and stack in one column.
                    DateTime time = new DateTime(datetime13.Year, datetime13.Month, datetime13.Day, datetime13.Hour, datetime13.Minute, 30);
                    if (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.CFR21_110)
                    {
                        // Stacking example with step 2, maxYVal 100 and MAX_DEPTH 3: four ordinary
                        // events in one minute go to 98, 96, 94 and back to 98. A red event in the
                        // column goes to 100 without changing the row count, so the next ordinary
                        // event is placed one step below 100.
                        if (oldDateTime == time)
                        {
                            if (eventItem.ID == 33 || eventItem.ID == 34)
                            {
                                yAxisVal = (double)maxYVal;
                            }
                            else
                            {
                                if (iFilledDepth == MAX_DEPTH)
                                {
                                    iFilledDepth = 1;
                                    yAxisVal = (double)maxYVal - step;
                                }
                                else
                                {
                                    iFilledDepth++;
                                    yAxisVal -= step;
                                }
                            }
                        }
                        else
                        {
                            if (eventItem.ID == 33 || eventItem.ID == 34)
                            {
                                yAxisVal = (double)maxYVal;
                            }
                            else
                            {
                                iFilledDepth = 1;
                                yAxisVal = (double)maxYVal - step;
                            }
                        }
                    }
                    else if (oldDateTime == time)
                    {
                        if (eventItem.ID == compSetPointID)
                        {
                            yAxisVal = (double)maxYVal; 
                        }
                        else
                        {
                            if (iFilledDepth == MAX_DEPTH)
                            {
                                iFilledDepth = 1;
                                yAxisVal = (double)maxYVal - step;
                            }
                            else
                            {
                                iFilledDepth++;
                                yAxisVal -= step;
                            }
                        }
                    }
                    else
                    {
                        if (eventItem.ID == compSetPointID)
                        {
                            yAxisVal = (double)maxYVal; 
                        }
                        else
                        {
                            iFilledDepth = 1;
                            yAxisVal = (double)maxYVal - step;
                        }
                    }
                    // oldDateTime is updated for every visible event, red ones included, so a red
                    // event still keeps its minute's column open.
                    oldDateTime = time;
                    
                    point.LinePen.DrawingPen.Color = Color.Black;
                    point.Pointer.Pen.Color = Color.Black;
                    if (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.CFR21_110)
                    {
                        if (eventItem.ID == 33 || eventItem.ID == 34)
                        {
                            // In CFR21_110 the abbreviation is used unchanged as the marker label.
                            point.Add(time, yAxisVal, item.Abbreviation, Color.Red);
                        }
                        else
                        {
                            point.Add(time, yAxisVal, item.Abbreviation, Color.Yellow);
                        }
                    }
                    else
                    {
                        if (eventItem.ID == compSetPointID)
                        {
                            point.Add(time, yAxisVal, item.Abbreviation, Color.Red);
                        }
                        else
                        {
                            // Only events whose name contains both words get a setpoint label. The
                            // element used is the first one whose name contains both "Compartment"
                            // and "SetPointTemp".
                            if (item.Name.Contains("Compartment") && item.Name.Contains("SetPtChanged"))
                            {
                                // For a compartment setpoint change, the label becomes the new
                                // setpoint. The value is converted when the display unit is F,
                                // rounded to one decimal and formatted with Utilities.culture.
                                // Example: Compartment2SetPointTemp "4.26" with a '.' decimal
                                // culture and no conversion gives "SP24.3", while compartment 1
                                // gives "SP" with no number. The label is written back to
                                // item.Abbreviation, so the field keeps it.
                                FieldElement temp = (from feilditem in ((item as Field).GetFieldElements()) as FieldElement[] where feilditem.Name.Contains("Compartment") && feilditem.Name.Contains("SetPointTemp") select feilditem).FirstOrDefault();
                                if (temp != null)
                                {
                                    double val = 0;
                                    if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                    {
                                        if (!string.IsNullOrEmpty(temp.Value))
                                        {
                                            val = CData.ConvertTemperature(double.Parse(temp.Value, Utilities.culture));
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(temp.Value))
                                            val = double.Parse(temp.Value, Utilities.culture);
                                    }
                                    // An empty value writes no label and leaves the stored
                                    // abbreviation as it was.
                                    if (!string.IsNullOrEmpty(temp.Value))
                                    {
                                        val = Math.Round(val, 1);
                                        // Element names outside the six listed cases keep the
                                        // original abbreviation.
                                        switch (temp.Name)
                                        {
                                            case "Compartment1SetPointTemp":
                                                item.Abbreviation = "SP" + val.ToString(Utilities.culture);
                                                break;
                                            case "Compartment2SetPointTemp":
                                                item.Abbreviation = "SP2" + val.ToString(Utilities.culture);
                                                break;
                                            case "Compartment3SetPointTemp":
                                                item.Abbreviation = "SP3" + val.ToString(Utilities.culture);
                                                break;
                                            case "Compartment4SetPointTemp":
                                                item.Abbreviation = "SP4" + val.ToString(Utilities.culture);
                                                break;
                                            case "Compartment5SetPointTemp":
                                                item.Abbreviation = "SP5" + val.ToString(Utilities.culture);
                                                break;
                                            case "Compartment6SetPointTemp":
                                                item.Abbreviation = "SP6" + val.ToString(Utilities.culture);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // Every non-red event in these formats is yellow and is labelled with the
                        // abbreviation, which the code above may have rewritten.
                        point.Add(time, yAxisVal, item.Abbreviation, Color.Yellow);
                    }
                    if (minMaxDateTimeSet == false)
                    {
                        minDateTime = maxDateTime = time;
                        minMaxDateTimeSet = true;
                    }
                    else
                    {
                        if (time < minDateTime)
                            minDateTime = time;
                        if (time > maxDateTime)
                            maxDateTime = time;
                    }
                }
            }
            
            point.LinePen.Color = Color.Black;
            // Flagging the X values as dates makes the axis read the event times as dates.
            point.XValues.DateTime = true;
            point.ShowInLegend = false;
            tChart1.Series.Add(point);
        }
        #endregion

        #region Clear Data
        /// <summary>
        /// Removes each sensor series from the chart, empties LineObj and repaints. ClearSetpoints
        /// and ClearBreaks do the same for LineSPObj and LineBreakObj.
        /// </summary>
        private void ClearSensors()
        {
            foreach (FastLine item in LineObj)
            {
                tChart1.Series.Remove(item);
            }
            LineObj.Clear();
            tChart1.Refresh();
        }
        private void ClearSetpoints()
        {
            foreach (FastLine item in LineSPObj)
            {
                tChart1.Series.Remove(item);
            }
            LineSPObj.Clear();
            tChart1.Refresh();
        }

        /// <summary>
        /// Keeps the point series object so PlotEvents can refill it and add it again. This method
        /// does not refresh the chart itself.
        /// </summary>
        private void ClearEvents()
        {
            point.Clear();
            tChart1.Series.Remove(point);
        }
        private void ClearBreaks()
        {
            foreach (FastLine item in LineBreakObj)
            {
                tChart1.Series.Remove(item);
            }
            LineBreakObj.Clear();
            tChart1.Refresh();
        }
        #endregion

        #endregion

        #region Tools
        /// <summary>
        /// Sizes the exported bitmap to the form's current size and then copies it, replacing
        /// whatever the clipboard held.
        /// </summary>
        private void toolStripMenuItemCopyGraph_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            tChart1.Export.Image.Bitmap.Height = this.Height;
            tChart1.Export.Image.Bitmap.Width = this.Width;
            tChart1.Export.Image.Bitmap.CopyToClipboard();
        }

        /// <summary>
        /// Records where the right button went down so MouseUp can tell a click from a drag. It
        /// also saves the crosshair position, which MouseUp restores with ResetCrossHairPosition.
        /// </summary>
        private void tChart1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                rightMouseDownPoint = new Point(e.X, e.Y);
                SaveCrossHairPosition();
            }
        }

        private void tChart1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Release at the same position counts as a right click and opens the context menu.
                // Any movement is taken as a drag of the chart.
                if (rightMouseDownPoint.X == e.X && rightMouseDownPoint.Y == e.Y)
                {
                    contextMenuStrip1.Show(tChart1, e.X, e.Y);
                }
                else
                {
                    // After a drag the visible range has changed, so events and breaks are
                    // rebuilt. Events must be cleared before PlotEvents adds its series again.
                    // maxYVal and minYVal are reloaded from the left axis first, because marker
                    // heights are measured from maxYVal.
                    ClearEvents();
                    ClearBreaks();
                    maxYVal = tChart1.Chart.Axes.Left.Maximum;
                    minYVal = tChart1.Chart.Axes.Left.Minimum;

                    PlotEvents();
                    PlotBreaks();

                    // PlotBreaks rebuilds LineBreakObj, so the breaks toggle is applied again to
                    // the new lines.
                    if (!BreaksOn)
                    {
                        foreach (FastLine item in LineBreakObj)
                        {
                            item.Visible = false;
                        }
                    }

                    // The date range now follows the bottom axis, whose values are OLE Automation
                    // dates.
                    minDateTime = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
                    maxDateTime = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum);
                    tChart1.Refresh();

                }

                ResetCrossHairPosition();

                UpdateScrollOnDrag();
                // With synchronized scrolling, the crosshair time is clamped to the range
                // CData.StartDate to CData.EndDate before the main form scrolls.
                if (UIManager.SynchronizedScroll)
                {
                    if (curCrossHairPos < CData.StartDate)
                        curCrossHairPos = CData.StartDate;
                    else if (curCrossHairPos > CData.EndDate)
                        curCrossHairPos = CData.EndDate;
                    mainform.UpdateScroll(curCrossHairPos.ToOADate());
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                // A left click marks this report as focused, identified by its Tag.
                MainForm.isReportClick = true;
                MainForm.FocusedReport = this.Tag.ToString();
                if (!CrosshairOff)
                {
                    #region Crosshair
                    if (cursorTool1 != null)
                    {
                        // currentScroll and XCrossHair keep the raw cursor X. Only curCrossHairPos
                        // is clamped to the data's date range.
                        curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
                        currentScroll = curCrossHairPos.ToOADate();
                        XCrossHair = cursorTool1.XValue;
                        if (curCrossHairPos < CData.StartDate)
                            curCrossHairPos = CData.StartDate;
                        else if (curCrossHairPos > CData.EndDate)
                            curCrossHairPos = CData.EndDate;
                    }
                    #endregion Crosshair

                    if (UIManager.SynchronizedScroll && cursorTool1 != null)
                    {
                        string s1 = cursorTool1.XValue.ToString();
                        string s2 = tChart1.Chart.Axes.Bottom.CalcPosPoint(e.X).ToString();
                        // mainform.UpdateScroll receives the clamped time, not the raw cursor X.
                        mainform.UpdateScroll(curCrossHairPos.ToOADate());
                    }
                }
            }
        }
        #endregion

        #region Tool Strip
        /// <summary>
        /// Toggles the chart legend. A null sender or e means the handler was called from code, so
        /// the button highlight is skipped, and the other toggle handlers use the same check. The
        /// button text names the action the next click performs. The legend-values button is shown
        /// only while the legend is on.
        /// </summary>
        private void tsbLegendOff_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (sender != null && e != null)
            {
                HighLightToolStripButton(tsbLegendOff);
            }
            if (LegendOn == true)
            {
                LegendOn = false;
                tsbLegendOff.Text = (ControlResource.Reports_GraphView_LegendOn);
                tsbSyncLegend.Visible = false;
                tChart1.Legend.Visible = false;
            }
            else
            {
                LegendOn = true;
                tsbLegendOff.Text = (ControlResource.Reports_GraphView_LegendOff);
                tChart1.Legend.Visible = true;
                tsbSyncLegend.Visible = true;
                tsbSyncLegend.Text = ControlResource.GraphView_ShowLegendValues;
            }
            // Both stores receive the flag after either branch, which keeps them in step with the
            // button.
            UIManager.ReportSettingsLegends = LegendOn;
            Utilities.glbReportsLegendsOn = LegendOn;
        }
        private void tbLegendProp_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            HighLightToolStripButton(tbLegendProp);
            // With no sensors or setpoints plotted there is nothing to edit, so a message is shown
            // and the properties view is not opened.
            if ((noOfSensors + noOfSetpoints) <= 0)
            {
                MessageBox.Show(MessageResource.LegendPropMessage, MessageResource.LegendProperties, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            mainform.ShowLegendProperty(graphType.ToString());
        }
        /// <summary>
        /// The flag is named for the off state: AcronymOff being true means the labels are hidden.
        /// Turning labels on makes the event marks visible with a yellow mark color.
        /// </summary>
        private void tsbAcronymsOn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (sender != null && e != null)
            {
                HighLightToolStripButton(tsbAcronymsOn);
            }
            if (AcronymOff == true)
            {
                AcronymOff = false;
                tsbAcronymsOn.Text = (ControlResource.Reports_GraphView_AcronymOff);
                point.Marks.Color = Color.Yellow;
                point.Marks.Visible = true;
            }
            else
            {
                AcronymOff = true;
                tsbAcronymsOn.Text = (ControlResource.Reports_GraphView_AcronymOn);
                point.Marks.Visible = false;
            }
            UIManager.ReportSettingsAcronym = AcronymOff;
            Utilities.glbReportsAcronymOn = AcronymOff;
        }
        /// <summary>
        /// Shows or hides the whole event series. Unlike the other toggles, this one writes both
        /// stores inside each branch.
        /// </summary>
        private void tsbEventsOff_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (sender != null && e != null)
            {
                HighLightToolStripButton(tsbEventsOff);
            }
            if (EventsOn == true)
            {
                EventsOn = false;
                UIManager.ReportSettingsEvents = EventsOn;
                Utilities.glbReportsEventsOn = EventsOn;
                tsbEventsOff.Text = (ControlResource.Reports_GraphView_EventsOn);
                point.Visible = false;
            }
            else
            {
                EventsOn = true;
                Utilities.glbReportsEventsOn = EventsOn;
                UIManager.ReportSettingsEvents = EventsOn;
                tsbEventsOff.Text = (ControlResource.Reports_GraphView_EventsOff);
                point.Visible = true;
            }
        }

        /// <summary>
        /// Only hides or shows the existing break lines and leaves the break data untouched.
        /// tChart1_MouseUp applies the hidden state again after PlotBreaks recreates the lines.
        /// </summary>
        private void tsbBreaksOff_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (sender != null && e != null)
            {
                HighLightToolStripButton(tsbBreaksOff);
            }
            if (BreaksOn == true)
            {
                BreaksOn = false;
                tsbBreaksOff.Text = (ControlResource.Reports_GraphView_BreaksOn);
                foreach (FastLine singleLine in LineBreakObj)
                {
                    singleLine.Visible = false;
                }
            }
            else
            {
                BreaksOn = true;
                tsbBreaksOff.Text = (ControlResource.Reports_GraphView_BreaksOff);
                foreach (FastLine singleLine in LineBreakObj)
                {
                    singleLine.Visible = true;
                }
            }
            UIManager.ReportSettingsBreaks = BreaksOn;
            Utilities.glbReportsBreakOn = BreaksOn;
        }
        /// <summary>
        /// The acronym list state lives in the shared UIManager flag, not in a field of this form.
        /// The main form is asked to update the list after each change.
        /// </summary>
        private void tsbAcronymListOn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            HighLightToolStripButton(tsbAcronymListOn);
            if (UIManager.AcronymListOff == true)
            {
                tsbAcronymListOn.Text = (ControlResource.Reports_GraphView_BtnAcronymListOff);
                UIManager.AcronymListOff = false;
                mainform.GraphAcronymList();
            }
            else
            {
                tsbAcronymListOn.Text = (ControlResource.Reports_GraphView_BtnAcronymListOn);
                UIManager.AcronymListOff = true;
                mainform.GraphAcronymList();
            }
        }

        /// <summary>
        /// Brings the button text in line with UIManager.AcronymListOff without changing the flag.
        /// The text names the action the next click would take.
        /// </summary>
        public void UpdateAcronymListText()
        {
            if (UIManager.AcronymListOff == true)
            {
                tsbAcronymListOn.Text = (ControlResource.Reports_GraphView_BtnAcronymListOn);
            }
            else
            {
                tsbAcronymListOn.Text = (ControlResource.Reports_GraphView_BtnAcronymListOff);
            }
        }

        /// <summary>
        /// Turning the crosshair off saves its position before the flag is set. Turning it on
        /// clears the flag and then restores the position. As with the other toggles, the text
        /// names the next action.
        /// </summary>
        private void tsbCrosshairOff_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (sender != null && e != null)
            {
                HighLightToolStripButton(tsbCrosshairOff);
            }
            if (CrosshairOff == true)
            {
                Rectangle temp = tChart1.Chart.ChartRect;
                CrosshairOff = false;
                ResetCrossHairPosition();
                tsbCrosshairOff.Text = (ControlResource.Reports_GraphView_CrossHairOff);
            }
            else
            {
                SaveCrossHairPosition();
                CrosshairOff = true;
                tsbCrosshairOff.Text = (ControlResource.Reports_GraphView_CrossHairOn);
            }
            UIManager.ReportSettingsCrossHair = CrosshairOff;
            Utilities.glbReportsCrossHairOn = CrosshairOff;
        }

        /// <summary>
        /// Switches between flat and 3D drawing. The 3D depth is set to 5 percent each time 3D is
        /// turned on.
        /// </summary>
        private void tsb3DViewOn_Click(object sender, EventArgs e)
        {
            if (ThreeDViewOff == true)
            {
                ThreeDViewOff = false;
                tChart1.Aspect.View3D = true;
                tChart1.Aspect.Chart3DPercent = 5;
                tsb3DViewOn.Text = (ControlResource.Reports_GraphView_2DView);
            }
            else
            {
                ThreeDViewOff = true;
                tChart1.Aspect.View3D = false;
                tsb3DViewOn.Text = (ControlResource.Reports_GraphView_3DView);
            }
        }
        #endregion
    }
}
