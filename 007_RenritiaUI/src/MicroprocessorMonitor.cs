/*
 * Polls the active controller for one group of monitor values and shows them in a three-column
 * grid, optionally writing each read as a line to a text file, and can send an alarm-reset section
 * to the controller. The group buttons choose currentSection, and the timer, the buttons and the
 * alarm reset all lead to RefreshValues. RefreshValues reads over CAN or by section name, fills
 * the grid, records the read when needed and updates the recording labels. The recording fields
 * are static, so a file opened by one instance stays open and is shared across instances until
 * StopRecording closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Shows the live values of the connected controller by group (temperatures, inputs, outputs,
    /// refrigeration, electrical, engine, alarms, hours and cycles), read again every two seconds.
    /// The values can be recorded to a file (start, pause or resume, stop), and the alarms of the
    /// controller reset. The recording state is shared, so the main form can ask a new instance
    /// whether the monitor may close.
    /// </summary>
    public class MicroprocessorMonitor : BaseForm
    {
        /// <summary>
        /// Start moves Stopped to Recording, the pause button toggles between Recording and Paused,
        /// and btnStop_Click or isFormClose return to Stopped.
        /// </summary>
        public enum enumRecordingStatus
        {
            Stopped,
            Recording,
            Paused
        }

        /// <summary>
        /// Handlers get the flag exactly as passed: false from the load handler and true from the
        /// closing handler.
        /// </summary>
        public delegate void delDisablePCSetupForsummit(bool value);

        /// <summary>
        /// Raised with false while a DataLink (Summit) controller is monitored, as PC setup must
        /// then stay closed, and with true when monitoring ends.
        /// </summary>
        public event delDisablePCSetupForsummit evtDisablePcSetupForSummit;

        /// <summary>
        /// The recording state of the monitor.
        /// </summary>
        public static enumRecordingStatus recordingStatus = enumRecordingStatus.Stopped;

        /// <summary>
        /// Null whenever no file is open; RecordValues skips writing on null and StopRecording
        /// closes it and sets it back to null.
        /// </summary>
        private static StreamWriter recordWriter;
        /// <summary>
        /// StopRecording leaves the name in place, so after Stop the labels still show the last
        /// file and its size; while it is empty, File.Exists returns false and the size label stays
        /// blank.
        /// </summary>
        private static string recordFileName = string.Empty;
        /// <summary>
        /// Set once at Start and never moved by pausing, so the elapsed time also counts paused
        /// periods.
        /// </summary>
        private static DateTime recordStart;

        /// <summary>
        /// The model file whose section definitions ReadElementFromController uses.
        /// </summary>
        public string currActiveModelName = string.Empty;

        /// <summary>
        /// Filled in the constructor; tsbGroup_Click ignores any button not in it.
        /// </summary>
        private readonly Dictionary<TabStripButton, SectionName> groupSections = new Dictionary<TabStripButton, SectionName>();
        /// <summary>
        /// Starts on temperatures, so the first read on load shows that group.
        /// </summary>
        private SectionName currentSection = SectionName.MicroprocessorMonitorTemperatures;

        public MicroprocessorMonitor()
        {
            // Must run before the Add calls, because the dictionary keys are the buttons it
            // creates; a null key would make Dictionary.Add throw.
            InitializeComponent();
            groupSections.Add(tsbTemp, SectionName.MicroprocessorMonitorTemperatures);
            groupSections.Add(tsbInputs, SectionName.MicroprocessorMonitorInputs);
            groupSections.Add(tsbOutputs, SectionName.MicroprocessorMonitorOutputs);
            groupSections.Add(tsbRefrig, SectionName.MicroprocessorMonitorRefrigeration);
            groupSections.Add(tsbElectrical, SectionName.MicroprocessorMonitorElectrical);
            groupSections.Add(tsbEngine, SectionName.MicroprocessorMonitorEngine);
            groupSections.Add(tsbAlarms, SectionName.MicroprocessorMonitorAlarms);
            groupSections.Add(tsbHoursCycles, SectionName.MicroprocessorMonitorHours);
        }

        #region Reading

        /// <summary>
        /// Reads one element of a section of currActiveModelName from the controller.
        /// </summary>
        public SectionElement ReadElementFromController(SectionName sectionName, string elementName)
        {
            // Over CAN the section is read by name; otherwise the request holds only the wanted
            // element. The element is then looked up by name in the answer.
            ISection answer;
            if (Members.ConnectionType == ConnectionType.CAN)
            {
                // Over CAN the controller reads sections by name (the CAN section mapper).
                answer = ControllerAdapter.ActiveController.GetInfo(sectionName, true);
            }
            else
            {
                // The element definition comes from the model file in currActiveModelName, so that
                // field must be set, as the load handler does, before this is called.
                Section definition = SectionReader.GetSection(sectionName, currActiveModelName, true);
                ISectionElement element = Utilities.GetSectionElement(definition, elementName);
                ArrayList elements = new ArrayList();
                elements.Add(element);
                Section request = new Section();
                request.SetSectionElements(elements);
                answer = ControllerAdapter.ActiveController.GetInfo(request, true);
            }
            // The as cast gives null when the found element is not a SectionElement.
            return Utilities.GetSectionElement(answer, elementName) as SectionElement;
        }

        private void MicroprocessorMonitor_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                MainForm.LoadIcon(this);
                // With no controller the timer is never started and the grid stays empty.
                if (ControllerAdapter.ActiveController == null)
                {
                    MessageBox.Show(MessageResource.MicroprocessorMonitorControllerNotConnected, ControlResource.MicroprocessorMonitor_FrmHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Taken before any read because the alarm reset and ReadElementFromController look
                // up sections in this model file.
                currActiveModelName = ControllerAdapter.ActiveController.FileName;
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT && evtDisablePcSetupForSummit != null)
                {
                    evtDisablePcSetupForSummit(false);
                }
                // The first RefreshValues runs here rather than on the first tick, so values show
                // at once instead of after the 2000 ms interval.
                UpdateRecordingControls();
                RefreshValues();
                tmrRefresh.Start();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void tsbGroup_Click(object sender, EventArgs e)
        {
            // Every group button shares this handler; the sender tells which group was chosen.
            TabStripButton button = sender as TabStripButton;
            if (button != null && groupSections.ContainsKey(button))
            {
                currentSection = groupSections[button];
                // The rows are built again for the new group, whatever its number of rows.
                dgvMonitor.Rows.Clear();
                RefreshValues();
            }
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            RefreshValues();
        }

        /// <summary>
        /// Reads the current group from the controller into the grid, and records it when a
        /// recording runs.
        /// </summary>
        private void RefreshValues()
        {
            // Stopping here ends the ticks for good, as only the load handler starts the timer.
            if (ControllerAdapter.ActiveController == null)
            {
                tmrRefresh.Stop();
                return;
            }
            try
            {
                ISection section;
                ISectionElement[] elements;
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    // Over CAN the controller reads the whole monitor (the CAN section mapper's
                    // MicroprocessorMonitor); its elements name their group as SubSection.
                    section = ControllerAdapter.ActiveController.GetInfo(SectionName.MicroprocessorMonitor, true);
                    // The filter compares SubSection with the enum name as text; for example, with
                    // MicroprocessorMonitorInputs chosen, only elements whose SubSection is
                    // "MicroprocessorMonitorInputs" are kept. No match gives an empty array, which
                    // clears the grid.
                    elements = section == null ? null : Array.FindAll(section.GetSectionElements(), element => element.SubSection == currentSection.ToString());
                }
                else
                {
                    section = ControllerAdapter.ActiveController.GetInfo(currentSection, true);
                    elements = section == null ? null : section.GetSectionElements();
                }
                // A null section leaves the grid, the recording and the labels as they were.
                if (elements == null)
                {
                    return;
                }
                // Rows are rebuilt only when the count differs; with the same count only the value
                // column is rewritten. After a group change the grid was cleared, so the counts
                // differ unless the new group has no elements.
                if (dgvMonitor.Rows.Count != elements.Length)
                {
                    dgvMonitor.Rows.Clear();
                    foreach (ISectionElement element in elements)
                    {
                        // The value cell starts empty and the loop below fills it.
                        dgvMonitor.Rows.Add(element.Abbrevation, element.Text, string.Empty);
                    }
                }
                for (int i = 0; i < elements.Length; i++)
                {
                    string value = elements[i].Value;
                    // A unit is added only when both value and unit are non-empty: value "230"
                    // with unit "V" shows "230 V", while an empty value stays empty.
                    if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(elements[i].Unit))
                    {
                        value += " " + elements[i].Unit;
                    }
                    dgvMonitor.Rows[i].Cells[colValue.Index].Value = value;
                }
                // A paused recording still updates the grid but writes nothing. Each line holds
                // whatever group is shown, so lines written after a group change carry other
                // elements.
                if (recordingStatus == enumRecordingStatus.Recording)
                {
                    RecordValues(elements);
                }
                // Runs on every read so the file size and elapsed time advance with each tick.
                UpdateRecordingControls();
            }
            catch (Exception ex)
            {
                // The monitor keeps running; a failed read shows in the status line.
                tmrRefresh.Stop();
                HandleException(ex);
            }
        }

        #endregion

        #region Recording

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "Text Files (*.txt)|*.txt";
                saveFile.RestoreDirectory = true;
                // Cancelling the dialog leaves the state Stopped and nothing opened.
                if (saveFile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                recordFileName = saveFile.FileName;
                // The writer is opened before the status changes, so if the file cannot be opened
                // the status stays Stopped and HandleException reports the error. Passing false
                // overwrites an existing file.
                recordWriter = new StreamWriter(recordFileName, false, Encoding.UTF8);
                recordWriter.WriteLine(ControlResource.MicroprocessorMonitor_FrmHeader + " - " + currActiveModelName);
                recordStart = DateTime.Now;
                recordingStatus = enumRecordingStatus.Recording;
                // The audit entry is written only once the file has opened.
                AuditHandler.AuditLog(Privileges.MicroprocessorMonitorSave.ToString(), (int)Privileges.MicroprocessorMonitorSave);
                UpdateRecordingControls();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            // The same button pauses and resumes.
            if (recordingStatus == enumRecordingStatus.Recording)
            {
                recordingStatus = enumRecordingStatus.Paused;
            }
            else if (recordingStatus == enumRecordingStatus.Paused)
            {
                recordingStatus = enumRecordingStatus.Recording;
            }
            UpdateRecordingControls();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // The labels are updated right after, so the status shows Stopped at once.
            StopRecording();
            UpdateRecordingControls();
        }

        /// <summary>
        /// One line per read: the time, then each value of the group as acronym=value.
        /// </summary>
        private static void RecordValues(ISectionElement[] elements)
        {
            // Without an open writer the call writes nothing.
            if (recordWriter == null)
            {
                return;
            }
            StringBuilder line = new StringBuilder(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (ISectionElement element in elements)
            {
                // The acronym is used when there is one and the element name otherwise. Values
                // carry no unit, unlike the grid: an element RT with value 4.2 adds ", RT=4.2".
                line.Append(", ").Append(string.IsNullOrEmpty(element.Abbrevation) ? element.Name : element.Abbrevation).Append('=').Append(element.Value);
            }
            recordWriter.WriteLine(line.ToString());
            // Flushing each line keeps the file size label current and leaves every written line
            // in the file even if the program ends without StopRecording.
            recordWriter.Flush();
        }

        private static void StopRecording()
        {
            // A second call finds the writer null and only resets the status.
            if (recordWriter != null)
            {
                recordWriter.Close();
                recordWriter = null;
            }
            recordingStatus = enumRecordingStatus.Stopped;
        }

        private void UpdateRecordingControls()
        {
            // Start needs both a stopped recording and a connected controller; Pause and Stop are
            // usable only while a recording exists.
            btnStart.Enabled = recordingStatus == enumRecordingStatus.Stopped && ControllerAdapter.ActiveController != null;
            btnPause.Enabled = btnStop.Enabled = recordingStatus != enumRecordingStatus.Stopped;
            // The pause button is relabelled as resume while paused, because the same button does
            // both.
            btnPause.Text = recordingStatus == enumRecordingStatus.Paused ? ControlResource.MicroprocessorMonitor_Resume : ControlResource.MicroprocessorMonitor_Button_Pause;
            lblStatusValue.Text = recordingStatus.ToString();
            lblFileValue.Text = recordFileName;
            // The size is shown in bytes.
            lblFileSizeValue.Text = File.Exists(recordFileName) ? new FileInfo(recordFileName).Length.ToString() : string.Empty;
            // Shown as hours, minutes and seconds since the start: for example, 3725 seconds shows
            // 01:02:05.
            lblTimeElapsedValue.Text = recordingStatus == enumRecordingStatus.Stopped ? string.Empty : (DateTime.Now - recordStart).ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// True when the monitor may close: nothing is being recorded, or the user agrees to stop
        /// the recording.
        /// </summary>
        public bool isFormClose()
        {
            if (recordingStatus == enumRecordingStatus.Stopped)
            {
                return true;
            }
            // Cancelling or closing the box returns false, so the recording and the file stay
            // open.
            if (MessageBox.Show(MessageResource.StopRecordingOnClose, ControlResource.MicroprocessorMonitor_FrmHeader, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return false;
            }
            // The file is closed before the form may close, because the writer is static and would
            // otherwise stay open.
            StopRecording();
            return true;
        }

        #endregion

        #region Alarms

        private void btnResetAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a controller the error goes to HandleComErrorException and nothing is
                // sent.
                if (ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                    return;
                }
                bool all = rbAll.Checked;
                // The radio choice selects both the confirmation text and the section that is
                // sent.
                string message = all ? MessageResource.ResetAllAlarmsMessage : MessageResource.ResetActiveAlarmsMessage;
                if (MessageBox.Show(message, ControlResource.MicroprocessorMonitor_FrmHeader, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                SectionName resetSection = all ? SectionName.MicroprocessorMonitorSetAllAlarms : SectionName.MicroprocessorMonitorSetActiveAlarms;
                // The reset section is sent as read from the model file, with the values given
                // there.
                ControllerAdapter.ActiveController.SetInfo(SectionReader.GetSection(resetSection, currActiveModelName, true));
                // Reads again at once so the result shows without waiting for the next tick.
                RefreshValues();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        #endregion

        /// <summary>
        /// The monitor's window closes only when isFormClose allows it.
        /// </summary>
        public void OnMicroprocessorMonitorClosing(object sender, TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                // A cancelled close keeps the window open with the timer still running.
                if (!isFormClose())
                {
                    e.Cancel = true;
                    return;
                }
                // The timer is stopped before the event, so no read runs after the close is
                // accepted.
                tmrRefresh.Stop();
                // Raised whenever a handler is attached, whatever the message type, while the load
                // handler raises false only for SUMMIT.
                if (evtDisablePcSetupForSummit != null)
                {
                    evtDisablePcSetupForSummit(true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here; the close goes on.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // If the parent is not a MainForm the cast throws, and the exception is only logged.
            try
            {
                ((MainForm)ParentForm).CloseForm(this);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Called first in the load handler. It resets the pause text to Pause, and the
        /// UpdateRecordingControls call that follows in the load handler sets it to resume if a
        /// recording is paused.
        /// </summary>
        public override void Localize()
        {
            this.Text = ControlResource.MicroprocessorMonitor_FrmHeader;
            tsbTemp.Text = ControlResource.MicroprocessorMonitor_TSButton_Temp;
            tsbInputs.Text = ControlResource.MicroprocessorMonitor_TSButton_Inputs;
            tsbOutputs.Text = ControlResource.MicroprocessorMonitor_TSButton_Ouputs;
            tsbRefrig.Text = ControlResource.MicroprocessorMonitor_TSButton_Refrig;
            tsbElectrical.Text = ControlResource.MicroprocessorMonitor_TSButton_Electrical;
            tsbEngine.Text = ControlResource.MicroprocessorMonitor_TSButton_Engine;
            tsbAlarms.Text = ControlResource.MicroprocessorMonitor_TSButton_Alarms;
            tsbHoursCycles.Text = ControlResource.MicroprocessorMonitor_TSButton_HoursCycles;
            colAcronym.HeaderText = ControlResource.MicroprocessorMonitor_dg_column_Acronym;
            colParameter.HeaderText = ControlResource.MicroprocessorMonitor_dg_column_Parameter;
            colValue.HeaderText = ControlResource.MicroprocessorMonitor_dg_column_Value;
            gbDataRecord.Text = ControlResource.MicroprocessorMonitor_groupbox_DataRecord;
            gbResetAlarms.Text = ControlResource.MicroprocessorMonitor_groupbox_RstAlarms;
            lblFile.Text = ControlResource.MicroprocessorMonitor_lbl_File;
            lblFileSize.Text = ControlResource.MicroprocessorMonitor_lbl_FileSize;
            lblStatus.Text = ControlResource.MicroprocessorMonitor_lbl_Status;
            lblTimeElapsed.Text = ControlResource.MicroprocessorMonitor_lbl_TimeElapsed;
            btnStart.Text = ControlResource.MicroprocessorMonitor_Button_start;
            btnPause.Text = ControlResource.MicroprocessorMonitor_Button_Pause;
            btnStop.Text = ControlResource.MicroprocessorMonitor_Button_Stop;
            btnResetAlarms.Text = ControlResource.MicroprocessorMonitor_Button_Reset;
            rbAll.Text = ControlResource.MicroprocessorMonitor_RB_All;
            rbActive.Text = ControlResource.MicroprocessorMonitor_RB_Active;
            btnClose.Text = ControlResource.MicroprocessorMonitor_Button_Close;
        }

        /// <summary>
        /// The components container holds tmrRefresh, so disposing it also disposes the timer. The
        /// static recording writer is not closed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private Renritia.ControlLibrary.TabStrip tsGroups;
        private Renritia.ControlLibrary.TabStripButton tsbTemp;
        private Renritia.ControlLibrary.TabStripButton tsbInputs;
        private Renritia.ControlLibrary.TabStripButton tsbOutputs;
        private Renritia.ControlLibrary.TabStripButton tsbRefrig;
        private Renritia.ControlLibrary.TabStripButton tsbElectrical;
        private Renritia.ControlLibrary.TabStripButton tsbEngine;
        private Renritia.ControlLibrary.TabStripButton tsbAlarms;
        private Renritia.ControlLibrary.TabStripButton tsbHoursCycles;
        private System.Windows.Forms.DataGridView dgvMonitor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAcronym;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.GroupBox gbDataRecord;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label lblFileValue;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblFileSizeValue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatusValue;
        private System.Windows.Forms.Label lblTimeElapsed;
        private System.Windows.Forms.Label lblTimeElapsedValue;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.GroupBox gbResetAlarms;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbActive;
        private System.Windows.Forms.Button btnResetAlarms;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer tmrRefresh;

        /// <summary>
        /// Wires all eight group buttons to tsbGroup_Click, creates the timer inside components
        /// with a 2000 ms interval, and hooks the load handler that starts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsGroups = new Renritia.ControlLibrary.TabStrip();
            this.tsbTemp = new Renritia.ControlLibrary.TabStripButton();
            this.tsbInputs = new Renritia.ControlLibrary.TabStripButton();
            this.tsbOutputs = new Renritia.ControlLibrary.TabStripButton();
            this.tsbRefrig = new Renritia.ControlLibrary.TabStripButton();
            this.tsbElectrical = new Renritia.ControlLibrary.TabStripButton();
            this.tsbEngine = new Renritia.ControlLibrary.TabStripButton();
            this.tsbAlarms = new Renritia.ControlLibrary.TabStripButton();
            this.tsbHoursCycles = new Renritia.ControlLibrary.TabStripButton();
            this.dgvMonitor = new System.Windows.Forms.DataGridView();
            this.colAcronym = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.gbDataRecord = new System.Windows.Forms.GroupBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.lblFileValue = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.lblFileSizeValue = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusValue = new System.Windows.Forms.Label();
            this.lblTimeElapsed = new System.Windows.Forms.Label();
            this.lblTimeElapsedValue = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.gbResetAlarms = new System.Windows.Forms.GroupBox();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbActive = new System.Windows.Forms.RadioButton();
            this.btnResetAlarms = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.tsGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMonitor)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.gbDataRecord.SuspendLayout();
            this.gbResetAlarms.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsGroups
            // 
            this.tsGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbTemp,
            this.tsbInputs,
            this.tsbOutputs,
            this.tsbRefrig,
            this.tsbElectrical,
            this.tsbEngine,
            this.tsbAlarms,
            this.tsbHoursCycles});
            this.tsGroups.Name = "tsGroups";
            this.tsbTemp.Name = "tsbTemp";
            this.tsbTemp.Text = "Temperatures";
            this.tsbTemp.Click += new System.EventHandler(this.tsbGroup_Click);
            this.tsbInputs.Name = "tsbInputs";
            this.tsbInputs.Text = "Inputs";
            this.tsbInputs.Click += new System.EventHandler(this.tsbGroup_Click);
            this.tsbOutputs.Name = "tsbOutputs";
            this.tsbOutputs.Text = "Outputs";
            this.tsbOutputs.Click += new System.EventHandler(this.tsbGroup_Click);
            this.tsbRefrig.Name = "tsbRefrig";
            this.tsbRefrig.Text = "Refrigeration";
            this.tsbRefrig.Click += new System.EventHandler(this.tsbGroup_Click);
            this.tsbElectrical.Name = "tsbElectrical";
            this.tsbElectrical.Text = "Electrical";
            this.tsbElectrical.Click += new System.EventHandler(this.tsbGroup_Click);
            this.tsbEngine.Name = "tsbEngine";
            this.tsbEngine.Text = "Engine";
            this.tsbEngine.Click += new System.EventHandler(this.tsbGroup_Click);
            this.tsbAlarms.Name = "tsbAlarms";
            this.tsbAlarms.Text = "Alarms";
            this.tsbAlarms.Click += new System.EventHandler(this.tsbGroup_Click);
            this.tsbHoursCycles.Name = "tsbHoursCycles";
            this.tsbHoursCycles.Text = "Hours and Cycles";
            this.tsbHoursCycles.Click += new System.EventHandler(this.tsbGroup_Click);
            // 
            // dgvMonitor
            // 
            this.colAcronym.HeaderText = "Acronym";
            this.colAcronym.Name = "colAcronym";
            this.colAcronym.FillWeight = 30F;
            this.colParameter.HeaderText = "Parameter";
            this.colParameter.Name = "colParameter";
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.dgvMonitor.AllowUserToAddRows = false;
            this.dgvMonitor.AllowUserToDeleteRows = false;
            this.dgvMonitor.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMonitor.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMonitor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAcronym,
            this.colParameter,
            this.colValue});
            this.dgvMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMonitor.Name = "dgvMonitor";
            this.dgvMonitor.ReadOnly = true;
            this.dgvMonitor.RowHeadersVisible = false;
            this.dgvMonitor.TabIndex = 1;
            // 
            // gbDataRecord
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(10, 20);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "File";
            this.lblFileValue.AutoSize = true;
            this.lblFileValue.Location = new System.Drawing.Point(90, 20);
            this.lblFileValue.Name = "lblFileValue";
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Location = new System.Drawing.Point(10, 40);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Text = "File Size";
            this.lblFileSizeValue.AutoSize = true;
            this.lblFileSizeValue.Location = new System.Drawing.Point(90, 40);
            this.lblFileSizeValue.Name = "lblFileSizeValue";
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(10, 60);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status";
            this.lblStatusValue.AutoSize = true;
            this.lblStatusValue.Location = new System.Drawing.Point(90, 60);
            this.lblStatusValue.Name = "lblStatusValue";
            this.lblTimeElapsed.AutoSize = true;
            this.lblTimeElapsed.Location = new System.Drawing.Point(10, 80);
            this.lblTimeElapsed.Name = "lblTimeElapsed";
            this.lblTimeElapsed.Text = "Time Elapsed";
            this.lblTimeElapsedValue.AutoSize = true;
            this.lblTimeElapsedValue.Location = new System.Drawing.Point(90, 80);
            this.lblTimeElapsedValue.Name = "lblTimeElapsedValue";
            this.btnStart.Location = new System.Drawing.Point(10, 104);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnPause.Location = new System.Drawing.Point(91, 104);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 23);
            this.btnPause.TabIndex = 1;
            this.btnPause.Text = "Pause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            this.btnStop.Location = new System.Drawing.Point(172, 104);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.gbDataRecord.Controls.Add(this.lblFile);
            this.gbDataRecord.Controls.Add(this.lblFileValue);
            this.gbDataRecord.Controls.Add(this.lblFileSize);
            this.gbDataRecord.Controls.Add(this.lblFileSizeValue);
            this.gbDataRecord.Controls.Add(this.lblStatus);
            this.gbDataRecord.Controls.Add(this.lblStatusValue);
            this.gbDataRecord.Controls.Add(this.lblTimeElapsed);
            this.gbDataRecord.Controls.Add(this.lblTimeElapsedValue);
            this.gbDataRecord.Controls.Add(this.btnStart);
            this.gbDataRecord.Controls.Add(this.btnPause);
            this.gbDataRecord.Controls.Add(this.btnStop);
            this.gbDataRecord.Location = new System.Drawing.Point(3, 3);
            this.gbDataRecord.Name = "gbDataRecord";
            this.gbDataRecord.Size = new System.Drawing.Size(330, 136);
            this.gbDataRecord.TabIndex = 0;
            this.gbDataRecord.TabStop = false;
            this.gbDataRecord.Text = "Data Record";
            // 
            // gbResetAlarms
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(10, 22);
            this.rbAll.Name = "rbAll";
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbActive.AutoSize = true;
            this.rbActive.Location = new System.Drawing.Point(10, 46);
            this.rbActive.Name = "rbActive";
            this.rbActive.TabIndex = 1;
            this.rbActive.Text = "Active";
            this.rbActive.UseVisualStyleBackColor = true;
            this.btnResetAlarms.Location = new System.Drawing.Point(10, 104);
            this.btnResetAlarms.Name = "btnResetAlarms";
            this.btnResetAlarms.Size = new System.Drawing.Size(75, 23);
            this.btnResetAlarms.TabIndex = 2;
            this.btnResetAlarms.Text = "Reset";
            this.btnResetAlarms.UseVisualStyleBackColor = true;
            this.btnResetAlarms.Click += new System.EventHandler(this.btnResetAlarms_Click);
            this.gbResetAlarms.Controls.Add(this.rbAll);
            this.gbResetAlarms.Controls.Add(this.rbActive);
            this.gbResetAlarms.Controls.Add(this.btnResetAlarms);
            this.gbResetAlarms.Location = new System.Drawing.Point(339, 3);
            this.gbResetAlarms.Name = "gbResetAlarms";
            this.gbResetAlarms.Size = new System.Drawing.Size(160, 136);
            this.gbResetAlarms.TabIndex = 1;
            this.gbResetAlarms.TabStop = false;
            this.gbResetAlarms.Text = "Reset Alarms";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(520, 110);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.gbDataRecord);
            this.pnlBottom.Controls.Add(this.gbResetAlarms);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(616, 144);
            this.pnlBottom.TabIndex = 2;
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Interval = 2000;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // MicroprocessorMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Controls.Add(this.dgvMonitor);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.tsGroups);
            this.Name = "MicroprocessorMonitor";
            this.Text = "Monitor Microprocessor";
            this.Load += new System.EventHandler(this.MicroprocessorMonitor_Load);
            this.tsGroups.ResumeLayout(false);
            this.tsGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMonitor)).EndInit();
            this.gbDataRecord.ResumeLayout(false);
            this.gbDataRecord.PerformLayout();
            this.gbResetAlarms.ResumeLayout(false);
            this.gbResetAlarms.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
