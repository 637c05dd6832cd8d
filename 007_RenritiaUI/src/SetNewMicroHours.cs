/*
 * Reads a controller's hour-meter section into a two-column grid, lets the user edit the editable
 * values, checks them cell by cell and again on Send, and writes the section back to the active
 * controller. Load picks one of four paths: demo mode, no active controller, a SUMMIT datalink
 * read behind two confirmation prompts, or a direct Meters read for other controllers. Sections
 * are kept in iSections and their elements in uiContext.ElementMapper. Each value cell's
 * ControlTag carries an element name, which is how the cell events and GetDataGrid find the
 * element behind a row. Slow reads run under a wait window on its own thread, tied to the
 * waitThread field and ended by StopWaitWindow, while the static hasError flag links per-cell
 * checks to the send decision.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;

using Renritia.Common;
using Renritia.Common.Resources;
using ActiproSoftware.UIStudio.Dock;

using Renritia.DataLink;

#endregion

namespace Renritia.UI
{
    /// <summary>
    /// A value edit passes through three grid events in turn. dgv_CellEnter strips the unit,
    /// dgv_CellValidating normalizes the text, range-checks it and runs handlers, and
    /// dgv_CellValidated restores the unit or the minutes. On Send, the grid is copied into the
    /// Meters section before SetInfo is called.
    /// </summary>
    public class SetNewMicroHours : BaseForm
    {
        /// <summary>
        /// Matches StopWaitWindow's signature, so that method can post itself onto the wait
        /// window's own thread through BeginInvoke.
        /// </summary>
        public delegate void StopWaitWindowDelegate();
        
        #region Declarations

        /// <summary>
        /// Shared with the Utilities.ExecuteFunction handlers. ElementMapper maps element names to
        /// section elements, ControlMapper maps names to grid rows and the Send button, and Control
        /// and Element are set to the current row and element just before each handler call.
        /// </summary>
        Context uiContext;
        /// <summary>
        /// Created on the wait thread by StartWaitWindow and closed by StopWaitWindow. It can still
        /// be null, or have no handle yet, when a stop is requested.
        /// </summary>
        frmWaitScreen WaitWindow;
        /// <summary>
        /// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
        /// </summary>
        Thread waitThread;
        /// <summary>
        /// Static, so every instance shares it. LoadDataGrid sets it from IsTimerExpired, and while
        /// it is true each loaded element is marked read-only, which locks its value cell.
        /// </summary>
        static bool isTimerExpired;
        /// <summary>
        /// Static and shared by all instances. PerformMeterValidations sets it on a format or
        /// minutes error, ValidateDataGrid(DataGridView) recomputes it from the cells' ErrorText,
        /// and btnSend_Click sends only while it is false.
        /// </summary>
        static bool hasError;
        /// <summary>
        /// While true, dgv_CellValidating returns at once without checking or normalizing the
        /// edited cell.
        /// </summary>
        bool isfromRefresh;

        private IContainer components;
        private TableLayoutPanel tlpMicroHours;
        private GroupBox gbButtons;
        private Button btnClose;
        private Button btnSend;
        private GroupBox gbNotes;
        private Label lblNotes;
        private Panel pnlGridContainer;
        private DataGridView dgvMicroHours;
        private Panel pnlBaseContainer;
        private DataGridViewTextBoxColumn dgvMicroHoursParameter;
        private DataGridViewTextBoxColumn dgvMicroHoursValue;

        /// <summary>
        /// Maps a section name to its ISection and is refreshed by GetSectionValues. The Meters
        /// entry is what LoadDataGrid shows and what SetInfo sends.
        /// </summary>
        private Hashtable iSections = new Hashtable();

        /// <summary>
        /// Suffixes joined to the grid's Name to build column names, so "dgvMicroHours" + "Value"
        /// gives the designer column "dgvMicroHoursValue". Renaming the grid or either column
        /// breaks every lookup built this way.
        /// </summary>
        private string columnValue = "Value";
        private string columnParameter = "Parameter";
        #endregion

        #region Resource File

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the designer controls first, so the form exists before MainForm.LoadIcon assigns
        /// its icon.
        /// </summary>
        public SetNewMicroHours()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs when the form loads. It starts the wait window on a separate thread, chooses the
        /// demo, SUMMIT, other-controller or no-controller path, and fills the grid. Each caught
        /// exception type is traced and reported, and the finally block closes the wait window and
        /// restores the arrow cursor on every exit.
        /// </summary>
        private void SetNewMicroHours_Load(object sender, EventArgs e)
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_Load");
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Localize runs before any branch, so headers and button texts are set even on the
                // early demo return.
                Localize();

                // Demo mode never touches a controller. It fills the grid with fixed parameter
                // names and "***" placeholders, then returns before any wait thread is started.
                if (Utilities.glblnAppInDemoMode) //as per old code
                {
                    // There are nine names, and each of the two "Total" names is followed by a
                    // blank spacer row, so the grid ends with 11 rows (9 + 2).
                    string[] arrayMicroHours = new[] { "Engine Protect Hours", "Engine Sleep Hours", "Total Engine Hours", "Switch On Protect Hours", "Switch On Sleep Hours", "Total Switch On Hours",  "High Speed Hours", "Clutch Cycles", "Start Cycles" };
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.APX)
                    { this.lblNotes.Text = ControlResource.SetNewMicroHours_lblNotes_APX_Text; }
                    else
                    { this.lblNotes.Text = ControlResource.SetNewMicroHours_lblNotes_Text; }
                    // These locals hide the column fields of the same name and hold the full
                    // column names used as cell indexers below.
                    string dgvMicroHoursParameter = dgvMicroHours.Name + columnParameter;
                    string dgvMicroHoutsValue = dgvMicroHours.Name + columnValue;

                    for (int i = 0; i < arrayMicroHours.Length; i++)
                    {
                        int index = dgvMicroHours.Rows.Add();
                        // A new style object per row is needed because the bold Font below is set
                        // through the row's DefaultCellStyle and must change only that row.
                        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                        cellStyle.ForeColor = Color.Black;
                        cellStyle.BackColor = Color.White;
                        dgvMicroHours.Rows[index].DefaultCellStyle = cellStyle;
                        if (arrayMicroHours[i] == "Total Engine Hours" || arrayMicroHours[i] == "Total Switch On Hours" || arrayMicroHours[i] == "TotalStandByHours")
                        {
                            dgvMicroHours.Rows[index].DefaultCellStyle.Font = new Font("Comic Sans", 8.25f, FontStyle.Bold);
                            // The spacer row is added right after the total, at index + 1, before
                            // the total's own cells are filled in.
                            int endRow = dgvMicroHours.Rows.Add();
                            dgvMicroHours.Rows[endRow].ReadOnly = true;
                        }
                        dgvMicroHours.Rows[index].ReadOnly = true;
                        // Each cell is replaced by a fresh text cell with no ControlTag, so the
                        // cell events and GetDataGrid skip these placeholder rows entirely.
                        DataGridViewTextBoxCell dgvMicroHoursParameterCell = new DataGridViewTextBoxCell();
                        dgvMicroHoursParameterCell.Value = arrayMicroHours[i];
                        dgvMicroHours.Rows[index].Cells[dgvMicroHoursParameter] = dgvMicroHoursParameterCell;
                        dgvMicroHoursParameterCell.ReadOnly = true;
                        DataGridViewTextBoxCell dgvMicroHoursValueCell = new DataGridViewTextBoxCell();
                        dgvMicroHoursValueCell.Value = "***";
                        dgvMicroHours.Rows[index].Cells[dgvMicroHoutsValue] = dgvMicroHoursValueCell;                        
                    }
                    return;
                }

                //Shows 'Wait window'. This process will be time-consuming
                Thread th = new Thread(new ThreadStart(StartWaitWindow));
                // The wait thread takes the application's chosen UI culture, so resource text it
                // looks up follows Utilities.dynamicCulture rather than the system default.
                th.CurrentUICulture = Utilities.dynamicCulture;
                // waitThread is set before Start, so StartWaitWindow's condition (waitThread ==
                // own) already holds when the new thread first checks it.
                waitThread = th;
                th.Start();

                // Everything in the block below runs only if ActiveController is non-null after
                // this reset call. Otherwise the else branch shows the placeholder layout.
                ControllerAdapter.setActiveControllerNull();

                if (ControllerAdapter.ActiveController != null)
                {
                    //If the unit is Blank unit, then exit
                    if (Members.CurrOnLineModelNo == "BLANKMODEL")
                    {
                        StopWaitWindow();
                        MessageBox.Show(MessageResource.BlankModelMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Close();
                        return;
                    }
                    /// Validate whether unit is in PreTrip Mode.
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        // Here the pre-trip warning is informational and loading continues.
                        // btnSend_Click, by contrast, stops on the same check.
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, MessageResource.SetNewMicroHours, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Cleared before the SUMMIT read, so after this load the flag is true only
                    // when GetDataLinkInfo succeeded.
                    Utilities.glblnIsDataLink = false;

                    //Added for new Summit Controller
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                    {
                        //read the Stndardmeter
                        if (GetDataLinkInfo())
                        {
                            Utilities.glblnIsDataLink = true; // means successfully connected to datalink
                        }

                        // The first wait thread is aborted before the two prompts appear. A second
                        // wait thread is started only after both prompts are accepted.
                        th.Abort();
                        //Display a warning first
                        if (MessageBox.Show(MessageResource.SummitMeterReadingWarning, MessageResource.SetNewMicroHours, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        {
                            // Cancelling the first prompt closes the form before
                            // GetDLMetersValues, so no override-and-shutdown is issued.
                            this.Close();
                            return;
                        }

                        lblNotes.Text = ControlResource.SetNewMicroHours_lblNotes_ForDL_Text;

                        if (MessageBox.Show(MessageResource.WarningForStdControllerShutdown, MessageResource.SetNewMicroHours, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        {
                            // Cancelling the shutdown warning also resets the active controller
                            // before the form closes.
                            ControllerAdapter.setActiveControllerNull();
                            this.Close();
                            return;
                        }


                        Thread th1 = new Thread(new ThreadStart(StartWaitWindow));
                        waitThread = th1;
                        th1.Start();

                        // Send is disabled at this point. LoadDataGrid recomputes it afterwards
                        // from whether any value cell is editable.
                        btnSend.Enabled = false;
                        
                        // Issues the datalink override-and-shutdown, then reads Meters. Errors
                        // inside are logged, not thrown, so loading still reaches LoadDataGrid.
                        GetDLMetersValues();
                    }
                    else //for older controllers
                    {
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.APX)
                        { lblNotes.Text = ControlResource.SetNewMicroHours_lblNotes_APX_Text; }
                        else
                        { lblNotes.Text = ControlResource.SetNewMicroHours_lblNotes_Text; }
                        btnSend.Enabled = true;

                        // Reads Meters from the controller and registers its elements in
                        // ElementMapper before the grid is built from them.
                        LoadSectionValues();
                    }
                    
                    // Builds rows from the Meters entry of iSections and runs the per-type
                    // validations, which together decide btnSend.Enabled.
                    LoadDataGrid();

                    if (btnSend.Enabled)
                    {
                        // The grid is opened for editing only when LoadDataGrid found an editable
                        // value cell. Per-row and per-cell ReadOnly flags still apply afterwards.
                        dgvMicroHours.ReadOnly = false;
                    }
                }
                else
                {
                    // With no active controller, the grid gets the same placeholder layout as demo
                    // mode, and Send keeps its designer default of disabled.
                    string[] arrayMicroHours = new[] { "Engine Protect Hours", "Engine Sleep Hours", "Total Engine Hours", "Switch On Protect Hours", "Switch On Sleep Hours", "Total Switch On Hours", "High Speed Hours", "Clutch Cycles", "Start Cycles" };

                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.APX)
                    { this.lblNotes.Text = ControlResource.SetNewMicroHours_lblNotes_APX_Text; }
                    else
                    { this.lblNotes.Text = ControlResource.SetNewMicroHours_lblNotes_Text; }

                    string dgvMicroHoursParameter = dgvMicroHours.Name + columnParameter;
                    string dgvMicroHoutsValue = dgvMicroHours.Name + columnValue;

                    for (int i = 0; i < arrayMicroHours.Length; i++)
                    {
                        int index = dgvMicroHours.Rows.Add();
                        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                        cellStyle.ForeColor = Color.Black;
                        cellStyle.BackColor = Color.White;
                        dgvMicroHours.Rows[index].DefaultCellStyle = cellStyle;
                        if (arrayMicroHours[i] == "Total Engine Hours" || arrayMicroHours[i] == "Total Switch On Hours" || arrayMicroHours[i] == "TotalStandByHours")
                        {
                            dgvMicroHours.Rows[index].DefaultCellStyle.Font = new Font("Comic Sans", 8.25f, FontStyle.Bold);
                            int endRow = dgvMicroHours.Rows.Add();
                            dgvMicroHours.Rows[endRow].ReadOnly = true;
                        }
                        dgvMicroHours.Rows[index].ReadOnly = true;
                        DataGridViewTextBoxCell dgvMicroHoursParameterCell = new DataGridViewTextBoxCell();
                        dgvMicroHoursParameterCell.Value = arrayMicroHours[i];
                        dgvMicroHours.Rows[index].Cells[dgvMicroHoursParameter] = dgvMicroHoursParameterCell;
                        dgvMicroHoursParameterCell.ReadOnly = true;
                        DataGridViewTextBoxCell dgvMicroHoursValueCell = new DataGridViewTextBoxCell();
                        dgvMicroHoursValueCell.Value = "***";
                        dgvMicroHours.Rows[index].Cells[dgvMicroHoutsValue] = dgvMicroHoursValueCell;
                    }



                }


            }

            catch (TargetInvocationException ex)
            {
                // Each catch closes the wait window before tracing and reporting. Driver
                // exceptions go to their own handler.
                StopWaitWindow();
                AuditHandler.Trace("TargetInvocationException" + ex);
                HandleDriverException(ex);
            }
            catch (FileNotFoundException ex)
            {
                StopWaitWindow();
                AuditHandler.Trace("FileNotFoundExcpetion" + ex);
                HandleException(ex);
            }
            catch (ConfigurationErrorsException ex)
            {
                StopWaitWindow();
                AuditHandler.Trace("ConfigurationErrorsException" + ex);
                HandleException(ex);
            }
            catch (ConnectionErrorException ex)
            {
                StopWaitWindow();
                AuditHandler.Trace("ConnectionErrorException" + ex);
                HandleException(ex);
            }
            catch (UnknownModelNumber ex)
            {
                StopWaitWindow();
                AuditHandler.Trace("Exception" + ex);
                // An unknown model is shown as a plain error box captioned with the trimmed
                // application name, instead of going through HandleException.
                MessageBox.Show(ex.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                StopWaitWindow();
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
            finally
            {
                // Runs on every exit, including the demo and cancel returns. The second
                // StopWaitWindow after a catch has no further effect.
                StopWaitWindow();
                Cursor.Current = Cursors.Arrow;
                AuditHandler.Trace("Exit: SetNewMicroHours_Load");
            }
        }

        /// <summary>
        /// The wait window is owned by the thread that showed it, so a call from any other thread
        /// posts itself back through BeginInvoke, and the repeated call on that thread does the
        /// Close. Repeated calls are harmless. A window not yet shown closes itself, no longer
        /// wanted (StartWaitWindow). Any exception, such as BeginInvoke on a window whose handle
        /// is gone, is logged and not thrown.
        /// </summary>
        private void StopWaitWindow()
        {
            try
            {
                // Clearing waitThread first makes the wait thread's ShowDialogWhile condition
                // false, so the window can end even when it has no handle yet to close.
                waitThread = null;
                // Only a window whose handle exists is closed or invoked here. Before that point,
                // the cleared waitThread alone ends it.
                if (WaitWindow != null && WaitWindow.IsHandleCreated)
                {
                    if (WaitWindow.InvokeRequired)
                    {
                        StopWaitWindowDelegate slcb = new StopWaitWindowDelegate(StopWaitWindow);
                        WaitWindow.BeginInvoke(slcb);
                    }

                    else
                    {
                        WaitWindow.Close();
                    }

                }

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Runs on the wait thread and creates the window there, so that thread owns it. The window
        /// stays modal while waitThread still points at this thread, so StopWaitWindow, or a newer
        /// wait thread replacing waitThread, ends it.
        /// </summary>
        private void StartWaitWindow()
        {
            try
            {
                WaitWindow = new frmWaitScreen(MessageResource.LoadingSetMicroHours);
                Thread own = Thread.CurrentThread;
                WaitWindow.ShowDialogWhile(() => waitThread == own);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void StartRefreshWindow()
        {
            try
            {
                WaitWindow = new frmWaitScreen("Verifying Controller Hour Meters");
                Thread own = Thread.CurrentThread;
                WaitWindow.ShowDialogWhile(() => waitThread == own);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the DL Meters values only in case of DL.
        /// </summary>
        private void GetDLMetersValues()
        {
            try
            {
                // The override-and-shutdown must come before the read. If it throws, the Meters
                // read is skipped and the error is only logged.
                StandardMessageType.DLOverrideAndShutdownForRead();
                GetSectionValues(Enumerations.SectionName.Meters);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Send flow: re-check the controller and pre-trip state, validate the grid, copy cell
        /// values into the section elements, send the Meters section with SetInfo, then reload from
        /// the controller.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_btnSend_Click");
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // As in Load, nothing happens when no controller remains after the reset. The
                // cursor is still restored in finally.
                ControllerAdapter.setActiveControllerNull();

                if (ControllerAdapter.ActiveController != null)
                {
                    /// Validate whether unit is in PreTrip Mode.
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, MessageResource.SetNewMicroHours, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Unlike Load, a unit in pre-trip blocks the send completely.
                        return;
                    }
                    // ValidateDataGrid reruns PerformValidations, then fails on the first value
                    // cell that carries ErrorText.
                    if (ValidateDataGrid())
                    {
                        // Writes each visible, tagged cell back into its element and runs OnSave
                        // handlers before the section is sent.
                        GetDataGrid();

                        Hashtable iSection1 = new Hashtable();
                        // Hashtable.Clone gives a shallow copy of the section table, which is put
                        // back into iSections before sending.
                        iSection1 = (Hashtable)iSections.Clone();

                        isfromRefresh = true;

                        isfromRefresh = false; //Actually we don't need to refresh anymore
                        // If Send has been disabled since the click began, the hour meters are
                        // reported as locked and nothing is sent.
                        if (!btnSend.Enabled)
                        {
                            StopWaitWindow();
                            MessageBox.Show(MessageResource.Hourmetersettingsarelocked, MessageResource.SetNewMicroHours, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                            this.WindowState = FormWindowState.Normal;
                            return;
                        }

                       
                        StopWaitWindow();

                        iSections = iSection1;
                        
                        this.ShowStatusMessage("Sending Data....");
                        //Only if no validation exception sends the grid values
                        if (!hasError)
                        {
                            // Sends the whole Meters section, whose element Values GetDataGrid has
                            // just updated.
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Meters] as ISection);
                            // A TopMost owner form keeps the completion message above other
                            // windows.
                            MessageBox.Show(new Form { TopMost = true }, MessageResource.SendDataCompleted, MessageResource.SetNewMicroHours, MessageBoxButtons.OK, MessageBoxIcon.Information); this.ShowStatusMessage("Done");
                            this.ShowStatusMessage("Refreshing Data....");
                            // Reloads from the controller so the grid shows what the unit now
                            // holds. Errors during the reload are only logged.
                            RefershData();
                            this.ShowStatusMessage("Connected");
                        }
                        else
                            MessageBox.Show(MessageResource.ValidateErrorMessage, MessageResource.SetNewMicroHours, MessageBoxButtons.OK, MessageBoxIcon.Error);
                       
                    }
                    else
                    {
                        MessageBox.Show(MessageResource.ValidateErrorMessage, MessageResource.SetNewMicroHours, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (TargetInvocationException ex)
            {
                StopWaitWindow();
                HandleDriverException(ex);
            }
            catch (FileNotFoundException ex)
            {
                StopWaitWindow();
                HandleException(ex);
            }
            catch (ConfigurationErrorsException ex)
            {
                StopWaitWindow();
                HandleException(ex);
            }
            catch (ConnectionErrorException ex)
            {
                StopWaitWindow();
                HandleException(ex);
            }
            catch (CommunicationErrorException ex)
            {
                StopWaitWindow();
                HandleException(ex);
            }
            catch (Exception ex)
            {
                StopWaitWindow();
                HandleException(ex.Message);
            }
            finally
            {
                // Reset here so later cell validation runs even if a step above threw.
                isfromRefresh = false;
                StopWaitWindow();
                Cursor.Current = cur;
            }
            AuditHandler.Trace("Exit: SetNewMicroHours_btnSend_Click");
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: btnClose_Click");
               

                // On SUMMIT the user is warned, the unit is restarted from the datalink override,
                // and the datalink flag is cleared. The finally block hands the form to
                // MainForm.CloseForm even if the restart throws.
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                {
                    MessageBox.Show(MessageResource.WarningForStdControllerRestart, MessageResource.SetNewMicroHours, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    StandardMessageType.DLOverrideRestart();
                    Utilities.glblnIsDataLink = false;
                    
                }

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
            finally
            {
                ((MainForm)ParentForm).CloseForm(this);
                AuditHandler.Trace("Exit: btnClose_Click");
            }
        }

        private void SetNewMicroHours_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: SetNewMicroHours_ParentChanged");

                // Parent must be a ToolWindow. Any other parent type throws on this cast, and the
                // catch only logs it.
                ToolWindow parentToolWindow = (ToolWindow)Parent;

                if (parentToolWindow != null)
                {
                    // On each parent change, a Closed handler is attached so the tool window is
                    // disposed once it is closed.
                    parentToolWindow.Closed += new TabbedMdiWindowEventHandler(parentToolWindow_Closed);
                }

                AuditHandler.Trace("Exit: SetNewMicroHours_ParentChanged");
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
                AuditHandler.Trace("Enter: parentToolWindow_Closed");

                e.TabbedMdiWindow.Dispose();

                AuditHandler.Trace("Exit: parentToolWindow_Closed");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Runs before an edited value cell is accepted. It clears the cell's error, marks the
        /// element changed, normalizes hour-meter text, range-checks the value and runs the
        /// element's OnValueChange handler. It never sets e.Cancel, so problems show only as
        /// ErrorText.
        /// </summary>
        private void dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_dgv_CellValidating");
            if (isfromRefresh)
            { return; }
            else
            {
                DataGridView dgv = sender as DataGridView;
                string dgvColumn = dgv.Name + columnValue;
                try
                {
                    // Only the value column of an editable row is checked. Parameter cells and
                    // locked or placeholder rows are skipped.
                    if (e.ColumnIndex == dgv.Columns[dgvColumn].Index && dgv.Rows[e.RowIndex].ReadOnly == false)
                    {
                        DataGridViewCell dgvc = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // The old error is cleared first so a corrected value loses its mark.
                        // PerformMeterValidations may then set a new one.
                        dgvc.ErrorText = string.Empty;

                        if (dgvc is DataGridViewTextBoxCell)
                        {
                            /*
                             * 1. Get the element name from the tag of the cell.
                             * 2. Get the element from the element mapper.
                             * 3. Modify the element value.
                             * 4. Call the function handler
                             */


                            ControlTag tagCell = dgvc.Tag as ControlTag;

                            if (tagCell != null)
                            {

                                // The ControlTag name is the key LoadDataGrid used for this row,
                                // so the lookup finds the element the row shows.
                                ISectionElement element = uiContext.ElementMapper[tagCell.Name];
                                string editValue = dgvc.EditedFormattedValue.ToString();

                                // FieldValueChanged is set when the typed text differs from the
                                // element's stored Value.
                                if (element.Value != editValue)
                                {
                                    element.FieldValueChanged = true;
                                }


                                // These hour-meter names have their text normalized into "xH yM"
                                // form before validation.
                                if (element.Name == "EngineProtectHours" || element.Name == "EngineSleepHours" || element.Name == "TotalStandByHours" || element.Name == "SwitchOnProtectHours"
                                    || element.Name == "SwitchOnSleepHours" || element.Name == "CompressorRunHours" || element.Name == "HighSpeedHours" || element.Name == "SwitchOnStandbyHours"
                                    || element.Name == "SwitchOnStandbyHours")
                                {
                                    if (!editValue.Contains("H") && !editValue.Contains("M"))
                                    {
                                        // A bare number becomes whole hours, so "12" turns into
                                        // "12H 0M". Text that is not a number makes
                                        // Convert.ToInt32 throw, and the catch below reports it.
                                        editValue = Convert.ToInt32(editValue).ToString() + "H" + " 0M";

                                    }
                                    {
                                        // This block runs for every listed name. "5 Hours 30
                                        // Minutes" becomes "5 H 30 M", and text still lacking an M
                                        // gets " 0M" appended.
                                        editValue = editValue.Replace("Hours", "H");
                                        editValue = editValue.Replace("Minutes", "M");
                                        if (!editValue.Contains("M"))
                                            editValue = editValue + " 0M";
                                    }
                                    // The normalized text is written back to the cell, and
                                    // RefreshEdit pushes it into the open editor.
                                    dgvc.Value = editValue;
                                    this.dgvMicroHours.RefreshEdit();
                                }

                                // Acts only on Int32_DLMeters elements and may set ErrorText and
                                // hasError for this cell.
                                PerformMeterValidations(element, editValue, dgvc);


                                //Remove the unit string if any.
                                if (element.Unit != null && editValue.Contains(" " + element.Unit))
                                {
                                    editValue = editValue.Replace(" " + element.Unit, "");
                                }

                                //Call function handler
                                if (element != null)
                                {
                                    // The handler reads the row and element from uiContext, so
                                    // both are set just before the call.
                                    uiContext.Control = dgv.Rows[e.RowIndex];
                                    uiContext.Element = element;
                                    Utilities.ExecuteFunction(Enumerations.EnumFunction.OnValueChange, uiContext);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
            AuditHandler.Trace("Exit: SetNewMicroHours_dgv_CellValidating");
        }

        /// <summary>
        /// Checks an Int32_DLMeters entry. On SUMMIT, the four hour names drop a unit after a
        /// space, or, unless glblnIsRhondaConnected, split into hours and minutes at a colon. The
        /// hours must parse as a whole number within the element's Min/Max, and the minutes must
        /// lie from 0 to 59.
        /// </summary>
        private void PerformMeterValidations(ISectionElement element, string editValue, DataGridViewCell cell)
        {
            if (element.Type == "Int32_DLMeters")
            {
                int intValue = 0;
                float floatVal = 0;
                // Defaults to "00" so an entry without a minutes part passes the minute check.
                string minutes = "00";

                if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                {
                    if (element.Name == "DieselHours" || element.Name == "StandbyHours" || element.Name == "IdleHours" || element.Name == "SwitchOnHours")
                    {
                        // A space is checked before a colon: "120 Hours" keeps "120", while
                        // "120:45" splits into "120" and "45". A separator at position 0 is
                        // ignored because the test is > 0.
                        if (editValue.IndexOf(" ") > 0)
                        {
                            editValue = editValue.Substring(0, editValue.IndexOf(" "));
                        }
                        else if (editValue.IndexOf(":") > 0 && !Utilities.glblnIsRhondaConnected)
                        {
                            minutes = editValue.Substring(editValue.IndexOf(":") + 1);
                            editValue = editValue.Substring(0, editValue.IndexOf(":"));
                        }
                    }
                }


                // Two parses. Text that is a number in Utilities.culture but not an int, such as a
                // decimal, gets the format error. Text that is no number at all errors only if the
                // element's Value differs from the NotApplicable text.
                if (float.TryParse(editValue, NumberStyles.Number, Utilities.culture, out floatVal))
                {
                    if (int.TryParse(editValue, out intValue))
                    {
                        // The range is checked only when both limits are set. int.Parse throws if
                        // a limit is not a whole number.
                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                        {
                            int minValue = int.Parse(element.MinValue);
                            int maxValue = int.Parse(element.MaxValue);
                            ValidateInt32(cell, intValue, minValue, maxValue, element.Unit);
                        }
                    }
                    else
                    {
                        cell.ErrorText = MessageResource.InvalidInputFormat;
                        hasError = true;
                    }
                }
                else if (element.Value != ControlResource.NotApplicable)
                {
                    cell.ErrorText = MessageResource.InvalidInputFormat;
                    hasError = true;
                }
                #region For SMM hour meters
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                {
                    if (element.Name == "DieselHours" || element.Name == "StandbyHours" || element.Name == "IdleHours" || element.Name == "SwitchOnHours")
                    {
                        if (!string.IsNullOrEmpty(minutes))
                        {
                            int intMinute = 0;
                            if (int.TryParse(minutes, out intMinute))
                            {
                                // For example, "120:75" passes the hours check but fails here
                                // because 75 is greater than 59.
                                if (!(intMinute >= 0 && intMinute <= 59))
                                {
                                    cell.ErrorText = "Minutes should be between 0 and 59";
                                    hasError = true;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Marks the cell when value lies outside [minVal, maxVal]; with limits 0 and 100, a value
        /// of 150 sets ErrorText and returns true. It does not set hasError, so the mark is caught
        /// later by ValidateDataGrid's ErrorText scan.
        /// </summary>
        private bool ValidateInt32(DataGridViewCell cell, int value, int minVal, int maxVal, string unit)
        {
            AuditHandler.Trace("Enter: ValidateInt32");
            bool result = false;

            //Validate
            if (value < minVal || value > maxVal)
            {
                // Cells[1] is the value column. When its text is one of the four listed strings,
                // the message shows 1 as the minimum and adds that 0 sets the parameter to Off.
                if (cell.OwningRow.Cells[1].Value != null)
                {
                    if (cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Startup: Start-Stop" || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Startup: Continuous"
                        || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Delay S/S" || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Delay Cont")
                    {
                        minVal = 1;
                        cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit) + "\n" + "(Value 0 sets the parameter to Off)";
                        return true;
                    }
                }
                
                
                cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit);
                result = true;
            }
            AuditHandler.Trace("Exit: ValidateInt32");
            return result;
        }

        /// <summary>
        /// On entering the cell, just strip the unit from the cell value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_dgv_CellEnter");
            DataGridView dgv = sender as DataGridView;
            string dgvColumn = dgv.Name + columnValue;
            try
            {
                if (dgv.Columns[e.ColumnIndex] == dgv.Columns[dgvColumn] && dgv.Rows[e.RowIndex].ReadOnly == false)
                {
                    DataGridViewCell dgvc = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    if (dgvc is DataGridViewTextBoxCell)
                    {
                        ControlTag tagCell = dgvc.Tag as ControlTag;

                        if (tagCell != null)
                        {
                            ISectionElement element = uiContext.ElementMapper[tagCell.Name];

                            //Remove the unit string if any.
                            if (element.Unit != null && element.Name != "SwitchOnHours")
                            {
                                // SwitchOnHours keeps its unit. For other elements " unit" is
                                // removed so the user edits the bare number, and dgv_CellValidated
                                // adds it back for names outside its hour-meter list.
                                dgvc.Value = dgvc.Value.ToString().Replace(" " + element.Unit, "");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            AuditHandler.Trace("Exit: SetNewMicroHours_dgv_CellEnter");
        }


        /// <summary>
        /// On validated add unit string if any.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_dgv_CellValidated");
            DataGridView dgv = sender as DataGridView;
            string dgvColumn = dgv.Name + columnValue;
            try
            {
                // Appends " unit" again unless the text already has it or the element is one of
                // the listed hour meters. On SUMMIT, the four hour names are instead rewritten as
                // "hours:mm".
                if (e.ColumnIndex == dgv.Columns[dgvColumn].Index && dgv.Rows[e.RowIndex].ReadOnly == false)
                {
                    DataGridViewCell dgvc = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    if (dgvc is DataGridViewTextBoxCell)
                    {
                        ControlTag tagCell = dgvc.Tag as ControlTag;

                        if (tagCell != null)
                        {
                            ISectionElement element = uiContext.ElementMapper[tagCell.Name];

                            if (element.Unit != null && !dgvc.EditedFormattedValue.ToString().Contains(" " + element.Unit)  && element.Name != "EngineProtectHours" && element.Name != "TotalEngineHours" && element.Name != "EngineSleepHours" && element.Name != "TotalStandByHours" && element.Name != "SwitchOnProtectHours"
                                    && element.Name != "TotalSwitchOnHours" && element.Name != "SwitchOnSleepHours" && element.Name != "CompressorRunHours"
                                    && element.Name != "HighSpeedHours" && element.Name != "SwitchOnStandbyHours")
                            {
                                { dgvc.Value = dgvc.EditedFormattedValue?.ToString() + " " + element.Unit; }
                            }
                            else if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                            {
                                if (element.Name == "DieselHours" || element.Name == "StandbyHours" || element.Name == "IdleHours" || element.Name == "SwitchOnHours")
                                {
                                    int intMinute = 0;
                                    string editValue = dgvc.EditedFormattedValue.ToString();

                                    if (editValue.IndexOf(":") > 0)
                                    {
                                        string minutes = editValue.Substring(editValue.IndexOf(":") + 1);
                                        if (!string.IsNullOrEmpty(minutes))
                                        {
                                            int.TryParse(minutes, out intMinute);
                                        }
                                        editValue = editValue.Substring(0, editValue.IndexOf(":"));
                                        // "120:5" becomes "120:05". A missing or non-numeric
                                        // minutes part leaves intMinute at 0, so "120:" becomes
                                        // "120:00".
                                        dgvc.Value = string.Format("{0}:{1:00}", editValue, intMinute);
                                    }
                                    else
                                    {
                                        // With no colon, "120" becomes "120:00", except with
                                        // glblnIsRhondaConnected, where the bare hours are kept.
                                        dgvc.Value = Utilities.glblnIsRhondaConnected ? editValue : string.Format("{0}:{1:00}", editValue, intMinute);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            AuditHandler.Trace("Exit: SetNewMicroHours_dgv_CellValidated");
        }
        #endregion

        #region Member Function

        private void LoadSectionValues()
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_LoadSectionValues");

            // The returned section is not needed here because GetSectionValues already stores it
            // in iSections and ElementMapper.
            GetSectionValues(Enumerations.SectionName.Meters);
            

            AuditHandler.Trace("Exit: SetNewMicroHours_LoadSectionValues");
        }

        /// <summary>
        /// With no active controller, it returns whatever section is cached. Otherwise it reads the
        /// section fresh with GetInfo(sectionName, true) and stores it. In both cases the section's
        /// elements are added to ElementMapper.
        /// </summary>
        private ISection GetSectionValues(Enumerations.SectionName sectionName)
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_GetSectionValues");
            ISection iSection = iSections[sectionName] as ISection;

            if (ControllerAdapter.ActiveController != null)
            {
                iSection = ControllerAdapter.ActiveController.GetInfo(sectionName, true);
                
                if (iSection != null)
                {
                    // A non-null read replaces the cached entry, so the Add below does not meet a
                    // key that is already present.
                    if (iSections.ContainsKey(sectionName))
                    {
                        iSections.Remove(sectionName);
                    }
                }

                iSections.Add(sectionName, iSection);
                
            }
            // Runs even without a controller, so the elements of a cached section stay reachable
            // by name.
            AddSectionToElementMapper(iSection);

            AuditHandler.Trace("Exit: SetNewMicroHours_GetSectionValues");
            return iSection;
        }
        /// <summary>
        /// Update the hastable with the recently read value
        /// </summary>
        /// <param name="section"></param>
        private void AddSectionToElementMapper(ISection section)
        {
            if (section != null)
            {
                ISectionElement[] sectionElements = section.GetSectionElements();

                if (sectionElements != null && sectionElements.Length > 0)
                {
                    foreach (ISectionElement sectionElement in sectionElements)
                    {
                        if (uiContext.ElementMapper.ContainsKey(sectionElement.Name))
                        {
                            break;
                        }
                        // Elements are keyed by Name, the same key that ControlTag carries in each
                        // value cell.
                        uiContext.ElementMapper.Add(sectionElement.Name, sectionElement);
                    }
                }
            }
        }
        /// <summary>
        /// Load the data grid view with the recently read values.
        /// </summary>
        private void LoadDataGrid()
        {
            // Cleared before the grid is built. PerformValidations reads this flag to decide
            // whether the four protect/sleep rows lock on APX.
            Utilities.isTimerReachedMax = false;
            LoadDataGrid(this.dgvMicroHours, iSections[Enumerations.SectionName.Meters] as ISection);

            // SUMMIT runs OnValueChange on every tagged row. Other types go through
            // PerformValidations, which also applies the APX row locks.
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
            {
                PerformValidationsForSummitOrRhonda(this.dgvMicroHours);
            }
            else
            {
                PerformValidations(this.dgvMicroHours);
            }
        }
        /// <summary>
        /// Get all the validaton for the data grid
        /// and return true if the validation pass else 
        /// false.
        /// </summary>
        /// <returns>bool</returns>
        private bool ValidateDataGrid()
        {
            AuditHandler.Trace("Enter: SetNewMicroHours_ValidateDataGrid");
            // PerformValidations runs before the scan, so its handler calls and APX row locks are
            // current when ErrorText is checked.
            PerformValidations(this.dgvMicroHours);
            bool result = ValidateDataGrid(this.dgvMicroHours);
            AuditHandler.Trace("Exit: SetNewMicroHours_ValidateDataGrid");
            return result;
        }
        /// <summary>
        /// Validate the data grid
        /// </summary>
        /// <param name="dgv"></param>
        private bool ValidateDataGrid(DataGridView dgv)
        {
            // Returns false at the first value cell with ErrorText and sets hasError. hasError is
            // reset to false for each clean row passed before that, so it ends false when all rows
            // are clean and stays unchanged when the grid has no rows.
            AuditHandler.Trace("Enter: SetNewMicroHours_ValidateDataGrid(DataGridView dgv)");
            bool result = true;

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                string dgvColumn = dgv.Name + columnValue;

                if (!string.IsNullOrEmpty(dgv[dgvColumn, i].ErrorText))
                {
                    result = false;
                    hasError = true;
                    break;
                }
                hasError = false;
            }

            AuditHandler.Trace("Exit: SetNewMicroHours_ValidateDataGrid(DataGridView dgv)");
            return result;
        }

        /// <summary>
        /// Calls OnValueChange once for each row whose value cell has a tag, with that row and its
        /// element in uiContext. Rows without a tag, such as spacers, are skipped. btnSend is added
        /// to ControlMapper only once.
        /// </summary>
        private void PerformValidationsForSummitOrRhonda(DataGridView dgv)
        {
            //run the validation to get the default min max string to disaply in the erro message string dynamically, that to get is from the tag value derived from xml
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                string dgvColumn = dgv.Name + columnValue;
                DataGridViewCell dgvc = dgv[dgvColumn, i];
                if (dgvc.Tag != null)
                {
                    ControlTag tagCell = dgvc.Tag as ControlTag;

                    uiContext.Control = dgv.Rows[i];
                    uiContext.Element = uiContext.ElementMapper[tagCell.Name];

                    //Adding this control in the context, so that it can be used in the validate module 
                    //for enabling or disabling the send button.
                    if (!uiContext.ControlMapper.ContainsKey(btnSend.Name))
                    {
                        uiContext.ControlMapper.Add(btnSend.Name, btnSend);
                    }

                    Utilities.ExecuteFunction(Enumerations.EnumFunction.OnValueChange, uiContext);
                }
            }
        }
        /// <summary>
        /// Locks the parameter column. Hidden tagged rows get an OnValueChange call. On APX, each
        /// visible row's lock is set from its parameter text and isTimerReachedMax, and Send is
        /// enabled.
        /// </summary>
        private void PerformValidations(DataGridView dgv)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                dgv.Columns[0].ReadOnly = true;

                if (!dgv.Rows[i].Visible)
                {
                    string dgvColumn = dgv.Name + columnValue;
                    DataGridViewCell dgvc = dgv[dgvColumn, i];
                    if (dgvc.Tag != null)
                    {
                        ControlTag tagCell = dgvc.Tag as ControlTag;

                        uiContext.Control = dgv.Rows[i];
                        uiContext.Element = uiContext.ElementMapper[tagCell.Name];

                        //Adding this control in the context, so that it can be used in the validate module 
                        //for enabling or disabling the send button.
                        if (!uiContext.ControlMapper.ContainsKey(btnSend.Name))
                        {
                            uiContext.ControlMapper.Add(btnSend.Name, btnSend);
                        }

                        Utilities.ExecuteFunction(Enumerations.EnumFunction.OnValueChange, uiContext);
                    }

                }
                else
                {
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.APX)
                    {
                        if (dgv[0, i].Value != null)
                        {
                            // When the timer has reached its maximum, the four protect/sleep rows
                            // lock and the other named rows stay editable. Otherwise all named
                            // rows start editable, and the totals are locked just below.
                            if (Utilities.isTimerReachedMax == true)
                            {
                                if (dgv[0, i].Value.ToString() == "Engine Protect Hours" || dgv[0, i].Value.ToString() == "Engine Sleep Hours"
                                                || dgv[0, i].Value.ToString() == "Switch On Protect Hours" || dgv[0, i].Value.ToString() == "Switch On Sleep Hours")
                                    dgv.Rows[i].ReadOnly = true;
                                else
                                    dgv.Rows[i].ReadOnly = false;
                            }
                            else
                                dgv.Rows[i].ReadOnly = false;

                            if (dgv[0, i].Value.ToString() == "Total Engine Hours" || dgv[0, i].Value.ToString() == "Total Switch On Hours")
                            {
                                dgv.Rows[i].ReadOnly = true;
                            }
                        }
                        else
                        {
                            // A visible row with no parameter text, such as a spacer, is locked.
                            dgv.Rows[i].ReadOnly = true;
                        }
                        // On APX, any visible row leaves Send enabled, whatever locks were set
                        // above.
                        btnSend.Enabled = true;
                    }
                }

            }
        }
        /// <summary>
        /// This method loads the section into the datagridview
        /// This function also add each element in to the element mapper
        /// </summary> 
        /// <param name="dataGrid"></param>
        /// <param name="section"></param>
        private void LoadDataGrid(DataGridView dataGridView, ISection section)
        {
            // Callers reach this only with a non-null ActiveController, since IsTimerExpired is
            // called on it before any row is built.
            AuditHandler.Trace("Enter: SetNewMicroHours_LoadDataGrid");
            //Check if Timer is expired, if so grid read only true

            if(ControllerAdapter.ActiveController.IsTimerExpired())
                isTimerExpired = true;
            else 
                isTimerExpired = false;


            // Rows are cleared so a reload after Send replaces the rows instead of appending to
            // them.
            dataGridView.Rows.Clear();

            string dgvColumnParameter = dataGridView.Name + columnParameter;
            string dgvColumnValue = dataGridView.Name + columnValue;

            Utilities.glblnIsSetNewMicroGridEditable = true;
            if (section != null)
            {
                ISectionElement[] sectionElements = section.GetSectionElements();
                if (sectionElements != null)
                {
                    foreach (ISectionElement element in sectionElements)
                    {
                        int itemIndex = dataGridView.Rows.Add();

                        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                        // SwitchOnHours is drawn in gray. On SUMMIT it is also made read-only
                        // further down.
                        cellStyle.ForeColor = element.Name == "SwitchOnHours" ? Color.Gray : Color.Black;
                        cellStyle.BackColor = Color.White;
                        dataGridView.Rows[itemIndex].DefaultCellStyle = cellStyle;

                        if (element.Name == "TotalEngineHours" || element.Name == "TotalSwitchOnHours" || element.Name == "TotalStandByHours")
                        {
                            // Visible totals get a bold font and a spacer row after them. The
                            // spacers after the engine and switch-on totals are read-only, but the
                            // one after TotalStandByHours is not.
                            if (element.Visible)
                            { dataGridView.Rows[itemIndex].DefaultCellStyle.Font = new Font("Arial", 9.0f, FontStyle.Bold);
                             int endRow = dataGridView.Rows.Add();
                             if (element.Name != "TotalStandByHours")
                             {
                                 dgvMicroHours.Rows[endRow].ReadOnly=true;
                             }
                            }
                        }

                        if (!element.Enable)
                        {
                            dataGridView.Rows[itemIndex].ReadOnly = true;
                        }

                        //Add the controls to the control mapper so that the can be enabled disabled based on the validate functions.
                        if (!uiContext.ControlMapper.ContainsKey(element.Name))
                        {
                            // Each row is registered under its element name only once, so
                            // validation handlers can lock or unlock it by that name.
                            uiContext.ControlMapper.Add(element.Name, dataGridView.Rows[itemIndex]);                            
                        }

                        //Make the row visible or invisible.
                        dataGridView.Rows[itemIndex].Visible = element.Visible;

                        #region Load Parameter Name
                        DataGridViewTextBoxCell dgvTextParaCell = new DataGridViewTextBoxCell();
                        dgvTextParaCell.Value = element.Text;
                        dataGridView.Rows[itemIndex].Cells[dgvColumnParameter] = dgvTextParaCell;
                        dgvTextParaCell.ReadOnly = true;
                        #endregion

                        #region Load Value
                        DataGridViewTextBoxCell dgvTextCell = new DataGridViewTextBoxCell();
                        if (element.Value != null)
                        {
                            if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                            {
                                // On SUMMIT, typing is capped at 5 characters with
                                // glblnIsRhondaConnected and at 8 otherwise.
                                dgvTextCell.MaxInputLength = Utilities.glblnIsRhondaConnected ? 5 : 8;
                            }

                            string value = element.Value;
                            //Update the element in this table, with the value entered by the users.
                            dgvTextCell.Value = value;

                            //Append units on the cell value.
                            if (element.Unit != null)
                            {
                                // The unit is shown after a single space, as "value unit". This is
                                // the exact form that dgv_CellEnter and GetDataGrid strip off.
                                dgvTextCell.Value = dgvTextCell.Value?.ToString() + " " + element.Unit;
                            }
                        }
                        //Cell's TAG will have the element's name and associated id.
                        dgvTextCell.Tag = new ControlTag(element.Name, element.ElementMap);
                        //add cell into the datagrid
                        dataGridView.Rows[itemIndex].Cells[dgvColumnValue] = dgvTextCell;
                        #endregion

                        // OnShow handlers run once for each element that has any handlers, with
                        // this row in uiContext.
                        ISectionElementFunctionHandler[] functionHandlers = element.GetFunctionHandlers();

                        if (functionHandlers != null && functionHandlers.Length > 0)
                        {
                            uiContext.Element = element;
                            uiContext.Control = dataGridView.Rows[itemIndex];
                            Utilities.ExecuteFunction(Enumerations.EnumFunction.OnShow, uiContext);
                        }

                        // An expired timer locks every element. Otherwise elements start editable,
                        // and only SUMMIT's SwitchOnHours is locked below.
                        if (isTimerExpired)
                        {
                            { element.ReadOnly = true; }
                        }
                        else 
                        { element.ReadOnly = false;}


                        if (!isTimerExpired)//Added for Timer reached Max 'F1'
                        {
                            element.ReadOnly = false;                            
                        }

                        if(MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                        {
                            if (element.Name == "SwitchOnHours")
                            { element.ReadOnly = true; }
                        }

                        // The element's read-only state is applied to the value cell. The
                        // parameter cell is already read-only.
                        if (element.ReadOnly)
                        {
                            dataGridView.Rows[itemIndex].Cells[dgvColumnValue].ReadOnly = true;
                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: SetNewMicroHours_LoadDataGrid");


            // Send is enabled when at least one row's value cell reports itself editable.
            // Otherwise Send is disabled.
            bool enabled = false;
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (!dataGridView.Rows[i].Cells[dgvColumnValue].ReadOnly)
                {
                    enabled = true;
                    break;
                }
            }

            btnSend.Enabled = enabled;
        }
        /// <summary>
        /// Set all the values in section
        /// </summary>
        private void GetDataGrid()
        {
            AuditHandler.Trace("Enter: GetDataGrid");
            GetDataGrid(dgvMicroHours);
            AuditHandler.Trace("Exit: GetDataGrid");
        }
        /// <summary>
        /// Set all the values in the section
        /// </summary>
        /// <param name="dataGridView"></param>
        private void GetDataGrid(DataGridView dataGridView)
        {
            AuditHandler.Trace("Enter: GetDataGrid");
            string dgvColumnParameter = dataGridView.Name + columnParameter;
            string dgvColumnValue = dataGridView.Name + columnValue;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Cells[dgvColumnValue].Tag != null)
                {
                    ControlTag tagCell = row.Cells[dgvColumnValue].Tag as ControlTag;

                    if (uiContext.ElementMapper.ContainsKey(tagCell.Name))
                    {
                        ISectionElement element = uiContext.ElementMapper[tagCell.Name];

                        if (element != null && element.Visible)
                        {
                            // Only text cells holding a value are copied, using
                            // EditedFormattedValue so an edit still open is included. OnSave
                            // handlers run for each visible element even when nothing was copied.
                            if (row.Cells[dgvColumnValue] is DataGridViewTextBoxCell && row.Cells[dgvColumnValue].Value != null)
                            {
                                string value = row.Cells[dgvColumnValue].EditedFormattedValue.ToString();

                                //Remove the unit string if any.
                                if (element.Unit != null)
                                {
                                    // The " unit" suffix added by LoadDataGrid is removed so the
                                    // element keeps the bare value; with Unit "h", "15 h" becomes
                                    // "15".
                                    value = value.Replace(" " + element.Unit, "");
                                }

                                //Assign the value to the section.
                                element.Value = value;
                            }

                            ISectionElementFunctionHandler[] functionHandlers = element.GetFunctionHandlers();

                            if (functionHandlers != null && functionHandlers.Length > 0)
                            {
                                uiContext.Element = element;
                                uiContext.Control = row;
                                Utilities.ExecuteFunction(Enumerations.EnumFunction.OnSave, uiContext);
                            }
                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: GetDataGrid");
        }

        /// <summary>
        /// Issues one datalink read with the table, block and length set below, and returns
        /// DLRead's success flag. The bytes read are not used.
        /// </summary>
        private bool GetDataLinkInfo()
        {
            byte[] Data = new byte[42];
            CMessage StandMeters = new CMessage();
            //Address of the location where the job is stored in the controller flash memory
            StandMeters.table = 0x05;
            StandMeters.block = 0x01;

            StandMeters.messageLength = 42;
            return StandardMessageType.DLRead(StandMeters, out Data);
            
        }

        /// <summary>
        /// Resets and updates data grid respectively.
        /// </summary>
        private void RefershData()
        {
            try
            {
                if (ControllerAdapter.ActiveController != null)
                {
                    // The read follows the same per-type route as Load. Any error here is only
                    // logged, after the send result has already been shown.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                    {
                        GetDLMetersValues();
                    }
                    else
                    {
                        LoadSectionValues();
                    }
                    uiContext.ControlMapper = null;
                    LoadDataGrid();
                }

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }


        #endregion

        #region Override Functions

        /// <summary>
        /// Sets the title, both column headers and both button texts from ControlResource. The
        /// column lookups use the same Name + suffix names as the rest of the form.
        /// </summary>
        public override void Localize()
        {
            this.Text = ControlResource.SetNewMicroHours;
            this.dgvMicroHours.Columns[dgvMicroHours.Name + columnParameter].HeaderText = ControlResource.SetNewMicroHours_dgvMicroHoursParameter_Text;
            this.dgvMicroHours.Columns[dgvMicroHours.Name + columnValue].HeaderText = ControlResource.SetNewMicroHours_dgvMicroHoursValue_Text;
            this.btnSend.Text = ControlResource.SetNewMicroHours_btnSend_Text;
            this.btnClose.Text = ControlResource.SetNewMicroHours_btnClose_Text;
        }
        #endregion

        #region Public Function

        /// <summary>
        /// Resets the active controller outside demo mode and reports any failure through the
        /// handlers. Every path, including each catch, returns true.
        /// </summary>
        public bool ShowSetNewMicroHoursDialog()
        {
            try
            {
                if (Utilities.glblnAppInDemoMode)
                {                    
                    return true;
                }

                ControllerAdapter.setActiveControllerNull();

                if (ControllerAdapter.ActiveController != null)
                {
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.APX)
                    {
                        return true;
                    }
                    else if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                    {
                        return true;

                    }
                }
                return true;

            }

            catch (TargetInvocationException ex)
            {
                AuditHandler.Trace("TargetInvocationException" + ex);
                HandleDriverException(ex);
                return true;
            }
            catch (FileNotFoundException ex)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + ex);
                HandleException(ex);
                return true;
            }
            catch (ConfigurationErrorsException ex)
            {
                AuditHandler.Trace("ConfigurationErrorsException" + ex);
                HandleException(ex);
                return true;
            }
            catch (ConnectionErrorException ex)
            {
                AuditHandler.Trace("ConnectionErrorException" + ex);
                HandleException(ex);
                return true;
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
                return true;
            }
        }

        /// <summary>
        /// Returns false only when a SUMMIT controller is active and the datalink read succeeds. It
        /// returns true in every other case, including a ConfigurationErrorsException, while other
        /// exceptions reach the caller.
        /// </summary>
        public bool CheckIfDataLinkDisconnected()
        {
            try
            {
                if (ControllerAdapter.ActiveController != null)
                {
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                    {
                        if (GetDataLinkInfo())//If no error , the flasg is set in the controller
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (ConfigurationErrorsException ex)
            {
                AuditHandler.Trace("ConfigurationErrorsException" + ex);
                return true;
            }

        }


        #endregion

        #region other functions

        /// <summary>
        /// Mnemonics such as "&amp;Close" and "S&amp;end" fire only while Alt is held, so typing a
        /// letter in a grid cell can't press a button.
        /// </summary>
        protected override bool ProcessDialogChar(char charCode)
        {
            return (ModifierKeys & Keys.Alt) == Keys.Alt && base.ProcessDialogChar(charCode);
        }

        #endregion

        #region Disposer


        /// <summary>
        /// Disposes the designer components when disposing, then lets the base form dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the notes box, grid and buttons are stacked in a one-column table. The
        /// grid's two columns are named dgvMicroHoursParameter and dgvMicroHoursValue, and its
        /// EditMode is EditOnEnter, so entering a cell opens its editor. Send starts disabled,
        /// users cannot add, delete or resize rows, and the three cell events and both button
        /// clicks are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMicroHours = new System.Windows.Forms.TableLayoutPanel();
            this.gbButtons = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.gbNotes = new System.Windows.Forms.GroupBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.pnlGridContainer = new System.Windows.Forms.Panel();
            this.dgvMicroHours = new System.Windows.Forms.DataGridView();
            this.dgvMicroHoursParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMicroHoursValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBaseContainer = new System.Windows.Forms.Panel();
            this.tlpMicroHours.SuspendLayout();
            this.gbButtons.SuspendLayout();
            this.gbNotes.SuspendLayout();
            this.pnlGridContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMicroHours)).BeginInit();
            this.pnlBaseContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMicroHours
            // 
            this.tlpMicroHours.ColumnCount = 1;
            this.tlpMicroHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMicroHours.Controls.Add(this.gbButtons, 0, 2);
            this.tlpMicroHours.Controls.Add(this.gbNotes, 0, 0);
            this.tlpMicroHours.Controls.Add(this.pnlGridContainer, 0, 1);
            this.tlpMicroHours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMicroHours.Location = new System.Drawing.Point(0, 0);
            this.tlpMicroHours.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMicroHours.Name = "tlpMicroHours";
            this.tlpMicroHours.RowCount = 3;
            this.tlpMicroHours.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.1598F));
            this.tlpMicroHours.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 67.33938F));
            this.tlpMicroHours.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.50082F));
            this.tlpMicroHours.Size = new System.Drawing.Size(792, 462);
            this.tlpMicroHours.TabIndex = 7;
            // 
            // gbButtons
            // 
            this.gbButtons.AutoSize = true;
            this.gbButtons.Controls.Add(this.btnClose);
            this.gbButtons.Controls.Add(this.btnSend);
            this.gbButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbButtons.Location = new System.Drawing.Point(0, 413);
            this.gbButtons.Margin = new System.Windows.Forms.Padding(0);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.Padding = new System.Windows.Forms.Padding(0);
            this.gbButtons.Size = new System.Drawing.Size(792, 49);
            this.gbButtons.TabIndex = 11;
            this.gbButtons.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(399, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSend.Enabled = false;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSend.Location = new System.Drawing.Point(318, 9);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 5;
            this.btnSend.Text = "S&end";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // gbNotes
            // 
            this.gbNotes.AutoSize = true;
            this.gbNotes.Controls.Add(this.lblNotes);
            this.gbNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbNotes.Location = new System.Drawing.Point(3, 3);
            this.gbNotes.Name = "gbNotes";
            this.gbNotes.Size = new System.Drawing.Size(786, 96);
            this.gbNotes.TabIndex = 9;
            this.gbNotes.TabStop = false;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotes.Location = new System.Drawing.Point(3, 16);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(0, 13);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlGridContainer
            // 
            this.pnlGridContainer.Controls.Add(this.dgvMicroHours);
            this.pnlGridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridContainer.Location = new System.Drawing.Point(3, 105);
            this.pnlGridContainer.Name = "pnlGridContainer";
            this.pnlGridContainer.Size = new System.Drawing.Size(786, 305);
            this.pnlGridContainer.TabIndex = 13;
            // 
            // dgvMicroHours
            // 
            this.dgvMicroHours.AllowUserToAddRows = false;
            this.dgvMicroHours.AllowUserToDeleteRows = false;
            this.dgvMicroHours.AllowUserToResizeColumns = false;
            this.dgvMicroHours.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMicroHours.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMicroHours.ColumnHeadersHeight = 32;
            this.dgvMicroHours.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMicroHours.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvMicroHoursParameter,
            this.dgvMicroHoursValue});
            this.dgvMicroHours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMicroHours.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMicroHours.Location = new System.Drawing.Point(0, 0);
            this.dgvMicroHours.Name = "dgvMicroHours";
            this.dgvMicroHours.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvMicroHours.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMicroHours.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMicroHours.Size = new System.Drawing.Size(786, 305);
            this.dgvMicroHours.TabIndex = 12;
            this.dgvMicroHours.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvMicroHours.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvMicroHours.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            // 
            // dgvMicroHoursParameter
            // 
            this.dgvMicroHoursParameter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvMicroHoursParameter.HeaderText = "Parameter";
            this.dgvMicroHoursParameter.Name = "dgvMicroHoursParameter";
            this.dgvMicroHoursParameter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvMicroHoursValue
            // 
            this.dgvMicroHoursValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvMicroHoursValue.HeaderText = "Value";
            this.dgvMicroHoursValue.Name = "dgvMicroHoursValue";
            this.dgvMicroHoursValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMicroHoursValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlBaseContainer
            // 
            this.pnlBaseContainer.AutoScroll = true;
            this.pnlBaseContainer.Controls.Add(this.tlpMicroHours);
            this.pnlBaseContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBaseContainer.Location = new System.Drawing.Point(0, 4);
            this.pnlBaseContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBaseContainer.Name = "pnlBaseContainer";
            this.pnlBaseContainer.Size = new System.Drawing.Size(792, 462);
            this.pnlBaseContainer.TabIndex = 12;
            // 
            // SetNewMicroHours
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 466);
            this.Controls.Add(this.pnlBaseContainer);
            this.Name = "SetNewMicroHours";
            this.Text = global::Renritia.Common.LanguageElementResource.GetOtherLanguageText("Set New Micro Hours");
            this.Load += new System.EventHandler(this.SetNewMicroHours_Load);
            this.tlpMicroHours.ResumeLayout(false);
            this.tlpMicroHours.PerformLayout();
            this.gbButtons.ResumeLayout(false);
            this.gbNotes.ResumeLayout(false);
            this.gbNotes.PerformLayout();
            this.pnlGridContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMicroHours)).EndInit();
            this.pnlBaseContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
