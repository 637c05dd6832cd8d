/*
 * Lets the user limit the report screens to the whole file, to a range of actual dates, or to one
 * trip, and writes that choice into CData's date filter. Each position in CData.ActualDateList is
 * paired with the same position in CData.VirtDateList. The OK handler uses those pairs to turn the
 * picked actual dates into the virtual bounds the filter stores. On Load, PopulateForm sets the
 * picker limits, fills the trip list and restores the controls from the current filter. Only after
 * that does it hook the picker ValueChanged handlers, which snap picked days to days that have
 * events and show problems through DateError. On OK, the main form's reports refresh only when
 * ValidateForm finds the selection differs from the one loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Document;
using static Renritia.Document.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Date filter dialog for a MainForm; the filter it produces is written to CData and UIManager
    /// rather than returned to the caller.
    /// </summary>
    public class Reports_DateFilter : Form
    {
        private IContainer components = null;
        private RadioButton radBtnDispEntireFile;
        private Label labelFileStartdate;
        private Label labelFileEndDate;
        private RadioButton radioBtnDispByDtRange;
        private Label DtRangeFileEndDt;
        private Label DtRangeFileStDt;
        private Button btnOK;
        private Button btnCancel;
        private RadioButton radioBtnDispByTrip;
        private ComboBox comboBoxDispByTrip;
        private Label labelStartDtValue;
        private Label labelEndDtValue;
        private DateTimePicker dtTimePickerStDt;
        private DateTimePicker dtTimePickerEndDt;

        /// <summary>
        /// Maps a trip combo item index to that trip's virtual start date; PopulatePreTripData
        /// keeps the keys equal to combo indices by dropping items whose text repeats.
        /// </summary>
        private Dictionary<int, DateTime> TripStartDatesDic = new Dictionary<int, DateTime>();
        private MainForm mainForm;
        /// <summary>
        /// Calendar day last accepted by the start picker; the ValueChanged handlers compare only
        /// day, month and year with it, so a change of time alone skips the event lookup.
        /// </summary>
        private DateTime stDt;
        /// <summary>
        /// Calendar day last accepted by the end picker, used the same way as stDt.
        /// </summary>
        private DateTime endDt;
        private string strDateFormat;
        /// <summary>
        /// Last actual date of the file; when it comes from the date list it is pushed to 23:59:59
        /// of its day (see GetHighestActualEndDate).
        /// </summary>
        private DateTime m_ActualEndDate;

        /// <summary>
        /// Radio option in force: 1 entire file, 2 date range, 3 trip; it is taken at the end of
        /// PopulateForm and compared again in ValidateForm.
        /// </summary>
        private int mOptionSelected;

        /// <summary>
        /// Picker values as PopulateForm left them, used by ValidateForm to detect an edited date
        /// range.
        /// </summary>
        private DateTime dtInitStDate;
        private DateTime dtInitEndDate;

        private bool bFormValidated = false;
        private ErrorProvider DateError;
        private Label dtFormatLabel;
        private Label dtFormatValue;

        private bool isformclose = true;

        /// <summary>
        /// m_ActualEndDate is computed before InitializeComponent because it reads only CData, and
        /// PopulateForm needs it to set the picker limits.
        /// </summary>
        public Reports_DateFilter(MainForm mainform)
        {
            mainForm = mainform;

            //m_ActualEndDate is the end date obtained from the actual date(co-var of virtual dates) which is highest in the date list.
            //consider the scenario where the  last event occurs in a date followed by other interval events,  between the last virtual day event and the actual day event.
            m_ActualEndDate = GetHighestActualEndDate();

            InitializeComponent();
        }

        /// <summary>
        /// PopulateForm runs before Localize; an exception in either is logged and the dialog still
        /// opens with whatever was filled in.
        /// </summary>
        private void Reports_DateFilter_Load(object sender, EventArgs e)
        {
            try
            {
                PopulateForm();
                Localize();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #region --[Event handlers ]--
        /// <summary>
        /// Checking another radio button in the group raises this with Checked false, which
        /// disables both pickers; when checked, it copies the shown picker values into stDt and
        /// endDt so later day comparisons start from what is displayed.
        /// </summary>
        private void radioBtnDispByDtRange_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioBtnDispByDtRange.Checked == true)
                {
                    dtTimePickerStDt.Enabled = true;
                    dtTimePickerEndDt.Enabled = true;

                    stDt = dtTimePickerStDt.Value;
                    endDt = dtTimePickerEndDt.Value;
                }
                else
                {
                    dtTimePickerStDt.Enabled = false;
                    dtTimePickerEndDt.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Keeps the trip combo usable only while the trip option is chosen.
        /// </summary>
        private void radioBtnDispByTrip_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioBtnDispByTrip.Checked == true)
                {

                    comboBoxDispByTrip.Enabled = true;
                   
                }
                else
                {
                    comboBoxDispByTrip.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Builds the filter for the chosen option, then refreshes reports and closes; the early
        /// returns on invalid dates and any logged exception leave the dialog open so the user can
        /// correct the input.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            DateTime virtualstDate, virtualendDate;
            Cursor prev = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                // Whole file: the filter is reset to cover all dates.
                if (radBtnDispEntireFile.Checked == true)
                {
                    CData.DateFilter.SetAllDateFilter();
                }
                else if (radioBtnDispByDtRange.Checked == true)
                {
                    // An end before the start is flagged on the end picker and nothing is applied.
                    if (dtTimePickerEndDt.Value < dtTimePickerStDt.Value)
                    {
                        this.DateError.SetError(dtTimePickerEndDt, "");
                        this.DateError.SetError(this.dtTimePickerEndDt, MessageResource.Reports_DateFilter_END_LESS_START_DATE);

                        return;
                    }

                    // Both ends are checked so that each error shows on its own picker before
                    // returning.
                    bool bstDatevalid = ValidateDate(dtTimePickerStDt, dtTimePickerStDt.Value);
                    bool bendDatevalid = ValidateDate(dtTimePickerEndDt, dtTimePickerEndDt.Value);

                    if (!bstDatevalid || !bendDatevalid)
                    {
                        return;
                    }

                    // The end lookup passes true so that a day with several events maps to the
                    // last event of that day rather than the first.
                    int iVirtualStartIndex = GetVirtualDateOfActualDate(dtTimePickerStDt.Value, out virtualstDate, false);
                    int iVirtualEndIndex = GetVirtualDateOfActualDate(dtTimePickerEndDt.Value, out virtualendDate, true);

                    //if the index returned is -1, then the start date may not be exactly matching any of the start date between any events.
                    if (iVirtualStartIndex == -1)
                    {
                        // No listed event on the picked day: the date index from CData decides the
                        // virtual start. If the target is at or before that actual date, it takes
                        // that entry's virtual date; otherwise the gap is added, e.g. actual 10:00
                        // paired with virtual 08:00 and a target of 10:30 gives 08:30. An index of
                        // -1 here makes the list access throw, which the outer catch logs.
                        DateTime targetDate = dtTimePickerStDt.Value;
                        iVirtualStartIndex = CData.GetActualIndexOfDate(targetDate);

                        if (targetDate <= CData.ActualDateList[iVirtualStartIndex])
                        {
                            virtualstDate = CData.VirtDateList[iVirtualStartIndex];
                        }
                        else
                        {
                            TimeSpan ts = targetDate - CData.ActualDateList[iVirtualStartIndex];
                            virtualstDate = CData.VirtDateList[iVirtualStartIndex].Add(ts);
                        }
                    }
                    else
                    {
                        // A match was found, so virtualstDate keeps the value
                        // GetVirtualDateOfActualDate returned.
                        DateTime actualStartDate = dtTimePickerStDt.Value;
                        DateTime virtualDate;

                        if (virtualstDate == CData.StartDate)
                        {
                            virtualDate = CData.VirtDateList[iVirtualStartIndex];
                            if (actualStartDate < CData.ActualDateList[iVirtualStartIndex])
                            {
                                TimeSpan ts = CData.ActualDateList[iVirtualStartIndex] - actualStartDate;
                            }
                        }


                    }

                    // No listed event on the picked end day. After the entry's actual date, its
                    // virtual date is used, and the time gap is added only when both fall on the
                    // same calendar day. Before it, the gap is subtracted, e.g. actual 14:00
                    // paired with virtual 12:00 and a target of 13:00 gives 11:00.
                    if (iVirtualEndIndex == -1)
                    {

                        DateTime targetDate = dtTimePickerEndDt.Value;

                        iVirtualEndIndex = CData.GetActualIndexOfDate(targetDate);
                        DateTime actualstDate = CData.ActualDateList[iVirtualEndIndex];

                        if (targetDate > actualstDate)
                        {
                            virtualendDate = CData.VirtDateList[iVirtualEndIndex];
                            if (actualstDate.Date == targetDate.Date)
                            {

                                TimeSpan ts = targetDate - actualstDate;
                                virtualendDate = virtualendDate.Add(ts);
                            }
                        }
                        else
                        {
                            TimeSpan ts = CData.ActualDateList[iVirtualEndIndex] - targetDate;
                            virtualendDate = CData.VirtDateList[iVirtualEndIndex].Subtract(ts);
                        }
                    }
                    else
                    {
                        // A match was found: below CData.EndDate the virtual end is recomputed
                        // from the matched pair, otherwise it is clamped to CData.EndDate.
                        DateTime actualEndDate = dtTimePickerEndDt.Value;
                        DateTime endDate = CData.EndDate; //stop date for end date...

                        if (virtualendDate < CData.EndDate)
                        {
                            // The end lies at or after the matched actual date, so the time gap ts
                            // is added to the matched virtual date, capped by the next virtual
                            // entry where one exists.
                            if (actualEndDate >= CData.ActualDateList[iVirtualEndIndex])
                            {

                                virtualendDate = CData.VirtDateList[iVirtualEndIndex];
                                DateTime actualDate = CData.ActualDateList[iVirtualEndIndex];

                                TimeSpan ts = actualEndDate - CData.ActualDateList[iVirtualEndIndex];

                                if(iVirtualEndIndex +1 <= CData.ActualDateList.Count)
                                {
                                    // A single-entry list has no next entry to cap against.
                                    if(CData.VirtDateList.Count == 1)
                                    {
                                        virtualendDate = CData.VirtDateList[iVirtualEndIndex].Add(ts);
                                    }
                                    else if(iVirtualEndIndex + 1 < CData.VirtDateList.Count)
                                    {
                                        // Worked case: virtual[i] 08:00 plus a ts of 15:59:59
                                        // gives 23:59:59. If virtual[i+1] is 20:00 the same day,
                                        // the sum is too late, so the end becomes 19:59 and is
                                        // then truncated to 19:00.
                                        if(CData.VirtDateList[iVirtualEndIndex].Add(ts) <= CData.VirtDateList[iVirtualEndIndex + 1])
                                        {
                                            virtualendDate = CData.VirtDateList[iVirtualEndIndex].Add(ts);

                                        }
                                        else
                                        {
                                            virtualendDate = (CData.VirtDateList[iVirtualEndIndex + 1]).AddMinutes (-1);

                                            virtualendDate = new DateTime(virtualendDate.Year, virtualendDate.Month, virtualendDate.Day, virtualendDate.Hour, 00, 00);


                                        }

                                    }
                                    else
                                    {
                                        // The matched entry is the last one, so there is nothing
                                        // to cap against.
                                        virtualendDate = CData.VirtDateList[iVirtualEndIndex].Add(ts);
                                    }
                                   
                                }
                                else
                                {
                                    virtualendDate = CData.VirtDateList[iVirtualEndIndex].Add(ts);
                                }
                                
                            }
                            else
                            {
                                TimeSpan ts = CData.ActualDateList[iVirtualEndIndex] - actualEndDate;
                                virtualendDate = CData.VirtDateList[iVirtualEndIndex].Add(ts);
                            }
                        }
                        else
                        {
                            // A virtual end at or beyond the file end is clamped to the file end.
                            virtualendDate = CData.EndDate;
                        }



                    }

                    // The start picker's limits fall on one calendar day, so the file spans a
                    // single day and the filter covers the whole file whatever was picked.
                    if (dtTimePickerStDt.MinDate.Day == dtTimePickerStDt.MaxDate.Day && dtTimePickerStDt.MinDate.Month == dtTimePickerStDt.MaxDate.Month && dtTimePickerStDt.MinDate.Year == dtTimePickerStDt.MaxDate.Year)
                    {


                        CData.DateFilter.SetDateFilter(CData.StartDate, CData.EndDate, DateFilterType.DateRange);
                        CData.ActualFromDate = CData.StartDate; 
                        CData.ActualToDate = CData.EndDate;

                    }
                    else
                    {

                        // The virtual bounds go to the filter. Their actual equivalents are stored
                        // in ActualFromDate and ActualToDate, which PopulateForm reads back the
                        // next time the dialog opens.
                        CData.DateFilter.SetDateFilter(virtualstDate, virtualendDate, DateFilterType.DateRange);

                        DateTime ActualstartDate;

                        CData.GetActualDateForGraph(virtualstDate, out ActualstartDate);

                        DateTime ActualEndDate;

                        CData.GetActualDateForGraph(virtualendDate, out ActualEndDate);

                        CData.ActualFromDate = ActualstartDate;
                        CData.ActualToDate = ActualEndDate;
                    }
                }
                else if (radioBtnDispByTrip.Checked == true)
                {
                    // A trip runs from its start to one second before the next trip's start; the
                    // last trip runs to one second before CData.EndDate. E.g. trips at 08:00 and
                    // 12:00 with the first selected give 08:00:00 to 11:59:59. A selected index
                    // with no entry in TripStartDatesDic throws KeyNotFoundException, which the
                    // catch logs.
                    DateTime startTripDate;
                    DateTime endTripDate;

                    int selectedIndex = comboBoxDispByTrip.SelectedIndex;
                    startTripDate = TripStartDatesDic[selectedIndex];
                    selectedIndex++;
                    if (selectedIndex < comboBoxDispByTrip.Items.Count)
                    {

                        endTripDate = TripStartDatesDic[selectedIndex];
                    }
                    else
                    {
                        endTripDate = CData.EndDate;
                    }
                    endTripDate = endTripDate.AddSeconds(-1);
                    CData.GetIndexOfDate(startTripDate);
                    CData.DateFilter.SetDateFilter(startTripDate, endTripDate, DateFilterType.TRIP_RANGE);

                    DateTime ActualstartDate;


                    // Trip bounds are turned back into actual dates with GetActualDate, while the
                    // date range path uses GetActualDateForGraph.
                    CData.GetActualDate(startTripDate, out ActualstartDate);

                    DateTime ActualEndDate;


                    CData.GetActualDate(endTripDate, out ActualEndDate);

                    CData.ActualFromDate = ActualstartDate;
                    CData.ActualToDate = ActualEndDate;
                }

                // The global filter kind is set to DateRange for every option, including the whole
                // file.
                UIManager.dataFilter = Renritia.Document.Enumerations.DataFilter.DateRange;
                // Reports are redrawn only when ValidateForm finds that the option or the range
                // differs from what was loaded.
                bFormValidated = ValidateForm();
                if (bFormValidated)
                {
                    mainForm.RefreshReportScreens();
                }
                Cursor.Current = prev;

                isformclose = false;
                Close();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }


        /// <summary>
        /// Start picker change. A new day with no listed event, where some event lies after it and
        /// before the end picker value, is reported with that event's date, and the picker is left
        /// where the user put it. A listed day snaps to the listed actual time, and the end picker
        /// is pushed forward if the start has passed it.
        /// </summary>
        private void dtTimePickerStDt_ValueChanged(object sender, EventArgs e)
        {
            DateTime selectedTime = dtTimePickerStDt.Value;

            //resetting the error
            this.DateError.SetError(dtTimePickerStDt, "");

            try
            {

                // Clears a stale end-before-start error once the end is later again.
                if (dtTimePickerEndDt.Value > dtTimePickerStDt.Value)
                {
                    this.DateError.SetError(dtTimePickerEndDt, "");
                }

                int selectedDateIndex = 0;

                // Only a change of calendar day triggers the lookup; a change of time passes
                // straight through.
                if (selectedTime.Day != stDt.Day || selectedTime.Month != stDt.Month || selectedTime.Year != stDt.Year)
                {
                    selectedDateIndex = CData.GetActualIndexOfDate(selectedTime);

                    if (selectedDateIndex == -1)
                    {
                        for (int idx = 0; idx < CData.ActualDateList.Count; idx++)
                        {
                            DateTime ActualDate = CData.ActualDateList[idx];

                            if (ActualDate > selectedTime && ActualDate < dtTimePickerEndDt.Value)
                            {

                                this.DateError.SetError(dtTimePickerStDt, "");
                                this.DateError.SetError(dtTimePickerStDt, MessageResource.Reports_DateFilter_NO_EVENTS_OCC_SEL_DATE + ActualDate.ToString(strDateFormat));
                                return;
                            }
                        }
                    }
                    else
                    {
                        DateTime date = CData.ActualDateList[selectedDateIndex];
                        // Recording the day first means the ValueChanged raised by the
                        // programmatic set below sees an unchanged day and skips the lookup.
                        stDt = selectedTime;
                        selectedTime = date;
                    }
                }

                ChangeDatePickerValue(dtTimePickerStDt, selectedTime);

                // Example: the start moved to the 12th while the end shows the 10th. The end
                // becomes the 12th at 23:59:59, or m_ActualEndDate if the 12th is the file's last
                // day.
                if (dtTimePickerEndDt.Value < dtTimePickerStDt.Value)
                {
                    if (selectedTime.Day == m_ActualEndDate.Day && selectedTime.Month == m_ActualEndDate.Month && selectedTime.Year == m_ActualEndDate.Year)
                    {
                        ChangeDatePickerValue(dtTimePickerEndDt, m_ActualEndDate);
                    }
                    else
                    {
                        DateTime date = new DateTime(selectedTime.Year, selectedTime.Month, selectedTime.Day, 23, 59, 59);

                        ChangeDatePickerValue(dtTimePickerEndDt, date);

                    }
                }

                DtRangeFileStDt.Refresh();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// End picker change: the value is forced to the end of its day, checked against the start,
        /// and snapped to a listed day or flagged with the next later event's date.
        /// </summary>
        private void dtTimePickerEndDt_ValueChanged(object sender, EventArgs e)
        {
            int selectedDateIndex = 0;

            //resetting the error
            this.DateError.SetError(dtTimePickerEndDt, string.Empty);

            //the end date always covers the whole selected day
            dtTimePickerEndDt.Value = new DateTime(dtTimePickerEndDt.Value.Year, dtTimePickerEndDt.Value.Month, dtTimePickerEndDt.Value.Day, 23, 59, 59);
            // The assignment above raises this handler again when the time was not already
            // 23:59:59; the nested call sees an unchanged value and runs to completion first.
            DateTime selectedTime = dtTimePickerEndDt.Value;

            try
            {
                // An end earlier than the start is flagged and the picker keeps the value,
                // unsnapped.
                if (selectedTime < dtTimePickerStDt.Value)
                {
                    this.DateError.SetError(this.dtTimePickerEndDt, MessageResource.Reports_DateFilter_END_LESS_START_DATE);

                    return;
                }

                if (selectedTime.Day != endDt.Day || selectedTime.Month != endDt.Month || selectedTime.Year != endDt.Year)
                {
                    // The file's last day maps to m_ActualEndDate itself rather than to a list
                    // lookup.
                    if (selectedTime.Day == m_ActualEndDate.Day && selectedTime.Month == m_ActualEndDate.Month && selectedTime.Year == m_ActualEndDate.Year)
                    {
                        selectedTime = m_ActualEndDate;
                    }
                    else if (selectedTime.Day != stDt.Day || selectedTime.Month != stDt.Month || selectedTime.Year != stDt.Year)
                    {
                        // Reached only when the end day differs from the start day; on the start's
                        // own day selectedTime is kept as is.
                        selectedDateIndex = CData.GetActualIndexOfDate(selectedTime);

                        //the selected date might not contain the exact time instance as saved in the actualDatesList. Hence the below condition.
                        if (selectedDateIndex == -1)
                        {
                            // The first later entry in list order is reported; the reassigned
                            // selectedTime only formats the message, and the picker is not moved.
                            for (int idx = 0; idx < CData.ActualDateList.Count; idx++)
                            {
                                DateTime ActualDate = CData.ActualDateList[idx];

                                if (ActualDate > selectedTime)
                                {


                                    selectedTime = new DateTime(ActualDate.Year, ActualDate.Month, ActualDate.Day, 23, 59, 59);
                                    this.DateError.SetError(dtTimePickerEndDt, MessageResource.Reports_DateFilter_NO_EVENTS_OCC_SEL_DATE + selectedTime.ToString(strDateFormat));
                                    return;
                                }
                            }
                        }
                        else
                        {
                            DateTime date = CData.ActualDateList[selectedDateIndex];
                          
                            // A listed day is widened to 23:59:59 so that the whole day's events
                            // fall inside the range.
                            selectedTime = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
                            endDt = selectedTime;
                        }
                    }

                    endDt = selectedTime;
                    endDt = selectedTime;
                }

                ChangeDatePickerValue(dtTimePickerEndDt, selectedTime);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion

        #region --[Functions]--
        /// <summary>
        /// Sets a picker's value with CausesValidation turned off for the assignment; ValueChanged
        /// still fires. A value outside MinDate..MaxDate throws ArgumentOutOfRangeException, which
        /// is logged, and the picker keeps its old value.
        /// </summary>
        private void ChangeDatePickerValue(DateTimePicker dtPicker, DateTime dateValue)
        {
            try
            {
                dtPicker.CausesValidation = false;
                dtPicker.Value = dateValue;
                dtPicker.CausesValidation = true;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion

        #region --[Private Functions]--

        /// <summary>
        /// Replaces the designer texts with resource strings for the current language.
        /// </summary>
        private void Localize()
        {
            this.Text = ControlResource.Reports_DateFilter_Frm;
            radBtnDispEntireFile.Text = ControlResource.Reports_DateFilter_rdbtnDispEntFile;
            labelFileStartdate.Text = ControlResource.Reports_DateFilter_lblFileStartDate;
            labelFileEndDate.Text = ControlResource.Reports_DateFilter_lblFileEndDate;
            radioBtnDispByDtRange.Text = ControlResource.Reports_DateFilter_rdbtnDispDatRange;
            DtRangeFileStDt.Text = ControlResource.Reports_DateFilter_lblStartDate;
            DtRangeFileEndDt.Text = ControlResource.Reports_DateFilter_lblEndDate;
            radioBtnDispByTrip.Text = ControlResource.Reports_DateFilter_rdbtnDispTrip;
            btnOK.Text = ControlResource.Reports_DateFilter_btnOk;
            btnCancel.Text = ControlResource.Reports_DateFilter_btnCancel;


        }

        /// <summary>
        /// Loads the dialog from CData. It sets the date format, the picker limits and the trip
        /// list, then restores the radio choice and picker values from the current filter. The
        /// ValueChanged handlers are hooked only at the end, so none of these programmatic sets
        /// runs the snapping logic. It also records the snapshot that ValidateForm compares
        /// against.
        /// </summary>
        private void PopulateForm()
        {
            //Get the date format as per the current settings
            if ((Renritia.Common.Enumerations.Date)(Members.DateUnit) == Renritia.Common.Enumerations.Date.DDMMYYYY)
                strDateFormat = "dd-MM-yyyy";
            else
                strDateFormat = "MM-dd-yyyy";
            //Added to show the Date format
            dtFormatValue.Text = strDateFormat.ToLower();

            //get the start date and end date of the current file
            DateTime MinimumDate, MaximumDate;

            // The limits span from midnight of the first actual day to 23:59:59 of the last day.
            MinimumDate = new DateTime(CData.ActualStartDate.Year, CData.ActualStartDate.Month, CData.ActualStartDate.Day);
            MaximumDate = new DateTime(m_ActualEndDate.Year, m_ActualEndDate.Month, m_ActualEndDate.Day, 23, 59, 59);

            this.labelStartDtValue.Text = CData.ActualStartDate.ToString(strDateFormat);
            this.labelEndDtValue.Text = m_ActualEndDate.ToString(strDateFormat);

            this.dtTimePickerStDt.CustomFormat = strDateFormat;
            this.dtTimePickerEndDt.CustomFormat = strDateFormat;

            // Placeholder shown when there are no trips; PopulatePreTripData clears it when trip
            // data exists.
            this.comboBoxDispByTrip.Items.Add("No Trips Found");
            comboBoxDispByTrip.SelectedIndex = 0;


            PopulatePreTripData();

            //fill up the DateTimePicker controls with corresponding startdate and enddate values
            dtTimePickerStDt.MinDate = MinimumDate;

            // The end picker's MinDate is lowered only while it is below the picker's current
            // value.
            if (MinimumDate < dtTimePickerEndDt.Value)
            {
                dtTimePickerEndDt.MinDate = MinimumDate;
            }

            // MinDate is set before Value so that the new value is inside the allowed range.
            dtTimePickerStDt.Value = MinimumDate;

            //the end date always covers the whole day
            if (MaximumDate < MinimumDate)
            {
                // The last day precedes the first, so both pickers are capped at the end of the
                // first day to keep MaxDate from being lower than MinDate.
                dtTimePickerStDt.MaxDate = new DateTime(MinimumDate.Year, MinimumDate.Month, MinimumDate.Day, 23, 59, 59);
                dtTimePickerEndDt.MaxDate = new DateTime(MinimumDate.Year, MinimumDate.Month, MinimumDate.Day, 23, 59, 59);
                dtTimePickerEndDt.Value = new DateTime(MinimumDate.Year, MinimumDate.Month, MinimumDate.Day, 23, 59, 59);
            }
            else
            {
                dtTimePickerStDt.MaxDate = MaximumDate;
                dtTimePickerEndDt.MaxDate = MaximumDate;
                dtTimePickerEndDt.Value = MaximumDate;
            }

            
            //Populate Radio Buttons as per the current DateFilter
            if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
            {
                // The file end precedes its start. The first listed date earlier than the end
                // becomes the start picker's minimum and value, and a warning naming that date is
                // attached to the start picker.
                if (m_ActualEndDate < CData.ActualStartDate)
                {//case for file and the last event has a interval length which extends to the next day or many days.
                    foreach (DateTime date in CData.ActualDateList)
                    {
                        if (date < m_ActualEndDate)
                        {
                            dtTimePickerStDt.MinDate = date; //since we have found it.
                            dtTimePickerStDt.Value = date;
                            dtTimePickerEndDt.Value = m_ActualEndDate;

                            this.DateError.SetError(dtTimePickerStDt, "");
                            this.DateError.SetError(dtTimePickerStDt, string.Format(MessageResource.Reports_DateFilter_START_DATE_CHANGE_WARNING, date.ToString(strDateFormat)));
                            break;
                        }
                    }
                }
                else
                {
                    dtTimePickerEndDt.Value = m_ActualEndDate;
                }


                radBtnDispEntireFile.Checked = true;
            }
            else if (CData.DateFilter.DateFilterType == DateFilterType.DateRange)
            {
                // Restores the stored actual range, clipped to the picker limits. E.g. a stored
                // start of the 3rd at 14:20 shows as the 3rd at 00:00 when that is after MinDate;
                // otherwise MinDate is shown.
                radioBtnDispByDtRange.Checked = true;

                DateTime stdate = CData.ActualFromDate;
                DateTime enddate = CData.ActualToDate;
                foreach (DateTime date in CData.ActualDateList)
                {
                    if (date < m_ActualEndDate)
                    {
                        // The first listed date before m_ActualEndDate becomes the start picker's
                        // lower limit.
                        dtTimePickerStDt.MinDate = date; //since we have found it.
                        break;
                    }
                }

                DateTime dateTimeStd = new DateTime(stdate.Year, stdate.Month, stdate.Day, 0, 0, 0);
                if (dateTimeStd > dtTimePickerStDt.MinDate)
                {
                    dtTimePickerStDt.Value = dateTimeStd;
                }
                else
                {
                    dtTimePickerStDt.Value = dtTimePickerStDt.MinDate;
                }

                DateTime dateTimeEnd = new DateTime(enddate.Year, enddate.Month, enddate.Day, 23, 59, 59);
                if (dateTimeEnd < dtTimePickerEndDt.MaxDate)
                {
                    dtTimePickerEndDt.Value = dateTimeEnd;
                }
                else
                {
                    dtTimePickerEndDt.Value = dtTimePickerEndDt.MaxDate;
                }
                
            }
            else if (CData.DateFilter.DateFilterType == DateFilterType.TRIP_RANGE)
            {
                radioBtnDispByTrip.Checked = true;
                comboBoxDispByTrip.Enabled = true;
                // Reselects the trip whose virtual start equals the filter's FromDate; -1 when
                // none matches, which clears the combo selection.
                int tripIndx = (int)GetTripDatesIndexOf(CData.DateFilter.FromDate);
                comboBoxDispByTrip.SelectedIndex = tripIndx;
            }


            dtTimePickerStDt.ValueChanged += new EventHandler(dtTimePickerStDt_ValueChanged);
            dtTimePickerEndDt.ValueChanged += new EventHandler(dtTimePickerEndDt_ValueChanged);

            // Snapshot of the option in force, compared with the final choice in ValidateForm.
            if (this.radBtnDispEntireFile.Checked == true)
            {
                mOptionSelected = 1;
            }
            else if (this.radioBtnDispByDtRange.Checked == true)
            {
                mOptionSelected = 2;
            }
            else
            {
                mOptionSelected = 3;
            }


            dtInitStDate = this.dtTimePickerStDt.Value;
            dtInitEndDate = this.dtTimePickerEndDt.Value;
        }


        /// <summary>
        /// Linear scan for a trip whose virtual start equals VDate exactly; returns its combo
        /// index, or -1.
        /// </summary>
        private int GetTripDatesIndexOf(DateTime VDate)
        {
            Dictionary<int, DateTime>.Enumerator itDictEnum = TripStartDatesDic.GetEnumerator();
            while (itDictEnum.MoveNext())
            {
                if (itDictEnum.Current.Value == VDate)
                {
                    return itDictEnum.Current.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Fills the trip combo from CData.GetTripStartData. When that fails, the trip option is
        /// disabled and the placeholder stays.
        /// </summary>
        private void PopulatePreTripData()
        {
            this.comboBoxDispByTrip.Enabled = false;
            List<Field> tripStartDates = new List<Field>();
            if (CData.GetTripStartData(out tripStartDates) == true)
            {
                comboBoxDispByTrip.Items.Clear();

                foreach (Field fld in tripStartDates)
                {
                    // Both stored strings are parsed with DateTime.Parse in the current culture; a
                    // parse failure propagates to the Load handler's catch.
                    DateTime actualDate = DateTime.Parse(fld.ActualDateTime);
                    DateTime virtualDate = DateTime.Parse(fld.VirtualDateTime);
                    this.comboBoxDispByTrip.Items.Add(actualDate.ToString(strDateFormat + " HH:mm"));
                    // IndexOf returns the first item with equal text. Two trips in the same
                    // minute, e.g. 08:00:10 and 08:00:40, get the same index, so the second trip's
                    // item is removed and only the first trip's virtual date is kept.
                    int iIndex = comboBoxDispByTrip.Items.IndexOf(actualDate.ToString(strDateFormat + " HH:mm"));
                    if (!TripStartDatesDic.ContainsKey(iIndex))
                    {
                        TripStartDatesDic.Add(iIndex, virtualDate);
                    }
                    else
                    {
                        comboBoxDispByTrip.Items.RemoveAt(comboBoxDispByTrip.Items.Count - 1);
                    }
                }
                
                //the first trip is selected by default
                comboBoxDispByTrip.SelectedIndex = 0;


            }
            else
            {
                //disable radiobutton
                this.radioBtnDispByTrip.Enabled = false;
                this.comboBoxDispByTrip.Enabled = false;
            }
        }

        /// <summary>
        /// Convert the actual date into virutal date from the actual date to virtual date mapping list in CData.
        /// It returns the index of the mapping list whose actual date falls on the picked date
        /// </summary>
        /// <param name="ActualDate"></param> date that should be converted into virtual date
        /// <param name="VirtualDate"></param> out variable of type datetime to store the converted virtual date
        /// <returns> returns the index whose actual date falls on the picked actual date. 
        /// -1 if the picked actual date does not fall on any of the dates in the mapping list</returns>
        private int GetVirtualDateOfActualDate(DateTime ActualDate, out DateTime VirtualDate, bool bEndDate)
        {
            VirtualDate = new DateTime();
            // Two dates count as the same day when their "MM/dd/yyyy" strings match; both use the
            // same culture, so the check works whatever date separator that culture uses. The
            // first matching index is returned. Example: the list holds the 5th at 09:00, the 5th
            // at 15:00 and the 6th at 10:00, and the end is the 5th at 23:59:59. Index 0 matches,
            // and the duplicate check gives virtual[1] plus 8:59:59.
            for (int idx = 0; idx < CData.ActualDateList.Count; idx++)
            {
                DateTime actualDate = CData.ActualDateList[idx];
                if (actualDate.ToString("MM/dd/yyyy").Contains(ActualDate.ToString("MM/dd/yyyy")))
                {
                    if (idx + 1 < CData.ActualDateList.Count) //there are more evnets exist after the current one.
                    {
                        //for the end date, take the virtual date of the last event on the same day
                        DateTime lastVirtDate;
                        if (bEndDate == true && CheckForDupActDate(ActualDate, out lastVirtDate))
                        {
                            VirtualDate = lastVirtDate;
                            return idx;
                        }

                        VirtualDate = CData.VirtDateList[idx];
                        return idx;

                    }
                    else// the current actual date is the last one in the mapping list.
                    {

                        TimeSpan ts = ActualDate - actualDate;
                        VirtualDate = CData.VirtDateList[idx];
                        return idx;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Counts the entries falling on ActualDate's day and remembers the last one. The out value
        /// is that entry's virtual date shifted by ActualDate's offset from its actual date. It
        /// returns true only when two or more entries share the day. With no match the offset is
        /// taken from entry 0, and an empty list makes the index access throw.
        /// </summary>
        private bool CheckForDupActDate(DateTime ActualDate, out DateTime VirtualDate)
        {
            int dateIndex = 0, counter = 0;
            VirtualDate = new DateTime();
            for (int idx = 0; idx < CData.ActualDateList.Count; idx++)
            {
                DateTime actualDate = CData.ActualDateList[idx];
                if (actualDate.ToString("MM/dd/yyyy").Contains(ActualDate.ToString("MM/dd/yyyy")))
                {
                    dateIndex = idx;
                    counter++;
                }

            }
            TimeSpan ts = ActualDate - CData.ActualDateList[dateIndex];
            VirtualDate = CData.VirtDateList[dateIndex].Add(ts);
            if (counter > 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// if the selected date time is not found in the mapping list, then find the next later timestamp in the mapping list and report it.
        /// </summary>
        /// <param name="date"></param> the picked time stamp from the date time picker controls
        private bool ValidateDate(Control control, DateTime date)
        {
            // Passes when the exact date is listed or when no listed date is later; otherwise the
            // first later date in list order is shown on the control and false is returned.
            if (CData.GetActualIndexOfDate(date) == -1)
            {
                for (int idx = 0; idx < CData.ActualDateList.Count; idx++)
                {
                    DateTime ActualDate = CData.ActualDateList[idx];
                    if (ActualDate > date)
                    {
                        this.DateError.SetError(control, "");
                        this.DateError.SetError(control, MessageResource.Reports_DateFilter_NO_EVENTS_OCC_SEL_DATE + ActualDate.ToString(strDateFormat));

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Starts from CData.ActualEndDate and scans from index 1. Any later entry replaces the
        /// running value, widened to 23:59:59 of its day. E.g. an entry on the 6th at 10:00 gives
        /// the 6th at 23:59:59, so a later entry on the 6th at 12:00 no longer counts as greater.
        /// If nothing is later, ActualEndDate keeps its own time.
        /// </summary>
        private DateTime GetHighestActualEndDate()
        {
            DateTime dtHighestEndDate = CData.ActualEndDate;

            for (int index = 1; index < CData.ActualDateList.Count; index++)
            {
                DateTime actualDate = CData.ActualDateList[index];
                if (actualDate > dtHighestEndDate)
                {
                    dtHighestEndDate = actualDate;
                    dtHighestEndDate = new DateTime(dtHighestEndDate.Year, dtHighestEndDate.Month, dtHighestEndDate.Day, 23, 59, 59);
                }
            }
            return dtHighestEndDate;
        }
        #endregion

        #region Form Validation
        /// <summary>
        /// Decides whether reports need a refresh. A changed option or the trip option always
        /// counts. The date range counts only when either picker differs from its loaded value, and
        /// the whole file left selected never does. It also updates mOptionSelected to the current
        /// choice.
        /// </summary>
        private bool ValidateForm()
        {
            int prevOptions = mOptionSelected;
            if (this.radBtnDispEntireFile.Checked == true)
            {
                mOptionSelected = 1;
            }
            else if (this.radioBtnDispByDtRange.Checked == true)
            {
                mOptionSelected = 2;
            }
            else
            {
                mOptionSelected = 3;
            }

            ////compare prev dates and new dates with the current dates
            if (prevOptions != mOptionSelected)
            {
                return true;
            }

            if (mOptionSelected == 3)
            {
                return true;
            }

            if (mOptionSelected == 2)
            {
                if (this.dtTimePickerStDt.Value != dtInitStDate || this.dtTimePickerEndDt.Value != dtInitEndDate)
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        #endregion

        private void Reports_DateFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// components owns the ErrorProvider, so disposing it also releases DateError.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. The date range option starts checked, and its CheckedChanged handler is
        /// hooked after Checked is set, so it does not fire here. The pickers' format and the
        /// format label are overwritten in PopulateForm. The picker ValueChanged handlers are
        /// hooked in PopulateForm, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.radBtnDispEntireFile = new RadioButton();
            this.labelFileStartdate = new Label();
            this.labelFileEndDate = new Label();
            this.radioBtnDispByDtRange = new RadioButton();
            this.DtRangeFileEndDt = new Label();
            this.DtRangeFileStDt = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.radioBtnDispByTrip = new RadioButton();
            this.comboBoxDispByTrip = new ComboBox();
            this.labelStartDtValue = new Label();
            this.labelEndDtValue = new Label();
            this.dtTimePickerStDt = new DateTimePicker();
            this.dtTimePickerEndDt = new DateTimePicker();
            this.DateError = new ErrorProvider(this.components);
            this.dtFormatLabel = new Label();
            this.dtFormatValue = new Label();
            ((ISupportInitialize)(this.DateError)).BeginInit();
            this.SuspendLayout();
            // 
            // radBtnDispEntireFile
            // 
            this.radBtnDispEntireFile.AutoSize = true;
            this.radBtnDispEntireFile.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.radBtnDispEntireFile.Location = new Point(20, 21);
            this.radBtnDispEntireFile.Name = "radBtnDispEntireFile";
            this.radBtnDispEntireFile.Size = new Size(127, 17);
            this.radBtnDispEntireFile.TabIndex = 0;
            this.radBtnDispEntireFile.Text = "Display Entire File";
            this.radBtnDispEntireFile.UseVisualStyleBackColor = true;
            // 
            // labelFileStartdate
            // 
            this.labelFileStartdate.AutoSize = true;
            this.labelFileStartdate.Location = new Point(60, 45);
            this.labelFileStartdate.Name = "labelFileStartdate";
            this.labelFileStartdate.Size = new Size(77, 13);
            this.labelFileStartdate.TabIndex = 1;
            this.labelFileStartdate.Text = "File Start Date:";
            // 
            // labelFileEndDate
            // 
            this.labelFileEndDate.AutoSize = true;
            this.labelFileEndDate.Location = new Point(60, 76);
            this.labelFileEndDate.Name = "labelFileEndDate";
            this.labelFileEndDate.Size = new Size(74, 13);
            this.labelFileEndDate.TabIndex = 2;
            this.labelFileEndDate.Text = "File End Date:";
            // 
            // radioBtnDispByDtRange
            // 
            this.radioBtnDispByDtRange.AutoSize = true;
            this.radioBtnDispByDtRange.Checked = true;
            this.radioBtnDispByDtRange.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnDispByDtRange.Location = new Point(20, 112);
            this.radioBtnDispByDtRange.Name = "radioBtnDispByDtRange";
            this.radioBtnDispByDtRange.Size = new Size(156, 17);
            this.radioBtnDispByDtRange.TabIndex = 5;
            this.radioBtnDispByDtRange.TabStop = true;
            this.radioBtnDispByDtRange.Text = "Display By Date Range";
            this.radioBtnDispByDtRange.UseVisualStyleBackColor = true;
            this.radioBtnDispByDtRange.CheckedChanged += new EventHandler(this.radioBtnDispByDtRange_CheckedChanged);
            // 
            // DtRangeFileEndDt
            // 
            this.DtRangeFileEndDt.AutoSize = true;
            this.DtRangeFileEndDt.Location = new Point(60, 170);
            this.DtRangeFileEndDt.Name = "DtRangeFileEndDt";
            this.DtRangeFileEndDt.Size = new Size(52, 13);
            this.DtRangeFileEndDt.TabIndex = 7;
            this.DtRangeFileEndDt.Text = "End Date";
            // 
            // DtRangeFileStDt
            // 
            this.DtRangeFileStDt.AutoSize = true;
            this.DtRangeFileStDt.Location = new Point(60, 138);
            this.DtRangeFileStDt.Name = "DtRangeFileStDt";
            this.DtRangeFileStDt.Size = new Size(55, 13);
            this.DtRangeFileStDt.TabIndex = 6;
            this.DtRangeFileStDt.Text = "Start Date";
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Location = new Point(69, 279);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(78, 22);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(186, 279);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(78, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // radioBtnDispByTrip
            // 
            this.radioBtnDispByTrip.AutoSize = true;
            this.radioBtnDispByTrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnDispByTrip.Location = new Point(20, 213);
            this.radioBtnDispByTrip.Name = "radioBtnDispByTrip";
            this.radioBtnDispByTrip.Size = new Size(110, 17);
            this.radioBtnDispByTrip.TabIndex = 13;
            this.radioBtnDispByTrip.Text = "Display By Trip";
            this.radioBtnDispByTrip.UseVisualStyleBackColor = true;
            this.radioBtnDispByTrip.CheckedChanged += new EventHandler(this.radioBtnDispByTrip_CheckedChanged);
            // 
            // comboBoxDispByTrip
            // 
            this.comboBoxDispByTrip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDispByTrip.FormattingEnabled = true;
            this.comboBoxDispByTrip.Location = new Point(163, 213);
            this.comboBoxDispByTrip.Name = "comboBoxDispByTrip";
            this.comboBoxDispByTrip.Size = new Size(114, 21);
            this.comboBoxDispByTrip.TabIndex = 14;
            // 
            // labelStartDtValue
            // 
            this.labelStartDtValue.AutoSize = true;
            this.labelStartDtValue.Location = new Point(160, 45);
            this.labelStartDtValue.Name = "labelStartDtValue";
            this.labelStartDtValue.Size = new Size(0, 13);
            this.labelStartDtValue.TabIndex = 15;
            // 
            // labelEndDtValue
            // 
            this.labelEndDtValue.AutoSize = true;
            this.labelEndDtValue.Location = new Point(160, 75);
            this.labelEndDtValue.Name = "labelEndDtValue";
            this.labelEndDtValue.Size = new Size(0, 13);
            this.labelEndDtValue.TabIndex = 16;
            // 
            // dtTimePickerStDt
            // 
            this.dtTimePickerStDt.CustomFormat = "dd-MM-yyyy";
            this.dtTimePickerStDt.Format = DateTimePickerFormat.Custom;
            this.dtTimePickerStDt.Location = new Point(163, 135);
            this.dtTimePickerStDt.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtTimePickerStDt.Name = "dtTimePickerStDt";
            this.dtTimePickerStDt.Size = new Size(80, 20);
            this.dtTimePickerStDt.TabIndex = 17;
            // 
            // dtTimePickerEndDt
            // 
            this.dtTimePickerEndDt.CustomFormat = "dd-MM-yyyy";
            this.dtTimePickerEndDt.Format = DateTimePickerFormat.Custom;
            this.dtTimePickerEndDt.Location = new Point(163, 167);
            this.dtTimePickerEndDt.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtTimePickerEndDt.Name = "dtTimePickerEndDt";
            this.dtTimePickerEndDt.Size = new Size(80, 20);
            this.dtTimePickerEndDt.TabIndex = 18;
            // 
            // DateError
            // 
            this.DateError.ContainerControl = this;
            // 
            // dtFormatLabel
            // 
            this.dtFormatLabel.AutoSize = true;
            this.dtFormatLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dtFormatLabel.Location = new Point(34, 250);
            this.dtFormatLabel.Name = "dtFormatLabel";
            this.dtFormatLabel.Size = new Size(99, 13);
            this.dtFormatLabel.TabIndex = 19;
            this.dtFormatLabel.Text = "*The date format is:";
            // 
            // dtFormatValue
            // 
            this.dtFormatValue.AutoSize = true;
            this.dtFormatValue.Location = new Point(136, 250);
            this.dtFormatValue.Name = "dtFormatValue";
            this.dtFormatValue.Size = new Size(65, 13);
            this.dtFormatValue.TabIndex = 20;
            this.dtFormatValue.Text = "mm/dd/yyyy";
            // 
            // Reports_DateFilter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 313);
            this.Controls.Add(this.dtFormatValue);
            this.Controls.Add(this.dtFormatLabel);
            this.Controls.Add(this.dtTimePickerEndDt);
            this.Controls.Add(this.dtTimePickerStDt);
            this.Controls.Add(this.labelEndDtValue);
            this.Controls.Add(this.labelStartDtValue);
            this.Controls.Add(this.comboBoxDispByTrip);
            this.Controls.Add(this.radioBtnDispByTrip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.DtRangeFileEndDt);
            this.Controls.Add(this.DtRangeFileStDt);
            this.Controls.Add(this.radioBtnDispByDtRange);
            this.Controls.Add(this.labelFileEndDate);
            this.Controls.Add(this.labelFileStartdate);
            this.Controls.Add(this.radBtnDispEntireFile);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Reports_DateFilter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = " Date Filter";
            this.Load += new EventHandler(this.Reports_DateFilter_Load);
            this.FormClosing += new FormClosingEventHandler(this.Reports_DateFilter_FormClosing);
            ((ISupportInitialize)(this.DateError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
