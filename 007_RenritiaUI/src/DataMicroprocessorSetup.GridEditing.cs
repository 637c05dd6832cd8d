/*
 * Handles the setup form's configuration-source radio button, its data grid edit events, the
 * settings-file text box, and loading microprocessor info from the active controller. When a grid
 * shows an editing control, dgv_EditingControlShowing attaches the key handlers to text boxes and
 * the selection handler to combo boxes, so later keystrokes and selections reach
 * GridEdited_KeyDown, GridEdited_KeyPress and editingComboBox_SelectedIndexChanged. KeyDown sets
 * bDoValidation for each key, and KeyPress reads it, so the two must run in that order for the
 * maintenance hour meter dialogs to open. The handlers report edits through static flags on the
 * class, such as IsDataGridEdited and the per-grid bIs...Changed flags.
 */
#region Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;
using Microsoft.VisualBasic.Devices;
using System.Security;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Common.Enumerations;
using Renritia.ControlLibrary;
using Renritia.DataAccess;
using Renritia.DataLink;
using MessageResource = Renritia.Common.Resources.MessageResource;

#endregion Directives
namespace Renritia.UI
{
    /// <summary>Setup Screen</summary>
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Event Handlers

        /// <summary>
        /// Default configuration rb checked changed event handler
        /// </summary>
        /// <param name="sender">Object containing event information</param>
        /// <param name="e">System.EventArgs Object</param>
        private void rbDefaultConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            // Reset on every call, even when one of the guards below returns at once.
            isREMOVEMOISTURE = false;
            // Records whether the controller was active in Setup mode before the Intelliset load,
            // so the real availability can be restored after the flag is lowered for that load.
            bool isControllerActiveIntelisetLoad = false;
            Cursor previousCursor = Cursor.Current;

            // Both guards return before the wait cursor is set and before the try block, so no
            // controls change and ReLoadDisplayAllDataRecorder at the end of the method is not
            // called.
            if (UIManager.FromEditFileBtnClick)
            {
                return;
            }

