/*
 * Handles editing in the form's data grids and choosing and loading a configuration source for
 * SupraPreInspection. Key handlers on grid text-editing cells filter typed characters and make
 * them upper case. On the two maintenance hour meter rows they open a dialog and build the cell
 * value from controller run-time readings. KeyDown arms the shared bDoValidation flag, and
 * KeyPress consumes and clears it. The combo-box handler pushes a selection through the shared
 * uiContext and marks dependent elements as changed. Radio-button handlers switch between default
 * settings and a .set file; the browse handler backs up the current settings adapter and calls
 * LoadSettings, which falls back to the previous setup when the file gives no buffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using Renritia.DataLink;
using System.Data.SqlClient;
using Renritia.UI.Dialog;

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Monitor the key press
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Key press event</param>
        void GridEdited_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The empty catch at the end swallows every exception in this handler. A failed
            // controller read or number conversion just stops the method, leaving the text box as
            // it was at that moment.
            try
            {
                // Only keys typed into a grid text-editing cell get the character filter and the
                // meter handling. Other senders go straight to the Escape and upper-case steps
                // below.
                if (sender is DataGridViewTextBoxEditingControl)
                {
                    // Characters outside printable ASCII 32 to 126 are discarded, apart from
                    // backspace (8). Control characters and non-ASCII input therefore never reach
                    // the cell.
                    if (((e.KeyChar < 32 || e.KeyChar > 126)) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                        return;
                    }
                    // The column is found by appending columnValue to the grid's name, so each
                    // grid needs a column named that way. The row comes from the editing control's
                    // current row.
                    DataGridViewTextBoxEditingControl tempTextBox = sender as DataGridViewTextBoxEditingControl;
                    DataGridView tempGrid = tempTextBox.EditingControlDataGridView;
                    string tempName = tempGrid.Name + columnValue;
                    int tempRowIndex = tempTextBox.EditingControlRowIndex;

                    DataGridViewCell tempCell = tempGrid[tempName, tempRowIndex];
                    // The cell Tag is cast to ControlTag, and its Name chooses which meter branch,
                    // if any, runs.
                    ControlTag tempTag = tempCell.Tag as ControlTag;
                    // originalValue holds the cell's committed value so that a cancelled dialog
                    // can put it back. A null cell value leaves it empty.
                    String originalValue = string.Empty;

                    if (tempCell.Value != null)
                    {
                        originalValue = tempCell.Value.ToString();
                    }

                    // For the first maintenance hour meter row, the typed key never goes into the
                    // cell. It opens the MaintenanceHourMeter1 dialog, and the cell text is
                    // computed from what was entered there.
                    if (tempTag.Name == "MaintenanceHourMeter1")
                    {
                        // GridEdited_KeyDown sets bDoValidation before this handler runs, and
                        // every exit from this branch clears it. So one dialog opens per key
                        // stroke, not per character that follows.
                        if (bDoValidation)
                        {
                            MaintenanceHourMeter1 currMaintHourMeter = new MaintenanceHourMeter1();
                            // With an ACK_MSG message type and an active controller, the dialog
                            // accepts at most five characters.
                            if (MessageAdapter.m_enum_MessageType == enum_MessageType.ACK_MSG && ControllerAdapter.ActiveController != null)
                            {
                                currMaintHourMeter.MaxLength = 5;
                            }
                            // Cancel restores the committed value, swallows the key, disarms
                            // validation and moves focus to the form.
                            if (currMaintHourMeter.ShowDialog() == DialogResult.Cancel)
                            {
                                tempTextBox.Text = originalValue;
                                e.Handled = true;
                                bDoValidation = false;
                                this.Focus();
                                return;
                            }
                            else
                            {
                                // The text is emptied first. If the mode in the row above matches
                                // none of the four cases below, the cell stays blank.
                                tempTextBox.Text = string.Empty;
                                SectionElement tempSectionElement = new SectionElement();
                                MicroprocessorMonitor tempMonitor = new MicroprocessorMonitor();
                                // The monitor gets a fixed model name before any value is read
                                // from the controller.
                                tempMonitor.currActiveModelName = "Standard 32";
                                // The mode is read from the same column one row above. This needs
                                // the meter row not to be the grid's first row, because an index
                                // of -1 throws and the outer catch swallows it.
                                string tempValue = tempGrid[tempName, tempRowIndex - 1].Value.ToString();
                                int averageFuelRate = 0;
                                // Not Active shows the dialog entry MH1Text unchanged. With an
                                // acknowledged message and an active controller it shows 0
                                // instead.
                                if (tempValue == "Not Active")
                                {
                                    tempTextBox.Text = MaintenanceHourMeter1.MH1Text;

                                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.ACK_MSG && ControllerAdapter.ActiveController != null)
                                    {
                                        tempTextBox.Text = "0";
                                    }
                                }
                                else if (tempValue == "Diesel")
                                {
                                    // Diesel mode adds the controller's DieselHours reading to the
                                    // dialog entry.
                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "DieselHours");

                                    // A reading such as 1234:45 is cut to the part before the
                                    // colon, 1234. With no colon, or a colon at position 0, the
                                    // string stays whole and Convert.ToInt32 must still parse it.
                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    averageFuelRate = Convert.ToInt32(tempSectionElement.Value) + Convert.ToInt32(MaintenanceHourMeter1.MH1Text);
                                    // The sum is rounded down to a multiple of ten by subtracting
                                    // its remainder. For example, 1234 + 17 = 1251 becomes 1250.
                                    averageFuelRate = averageFuelRate - ( averageFuelRate % 10 );

                                    tempTextBox.Text = Convert.ToString(averageFuelRate);

                                }
                                else if (tempValue == "Standby")
                                {
                                    // Standby mode follows the same steps using the StandbyHours
                                    // reading.
                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "StandbyHours");

                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    averageFuelRate = Convert.ToInt32(tempSectionElement.Value) + Convert.ToInt32(MaintenanceHourMeter1.MH1Text);
                                    averageFuelRate = averageFuelRate - ( averageFuelRate % 10 );

                                    tempTextBox.Text = Convert.ToString(averageFuelRate);

                                }
                                else if (tempValue == "Switch On")
                                {
                                    // Switch On reads DieselHours and StandbyHours from Run_Time
                                    // and IdleHours from Run_Time_2, trims each at the colon, and
                                    // adds all three to the dialog entry.
                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "DieselHours");
                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    int diesel = Convert.ToInt32(tempSectionElement.Value);

                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "StandbyHours");
                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    int standby = Convert.ToInt32(tempSectionElement.Value);

                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time_2, "IdleHours");
                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    int idle = Convert.ToInt32(tempSectionElement.Value);

                                    // For example, 100 diesel + 20 standby + 5 idle hours plus an
                                    // entry of 3 gives 128, shown as 120.
                                    averageFuelRate = diesel + standby + idle + Convert.ToInt32(MaintenanceHourMeter1.MH1Text);
                                    averageFuelRate = averageFuelRate - (averageFuelRate % 10);

                                    tempTextBox.Text = Convert.ToString(averageFuelRate);

                                }
                                // Marks the grid as edited. OnBrowseSettingsFileButtonClick will
                                // not open its file dialog while this flag is set.
                                IsDataGridEdited = true;
                                if (SetupModes == EnumSetupModes.SingleUnitConfiguration && IsIntellisetGridEdited)
                               {
                                   IsIntellisetGridEdited = true;
                               }

                                // With bDoValidation cleared, no other dialog opens until the next
                                // KeyDown. Focus then leaves the editing control for the form.
                                bDoValidation = false;
                                e.Handled = true;  // To stop any extra characters adding to text box
                                this.Focus();
                                return;
                            }
                        }
                    }
                    else if (tempTag.Name == "MaintenanceHourMeter2")
                    {
                        if (bDoValidation)
                        {
                            MaintenanceHourMeter2 currMaintHourMeter = new MaintenanceHourMeter2();
                            // The same five-character limit applies when the message is
                            // acknowledged and a controller is active.
                            if (MessageAdapter.m_enum_MessageType == enum_MessageType.ACK_MSG && ControllerAdapter.ActiveController != null)
                            {
                                currMaintHourMeter.MaxLength = 5;
                            }
                            // Cancel puts the committed value back and disarms validation, as for
                            // the first meter.
                            if (currMaintHourMeter.ShowDialog() == DialogResult.Cancel)
                            {
                                tempTextBox.Text = originalValue;
                                e.Handled = true;
                                bDoValidation = false;
                                this.Focus();
                                return;
                            }
                            else
                            {
                                SectionElement tempSectionElement = new SectionElement();
                                MicroprocessorMonitor tempMonitor = new MicroprocessorMonitor();
                                tempMonitor.currActiveModelName = "Standard 32";
                                // The mode again comes from the row directly above the meter row.
                                string tempValue = tempGrid[tempName, tempRowIndex - 1].Value.ToString();
                                int averageFuelRate = 0;
                                if (tempValue == "Not Active")
                                {
                                    // Not Active shows MH2Text, or 0 when the message is
                                    // acknowledged and a controller is active.
                                    tempTextBox.Text = MaintenanceHourMeter2.MH2Text;

                                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.ACK_MSG && ControllerAdapter.ActiveController != null)
                                    {
                                        tempTextBox.Text = "0";
                                    }
                                }
                                else if (tempValue == "Diesel")
                                {
                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "DieselHours");

                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    // A DieselHours reading of 800:10 with an entry of 25 gives
                                    // 825, which is stored as 820.
                                    averageFuelRate = Convert.ToInt32(tempSectionElement.Value) + Convert.ToInt32(MaintenanceHourMeter2.MH2Text);
                                    averageFuelRate = averageFuelRate - ( averageFuelRate % 10 );

                                    tempTextBox.Text = Convert.ToString(averageFuelRate);

                                }
                                else if (tempValue == "Standby")
                                {
                                    // Standby mode uses the StandbyHours reading, trimmed at the
                                    // colon in the same way.
                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "StandbyHours");

                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    averageFuelRate = Convert.ToInt32(tempSectionElement.Value) + Convert.ToInt32(MaintenanceHourMeter2.MH2Text);
                                    averageFuelRate = averageFuelRate - ( averageFuelRate % 10 );

                                    tempTextBox.Text = Convert.ToString(averageFuelRate);

                                }
                                else if (tempValue == "Switch On")
                                {
                                    // Switch On sums the three run-time readings and the dialog
                                    // entry, as for the first meter.
                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "DieselHours");
                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    int diesel = Convert.ToInt32(tempSectionElement.Value);

                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time, "StandbyHours");
                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));

                                    int standby = Convert.ToInt32(tempSectionElement.Value);

                                    tempSectionElement = tempMonitor.ReadElementFromController(SectionName.Run_Time_2, "IdleHours");
                                    if (tempSectionElement.Value.IndexOf(":") > 0)
                                        tempSectionElement.Value = tempSectionElement.Value.Substring(0, tempSectionElement.Value.IndexOf(":"));


                                    int idle = Convert.ToInt32(tempSectionElement.Value);
                                    averageFuelRate = diesel + standby + idle + Convert.ToInt32(MaintenanceHourMeter2.MH2Text);
                                    averageFuelRate = averageFuelRate - ( averageFuelRate % 10 );

                                    tempTextBox.Text = Convert.ToString(averageFuelRate);
                                }
                                // The grid is flagged as edited so that browsing for another file
                                // is blocked until the edit is handled.
                                IsDataGridEdited = true;
                                if (SetupModes == EnumSetupModes.SingleUnitConfiguration && IsIntellisetGridEdited)
                               {
                                   IsIntellisetGridEdited = true;

                               }
                                // Disarms validation and swallows the key, so the dialog result
                                // stands alone in the cell.
                                bDoValidation = false;
                                e.Handled = true;  // To stop any extra characters adding to text box
                                this.Focus();
                                return;
                            }
                        }
                    }
                }

                // Escape with validation armed puts mOriginalValue back into the editing control
                // and disarms validation. For a checked custom cell the key is also swallowed.
                if (bDoValidation && e.KeyChar == 27 && sender is DataGridViewTextBoxEditingControl)
                {
                    DataGridViewTextBoxEditingControl t = sender as DataGridViewTextBoxEditingControl;
                    DataGridView g = t.EditingControlDataGridView;
                    string s = g.Name + columnValue;
                    int rowindex = t.EditingControlRowIndex;
                    DataGridViewCell cell = g[s, rowindex];

                    t.EditingControlFormattedValue = mOriginalValue;
                    bDoValidation = false;

                    if (cell is CustomDataGridViewTextBoxCell && (cell as CustomDataGridViewTextBoxCell).Checked)
                    {
                        e.Handled = true;
                    }
                }

                // Any key that reaches this point marks the grid as edited, including backspace.
                IsDataGridEdited = true;
                // Characters are forced to upper case before the control inserts them.
                e.KeyChar = Char.ToUpper(e.KeyChar);

                // Only letters and digits drive the length warning. isMessageDisplayed works as a
                // latch so the warning shows once per overrun.
                if (Char.IsLetter(e.KeyChar) || Char.IsDigit(e.KeyChar))
                {
                    // The warning shows when the text already exceeds MaxLength and the latch is
                    // set, and the latch is then cleared. It re-arms only once the text drops
                    // below MaxLength. With MaxLength 10, a length of 11 warns, 10 does nothing
                    // and 9 re-arms.
                    if (ctlDataGridTextBox.TextLength >
                        ctlDataGridTextBox.MaxLength &&
                        isMessageDisplayed)
                    {
                        MessageBox.Show(
                            MessageResource.ValidationForCustomMessage + ctlDataGridTextBox.MaxLength.ToString() + " Characters/Numbers/Spaces",
                            UIManager.TrimAppName(UIManager.AppName),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);

                        isMessageDisplayed = false;
                    }
                    else if (ctlDataGridTextBox.TextLength <
                                ctlDataGridTextBox.MaxLength &&
                                !isMessageDisplayed)
                    {
                        isMessageDisplayed = true;
                    }
                }

                // Focus returns to the form after each key that is processed.
                this.Focus();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Monitor key down
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Key down event</param>
        void GridEdited_KeyDown(object sender, KeyEventArgs e)
        {
            // WinForms raises KeyDown before KeyPress, so this handler arms bDoValidation for
            // GridEdited_KeyPress on every key in a text-editing cell.
            if (sender is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl t = sender as DataGridViewTextBoxEditingControl;
                DataGridView g = t.EditingControlDataGridView;
                string s = g.Name + columnValue;
                int rowindex = t.EditingControlRowIndex;

                // The cell is found in the same way as in the KeyPress handler: grid name plus
                // columnValue, and the editing row.
                DataGridViewCell cell = g[s, rowindex];

                bDoValidation = true;

                // For a CustomDataGridViewTextBoxCell whose Checked is true, SuppressKeyPress
                // stops the key from raising KeyPress or changing the text.
                if (cell is CustomDataGridViewTextBoxCell && (cell as CustomDataGridViewTextBoxCell).Checked)
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Visual event handler for display of Category and Total Odometer
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters - will be empty for this event</param>
        private void editingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any failure is logged with its stack trace, and the selection is otherwise ignored.
            try
            {
                // The sender may be the combo cell or its editing control. One cast gives null and
                // the other supplies the grid and row; any other sender makes both null and lands
                // in the catch.
                DataGridViewComboBoxCell tempComboBoxCell = sender as DataGridViewComboBoxCell;
                DataGridViewComboBoxEditingControl tempComboxEditingControl = sender as DataGridViewComboBoxEditingControl;
                DataGridView tempGrid = tempComboBoxCell != null ? tempComboBoxCell.DataGridView : tempComboxEditingControl.EditingControlDataGridView;
                string tempName = tempGrid.Name + columnValue;
                int tempRowIndex = 0;
                tempRowIndex = (tempComboBoxCell != null ? tempComboBoxCell.RowIndex : tempComboxEditingControl.EditingControlRowIndex);

                DataGridViewCell tempCell = tempGrid[tempName, tempRowIndex];
                ControlTag tempTag = tempCell.Tag as ControlTag;

                // uiContext is shared state. The row becomes its Control, and the element mapped
                // from the tag name becomes its Element, before OnValueChange runs.
                uiContext.Control = tempGrid.Rows[tempRowIndex];

                uiContext.Element = uiContext.ElementMapper[tempTag.Name];

                // The element is held in curElement and put back into uiContext below. The change
                // flags then reach this element whatever uiContext holds after the function runs.
                ISectionElement curElement = uiContext.Element;

                // Runs the OnValueChange function against uiContext before the change test and the
                // commit.
                Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);

                // If the original value is changed, field value changed is set to true for all the dependant intersets in the ElementMap dict.
                // If the element value change it should update FVC in elements mapped to it in isElementReadOnlyOrEditable dep element.
                if (tempCell.FormattedValue.ToString().ToLower() != tempCell.EditedFormattedValue.ToString().ToLower())
                {
                    // Reached only when the committed and edited display texts differ with case
                    // ignored, so a change in letter case alone does not count.
                    uiContext.Element = curElement;
                    uiContext.Element.FieldValueChanged = true;
                    string sElementMapForChk = uiContext.Element.ElementMap;
                    // ElementMap is split only when it contains a comma, so a map naming a single
                    // element marks nothing further. Each listed name must be in ControlMapper,
                    // and its element must be visible, to receive FieldValueChanged.
                    if (!string.IsNullOrEmpty(sElementMapForChk) && sElementMapForChk.Contains(","))
                    {
                        List<string> lChkElements = new List<string>(sElementMapForChk.Split(','));
                        foreach (string sElement in lChkElements)
                        {
                            if (uiContext.ControlMapper.ContainsKey(sElement))
                            {
                                ISectionElement objIE = uiContext.ElementMapper[sElement];
                                if (objIE.Visible)
                                {
                                    objIE.FieldValueChanged = true;
                                }
                            }

                        }

                    }

                }

                // commit the edit - raises the cell value changed event
                tempGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                // Set after the commit so the form treats the grid as holding unsaved edits.
                IsDataGridEdited = true;
            }
            catch (Exception ex)
            {
                CANLogger.WriteLog(ex.StackTrace);
            }
        }

       

        /// <summary>
        /// Handles the radio button change event for default configuration.
        /// </summary>
        /// <param name="sender">Object that triggers the event</param>
        /// <param name="e">Event Handler</param>
        private void rbDefaultConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            // isREMOVEMOISTURE is reset on every call, before either early return.
            isREMOVEMOISTURE = false;
            bool controllerConnected = false;
            Cursor actCur = Cursor.Current;

            // Nothing happens while FromEditFileBtnClick is set or isChecked is false. These
            // returns come before the try, so the finally block and ReLoadDisplayAllDataRecorder
            // do not run.
            if (UIManager.FromEditFileBtnClick)
                return;

            if (!isChecked)
                return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Custom operating mode values left over from an earlier load are cleared before
                // another configuration is shown.
                ResetCustOpModeValues();

                if (rbCardConfiguration.Visible)
                {
                    //setting false to so we do not have the entry of current configuration in the audit trial every time this button is pressed
                    rbCardConfiguration.Enabled = false;       // 11.0.0.5028
                }

                if (rbPreviousConfiguration.Visible)
                {
                    //setting false to so we do not have the entry of current configuration in the audit trial every time this button is pressed
                    rbPreviousConfiguration.Enabled = false;     // 11.0.0.5028
                }                                                //11.0.0.5028
                // Forces element sorting to run again for the configuration about to be loaded.
                blnIsElementsSorted = false;

                // The current tab's state is saved before the configuration is replaced.
                SavePrevTabInfo();

                // When the file option is checked with a name and the card option is not, the
                // current settingsAdapter is discarded before loading.
                if (!rbCardConfiguration.Checked && rbPreviousConfiguration.Checked && txtSettingsFileName.Text != "")
                {
                    settingsAdapter = null;
                }

                // The file name box and the browse button work only while the
                // previous-configuration option is checked. At all other times the box is
                // read-only.
                txtSettingsFileName.Enabled = btnBrowseSettingsFile.Enabled = rbPreviousConfiguration.Checked;
                txtSettingsFileName.ReadOnly = !txtSettingsFileName.Enabled;

                if (rbDefaultConfiguration.Checked)
                {
                    // In controller inspection outside demo mode, isActiveControllerAvailable is
                    // cleared while intellisets load. controllerConnected records whether a
                    // controller was present so the flag can be restored afterwards.
                    if (SetupModes == EnumSetupModes.ControllerInspection && !Utilities.glblnAppInDemoMode)
                    {

                        if (SetupModes == EnumSetupModes.ControllerInspection
                            && ControllerAdapter.ActiveController != null)
                        {
                            // 11.0.0.5033 While connected to Controller, defaultconfig gets toggled frequently.
                            // Production wants this to be one-time. So set a Flag if able to connect.
                            controllerConnected = true;
                        }


                        isActiveControllerAvailable = false;
                    }
                    // The loaded-intelliset name and the range-protect flag are cleared, and the
                    // global default flag is set, before IntellisetsLoad runs.
                    intellisetLoaded = string.Empty;
                    Utilities.glblnIsDefaultSettings = true;
                    Utilities.glblnRangeProtectLoaded = false;
                    IntellisetsLoad();

                    if (controllerConnected)
                    {
                        // 11.0.0.5033 - Controller Connection was available, set the flag back to true.
                        isActiveControllerAvailable = true;
                        // 11.0.1.5002 - Set a Global flag.
                        Utilities.glIsControllerAvailable = isActiveControllerAvailable;
                    }


                }
                else
                {
                    // This branch runs only when default is not checked. A missing file returns
                    // inside the try, so the finally block still updates the buttons but
                    // ReLoadDisplayAllDataRecorder is skipped.
                    string currentSettingsFileName = txtSettingsFileName.Text.Trim();
                    // check if we have a .set file, if not just exit
                    if (!System.IO.File.Exists(currentSettingsFileName))
                        return;

                    // SettingsManager.FileName is set before LoadSettings, which takes its setup
                    // from SettingsManager.Setup.
                    SettingsManager.FileName = currentSettingsFileName;

                    LoadSettings();

                    // The global default flag is cleared only after the file has loaded without
                    // throwing.
                    Utilities.glblnIsDefaultSettings = false;
                }
                // Intelliset.strCopy is cleared once a configuration has been applied.
                Intelliset.strCopy = null;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                // The form cursor is set back to the value captured on entry.
                this.Cursor = actCur;
                // Progress is closed on every path through the try, including the missing-file
                // return and a handled exception.
                ProgressComplete();
                if (rbCardConfiguration.Visible)
                {
                    //If default config is selected, disable ICC file and auditrial entries should be made
                    rbCardConfiguration.Enabled = true;     // 11.0.0.5028
                }

                if (rbPreviousConfiguration.Visible)
                {
                    //If default config is selected, disable .set file and auditrial entries should be made
                    rbPreviousConfiguration.Enabled = true;     // 11.0.0.5028
                }

                ////boolean to indicate if the send button needs to be enabled
                bool enableSend = false;

                //if the default config is clicked, send should be enabled only if we have an active controller
                if (rbDefaultConfiguration.Checked)
                {
                    enableSend = controllerConnected;        // 11.0.0.5033 condition changed.
                }
                else
                {
                    //for the other buttons just check if we have an active controller
                    enableSend = isActiveControllerAvailable;
                }

                // Example: default checked with no controller gives enableSend false. Send is then
                // disabled and, because the file option is not checked, the default button is
                // enabled again.
                if (enableSend)
                {
                    btnSend.Enabled = true;
                }
                else
                {
                    if (!rbPreviousConfiguration.Checked)  
                    {
                        rbDefaultConfiguration.Enabled = true;
                    }
                    btnSend.Enabled = false;
                }

                // The shared Members flag takes the default button's final state.
                Renritia.Common.Members.isDefaultConfigChecked = rbDefaultConfiguration.Checked;
                
            }

            // Runs only after the try completes or an exception is handled; the early returns skip
            // it.
            ReLoadDisplayAllDataRecorder();

        }

        /// <summary>
        /// Handles the radio button change event for current conifgurations.
        /// </summary>
        /// <param name="sender">Object that triggers the event</param>
        /// <param name="e">Event Handler</param>
        private void rbCurrentConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Operating mode values are cleared on every change of this option, checked or
                // unchecked.
                ResetCustOpModeValues();

                // As in the default handler, the file controls are usable only while the
                // previous-configuration option is checked.
                txtSettingsFileName.Enabled = btnBrowseSettingsFile.Enabled = rbPreviousConfiguration.Checked;
                txtSettingsFileName.ReadOnly = !txtSettingsFileName.Enabled;

                // Send is enabled only when a controller is available and refresh has not been
                // clicked. Otherwise its current state is left as it is.
                if (isActiveControllerAvailable && !bRefreshButtonClicked)
                {
                    btnSend.Enabled = true;
                }

                // The settingsAdapter is dropped under the same condition as in the default
                // handler.
                if (!rbCardConfiguration.Checked && rbPreviousConfiguration.Checked && txtSettingsFileName.Text != "")
                {
                    settingsAdapter = null;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the option change stands.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Empties the shared PropertyHandlers strings: the perishable and frozen off-time and
        /// override-temperature values and locks, the eco mode value and lock, and the high speed
        /// value. Called at the start of each configuration switch and before a browsed file is
        /// loaded.
        /// </summary>
        private void ResetCustOpModeValues()
        {
            PropertyHandlers.strPerishOffTimeVal = String.Empty;
            PropertyHandlers.strPerishOffTimeLock = String.Empty;
            PropertyHandlers.strPerishOverrideTempVal = String.Empty;
            PropertyHandlers.strPerishOverrideTempLock = String.Empty;
            PropertyHandlers.strFrozenOffTimeVal = String.Empty;
            PropertyHandlers.strFrozenOffTimeLock = String.Empty;
            PropertyHandlers.strFrozenOverrideTempVal = String.Empty;
            PropertyHandlers.strFrozenOverrideTempLock = String.Empty;
            PropertyHandlers.strEcoModeVal = String.Empty;
            PropertyHandlers.strEcoModeLock = String.Empty;
            PropertyHandlers.strHighSpeedVal = String.Empty;
        }

        private void rbPreviousConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            // 12 series and 16 series models load their Intelliset value here too.
            if (!rbPreviousConfiguration.Checked && outOfRangeIntellisetValues != null)
            {
                outOfRangeIntellisetValues.Clear();
                outOfRangeIntellisetValues = null;
            }
            // Switching to defaults also clears stdIntellesetSSParamValue and its related change
            // and used-in-all flags.
            if (rbDefaultConfiguration.Checked && !rbPreviousConfiguration.Checked)
            {
                stdIntellesetSSParamValue = "";
                isstdIntellesetSSParamCheckforAllInt = false;
                isSSParamValueChanged = false;
                isUsedInAllIntellesetValue = false;
                isUsedInAllIntellesetChanged = false;
            }

            // Forces element sorting to run again whichever way the option changed.
            blnIsElementsSorted = false;
            // When defaults are chosen while the file box still holds an enabled name, the name
            // and DotSetFileName are emptied. The method then returns before
            // isPreviousConfigChecked is updated.
            if (txtSettingsFileName.Text != string.Empty && txtSettingsFileName.Enabled == true && rbDefaultConfiguration.Checked == true)
            {
                // Refresh the data grid when the user
                //selects Default configuration.
                txtSettingsFileName.Text = string.Empty;
                DotSetFileName = txtSettingsFileName.Text;
                return;
            }
            // The shared Members flag takes the file option's state on every other path.
            Renritia.Common.Members.isPreviousConfigChecked = rbPreviousConfiguration.Checked;
        }

        /// <summary>
        /// Loads the Settings file values on to the GUI
        /// </summary>
        private void LoadSettings()
        {
            // Pending window messages are processed before loading begins.
            Application.DoEvents();
            // The dependency map is refreshed first so the rest of the load can consult it.
            LoadDependencyParametersToCollection();

            //check for active controller
            //if detected then diable the set and current
            //radio buttons
            if (SetupModes == EnumSetupModes.ControllerInspection
                && !Utilities.glblnAppInDemoMode
                    && ControllerAdapter.ActiveController == null)
            {
                // Inspection outside demo mode with no active controller disables Send and records
                // that no controller is available, both in this form and globally.
                isActiveControllerAvailable = false;
                Renritia.Common.Utilities.glIsControllerAvailable = isActiveControllerAvailable;	// 11.0.1.5002
                btnSend.Enabled = false;
            }

            //try loading a .set file
            {
                // The setup shown so far is kept in tmpPreviousSettings before tmpSettings takes
                // SettingsManager.Setup.
                tmpPreviousSettings = tmpSettings;
                Settings tmpToShowSetting = SettingsManager.Setup;
                tmpSettings = tmpToShowSetting;
                // A setup without a FileBuffer gave nothing to show. The previous file name comes
                // back, the file labels are cleared, and the previous setup is restored together
                // with tmpSettingsAdapter, which the browse handler fills with a copy of
                // settingsAdapter.
                if ((tmpToShowSetting != null) && (tmpToShowSetting.FileBuffer == null))
                {
                    lvstrLoadedFileName = lvstrPreviousLoadedFileName;
                    lblCurrentFile.Text = "";
                    txtSettingsFileName.Text = "";
                    DotSetFileName = txtSettingsFileName.Text;

                    if (tmpPreviousSettings != null)
                    {
                        tmpToShowSetting = tmpPreviousSettings;
                    }
                    tmpSettings = tmpToShowSetting;
                    tmpSettingsAdapter.Setup = tmpToShowSetting;
                    settingsAdapter = tmpSettingsAdapter;

                    // With no previous setup, or one that also lacks a buffer, single-unit
                    // configuration reloads intellisets. The method then ends without touching the
                    // model selection.
                    if (tmpPreviousSettings == null)
                    {
                        if (setupMode == EnumSetupModes.SingleUnitConfiguration)
                        {
                            IntellisetsLoad();
                        }
                        return;
                    }
                    else
                    {
                        if (tmpToShowSetting.FileBuffer == null)
                        {
                            if (setupMode == EnumSetupModes.SingleUnitConfiguration)
                            {
                                IntellisetsLoad();
                            }
                            return;
                        }
                    }
                }

                if (tmpToShowSetting != null)
                {
                    // The whole file is loaded. hasSettingsFileLoaded stays true only while the
                    // model selection below runs and is cleared at the end.
                    tmpToShowSetting.LoadEntireSettingFile();
                    hasSettingsFileLoaded = true;

                    MasterXMLReader xmlreader = new MasterXMLReader();
                    // The model family and display name are looked up from the master XML using
                    // the file's model number.
                    string sModelFamilyName = xmlreader.GetModelParent("ModelFamily", "UnitModelNo", SettingsManager.ModelNumber);
                    string modelname1 = string.Empty;
                    string modelname = xmlreader.GetDisplayModelName(SettingsManager.ModelNumber.Trim(), sModelFamilyName);
                    //  Immediately after load, let us replace * with N first
                    modelname = modelname.Replace("*", "N");


                    // With a controller connected in inspection, a file for another model is
                    // refused. modelforCAN, with each * replaced by N, must equal the file's model
                    // number; otherwise an error shows and the default option is checked. The
                    // browse handler clears isActiveControllerAvailable before calling this
                    // method, so the check does not run on that path.
                    if (SetupModes == EnumSetupModes.ControllerInspection
                        && isActiveControllerAvailable &&
                        modelforCAN.Replace('*', 'N') != SettingsManager.ModelNumber)
                    {
                        hasSettingsFileLoaded = false;
                        System.Windows.Forms.MessageBox.Show(
                            string.Format(MessageResource.ErroLoadingSETFileWhenConnected, modelforCAN.Replace('*', 'N'),
                                SettingsManager.ModelNumber),
                            UIManager.TrimAppName(UIManager.AppName),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        lvstrLoadedFileName = "";
                        lblCurrentFile.Text = "";

                        rbDefaultConfiguration.Checked = true;
                        return;
                    }


                    // The family of the current model is looked up from modelforCAN, with *
                    // replaced by N, and compared with modelInfo.
                    string sCurModelFamilyName = ModelToFamilyNameDictionary[this.modelforCAN.Replace("*", "N")];
                    // If the series  is different then change the intelliset
                    if (modelInfo != sCurModelFamilyName)
                    {
                        selectionModelHandle = false;
                        selectionModelHandle = true;
                        modelname1 = xmlreader.GetDisplayModelName(SettingsManager.ModelNumber.Trim(), sModelFamilyName);

                        // When the file's model differs from modelforCAN,
                        // cbModelNumber_SelectedIndexChanged is called with null arguments to
                        // apply the file's model.
                        if (modelforCAN.Replace('*', 'N') != SettingsManager.ModelNumber)
                        {
                            this.cbModelNumber_SelectedIndexChanged(null, null);
                        }
                    }
                    else
                    {
                        // If the model in the setting file is different than the one selected, then
                        // the model in the seeting file has to be selcetd in the drop down.
                        //Changed the if condition by checking if model numbers were different and also checked if user browsed for file and opened file.
                        if (modelforCAN.Replace('*', 'N') != SettingsManager.ModelNumber && !UIManager.FromEditFileBtnClick)
                        {
                            cbModelNumber_SelectedIndexChanged(null, null);
                        }

                        if (sCurModelFamilyName == modelInfo)
                        {
                            cbModelNumber_SelectedIndexChanged(null, null);
                        }
                    }

                    hasSettingsFileLoaded = false;

                    // Button states are refreshed after the model has been applied.
                    EnableDisableButtonSetting();
                }
            }
        }

        /// <summary>
        /// Browse button click to select the .5et file to be displayed
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">eventargs</param>
        private void OnBrowseSettingsFileButtonClick(object sender, EventArgs e)
        {
            Cursor actCur = Cursor.Current;
            string strSETFullname = string.Empty;
            // If browse is clicked on command center for controller then  Fresh off is false
            Renritia.Common.PropertyHandlers.isProductFreshOff = false;
            // IsSaveDataGrid(false) runs before anything else in the browse.
            IsSaveDataGrid(false);
            
            try
            {
                // Global flags record whether the mode is offline configuration, along with the
                // numeric setup mode, before any file is read.
                Utilities.isOfflineConfigurationFile = setupMode == EnumSetupModes.OfflineConfiguration;

                // for 11.0.0.5022 get the MaintenanceHourMeter from the .set file if it exists.
                Utilities.gliCurrentSetupMode = (int)setupMode;
                // If the grid is edited then the browse button search path should not change from command centerto inspection center
                if (IsDataGridEdited == false && hasErrors == false)  // 11.0.0.5031
                {
                    // The file dialog opens only when the grid has no edits and no errors.
                    // Otherwise the click does nothing beyond the flag updates above and the
                    // finally block.
                    OpenFileDialog ofdFile = new OpenFileDialog();
                    ofdFile.Filter = ConstantResource.SetupFilter;
                    // The first folder offered is SETTINGS under the common folder. After that it
                    // is the path of the last chosen file.
                    if (strDotSetFilePath == "")
                    {
                        strDotSetFilePath = Utilities.glCommonFolderLocationString + "\\SETTINGS\\";
                    }
                    ofdFile.InitialDirectory = strDotSetFilePath;
                    ofdFile.RestoreDirectory = true;

                    if (ofdFile.ShowDialog() == DialogResult.OK)
                    {
                        //checks if the opened .set file is currently in use
                        if (IsFileInUse(ofdFile.FileName))
                            return;

                        //11.0.0.5022 - 11/28/08 - 11011 - Check if this is setting the viewmode to true and System Lock Out
                        //  Intelliset Load Blocked. Set to True to disable intelliset load.
                        Utilities.glblnViewCopyIntelliset = (SetupModes == EnumSetupModes.ViewCopyIntelliset);

                        // Set to True for Intelliset Load During File Load Event
                        Common.PropertyHandlers.blnLoadIntelliset = true;

                        // File.Open with only a mode opens for reading and writing, which fails on
                        // a read-only file, so the attribute is removed first.
                        Utilities.RemoveReadOnlyAttribute(ofdFile.FileName);

                        // A zero-length file is closed and raises InvalidSettingsFile, which goes
                        // to the catch blocks below.
                        FileStream fsOfdFile = File.Open(ofdFile.FileName, FileMode.Open);
                        //Catch if the file is not correct
                        if (fsOfdFile.Length == 0)
                        {
                            fsOfdFile.Close();
                            throw new InvalidSettingsFile("Invalid Settings File");
                        }
                        //11039
                        stdIntellesetSSParamValue = "";
                        // The stored stdIntellesetSSParamValue and its flags are reset for the new
                        // file, as they are when defaults are chosen.
                        isstdIntellesetSSParamCheckforAllInt = false;
                        isSSParamValueChanged = false;
                        isUsedInAllIntellesetValue = false;
                        isUsedInAllIntellesetChanged = false;
                        fsOfdFile.Close();
                        //Fixed: Cannot access the file using .SET file browse button twice
                        strDotSetFilePath = ofdFile.FileName;
                        // strSavedFilePath also takes the chosen path.
                        strSavedFilePath = ofdFile.FileName;

                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;

                        // The chosen path fills both the text box and DotSetFileName.
                        txtSettingsFileName.Text = ofdFile.FileName;
                        DotSetFileName = txtSettingsFileName.Text;
                        //show the Unit number on the form

                        FileInfo LoadedfileInfo = new FileInfo(ofdFile.FileName);
                        // The earlier display name is kept so LoadSettings can restore it if the
                        // file gives no buffer.
                        lvstrPreviousLoadedFileName = lvstrLoadedFileName;
                        lvstrLoadedFileName = LoadedfileInfo.Name;
                        // Extra dots become spaces, so Unit.A1.set becomes Unit A1.set. This value
                        // is replaced a few lines below.
                        if (lvstrLoadedFileName.Replace(".set", string.Empty).Contains("."))
                        {
                            lvstrLoadedFileName = lvstrLoadedFileName.Replace(".set", string.Empty).Replace(".", " ") + ".set";
                        }

                        strSETFullname = txtSettingsFileName.Text.Trim();
                        // Backup the atcurent SettingsAdapter Object
                        tmpSettingsAdapter = SettingsAdapter.Copy(settingsAdapter);
                        // SettingsManager.FileName is set only after settingsAdapter has been
                        // copied into tmpSettingsAdapter, the backup that LoadSettings restores
                        // when the file gives no buffer.
                        SettingsManager.FileName = strSETFullname;
                        FileInfo fileInfo = new FileInfo(strSETFullname);
                        string strFileName;
                        strFileName = fileInfo.Name;
                        // The display name drops .set, turns the remaining dots into spaces and is
                        // cut to 25 characters, so Unit.A1.set becomes Unit A1.
                        strFileName = strFileName.Replace(".set", string.Empty);
                        if (strFileName.Replace(".set", string.Empty).Contains("."))
                        {
                            strFileName = strFileName.Replace(".set", string.Empty).Replace(".", " ");
                        }
                        if (strFileName.Length > 25)
                        {
                            strFileName = strFileName.Substring(0, 25);
                        }
                        lvstrLoadedFileName = strFileName;
                        Utilities.glblnIsDefaultSettings = false;

                        // The controller flag is held aside and cleared for the load, then
                        // restored after LoadSettings. While it is cleared, LoadSettings skips its
                        // connected-model mismatch check.
                        bool tempIsActiveControllerAvailable = isActiveControllerAvailable;

                        isActiveControllerAvailable = false;

                        // While loading .SET file using Browse, cap reference value should get reset
                        ResetCustOpModeValues();
                        // We need to disable the controller operations while loading a file.

                        //We set browse to true here, we reset it in the finally block of prev tab
                        isBrowseClicked = true;

                        // LoadSettings reads the file named by SettingsManager.FileName into the
                        // form.
                        LoadSettings();
                        isActiveControllerAvailable = tempIsActiveControllerAvailable;
                        Utilities.glIsControllerAvailable = isActiveControllerAvailable;	// 11.0.1.5002
                        // Send follows the restored controller flag, whatever LoadSettings set it
                        // to.
                        btnSend.Enabled = isActiveControllerAvailable;


                        // If our machine is not connected to any controller, using browse button if load remote or load card configuration
                        // was not clicked check defaultconfig radio button, if one of the above sent then check the last one
                        rbPreviousConfiguration.Checked = true;

                        //11.0.0.5018, 11.0.0.5621
                        //Forcing the SS Temp Limit to get populated for the limit of t
                        //steps from previously loaded inteillet values.
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.ProductTemperature] as ISection);
                        // Safety shutdown and economy are loaded into the same events grid after
                        // product temperature.
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.SafetyShutdown] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Economy] as ISection);

                        // isBrowseClicked is cleared once the grids have been reloaded.
                        isBrowseClicked = false;
                        Intelliset.strCopy = null;

                        // In view/copy intelliset mode, Save is enabled only when the named file
                        // exists on disk.
                        if (SetupModes == EnumSetupModes.ViewCopyIntelliset)
                        {

                            if (txtSettingsFileName.Text.Trim().Length > 0)
                            {
                                if (System.IO.File.Exists(txtSettingsFileName.Text))
                                {
                                    btnSave.Enabled = true; 
                                }
                                    
                            }

                        }
                        
                        else
                        {
                            //If the Loaded Setting file is a DotSet file generated for 
                            // previous models (.set file needed conversion to be loaded for the current Orion Gen 2/CSmart model), 
                            // then let the user confirm that all parameters functionality works as expected by opening Pre Trip
                            // screen.
                            if (!Utilities.isNgenModel)
                            {
                                // When Utilities.isNgenModel is false and newElementsColl holds
                                // elements, those elements are listed in a DotSetConversionInfo
                                // dialog for the current model.
                                if (newElementsColl != null && newElementsColl.Count > 0)
                                {
                                    DotSetConversionInfo convertedParameters = new DotSetConversionInfo(modelforCAN.Replace('*', 'N'), newElementsColl, DotSetConversionInfo.LaunchMode.NewParametersMode);
                                    convertedParameters.ShowDialog();
                                }
                            }
                            
                            // OH:11.02  Loaded Sensor12.4 setting file will be automatically converted to new one click save button
                            if (Renritia.Common.Members.IsSensor124SetFile == true) 
                            {
                                DialogResult result;
                                // The user is asked whether to save the file again. Yes calls
                                // btnSave_Click, and IsSensor124SetFile is cleared either way.
                                result = MessageBox.Show("\"" + lvstrLoadedFileName + "\"" + MessageResource.FileContainsImportantUpdatesSaveingFileAgain, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (result == DialogResult.Yes)
                                {
                                    this.btnSave_Click(null, null);
                                }

                                Renritia.Common.Members.IsSensor124SetFile = false;
                            }    
                        }
                    }
                    else // When cancel is clicked on browse, the file name should be empty
                    {
                        // Cancel leaves the settings untouched and only clears the dialog's file
                        // name.
                        ofdFile.FileName = string.Empty;
                    }
                }
                return;
            }
            catch (UnknownModelNumber xer)
            {
                // Only one message box should be displayed
                MessageBox.Show(xer.Message, MessageResource.InvalidFile,
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                // An unknown model number checks the default option and runs LoadSettings again.
                rbDefaultConfiguration.Checked = true;
                LoadSettings();
                return;
            }
            catch (System.Exception ex)
            {
                // Other errors, including InvalidSettingsFile for an empty file, go to
                // HandleException. The default option and then the file option are checked in
                // turn.
                HandleException(ex);
                rbDefaultConfiguration.Checked = true;
                rbPreviousConfiguration.Checked = true;
                return;
            }
            finally
            {
                //Set To False - Browse Button Clicked
                //11.0.0.5022 Reset Flag
                Common.PropertyHandlers.blnLoadIntelliset = false;

                // The finally block runs on every exit, including the early return after
                // IsFileInUse. It restores the cursor and clears the intelliset load flag,
                // newElementsColl and isNgenModel.
                this.Cursor = actCur;
                AuditHandler.Trace("Exit: btnBrowseSettingsFile_Click");
                if (newElementsColl != null
                    && newElementsColl.Count > 0)
                {
                    newElementsColl.Clear();
                }
                Renritia.Common.Utilities.isNgenModel = false;
            }
        }

        //11.0.0.5022 - 11103 - Function to load the dependencies to a collection
        //  This will allow .set file load functions to check this collection prior to 
        //  Loading the values from .set file into the control.
        private void LoadDependencyParametersToCollection()
        {
            AuditHandler.Trace("Enter: LoadDependencyParametersToCollection");

            // The IntellisetChildMap dependency parameters replace whatever
            // intellisetchildMapCollection held before.
            intellisetchildMapCollection = MasterXMLReader.GetDependencyParameters("IntellisetChildMap");

        }

        //checks if the file is currently in use
        private static bool IsFileInUse(string fileName)
        {
            try
            {
                // A read-only open succeeds unless the file is locked or unreadable, and the
                // stream is closed at once.
                FileStream fsSetting = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                fsSetting.Close();
                fsSetting.Dispose();
            }
            catch (IOException)
            {
                // Any IOException, which includes a missing file, shows the FileCorrupt message
                // with the file name and reports the file as in use. Other exceptions, such as
                // denied access, are not caught here and reach the caller.
                MessageBox.Show(
                    String.Format(MessageResource.FileCorrupt, Path.GetFileName(fileName)),
                    UIManager.TrimAppName(UIManager.AppName),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return true;
            }
            // False means the file could be opened for reading.
            return false;
        }
    }
}
