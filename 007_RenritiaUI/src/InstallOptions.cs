/*
 * Lets the user install or remove controller options using option files on a single USB drive,
 * talking to the controller through a CAN adapter. On load and after every action, LoadData resets
 * the per-scan counters and starts a background read. In that read, ReadUSB checks the drive,
 * reads the controller's unit data and installed-option flags, and turns each recognised option
 * subfolder into an AvailableOption row with click counts. The completion handler binds those rows
 * to the grid and gives each actionable row a button cell. Single-row clicks and the Install All
 * and Remove All buttons run on the UI thread: they rewrite the controller's option flags, store a
 * 37-byte record in a free option file to use up a click, write the security file back, and
 * rescan. Scan and actions share _unitInfo, the counters, the summaries and the folder map, so
 * every action relies on the last completed scan.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Text;
using System.Windows.Forms;
using Renritia.UI;
using Renritia.CANManager;
using Renritia.Common;
using System.IO;
using CANManager;

namespace Renritia.UI
{
    public partial class InstallOptions : Form
    {
        #region "Members"

        /// <summary>
        /// CAN device resolved once in the constructor. Every CANDriver.GetInstance call in this
        /// form passes it, so all controller reads and writes go through the same adapter.
        /// </summary>
        private Renritia.CANManager.UNICAN.DeviceType _selectedDevice;
        /// <summary>
        /// Controller identity set by ReadUnitInfo during a scan. It stays null before the first
        /// scan, in demo mode, or when the CAN check fails. Action handlers stop while it is null.
        /// Its ControllerSerialNumber is both written into option records and matched against the
        /// records already on the drive.
        /// </summary>
        private UnitInfo _unitInfo;
        /// <summary>
        /// Runs ReadUSB off the UI thread. Its completion event is raised back on the thread that
        /// started it, which is why the completion handler can touch the grid directly. LoadData
        /// starts it only when it is idle.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _loadWorker;
        /// <summary>
        /// True while a single-row or bulk action is running, and FormClosing cancels any close
        /// while it is set. Each action clears it in a finally block, so an exception in the middle
        /// of an action does not leave the form unable to close.
        /// </summary>
        private bool _operationInProgress = false;
        /// <summary>
        /// Number of rows the current scan marked as installable. LoadData resets it, ReadUSB adds
        /// one per Available install row, and the completion handler enables Install All only when
        /// it is above zero.
        /// </summary>
        private int _installCount = 0;
        /// <summary>
        /// Number of rows the current scan marked as removable, counted the same way. It decides
        /// whether Remove All is enabled after the scan.
        /// </summary>
        private int _removeCount = 0;
        /// <summary>
        /// Text shown in the Install All confirmation: one tab-indented line per Available install
        /// row. LoadData creates a new builder before each scan, so a rescan never appends to the
        /// previous list. An empty builder is also the Install All handler's signal that there is
        /// nothing to do.
        /// </summary>
        private StringBuilder _strInstallOptions;
        /// <summary>
        /// Same as the install summary, but for Available removal rows. It is shown in the Remove
        /// All confirmation and guards that handler.
        /// </summary>
        private StringBuilder _strRemoveOptions;
        /// <summary>
        /// Maps each OPTION subfolder name to a map from file name to the 12-byte serial field read
        /// from that file. A scan overwrites the entry of every folder it sees, but the outer map
        /// is not cleared between scans. Actions look up an entry by the option type's name and
        /// skip writing a record when the entry already holds the current controller serial.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> optionsFolderDictionary = new Dictionary<string, Dictionary<string, string>>();

        #endregion

        #region "Initializations"

        /// <summary>
        /// Builds the designer controls first, because Localize and the event handlers use them. It
        /// then wires the scan worker and resolves the CAN device. The scan itself starts from the
        /// Load event, not here.
        /// </summary>
        public InstallOptions()
        {
            InitializeComponent();

            // Cancellation support is switched on, so RunWorkerCompleted checks e.Cancelled. No
            // code in this form calls CancelAsync, so a normal run always reports Cancelled as
            // false.
            _loadWorker = new System.ComponentModel.BackgroundWorker();
            _loadWorker.WorkerSupportsCancellation = true;
            // DoWork runs ReadUSB on a pool thread. For that reason, ReadUSB touches controls only
            // through the Invoke-based Show* helpers and never sets grid or button state itself.
            _loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(loadWorker_DoWork);
            _loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(loadWorker_RunWorkerCompleted);

            // Device chosen from the shared channel setting. Later calls to ReadUnitInfo,
            // ReadOptionsInstalled and the install and uninstall methods reuse this value, so
            // changing the channel while the form is open does not affect this form.
            _selectedDevice = Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel);
        }

        /// <summary>
        /// Localize UI labels
        /// </summary>
        private void Localize()
        {
            // Swaps the designer's fixed texts for resource strings. Load calls it before the
            // first scan, so the user sees localized labels before any scan output appears.
            lblCarrierUSBThumbDrive.Text = Renritia.Common.Resources.ControlResource.InstallOptions_lblCarrierUSBThumbDrive;
            lblWarning.Text = Renritia.Common.Resources.ControlResource.InstallOptions_lblWarning;
            grpAvailableOptions.Text = Renritia.Common.Resources.ControlResource.InstallOptions_grpAvailableOptions;

            // Headers are set by column position, so this relies on the designer order: action,
            // option text, total clicks, remaining clicks. Reordering the designer columns would
            // put the wrong header on each column.
            grdvOptions.Columns[0].HeaderText = Renritia.Common.Resources.ControlResource.InstallOptions_Action;
            grdvOptions.Columns[1].HeaderText = Renritia.Common.Resources.ControlResource.InstallOptions_Option;
            grdvOptions.Columns[2].HeaderText = Renritia.Common.Resources.ControlResource.InstallOptions_TotalClicks;
            grdvOptions.Columns[3].HeaderText = Renritia.Common.Resources.ControlResource.InstallOptions_RemainingClicks;

            // The progress label gets its localized default here. The background scan then
            // overwrites it through ShowProgressMessage as each controller step runs.
            lblProgressStatus.Text = Renritia.Common.Resources.ControlResource.InstallOptions_lblProgressStatus;
            btnInstallAll.Text = Renritia.Common.Resources.ControlResource.InstallOptions_btnInstallAll;
            btnRemoveAll.Text = Renritia.Common.Resources.ControlResource.InstallOptions_btnRemoveAll;
            btnRefresh.Text = Renritia.Common.Resources.ControlResource.InstallOptions_btnRefresh;
            btnClose.Text = Renritia.Common.Resources.ControlResource.InstallOptions_btnClose;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// InstallOptions form load event
        /// </summary>
        private void InstallOptions_Load(object sender, EventArgs e)
        {
            // The form starts in a scanning state. The warning stays hidden until a scan returns
            // rows, and the progress label is shown. The bulk buttons are hidden until a
            // controller model is detected, and Refresh stays disabled until the completion
            // handler's finally block enables it.
            this.lblWarning.Visible = false;
            this.lblProgressStatus.Visible = true;

            btnInstallAll.Visible = false;
            btnRemoveAll.Visible = false;
            btnRefresh.Enabled = false;
            // Clears the designer's placeholder. ShowUSBDriveName fills the label with the drive
            // root once the scan finds exactly one USB drive.
            this.lblUsbName.Text = "";

            // Localize
            Localize();

            // Check for CARRIER usb thumb drive
            LoadData();
        }

        /// <summary>
        /// InstallOptions FormClosing event
        /// </summary>
        private void InstallOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Refuses every close request while an action is running, whether it comes from the
            // Close button, the title bar, or a Close call from a scan path.
            if (_operationInProgress)
            {
                e.Cancel = true;
                ShowMessageBox("Please wait current operation is in progress.");
            }
        }


        /// <summary>
        /// InstallOptions FormClosed event
        /// </summary>
        private void InstallOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches both worker handlers after the form has closed. If the worker finishes
            // later, its completion no longer reaches the grid-building code of a closed form. The
            // worker object itself is left as it is.
            if (_loadWorker != null)
            {
                _loadWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(loadWorker_DoWork);
                _loadWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(loadWorker_RunWorkerCompleted);
            }
        }

        /// <summary>
        /// loader RunWorkerCompleted event
        /// </summary>
        private void loadWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Turns the scan result into UI on the UI thread. A null result means ReadUSB stopped
            // at a reported problem and the form closes. A list closes the form only when it is
            // empty, as after failed security checks or an exception swallowed early in the scan.
            try
            {
                if (!e.Cancelled)
                {
                    if (e.Result != null)
                    {
                        // The red warning becomes visible only once a scan returns something to
                        // act on, since controller and drive writes may follow from here.
                        // ShowWarning goes through Invoke even though this handler already runs on
                        // the UI thread.
                        ShowWarning(true);
                        List<AvailableOption> availableOptions = (List<AvailableOption>)e.Result;

                        // A list with at least one recognised option folder fills the grid.
                        // Unrecognised folder names produce no rows, so a drive holding only
                        // unknown folders ends in the else branch and closes the form.
                        if (availableOptions != null && availableOptions.Count > 0)
                        {
                            LoadOptionsUI(availableOptions);

                            // Install All and Remove All appear only when ReadUnitInfo got a model
                            // back from the controller. Without one, the rows are still listed,
                            // but none of them is Available, so no bulk action is offered.
                            if ((_unitInfo != null) && (_unitInfo.UnitModel != null))  // if Controller is detected
                            {
                                btnInstallAll.Visible = true;
                                btnRemoveAll.Visible = true;
                            }

                            // Enabled only when the scan counted at least one actionable row of
                            // that kind. For example, a scan with two removable rows and no
                            // installable ones gives Install All disabled and Remove All enabled.
                            btnInstallAll.Enabled = _installCount > 0;
                            btnRemoveAll.Enabled = _removeCount > 0;

                            // If app is in demo mode then disable Install/Remove buttons
                            if (Utilities.glblnAppInDemoMode == true)
                            {
                                // In demo mode both buttons are shown but disabled whatever the
                                // controller state. Their click handlers also return at once in
                                // demo mode, so these buttons never act there.
                                btnInstallAll.Enabled = false;
                                btnInstallAll.Visible = true;
                                btnRemoveAll.Enabled = false;
                                btnRemoveAll.Visible = true;
                            }
                        }
                        else
                        {
                            // if there is no detailed info regarding option then close this form
                            this.Close();
                        }
                    }
                    else
                    {
                        // A null result closes the form without showing anything further here. Any
                        // reason for the failure was raised inside ReadUSB through ShowMessageBox
                        // while the worker was running.
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every outcome, including cancellation, closing and exceptions, so the
                // grid and Refresh never stay disabled after a scan. Install All and Remove All
                // are not re-enabled here; their enabled state comes only from the counts above.
                btnRefresh.Enabled = true;
                grdvOptions.Enabled = true;
            }
        }

        /// <summary>
        /// loader DoWork event
        /// </summary>
        private void loadWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread. ReadUSB returns null after a reported failure and a list,
            // possibly empty or partial, otherwise. That value is passed unchanged to the
            // completion handler as e.Result.
            List<AvailableOption> availableOptions = ReadUSB();
            e.Result = availableOptions;
        }

        /// <summary>
        /// Perform Install button click
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            //// If app is in demo mode then disable button operation
            if (Utilities.glblnAppInDemoMode == true)
            { return; }

            //// option file data
            if (_unitInfo == null)
            {
                // Controller data is required because both the option record contents and the
                // already-recorded check use _unitInfo. Without it the handler returns before
                // asking anything or touching the controller.
                ShowMessageBox("Unable to Read Controller data");
                return;
            }

            try
            {
                // The summary built during the last scan also acts as the guard. An empty summary
                // means the scan marked no row as installable, so no confirmation appears and
                // nothing is written.
                if (_strInstallOptions.Length > 0)
                {
                    // The confirmation lists each installable option on its own tab-indented line
                    // under the resource question. Answering No leaves the controller, the drive
                    // and the grid unchanged.
                    if (MessageBox.Show(Renritia.Common.Resources.MessageResource.SureWantToInstallFollowingOptions + ":\n\n" + _strInstallOptions.ToString(), "Install Options", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // disable buttons and progress form
                        EnableButtons(false);
                        // Calls from the UI thread do not change the label, because
                        // ShowProgressMessage updates it only for calls made from another thread.
                        ShowProgressMessage("Please wait while activating Option...");
                        // Set before the controller write starts, so FormClosing refuses to close
                        // while the controller and drive are being written.
                        _operationInProgress = true;

                        // Order matters here: controller flags first, then option records on the
                        // drive to use up clicks, then the security file, then a rescan that
                        // rebuilds the grid and counters. If the controller write fails, no record
                        // is written and no click is used, but the grid is still rescanned.
                        if (InstallAllOptions() == true)
                        {
                            // WriteAllInstallOptionFiles returns false only for null unit data.
                            // The guard at the top already rules that out, so this branch follows
                            // every successful controller write.
                            if (WriteAllInstallOptionFiles(_unitInfo) == true)
                            {
                                // The security file is written back only after the records. The
                                // rescan then reads the drive's new state, so Remaining Clicks
                                // drops by one for each folder that received a record.
                                USBManager.WriteSecurityFileToUSB();
                                LoadData();
                            }
                        }
                        else 
                        {
                            LoadData();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Cleared on every path, including a propagated exception, so the form can be
                // closed afterwards.
                _operationInProgress = false;
            }
        }

        /// <summary>
        /// Perform Remove button click
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            //// If app is in demo mode then disable button operation
            if (Utilities.glblnAppInDemoMode == true)
            { return; }

            //// option file data
            if (_unitInfo == null)
            {
                // Same guard as Install All: the handler returns before any confirmation or
                // controller access when the scan produced no unit data.
                ShowMessageBox("Unable to Read Controller data");
                return;
            }

            try
            {
                // Mirror of Install All, using the removal summary. It acts on the rows whose Text
                // starts with "UNINSTALL" and that the scan marked Available.
                if (_strRemoveOptions.Length > 0)
                {
                    if (MessageBox.Show(Renritia.Common.Resources.MessageResource.SureWantToRemoveFollowingOptions + ":\n\n" + _strRemoveOptions.ToString(), "Remove Options", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // disable buttons and progress form
                        EnableButtons(false);
                        // Uses the same resource progress text as the scan; like every UI-thread
                        // call to ShowProgressMessage, it does not change the label.
                        ShowProgressMessage(Renritia.Common.Resources.MessageResource.WaitActivatingOption);
                        _operationInProgress = true;

                        // Same order as install: controller flags are cleared first, then a record
                        // is written into a free file of each qualifying removal folder, then the
                        // security file, then a rescan. A failed controller write skips straight
                        // to the rescan.
                        if (UninstallAllOptions() == true)
                        {
                            if (WriteAllUninstallOptionFiles(_unitInfo) == true)
                            {
                                USBManager.WriteSecurityFileToUSB();
                                LoadData();
                            }
                        }
                        else
                        {
                            LoadData();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Cleared on every exit so a failed removal does not leave FormClosing refusing to
                // close.
                _operationInProgress = false;
            }
        }

        /// <summary>
        /// Refresh button click
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Disables the grid and all three action buttons before rescanning. The completion
            // handler re-enables the grid and Refresh, and sets Install All and Remove All again
            // from the new counts.
            EnableButtons(false);
            this.lblProgressStatus.Visible = true;
            // Lets the disabled controls and the progress label repaint before LoadData hands the
            // work to the background worker.
            Application.DoEvents();
            LoadData();
        }

        /// <summary>
        /// Close button click
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the close is refused while an action is still running.
            Close();
        }

        /// <summary>
        /// DataGridView CellClick (Option Button click) event
        /// </summary>
        private void grdvOptions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Set when the drive already holds a record for this controller in the option's folder
            // entry. In that case the controller flag is still changed, but no new record is
            // written and no click is used.
            bool isOptionInstalled = false;

            try
            {
                //// If app is in demo mode then disable button operation
                if (Utilities.glblnAppInDemoMode == true)
                { return; }

                // Only clicks in the action column of a data row count. Header clicks arrive with
                // RowIndex -1 and are ignored here.
                if (e.RowIndex < 0 || e.ColumnIndex != grdvOptions.Columns[0].Index)
                {
                    return;
                }

                // Only rows that LoadOptionsUI gave a button cell (the Available rows) act. Text
                // cells in the action column belong to rows that cannot be changed now and are
                // ignored.
                if (grdvOptions.Rows[e.RowIndex].Cells[0] is DataGridViewButtonCell)
                {
                    // The row index maps straight to the bound list, because the grid was bound to
                    // this same list in list order by LoadOptionsUI.
                    AvailableOption availableOption = ((List<AvailableOption>)grdvOptions.DataSource)[e.RowIndex];
                    if (availableOption != null)
                    {
                        // option file data
                        if (_unitInfo == null)
                        {
                            // Without unit data the click stops here, before the grid is disabled,
                            // so the grid stays usable.
                            ShowMessageBox("Unable to Read Controller data");
                            return;
                        }

                        // disable buttons and progress form
                        EnableButtons(false);

                        // Looks up the folder entry whose key equals the option type's name. Then
                        // it checks whether any file's serial field equals this controller's
                        // serial, e.g. entry {a: "X1", b: "X2"} with serial "X2" sets the flag.
                        // The match is exact string equality on the decoded 12 bytes.
                        if (optionsFolderDictionary.ContainsKey(availableOption.Type.ToString()))
                        {
                            if (optionsFolderDictionary[availableOption.Type.ToString()].ContainsValue(_unitInfo.ControllerSerialNumber))
                            {
                                isOptionInstalled = true;
                            }
                        }

                        // Like every UI-thread call to ShowProgressMessage, this does not change
                        // the label.
                        ShowProgressMessage("Please wait ...");
                        // The in-progress flag is set only after the unit-data check passes.
                        _operationInProgress = true;

                        // InstallOption handles both directions: plain types set the controller
                        // flag and u_ types clear it. Either way, the whole flag set is read from
                        // the controller and written back to it.
                        if (InstallOption(availableOption.Type) == true)
                        {
                            // Unlimited folders have no files, so there is nothing to record. Only
                            // the security file is rewritten before the rescan.
                            if (availableOption.Unlimited == true)
                            {
                                USBManager.WriteSecurityFileToUSB();
                                LoadData();
                            }
                            else if (!isOptionInstalled && (WriteOptionFile(_unitInfo, availableOption.File) == true))
                            {
                                // Reached only for a counted option with no record yet for this
                                // controller and a successful record write. That record fills one
                                // free file, so after the rescan Remaining Clicks shows one less,
                                // for example 3 becomes 2.
                                USBManager.WriteSecurityFileToUSB();
                                LoadData();
                            }
                            else
                            {
                                // Either the option was already recorded for this controller or
                                // the record write failed. No security file is written, and the
                                // rescan shows the controller's new flags.
                                LoadData();
                            }

                        }
                        else
                        {
                            // The controller write failed or the CAN check did not pass. A rescan
                            // rebuilds the grid from the controller's actual state and re-enables
                            // the grid and Refresh.
                            LoadData();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Cleared on every path, including the early returns inside the try, so the form
                // can be closed afterwards.
                _operationInProgress = false;
            }
        }

        /// <summary>
        /// DataGridView CellBeginEdit event
        /// </summary>
        private void grdvOptions_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the action column matters here; the other bound columns are ReadOnly in the
            // designer.
            if (e.RowIndex < 0 || e.ColumnIndex != grdvOptions.Columns[0].Index)
            {
                return;
            }

            if (grdvOptions.Rows[e.RowIndex].Cells[0] is DataGridViewTextBoxCell)
            {
                // The action column is not ReadOnly, so its text cells (rows that are not
                // Available) could otherwise enter edit mode. Cancelling keeps them display-only,
                // while button cells go on to the click handler.
                e.Cancel = true;
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Enable Disable buttons
        /// </summary>
        /// <param name="enabled">Enable or Disable Buttons</param>
        private void EnableButtons(bool enabled)
        {
            // Switches the grid and the three working buttons together. Close is left alone so the
            // user can still ask to close; FormClosing decides whether that is allowed.
            grdvOptions.Enabled = enabled;
            btnInstallAll.Enabled = enabled;
            btnRemoveAll.Enabled = enabled;
            btnRefresh.Enabled = enabled;
        }

        /// <summary>
        /// Reset counters and start reading the "CARRIER" usb thumb drive in background
        /// </summary>
        private void LoadData()
        {
            // Counters and summaries are reset here on the UI thread, before ReadUSB adds to them
            // on the worker thread. The completion handler reads them only after the worker has
            // finished.
            _installCount = 0;
            _removeCount = 0;

            _strInstallOptions = new StringBuilder();
            _strRemoveOptions = new StringBuilder();

            //// Call Worker
            if (_loadWorker != null && !_loadWorker.IsBusy)
            {
                _loadWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Load available options
        /// </summary>
        /// <param name="availableOptions">List of available option for install or remove</param>
        private void LoadOptionsUI(List<AvailableOption> availableOptions)
        {
            // Clearing the data source first makes the grid rebuild its rows from the new list.
            // This drops the cells of the previous scan, including button cells that were swapped
            // in last time.
            grdvOptions.DataSource = null;
            // Only designer columns are used. Three of them pick up Text, TotalClicks and
            // RemainingClicks through DataPropertyName. The action column has no property, so
            // every row starts with an empty text cell there.
            grdvOptions.AutoGenerateColumns = false;
            grdvOptions.DataSource = availableOptions;

            // Row i is list item i, because the grid was just bound to this list and the rows come
            // from it in order.
            for (int i = 0; i < availableOptions.Count; i++)
            {
                AvailableOption availableOption = availableOptions[i];
                //// apply only those option which allow to be modified
                if (availableOption.Available == true)
                {
                    DataGridViewRow row = grdvOptions.Rows[i];

                    // Replacing the text cell with a button cell is what makes a row actionable in
                    // CellClick. The type check prevents replacing a cell that is already a
                    // button.
                    if (row.Cells[0] is DataGridViewTextBoxCell)
                    {
                        DataGridViewButtonCell dataGridButtonCell = new DataGridViewButtonCell();
                        dataGridButtonCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        // The button caption comes from the option type: install types get the
                        // install text and u_ types get the remove text.
                        dataGridButtonCell.Value = GetButtonText(availableOption.Type);
                        row.Cells[0] = dataGridButtonCell;
                    }
                }
            }

            // Forces a repaint so the swapped cells appear at once, while the completion handler
            // is still running.
            grdvOptions.Refresh();
        }

        /// <summary>
        /// Get button text according to Available option type
        /// </summary>
        /// <param name="availableOptionType">available option type</param>
        /// <returns>button text</returns>
        private string GetButtonText(OptionType availableOptionType)
        {
            // A type with no case below gets an empty caption, so its button would show no text.
            string text = "";

            // Each pair of cases maps a plain type to the install caption and its u_ counterpart
            // to the remove caption. A new OptionType also has to be handled in ReadUSB,
            // InstallOption and the two bulk methods to become actionable.
            switch (availableOptionType)
            {
                case OptionType.Datatrak:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Datatrak:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Intelliset:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Intelliset:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.HighAmbient:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_HighAmbient:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_4:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_4:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_5:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_5:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_6:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_6:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_7:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_7:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_8:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_8:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_9:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_9:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_10:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_10:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.Option_11:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_Option_11:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.ZeroHourMeter:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_ZeroHourMeter:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
                case OptionType.DataTrakAdvanced:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Install;
                    break;
                case OptionType.u_DataTrakAdvanced:
                    text = Renritia.Common.Resources.ControlResource.InstallOptions_Remove;
                    break;
            }

            return text;
        }

        /// <summary>
        /// Check if CARRIER folder exists
        /// then
        /// Search for OPTION folder
        /// then
        /// Read each option folder and count its option files
        /// then
        /// Build available Option list using option folder names
        /// </summary>
        /// <returns>list of available options, or null</returns>
        private List<AvailableOption> ReadUSB()
        {
            // The list starts empty rather than null. Paths that do not return null, such as
            // failed security checks or an exception swallowed below, still return a list. The
            // completion handler closes the form when that list is empty.
            List<AvailableOption> availableOptions = new List<AvailableOption>();
            try
            {
                //// initialize
                bool valid = false;

                //// get all USB deivce.
                List<DriveInfo> devices = USBManager.GetUSBDevices();
                if (devices != null)
                {
                    // Exactly one USB drive is accepted. Zero drives or several drives get the
                    // resource message and a null result, which closes the form.
                    if (devices.Count == 0 || devices.Count > 1)
                    {
                        // The message box is shown through Invoke from the worker thread, so the
                        // scan waits here until the user dismisses it.
                        ShowMessageBox(Renritia.Common.Resources.MessageResource.ConnectOnlyOneCarrierUSB);
                        return null;
                    }
                }

                // With the count fixed at one, the loop below runs once, for that single drive.
                if (devices.Count == 1)
                {
                    foreach (DriveInfo device in devices)
                    {
                        //// check CARRIER folder exist or not
                        foreach (DirectoryInfo folder in device.RootDirectory.GetDirectories())
                        {
                            // The match ignores case, because the folder name is upper-cased
                            // before it is compared with the upper-case literal. The search stops
                            // at the first match.
                            if (folder.ToString().ToUpper() == "CARRIER")
                            {
                                valid = true;
                                break;
                            }
                        }

                        // The drive root is shown and the working folder set before the folder
                        // check is evaluated. CurrentFolder therefore points at the expected
                        // subfolder even when that subfolder turns out to be missing.
                        ShowUSBDriveName(device.RootDirectory.FullName);
                        // USBManager.CurrentFolder is the shared base path for the security-file
                        // helpers and for the OPTION lookup below. The trailing separator makes
                        // Path.Combine append names beneath it.
                        USBManager.CurrentFolder = Path.Combine(device.RootDirectory.FullName, @"CARRIER\");
                    }

                    if (valid == true)
                    {
                        // read Secure File from USB
                        USBManager.ReadSecurityFilesFromUSB();

                        // All three flags must be true. If any is false, nothing is added and the
                        // empty list that comes back closes the form. The finally block clears all
                        // three, so every scan must validate the drive again.
                        if ((Renritia.CANManager.Utility.secFile1Valid == true) && (Renritia.CANManager.Utility.secFile2Valid == true) && (Renritia.CANManager.Utility.SecureSectionValid == true))
                        {
                            //// search OPTION folder in CARRIER folder
                            DirectoryInfo searchedFolder = new DirectoryInfo(Path.Combine(USBManager.CurrentFolder, @"OPTION\"));
                            // A missing OPTION folder gets a message and a null result.
                            if (searchedFolder.Exists)
                            {
                                OptionsInstalled optionsInstalled = null;
                                bool data = false;

                                // Outside demo mode the controller is read first, and installed
                                // flags are read only if that succeeds. If either read fails, data
                                // stays false, so rows are still listed but none of them becomes
                                // Available.
                                if (Utilities.glblnAppInDemoMode == false) // fetch option from controller
                                {
                                    //// read data from Controller
                                    data = ReadUnitInfo(out _unitInfo);
                                    
                                    if (data == true)
                                    {
                                        data = ReadOptionsInstalled(out optionsInstalled);
                                    }
                                }
                                else
                                {
                                    // Demo mode skips the controller entirely. Data counts as
                                    // read, and the installed flags are those of a freshly created
                                    // OptionsInstalled.
                                    data = true;
                                    optionsInstalled = new OptionsInstalled();
                                }

                                //// get all folders of OPTION
                                DirectoryInfo[] folders = searchedFolder.GetDirectories();

                                // An OPTION folder with no subfolders gets the same message as a
                                // missing one, plus a null result.
                                if (folders.Length == 0)
                                {
                                    ShowMessageBox("No Options available in CARRIER USB thumb drive.");
                                    return null;
                                }

                                //// read each option folder
                                foreach (DirectoryInfo folder in folders)
                                {
                                    // Per-folder values, recomputed for each subfolder. None of
                                    // them carries over between folders.
                                    bool unlimitedFlag = false;
                                    int totalClicks = 0;
                                    int remainingClicks = 0;
                                    // Every file in the folder counts as one click. Non-empty
                                    // files are used clicks and empty files are free ones.
                                    FileInfo[] optionFiles = folder.GetFiles();
                                    int optionFileCount = 0;
                                    string optionFile = "";
                                    bool invalidOptionFile = false;
                                    // Collects, for this folder, each used file's name and the
                                    // serial stored in it. It ends up in optionsFolderDictionary.
                                    Dictionary<string,string> modelIDList = new Dictionary<string,string>();

                                    foreach (FileInfo option in optionFiles)
                                    {
                                       // A non-empty file is a used click. Its serial field is
                                       // recorded so that actions can tell whether this controller
                                       // already has a record in the folder.
                                       if (option.Length > 0)
                                        {
                                            byte [] model_id = new byte[12];
                                            // ReadOptionFile returns null after logging a read
                                            // failure. Such a file adds no serial, but it still
                                            // counts as used, because the increment is outside the
                                            // null check.
                                            byte [] option_file = ReadOptionFile(option);
                                            
                                            if (option_file != null)
                                            {
                                                // Copies bytes 21 to 32, the slot WriteOptionFile
                                                // fills with the controller serial. A non-empty file
                                                // shorter than 33 bytes makes Array.Copy throw; the
                                                // outer catch swallows it, and the scan returns the
                                                // rows built so far.
                                                Array.Copy(option_file, 21, model_id, 0, model_id.Length);
                                                string controllerSerialNumber = Encoding.UTF8.GetString(model_id);
                                                // Keyed by file name, so each file adds one entry.
                                                // The same serial may appear under several file
                                                // names.
                                                modelIDList[option.Name] = controllerSerialNumber;
                                            }
                                            optionFileCount++;
                                        }
                                        else if(!invalidOptionFile)//to prevent setting of optionFile to invalid file
                                        {
                                            // The first empty file found becomes the target for
                                            // this folder's next record. The flag stops later
                                            // empty files from replacing it, so one action writes
                                            // to exactly one file per folder.
                                            optionFile = option.FullName;
                                            invalidOptionFile = true;
                                        }
                                    }

                                    // Stored under the folder name, replacing any entry from an
                                    // earlier scan for the same folder.
                                    optionsFolderDictionary[folder.Name] = modelIDList;
                                    // A folder with no files is unlimited. No record is ever
                                    // written for it, and both of its count columns show
                                    // "Unlimited".
                                    unlimitedFlag = (optionFiles.Length == 0);
                                    totalClicks = optionFiles.Length;
                                    // Worked example: five files, two of them non-empty, give
                                    // total 5 and remaining 3. A folder whose files are all
                                    // non-empty gives remaining 0, and its row can never be
                                    // Available.
                                    remainingClicks = optionFiles.Length - optionFileCount;

                                    AvailableOption availableOption = null;

                                    //// indentify available options
                                    if (folder.Name == "iDATATRK")
                                    {
                                        // Subfolder names are compared exactly and
                                        // case-sensitively, unlike the top folder. An unrecognised
                                        // name adds no row, but it still has its entry in
                                        // optionsFolderDictionary from above.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Datatrak;
                                        availableOption.Text = "INSTALL DATATRAK";
                                        availableOption.Unlimited = unlimitedFlag;
                                        // Unlimited folders show the word instead of a number in
                                        // both count columns. For counted folders the numbers are
                                        // the ones worked out above.
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        // Available requires controller data plus a free click or
                                        // an unlimited folder. For an install row it also requires
                                        // the flag to be off. Every recognised row is added
                                        // whether Available or not, so the grid lists all
                                        // recognised folders.
                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Datatrak))
                                            {
                                                // Each Available install row adds one to the count
                                                // and one line to the install summary.
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        // File is the first empty file, or an empty string when
                                        // there is none. Available counted rows always have a free
                                        // click, so their File is a real path.
                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rDATATRK")
                                    {
                                        // Removal counterpart of the block above: the folder
                                        // counting is the same, but it maps to the u_ type and
                                        // checks the flag the opposite way.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Datatrak;
                                        availableOption.Text = "UNINSTALL DATATRAK";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            // A removal row is Available only when the controller
                                            // reports the flag on. So for any one option, at most
                                            // one of its install and removal rows can be Available
                                            // in a scan.
                                            if ((optionsInstalled != null && optionsInstalled.Datatrak))
                                            {
                                                _removeCount++;
                                                // Each Available removal row adds one to the removal
                                                // count and a line to the removal summary used by
                                                // Remove All.
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iINTELST")
                                    {
                                        // Same pattern for another install folder: its type and
                                        // text are fixed here, and its flag is tested as off.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Intelliset;
                                        availableOption.Text = "INSTALL INTELLISET";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        // Example: remaining 0 in a counted folder leaves this row
                                        // unavailable even when the flag is off, because the
                                        // folder has no free file to hold a record.
                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Intelliset))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rINTELST")
                                    {
                                        // Removal row for the same option as the block above,
                                        // tested against the same controller flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Intelliset;
                                        availableOption.Text = "UNINSTALL INTELLISET";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            // Example: a folder of two empty files gives remaining
                                            // 2. With the flag on and data read, the row becomes
                                            // Available and Remove All is enabled after the scan.
                                            if ((optionsInstalled != null && optionsInstalled.Intelliset))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iHIGHAMB")
                                    {
                                        // Same install pattern. As in every block, the row's File
                                        // is set after the Available test, whatever the test
                                        // decided.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.HighAmbient;
                                        availableOption.Text = "INSTALL HIGH AMBIENT";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            // In demo mode optionsInstalled is a fresh object, so
                                            // this row's availability then depends only on that
                                            // object's default flag value and the click count.
                                            if ((optionsInstalled != null && !optionsInstalled.HighAmbient))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rHIGHAMB")
                                    {
                                        // Removal counterpart, tested with the same flag and the
                                        // same counts for this folder.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_HighAmbient;
                                        availableOption.Text = "UNINSTALL HIGH AMBIENT";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.HighAmbient))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_04")
                                    {
                                        // The numbered blocks from here on follow the same
                                        // pattern, each pairing one folder name with one plain
                                        // type and one flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_4;
                                        availableOption.Text = "INSTALL TEST 4";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            // An install row for a flag that is already on is
                                            // listed but not Available. It shows its counts with
                                            // an empty action cell.
                                            if ((optionsInstalled != null && !optionsInstalled.Test4))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_04")
                                    {
                                        // Removal counterpart for the same numbered flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_4;
                                        availableOption.Text = "UNINSTALL TEST 4";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test4))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_05")
                                    {
                                        // Install block for the next numbered flag, built the same
                                        // way.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_5;
                                        availableOption.Text = "INSTALL TEST 5";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Test5))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_05")
                                    {
                                        // Removal block for that flag. It adds to the removal
                                        // count and summary only when Available.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_5;
                                        availableOption.Text = "UNINSTALL TEST 5";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test5))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_06")
                                    {
                                        // Install block for the next numbered flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_6;
                                        availableOption.Text = "INSTALL TEST 6";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Test6))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_06")
                                    {
                                        // Removal block for that flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_6;
                                        availableOption.Text = "UNINSTALL TEST 6";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test6))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_07")
                                    {
                                        // Install block for the next numbered flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_7;
                                        availableOption.Text = "INSTALL TEST 7";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Test7))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_07")
                                    {
                                        // Removal block for that flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_7;
                                        availableOption.Text = "UNINSTALL TEST 7";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test7))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_08")
                                    {
                                        // Install block for the next numbered flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_8;
                                        availableOption.Text = "INSTALL TEST 8";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Test8))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_08")
                                    {
                                        // Removal block for that flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_8;
                                        availableOption.Text = "UNINSTALL TEST 8";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test8))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_09")
                                    {
                                        // Install block for the next numbered flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_9;
                                        availableOption.Text = "INSTALL TEST 9";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Test9))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_09")
                                    {
                                        // Removal block for that flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_9;
                                        availableOption.Text = "UNINSTALL TEST 9";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test9))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_10")
                                    {
                                        // Install block for the next numbered flag. Its folder
                                        // name ends in a two-digit number, which the comparison
                                        // matches exactly.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_10;
                                        availableOption.Text = "INSTALL TEST 10";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Test10))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_10")
                                    {
                                        // Removal block for that flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_10;
                                        availableOption.Text = "UNINSTALL TEST 10";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test10))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iTEST_11")
                                    {
                                        // Install block for the last numbered flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.Option_11;
                                        availableOption.Text = "INSTALL TEST 11";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.Test11))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rTEST_11")
                                    {
                                        // Removal block for that flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_Option_11;
                                        availableOption.Text = "UNINSTALL TEST 11";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.Test11))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iZEROMTR")
                                    {
                                        // Install block with its own type and flag. Row order in
                                        // the grid follows the order of the folders on disk, not
                                        // the order of these blocks.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.ZeroHourMeter;
                                        availableOption.Text = "INSTALL ZERO HOUR METER";

                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.ZeroHourMeter))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rZEROMTR")
                                    {
                                        // Removal counterpart for that flag.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_ZeroHourMeter;
                                        availableOption.Text = "UNINSTALL ZERO HOUR METER";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.ZeroHourMeter))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "iDTRKADV")
                                    {
                                        // Last install block in the chain. A new option needs a
                                        // block here and matching cases in GetButtonText,
                                        // InstallOption and the bulk methods.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.DataTrakAdvanced;
                                        availableOption.Text = "INSTALL DATATRAK ADVANCED";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && !optionsInstalled.DataTrakAdvanced))
                                            {
                                                _installCount++;
                                                _strInstallOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }

                                    else if (folder.Name == "rDTRKADV")
                                    {
                                        // Last removal block in the chain. Folders not matched by
                                        // any block above add no row.
                                        availableOption = new AvailableOption();
                                        availableOption.Type = OptionType.u_DataTrakAdvanced;
                                        availableOption.Text = "UNINSTALL DATATRAK ADVANCED";
                                        availableOption.Unlimited = unlimitedFlag;
                                        availableOption.TotalClicks = (unlimitedFlag == true) ? "Unlimited" : totalClicks.ToString();
                                        availableOption.RemainingClicks = (unlimitedFlag == true) ? "Unlimited" : remainingClicks.ToString();

                                        if ((data == true) && ((remainingClicks > 0) || (unlimitedFlag == true)))
                                        {
                                            if ((optionsInstalled != null && optionsInstalled.DataTrakAdvanced))
                                            {
                                                _removeCount++;
                                                _strRemoveOptions.Append("\t").Append(availableOption.Text).Append(Environment.NewLine);
                                                availableOption.Available = true;
                                            }
                                        }

                                        availableOption.File = optionFile;
                                        availableOptions.Add(availableOption);
                                    }
                                }
                            }
                            else
                            {
                                // The OPTION folder is absent under the top folder.
                                ShowMessageBox("No Options available in CARRIER USB thumb drive.");
                                return null;
                            }
                        }
                    }
                    else
                    {
                        // The top folder was not found on the only drive. The resource message is
                        // shown and the null result closes the form.
                        ShowMessageBox(Renritia.Common.Resources.MessageResource.CarrierFolderNotPresent);
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
            finally
            {
                // The flags are cleared on every exit, including early returns and swallowed
                // exceptions, so a later scan cannot reuse an earlier drive's validation.
                Renritia.CANManager.Utility.secFile1Valid = false;
                Renritia.CANManager.Utility.secFile2Valid = false;
                Renritia.CANManager.Utility.SecureSectionValid = false;
            }

            // Reached after a full scan, after failed security checks (an empty list), or after a
            // swallowed exception (the list as far as it got).
            return availableOptions;
        }

        /// <summary>
        /// Read Option File
        /// </summary>
        /// <param name="optionFile">file</param>
        /// <returns>byte[]</returns>
        private byte [] ReadOptionFile(FileInfo optionFile)
        {
            // Returns the whole file, or null when opening or reading throws. Errors go to the CAN
            // log, not to the UI.
            byte [] buffer = null;
            try
            {
                using (FileStream fileStream = new FileStream(optionFile.FullName, FileMode.Open, FileAccess.Read))
                {
                   // The buffer is sized to the file's current length, so ReadUSB receives every
                   // byte of the record it later slices.
                   buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, (int)fileStream.Length);
                    fileStream.Close();
                }
            }
            catch(Exception exp)
            {
                CANLogger.WriteLog(exp.ToString());
            }
            return buffer;
        }

        /// <summary>
        /// Read Unit Information from Controller
        /// </summary>
        private bool ReadUnitInfo(out UnitInfo unitData)
        {
            //// initalize
            bool flag = false;
            // Stays null until the driver returns data. A failed CAN check therefore leaves
            // _unitInfo null, and every action handler stops at its null check.
            unitData = null;

            //// get CAN Driver
            CANDriver cANDriver = CANDriver.GetInstance(_selectedDevice);

            //// Pre-requisite: initalize CAN Driver
            if (cANDriver.IsCANInitialized == true)
            {
                // This and the other progress messages in this method show only when it is called
                // from the scan worker. ShowProgressMessage acts only for calls made off the UI
                // thread.
                ShowProgressMessage("Initialize CAN: Success");
            }
            else
            {
                ShowProgressMessage("Warning: Selected CAN adapter is not connected");
                return flag;
            }

            ShowProgressMessage("Reading Unit Info...");
            unitData = cANDriver.ReadUnitInfo();

            // A missing UnitModel is the failure signal. The unit data is still handed back, so
            // _unitInfo may be non-null without a model; the completion handler checks UnitModel
            // before showing the bulk buttons.
            if (unitData.UnitModel != null)
            {
                flag = true;
                ShowProgressMessage("Reading Unit Info Success");
            }
            else
            {
                ShowProgressMessage("Reading Unit Info Fail");
                ShowProgressMessage("Selected CAN adapter is not connected.");
            }

            return flag;
        }

        /// <summary>
        /// Read Installed Option data
        /// </summary>
        private bool ReadOptionsInstalled(out OptionsInstalled options)
        {
            //// initialize
            bool flag = false;
            // Starts as a fresh object, so callers get a non-null value unless the driver read
            // runs and returns null.
            options = new OptionsInstalled();

            try
            {
                //// get CAN Driver
                CANDriver cANDriver = CANDriver.GetInstance(_selectedDevice);

                // When the adapter is not initialized, the fresh object is returned with false and
                // the driver is not asked.
                if (cANDriver.IsCANInitialized == true)
                {
                    ShowProgressMessage("Reading Unit Info");

                    // Depends on _unitInfo from an earlier ReadUnitInfo call, which is why ReadUSB
                    // reads unit info first. The install and uninstall methods call this later
                    // with the same field.
                    if (_unitInfo.UnitModel != null)
                    {
                        // The driver's result replaces the fresh object. A null result reaches the
                        // caller through the out parameter.
                        options = cANDriver.ReadOptionsInstalled();
                        if (options != null)
                        {
                            flag = true;
                            ShowProgressMessage("Ready");
                        }
                        else
                        {
                            ShowMessageBox("Selected CAN adapter is not connected.");
                        }
                    }
                    else
                    {
                        ShowMessageBox("Selected CAN adapter is not connected.");
                        // Closes the form when the controller returned no model.
                        Close();
                    }
                }
                else
                {
                    ShowProgressMessage("Warning: Selected CAN adapter is not connected");
                }
            }
            catch (Exception)
            {
            }

            // True only after a driver read that returned data. Exceptions are swallowed and give
            // false, with options holding whatever it had at the time.
            return flag;
        }

        /// <summary>
        /// show warning label
        /// </summary>
        /// <param name="show">show or hide the warning</param>
        private void ShowWarning(bool show)
        {
            // Always marshals with Invoke. Called from the UI thread, as the completion handler
            // does, Invoke runs the delegate directly.
            this.Invoke((MethodInvoker)(() =>
            {
                lblWarning.Visible = show;
                // DoEvents repaints the label before the caller moves on to binding the grid.
                Application.DoEvents();
            }));
        }

        /// <summary>
        /// wrapper to show progress message
        /// </summary>
        /// <param name="msg">message</param>
        private void ShowProgressMessage(string msg)
        {
            // Updates the label only when called from another thread, such as the scan worker.
            // Calls made on the UI thread leave the label unchanged.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    lblProgressStatus.Text = msg;
                    Application.DoEvents();
                }));
            }
        }

        /// <summary>
        /// wrapper to show message only
        /// </summary>
        /// <param name="msg">message</param>
        private void ShowMessageBox(string msg)
        {
            // Shows the box only for calls made off the UI thread. Invoke blocks the worker until
            // the user dismisses it, so the scan waits at each message.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.DoEvents();
                }));
            }
        }

        /// <summary>
        /// Show USB drive name
        /// </summary>
        /// <param name="driveName">drive name</param>
        private void ShowUSBDriveName(string driveName)
        {
            // Like the other helpers, this acts only off the UI thread. ReadUSB calls it from the
            // worker thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    lblUsbName.Text = driveName;
                    Application.DoEvents();
                }));
            }
        }

        /// <summary>
        /// Get renritia time in seconds from 1 Jan 2009
        /// </summary>
        private byte[] GetRenritiaTime()
        {
            // Seconds from a fixed epoch set in code to local now, cast to Int32 and returned in
            // BitConverter's byte order, little-endian on common Windows hardware. Example:
            // exactly one day after the epoch gives 86400 = 0x00015180, which becomes bytes 80 51
            // 01 00.
            byte[] renritiaTime = new byte[4];
            DateTime renritiaDate = new DateTime(2009, 1, 1, 00, 00, 00);
            TimeSpan diff = DateTime.Now.Subtract(renritiaDate);
            return BitConverter.GetBytes((Int32)diff.TotalSeconds);
        }

        /// <summary>
        /// install specific option/file
        /// </summary>
        /// <param name="option">option</param>
        /// <returns>True or False</returns>
        private bool InstallOption(OptionType option)
        {
            //// initialize
            bool flag = false;

            try
            {
                // Like the other progress texts, this shows only for calls made off the UI thread.
                // The row click handler calls this method on the UI thread.
                ShowProgressMessage("Installing Option...");

                //// get CAN Driver
                CANDriver cANDriver = CANDriver.GetInstance(_selectedDevice);

                //// Pre-requisite: initalize CAN Driver
                if (cANDriver.IsCANInitialized == true)
                {
                    ShowProgressMessage("Initialize CAN: Success");
                }
                else
                {
                    ShowProgressMessage("Warning: Selected CAN adapter is not connected");
                    return flag;
                }

                //// read existing options installed
                OptionsInstalled _optionsInstalled = null;
                // Read-modify-write: the current flags are read, one flag is changed, and the
                // whole set is written back, so every other option keeps its state on the
                // controller.
                ReadOptionsInstalled(out _optionsInstalled);

                // Without a flag object nothing is written and false is returned, which sends the
                // click handler to a plain rescan.
                if (_optionsInstalled != null)
                {
                    // Plain types set their flag and u_ types clear it. A type with no case writes
                    // the flags back unchanged.
                    switch (option)
                    {
                        case OptionType.Datatrak: _optionsInstalled.Datatrak = true; break;
                        case OptionType.u_Datatrak: _optionsInstalled.Datatrak = false; break;
                        case OptionType.Intelliset: _optionsInstalled.Intelliset = true; break;
                        case OptionType.u_Intelliset: _optionsInstalled.Intelliset = false; break;
                        case OptionType.HighAmbient: _optionsInstalled.HighAmbient = true; break;
                        case OptionType.u_HighAmbient: _optionsInstalled.HighAmbient = false; break;
                        case OptionType.Option_4: _optionsInstalled.Test4 = true; break;
                        case OptionType.u_Option_4: _optionsInstalled.Test4 = false; break;
                        case OptionType.Option_5: _optionsInstalled.Test5 = true; break;
                        case OptionType.u_Option_5: _optionsInstalled.Test5 = false; break;
                        case OptionType.Option_6: _optionsInstalled.Test6 = true; break;
                        case OptionType.u_Option_6: _optionsInstalled.Test6 = false; break;
                        case OptionType.Option_7: _optionsInstalled.Test7 = true; break;
                        case OptionType.u_Option_7: _optionsInstalled.Test7 = false; break;
                        case OptionType.Option_8: _optionsInstalled.Test8 = true; break;
                        case OptionType.u_Option_8: _optionsInstalled.Test8 = false; break;
                        case OptionType.Option_9: _optionsInstalled.Test9 = true; break;
                        case OptionType.u_Option_9: _optionsInstalled.Test9 = false; break;
                        case OptionType.Option_10: _optionsInstalled.Test10 = true; break;
                        case OptionType.u_Option_10: _optionsInstalled.Test10 = false; break;
                        case OptionType.Option_11: _optionsInstalled.Test11 = true; break;
                        case OptionType.u_Option_11: _optionsInstalled.Test11 = false; break;
                        case OptionType.ZeroHourMeter: _optionsInstalled.ZeroHourMeter = true; break;
                        case OptionType.u_ZeroHourMeter: _optionsInstalled.ZeroHourMeter = false; break;
                        case OptionType.DataTrakAdvanced: _optionsInstalled.DataTrakAdvanced = true; break;
                        case OptionType.u_DataTrakAdvanced: _optionsInstalled.DataTrakAdvanced = false; break;
                    }

                    // The driver's write result becomes the method's result, and the caller uses
                    // it to decide whether to write an option record.
                    flag = cANDriver.WriteOptionsInstalled(_optionsInstalled);
                    if (flag == true)
                    {
                        ShowProgressMessage("Options Installed Success");
                    }
                    else
                    {
                        ShowProgressMessage("Options not Installed");
                    }
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return flag;
        }

        /// <summary>
        /// write option file into selected USB
        /// </summary>
        /// <param name="unitData">unit info</param>
        /// <param name="optionFile">complete path to option file</param>
        /// <returns>True or False</returns>
        private bool WriteOptionFile(UnitInfo unitData, string optionFile)
        {
            bool flag = false;

            try
            {
                if (unitData != null)
                {
                    ShowProgressMessage("Writing Option File...");

                    // Record layout, 37 bytes: unit serial at 0 (11 bytes), trailer ID at 11 (10),
                    // controller serial at 21 (12). Bytes not filled stay zero; for example, a
                    // 9-character serial leaves bytes 30 to 32 zero.
                    byte[] buffer = new byte[37];
                    byte[] unitSerialNumber = new byte[11];
                    byte[] trailerID = new byte[10];
                    byte[] controllerSerialNumber = new byte[12];
                    byte[] renritiaTime = new byte[4];

                    // Each value is UTF-8 encoded, and the fixed offsets below assume each encoded
                    // value fits its slot. The copies place the bytes without padding or trimming
                    // them.
                    unitSerialNumber = Encoding.UTF8.GetBytes(unitData.UnitSerialNumber);
                    trailerID = Encoding.UTF8.GetBytes(unitData.TrailerID);
                    controllerSerialNumber = Encoding.UTF8.GetBytes(unitData.ControllerSerialNumber);
                    // The 4-byte timestamp from GetRenritiaTime goes into the last field of the
                    // record.
                    renritiaTime = GetRenritiaTime();

                    Array.Copy(unitSerialNumber, buffer, unitSerialNumber.Length);
                    Array.Copy(trailerID, 0, buffer, 11, trailerID.Length);
                    Array.Copy(controllerSerialNumber, 0, buffer, 21, controllerSerialNumber.Length);
                    Array.Copy(renritiaTime, 0, buffer, 33, renritiaTime.Length);

                    // The target is the empty file found by ReadUSB. Writing into it makes it
                    // non-empty, so the next scan counts one more used click and records this
                    // controller's serial for the folder.
                    if (USBManager.WriteFile(optionFile, buffer) == true)
                    {
                        ShowProgressMessage("Writing Option File Success");
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// install all available options
        /// </summary>
        /// <returns>True or False</returns>
        private bool InstallAllOptions()
        {
            //// initialize
            bool flag = false;

            try
            {
                // Same CAN check and read-modify-write as InstallOption, but every Available
                // install row is applied in one controller write.
                ShowProgressMessage("Installing All Options...");

                //// get CAN Driver
                CANDriver cANDriver = CANDriver.GetInstance(_selectedDevice);

                //// Pre-requisite: initalize CAN Driver
                if (cANDriver.IsCANInitialized == true)
                {
                    ShowProgressMessage("Initialize CAN: Success");
                }
                else
                {
                    ShowProgressMessage("Warning: Selected CAN adapter is not connected");
                    return flag;
                }

                //// read existing options installed
                OptionsInstalled _optionsInstalled = null;
                ReadOptionsInstalled(out _optionsInstalled);

                if (_optionsInstalled != null)
                {
                    // Rows come from the list bound at the last scan, so the set of Available rows
                    // is the one the confirmation listed.
                    List<AvailableOption> list = (List<AvailableOption>)grdvOptions.DataSource;
                    foreach (AvailableOption o in list)
                    {
                        // The "INSTALL" prefix test leaves out removal rows, because their text
                        // starts with "UNINSTALL".
                        if (o.Available == true && o.Text.StartsWith("INSTALL"))
                        {
                            switch (o.Type)
                            {
                                case OptionType.Datatrak: _optionsInstalled.Datatrak = true; break;
                                case OptionType.Intelliset: _optionsInstalled.Intelliset = true; break;
                                case OptionType.HighAmbient: _optionsInstalled.HighAmbient = true; break;
                                case OptionType.Option_4: _optionsInstalled.Test4 = true; break;
                                case OptionType.Option_5: _optionsInstalled.Test5 = true; break;
                                case OptionType.Option_6: _optionsInstalled.Test6 = true; break;
                                case OptionType.Option_7: _optionsInstalled.Test7 = true; break;
                                case OptionType.Option_8: _optionsInstalled.Test8 = true; break;
                                case OptionType.Option_9: _optionsInstalled.Test9 = true; break;
                                case OptionType.Option_10: _optionsInstalled.Test10 = true; break;
                                case OptionType.Option_11: _optionsInstalled.Test11 = true; break;
                                case OptionType.ZeroHourMeter: _optionsInstalled.ZeroHourMeter = true; break;
                                case OptionType.DataTrakAdvanced: _optionsInstalled.DataTrakAdvanced = true; break;
                            }
                        }
                    }

                    // The driver's write result becomes the return value, and Install All writes
                    // option records only when it is true.
                    flag = cANDriver.WriteOptionsInstalled(_optionsInstalled);
                    ShowProgressMessage("Options Installed Success");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return flag;
        }

        /// <summary>
        /// write all install this option to controller files into selected USB
        /// </summary>
        /// <param name="unitData">unit info</param>
        /// <returns>True or False</returns>
        private bool WriteAllInstallOptionFiles(UnitInfo unitData)
        {
            bool flag = false;
            try
            {
                if (unitData != null)
                {
                    ShowProgressMessage("Writing Option File...");

                    // Uses the bound grid list, so it sees the File paths and Available marks from
                    // the last scan.
                    List<AvailableOption> list = (List<AvailableOption>)grdvOptions.DataSource;
                    foreach (AvailableOption o in list)
                    {
                        // Unlimited rows get no record, matching the single-row path.
                        if (!o.Unlimited)
                        {
                            // Skips an option whose folder entry already holds this controller's
                            // serial, the same check the row click performs.
                            if (optionsFolderDictionary.ContainsKey(o.Type.ToString()))
                            {
                                if (optionsFolderDictionary[o.Type.ToString()].ContainsValue(_unitInfo.ControllerSerialNumber))
                                {
                                    continue;
                                }
                            }
                            if (o.Available == true && o.Text.StartsWith("INSTALL"))
                            {
                                // Writes one record into that row's first free file. Each
                                // qualifying folder uses up one click.
                                WriteOptionFile(unitData, o.File);
                            }
                        }                        
                    }
                    ShowProgressMessage("Writing Option File Success");
                    // Reports success once the loop has run for non-null unit data.
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// uninstall removable option
        /// </summary>
        /// <returns>True or False</returns>
        private bool UninstallAllOptions()
        {
            //// initialize
            bool flag = false;

            try
            {
                // Same CAN check and read-modify-write as the install variant, clearing flags for
                // Available removal rows.
                ShowProgressMessage("Removing All Options...");

                //// get CAN Driver
                CANDriver cANDriver = CANDriver.GetInstance(_selectedDevice);

                //// Pre-requisite: initalize CAN Driver
                if (cANDriver.IsCANInitialized == true)
                {
                    ShowProgressMessage("Initialize CAN: Success");
                }
                else
                {
                    ShowProgressMessage("Warning: Selected CAN adapter is not connected");
                    return flag;
                }

                //// read existing options installed
                OptionsInstalled _optionsInstalled = null;
                ReadOptionsInstalled(out _optionsInstalled);

                if (_optionsInstalled != null)
                {
                    List<AvailableOption> list = (List<AvailableOption>)grdvOptions.DataSource;
                    foreach (AvailableOption o in list)
                    {
                        // Removal rows are chosen by their text prefix, so install rows never
                        // clear a flag here.
                        if (o.Available == true && o.Text.StartsWith("UNINSTALL"))
                        {
                            switch (o.Type)
                            {
                                case OptionType.u_Datatrak: _optionsInstalled.Datatrak = false; break;
                                case OptionType.u_Intelliset: _optionsInstalled.Intelliset = false; break;
                                case OptionType.u_HighAmbient: _optionsInstalled.HighAmbient = false; break;
                                case OptionType.u_Option_4: _optionsInstalled.Test4 = false; break;
                                case OptionType.u_Option_5: _optionsInstalled.Test5 = false; break;
                                case OptionType.u_Option_6: _optionsInstalled.Test6 = false; break;
                                case OptionType.u_Option_7: _optionsInstalled.Test7 = false; break;
                                case OptionType.u_Option_8: _optionsInstalled.Test8 = false; break;
                                case OptionType.u_Option_9: _optionsInstalled.Test9 = false; break;
                                case OptionType.u_Option_10: _optionsInstalled.Test10 = false; break;
                                case OptionType.u_Option_11: _optionsInstalled.Test11 = false; break;
                                case OptionType.u_ZeroHourMeter: _optionsInstalled.ZeroHourMeter = false; break;
                                case OptionType.u_DataTrakAdvanced: _optionsInstalled.DataTrakAdvanced = false; break;
                            }
                        }
                    }

                    // The driver's write result decides whether Remove All goes on to write option
                    // records.
                    flag = cANDriver.WriteOptionsInstalled(_optionsInstalled);
                    ShowProgressMessage("Options Remove Success");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return flag;
        }

        /// <summary>
        /// uninstall all available options remove option files from controller
        /// </summary>
        /// <param name="unitData">unit info</param>
        /// <returns>True or False</returns>
        private bool WriteAllUninstallOptionFiles(UnitInfo unitData)
        {
            bool flag = false;
            // Mirror of the install variant for "UNINSTALL" rows. It has no try block, so any
            // exception reaches the Remove All handler directly.
            if (unitData != null)
            {
                ShowProgressMessage("Writing Option File...");

                List<AvailableOption> list = (List<AvailableOption>)grdvOptions.DataSource;
                foreach (AvailableOption o in list)
                {
                    if (!o.Unlimited)
                    {
                        // The same already-recorded check as the install path. An option whose
                        // folder already holds this controller's serial gets no second record.
                        if (optionsFolderDictionary.ContainsKey(o.Type.ToString()))
                        {
                            if (optionsFolderDictionary[o.Type.ToString()].ContainsValue(_unitInfo.ControllerSerialNumber))
                            {
                                continue;
                            }
                        }
                        if (o.Available == true && o.Text.StartsWith("UNINSTALL"))
                        {
                            // One record per qualifying removal row, written into the first free
                            // file that ReadUSB found for that folder.
                            WriteOptionFile(unitData, o.File);
                        }
                    }                    
                }
                ShowProgressMessage("Writing Option File Success");
                flag = true;
            }
            return flag;
        }

        #endregion
    }
}