            if (!this.isChecked)
            {
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The card and previous-configuration buttons are disabled while loading so the
                // user cannot switch source mid-load; the finally block enables them again when
                // they are visible.
                this.ResetCustOpModeValues();

                if (this.rbCardConfiguration.Visible)
                {
                    this.rbCardConfiguration.Enabled = false;
                }

                if (this.rbPreviousConfiguration.Visible)
                {
                    this.rbPreviousConfiguration.Enabled = false;
                }

                this.blnIsElementsSorted = false;

                // Saves the current tab state before any load replaces the grid contents;
                // SetTabInfo in the finally block restores it after the load, whether or not the
                // load succeeded.
                this.SavePrevTabInfo();
                // When the previous-configuration option is chosen and a file name is present, the
                // cached settings adapter is dropped.
                if (!this.rbCardConfiguration.Checked && this.rbPreviousConfiguration.Checked && this.txtSettingsFileName.Text != string.Empty)
                {
                    this.settingsAdapter = null;
                }

                // The file name box and browse button are usable only when the
                // previous-configuration option is checked; the box is also read-only whenever it
                // is disabled.
                this.txtSettingsFileName.Enabled = this.btnBrowseSettingsFile.Enabled = this.rbPreviousConfiguration.Checked;
                this.txtSettingsFileName.ReadOnly = !this.txtSettingsFileName.Enabled;

                if (this.rbDefaultConfiguration.Checked)
                {
                    // In Setup mode outside demo mode, availability is lowered for the duration of
                    // IntellisetsLoad and remembered in isControllerActiveIntelisetLoad.
                    if (this.SetupModes == EnumSetupModes.Setup && !Utilities.glblnAppInDemoMode)
                    {
                        if (this.SetupModes == EnumSetupModes.Setup && ControllerAdapter.ActiveController != null)
                        {
                            isControllerActiveIntelisetLoad = true;
                        }

                        this.isActiveControllerAvailable = false; //false because intelliset should not be loaded if controller becomes inactive at connect time.
                    }

                    // Clearing intellisetLoaded and flagging default settings before
                    // IntellisetsLoad makes that call load the default configuration rather than a
                    // previously named Intelliset.
                    this.intellisetLoaded = string.Empty;
                    Utilities.glblnIsDefaultSettings = true;
                    Utilities.glblnRangeProtectLoaded = false;
                    this.IntellisetsLoad();

                    // Only the branch that lowered the flag restores it, and the restored value is
                    // also copied to the global Utilities.glIsControllerAvailable.
                    if (isControllerActiveIntelisetLoad == true)
                    {
                        this.isActiveControllerAvailable = true; //revert the flag to true if modified to false.
                        Utilities.glIsControllerAvailable = this.isActiveControllerAvailable;
                    }
                }
                else
                {
                    // A missing file returns from inside the try block: the finally block still
                    // restores the cursor and re-enables controls, but
                    // ReLoadDisplayAllDataRecorder after it is skipped.
                    string strFileName = this.txtSettingsFileName.Text.Trim();
                    if (!System.IO.File.Exists(strFileName))
                    {
                        return;
                    }

                    this.SettingsManager.FileName = strFileName;
                    this.LoadSettings();

                    Utilities.glblnIsDefaultSettings = false;
                }
                // Reached only when one of the two load paths finished without returning early or
                // throwing.
                Intelliset.strCopy = null;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                // Runs on every exit from the try block, including the missing-file return and
                // exceptions, so the cursor, progress display and tab info are always restored.
                this.Cursor = previousCursor;
                this.ProgressComplete();

                this.SetTabInfo();

                if (this.rbCardConfiguration.Visible)
                {
                    this.rbCardConfiguration.Enabled = true;
                }

                if (this.rbPreviousConfiguration.Visible)
                {
                    this.rbPreviousConfiguration.Enabled = true;
                }

                // For the default configuration the remembered pre-load value decides, because the
                // field was lowered during the load; for a settings file the field itself decides.
                bool isActiveControllerAvailable = false;
                if (this.rbDefaultConfiguration.Checked)
                {
                    isActiveControllerAvailable = isControllerActiveIntelisetLoad;
                }
                else
                {
                    isActiveControllerAvailable = this.isActiveControllerAvailable;
                }

                // With an active controller the controller type, location and model selectors are
                // locked and Send is enabled; otherwise Send is disabled, and the selectors are
                // unlocked unless the previous-configuration option is checked.
                if (isActiveControllerAvailable == true)
                {
                    this.cbControllerType.Enabled = this.cbLocations.Enabled = this.cbModelFamily.Enabled = this.cbModelNumber.Enabled = false;
                    this.btnSend.Enabled = true;
                }
                else
                {
                    if (!this.rbPreviousConfiguration.Checked)
                    {
                        this.rbDefaultConfiguration.Enabled = this.cbModelFamily.Enabled = this.cbModelNumber.Enabled = true;

                        this.cbLocations.Enabled = true;
                        this.cbModelFamily.Enabled = true;
                    }
                    this.btnSend.Enabled = false;
                }

                // Publishes the final radio button state to the shared Members holder after all
                // enabling logic has run.
                Members.isDefaultConfigChecked = this.rbDefaultConfiguration.Checked;

            }

