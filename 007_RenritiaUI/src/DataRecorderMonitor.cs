using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.UI;
using System.Management;
using System.IO;
using System.Resources;
using Renritia.ControlLibrary;
using System.Timers;


namespace Renritia.UI
{
    /// <summary>
    /// Summary description for DataRecorderMonitor.
    /// </summary>
    public class DataRecorderMonitor : BaseForm
    {
        /// <summary>
        /// Elements of this section become the grid rows; GetSensorInformation fills it from the
        /// controller's Sensors section, and PopulateSection fills it from file with DataLink
        /// values on the STANDARD path.
        /// </summary>
        private ISection m_DataRecSection;
        /// <summary>
        /// CurrentSensors section; PopulateDataGrid looks its elements up by name to fill the
        /// logging state column.
        /// </summary>
        private ISection m_SensorsSection;
        /// <summary>
        /// Read only on the non-STANDARD path and handed to UpdateDateTime.
        /// </summary>
        private ISection m_DtTmSection;
        /// <summary>
        /// Raised on the UI thread by OnTimerElapsed (the timer's SynchronizingObject is this
        /// form), read and cleared by the loop thread, and cleared again at the end of
        /// UpdateDataInForm.
        /// </summary>
        private bool bTimerElapsed;
        /// <summary>
        /// Read only on the non-STANDARD path; UpdateDateTime takes the UnitModelNo element from
        /// it.
        /// </summary>
        private ISection m_MicroInfoSection;
        /// <summary>
        /// Suffix joined to the grid's Name to find the value column: "dgvDataRecMont" + "Value"
        /// gives "dgvDataRecMontValue", the designer's column name.
        /// </summary>
        private string columnValue = "Value";
        /// <summary>
        /// Carries the current element and grid row into Utilities.ExecuteFunction when an element
        /// has function handlers.
        /// </summary>
        private Context m_uiContext;
        /// <summary>
        /// Set true in the constructor and false when the form closes; the loop thread exits when
        /// it is false, and PopulateDataGrid stops adding rows.
        /// </summary>
        private bool isFormActive;
        /// <summary>
        /// Only the first UpdateDataInForm call shows the wait window and the logging configuration
        /// message.
        /// </summary>
        private bool isFirstTimeLoad = true;
        //Timer class to refresh UI.
        public System.Timers.Timer tmrTimer;
        //Thread to perform all the communication related operations.
        public System.Threading.Thread parentThread;

        /// <summary>
        /// Raised with true when a controller is connected, and with false when a DataLink read
        /// fails.
        /// </summary>
        public event delDisableDatalinkRelatedMenuItems eventDisableDatalinkRelatedMenuItems;
        /// <summary>
        /// Keeps connection-lost messages from repeating on every 15-second refresh; only a
        /// successful non-STANDARD refresh sets it back to false, so a later loss is reported
        /// again.
        /// </summary>
        private bool isNotConnected = false;
        /// <summary>
        /// Compared with the entries of DLHeader.localSensorConfig in GetLoggingStatus to choose
        /// the logging state code.
        /// </summary>
        private const int NOT_CONFIGURED = 0;
        private const int AVERAGE_NORMAL = 1;
        private const int SNAPSHOT_NORMAL = 2;
        private const int AVERAGE_LOWRES = 3;
        private const int SNAPSHOT_LOWRES = 4;
        /// <summary>
        /// Filled by Members.Pack from the DLRead buffers in UpdateDLStructures, then read by
        /// GetLoggingStatus, PopulateSection and UpdateDLDateTime.
        /// </summary>
        private DL_DATACORDER_HEADER DLHeader;
        private DL_CURRENT_SENSORS DLSensor;
        private DL_TIME DLTime;
        /// <summary>
        /// Raw bytes of the alarm block: byte 0 is the alarm count and, from index 2, each alarm
        /// takes two bytes (state, then number), as PopulateDLAlarms reads them.
        /// </summary>
        private char[] AlarmMessage = new char[20];
        private bool isDataLink;
        /// <summary>
        /// Filled on the ZENITH path from the General section; a value of "2" or "3" makes
        /// particular sensor rows visible in PopulateDataGrid.
        /// </summary>
        private Renritia.Common.SectionElement mRemoteSensor2Status = new SectionElement();
        private Renritia.Common.SectionElement mRemoteSensor3Status = new SectionElement();
        /// <summary>
        /// Created on the wait thread by StartWaitWindow and closed through StopWaitWindow; each
        /// start replaces the field, so a stop reaches the latest window.
        /// </summary>
        private frmWaitScreen WaitWindow = null;
        /// <summary>
        /// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
        /// </summary>
        private System.Threading.Thread waitThread;
        /// <summary>
        /// Static, so the flag is shared by every instance; the Reset button sets it and the loop
        /// thread clears it after the reset work.
        /// </summary>
        private static bool isResetAlarams;
        /// <summary>
        /// One dialog instance, reused by every reset.
        /// </summary>
        private ResetAlarmMessage message = new ResetAlarmMessage();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpOutputs;
        private System.Windows.Forms.DataGridView dataGridView4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private Renritia.ControlLibrary.TabStrip tsSetup;
        private System.Windows.Forms.ToolStripLabel tlblMonitor;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox lblDateFormat;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblDateHeader;
        private System.Windows.Forms.Label lblTimeHeader;
        private System.Windows.Forms.Label lblModelHeader;
        private System.Windows.Forms.Label lblModelValue;
        private System.Windows.Forms.Label lblTimeVal;
        private System.Windows.Forms.Label lblDateValue;
        private System.Windows.Forms.TabControl tcSensors;
        private System.Windows.Forms.TabPage tpSensors;
        private System.Windows.Forms.DataGridView dgvDataRecMont;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDataRecMontValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn DgvColLoggingState;
        private System.Windows.Forms.TabPage tpAlarms;
        private System.Windows.Forms.DataGridView dgvAlarms;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvAlarmName;
        private System.Windows.Forms.Label lblDateForm;
        private System.Windows.Forms.Label lblTimeFormat;
        private System.Windows.Forms.Button btn_ResetAlarms;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

        /// <summary>
        /// The bool passed is true once a controller is connected and false after a failed DataLink
        /// read.
        /// </summary>
        public delegate void delDisableDatalinkRelatedMenuItems(bool value);
        /// <summary>
        /// Used to run DisplayResetAlarm on the thread that owns the reset message dialog.
        /// </summary>
        private delegate void InvokeResetAlarm();
        #region Constructor

