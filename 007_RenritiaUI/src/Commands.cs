/*
 * Runs two command pages against the active controller: setting its clock, and sending a trip
 * comment or trip start. The constructor picks the page, Commands_Load localizes and prepares the
 * date pickers, and LoadAppropriateForm then reads the controller's state while a wait window runs
 * on its own thread. The sections and the data-link flag stored during that load are what the
 * button handlers later fill and send, so those handlers rely on a completed load. Each send
 * either writes raw bytes through StandardMessageType, when a STANDARD controller answers on the
 * data link, or sets named section elements and hands the section to the controller.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using System.Diagnostics;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using static Renritia.Document.Enumerations;
using Renritia.DataLink;
using Renritia.DataAccess;

namespace Renritia.UI
{
    public partial class Commands : BaseForm
    {
        /// <summary>
        /// Lets StopWaitWindow queue itself onto the wait window's own thread through BeginInvoke.
        /// </summary>
        public delegate void StopWaitWindowDelegate();
        /// <summary>
        /// The controller's time section. LoadAppropriateForm reads it on the date/time page,
        /// LoadMicroprocessorDate re-reads it except over Bluetooth, SetDateTime writes new values
        /// into it and btnTimeSet_Click sends it back.
        /// </summary>
        ISection sectionDateTime;
        /// <summary>
        /// The comment section, fetched only when the trip start page loads with a controller
        /// present. Its Comment and EventLength elements drive validation and sending in the
        /// comment and trip start handlers.
        /// </summary>
        ISection sectionTripComment;
        /// <summary>
        /// The trip start section, fetched together with the comment section; btnTripStart_Click
        /// sets its TripStartEventNumber element and sends it.
        /// </summary>
        ISection sectionTripStart;
        ISection sectionManualDefrost;

        /// <summary>
        /// Date pattern chosen in Commands_Load from the date unit setting. It formats the PC and
        /// controller date boxes and becomes the user date picker's custom format; it stays empty
        /// until the load has run.
        /// </summary>
        private string dateFormat = string.Empty;
        /// <summary>
        /// Set to true only in LoadAppropriateForm, when the message type is STANDARD and the
        /// data-link read of table 5 succeeds; nothing here sets it back. When true, time and
        /// comment sends go out as raw data-link writes instead of sections.
        /// </summary>
        private bool IsDataLinkConnected = false;
        /// <summary>
        /// The page this form shows; it decides the caption, which group is visible and which
        /// controller sections are read.
        /// </summary>
        public CommandWindow commandWindowName;
        /// <summary>
        /// One validation context reused by every check: Control and Element are overwritten before
        /// each OnValueChange call, and the comment length label is registered in its ControlMapper
        /// once.
        /// </summary>
        private Context uiContext = new Context();
        /// <summary>
        /// Created and shown by StartWaitWindow on the wait thread, so Close must run on that
        /// thread; stays null until that thread has built it.
        /// </summary>
        private frmWaitScreen WaitWindow = null;
        /// <summary>
        /// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
        /// </summary>
        private Thread waitThread;

        /// <summary>
        /// InitializeComponent must come before DisableControls, which touches the designer's
        /// controls. With enable false the call only shows the page's group and greys its inputs,
        /// with no data-link message, until LoadAppropriateForm enables them.
        /// </summary>
        public Commands(CommandWindow windowName)
        {
            this.commandWindowName = windowName;
            this.InitializeComponent();
            DisableControls(false, this.commandWindowName);
            // The tool window takes its caption from the form before the form loads: the trip
            // start window is captioned as its page, not with the designer's date and time text.
            if (windowName == CommandWindow.EnterTripStart)
            {
                this.Text = ControlResource.EnterTripStartComment_Text;
            }
            MainForm.LoadIcon(this);

        }

        #region Public Methods

        /// <summary>
        /// Returns false only when a STANDARD controller is present and the data-link probe in
        /// GetDataLinkInfo fails, after telling the user which page needs the link. Demo mode, no
        /// active controller and any other message type all return true without further checks.
        /// </summary>
        public bool ShowCommandsDialog()
        {
            bool success = true;
            try
            {
                if ((Utilities.glblnAppInDemoMode))
                {
                    return success;
                }

                if (ControllerAdapter.ActiveController != null)
                {
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        if (GetDataLinkInfo() == false)
                        {
                            // The message names the page's own feature; a page other than these
                            // two gets no message but still returns false.
                            if (commandWindowName == CommandWindow.SetDateTime)
                            {
                                MessageBox.Show(MessageResource.DataLinkNotConnected_SetDataTime, ControlResource.SetDateTime_Text,
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (commandWindowName == CommandWindow.EnterTripStart)
                            {
                                MessageBox.Show(MessageResource.DataLinkNotConnected_TripStart, ControlResource.EnterTripStartComment_Text,
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            success = false;
                            return success;
                        }
                    }
                }
                return success;
            }
            catch (TargetInvocationException targetEx)
            {
                // Each catch traces the exception, and most pass it to HandleDriverException or
                // HandleException by type; the configuration and unknown-model catches only trace.
                // None of the catches changes success.
                AuditHandler.Trace("TargetInvocationException" + targetEx);
                HandleDriverException(targetEx);
            }
            catch (FileNotFoundException fileNotFoundEx)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFoundEx);
                HandleException(fileNotFoundEx);
            }
            catch (ConfigurationErrorsException confEx)
            {
                AuditHandler.Trace("ConfigurationErrorsException" + confEx);
            }
            catch (ConnectionErrorException connEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connEx);
                HandleException(connEx);
            }
            catch (UnknownModelNumber modelEx)
            {
                AuditHandler.Trace("UnknownModelNumber" + modelEx);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            return success;
        }

        /// <summary>
        /// Reads the controller for the chosen page and enables its controls. Exceptions other than
        /// ConfigurationErrorsException leave this method and reach the catches in Commands_Load;
        /// the finally runs on every exit, including the early demo-mode return.
        /// </summary>
        public void LoadAppropriateForm(CommandWindow formName)
        {
            try
            {
                // Demo mode never talks to a controller: the page stays disabled and no wait
                // thread is started.
                if (Utilities.glblnAppInDemoMode)
                {
                    DisableControls(false, formName);
                    // The designer gives the controller boxes a caption-text back colour; white
                    // matches the PC boxes set in Commands_Load, though the controller boxes stay
                    // empty.
                    this.txtMicrprocessorTime.BackColor = Color.White;
                    this.txtMicrprocessorDate.BackColor = Color.White;
                    return;
                }

                // The wait screen waits on a separate thread while this thread blocks on
                // controller reads. The thread gets the UI culture so its resource text matches
                // the rest of the window.
                Thread threadWaitWindow = new Thread(new ThreadStart(StartWaitWindow));
                threadWaitWindow.CurrentUICulture = Utilities.dynamicCulture;
                // waitThread is assigned before Start so the wait thread's own check, waitThread
                // == own, is already true when it first runs; assigned after Start, the dialog
                // could see a different value and end at once.
                waitThread = threadWaitWindow;
                threadWaitWindow.Start();
                // The controller is looked up again right after this call, and null is treated as
                // disconnected.
                ControllerAdapter.setActiveControllerNull();
                if (ControllerAdapter.ActiveController != null)
                {
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        // A successful data-link read marks the link as up and relabels the
                        // controller row, because Localize ran earlier while the flag was still
                        // false.
                        if (GetDataLinkInfo() == true)
                        {
                            this.IsDataLinkConnected = true;
                            this.lblMicroprocessor.Text = ControlResource.DataLink_Label;
                        }
                    }
                    // Publishes this form's result to the application-wide data-link flag; a
                    // failed or skipped check writes false.
                    if (IsDataLinkConnected)
                    {
                        Utilities.glblnIsDataLink = true;
                    }
                    else
                    {
                        Utilities.glblnIsDataLink = false;
                    }
                    // Fallback seed for the pickers; only the date/time page replaces it with the
                    // controller's clock.
                    DateTime dateProcessor = DateTime.Now;
                    if (formName == CommandWindow.SetDateTime)
                    {
                        // The time section is read here and, except over Bluetooth, read again
                        // inside LoadMicroprocessorDate before its elements are parsed.
                        this.DisableTripStartControls();
                        sectionDateTime = ControllerAdapter.ActiveController.GetTime();
                        dateProcessor = LoadMicroprocessorDate();
                    }
                    else if (CommandWindow.EnterTripStart == formName)
                    {
                        this.DisableSetDateTimeControls();

                        // A unit in pre-trip only gets a warning here; the sections are still
                        // read, and each send handler refuses on its own.
                        if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                        {
                            MessageBox.Show(
                                MessageResource.UnitIsInPreTrip,
                                ControlResource.Commands,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                        sectionTripComment = ControllerAdapter.ActiveController.GetComment();
                        sectionTripStart = ControllerAdapter.ActiveController.GetTripStart();
                    }
                    // Enabling also shows the data-link message when a STANDARD controller has no
                    // link, because IsDataLinkConnected is settled by now.
                    DisableControls(true, formName);
                    // Unless PC time is selected, both pickers start at the controller's time, or
                    // at the current time on the trip start page.
                    if (!(this.rdPCTime.Checked))
                    {
                        // Assigning a Value outside MinDate to MaxDate throws, and Commands_Load
                        // narrows the range to 2009–2099 for Bluetooth and the IC protocol. A
                        // controller clock reading 1 June 2005 therefore seeds the date picker
                        // with 1 January 2009, while the time picker still gets the 2005 time of
                        // day.
                        if (dateProcessor >= this.dtUserDate.MinDate && dateProcessor <= this.dtUserDate.MaxDate)
                        { 
                            this.dtUserDate.Value = dateProcessor;
                        }
                        else
                        {
                            this.dtUserDate.Value = this.dtUserDate.MinDate;
                        }
                        this.dtUserTime.Value = dateProcessor;
                    }
                }
                else
                {
                    // No active controller: the page's inputs stay disabled.
                    DisableControls(false, formName);
                    this.txtMicrprocessorTime.BackColor = Color.White;
                    this.txtMicrprocessorDate.BackColor = Color.White;
                }
            }
            catch (ConfigurationErrorsException dataEx)
            {
                // Only configuration errors are handled here, so they do not reach the catches in
                // Commands_Load.
                StopWaitWindow();
                AuditHandler.Trace("ConfigurationErrorsException" + dataEx);
                HandleException(dataEx);
            }
            finally
            {
                // Runs on success, on the demo return and on any exception passing through, so
                // waitThread is cleared on every way out of the method.
                StopWaitWindow();
            }
            return;
        }
        
        #endregion

        #region Events

        /// <summary>
        /// Prepares the page before it is shown: localizes, fixes the date format and picker range,
        /// fills the PC clock and then calls LoadAppropriateForm. Any failure is reported to the
        /// user and recorded in isNotSupported through the finally.
        /// </summary>
        private void Commands_Load(object sender, EventArgs e)
        {
            bool success = true;
            const string METHOD_NAME = "btnTimeSet_Click";
            AuditHandler.Trace(AuditHandler.ENTER + METHOD_NAME);
            Cursor.Current = Cursors.WaitCursor;
            // The pre-trip and manual defrost groups are hidden whichever page is shown.
            this.grpPreTrip.Hide();
            this.grpManualDefrost.Hide();
            try
            {
                // Localize needs commandWindowName, set in the constructor, to choose the caption.
                Localize();
                // DDMMYYYY picks the day-first pattern; any other date unit falls back to
                // month-first.
                if (Members.DateUnit.Equals(Renritia.Common.Enumerations.Date.DDMMYYYY))
                {
                    dateFormat = MessageResource.DDMMYYYYFormatForParsing;
                }
                else
                {
                    dateFormat = MessageResource.MMDDYYYYFormatForParsing;
                }
                // Replaces the designer's fixed MM-dd-yyyy so the picker shows the same pattern as
                // the text boxes.
                this.dtUserDate.Format = DateTimePickerFormat.Custom;
                this.dtUserDate.CustomFormat = dateFormat;
                // Demo mode skips the controller lookup and the blank-model check.
                if (!(Utilities.glblnAppInDemoMode))
                {
                    ControllerAdapter.setActiveControllerNull();
                    if (ControllerAdapter.ActiveController != null)
                    {
                        success = true;
                        // A controller reporting BLANKMODEL stops the load: LoadAppropriateForm is
                        // not called, so the page stays disabled, and the finally marks it
                        // unsupported.
                        if (Members.CurrOnLineModelNo == "BLANKMODEL")
                        {
                            MessageBox.Show(
                                    MessageResource.BlankModelMessage,
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                            success = false;
                            return;
                        }
                    }
                }
                // Set before LoadAppropriateForm seeds the picker, so its range check uses these
                // limits; the 2009 floor matches the year check in btnTimeSet_Click.
                if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.BlueTooth
                    || MessageAdapter.m_enum_MessageType == enum_MessageType.ICPROTOCOL)
                {
                    this.dtUserDate.MinDate = new DateTime(2009, 1, 1, 0, 0, 0);
                    this.dtUserDate.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0);
                }
                // The designer's caption-text colours are replaced so the read-only boxes show
                // black on white.
                this.txtPCDateDate.BackColor = Color.White;
                this.txtPCDateDate.ForeColor = Color.Black;
                this.txtPCDateTime.BackColor = Color.White;
                this.txtPCDateTime.ForeColor = Color.Black;
                // Both boxes show the PC clock as of loading; LoadMicroprocessorDate refreshes
                // them whenever it reads the controller successfully.
                this.txtPCDateDate.Text = DateTime.Now.ToString(dateFormat);
                this.txtPCDateTime.Text = DateTime.Now.ToString("hh:mm tt");
                // Reached in demo mode, with no controller, or with a controller whose model is
                // not BLANKMODEL.
                LoadAppropriateForm(this.commandWindowName);
            }
            catch (TargetInvocationException targetEx)
            {
                success = false;
                AuditHandler.Trace("TargetInvocationException" + targetEx);
                HandleDriverException(targetEx);

            }
            catch (FileNotFoundException fileNotFoundEx)
            {
                success = false;
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFoundEx);
                HandleException(fileNotFoundEx);
            }
            catch (ConnectionErrorException connEx)
            {
                success = false;
                AuditHandler.Trace("ConnectionErrorException" + connEx);
                HandleException(connEx);
            }
            catch (ConfigurationErrorsException confEx)
            {
                success = false;
                AuditHandler.Trace("ConfigurationErrorsException" + confEx);
                HandleException(confEx);
            }
            catch (UnknownModelNumber modelEx)
            {
                success = false;
                AuditHandler.Trace("Exception" + modelEx);
                // Unknown model numbers are shown in a plain error box instead of going through
                // HandleException.
                MessageBox.Show(modelEx.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                success = false;
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            finally
            {
                // success is false after every catch and after the blank-model return; it is
                // stored inverted in isNotSupported.
                this.isNotSupported = !success;
            }
            Cursor.Current = Cursors.Arrow;
            AuditHandler.Trace(AuditHandler.EXIT + METHOD_NAME);
        }
       
        /// <summary>
        /// Reads the controller clock, shows it beside the PC clock and returns it. On any failure,
        /// or when an element is missing or empty, it returns DateTime.Now and leaves the boxes as
        /// they were. The raw year and month are decoded with offsets chosen by connection and
        /// message type.
        /// </summary>
        private DateTime LoadMicroprocessorDate()
        {
            DateTime dateMicroprocessor = DateTime.Now;
            try
            {
                if (ControllerAdapter.ActiveController != null)
                {
                    if (commandWindowName == CommandWindow.SetDateTime)
                    {
                        int datYear = 0,
                            datMonth = 0,
                            datDay = 0,
                            datHour = 0,
                            datMinute = 0,
                            datSecond = 0;
                        bool success = false;
                        // Over the data link the clock comes from table 3 block 1, the same six
                        // bytes btnTimeSet_Click writes; no seconds are read from it, so seconds
                        // are zero.
                        if (this.IsDataLinkConnected)
                        {
                            CMessage message = new CMessage();
                            message.table = 3;
                            message.block = 1;
                            message.messageLength = 6;
                            byte[] data = new byte[6];
                            if (StandardMessageType.DLRead(message, out data))
                            {
                                DL_TIME vars = new DL_TIME();
                                vars = (DL_TIME)Members.Pack(data, vars.GetType());
                                datYear = Convert.ToInt32(vars.year);
                                datMonth = Convert.ToInt32(vars.month);
                                datDay = Convert.ToInt32(vars.day);
                                datHour = Convert.ToInt32(vars.hour);
                                datMinute = Convert.ToInt32(vars.minute);
                                datSecond = 0;
                                success = true;
                            }
                        }
                        else
                        {
                            // Get the SetDateTime section again (only if connection type is not bluetooth)
                            if (Members.ConnectionType != ConnectionType.BlueTooth)
                            {
                                sectionDateTime = ControllerAdapter.ActiveController.GetTime();
                            }
                            ISectionElement sectionYear = GetSectionElement(ConstantResource.Year, this.sectionDateTime);
                            ISectionElement sectionMonth = GetSectionElement(ConstantResource.Month, this.sectionDateTime);
                            ISectionElement sectionDate = GetSectionElement(ConstantResource.Day, this.sectionDateTime);
                            ISectionElement sectionHour = GetSectionElement(ConstantResource.Hour, this.sectionDateTime);
                            ISectionElement sectionMinute = GetSectionElement(ConstantResource.Minute, this.sectionDateTime);
                            ISectionElement sectionSecond = GetSectionElement(ConstantResource.Second, this.sectionDateTime);

                            // All six elements must exist and hold text; otherwise success stays
                            // false and nothing is displayed. A non-numeric value makes int.Parse
                            // throw, which ends in the catch below.
                            if (sectionYear != null && sectionMonth != null && sectionDate != null && sectionHour != null && sectionMinute != null && sectionSecond != null && !string.IsNullOrEmpty(sectionYear.Value)
                                && !string.IsNullOrEmpty(sectionMonth.Value) && !string.IsNullOrEmpty(sectionDate.Value)
                                && !string.IsNullOrEmpty(sectionHour.Value) && !string.IsNullOrEmpty(sectionMinute.Value)
                                && !string.IsNullOrEmpty(sectionSecond.Value))
                            {
                                datYear = int.Parse(sectionYear.Value);
                                datMonth = int.Parse(sectionMonth.Value);
                                datDay = int.Parse(sectionDate.Value);
                                datHour = int.Parse(sectionHour.Value);
                                datMinute = int.Parse(sectionMinute.Value);
                                datSecond = int.Parse(sectionSecond.Value);
                                success = true;
                            }
                        }
                        if (success)
                        {
                            // Bluetooth and CAN carry the full year and a 1–12 month, so only the
                            // other connections are offset.
                            if (Members.ConnectionType != ConnectionType.BlueTooth && Members.ConnectionType != ConnectionType.CAN)
                            {
                                int dateYearOffset = 1900;
                                int dateMonthOffset = 1;
                                // IC protocol: years since 2000 and a 1–12 month, so raw 24 and 3
                                // give March 2024.
                                if (MessageAdapter.m_enum_MessageType == enum_MessageType.ICPROTOCOL)
                                {
                                    dateYearOffset = 2000;
                                    dateMonthOffset = 0;
                                }
                                else if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARDTYPE77021)
                                {
                                    // Years since 1900 with a zero-based month, except that a raw
                                    // year below 80 is read as 20xx. Raw 124 and 2 give 1900 + 124
                                    // = 2024 and month 3; raw 5 gives 2005.
                                    dateMonthOffset = 1;
                                    if (datYear < 80)
                                    {
                                        dateYearOffset = 2000;
                                    }
                                    else
                                    {
                                        dateYearOffset = 1900;
                                    }
                                }
                                else if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                                {
                                    // Month taken as is; raw years below 80 are 20xx, others 19xx.
                                    // The data-link write stores 2024 as 124 − 100 = 24 with month
                                    // 3, which reads back here as 2000 + 24 = 2024, month 3.
                                    dateMonthOffset = 0;
                                    if (datYear < 80)
                                    {
                                        dateYearOffset = 2000;
                                    }
                                    else
                                    {
                                        dateYearOffset = 1900;
                                    }
                                }
                                // Message types other than the three above keep years since 1900
                                // and a zero-based month, as SetDateTime writes them. The DateTime
                                // constructor throws if a month or day comes out of range. The
                                // catch below then leaves the display unchanged and returns
                                // DateTime.Now.
                                dateMicroprocessor = new DateTime(datYear + dateYearOffset, datMonth + dateMonthOffset, datDay, datHour, datMinute, datSecond);
                            }
                            else
                            {
                                dateMicroprocessor = new DateTime(datYear, datMonth, datDay, datHour, datMinute, datSecond);
                            }
                            this.txtMicrprocessorDate.BackColor = Color.White;
                            this.txtMicrprocessorDate.ForeColor = Color.Black;
                            this.txtMicrprocessorTime.BackColor = Color.White;
                            this.txtMicrprocessorTime.ForeColor = Color.Black;
                            // hh:mm tt is a 12-hour clock with an AM/PM marker, the same pattern
                            // as the PC time box.
                            this.txtMicrprocessorDate.Text = dateMicroprocessor.ToString(dateFormat);
                            this.txtMicrprocessorTime.Text = dateMicroprocessor.ToString("hh:mm tt");

                            this.txtPCDateDate.BackColor = Color.White;
                            this.txtPCDateDate.ForeColor = Color.Black;
                            this.txtPCDateTime.BackColor = Color.White;
                            this.txtPCDateTime.ForeColor = Color.Black;
                            //Date has to be the current date and not the LoadCommands date
                            this.txtPCDateDate.Text = DateTime.Now.ToString(dateFormat);
                            this.txtPCDateTime.Text = DateTime.Now.ToString("hh:mm tt");
                        }
                    }
                    else if (CommandWindow.EnterTripStart == commandWindowName)
                    {
                        if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                        {
                            MessageBox.Show(
                                MessageResource.UnitIsInPreTrip,
                                ControlResource.EnterTripStartComment_Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged; the caller gets whatever dateMicroprocessor held, which is
                // DateTime.Now unless the controller time had already been built.
                ZenithExceptionHandler.LogExceptions(ex);
            }
            return dateMicroprocessor;
        }

        /// <summary>
        /// Sends the chosen time, from the pickers or the PC clock, to the controller. A STANDARD
        /// controller on the data link gets a packed DL_TIME block; any other gets the time section
        /// filled by SetDateTime and sent with SetTime. On success it audits, confirms and re-reads
        /// the controller clock.
        /// </summary>
        private void btnTimeSet_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnTimeSet_Click";
            AuditHandler.Trace(AuditHandler.ENTER + METHOD_NAME);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ControllerAdapter.setActiveControllerNull();
                if (ControllerAdapter.ActiveController != null)
                {
                    // No time is sent while the unit is in pre-trip.
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The data-link path also needs IsDataLinkConnected from the load; a STANDARD
                    // controller without it takes the section path.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD && IsDataLinkConnected)
                    {
                        CMessage theMessage = new CMessage();
                        // Table 3 block 1, offset 0, six bytes: the block LoadMicroprocessorDate
                        // reads back.
                        theMessage.table = 3;
                        theMessage.block = 1;
                        theMessage.offset = 0;
                        theMessage.messageLength = 6;
                        DL_TIME vars = new DL_TIME();
                        if (rdUserTime.Checked)
                        {
                            // The date picker supplies the calendar date and the time picker the
                            // time of day; both are formatted to text, joined and parsed back into
                            // one DateTime.
                            DateTime dteTemp = this.dtUserDate.Value.Date;
                            DateTime dteNewTime = Convert.ToDateTime(dteTemp.ToString(ConstantResource.DateFormat1) + " " + this.dtUserTime.Value.ToString(ConstantResource.TimeFormat));
                            // Each field is stored as a char whose code is the number, so day 15
                            // becomes char 15; day of week runs from 0 for Sunday to 6 for
                            // Saturday, and month stays 1–12.
                            vars.day = Convert.ToChar(dteNewTime.Day);
                            vars.dayOfWeek = Convert.ToChar(dteNewTime.DayOfWeek);
                            vars.hour = Convert.ToChar(dteNewTime.Hour);
                            vars.minute = Convert.ToChar(dteNewTime.Minute);
                            vars.month = Convert.ToChar(dteNewTime.Month);

                            // Two-digit year: 2024 gives 124, reduced to 24; 1999 gives 99
                            // unchanged. The STANDARD reader maps values below 80 back to 20xx.
                            int temp = dteNewTime.Year - 1900;
                            if (temp >= 100)
                            {
                                temp = temp - 100;
                            }
                            vars.year = Convert.ToChar(temp);
                        }
                        else if (rdPCTime.Checked)
                        {
                            // PC time path: same packing, using the clock at the moment of
                            // sending.
                            DateTime dateTime = DateTime.Now;
                            vars.day = Convert.ToChar(dateTime.Day);
                            vars.dayOfWeek = Convert.ToChar(dateTime.DayOfWeek);
                            vars.hour = Convert.ToChar(dateTime.Hour);
                            vars.minute = Convert.ToChar(dateTime.Minute);
                            vars.month = Convert.ToChar(dateTime.Month);

                            int temp = dateTime.Year - 1900;
                            if (temp >= 100)
                            {
                                temp = temp - 100;
                            }
                            vars.year = Convert.ToChar(temp);
                        }
                        byte[] theData = Members.Unpack(vars);
                        if (!StandardMessageType.DLWrite(theMessage, theData))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Section path, used for every case other than a STANDARD controller on
                        // the data link.
                        if (rdUserTime.Checked)
                        {
                            DateTime dteTemp = this.dtUserDate.Value.Date;
                            DateTime dteNewTime = Convert.ToDateTime(dteTemp.ToString(ConstantResource.DateFormat1) + " " + this.dtUserTime.Value.ToString(ConstantResource.TimeFormat));
                            // Bluetooth and the IC protocol reject years before 2009 before the
                            // section is touched, matching the picker's lower bound set in
                            // Commands_Load.
                            if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.BlueTooth || MessageAdapter.m_enum_MessageType == enum_MessageType.ICPROTOCOL)
                            {
                                if (dteNewTime.Year < 2009)
                                {
                                    MessageBox.Show(MessageResource.ValidationForDateforRenritia, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            // SetDateTime encodes year and month for the connection in use and
                            // returns the same section object.
                            this.sectionDateTime = SetDateTime(dteNewTime);
                        }
                        else if (rdPCTime.Checked)
                        {
                            DateTime dateTime = DateTime.Now;
                            this.sectionDateTime = SetDateTime(dateTime);
                            if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.BlueTooth || MessageAdapter.m_enum_MessageType == enum_MessageType.ICPROTOCOL)
                            {
                                if (dateTime.Year < 2009)
                                {
                                    MessageBox.Show(MessageResource.ValidationForDateforRenritia, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                        // Sends the filled section; both radio paths share this call.
                        ControllerAdapter.ActiveController.SetTime(this.sectionDateTime);
                    }
                    
                    // Reached only when the send completed without an exception and, over the data
                    // link, the write succeeded. The pre-trip, date-range and failed-write returns
                    // skip the audit entry.
                    AuditHandler.AuditLog(Privileges.SetDateTime.ToString(), (int)Privileges.SetDateTime);
                    MessageBox.Show(MessageResource.DateTimeCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Re-reading refreshes the controller and PC boxes so the new clock is shown.
                    LoadMicroprocessorDate();

                }
                else
                {
                    // Lost controller: the user is told and the page's inputs are disabled.
                    MessageBox.Show(MessageResource.ControllerDisconnected, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DisableControls(false, this.commandWindowName);
                }
            }
            catch (TargetInvocationException targetEx)
            {
                AuditHandler.Trace("TargetInvocationException" + targetEx);
                HandleDriverException(targetEx);
            }
            catch (FileNotFoundException fileNotFoundEx)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFoundEx);
                HandleException(fileNotFoundEx);
            }
            catch (ConnectionErrorException connEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connEx);
                HandleException(connEx);
            }
            catch (ConfigurationErrorsException confEx)
            {
                AuditHandler.Trace("ConfigurationErrorsException" + confEx);
                HandleException(confEx);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            Cursor.Current = Cursors.Arrow;
            AuditHandler.Trace(AuditHandler.EXIT + METHOD_NAME);
        }

        /// <summary>
        /// Hooks the hosting tool window's Closed event so the window is disposed when it closes. A
        /// parent that is not a ToolWindow makes the cast throw, which is only logged; a null
        /// parent casts to null and is skipped.
        /// </summary>
        private void Commands_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(AuditHandler.ENTER + "Commands_ParentChanged");
                ToolWindow parentToolWindow = (ToolWindow)this.Parent;
                if (parentToolWindow != null)
                {
                    parentToolWindow.Closed += new TabbedMdiWindowEventHandler(parentToolWindow_Closed);
                }
                AuditHandler.Trace(AuditHandler.EXIT + "Commands_ParentChanged");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void parentToolWindow_Closed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                AuditHandler.Trace(AuditHandler.ENTER + "parentToolWindow_Closed");
                // Disposes the closed tool window, which holds this form among its child controls.
                e.TabbedMdiWindow.Dispose();
                AuditHandler.Trace(AuditHandler.EXIT + "parentToolWindow_Closed");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Sends the typed comment on its own. The text is validated through the comment element's
        /// OnValueChange function; a non-null txtComment.Tag after that call blocks the send and
        /// its text is shown beside the box.
        /// </summary>
        private void btnComment_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnComment_Click";
            AuditHandler.Trace(AuditHandler.ENTER + METHOD_NAME);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ControllerAdapter.setActiveControllerNull();
                // Clearing the error and the Tag first means only this run's validation can block
                // the send.
                this.errorProviderComments.Clear();
                this.txtComment.Tag = null;
                // Empty text only sets the error icon; no message box appears and nothing is sent.
                // Text made of spaces passes this check and is trimmed to empty later.
                if (!string.IsNullOrEmpty(this.txtComment.Text))
                {
                    // Without an active controller the click does nothing visible.
                    if (ControllerAdapter.ActiveController != null)
                    {
                        if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                        {
                            MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        ISectionElement elementComment = GetSectionElement(ConstantResource.Comment, this.sectionTripComment);

                        // The IC protocol, and CAN, whose comment section has no EventLength, are
                        // handled completely inside this block and return. The EventLength handling
                        // below applies only to other protocols.
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.ICPROTOCOL || Members.ConnectionType == ConnectionType.CAN)
                        {
                            if (elementComment != null)
                            {
                                uiContext.Control = this.txtComment;
                                uiContext.Element = elementComment;
                                Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                            }
                            if (this.txtComment.Tag != null)
                            {
                                errorProviderComments.SetError(this.txtComment, this.txtComment.Tag.ToString());
                                MessageBox.Show(MessageResource.ValidateErrorMessage, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;    
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(this.txtComment.Text))
                                {
                                    elementComment.Value = this.txtComment.Text.Trim();
                                    // Bluetooth sends the comment section with SetInfo; IC and CAN
                                    // over any other link use SetComment.
                                    if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.BlueTooth)
                                    {
                                        ControllerAdapter.ActiveController.SetInfo(this.sectionTripComment);
                                    }
                                    else
                                    {
                                        ControllerAdapter.ActiveController.SetComment(this.sectionTripComment);
                                    }
                                }
                                // This branch returns before the audit entry, so IC and CAN
                                // comments are not audited.
                                MessageBox.Show(MessageResource.TripCommentCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.txtComment.Text = string.Empty;
                                this.lblCommentLength.Text = string.Empty;
                                return;
                            }
                        }

                        // Other protocols validate only when both the Comment and EventLength
                        // elements exist in the section.
                        ISectionElement elementEventLength = GetSectionElement(ConstantResource.EventLength, this.sectionTripComment);
                        if (elementComment != null && elementEventLength != null)
                        {
                            uiContext.Control = this.txtComment;
                            uiContext.Element = elementComment;
                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                        }
                        if (this.txtComment.Tag != null)
                        {
                            errorProviderComments.SetError(this.txtComment, this.txtComment.Tag.ToString());
                            MessageBox.Show(MessageResource.ValidateErrorMessage, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD && IsDataLinkConnected)
                        {
                            // Data-link record: byte 0 is 11, byte 1 is the text length plus 2,
                            // then one byte per character, untrimmed. For "ABC" the buffer starts
                            // 11, 5, 65, 66, 67 and the write length is 3 + 3 = 6, covering one
                            // trailing zero byte. MaxLength 80 keeps the largest record at 83
                            // bytes, inside the 90-byte buffer.
                            byte[] newData = new byte[90];
                            newData[0] = 11;
                            newData[1] = Convert.ToByte(this.txtComment.Text.Length + 2);
                            for (int i = 0; i < this.txtComment.Text.Length; ++i)
                            {
                                // Convert.ToByte throws OverflowException for any character above
                                // 255, which ends in the generic catch.
                                newData[i + 2] = Convert.ToByte(this.txtComment.Text[i]);
                            };
                            byte offsetLength = Convert.ToByte(this.txtComment.Text.Length + 3);
                            CMessage message = new CMessage();
                            message.table = 4;
                            message.block = 1;
                            message.offset = 0;
                            message.messageLength = offsetLength;
                            if (!StandardMessageType.DLWrite(message, newData))
                            {
                                return;
                            }
                            MessageBox.Show(MessageResource.TripCommentCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // Section path: trimmed text and its trimmed length, so "  hi " gives
                            // Value "hi" and EventLength "2".
                            elementComment.Value = this.txtComment.Text.Trim();
                            elementEventLength.Value = (this.txtComment.Text.Trim().Length).ToString();
                            ControllerAdapter.ActiveController.SetComment(this.sectionTripComment);
                            MessageBox.Show(MessageResource.TripCommentCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        
                        // Recorded under the CommandTripStart privilege, as btnTripStart_Click
                        // does; a failed data-link write returns before this.
                        AuditHandler.AuditLog(Privileges.CommandTripStart.ToString(), (int)Privileges.CommandTripStart);
                        this.txtComment.Text = string.Empty;
                        this.lblCommentLength.Text = string.Empty;
                    }
                }
                else
                {
                    errorProviderComments.SetError(this.txtComment, "Comments cannot be empty");
                }
            }
            catch (TargetInvocationException targetEx)
            {
                AuditHandler.Trace("TargetInvocationException" + targetEx);
                HandleDriverException(targetEx);
                
            }
            catch (FileNotFoundException fileNotFoundEx)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFoundEx);
                HandleException(fileNotFoundEx);
            }
            catch (ConnectionErrorException connEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connEx);
                HandleException(connEx);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            Cursor.Current = Cursors.Arrow;
            AuditHandler.Trace(AuditHandler.EXIT + METHOD_NAME);
        }

        /// <summary>
        /// Sends a trip start, preceded by the typed comment when there is one; unlike
        /// btnComment_Click, an empty comment is allowed. Validation and the IC/CAN branch follow
        /// the same Tag rule as the comment handler.
        /// </summary>
        private void btnTripStart_Click(object sender, EventArgs e)
        {
            try
            {
                ControllerAdapter.setActiveControllerNull();
                this.errorProviderComments.Clear();
                this.txtComment.Tag = null;
                if (ControllerAdapter.ActiveController != null)
                {
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    ISectionElement elementComment = GetSectionElement(ConstantResource.Comment, this.sectionTripComment);
                    // IC and CAN are handled entirely here and return before the audit entry.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.ICPROTOCOL || Members.ConnectionType == ConnectionType.CAN)
                    {
                        if (elementComment != null)
                        {
                            uiContext.Control = this.txtComment;
                            uiContext.Element = elementComment;
                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                        }
                        if (this.txtComment.Tag != null)
                        {
                            errorProviderComments.SetError(this.txtComment, this.txtComment.Tag.ToString());
                            MessageBox.Show(MessageResource.ValidateErrorMessage, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;    
                        }
                        else
                        {
                            // The comment, if any, is written before the trip start.
                            if (!string.IsNullOrEmpty(this.txtComment.Text))
                            {
                                elementComment.Value = this.txtComment.Text.Trim();
                                ControllerAdapter.ActiveController.SetComment(this.sectionTripComment);;
                            }
                            // Bluetooth sends the trip start section with SetInfo. For example,
                            // CAN with text sends only SetComment, CAN without text sends only
                            // SetTripStart, and the IC protocol on a connection other than
                            // Bluetooth or CAN sends both.
                            if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.BlueTooth)
                            {
                                ControllerAdapter.ActiveController.SetInfo(this.sectionTripStart);
                            }
                            // Over CAN the comment's write is itself a trip start (with the comment).
                            else if (Members.ConnectionType != ConnectionType.CAN || string.IsNullOrEmpty(this.txtComment.Text))
                            {
                                ControllerAdapter.ActiveController.SetTripStart(this.sectionTripStart);
                            }
                            MessageBox.Show(MessageResource.TripStartCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    
                    ISectionElement elementEventLength = GetSectionElement(ConstantResource.EventLength, this.sectionTripComment);
                    if ( elementComment != null && elementEventLength != null)
                    {
                        uiContext.Control = this.txtComment;
                        uiContext.Element = elementComment;
                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                    }
                    if (this.txtComment.Tag != null)
                    {
                        errorProviderComments.SetError(this.txtComment, this.txtComment.Tag.ToString());
                        MessageBox.Show(MessageResource.ValidateErrorMessage, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The event number is set on the trip start section before branching, whether
                    // or not that section is later sent.
                    ISectionElement elementEventNumber = GetSectionElement("TripStartEventNumber", this.sectionTripStart);
                    elementEventNumber.Value = "9";

                    // Data-link path: two writes to table 4 block 1, offset 0. The first sends the
                    // two bytes 10, 1; only if it succeeds does the comment record follow, built
                    // as in btnComment_Click but from trimmed text. An empty comment still writes
                    // 0x0b, 2 with length 3.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD && IsDataLinkConnected)
                    {
                        CMessage message = new CMessage();
                        message.table = 4;
                        message.block = 1;
                        message.offset = 0;
                        message.messageLength = 0x02;
                        byte[] newData = new byte[2];
                        newData[0] = 10;
                        newData[1] = 1;
                        if (StandardMessageType.DLWrite(message, newData))
                        {
                            byte[] data = new byte[90];
                            string comment = this.txtComment.Text.Trim();
                            data[0] = 0x0b;
                            data[1] = Convert.ToByte(comment.Length + 2);
                            for (int i = 0; i < comment.Length; ++i)
                            {
                                data[i + 2] = Convert.ToByte(comment[i]);
                            }
                            byte offsets = Convert.ToByte(comment.Length + 3);
                            // The same message object is reused, so only its length changes for
                            // the second write.
                            message.messageLength = offsets;
                            if (!StandardMessageType.DLWrite(message, data))
                            {
                                return;
                            }
                            MessageBox.Show(MessageResource.TripStartCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // A failed first write returns silently, without the comment, message
                            // or audit entry.
                            return;
                        }

                    }
                    else
                    {
                        // Section path: the comment, when present, is written before the trip
                        // start section, with EventLength set to its trimmed length.
                        if (!string.IsNullOrEmpty(this.txtComment.Text))
                        {
                            elementComment.Value = this.txtComment.Text.Trim();
                            elementEventLength.Value = (this.txtComment.Text.Trim().Length).ToString();
                            ControllerAdapter.ActiveController.SetComment(this.sectionTripComment);
                        }
                        ControllerAdapter.ActiveController.SetTripStart(this.sectionTripStart);
                        MessageBox.Show(MessageResource.TripStartCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Only the non-IC, non-CAN paths that completed reach the audit entry and
                    // clear the box.
                    AuditHandler.AuditLog(Privileges.CommandTripStart.ToString(), (int)Privileges.CommandTripStart);
                    this.txtComment.Text = string.Empty;
                    this.lblTripCommentLength.Text = string.Empty;
                }
            }
            catch (TargetInvocationException targetEx)
            {
                AuditHandler.Trace("TargetInvocationException" + targetEx);
                HandleDriverException(targetEx);
            }
            catch (FileNotFoundException fileNotFoundEx)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFoundEx);
                HandleException(fileNotFoundEx);
            }
            catch (ConnectionErrorException connEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connEx);
                HandleException(connEx);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            Cursor.Current = Cursors.Arrow;
            AuditHandler.Trace(AuditHandler.EXIT + "btnTimeSet_Click");
        }

        /// <summary>
        /// Asks the controller to start a pre-trip by fetching the InitiatePreTrip section and
        /// sending it back with SetInfo, unless one is already running.
        /// </summary>
        private void btnPreTrip_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnPreTrip_Click";
            AuditHandler.Trace(AuditHandler.ENTER + METHOD_NAME);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (ControllerAdapter.ActiveController != null)
                {
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    ISection sectionPreTrip = ControllerAdapter.ActiveController.GetInfo(SectionName.InitiatePreTrip, true);
                    ControllerAdapter.ActiveController.SetInfo(sectionPreTrip);
                    MessageBox.Show(MessageResource.PreTripInitiateCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (TargetInvocationException targetEx)
            {
                AuditHandler.Trace("TargetInvocationException" + targetEx);
                HandleDriverException(targetEx);
            }
            catch (FileNotFoundException fileNotFoundEx)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFoundEx);
                HandleException(fileNotFoundEx);
            }
            catch (ConnectionErrorException connEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connEx);
                HandleException(connEx);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            Cursor.Current = Cursors.Arrow;
            AuditHandler.Trace(AuditHandler.EXIT + METHOD_NAME);
        }

        /// <summary>
        /// Refuses while a pre-trip runs; otherwise hands sectionManualDefrost to SetComment and
        /// confirms.
        /// </summary>
        private void btnManualDefrost_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnManualDefrost_Click";
            AuditHandler.Trace(AuditHandler.ENTER + METHOD_NAME);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (ControllerAdapter.ActiveController != null)
                {
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    ControllerAdapter.ActiveController.SetComment(this.sectionManualDefrost);
                    // Set Manual Defrost Command
                    MessageBox.Show(MessageResource.ManualDefrostCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (TargetInvocationException targetEx)
            {
                AuditHandler.Trace("TargetInvocationException" + targetEx);
                HandleDriverException(targetEx);
            }
            catch (FileNotFoundException fileNotFoundEx)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFoundEx);
                HandleException(fileNotFoundEx);
            }
            catch (ConnectionErrorException connEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connEx);
                HandleException(connEx);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            Cursor.Current = Cursors.Arrow;
            AuditHandler.Trace(AuditHandler.EXIT + METHOD_NAME);
        }

        /// <summary>
        /// Re-validates the comment on every key press and shows any message beside the box; typing
        /// itself is never blocked. KeyPress is raised before the typed character reaches Text, so
        /// the check sees the text as it was before this key.
        /// </summary>
        private void txtComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.errorProviderComments.Clear();
                ISectionElement elementComment = GetSectionElement(ConstantResource.Comment, this.sectionTripComment);
                this.txtComment.Tag = null;
                if (elementComment != null)
                {
                    uiContext.Control = this.txtComment;
                    uiContext.Element = elementComment;
                    // The length label is registered under its own name on the first key press
                    // only, so later presses do not add it twice.
                    if (!uiContext.ControlMapper.ContainsKey(this.lblCommentLength.Name))
                    {
                        uiContext.ControlMapper.Add(this.lblCommentLength.Name, this.lblCommentLength);
                    }
                    Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                }
                if (this.txtComment.Tag != null)
                {
                    errorProviderComments.SetError(this.txtComment, this.txtComment.Tag.ToString());
                    
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Closes this form through the main form; if the parent form is not a MainForm the cast
        /// throws and is only logged.
        /// </summary>
        private void btnSetTimeClose_Click(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(AuditHandler.ENTER + "btnClose_Click");
                ((MainForm)(this.ParentForm)).CloseForm((BaseForm)this);
                AuditHandler.Trace(AuditHandler.EXIT + "btnClose_Click");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Same close as btnSetTimeClose_Click, for the trip start page's button.
        /// </summary>
        private void btnCloseTripStart_Click(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(AuditHandler.ENTER + "btnClose_Click");
                ((MainForm)(this.ParentForm)).CloseForm((BaseForm)this);
                AuditHandler.Trace(AuditHandler.EXIT + "btnClose_Click");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion

        #region LocalizeMethods

        /// <summary>
        /// Replaces the designer text with resource strings. The caption depends on the page, with
        /// the generic commands text for any other page.
        /// </summary>
        public override void Localize()
        {
            this.Text = ControlResource.Commands_Commands_Text;
            if (commandWindowName == CommandWindow.SetDateTime)
            {
                this.Text = ControlResource.SetDateTime_Text;
            }
            else if (CommandWindow.EnterTripStart == commandWindowName)
            {
                this.Text = ControlResource.EnterTripStartComment_Text;
            }

            this.rdUserTime.Text = ControlResource.Commands_rdUserTime_Text;
            this.rdPCTime.Text = ControlResource.Commands_rdPCTime_Text;

            this.btnTimeSet.Text = ControlResource.Commands_btnTimeSet_Text;
            this.btnComment.Text = ControlResource.Commands_btnComment_Text;
            this.btnTripStart.Text = ControlResource.Commands_btnTripStart_Text;

            // Caps typed comments at 80 characters; the data-link comment record adds two header
            // bytes and one trailing byte to this.
            this.txtComment.MaxLength = 80;
            // Called from Commands_Load before the data-link check, so this normally picks the
            // controller text; LoadAppropriateForm relabels it once the link answers.
            if (this.IsDataLinkConnected)
            {
                this.lblMicroprocessor.Text = ControlResource.DataLink_Label;
            }
            else
            {
                this.lblMicroprocessor.Text = ControlResource.Commands_lblMicroprocessor_Text;
            }
            this.lblPCDateTime.Text = ControlResource.Commands_lblPCDateTime_Text;
            this.lblUserDateTime.Text = ControlResource.Commands_lblUserDateTime_Text;
            this.lblTripComment.Text = ControlResource.Commands_lblTripComment_Text;

            this.lblDate.Text = ControlResource.Commands_lblDate_Text;
            this.lblTime.Text = ControlResource.Commands_lblTime_Text;

            this.btnPreTrip.Text = ControlResource.Commands_btnPreTrip_Text;
            this.grpManualDefrost.Text = ControlResource.Commands_grpManualDefrost_Text;
            this.grpPreTrip.Text = ControlResource.Commands_grpPreTrip_Text;
            this.btnManualDefrost.Text = ControlResource.Commands_btnManualDefrost_Text;
            this.lblPreTrip.Text = ControlResource.Commands_lblPreTrip_Text;
            this.lblManualDefrost.Text = ControlResource.Commands_lblManualDefrost_Text;
            this.grpTimeSet.Text = ControlResource.Commands_grpTimeSet_Text;
            this.btnCloseTripStart.Text = ControlResource.Close;
            this.btnSetTimeClose.Text = ControlResource.Close;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Writes a DateTime into the six elements of sectionDateTime and returns that same
        /// section. Year and month are encoded per link: 15 March 2024 becomes 2024 and 3 over
        /// Bluetooth or CAN, 24 and 3 for the IC protocol, and 124 and 2 otherwise.
        /// </summary>
        private ISection SetDateTime(DateTime dateTime)
        {
            int intYear = 0;
            int intMonth = 0;
            if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.BlueTooth || Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN)
            {
                // Bluetooth and CAN take the full four-digit year and a 1–12 month. The read side applies
                // no offsets for bluetooth either.
                intYear = dateTime.Year;
                intMonth = dateTime.Month;
            }
            else if (MessageAdapter.m_enum_MessageType == enum_MessageType.ICPROTOCOL)
            {
                intYear = dateTime.Year - 2000;
                intMonth = dateTime.Month;
            }
            else
            {
                intYear = dateTime.Year - 1900;
                intMonth = dateTime.Month - 1;
            }
            // Every element must exist in the section; a missing one yields null here and the
            // assignment throws to the caller's catch.
            GetSectionElement(ConstantResource.Year, this.sectionDateTime).Value = intYear.ToString();
            GetSectionElement(ConstantResource.Month, this.sectionDateTime).Value = intMonth.ToString();
            GetSectionElement(ConstantResource.Day, this.sectionDateTime).Value = dateTime.Day.ToString();
            GetSectionElement(ConstantResource.Hour, this.sectionDateTime).Value = dateTime.Hour.ToString();
            GetSectionElement(ConstantResource.Minute, this.sectionDateTime).Value = dateTime.Minute.ToString();
            GetSectionElement(ConstantResource.Second, this.sectionDateTime).Value = dateTime.Second.ToString();
            return this.sectionDateTime;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns the first match, or null when none
        /// matches. The section must not be null.
        /// </summary>
        private ISectionElement GetSectionElement(string name, ISection section)
        {
            ISectionElement result = null;
            foreach (ISectionElement sectionElement in section.GetSectionElements())
            {
                if (sectionElement.Name.Equals(name))
                {
                    result = sectionElement;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Shows the page's group, hides the other, and sets the page's inputs' Enabled to enable.
        /// Enabling for a STANDARD controller without the data link also shows the page's data-link
        /// message.
        /// </summary>
        private void DisableControls(bool enable, CommandWindow windowName)
        {
            if (windowName == CommandWindow.SetDateTime)
            {
                grpTimeSet.Show();
                grpComment.Hide();
                this.rdPCTime.Enabled = enable;
                this.rdUserTime.Enabled = enable;
                this.btnTimeSet.Enabled = enable;
                this.dtUserDate.Enabled = enable;
                this.dtUserTime.Enabled = enable;
                // The manual defrost button is set on both pages, though its group is hidden in
                // Commands_Load.
                this.btnManualDefrost.Enabled = enable;
                if (enable && MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD && !IsDataLinkConnected)
                {
                    MessageBox.Show(MessageResource.DataLinkNotConnected_SetDataTime, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                grpComment.Show(); 
                grpTimeSet.Hide();
                this.btnManualDefrost.Enabled = enable;
                this.btnPreTrip.Enabled = enable;
                this.btnTripStart.Enabled = enable;
                this.txtComment.Enabled = enable;
                this.btnComment.Enabled = enable;
                if (enable && MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD && !IsDataLinkConnected)
                {
                    MessageBox.Show(MessageResource.DataLinkNotConnected_TripStart, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            
        }

        /// <summary>
        /// Group-level switch used by the date/time page. A child control works only if its group
        /// is also enabled, so this combines with the per-control settings in DisableControls.
        /// </summary>
        private void DisableTripStartControls()
        {
            this.grpComment.Enabled = false;
            this.grpPreTrip.Enabled = false;
            this.grpTimeSet.Enabled = true;
            this.grpManualDefrost.Enabled = true;
        }

        /// <summary>
        /// The trip start page's counterpart: the time group is switched off and the others on.
        /// </summary>
        private void DisableSetDateTimeControls()
        {
            this.grpTimeSet.Enabled = false;
            this.grpComment.Enabled = true;
            this.grpPreTrip.Enabled = true;
            this.grpManualDefrost.Enabled = true;
        }

        /// <summary>
        /// Probes the data link by reading 42 bytes (0x2A) from table 5 block 1; only whether the
        /// read succeeded is returned, and the bytes are discarded.
        /// </summary>
        bool GetDataLinkInfo()
        {
            CMessage message = new CMessage();
            message.table = 5;
            message.block = 1;
            message.messageLength = 0x2A;
            byte[] data = new byte[42];
            if (StandardMessageType.DLRead(message, out data))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void StopWaitWindow()
        {
            // A window not yet shown closes itself, no longer wanted (StartWaitWindow). It may be
            // called more than once on one path (catch and finally), which is harmless after the
            // first close.
            waitThread = null;
            if (WaitWindow != null && WaitWindow.IsHandleCreated)
            {
                // WaitWindow must be closed on the thread that shows it. BeginInvoke re-enters
                // this method there, where InvokeRequired is false and Close runs.
                if (WaitWindow.InvokeRequired)
                {
                    StopWaitWindowDelegate d = new StopWaitWindowDelegate(StopWaitWindow);
                    WaitWindow.BeginInvoke(d);
                }
                else
                {
                    WaitWindow.Close();
                }
            }
        }

        private void StartWaitWindow()
        {
            // Built on the wait thread, which therefore owns its handle; StopWaitWindow marshals
            // Close back to this thread.
            this.WaitWindow = new frmWaitScreen(MessageResource.ConnectingToController);
            // This blocks the wait thread until StopWaitWindow ends the form.
            Thread own = Thread.CurrentThread;
            // The condition stays true only while waitThread still names this thread;
            // StopWaitWindow clearing it, or a later LoadAppropriateForm call replacing it, turns
            // it false.
            this.WaitWindow.ShowDialogWhile(() => waitThread == own);
        }

        #endregion

   }
}