            // Runs only when the method is not left early by a guard or by the missing-file
            // return.
            ReLoadDisplayAllDataRecorder();
        }

        /// <summary>
        /// Event handler for a data grid's current cell dirty state changed event
        /// </summary>
        /// <param name="sender">Object containing event information</param>
        /// <param name="e">System.EventArgs Object</param>
        private void dgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to DataGridView instances.
            DataGridView grid = sender as DataGridView;
            // A check box cell otherwise keeps its new value uncommitted until the cell loses
            // focus; committing here makes the toggle take effect immediately.
            if (grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            // Change tracking is done only in Setup mode; each grid name maps to one static flag,
            // and the event, sensor and interval grids all share the data recorder flag.
            if (this.SetupModes == EnumSetupModes.Setup)
            {
                switch (grid.Name)
                {
                    case "dgvConfiguration":
                        DataMicroprocessorSetup.bIsConfigurationChanged = true;
                        // A change to the row whose element column reads "Product Shield Fresh" in
                        // the configuration grid also marks the functional section as changed.
                        if ((grid.CurrentRow.Cells["dgvConfigurationElement"].Value.ToString() == "Product Shield Fresh"))
                            DataMicroprocessorSetup.bIsFunctionalChanged = true;
                        break;
                    case "dgvFunctional":
                        DataMicroprocessorSetup.bIsFunctionalChanged = true;
                        break;
                    case "dgvMeters":
                        DataMicroprocessorSetup.bIsMetersChanged = true;
                        break;
                    case "dgvCustomMessages":
                        DataMicroprocessorSetup.bIsCustomMessagesChanged = true;
                        break;
                    case "dgvEvents":
                    case "dgvSensors":
                    case "dgvIntervals":
                    case "dgvEventsAndIntervals":
                        DataMicroprocessorSetup.bIsDataRecorderChanged = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Event handler for a data grid's editing control showing event
        /// </summary>
        /// <param name="sender">Object containing event information</param>
        /// <param name="e">System.Windows.Forms.DataGridViewEditingControlShowingEventArgs Object</param>
        private void dgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid hands out a hosted editing control each time a cell enters edit mode, so
            // handlers are attached here rather than at form load.
            DataGridView gridView = sender as DataGridView;
            if (gridView != null)
            {

                // For Custom Text Box
                if (gridView.CurrentCell is DataGridViewTextBoxCell)
                {
                    // The text box gets the form's temporary context menu and is kept in
                    // ctlDataGridTextBox so GridEdited_KeyPress can check its length against
                    // MaxLength.
                    TextBox tb = e.Control as TextBox;
                    tb.ContextMenuStrip = this.tempContextMenuStrip;
                    this.ctlDataGridTextBox = e.Control as TextBox;

                    // Re-arming isMessageDisplayed each time editing starts lets the too-long
                    // message in GridEdited_KeyPress be shown again for the new edit.
                    this.isMessageDisplayed = true;
                    tb.KeyPress += new KeyPressEventHandler(this.GridEdited_KeyPress);
                    tb.KeyDown += new KeyEventHandler(this.GridEdited_KeyDown);
                }

                // For Drop Down List Box
                if (gridView.CurrentCell is DataGridViewComboBoxCell)
                {
                    ComboBox cbControl = (ComboBox)e.Control;

                    // Gives the combo box the current row's default background so the editor
                    // matches the row's colouring.
                    if (!e.CellStyle.BackColor.Equals(gridView.CurrentRow.DefaultCellStyle.BackColor))
                    {
                        e.CellStyle.BackColor = gridView.CurrentRow.DefaultCellStyle.BackColor;
                    }
                    // Removing before adding keeps exactly one subscription even when the same
                    // combo box editing control is shown again for another cell.
                    cbControl.SelectedIndexChanged -= new EventHandler(this.editingComboBox_SelectedIndexChanged);
                    cbControl.SelectedIndexChanged += new EventHandler(this.editingComboBox_SelectedIndexChanged);
                }
            }
        }

        /// <summary>
        /// Event handler for grid edited key down
        /// </summary>
        /// <param name="sender">Object containing event information</param>
        /// <param name="e">System.Windows.Forms.KeyEventArgs Object</param>
        private void GridEdited_KeyDown(object sender, KeyEventArgs e)
        {
            // The cell is found by row index in the column whose name is the grid name plus
            // columnValue, so every grid must have a column named that way.
            if (sender is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl textBoxEditingControl = sender as DataGridViewTextBoxEditingControl;
                DataGridView dataGridView = textBoxEditingControl.EditingControlDataGridView;
                string sColumnName = dataGridView.Name + this.columnValue;
                int rowIndex = textBoxEditingControl.EditingControlRowIndex;
                DataGridViewCell currentCell = dataGridView[sColumnName, rowIndex];
                // Set on every key down so that the following KeyPress event may open the
                // maintenance hour meter dialog; KeyPress clears it once the dialog has been
                // handled.
                this.bDoValidation = true;

                // A custom text cell that is checked rejects all typing, since the key press is
                // suppressed before it reaches the text box.
                if (currentCell is CustomDataGridViewTextBoxCell && (currentCell as CustomDataGridViewTextBoxCell).Checked)
                {
                    e.SuppressKeyPress = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Event handler for grid edited char
        /// </summary>
        /// <param name="sender">Object containing event information</param>
        /// <param name="e">System.Windows.Forms.KeyPressEventArgs Object</param>
        private void GridEdited_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (sender is DataGridViewTextBoxEditingControl)
                {
                    // Only printable ASCII (32 to 126) and backspace (8) pass; any other character
                    // is marked handled and dropped before the cell lookup.
                    if ((e.KeyChar < 32) || (e.KeyChar > 126))
                    {
                        if (e.KeyChar != 8)
                        {
                            e.Handled = true;
                            return;
                        }
                    }

                    DataGridViewTextBoxEditingControl textBoxEditingControl = sender as DataGridViewTextBoxEditingControl;
                    DataGridView dataGridView = textBoxEditingControl.EditingControlDataGridView;
                    string sColumnName = dataGridView.Name + this.columnValue;
                    int rowIndex = textBoxEditingControl.EditingControlRowIndex;
                    DataGridViewCell currentCell = dataGridView[sColumnName, rowIndex];
                    // The cell's Tag is expected to be a ControlTag whose Name identifies the
                    // element behind the row.
                    ControlTag cTag = currentCell.Tag as ControlTag;

                    string originalValue = string.Empty;
                    if (currentCell.Value != null)
                    {
                        originalValue = currentCell.Value.ToString();
                    }

                    // Typing into the first maintenance hour meter cell opens a dialog instead of
                    // inserting the key; the typed character is never placed in the cell because
                    // e.Handled is set on every exit from this block.
                    if ((cTag.Name == "MaintenanceHourMeter1") && (this.bDoValidation))
                    {
                        MaintenanceHourMeter1 formMH1 = new MaintenanceHourMeter1();

                        if ((MessageAdapter.m_enum_MessageType == enum_MessageType.SETMESSAGE) && (ControllerAdapter.ActiveController != null))
                        {
                            // With an active controller and the SETMESSAGE message type, the
                            // dialog's input is limited to 5 characters.
                            formMH1.MaxLength = 5;
                        }

                        // Cancelling restores the value the cell held before the key press and
                        // clears bDoValidation.
                        if (formMH1.ShowDialog() == DialogResult.Cancel)
                        {
                            textBoxEditingControl.Text = originalValue;
                            e.Handled = true;
                            this.bDoValidation = false;
                            this.Focus();
                            return;
                        }

                        textBoxEditingControl.Text = "";

                        SectionElement elemSetRunHrs = new SectionElement();
                        MicroprocessorMonitor mm = new MicroprocessorMonitor();
                        mm.currActiveModelName = "Standard 32";

                        // The operational mode is read from the same column in the row just above,
                        // so this row must not be the grid's first row.
                        string mh1_OperationalMode = dataGridView[sColumnName, rowIndex - 1].Value.ToString();
                        int iSetRunHrs = 0;

                        // For "Not Active" the dialog text is used as entered, except with an
                        // active controller and SETMESSAGE type, where the cell is set to "0".
                        if (mh1_OperationalMode == "Not Active")
                        {
                            textBoxEditingControl.Text = MaintenanceHourMeter1.MH1Text;
                            if ((MessageAdapter.m_enum_MessageType == enum_MessageType.SETMESSAGE) && (ControllerAdapter.ActiveController != null))
                            {
                                textBoxEditingControl.Text = "0";
                            }
                        }
                        else if (mh1_OperationalMode == "Diesel")
                        {
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "DieselHours");
                            // A colon at index 0 is left in place because the test requires an
                            // index above 0; otherwise everything from the first colon on is
                            // dropped, so "1234:30" becomes "1234".
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            // The controller's hours plus the dialog value are rounded down to a
                            // multiple of 10: 1234 plus 57 gives 1291, and 1291 minus (1291 % 10 =
                            // 1) leaves 1290.
                            iSetRunHrs = Convert.ToInt32(elemSetRunHrs.Value) + Convert.ToInt32(MaintenanceHourMeter1.MH1Text);
                            iSetRunHrs = iSetRunHrs - (iSetRunHrs % 10);
                            textBoxEditingControl.Text = Convert.ToString(iSetRunHrs);
                        }
                        else if (mh1_OperationalMode == "Standby")
                        {
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "StandbyHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            iSetRunHrs = Convert.ToInt32(elemSetRunHrs.Value) + Convert.ToInt32(MaintenanceHourMeter1.MH1Text);
                            iSetRunHrs = iSetRunHrs - (iSetRunHrs % 10);
                            textBoxEditingControl.Text = Convert.ToString(iSetRunHrs);
                        }
                        else if (mh1_OperationalMode == "Switch On")
                        {
                            // get diesel hours
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "DieselHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            int iDieslHrs = Convert.ToInt32(elemSetRunHrs.Value);

                            // get standby hours
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "StandbyHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            int iStandbyhrs = Convert.ToInt32(elemSetRunHrs.Value);

                            // get idle hours
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.FUNCTIONAL, "IdleHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            int iIdlelehrs = Convert.ToInt32(elemSetRunHrs.Value);

                            // For example, 100 diesel, 200 standby, 30 idle and 25 entered give
                            // 355, which rounds down to 350.
                            iSetRunHrs = iDieslHrs + iStandbyhrs + iIdlelehrs + Convert.ToInt32(MaintenanceHourMeter1.MH1Text);
                            iSetRunHrs = iSetRunHrs - (iSetRunHrs % 10);
                            textBoxEditingControl.Text = Convert.ToString(iSetRunHrs);
                        }

                        // Any mode other than the four listed leaves the cell text empty, as
                        // cleared above, yet the grid is still marked as edited.
                        DataMicroprocessorSetup.IsDataGridEdited = true;
                        if ((this.SetupModes == EnumSetupModes.IntellisetCreate) && (DataMicroprocessorSetup.IsIntellisetGridEdited == true))
                        {
                            DataMicroprocessorSetup.IsIntellisetGridEdited = true;
                        }

                        // Clearing bDoValidation, marking the key handled and moving focus to the
                        // form ends editing of the cell with the computed text in place.
                        this.bDoValidation = false;
                        e.Handled = true;
                        this.Focus();
                        return;
                    }

                    // Same flow as the first hour meter, using the second dialog and MH2Text;
                    // unlike the first block, the editing text is not cleared before the mode is
                    // examined.
                    if ((cTag.Name == "MaintenanceHourMeter2") && (this.bDoValidation))
                    {
                        MaintenanceHourMeter2 formMH2 = new MaintenanceHourMeter2();

                        if ((MessageAdapter.m_enum_MessageType == enum_MessageType.SETMESSAGE) && (ControllerAdapter.ActiveController != null))
                        {
                            formMH2.MaxLength = 5;
                        }

                        if (formMH2.ShowDialog() == DialogResult.Cancel)
                        {
                            textBoxEditingControl.Text = originalValue;
                            e.Handled = true;
                            this.bDoValidation = false;
                            this.Focus();
                            return;
                        }

                        SectionElement elemSetRunHrs = new SectionElement();
                        MicroprocessorMonitor mm = new MicroprocessorMonitor();
                        mm.currActiveModelName = "Standard 32";

                        string mh2_OperationalMode = dataGridView[sColumnName, rowIndex - 1].Value.ToString();
                        int iSetRunHrs = 0;

                        // For "Not Active" the dialog text is used, or "0" with an active
                        // controller and SETMESSAGE type.
                        if (mh2_OperationalMode == "Not Active")
                        {
                            textBoxEditingControl.Text = MaintenanceHourMeter2.MH2Text;

                            if ((MessageAdapter.m_enum_MessageType == enum_MessageType.SETMESSAGE) && (ControllerAdapter.ActiveController != null))
                            {
                                textBoxEditingControl.Text = "0";
                            }
                        }
                        else if (mh2_OperationalMode == "Diesel")
                        {
                            // Diesel mode strips anything from the first colon on, adds the dialog
                            // value and rounds down to a multiple of 10.
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "DieselHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            iSetRunHrs = Convert.ToInt32(elemSetRunHrs.Value) + Convert.ToInt32(MaintenanceHourMeter2.MH2Text);
                            iSetRunHrs = iSetRunHrs - (iSetRunHrs % 10);
                            textBoxEditingControl.Text = Convert.ToString(iSetRunHrs);

                        }
                        else if (mh2_OperationalMode == "Standby")
                        {
                            // Standby mode applies the same colon stripping and rounding as diesel
                            // mode, using the StandbyHours reading.
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "StandbyHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            iSetRunHrs = Convert.ToInt32(elemSetRunHrs.Value) + Convert.ToInt32(MaintenanceHourMeter2.MH2Text);
                            iSetRunHrs = iSetRunHrs - (iSetRunHrs % 10);
                            textBoxEditingControl.Text = Convert.ToString(iSetRunHrs);
                        }
                        else if (mh2_OperationalMode == "Switch On")
                        {
                            // get diesel hours
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "DieselHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            int iDieslHrs = Convert.ToInt32(elemSetRunHrs.Value);

                            // get standby hours
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.DATALOGGER, "StandbyHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            int iStandbyhrs = Convert.ToInt32(elemSetRunHrs.Value);

                            // get idle hours
                            elemSetRunHrs = mm.ReadElementFromController(SectionName.FUNCTIONAL, "IdleHours");
                            if (elemSetRunHrs.Value.IndexOf(":") > 0)
                            {
                                elemSetRunHrs.Value = elemSetRunHrs.Value.Substring(0, elemSetRunHrs.Value.IndexOf(":"));
                            }
                            int iIdlelehrs = Convert.ToInt32(elemSetRunHrs.Value);

                            iSetRunHrs = iDieslHrs + iStandbyhrs + iIdlelehrs + Convert.ToInt32(MaintenanceHourMeter2.MH2Text);
                            iSetRunHrs = iSetRunHrs - (iSetRunHrs % 10);
                            textBoxEditingControl.Text = Convert.ToString(iSetRunHrs);
                        }

                        // Marks the grid as edited and ends the key press with focus back on the
                        // form, as the first meter does.
                        DataMicroprocessorSetup.IsDataGridEdited = true;
                        if ((this.SetupModes == EnumSetupModes.IntellisetCreate) && (DataMicroprocessorSetup.IsIntellisetGridEdited == true))
                        {
                            DataMicroprocessorSetup.IsIntellisetGridEdited = true;
                        }

                        this.bDoValidation = false;
                        e.Handled = true;
                        this.Focus();
                        return;
                    }
                }

                // Puts the value saved in mOriginalValue back into the editor and clears
                // bDoValidation; a checked custom cell also swallows the key.
                if ((this.bDoValidation) && (e.KeyChar == (char)Keys.Escape) && (sender is DataGridViewTextBoxEditingControl))
                {
                    // The key "ESCAPE" is pressed.
                    DataGridViewTextBoxEditingControl textBoxEditingControl = sender as DataGridViewTextBoxEditingControl;
                    DataGridView dataGridView = textBoxEditingControl.EditingControlDataGridView;
                    string sColumnName = dataGridView.Name + this.columnValue;
                    int rowIndex = textBoxEditingControl.EditingControlRowIndex;
                    DataGridViewCell currentCell = dataGridView[sColumnName, rowIndex];

                    textBoxEditingControl.EditingControlFormattedValue = this.mOriginalValue;
                    this.bDoValidation = false;

                    if (currentCell is CustomDataGridViewTextBoxCell && (currentCell as CustomDataGridViewTextBoxCell).Checked)
                    {
                        e.Handled = true;
                    }

                }

                // Every key that reaches this point flags the grid as edited, whether or not it
                // changes the text.
                DataMicroprocessorSetup.IsDataGridEdited = true;

                // Letters are upper-cased before the text box receives them, so "a" is entered as
                // "A".
                e.KeyChar = Char.ToUpper(e.KeyChar);
                if ((Char.IsLetter(e.KeyChar) || Char.IsDigit(e.KeyChar)))
                {
                    // The length message shows once when the text is longer than MaxLength, then
                    // stays off until the text becomes shorter than MaxLength; a length equal to
                    // MaxLength changes neither state.
                    if ((ctlDataGridTextBox.TextLength > ctlDataGridTextBox.MaxLength) && (this.isMessageDisplayed))
                    {
                        MessageBox.Show(MessageResource.ValidationForCustomMessage + this.ctlDataGridTextBox.MaxLength.ToString() + " Characters/Numbers/Spaces", UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.isMessageDisplayed = false;
                    }
                    else if ((ctlDataGridTextBox.TextLength < ctlDataGridTextBox.MaxLength) && (this.isMessageDisplayed == false))
                    {
                        this.isMessageDisplayed = true;
                    }
                }
                this.Focus();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Event handler for a data grid's combo box selected index changed event
        /// </summary>
        /// <param name="sender">Object containing event information</param>
        /// <param name="e">System.EventArgs Object</param>
        private void editingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender may be either a combo cell or its editing control; the grid and row
                // index are taken from whichever one the cast succeeds for.
                DataGridViewComboBoxCell currentDataGridCell = sender as DataGridViewComboBoxCell;
                DataGridViewComboBoxEditingControl comboBoxEditingControl = sender as DataGridViewComboBoxEditingControl;

                DataGridView dataGridView = currentDataGridCell != null ? currentDataGridCell.DataGridView : comboBoxEditingControl.EditingControlDataGridView;
                string sColumnName = dataGridView.Name + this.columnValue;
                int rowIndex = 0;
                rowIndex = currentDataGridCell != null ? currentDataGridCell.RowIndex : comboBoxEditingControl.EditingControlRowIndex;

                DataGridViewCell currentCell = dataGridView[sColumnName, rowIndex];
                ControlTag cTag = currentCell.Tag as ControlTag;
                // The shared uiContext is pointed at the edited row and its mapped element before
                // the OnValueChange function runs.
                this.uiContext.Control = dataGridView.Rows[rowIndex];
                this.uiContext.Element = this.uiContext.ElementMapper[cTag.Name];
                // The element is saved because the OnValueChange function may change
                // uiContext.Element, and it is put back below before flags are set.
                ISectionElement mainSectionElement = this.uiContext.Element;
                Utilities.ExecuteFunction(EnumFunction.OnValueChange, this.uiContext);

                // The comparison ignores case, so changing only letter case (e.g. "On" to "ON")
                // does not mark the element as changed.
                if (currentCell.FormattedValue.ToString().ToLower() != currentCell.EditedFormattedValue.ToString().ToLower())
                {
                    this.uiContext.Element = mainSectionElement;
                    this.uiContext.Element.FieldValueChanged = true;

                    // A comma-separated ElementMap lists further elements; each one that has an
                    // entry in the control map and is visible is also marked as changed.
                    string elemMap = this.uiContext.Element.ElementMap;
                    if (!string.IsNullOrEmpty(elemMap) && elemMap.Contains(","))
                    {
                        List<string> elementMapList = new List<string>(elemMap.Split(','));
                        foreach (string elementName in elementMapList)
                        {
                            if (this.uiContext.ControlMapper.ContainsKey(elementName))
                            {
                                ISectionElement element = this.uiContext.ElementMapper[elementName];
                                if (element.Visible)
                                {
                                    element.FieldValueChanged = true;
                                }
                            }
                        }
                    }
                }

                // Commits the selection so the cell value updates at once rather than only when
                // the cell loses focus.
                dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                DataMicroprocessorSetup.IsDataGridEdited = true;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, as a stack trace, and do not reach the user.
                CANLogger.WriteLog(ex.StackTrace);
            }
        }

        /// <summary>
        /// Event handler for the txtSettingsFileName control's Validating event
        /// </summary>
        /// <param name="sender">Object containing event information</param>
        /// <param name="e">System.ComponentModel.CancelEventArgs Object</param>
        private void txtSettingsFileName_Validating(object sender, CancelEventArgs e)
        {
            // The event is never cancelled, so focus can always leave the box whether or not the
            // file exists or loads.
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            string strFileName = string.Empty;

            try
            {
                strFileName = this.txtSettingsFileName.Text.Trim();
                // A path to a missing file, or an empty one, leaves the current settings unchanged
                // and returns; the finally block still restores the cursor.
                if (!System.IO.File.Exists(strFileName))
                {
                    return;
                }

                // The file name is passed to SettingsManager before LoadSettings is called,
                // because LoadSettings works from that file name.
                this.SettingsManager.FileName = strFileName;
                this.LoadSettings();
                return;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                this.Cursor = previousCursor;
                this.ProgressComplete();
            }
        }

        #endregion Event Handlers
        /// <summary>
        /// Load microprocessor and controller information (for setup mode)
        /// </summary>
        private void LoadMicroprocessorInfo()
        {
            // Reads supervisory info only in Setup mode when a controller is flagged available; in
            // any other case the stored info is cleared and the controller is recorded as
            // inactive.
            if (this.SetupModes == EnumSetupModes.Setup && this.isActiveControllerAvailable == true)
            {
                this.microprocessorDataInfo = ControllerAdapter.ActiveController.GetInfo(SectionName.SUPERVISORY, true);
                this.isControllerActive = true;
            }
            else
            {
                this.microprocessorDataInfo = null;
                this.isControllerActive = false;
            }
        }
    }
}