        /// <summary>
        /// To instatiate the DataRecovrder Monitor form
        /// </summary>
        public DataRecorderMonitor()
        {
            // Only ConfigurationErrorsException is caught here, and it is dropped; any other
            // exception leaves the constructor.
            try
            {
                InitializeComponent();
                // One row at a time can be selected, which is the single row PopulateDataGrid
                // reselects after it rebuilds the grid.
                dgvDataRecMont.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvDataRecMont.MultiSelect = false;
                // Must run after InitializeComponent because Localize looks up the designer's
                // columns by name.
                Localize();
                DLHeader = new DL_DATACORDER_HEADER();
                DLSensor = new DL_CURRENT_SENSORS();
                m_uiContext.ElementMapper = new Dictionary<string, ISectionElement>();
                //Tiemr class to refresh UI.
                tmrTimer = new System.Timers.Timer();
                // 15000 ms, so a refresh is requested every 15 seconds.
                tmrTimer.Interval = 15000;
                // With SynchronizingObject set, Elapsed is raised on the form's UI thread rather
                // than on a pool thread.
                tmrTimer.SynchronizingObject = this;
                tmrTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimerElapsed);
                // The loop thread is created here but not started; DataRecorderMonitor_Load starts
                // it after the first refresh.
                System.Threading.ThreadStart ts = new System.Threading.ThreadStart(DataRecorderMonitorOperations);
                this.parentThread = new System.Threading.Thread(ts);
                // Set before the thread starts because the loop runs only while this is true.
                isFormActive = true;
            }
            catch (System.Configuration.ConfigurationErrorsException ex1)
            {
            }
        }
        //Stops the refresh timer when the form is finalized.
        ~DataRecorderMonitor()
        {
            // Stops the refresh timer if the form is finalized while the timer still exists.
            if (tmrTimer != null)
            {
                tmrTimer.Stop();
            }
        }
        /// <summary>
        /// Handles the docked tool window closing: when the window hosts a control, it is cast to
        /// DataRecorderMonitor and that instance's timer and loop thread are stopped; when the
        /// window is empty, btn_Close_Click runs the full close on this instance.
        /// </summary>
        internal void OnDataRecorderMonitorFormClosed(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                this.isFormActive = false;
                if (((ActiproSoftware.UIStudio.Dock.ToolWindow)(sender)).Controls.Count > 0)
                {
                    DataRecorderMonitor parentForm = ((DataRecorderMonitor)((ActiproSoftware.UIStudio.Dock.ToolWindow)(sender)).Controls[0]);
                    if (parentForm.tmrTimer != null)
                    {
                        parentForm.tmrTimer.Stop();
                    }
                    if (parentForm.parentThread != null)
                    {
                        // Abort raises ThreadAbortException in the loop thread, which
                        // DataRecorderMonitorOperations catches to end quietly.
                        parentForm.parentThread.Abort();
                    }
                }
                else
                {
                    this.btn_Close_Click(null, null);
                }
            }
            catch (System.Threading.ThreadAbortException te)
            {
                // If the abort reaches the thread running this handler, ResetAbort cancels it so
                // that thread carries on.
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                this.HandleException(ex.Message);
            }
        }

        #endregion Constructor

        #region Event

        /// <summary>
        /// Timer Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Sets only the flag; the refresh itself runs when the loop thread next sees
            // bTimerElapsed.
            try
            {
                bTimerElapsed = true;
            }
            catch (System.Exception ex)
            {
                Renritia.Common.ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion Event

        #region Methods

        /// <summary>
        /// To close the active page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Other code paths call this with null arguments. The steps run in order: isFormActive
            // is cleared first so the loop and any grid fill stop, then the timer stops, the loop
            // thread is aborted, and the hosting MainForm closes the form.
            try
            {
                this.isFormActive = false;
                if (tmrTimer != null)
                {
                    tmrTimer.Stop();
                }

                if (parentThread != null)
                {
                    parentThread.Abort();
                }
                AuditHandler.Trace("DataRecorder btnClose_Click Enter: btnClose_Click");

                // Only when the form is hosted; ParentForm is assumed to be a MainForm.
                if (this.ParentForm != null)
                {
                    ((MainForm)(this.ParentForm)).CloseForm(this);
                }
                AuditHandler.Trace("DataRecorder btnClose_Click Exit: btnClose_Click");
            }
            catch (Exception ex)
            {
                Renritia.Common.ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        ///  To get the Data Recorder section values from libary and to display it on the UI.
        /// </summary>
        private void UpdateDataInForm()
        {
            try
            {
                AuditHandler.Trace("Enter: DataRecorderMonitor_UpdateDataInForm");
                // Pumps pending UI messages before the controller calls, which can take a while.
                Application.DoEvents();// Added to avoid not responding issue
                // Reset on every refresh; set true only after a STANDARD read succeeds, and
                // PopulateDataGrid checks it to decide whether to compute logging states.
                isDataLink = false;
                bool firstTime = false;
                // The wait window waits on a separate thread, which is started only on the first
                // load.
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(StartWaitWindow));
                // The wait window thread gets the application's UI culture so the window text is
                // in the chosen language.
                t.CurrentUICulture = Utilities.dynamicCulture;               
                if (isFirstTimeLoad)
                {
                    // waitThread is set before Start, so the predicate in StartWaitWindow
                    // (waitThread == own) is already true when the window opens.
                    waitThread = t;
                    t.Start();
                    isFirstTimeLoad = false;
                    firstTime = true;
                }

                ControllerAdapter.setActiveControllerNull();
                if (ControllerAdapter.ActiveController != null)
                {
                    // A blank model stops the refresh here; the finally block still closes the
                    // wait window, but the return skips the reset of bTimerElapsed below.
                    if (Members.CurrOnLineModelNo == "BLANKMODEL")
                    {
                        this.StopWaitWindow();
                        isNotSupported = true;
                        MessageBox.Show(MessageResource.BlankModelMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // A connected controller turns the DataLink-related menu items on through the
                    // event.
                    eventDisableDatalinkRelatedMenuItems(true);
                    lblDateFormat.Enabled = true;
                    //DataLink Code
                    if (MessageAdapter.m_enum_MessageType != enum_MessageType.STANDARD)
                    {
                        Application.DoEvents();// Added to avoid not responding issue                     
                        tcSensors.TabPages.Remove(tpAlarms);
                        this.btn_ResetAlarms.Visible = false;
                    }

                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        // False if any of the raw block reads in UpdateDLStructures fails.
                        bool blnTransSuceeded = GetDLSensorInformation();
                        if (blnTransSuceeded)
                        {
                            // On success the first wait window is closed so the informational
                            // message box can show (an aborted thread would leave it open and
                            // modal here). On the first load only, a new wait window thread is
                            // started after that message.
                            StopWaitWindow();
                            // Shown only on the first load; a second wait thread then covers the
                            // grid fill that follows.
                            if (firstTime)
                            {
                                System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.LoggingConfigurationParameter, Renritia.Common.Resources.ControlResource.DataRecMonitor_FrmHeader, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(StartWaitWindow));
                                t1.CurrentUICulture = Utilities.dynamicCulture;
                                // Replacing waitThread makes the first wait thread's predicate
                                // false, so only the new thread keeps a window open.
                                waitThread = t1;
                                t1.Start();
                            }
                            this.btn_ResetAlarms.Visible = true;
                            // isDataLink must be set before PopulateDataGrid, which uses it to
                            // call GetLoggingStatus for each matched sensor.
                            isDataLink = true;
                            Utilities.glblnIsDataLink = true;
                            // Alarms, grid and date labels are all built from the structures
                            // UpdateDLStructures just filled.
                            PopulateDLAlarms();
                            PopulateDataGrid(dgvDataRecMont, m_DataRecSection, m_SensorsSection);
                            UpdateDLDateTime();

                        }
                        else
                        {
                            // A failed DataLink read clears the global flag, reports the lost
                            // connection, turns the menu items off and closes the form.
                            Utilities.glblnIsDataLink = false;
                            StopWaitWindow();
                            System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.ConnectionLost, UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            eventDisableDatalinkRelatedMenuItems(false);
                            try
                            {
                                // Any exception from the close is dropped so the refresh can still
                                // finish.
                                btn_Close_Click(null, null);
                            }
                            catch { }//To close the opened tools window sanity safe check.
                        }
                    }
                    else
                    {
                        Application.DoEvents();// Added to avoid not responding issue
                        // Non-STANDARD path: GetSensorInformation fills all four sections from the
                        // controller before the grid and labels are built from them.
                        GetSensorInformation();
                        // A successful read clears the flag, so a later loss of connection is
                        // reported again.
                        isNotConnected = false;
                        PopulateDataGrid(dgvDataRecMont, m_DataRecSection, m_SensorsSection);
                        dgvDataRecMont.Enabled = true;
                        lblDateFormat.Enabled = true;
                        UpdateDateTime(m_DtTmSection);
                    }
                }
                else
                {
                    // No active controller: the grids are disabled and emptied, and the
                    // connection-lost message appears once until a later refresh succeeds.
                    dgvDataRecMont.Enabled = false;
                    lblDateFormat.Enabled = false;
                    dgvAlarms.Rows.Clear();
                    dgvDataRecMont.Rows.Clear();
                    StopWaitWindow();
                    Application.DoEvents();// Added to avoid not responding issue
                    if (!isNotConnected)
                    {
                        System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.ConnectionLost, UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        isNotConnected = true;
                    }
                }
            }
            //Added for Parsing Issue
            catch (NullReferenceException ex1)
            {
                // Unlike the communication and generic handlers, this one shows its message on
                // every occurrence, with no isNotConnected check.
                StopWaitWindow();
                AuditHandler.Trace("NullReferenceException" + ex1);
                System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.Controllernotconnected, UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

            catch (System.Reflection.TargetInvocationException Ts)
            {
                //TargetInvocationException EventWiring.
                StopWaitWindow();
                AuditHandler.Trace("TargetInvocationException" + Ts);
                // The inner cause is handled by HandleDriverException in the base form.
                HandleDriverException(Ts);
            }
            catch (System.IO.FileNotFoundException fe)
            {
                StopWaitWindow();
                AuditHandler.Trace("FileNotFoundExcpetion" + fe);
                this.HandleException(fe);
            }
            catch (CommunicationErrorException ex1)
            {
                StopWaitWindow();
                AuditHandler.Trace("CommunicationErrorException" + ex1);
                Application.DoEvents();// Added to avoid not responding issue
                // Reported once, until isNotConnected is cleared by a successful refresh.
                if (!isNotConnected)
                {
                    isNotConnected = true;
                    System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.Controllernotconnected, UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (ConnectionErrorException cEx)
            {
                StopWaitWindow();
                AuditHandler.Trace("ConnectionErrorException" + cEx);
                this.HandleException(cEx);
            }
            catch (System.Configuration.ConfigurationErrorsException cex)
            {
                // A configuration error turns off alarm reset before it is reported.
                btn_ResetAlarms.Enabled = false;
                StopWaitWindow();
                this.HandleException(cex);
            }
            catch (System.Exception ex)
            {
                StopWaitWindow();
                // Only the first generic failure is traced and shown; later ones stay silent until
                // a successful refresh clears isNotConnected.
                if (!isNotConnected)
                {
                    isNotConnected = true;
                    AuditHandler.Trace("Exception" + ex);
                    this.HandleException(ex.Message);
                }
            }
            finally
            {
                // Runs on every exit; StopWaitWindow returns at once if no window is open, so
                // calling it again here is harmless.
                StopWaitWindow();
                if (this.ParentForm != null)
                {
                    ((MainForm)(this.ParentForm)).UpdatePortStatus();
                }
            }
            // Clearing the flag after the refresh drops any timer tick that arrived while the
            // refresh was running.
            this.bTimerElapsed = false;
            AuditHandler.Trace("Exit: DataRecorderMonitor_UpdateDataInForm");
        }

        /// <summary>
        /// To get the Date and time sections and display it on to the UI.
        /// </summary>
        private void UpdateDateTime(ISection m_DtTmSection)
        {
            // Placeholders in these templates are replaced as matching element names arrive; a
            // date placeholder left unreplaced makes ParseExact below throw FormatException, which
            // the generic handler in UpdateDataInForm catches.
            string theDate = "dd/MM/yyyy";
            string theTime = "HH:mm:ss";
            foreach (ISectionElement element in m_DtTmSection.GetSectionElements())
            {
                if (element.Name == "Year")
                {
                    int year;
                    // ZENITH controllers send the full year, while other types send an offset from
                    // 1900, for example 124 becomes 2024.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH)
                    {
                        year = Convert.ToInt32(element.Value);
                    }
                    else
                    {
                        year = Convert.ToInt32(element.Value) + 1900;
                    }
                    theDate = theDate.Replace("yyyy", year.ToString());
                }
                else if (element.Name == "Month")
                {
                    int month;
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH)
                    {
                        month = Convert.ToInt16(element.Value);                       
                    }
                    else
                    {
                        // Non-ZENITH months count from zero, so 0 becomes 1 (January); on ZENITH a
                        // 0 is raised to 1 by the check below.
                        month = Convert.ToInt16(element.Value) + 1;
                    }
                    if (month == 0)
                    {
                        month = 1;
                    }
                    theDate = theDate.Replace("MM", String.Format(Utilities.culture, "{0:00}", month));
                }
                else if (element.Name == "Day")
                {
                    // A day of 0 is raised to 1 so the date still parses.
                    int day = Convert.ToInt16(element.Value);
                    if (day == 0)
                    {
                        day = 1;
                    }
                    theDate = theDate.Replace("dd", String.Format(Utilities.culture, "{0:00}", day));
                }
                else if (element.Name == "Hour")
                {
                    // The hour is inserted as sent, without zero padding, so "7" gives "7:05:09";
                    // the time string is only displayed, never parsed.
                    theTime = theTime.Replace("HH", element.Value);
                }
                else if (element.Name == "Minute")
                {
                    theTime = theTime.Replace("mm", String.Format(Utilities.culture, "{0:00}", Convert.ToInt32(element.Value)));
                }
                else if (element.Name == "Second")
                {
                    theTime = theTime.Replace("ss", String.Format(Utilities.culture, "{0:00}", Convert.ToInt32(element.Value)));
                }
            }
            DateTime tempDate = new DateTime();
            // Parsing checks the assembled date before it is reformatted: day 9, month 3, year
            // 2024 gives "09/03/2024", shown as "09-03-2024" (DDMMYYYY) or "03-09-2024" otherwise.
            tempDate = DateTime.ParseExact(theDate, "dd/MM/yyyy", Utilities.culture);
            if (Members.DateUnit == Enumerations.Date.DDMMYYYY)
            {
                lblDateValue.Text = tempDate.ToString("dd-MM-yyyy", Utilities.culture);
                lblDateForm.Text = ControlResource.DataRecMonitor_lblDateFormatDDMM;
            }
            else
            {
                lblDateValue.Text = tempDate.ToString("MM-dd-yyyy", Utilities.culture);
                lblDateForm.Text = ControlResource.DataRecMonitor_lblDateFormatMMDD;
            }
            lblTimeFormat.Visible = true;
            lblTimeVal.Text = theTime;
            //added for displaying the model number.
            foreach (ISectionElement element in m_MicroInfoSection.GetSectionElements())
            {
                if (element.Name == "UnitModelNo")
                {
                        lblModelValue.Text = element.Value;
                        MasterXMLReader masterReader = new MasterXMLReader();
                        Int32 iIndex = 0;
                        bool blnFound = false;
                        ChildData chdData = masterReader.GetChild("ModelFamily", "UnitModelNo", "Vector");
                        // The label first shows the Vector display name; if no Vector entry
                        // matches, it is overwritten by the Ultra/Ultima display name below.
                        lblModelValue.Text = masterReader.GetDisplayModelName(element.Value.Trim(), "Vector");

                        foreach (ComboboxItem comboItem in chdData.Values)
                        {
                            iIndex += 1;
                            if (comboItem.Value.Trim() == element.Value.Trim())
                            {
                                Utilities.gliCurrModelNumber = iIndex - 1;
                                Utilities.gliCurrModelFamily = 0;
                                blnFound = true;
                                break;
                            }
                        }
                        // Leaves the loop over MicroInfo elements once a Vector match is found.
                        if (blnFound)
                            break;

                        chdData = masterReader.GetChild("ModelFamily", "UnitModelNo", "Ultra/Ultima");
                        lblModelValue.Text = masterReader.GetDisplayModelName(element.Value.Trim(), "Ultra/Ultima");

                        iIndex = 0;
                        foreach (ComboboxItem comboItem in chdData.Values)
                        {
                            iIndex += 1;
                            if (comboItem.Value.Trim().Contains(element.Value.Trim()))
                            {
                                Utilities.gliCurrModelNumber = iIndex - 1;
                                Utilities.gliCurrModelFamily = 1;
                                return;
                            }
                        }
                        // Stops after the first UnitModelNo element even when neither family
                        // matched, leaving the model globals unchanged.
                        break;
                }
            }
        }

        /// <summary>
        /// To sort the section elements based on the display order.
        /// </summary>
        /// <param name="tmpSection"></param>
        /// <returns></returns>
        private ISectionElement[] SortIsectionElement(ISectionElement[] tmpSection)
        {
            // Sorts the array in place (the returned array is the one passed in) by comparing each
            // pair i<j and swapping when i's DisplayOrder is greater. For example, orders 3,1,2
            // become 1,3,2 and then 1,2,3.
            ISectionElement[] ISectionElementArray = tmpSection;
            ISectionElement ISection_Temp = null;
            // A null array is returned unchanged.
            if (ISectionElementArray != null) //Added for Parsing Issue
            {
                for (int i = 0; i < tmpSection.Length - 1; i++)
                {
                    for (int j = i + 1; j < tmpSection.Length; j++)
                    {
                        // Pairs where either element is a Heading, or either has an empty
                        // DisplayOrder, are never swapped.
                        if (!(ISectionElementArray[j].Type == "Heading") && (!(ISectionElementArray[i].Type == "Heading")))
                        {
                            if (ISectionElementArray[j].DisplayOrder != null && ISectionElementArray[j].DisplayOrder != "")
                            {
                                if (ISectionElementArray[i].DisplayOrder != null && ISectionElementArray[i].DisplayOrder != "")
                                {
                                    // DisplayOrder is parsed with Convert.ToInt32, which throws
                                    // FormatException on non-numeric text.
                                    if (Convert.ToInt32(ISectionElementArray[i].DisplayOrder) > Convert.ToInt32(ISectionElementArray[j].DisplayOrder))
                                    {
                                        ISection_Temp = ISectionElementArray[j];
                                        ISectionElementArray[j] = ISectionElementArray[i];
                                        ISectionElementArray[i] = ISection_Temp;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return ISectionElementArray;
        }

        /// <summary>
        /// To get the sensor information from library.
        /// </summary>
        private void GetSensorInformation()
        {
            // Reads four sections from the active controller in this order: Sensors,
            // CurrentSensors, DateTime and MicroInfo. With no controller, it only resets the
            // status.
            if (ControllerAdapter.ActiveController != null)
            {
                //check for pre-trip paused state
                if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                {
                    // The pre-trip warning does not stop the read; it continues after the user
                    // dismisses the message.
                    MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.DataRecMonitor_FrmHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // DoEvents runs only once the loop thread is alive, so it is skipped during the
                // first load from DataRecorderMonitor_Load.
                if (this.parentThread.IsAlive)
                    Application.DoEvents();// Added to avoid not responding issue

                // Callers run on the UI thread, so this 2-second pause blocks the form before the
                // first GetInfo call.
                System.Threading.Thread.Sleep(2000);

                AuditHandler.Trace("Fetching DataRecorder Information from Controller");
                m_DataRecSection = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.Sensors, false);
                AuditHandler.Trace("End of Fetching DataRecorder Information from Controller");

                if (this.parentThread.IsAlive)
                    Application.DoEvents();// Added to avoid not responding issue

                AuditHandler.Trace("Fetching Sensors Information from Controller");

                m_SensorsSection = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.CurrentSensors, false);

                AuditHandler.Trace("End of Fetching Sensors Information from Controller");

                if (this.parentThread.IsAlive)
                    Application.DoEvents();// Added to avoid not responding issue

                m_DtTmSection = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.DateTime, false);

               
                if (this.parentThread.IsAlive)
                    Application.DoEvents();// Added to avoid not responding issue

                m_MicroInfoSection = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.MicroInfo, false);
            }
            // The status is reset to Unknown whether or not a controller was present.
            Members.ChangeStatus(Enumerations.Status.Unknown);
            AuditHandler.Trace("Exit: GetSensors Information");
        }

        /// <summary>
        /// To insert a row in the Datagrid view.
        /// And get the values from library and display the details in the grid.
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="DataRecSection"></param>
        /// <param name="SensorsSection"></param>
        private void PopulateDataGrid(DataGridView dataGridView, ISection DataRecSection, ISection SensorsSection)
        {
            AuditHandler.Trace("Enter: DataRecordMonitor_LoadDataGrid");

            // The scroll position and selected row are saved here and restored once the rows are
            // rebuilt, so the view does not jump on each 15-second refresh.
            int firstRowIndex = -1;
            int selectedIndex = -1;

            if (dataGridView.FirstDisplayedScrollingRowIndex >= 0)
                firstRowIndex = dataGridView.FirstDisplayedScrollingRowIndex;
            if (dataGridView.SelectedRows.Count > 0)
                selectedIndex = dataGridView.SelectedRows[0].Index;

            dataGridView.Rows.Clear();


            string DgvColName = "DgvColName";
            // Built from the grid's Name so the same method can address its value column, for
            // example "dgvDataRecMontValue".
            string dgvDataValues = dataGridView.Name + columnValue;
            string DgvColLoggingState = "DgvColLoggingState";

            Dictionary<string, ISectionElement> sensorSection = new Dictionary<string, ISectionElement>();
            // On ZENITH links the two remote sensor settings are read first, because they decide
            // the visibility of some rows below.
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH)
            {
                MicroprocessorMonitor mpMonitor = new MicroprocessorMonitor();
                if (!string.IsNullOrEmpty(Members.CurrOnLineModelNo))
                {
                    mpMonitor.currActiveModelName = Members.CurrOnLineModelNo;
                    mRemoteSensor2Status = mpMonitor.ReadElementFromController(Enumerations.SectionName.General, "RemoteTempSensor2");
                    mRemoteSensor3Status = mpMonitor.ReadElementFromController(Enumerations.SectionName.General, "RemoteTempSensor3");                   
                }
            }
            if (SensorsSection != null)
            {
                ISectionElement[] sensorEleArr = SensorsSection.GetSectionElements();
                foreach (ISectionElement element in sensorEleArr)
                {
                    // Dictionary.Add throws ArgumentException if two CurrentSensors elements share
                    // a name.
                    sensorSection.Add(element.Name, element);
                }
            }

            if (DataRecSection != null)
            {
                ISectionElement[] sensorElements = DataRecSection.GetSectionElements();

                if (sensorElements != null)//Added for parsing issue
                {
                    // Display orders from the master XML, matched by element name, overwrite each
                    // element's DisplayOrder before sorting; with no list, the elements keep their
                    // section order.
                    List<ChildElement> childElements = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderSensorsDependency");
                    if (childElements != null)
                    {
                        foreach (ISectionElement senSorElement in sensorElements)
                        {
                            if (childElements != null)
                            {
                                ChildElement chdElem = childElements.Find(c => (c.Name == senSorElement.Name) );
                                if (chdElem != null)
                                {
                                    senSorElement.DisplayOrder = chdElem.DisplayOrder;
                                }
                            }
                        }
                        
                        sensorElements = SortIsectionElement(sensorElements);
                    }

                    int iRecNum = -1;
                    foreach (ISectionElement element in sensorElements)
                    {
                        if (dataGridView.Rows.Count < sensorElements.Length)
                        {
                            // When the form is closing, the fill stops midway and the scroll and
                            // selection are not restored.
                            if (!isFormActive)
                                return;

                            iRecNum = dataGridView.Rows.Add();
                            DataGridViewCellStyle dgvStyle = new DataGridViewCellStyle();
                            dgvStyle.ForeColor = Color.Black;
                            dgvStyle.BackColor = Color.White;
                            dataGridView.Rows[iRecNum].DefaultCellStyle = dgvStyle;
                            // The row Tag holds the element name, checked below to pair the row
                            // with the element whose value goes into it.
                            dataGridView.Rows[iRecNum].Tag = element.Name;
                            if (!element.Enable)
                            {
                                dataGridView.Rows[iRecNum].ReadOnly = true;
                            }
                            DataGridViewTextBoxCell descriptor = new DataGridViewTextBoxCell();
                            // ReturnAir2Temperature is shown for the listed model numbers, or when
                            // either remote sensor setting is "2"; these checks only set Visible
                            // to true and never hide a row.
                            if (element.Name == "ReturnAir2Temperature")
                            {
                                if (Members.CurrOnLineModelNo == "NDK537N6LHD3" || Members.CurrOnLineModelNo == "NDK537N6LHD2"
                                    || Members.CurrOnLineModelNo == "NDK577N6LHD3" || Members.CurrOnLineModelNo == "NDK577N6LHD2"
                                     || Members.CurrOnLineModelNo == "NDVE7FN6LHD2" || Members.CurrOnLineModelNo == "NEVE70N6LHD2"
                                    || Members.CurrOnLineModelNo == "NDVE7FN6LHD3")
                                {
                                    element.Visible = true;
                                }
                                else
                                {
                                    if (mRemoteSensor2Status != null && mRemoteSensor2Status.Value == "2")
                                    {
                                        element.Visible = true;
                                    }

                                    if (mRemoteSensor3Status != null && mRemoteSensor3Status.Value == "2")
                                    {
                                        element.Visible = true;
                                    }
                                }
                            }

                            // CURBRATTEMP is shown when either remote sensor setting is "3".
                            if (element.Name == "CURBRATTEMP")
                            {
                                if (mRemoteSensor2Status != null && mRemoteSensor2Status.Value == "3")
                                {
                                    element.Visible = true;
                                }

                                if (mRemoteSensor3Status != null && mRemoteSensor3Status.Value == "3")
                                {
                                    element.Visible = true;
                                }
                            }
                            descriptor.Value = element.Text;
                            dataGridView.Rows[iRecNum].Cells[DgvColName] = descriptor;
                            descriptor.ReadOnly = true;
                            dataGridView.Rows[iRecNum].Visible = element.Visible;
                        }
                        else
                        {
                            iRecNum++;
                        }
 
                        if(iRecNum < dataGridView.Rows.Count )
						{
                            if (dataGridView.Rows[iRecNum].Tag.ToString() == element.Name)
                            {
                                // Elements with function handlers get their OnShow function run,
                                // with the element and its row passed in through m_uiContext.
                                ISectionElementFunctionHandler[] functionHandlers = element.GetFunctionHandlers();
                                if (functionHandlers != null && functionHandlers.Length > 0)
                                {
                                    m_uiContext.Element = element;
                                    m_uiContext.Control = dataGridView.Rows[iRecNum];
                                    Utilities.ExecuteFunction(Enumerations.EnumFunction.OnShow, m_uiContext);

                                }
                                // A value cell is created only when the row has no value yet.
                                if (dataGridView.Rows[iRecNum].Cells[dgvDataValues].Value == null)
                                {
                                    DataGridViewTextBoxCell dataValueCell1 = new DataGridViewTextBoxCell();
                                    if (element.Value != null)
                                    {
                                        string valueToDisp;
                                        valueToDisp = element.Value;
                                        dataValueCell1.Value = valueToDisp;
                                        //Set Engine RPM with Integer Value
                                        //Calculate the integer value after composite value
                                        if (element.Name == "EngineRPM" && element.Unit != null)
                                        {
                                            // Engine RPM is truncated toward zero: "1450.7" with
                                            // unit U shows "1450 U". Decimal.Parse uses the
                                            // current culture.
                                            int value = (int)Decimal.Parse(element.Value);
                                            dataValueCell1.Value = value.ToString() + " " + element.Unit;
                                        }
                                        else if (element.Name.ToLower() == "ACPower".ToLower())
                                        {
                                            dataValueCell1.Value = dataValueCell1.Value?.ToString() + " " + Renritia.Common.Resources.ElementResource.KiloWattUnit;
                                        }
                                        else if (element.Unit != null)
                                        {
                                            dataValueCell1.Value = dataValueCell1.Value?.ToString() + " " + element.Unit;
                                        }
                                    }
                                    dataValueCell1.Tag = new ControlTag(element.Name, element.ElementMap);
                                    dataGridView.Rows[iRecNum].Cells[dgvDataValues] = dataValueCell1;
                                }

                                ISectionElement sensorElement;
                                // A CurrentSensors element of the same name supplies the logging
                                // state column.
                                if (sensorSection.TryGetValue(element.Name.ToString(), out sensorElement))
                                {
                                    // On the DataLink path, GetLoggingStatus first replaces
                                    // sensorElement.Value with a computed code, and that code is
                                    // then matched against the enumeration keys.
                                    if (isDataLink)
                                        GetLoggingStatus(sensorElement);
                                    foreach (ISectionElementEnumeration enumeration in sensorElement.GetEnumerations())
                                    {
                                        // The enumeration whose key text equals the value gives
                                        // the logging state; "Off" also replaces the value cell
                                        // with "Not Enabled".
                                        if (enumeration.Key.ToString() == sensorElement.Value)
                                        {
                                            DataGridViewTextBoxCell dataValueCell = new DataGridViewTextBoxCell();
                                            dataValueCell.Value = enumeration.Value;
                                            dataGridView.Rows[iRecNum].Cells[DgvColLoggingState] = dataValueCell;
                                            dataValueCell.ReadOnly = true;
                                            if (dataValueCell.Value.ToString() == "Off")
                                                dataGridView.Rows[iRecNum].Cells[dgvDataValues].Value = "Not Enabled";
                                            break;
                                        }
                                        else if (sensorElement.Value == "4")
                                        {
                                            DataGridViewTextBoxCell dataValueCell = new DataGridViewTextBoxCell();
                                            dataValueCell.Value = "Unknown";
                                            dataGridView.Rows[iRecNum].Cells[DgvColLoggingState] = dataValueCell;
                                            dataValueCell.ReadOnly = true;
                                        }
                                    }
                                }
                            }
						}
                    }
                }
            }
             
            // Restores the saved scroll position and selection on the rebuilt rows.
            if (firstRowIndex >= 0)
                dataGridView.FirstDisplayedScrollingRowIndex = firstRowIndex;
            if (selectedIndex >= 0)
                dataGridView.Rows[selectedIndex].Selected = true;

            AuditHandler.Trace("Exit: SetNewMicroHours_LoadDataGrid");
        }

        /// <summary>
        /// To localize the resource text in mutiple languages.
        /// </summary>
        public override void Localize()
        {
            // Column names as set in the designer; the Value column's name matches what
            // PopulateDataGrid builds from columnValue.
            string DgvColName = "DgvColName";
            string dgvDataRecMontValue = "dgvDataRecMontValue";
            string DgvColLoggingState = "DgvColLoggingState";
            AuditHandler.Trace("Enter: DataRecorder_Localize");
            this.Text = ControlResource.DataRecMonitor_FrmHeader;
            lblDateHeader.Text = ControlResource.DataRecMonitor_lblDateHeader;
            lblTimeHeader.Text = ControlResource.DataRecMonitor_lblTimeHeader;
            lblModelHeader.Text = ControlResource.DataRecMonitor_lblModelHeader;
            tpSensors.Text = ControlResource.DataRecMonitor_Sensors;
            tpAlarms.Text = ControlResource.DataRecMonitor_Alarms;
            dgvDataRecMont.Columns[DgvColName].HeaderText = ControlResource.DataRecMonitor_dgv_ColName;
            dgvDataRecMont.Columns[dgvDataRecMontValue].HeaderText = ControlResource.DataRecMonitor_dgv_ColValue;
            dgvDataRecMont.Columns[DgvColLoggingState].HeaderText = ControlResource.DataRecMonitor_dgv_ColLogging;
            dgvAlarms.Columns["dgvAlarmName"].HeaderText = ControlResource.DataRecMonitor_dgv_ColName;
            btn_ResetAlarms.Text = ControlResource.DataRecMonitor_btnResetAlarms;
            btn_Close.Text = ControlResource.DataRecMonitor_btnClose;
            // The value labels start empty and the time format label stays hidden until the first
            // date/time update shows it.
            lblDateValue.Text = "";
            lblTimeVal.Text = "";
            lblModelValue.Text = "";
            lblTimeFormat.Visible = false;
            AuditHandler.Trace("Exit: SetNewMicroHours_Localize");
        }
        /// <summary>
        /// Demo mode disables and empties the grids and returns without a refresh, so the timer and
        /// loop thread are never started.
        /// </summary>
        private void DataRecorderMonitor_Load(object sender, EventArgs e)
        {
            Cursor currCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (Renritia.Common.Utilities.glblnAppInDemoMode)
                {
                    dgvDataRecMont.Enabled = false;
                    lblDateFormat.Enabled = false;
                    dgvAlarms.Rows.Clear();
                    dgvDataRecMont.Rows.Clear();
                    return;
                }
                ControllerAdapter.setActiveControllerNull();
                // Set only around the first refresh and cleared right after it.
                ControllerAdapter.isDontShowMessage = true;
                UpdateDataInForm();
                ControllerAdapter.isDontShowMessage = false;
                // The timer and loop thread start only after the first refresh has returned, so
                // their first refresh request comes 15 seconds later.
                if (tmrTimer != null)
                {
                    tmrTimer.Start();
                    parentThread.Start();
                }
            }
            finally
            {
                // The cursor is restored even if the refresh throws.
                Cursor.Current = currCursor;
            }
        }
        /// <summary>
        /// To close the wait window, on load or upgrade sensor config(in ControllerConfig.cs)
        /// </summary>
        private void StopWaitWindow()
        {
            // A wait window closes itself once no longer wanted (StartWaitWindow), so a stop before
            // it has its window leaves the close to it.
            waitThread = null;
            // Returns at once when no window was shown yet or it has already closed, which makes
            // repeated calls harmless.
            if (WaitWindow == null || !WaitWindow.IsHandleCreated)
            {
                return;
            }
            if (WaitWindow != null)
            {
                // The wait window belongs to the thread that showed it, so a close from any other
                // thread is posted back through BeginInvoke, while its window exists: once closed
                // (a later refresh stops it again) it has no handle to post to.
                if (this.WaitWindow.InvokeRequired && this.WaitWindow.IsHandleCreated)
                {
                    // BeginInvoke queues this same method on the window's own thread, where
                    // InvokeRequired is false, so the Close branch runs there.
                    StopWaitWindowDelegate sDelegate = new StopWaitWindowDelegate(StopWaitWindow);
                    WaitWindow.BeginInvoke(sDelegate);
                }
                else
                {
                    this.WaitWindow.Close();
                }
            }
        }
        /// <summary>
        /// To open the wait window on load or upgrade sensor config(in ControllerConfig.cs)
        /// </summary>
        private void StartWaitWindow()
        {
            // Runs on the wait thread; the window is created here so that this thread owns it.
            WaitWindow = new frmWaitScreen(MessageResource.WaitScreenMessageDataRecorderLive);
            // Blocks this thread until the window is closed, the thread is aborted, or another
            // thread's window, or none, is wanted.
            System.Threading.Thread own = System.Threading.Thread.CurrentThread;
            // Each wait thread compares waitThread with itself, so starting a second thread (see
            // UpdateDataInForm) or calling StopWaitWindow makes an earlier window's condition
            // false.
            WaitWindow.ShowDialogWhile(() => waitThread == own);
        }
        #endregion Methods

        #region Threaded function
        public delegate void UpdateUIHandler();
        public delegate void StopWaitWindowDelegate();

        /// <summary>
        /// To perform all the communication related operations.
        /// </summary>
        private void DataRecorderMonitorOperations()
        {
            // Polls without sleeping until isFormActive is false, calling DoEvents on this
            // background thread on each pass.
            try
            {
                while (isFormActive)
                {
                    // An alarm reset requested from the button runs here on the loop thread; the
                    // grid, dialog and button updates it makes are marshalled to their owners.
                    if (isResetAlarams)
                    {
                        if (isFormActive)
                        {
                            ResetDLAlarms();
                            ResetAlaramsMessage();
                        }
                        // Cleared after the reset work, even if the form became inactive in the
                        // meantime.
                        isResetAlarams = false;
                    }
                    if (bTimerElapsed)
                    {
                        // Cleared before the refresh; UpdateDataInForm clears it again when it
                        // finishes.
                        this.bTimerElapsed = false;
                        if (InvokeRequired)
                        {
                            UpdateUIHandler objInvoke = new UpdateUIHandler(UpdateDataInForm);
                            // Invoke is synchronous, so the loop waits while UpdateDataInForm runs
                            // on the UI thread.
                            this.Invoke(objInvoke);
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch (System.Threading.ThreadAbortException tae)
            {
            }
            catch (System.Configuration.ConfigurationErrorsException cex)
            {
            }
            catch (System.Exception ex)
            {
                this.HandleException(ex.Message);
            }
        }
        #endregion  Threaded function

        #region DataLink Functions
        /// <summary>
        /// To get the sensor information from Datalink File System.
        /// </summary>
        /// <returns></returns>
        private bool GetDLSensorInformation()
        {
            // On success the grid section is rebuilt from the DataLink values, then CurrentSensors
            // is reloaded from the controller's file rather than read from the device.
            bool uploadSuccess;
            uploadSuccess = UpdateDLStructures();
            if (!uploadSuccess)
            {
                return false;
            }
            else
            {
                PopulateSection();
            }
            m_SensorsSection = SectionReader.GetSection(Enumerations.SectionName.CurrentSensors, ControllerAdapter.ActiveController.FileName, true);
            return true;
        }
        /// <summary>
        /// To get the data from Datalink.
        /// </summary>
        /// <returns></returns>
        private bool UpdateDLStructures()
        {
            // upload microprocessor info
            CMessage message = new CMessage();
            // Each request names a table, a block and an expected length; the first DLRead that
            // fails returns false at once, and the structures filled by earlier reads keep their
            // new values.
            message.table = 0x05;
            message.block = 0x02;
            message.messageLength = 30;
            byte[] receiveBuffer = new byte[255];

            // Members.Pack turns the received bytes into the structure type of DLHeader.
            if (StandardMessageType.DLRead(message, out receiveBuffer))
                DLHeader = (DL_DATACORDER_HEADER)Members.Pack(receiveBuffer, DLHeader.GetType());
            else
                return false;

            // upload sensor info
            message = new CMessage();
            message.table = 0x05;
            message.block = 0x04;
            message.messageLength = 72;
            receiveBuffer = new byte[255];

            if (StandardMessageType.DLRead(message, out receiveBuffer))
                DLSensor = (DL_CURRENT_SENSORS)Members.Pack(receiveBuffer, DLSensor.GetType());
            else
                return false;

            // upload alarms
            message = new CMessage();
            message.table = 0x06;
            message.block = 0x03;
            message.messageLength = 20;
            receiveBuffer = new byte[255];

            if (StandardMessageType.DLRead(message, out receiveBuffer))
            {
                // The first 20 received bytes are copied one by one into AlarmMessage.
                for (int i = 0; i < 20; i++)
                {
                    AlarmMessage[i] = Convert.ToChar(receiveBuffer[i]);
                }
            }
            else
                return false;

            // upload time/date
            message = new CMessage();
            message.table = 0x03;
            message.block = 0x01;
            message.messageLength = 6;
            receiveBuffer = new byte[255];

            if (StandardMessageType.DLRead(message, out receiveBuffer))
                DLTime = (DL_TIME)Members.Pack(receiveBuffer, DLTime.GetType());
            else
                return false;

            // True only when all four reads succeeded.
            return true;
        }
        /// <summary>
        /// To populate the sensors sections.
        /// </summary>
        private void PopulateSection()
        {
            // Maps element positions to DataLink values: positions 0–4 take localSensors[0..4],
            // positions 7–14 take networkSensors[0..7] (position 9 takes networkSensors[2]), and
            // every other position gets "0.0".
            m_DataRecSection = SectionReader.GetSection(Enumerations.SectionName.Sensors, ControllerAdapter.ActiveController.FileName, true);
            ISectionElement[] Elementz = m_DataRecSection.GetSectionElements();
            for (int i = 0; i < Elementz.Length; i++)
            {
                if (i < 5)
                {
                    Elementz[i].Value = DLSensor.localSensors[i].ToString();
                }
                else if (i > 6 && i < 15)
                {
                    Elementz[i].Value = DLSensor.networkSensors[i - 7].ToString();
                }
                else
                {
                    Elementz[i].Value = "0.0";
                }
            }
        }
        /// <summary>
        /// To populate the alarms.
        /// </summary>
        private void PopulateDLAlarms()
        {
            // Rebuilds the alarms tab from AlarmMessage. Byte 0 is the count, and each alarm is a
            // state/number pair starting at index 2, so the 20 bytes hold pairs up to index 19 (9
            // alarms).
            int alarmCnt = 0;
            System.Windows.Forms.DataGridViewTextBoxCell dataValueCell;
            //clear the table
            dgvAlarms.Rows.Clear();

            //firstly, check to see if no alarms are set
            alarmCnt = (int)(AlarmMessage[0]);

            // With a count of zero, a single "None" row is shown.
            if (alarmCnt == 0)
            {
                int iRecNum = dgvAlarms.Rows.Add();
                dataValueCell = new DataGridViewTextBoxCell();
                dataValueCell.Value = "None";
                dgvAlarms.Rows[iRecNum].Cells[0] = dataValueCell;
            }
            else
            {
                int alarmNo = 0;
                int loc = 2;
                // For each alarm, get the parameter values
                for (int l = 0; l < alarmCnt; l++)
                {
                    int iRecNum = dgvAlarms.Rows.Add();
                    alarmNo = AlarmMessage[loc + 1];
                    string alarmStr = "";
                    // A state byte of 1 marks the alarm Active, and anything else Inactive. For
                    // example, bytes 1 and 72 at loc give "Alarm 72(Active)   Sensor 3, out of
                    // range".
                    if (AlarmMessage[loc] == 1)
                        alarmStr = "Alarm " + alarmNo.ToString() + "(Active)   " + GetAlarmText(alarmNo);
                    else
                        alarmStr = "Alarm " + alarmNo.ToString() + "(Inactive)   " + GetAlarmText(alarmNo);

                    dataValueCell = new DataGridViewTextBoxCell();
                    dataValueCell.Value = alarmStr;
                    dgvAlarms.Rows[iRecNum].Cells["dgvAlarmName"] = dataValueCell;
                    loc += 2;
                }
            }

            // Reset is available only while at least one alarm is listed.
            btn_ResetAlarms.Enabled = alarmCnt > 0;
        }
        /// <summary>
        /// To get the alarm message to display it on the datalink.
        /// </summary>
        /// <param name="alarm"></param>
        /// <returns></returns>
        private string GetAlarmText(int alarm)
        {
            // Numbers 70–77 map to Sensor 1–8 and 78–85 to Network Sensor 1–8 (80 gives Network
            // Sensor 3); 86–91 have fixed texts, and anything else stays "Unknown alarm N".
            string alarmstr = "Unknown alarm " + alarm.ToString();
            int sensorNum = 0;

            if (alarm >= 70 && alarm < 78)
            {
                sensorNum = alarm - 70 + 1;
                alarmstr = "Sensor " + sensorNum.ToString() + ", out of range";
            }
            else if (alarm > 77 && alarm <= 85)
            {
                sensorNum = alarm - 78 + 1;
                alarmstr = "Network Sensor " + sensorNum.ToString() + ", out of range";
            }
            else
            {
                switch (alarm)
                {
                    case (86): alarmstr = "RTC Battery Low"; break;
                    case (87): alarmstr = "RTC Failure"; break;
                    case (88): alarmstr = "Serial EEPROM Error"; break;
                    case (89): alarmstr = "Flash Error"; break;
                    case (90): alarmstr = "A/D Error"; break;
                    case (91): alarmstr = "Alarm Queue Full"; break;
                }
            }
            return alarmstr;
        }
        /// <summary>
        /// To update the date and time related info in the UI.
        /// </summary>
        private void UpdateDLDateTime()
        {

            int day = Convert.ToInt32(DLTime.day);
            int month = Convert.ToInt32(DLTime.month);
            int year = Convert.ToInt32(DLTime.year);

            // Two-digit years use 80 as the pivot: 24 becomes 2024 and 95 becomes 1995.
            if (year < 80)
            {
                year = year + 2000;
            }
            else
            {
                year = year + 1900;
            }
            int hour = Convert.ToInt32(DLTime.hour);
            int minute = Convert.ToInt32(DLTime.minute);
            // The DataLink time carries no seconds, so seconds always show as 00.
            int second = Convert.ToInt32("00");

            string theDate = string.Format("{0:00}", day) + "/" + string.Format("{0:00}", month) + "/" + year.ToString();
            string theTime = string.Format("{0:00}", hour) + ":" + string.Format("{0:00}", minute) + ":" + string.Format("{0:00}", second);

            DateTime tempDate = new DateTime();
            // The date is parsed to check it before it is shown in the configured day/month order,
            // as UpdateDateTime does.
            tempDate = DateTime.ParseExact(theDate, "dd/MM/yyyy", Utilities.culture);
            if (Members.DateUnit == Enumerations.Date.DDMMYYYY)
            {
                lblDateForm.Text = ControlResource.DataRecMonitor_lblDateFormatDDMM;
                lblDateValue.Text = tempDate.ToString("dd-MM-yyyy", Utilities.culture);
            }
            else
            {
                lblDateForm.Text = ControlResource.DataRecMonitor_lblDateFormatMMDD;
                lblDateValue.Text = tempDate.ToString("MM-dd-yyyy", Utilities.culture);
            }
            lblTimeVal.Text = theTime;
            lblTimeFormat.Visible = true;
            lblDateForm.Visible = true;
            // On this path the model label shows the fixed text "DataLink".
            lblModelValue.Text = "DataLink";
        }
        /// <summary>
        /// To get the logging status..
        /// </summary>
        /// <param name="SensorElement"></param>
        private void GetLoggingStatus(ISectionElement SensorElement)
        {
            // Indexed by a network sensor id minus one; each entry is compared with the element's
            // Abbrevation to find which network slot holds that sensor.
            int[] data = new int[]{
                    151,
                    152,
                    153,
                    154,
                    155,
                    156,
                    157,
                    158,
                    159,
                    160,
                    161,
                    153,
                    154,
                    158,
                    159
                };
            // Computes a logging state code from 0 to 4 and writes it into SensorElement.Value,
            // where PopulateDataGrid matches it against the element's enumeration keys; a null
            // element is left untouched.
            if (SensorElement != null)
            {
                char netMask;
                int logStatus, netStatus, netIdentification, sensorConfig;
                // int.Parse throws FormatException if Abbrevation is not numeric.
                int abbrv = int.Parse(SensorElement.Abbrevation);
                int ordinal_Position = (SensorElement.Table);
                char loggingType = Convert.ToChar(DLHeader.localSensorLoggingType);
                // Abbreviations above 161 take the local sensor branch, where the element's Table
                // value is the bit and array position.
                if (abbrv > 161)
                {
                    // Bit ordinal_Position of the local logging type byte decides logStatus; for
                    // position 2 the mask is 4.
                    netMask = (char)(1 << ordinal_Position);
                    if ((loggingType & netMask) != 0)
                        logStatus = 1;
                    else
                        logStatus = 0;
                    // Not configured gives 0, average types give 3 or 4 and snapshot types give 1
                    // or 2 (the higher code when logging), values 5, 6 and 9 give 1, and any other
                    // value gives 0.
                    switch (Convert.ToInt32(DLHeader.localSensorConfig[ordinal_Position]))
                    {
                        case NOT_CONFIGURED:
                            {
                                sensorConfig = 0;
                                break;
                            }
                        case AVERAGE_NORMAL:
                        case AVERAGE_LOWRES:
                            {
                                if (logStatus == 1)
                                    sensorConfig = 4;
                                else
                                    sensorConfig = 3;
                                break;
                            }
                        case SNAPSHOT_NORMAL:
                        case SNAPSHOT_LOWRES:
                            {
                                if (logStatus == 1)
                                    sensorConfig = 2;
                                else
                                    sensorConfig = 1;
                                break;
                            }
                        case 9:// detected Controller 
                        case 6:// return
                        case 5:// supply
                            {
                                sensorConfig = 1;
                                break;
                            }
                        default:
                            sensorConfig = 0;
                            break;
                    }
                }
                else
                {
                    bool SensorFound = false;
                    int Sensorcount = -1;
                    // Scans all 8 network slots without stopping early, so if more than one slot
                    // matches, the last one wins.
                    for (int i = 0; i < 8; ++i)
                    {
                        netIdentification = DLHeader.networkSensorConfig[i];
                        int value = 0;
                        // An id of 0 leaves value at 0, so an empty slot never matches.
                        if (netIdentification > 0)
                            value = data[netIdentification - 1];
                        if (value == abbrv)
                        {
                            SensorFound = true;
                            ordinal_Position = i;
                            Sensorcount = netIdentification;
                        }
                    }
                    if (!SensorFound)
                    {
                        sensorConfig = 0;
                    }
                    else
                    {
                        // The matching slot's bit in the network logging type byte decides
                        // logStatus.
                        netMask = (char)(1 << ordinal_Position);
                        if ((DLHeader.networkSensorLoggingType & netMask) != 0)
                            logStatus = 1;
                        else
                            logStatus = 0;
                        // Ids 1 to 11 give 2 or 1 and higher ids give 4 or 3, the higher code when
                        // logging. For example, id 3 with its bit set gives 2.
                        if (Sensorcount - 1 < 11)
                        {
                            if (logStatus == 1)
                                sensorConfig = 2;
                            else
                                sensorConfig = 1;
                        }
                        else
                        {
                            if (logStatus == 1)
                                sensorConfig = 4;
                            else
                                sensorConfig = 3;
                        }
                    }
                }
                SensorElement.Value = sensorConfig.ToString();
            }
        }
        /// <summary>
        /// To reset the alarms.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ResetAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                // The click only sets the flag and disables the button; the loop thread does the
                // reset, and ResetAlaramsMessage enables the button again.
                isResetAlarams = true;
                btn_ResetAlarms.Enabled = false;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }
        /// <summary>
        /// To reset the alarms in Datalink.
        /// </summary>
        private void ResetDLAlarms()
        {
            // Loads the ClearAlarms section from the controller's file, sends it with SetInfo,
            // then empties the alarms grid on the UI thread.
            if (ControllerAdapter.ActiveController != null)
            {


                ISection clearAlarmsSection = null;
                //Get the 'ClearAlarm' section
                clearAlarmsSection = SectionReader.GetSection(Enumerations.SectionName.ClearAlarms, ControllerAdapter.ActiveController.FileName, false);

                //Populate the section values with values in the design mode
                ControllerAdapter.ActiveController.SetInfo(clearAlarmsSection);
                DataGridView refreshDV = dgvAlarms;
                ClearAlarmGrid(refreshDV);
            }
        }
        /// <summary>
        /// To Reset All Alarms Message in Un Check Film Fase.
        /// </summary>
        private void ResetAlaramsMessage()
        {
            // Runs on the loop thread after ResetDLAlarms; it shows the shared dialog, or brings
            // it forward if it is already visible, then enables Reset again.
            if (ControllerAdapter.ActiveController != null)
            {
                message.lblResetAlarmsMsg.Text = MessageResource.ResetAllAlarmsMessage;
                // Resets the status to Unknown when the dialog is shown or brought forward.
                Members.ChangeStatus(Enumerations.Status.Unknown);
                if (!message.Visible)
                {
                    // The dialog is shown modally through a synchronous Invoke, so the loop thread
                    // waits here until the user closes it.
                    ResetAlarmsMessage(message);
                }
                else
                {
                    if (message.InvokeRequired)
                    {
                        InvokeResetAlarm objInvoke = new InvokeResetAlarm(DisplayResetAlarm);
                        message.BeginInvoke(objInvoke);
                    }
                    else
                    {
                        message.Select();
                        message.Focus();
                    }
                }
                // Runs after the dialog call returns.
                EnabledResetButton(btn_ResetAlarms);
            }
        }

        /// <summary>
        /// Runs on the dialog's thread through BeginInvoke to bring the open dialog to the front.
        /// </summary>
        private void DisplayResetAlarm()
        {
            message.Select();
            message.Focus();
        }
        /// <summary>
        /// To Enable Reset Button once the Reset Alarms Message is Disabled
        /// </summary>
        /// <param name="btnResetAlarms"></param>
        public delegate void EnableResetButton(Button btnResetAlarms);
        /// <summary>
        /// Calls itself again on the button's thread when needed, so Enabled is always set on the
        /// UI thread.
        /// </summary>
        private void EnabledResetButton(Button btnResetAlarms)
        {
            if (btnResetAlarms.InvokeRequired)
            {
                EnableResetButton erButton = new EnableResetButton(EnabledResetButton);
                btnResetAlarms.Invoke(erButton, new object[] { btnResetAlarms });
            }
            else
            {
                btnResetAlarms.Enabled = true;
            }
        }
        /// <summary>
        /// To Display Reset Alarms Message in Unit check Film Phase.
        /// </summary>
        public delegate void ResetAlarmsMessages(ResetAlarmMessage resetAlarmsMessage);
        /// <summary>
        /// Calls itself on the dialog's thread when needed and shows it modally there.
        /// </summary>
        private void ResetAlarmsMessage(ResetAlarmMessage resetAlarmsMessage)
        {
            if (resetAlarmsMessage.InvokeRequired)
            {
                ResetAlarmsMessages resetAlarmMessage = new ResetAlarmsMessages(ResetAlarmsMessage);
                resetAlarmsMessage.Invoke(resetAlarmMessage, new object[] { resetAlarmsMessage });
            }
            else
            {
                resetAlarmsMessage.ShowDialog();
            }
        }
        /// <summary>
        /// To Clear Alarm Grid 
        /// </summary>
        /// <param name="gvAlarms"></param>
        public delegate void ClearAlarmsControls(DataGridView gvAlarms);
        /// <summary>
        /// Calls itself on the grid's thread when needed before clearing the rows.
        /// </summary>
        private void ClearAlarmGrid(DataGridView gvAlarms)
        {
            if (gvAlarms.InvokeRequired)
            {
                ClearAlarmsControls clearAlarmsControls = new ClearAlarmsControls(ClearAlarmGrid);
                gvAlarms.Invoke(clearAlarmsControls, new object[] { gvAlarms });
            }
            else
            {
                gvAlarms.Rows.Clear();
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer controls; only tableLayoutPanel2 (header group, tab control, button
        /// group) is added to the form, and the Load, Close and Reset handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpOutputs = new System.Windows.Forms.GroupBox();
            this.dataGridView4 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tcSensors = new System.Windows.Forms.TabControl();
            this.tpSensors = new System.Windows.Forms.TabPage();
            this.dgvDataRecMont = new System.Windows.Forms.DataGridView();
            this.tpAlarms = new System.Windows.Forms.TabPage();
            this.dgvAlarms = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_ResetAlarms = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.lblDateFormat = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblModelValue = new System.Windows.Forms.Label();
            this.lblModelHeader = new System.Windows.Forms.Label();
            this.lblTimeFormat = new System.Windows.Forms.Label();
            this.lblDateForm = new System.Windows.Forms.Label();
            this.lblTimeVal = new System.Windows.Forms.Label();
            this.lblDateValue = new System.Windows.Forms.Label();
            this.lblTimeHeader = new System.Windows.Forms.Label();
            this.lblDateHeader = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvDataRecMontValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DgvColLoggingState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvAlarmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsSetup = new Renritia.ControlLibrary.TabStrip();
            this.tlblMonitor = new System.Windows.Forms.ToolStripLabel();
            this.grpOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tcSensors.SuspendLayout();
            this.tpSensors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataRecMont)).BeginInit();
            this.tpAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarms)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.lblDateFormat.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tsSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOutputs
            // 
            this.grpOutputs.Controls.Add(this.dataGridView4);
            this.grpOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOutputs.Location = new System.Drawing.Point(20, 3);
            this.grpOutputs.Name = "grpOutputs";
            this.grpOutputs.Size = new System.Drawing.Size(775, 365);
            this.grpOutputs.TabIndex = 5;
            this.grpOutputs.TabStop = false;
            this.grpOutputs.Text = "Sensor Data";
            // 
            // dataGridView4
            // 
            this.dataGridView4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView4.Location = new System.Drawing.Point(3, 16);
            this.dataGridView4.Name = "dataGridView4";
            this.dataGridView4.Size = new System.Drawing.Size(769, 346);
            this.dataGridView4.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.textBox3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 374);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(775, 74);
            this.panel1.TabIndex = 6;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(350, 5);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(121, 20);
            this.textBox2.TabIndex = 20;
            this.textBox2.Text = "08:00 AM";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(156, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(121, 20);
            this.textBox1.TabIndex = 19;
            this.textBox1.Text = "25-02-2008";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(625, 7);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(121, 20);
            this.textBox3.TabIndex = 16;
            this.textBox3.Text = "NDA93E*0CA0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(540, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Model Number:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(477, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "(hh:mm:ss)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(277, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "(dd-mm-yyyy)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Data Recoder Date and Time:";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(350, 36);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.990199F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90.009F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.0008F));
            this.tableLayoutPanel1.Controls.Add(this.grpOutputs, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82.4356F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.5644F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(868, 451);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.tcSensors, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblDateFormat, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.81081F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 89.18919F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(692, 619);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // tcSensors
            // 
            this.tcSensors.Controls.Add(this.tpSensors);
            this.tcSensors.Controls.Add(this.tpAlarms);
            this.tcSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSensors.Location = new System.Drawing.Point(3, 63);
            this.tcSensors.Name = "tcSensors";
            this.tcSensors.SelectedIndex = 0;
            this.tcSensors.Size = new System.Drawing.Size(686, 489);
            this.tcSensors.TabIndex = 6;
            // 
            // tpSensors
            // 
            this.tpSensors.Controls.Add(this.dgvDataRecMont);
            this.tpSensors.Location = new System.Drawing.Point(4, 22);
            this.tpSensors.Name = "tpSensors";
            this.tpSensors.Padding = new System.Windows.Forms.Padding(3);
            this.tpSensors.Size = new System.Drawing.Size(678, 463);
            this.tpSensors.TabIndex = 0;
            this.tpSensors.Text = "tpSensors";
            this.tpSensors.UseVisualStyleBackColor = true;
            // 
            // dgvDataRecMont
            // 
            this.dgvDataRecMont.AllowUserToAddRows = false;
            this.dgvDataRecMont.AllowUserToDeleteRows = false;
            this.dgvDataRecMont.AllowUserToResizeColumns = false;
            this.dgvDataRecMont.AllowUserToResizeRows = false;
            this.dgvDataRecMont.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDataRecMont.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDataRecMont.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataRecMont.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DgvColName,
            this.dgvDataRecMontValue,
            this.DgvColLoggingState});
            this.dgvDataRecMont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataRecMont.Location = new System.Drawing.Point(3, 3);
            this.dgvDataRecMont.Name = "dgvDataRecMont";
            this.dgvDataRecMont.RowHeadersVisible = false;
            this.dgvDataRecMont.Size = new System.Drawing.Size(672, 457);
            this.dgvDataRecMont.TabIndex = 1;
            // 
            // tpAlarms
            // 
            this.tpAlarms.Controls.Add(this.dgvAlarms);
            this.tpAlarms.Location = new System.Drawing.Point(4, 22);
            this.tpAlarms.Name = "tpAlarms";
            this.tpAlarms.Padding = new System.Windows.Forms.Padding(3);
            this.tpAlarms.Size = new System.Drawing.Size(678, 463);
            this.tpAlarms.TabIndex = 1;
            this.tpAlarms.Text = "tpAlarms";
            this.tpAlarms.UseVisualStyleBackColor = true;
            // 
            // dgvAlarms
            // 
            this.dgvAlarms.AllowUserToAddRows = false;
            this.dgvAlarms.AllowUserToDeleteRows = false;
            this.dgvAlarms.AllowUserToResizeColumns = false;
            this.dgvAlarms.AllowUserToResizeRows = false;
            this.dgvAlarms.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvAlarms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAlarms.ColumnHeadersHeight = 32;
            this.dgvAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvAlarmName});
            this.dgvAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAlarms.Location = new System.Drawing.Point(3, 3);
            this.dgvAlarms.Name = "dgvAlarms";
            this.dgvAlarms.RowHeadersVisible = false;
            this.dgvAlarms.Size = new System.Drawing.Size(672, 457);
            this.dgvAlarms.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_ResetAlarms);
            this.groupBox2.Controls.Add(this.btn_Close);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 558);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(686, 58);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // btn_ResetAlarms
            // 
            this.btn_ResetAlarms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ResetAlarms.AutoSize = true;
            this.btn_ResetAlarms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ResetAlarms.Location = new System.Drawing.Point(587, 19);
            this.btn_ResetAlarms.Name = "btn_ResetAlarms";
            this.btn_ResetAlarms.Size = new System.Drawing.Size(83, 25);
            this.btn_ResetAlarms.TabIndex = 1;
            this.btn_ResetAlarms.Text = "Clear Alarms";
            this.btn_ResetAlarms.UseVisualStyleBackColor = true;
            this.btn_ResetAlarms.Click += new System.EventHandler(this.btn_ResetAlarms_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.AutoSize = true;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Close.Location = new System.Drawing.Point(306, 19);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 25);
            this.btn_Close.TabIndex = 0;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.Controls.Add(this.tableLayoutPanel3);
            this.lblDateFormat.Controls.Add(this.lblTimeFormat);
            this.lblDateFormat.Controls.Add(this.lblDateForm);
            this.lblDateFormat.Controls.Add(this.lblTimeVal);
            this.lblDateFormat.Controls.Add(this.lblDateValue);
            this.lblDateFormat.Controls.Add(this.lblTimeHeader);
            this.lblDateFormat.Controls.Add(this.lblDateHeader);
            this.lblDateFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDateFormat.Location = new System.Drawing.Point(3, 3);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(686, 54);
            this.lblDateFormat.TabIndex = 1;
            this.lblDateFormat.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.lblModelValue, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblModelHeader, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(374, 21);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(305, 32);
            this.tableLayoutPanel3.TabIndex = 7;
            // 
            // lblModelValue
            // 
            this.lblModelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblModelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelValue.Location = new System.Drawing.Point(51, 0);
            this.lblModelValue.Name = "lblModelValue";
            this.lblModelValue.Size = new System.Drawing.Size(251, 32);
            this.lblModelValue.TabIndex = 5;
            this.lblModelValue.Text = "M2030BR2J345";
            this.lblModelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModelHeader
            // 
            this.lblModelHeader.AutoSize = true;
            this.lblModelHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblModelHeader.Location = new System.Drawing.Point(3, 0);
            this.lblModelHeader.Name = "lblModelHeader";
            this.lblModelHeader.Size = new System.Drawing.Size(42, 32);
            this.lblModelHeader.TabIndex = 2;
            this.lblModelHeader.Text = "Model :";
            this.lblModelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTimeFormat
            // 
            this.lblTimeFormat.AutoSize = true;
            this.lblTimeFormat.Location = new System.Drawing.Point(273, 19);
            this.lblTimeFormat.Name = "lblTimeFormat";
            this.lblTimeFormat.Size = new System.Drawing.Size(55, 13);
            this.lblTimeFormat.TabIndex = 4;
            this.lblTimeFormat.Text = "HH:mm:ss";
            // 
            // lblDateForm
            // 
            this.lblDateForm.AutoSize = true;
            this.lblDateForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateForm.Location = new System.Drawing.Point(205, 19);
            this.lblDateForm.Name = "lblDateForm";
            this.lblDateForm.Size = new System.Drawing.Size(0, 13);
            this.lblDateForm.TabIndex = 6;
            // 
            // lblTimeVal
            // 
            this.lblTimeVal.AutoSize = true;
            this.lblTimeVal.Location = new System.Drawing.Point(272, 36);
            this.lblTimeVal.Name = "lblTimeVal";
            this.lblTimeVal.Size = new System.Drawing.Size(49, 13);
            this.lblTimeVal.TabIndex = 4;
            this.lblTimeVal.Text = "10:10:35";
            // 
            // lblDateValue
            // 
            this.lblDateValue.AutoSize = true;
            this.lblDateValue.Location = new System.Drawing.Point(205, 36);
            this.lblDateValue.Name = "lblDateValue";
            this.lblDateValue.Size = new System.Drawing.Size(65, 13);
            this.lblDateValue.TabIndex = 3;
            this.lblDateValue.Text = "14/10/2008";
            // 
            // lblTimeHeader
            // 
            this.lblTimeHeader.AutoSize = true;
            this.lblTimeHeader.Location = new System.Drawing.Point(6, 16);
            this.lblTimeHeader.Name = "lblTimeHeader";
            this.lblTimeHeader.Size = new System.Drawing.Size(109, 13);
            this.lblTimeHeader.TabIndex = 1;
            this.lblTimeHeader.Text = "Data Recorder Time :";
            this.lblTimeHeader.Visible = false;
            // 
            // lblDateHeader
            // 
            this.lblDateHeader.AutoSize = true;
            this.lblDateHeader.Location = new System.Drawing.Point(55, 36);
            this.lblDateHeader.Name = "lblDateHeader";
            this.lblDateHeader.Size = new System.Drawing.Size(129, 13);
            this.lblDateHeader.TabIndex = 0;
            this.lblDateHeader.Text = "Data Recorder DateTime:";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 152.2843F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 97.85387F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 49.86185F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Logging State";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 152.2843F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Name";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // DgvColName
            // 
            this.DgvColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DgvColName.FillWeight = 152.2843F;
            this.DgvColName.HeaderText = "Name";
            this.DgvColName.Name = "DgvColName";
            this.DgvColName.ReadOnly = true;
            // 
            // dgvDataRecMontValue
            // 
            this.dgvDataRecMontValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvDataRecMontValue.FillWeight = 97.85387F;
            this.dgvDataRecMontValue.HeaderText = "Value";
            this.dgvDataRecMontValue.Name = "dgvDataRecMontValue";
            this.dgvDataRecMontValue.ReadOnly = true;
            // 
            // DgvColLoggingState
            // 
            this.DgvColLoggingState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DgvColLoggingState.FillWeight = 49.86185F;
            this.DgvColLoggingState.HeaderText = "Logging State";
            this.DgvColLoggingState.Name = "DgvColLoggingState";
            this.DgvColLoggingState.ReadOnly = true;
            // 
            // dgvAlarmName
            // 
            this.dgvAlarmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvAlarmName.FillWeight = 152.2843F;
            this.dgvAlarmName.HeaderText = "Name";
            this.dgvAlarmName.Name = "dgvAlarmName";
            this.dgvAlarmName.ReadOnly = true;
            // 
            // tsSetup
            // 
            this.tsSetup.AllowItemReorder = true;
            this.tsSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsSetup.FlipButtons = true;
            this.tsSetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlblMonitor});
            this.tsSetup.Location = new System.Drawing.Point(0, 455);
            this.tsSetup.Name = "tsSetup";
            this.tsSetup.RenderStyle = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsSetup.SelectedTab = null;
            this.tsSetup.Size = new System.Drawing.Size(868, 25);
            this.tsSetup.TabIndex = 9;
            this.tsSetup.Text = "tabStrip1";
            this.tsSetup.UseVisualStyles = false;
            // 
            // tlblMonitor
            // 
            this.tlblMonitor.Name = "tlblMonitor";
            this.tlblMonitor.Size = new System.Drawing.Size(127, 22);
            this.tlblMonitor.Text = "Data Recorder Monitor";
            // 
            // DataRecorderMonitor
            // 
            this.ClientSize = new System.Drawing.Size(692, 623);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "DataRecorderMonitor";
            this.Text = "Data Recorder Monitor";
            this.Load += new System.EventHandler(this.DataRecorderMonitor_Load);
            this.grpOutputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tcSensors.ResumeLayout(false);
            this.tpSensors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataRecMont)).EndInit();
            this.tpAlarms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarms)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.lblDateFormat.ResumeLayout(false);
            this.lblDateFormat.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tsSetup.ResumeLayout(false);
            this.tsSetup.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


    }
}
