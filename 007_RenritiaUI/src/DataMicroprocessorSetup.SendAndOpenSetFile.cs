/*
 * Sends the form's setup sections to the connected controller, opens .set settings files into the
 * form, and keeps the data recorder grids in step with each other. The send handler validates the
 * grids and decides which sections to push from the message type, the connection type and a
 * checkbox dialog. It then refreshes the form and reports success, naming any setpoint-locked
 * compartments through the two formatting helpers. The data recorder sub-tab handler switches
 * pages and either shows slices of the sensors grid or rebuilds a combined grid, whose values
 * ReLoadDisplayAllDataRecorder copies from the events, sensors and intervals grids. Opening a .set
 * file resets per-load state and clears controller availability while LoadSettings runs, then
 * restores it and reloads the combined grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Renritia.ControlLibrary;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;
using Renritia.UI.Dialog;
using Renritia.DataAccess;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Events
        /// <summary>
        /// Handles the Send Button Click event.
        /// This will send the inputs on control.
        /// </summary>
        private void OnSendButtonClick(object sender, EventArgs e)
        {
            // The current cursor is kept so the finally block can assign it back to the form's
            // Cursor on every exit, including the early returns below.
            Cursor cModel = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ControllerAdapter.setActiveControllerNull();
                // The send goes ahead when a controller is present or the connection is wireless.
                // In any other case the outer else branch shows a message and disables the Send
                // button.
                if (ControllerAdapter.ActiveController != null || Members.ConnectionType == ConnectionType.WIRELESS)
                {
                    // A unit in pre-trip stops the send after a warning, before any validation or
                    // SetInfo call.
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, MessageResource.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // For QNTRAX with a data link connected, the sensors grid gets an extra
                    // validation first. A failure returns without the generic error message used
                    // below.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.QNTRAX && this.isDataLinkConnected)
                        if (!ValidateDataGridForSummit(dgvSensors))
                            return;

                    Hashtable htErrors;
                    // ValidateDataGrid fills htErrors. On failure the else branch shows a generic
                    // error and passes the table to IndicateErrors so the bad cells can be marked.
                    if (ValidateDataGrid(out htErrors))
                    {
                        // The controller file name is recorded and GetDataGrid runs before any
                        // SetInfo call, so whatever state GetDataGrid prepares is in place before
                        // the sections are sent.
                        ControllerFileName = ControllerAdapter.ActiveController.FileName;
                        GetDataGrid();
                        ShowStatusMessage("Sending Data....");
                        // There are four paths. QNTRAX asks through the simple dialog. Wireless
                        // with an available controller sends a fixed list without asking. SUMMIT
                        // with an available controller sends a fixed list plus a filtered sensor
                        // section. Anything else asks through the advanced dialog.
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.QNTRAX)
                        {
                            // The dialog is built from the selected tab's text. Cancel returns
                            // before anything is sent, and the finally block still runs.
                            ReeferSetupLiveSend objReeferSetupLiveSend = new ReeferSetupLiveSend(tcSetupDetails.SelectedTab.Text);
                            objReeferSetupLiveSend.ShowDialog();
                            if (objReeferSetupLiveSend.ReeferSetupLiveDialogRes == DialogResult.Cancel)
                            {
                                return;
                            }

                            // When CNF27 is on and only configuration is chosen, the user is told
                            // the setpoint will not change and may still cancel. IsCnf27ON is
                            // reset to false in finally after every send.
                            if (IsCnf27ON && objReeferSetupLiveSend.configOnlyChecked)
                            {
                                if (MessageBox.Show(MessageResource.SetpointNotChangedDueToCNF27setToON, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                                {
                                    return;
                                }
                            }

                            // On the Meters tab the choices map to data-link sensor sections and
                            // the Meters section. On any other tab they map to Configuration and
                            // Functional.
                            if (tcSetupDetails.SelectedTab == tpMeters)//if meters tab is in focus
                            {
                                if (objReeferSetupLiveSend.allDataChecked)
                                {
                                    // With all data chosen, the data-link sensor sections go out
                                    // before Meters. Without a data link, only Meters is sent.
                                    if (this.isDataLinkConnected)
                                        SendDLSensorSections();
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Meters]);
                                }
                                else
                                {
                                    if (objReeferSetupLiveSend.hourMetersOnlyChecked)
                                        ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Meters]);
                                    if (objReeferSetupLiveSend.datarecorderOnlyChecked && this.isDataLinkConnected)
                                        SendDLSensorSections();
                                }
                            }
                            else
                            {
                                // All data sends the data-link sensor sections first (when
                                // connected), then Configuration before Functional. The
                                // single-choice branch below keeps that same relative order.
                                if (objReeferSetupLiveSend.allDataChecked)
                                {
                                    if (this.isDataLinkConnected)
                                        SendDLSensorSections();
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Configuration]);
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Functional]);
                                }
                                else
                                {
                                    if (objReeferSetupLiveSend.configOnlyChecked)
                                        ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Configuration]);
                                    if (objReeferSetupLiveSend.funcOnlyChecked)
                                        ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Functional]);
                                    if (objReeferSetupLiveSend.datarecorderOnlyChecked && this.isDataLinkConnected)
                                        SendDLSensorSections();
                                }
                            }
                        }
                        else if (isActiveControllerAvailable && Members.ConnectionType == ConnectionType.WIRELESS)
                        {
                            // No dialog is shown here. Configuration, Functional, Meters,
                            // CustomMessages, Sensors and Events are sent in that order.
                            // OperatingMode is set to "0" inside the Functional section before
                            // that section goes out.
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Configuration]);
                            //Clear OperatingMode Value
                            (iSections[SectionName.Functional] as Section).UpdateSectionElement("OperatingMode", "0");
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Functional]);
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Meters]);
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.CustomMessages]);
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Sensors]);
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Events]);
                        }
                        else if (isActiveControllerAvailable && MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                        {
                            // The list matches the wireless path except that Sensors is held back
                            // and sent afterwards in two passes.
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Configuration]);
                            //Clear OperatingMode Value
                            (iSections[SectionName.Functional] as Section).UpdateSectionElement("OperatingMode", "0");
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Functional]);
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Meters]);
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.CustomMessages]);
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Events]);

                            // Only Sensors elements whose name contains "RemoteSensor" and whose
                            // value is exactly the string "3" are kept. For example,
                            // RemoteSensor1="3" is kept while RemoteSensor2="1" is dropped. A
                            // value such as " 3" would not match.
                            ArrayList sensorArrayList = new ArrayList();
                            foreach (object obj in (iSections[SectionName.Sensors] as ISection).GetSectionElements())
                            {
                                SectionElement element = null;
                                element = (SectionElement)obj;
                                if (element.Name.Contains("RemoteSensor"))
                                {
                                    if (element.Value == "3")
                                    {
                                        sensorArrayList.Add(obj);
                                    }
                                }
                            }
                            // A new section holds just the filtered elements. It carries the
                            // Sensors section name so the controller receives it under that name.
                            ISection sensorConfigSection = new Section();
                            sensorConfigSection.SetSectionElements(sensorArrayList);
                            sensorConfigSection.Name = SectionName.Sensors.ToString();
                            // The full Sensors section is sent while Members.isSensorConfig is
                            // true. The flag is then cleared before the filtered section is sent,
                            // so the two SetInfo calls run under different flag values.
                            Members.isSensorConfig = true;
                            ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Sensors]);
                            Members.isSensorConfig = false;
                            ControllerAdapter.ActiveController.SetInfo(sensorConfigSection);
                        }
                        else
                        {

                            // The advanced dialog offers per-section checkboxes. Cancel returns
                            // before any SetInfo call.
                            ReferSetupLiveSendAdv objReeferSetupLiveSend = new ReferSetupLiveSendAdv(tcSetupDetails.SelectedTab.Text);
                            objReeferSetupLiveSend.ShowDialog();
                            if (objReeferSetupLiveSend.ReeferSetupLiveDialogRes == DialogResult.Cancel)
                            {
                                return;
                            }
                            // All data sends Meters, Configuration and Functional. Sensors,
                            // Intervals and Events follow with pauses of 1.5 s, 1.5 s and 1 s
                            // between them, then alarm notification information and custom
                            // messages. The sleeps block the UI thread for 4 seconds in total.
                            if (objReeferSetupLiveSend.cbAllData.Checked)
                            {
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Meters]);
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Configuration]);
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Functional]);
                                Thread.Sleep(1500);
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Sensors]);
                                Thread.Sleep(1500);
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Intervals]);
                                Thread.Sleep(1000);
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Events]);
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.AlarmNotificationInformation]);
                                ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.CustomMessages]);
                            }
                            else
                            {
                                // Each checked box sends its own section independently. Alarm
                                // notification information is sent only through the all-data
                                // choice.
                                if (objReeferSetupLiveSend.cbHourMeterData.Checked)
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Meters]);
                                if (objReeferSetupLiveSend.cbConfigData.Checked)
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Configuration]);
                                if (objReeferSetupLiveSend.cbFunctionalData.Checked)
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Functional]);
                                if (objReeferSetupLiveSend.cbCustomMessageData.Checked)
                                {
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.CustomMessages]);
                                }
                                if (objReeferSetupLiveSend.cbDataRecorderData.Checked)
                                {
                                    // The data recorder choice sends Sensors, Intervals and Events
                                    // with the same 1.5 s, 1.5 s and 1 s pauses as the all-data
                                    // path, here starting with a pause.
                                    Thread.Sleep(1500);
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Sensors]);
                                    Thread.Sleep(1500);
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Intervals]);
                                    Thread.Sleep(1000);
                                    ControllerAdapter.ActiveController.SetInfo((ISection)iSections[SectionName.Events]);
                                }
                            }
                        }

                        // After sending, the grid's edited flag is cleared. The intelliset edited
                        // flag is cleared only in predefined intelliset mode.
                        ShowStatusMessage("Refreshing Data....");
                        IsDataGridEdited = false;

                        if (SetupModes == EnumSetupModes.Predefined_Intelliset && IsIntellisetGridEdited)
                        {
                            IsIntellisetGridEdited = false;
                        }

                        //Refresh the data after sending.
                        OnRefreshButtonClick(null, null);
                        // Save is enabled only after the refresh that follows a successful send.
                        btnSave.Enabled = true;

                        // A non-empty locked-compartment list turns the success text into the
                        // defrost notice built by GetSetpointUpdateMessage. The list is set to
                        // null in finally, so it affects only this send's message.
                        if (Utilities.SetpointLockedCompartmentsList != null && Utilities.SetpointLockedCompartmentsList.Count > 0)
                            MessageBox.Show(GetSetpointUpdateMessage(), ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show(MessageResource.SetupInfoSentSuccess, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // The audit entry is written only on the path where validation passed and
                        // the sections were sent without an exception.
                        AuditHandler.AuditLog(Privileges.DataMicroprocessorSetupInfoSend.ToString(), (int)Privileges.DataMicroprocessorSetupInfoSend);
                        ShowStatusMessage("Done");
                    }
                    else
                    {
                        MessageBox.Show(MessageResource.ValidateErrorMessage,
                                        ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        IndicateErrors(htErrors);
                    }
                }
                else
                {
                    // No controller is connected and the connection is not wireless. After the
                    // message, Send stays disabled until other code enables it again.
                    MessageBox.Show(MessageResource.ValidationForMicroProcessorConnected, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnSend.Enabled = false;
                }
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Reflection invocation failures go to the driver-specific handler, and all other
                // listed types go to HandleException.
                HandleDriverException(ex);
            }
            catch (FileNotFoundException ex)
            {
                HandleException(ex);
            }
            catch (ConfigurationErrorsException ex)
            {
                HandleException(ex);
            }
            catch (ConnectionErrorException ex)
            {
                HandleException(ex);
            }
            catch (CommunicationErrorException ex)
            {
                // A communication error whose message contains CommunicationSuccessCode re-enables
                // the model family and number combo boxes and is handled as a COM error. Any other
                // message goes to the generic handler.
                if (ex.Message.Contains(CommunicationSuccessCode))
                {
                    cbModelFamily.Enabled = true;
                    cbModelNumber.Enabled = true;
                    this.HandleComErrorException();
                }
                else
                    this.HandleException(ex);
            }
            catch (IncrementsNotFound ex)
            {
                HandleException(ex);
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException is handled as a COM error only when no controller is
                // active. In every other case it is dropped with no message.
                if (ControllerAdapter.ActiveController == null)
                {
                    this.HandleComErrorException();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                // The finally block runs after every return and exception. It clears the CNF27
                // flag, restores the cursor, traces the exit and nulls the locked-compartment
                // list.
                IsCnf27ON = false;
                this.Cursor = cModel;
                AuditHandler.Trace("Exit: btnSend_Click");
                Utilities.SetpointLockedCompartmentsList = null;
            }
        }
        /// <summary>
        /// Joins the locked compartment names into one English list and appends it to the success
        /// and defrost texts. One entry gives "C1", two give "C1 &amp; C3", and three give "C1, C2
        /// &amp; C3". Any other count leaves the list empty. The format "{1}.{0}{2} {3}" produces
        /// the success text, a period, a newline, the defrost text, a space and the list. For
        /// example, [COMPARTMENT2] gives "&lt;success&gt;.\n&lt;defrost&gt; C2". The caller invokes
        /// this only when the list has at least one entry.
        /// </summary>
        private string GetSetpointUpdateMessage()
        {
            string message1 = string.Empty;

            if (Utilities.SetpointLockedCompartmentsList.Count == 1)
            {
                message1 = GetCompartmentName(Utilities.SetpointLockedCompartmentsList[0]);
            }
            else if (Utilities.SetpointLockedCompartmentsList.Count == 2)
            {
                message1 = GetCompartmentName(Utilities.SetpointLockedCompartmentsList[0]) + " & " +
                    GetCompartmentName(Utilities.SetpointLockedCompartmentsList[1]);
            }
            else if (Utilities.SetpointLockedCompartmentsList.Count == 3)
            {
                message1 = GetCompartmentName(Utilities.SetpointLockedCompartmentsList[0]) + ", " +
                    GetCompartmentName(Utilities.SetpointLockedCompartmentsList[1]) + " & " +
                    GetCompartmentName(Utilities.SetpointLockedCompartmentsList[2]);
            }

            return string.Format("{1}.{0}{2} {3}", Environment.NewLine, MessageResource.SetupInfoSentSuccess, MessageResource.SetpointCannotbeChangedDuringDefrost, message1);
        }
        /// <summary>
        /// Maps the three compartment values to the short labels C1, C2 and C3. Any other value
        /// returns an empty string.
        /// </summary>
        private string GetCompartmentName(COMPARTMENT compartment)
        {
            string compartmentName = string.Empty;
            switch (compartment)
            {

                case COMPARTMENT.COMPARTMENT1:
                    compartmentName = "C1";
                    break;
                case COMPARTMENT.COMPARTMENT2:
                    compartmentName = "C2";
                    break;
                case COMPARTMENT.COMPARTMENT3:
                    compartmentName = "C3";
                    break;
            }
            return compartmentName;
        }

        /// <summary>
        /// Handles the data recorder sub tab click event.
        /// This will select the matching data recorder page and rows.
        /// </summary>
        private void tcDataRecorderSubTab_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender's name minus its first three characters picks the tab page "tp" plus
                // the rest. A button named "btnEvents" selects "tpEvents". A name shorter than
                // three characters throws, and the catch below logs it.
                tcDataRecorder.SelectedTab = tcDataRecorder.TabPages["tp" + ((TabStripButton)sender).Name.Remove(0, 3)];
                if (((TabStripButton)sender).Name.Remove(0, 3) == "ContSensors")
                {
                    tcDataRecorder.SelectedTab = tcDataRecorder.TabPages["tpSensors"];
                    // Every row is hidden first, so only the slice shown next stays visible. With
                    // 14 rows, ContSensors shows rows 0–9 and RecSensors shows rows 10–13.
                    for (int iRowCount = 0; iRowCount < dgvSensors.RowCount; iRowCount++)
                    {
                        dgvSensors.Rows[iRowCount].Visible = false;
                    }
                    if (dgvSensors.RowCount > 0)
                    {
                        for (int iRowCount = 0; iRowCount < 10; iRowCount++)
                        {
                            dgvSensors.Rows[iRowCount].Visible = true;
                        }
                    }
                }

                if (((TabStripButton)sender).Name.Remove(0, 3) == "RecSensors")
                {
                    tcDataRecorder.SelectedTab = tcDataRecorder.TabPages["tpSensors"];
                    for (int iRowCount = 0; iRowCount < dgvSensors.RowCount; iRowCount++)
                    {
                        dgvSensors.Rows[iRowCount].Visible = false;
                    }
                    if (dgvSensors.RowCount > 0)
                    {
                        for (int iRowCount = 10; iRowCount < dgvSensors.RowCount; iRowCount++)
                        {
                            dgvSensors.Rows[iRowCount].Visible = true;
                        }
                    }
                }
                if (((TabStripButton)sender).Name.Remove(0, 3) == "DisplayAllParametersDataRecorder")
                {
                    //Initialization
                    dgvEventsAndIntervals.Rows.Clear();
                    // The count check follows the Clear call, so the combined grid is rebuilt from
                    // scratch on each click. Intervals, Sensors and Events are loaded in that
                    // order, then current values are copied in.
                    if (dgvEventsAndIntervals.Rows.Count <= 0)
                    {
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Intervals] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Sensors] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Events] as ISection);
                        ReLoadDisplayAllDataRecorder();
                    }
                }
                AuditHandler.Trace("Exit: tcDataRecorderSubTab_Click");
            }
            catch (Exception ex)
            {
                // Errors are written to both the exception log and the CAN log. No message is
                // shown, and the tab switch may be left partly applied.
                ZenithExceptionHandler.LogExceptions(ex);
                CANLogger.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// For each row of the combined grid, copies the UseForAllIntellisets and Value cells from
        /// the first row with the same element name. It searches the events grid first, then
        /// sensors, then intervals, and the first match wins. Rows with no match keep what
        /// LoadDataGrid put there. A null element cell throws, the catch logs it, and the remaining
        /// rows are left as they are.
        /// </summary>
        public void ReLoadDisplayAllDataRecorder()
        {
            try
            {
                foreach (DataGridViewRow dgvERow in dgvEventsAndIntervals.Rows)
                {
                    // Column 0 visibility mirrors the events grid. It is set once per row, so
                    // nothing is set when the combined grid has no rows.
                    dgvEventsAndIntervals.Columns[0].Visible = dgvEvents.Columns[0].Visible;
                    bool isValueSet = false;
                    foreach (DataGridViewRow dgvrow in dgvEvents.Rows)
                    {
                        if (dgvERow.Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvrow.Cells["dgvEventsElement"].Value.ToString())
                        {
                            dgvERow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgvrow.Cells["dgvEventsUseForAllIntellisets"].Value;
                            dgvERow.Cells["dgvEventsAndIntervalsValue"].Value = dgvrow.Cells["dgvEventsValue"].Value;
                            isValueSet = true;
                            break;
                        }
                    }
                    // The sensors grid is searched only when the events grid had no row with this
                    // element name.
                    if (!isValueSet)
                    {
                        foreach (DataGridViewRow dgvrow in dgvSensors.Rows)
                        {
                            if (dgvERow.Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvrow.Cells["dgvSensorsElement"].Value.ToString())
                            {
                                dgvERow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgvrow.Cells["dgvSensorsUseForAllIntellisets"].Value;
                                dgvERow.Cells["dgvEventsAndIntervalsValue"].Value = dgvrow.Cells["dgvSensorsValue"].Value;
                                isValueSet = true;
                                break;
                            }
                        }
                    }
                    // Intervals is the last fallback, so it needs no isValueSet flag of its own.
                    if (!isValueSet)
                    {
                        foreach (DataGridViewRow dgvrow in dgvIntervals.Rows)
                        {
                            if (dgvERow.Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvrow.Cells["dgvIntervalsElement"].Value.ToString())
                            {
                                dgvERow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgvrow.Cells["dgvIntervalsUseForAllIntellisets"].Value;
                                dgvERow.Cells["dgvEventsAndIntervalsValue"].Value = dgvrow.Cells["dgvIntervalsValue"].Value;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// This will open the .set file with settings
        /// </summary>
        public void OpenSetfile(string setFilePath)
        {
            // The cursor is kept, and the fresh-off flag and save-grid state are reset before the
            // try block, so they change even when no file gets loaded.
            Cursor cProtected = Cursor.Current;
            string strDotSetFileName = string.Empty;
            PropertyHandlers.isProductFreshOff = false;
            IsSaveDataGrid(false);
            try
            {
                Utilities.gliCurrentSetupMode = ((int)setupMode);
                // A file is loaded only when the grids hold no unsaved edits and no errors. In any
                // other case only the finally block runs.
                if (!IsDataGridEdited && !hasErrors)
                {
                    PropertyHandlers.blnLoadIntelliset = true;

                    // File.Open with just a mode opens for read/write, which would fail on a
                    // read-only file, so the attribute is removed first. A missing path throws
                    // into the generic catch.
                    Utilities.RemoveReadOnlyAttribute(setFilePath);

                    FileStream fileSettings = File.Open(setFilePath, FileMode.Open);

                    // An empty file is rejected. The exception reaches the generic catch, which
                    // calls HandleException and resets the configuration radio buttons.
                    if (fileSettings.Length == 0)
                    {
                        fileSettings.Close();
                        throw new InvalidSettingsFile("Invalid Settings File");
                    }
                    else
                    {
                        // The intelliset tracking fields are reset so values from the previously
                        // loaded file do not carry over.
                        stdIntellesetSSParamValue = "";
                        isstdIntellesetSSParamCheckforAllInt = false;
                        isSSParamValueChanged = false;
                        isUsedInAllIntellesetValue = false;
                        isUsedInAllIntellesetChanged = false;
                        fileSettings.Close();
                        strDotSetFilePath = setFilePath;
                        strSavedFilePath = setFilePath;

                        // DoEvents lets pending UI messages run before the wait cursor is shown.
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;

                        txtSettingsFileName.Text = setFilePath;
                        DotSetFileName = txtSettingsFileName.Text;

                        FileInfo objSetfile = new FileInfo(setFilePath);
                        // The previous display name is kept. Any dots left after removing ".set"
                        // become spaces, so "unit.v2.set" is shown as "unit v2.set".
                        this.lvstrPreviousLoadedFileName = this.lvstrLoadedFileName;
                        this.lvstrLoadedFileName = objSetfile.Name;
                        if (this.lvstrLoadedFileName.Replace(".set", string.Empty).Contains("."))
                        {
                            this.lvstrLoadedFileName = (this.lvstrLoadedFileName.Replace(".set", string.Empty).Replace(".", " ")) + ".set";
                        }

                        strDotSetFileName = (this.txtSettingsFileName.Text).Trim();
                        //Copying a TmpSettingsAdapter just in case user cancels.
                        this.tmpSettingsAdapter = SettingsAdapter.Copy(this.settingsAdapter);

                        //This is Very Critical , if you are not doing Loading default
                        //You have to clear all the Variables which are being used
                        this.SettingsManager.FileName = strDotSetFileName;

                        // The alarm notification name is the file name without ".set", with dots
                        // turned into spaces and cut to 25 characters. A 30-character name keeps
                        // its first 25. When it is cut, the display name takes this shorter value,
                        // which has no ".set" suffix.
                        string AlarmNotificationModelFileName = new FileInfo(strDotSetFileName).Name;
                        AlarmNotificationModelFileName = AlarmNotificationModelFileName.Replace(".set", string.Empty);
                        if (AlarmNotificationModelFileName.Replace(".set", string.Empty).Contains("."))
                        {
                            AlarmNotificationModelFileName = AlarmNotificationModelFileName.Replace(".set", string.Empty).Replace(".", " ");
                        }

                        if (AlarmNotificationModelFileName.Length > 25)
                        {
                            AlarmNotificationModelFileName = AlarmNotificationModelFileName.Substring(0, 25);
                            this.lvstrLoadedFileName = AlarmNotificationModelFileName;
                        }

                        // The loaded file replaces default settings, so the default-settings flag
                        // is cleared.
                        Utilities.glblnIsDefaultSettings = false;

                        // Controller availability is saved and set to false while LoadSettings
                        // runs, and it is restored right after.
                        bool bIsControllerAvailable = this.isActiveControllerAvailable;
                        this.isActiveControllerAvailable = false;

                        ResetCustOpModeValues();

                        // For model family index 2, the model number text with '*' replaced by 'N'
                        // is mapped. "16 Configs" gives "Standard 16" and "32 Configs" gives
                        // "Standard 32". Any other text leaves glSummitModelNum unchanged. Other
                        // families set it to null.
                        if (cbModelFamily.SelectedIndex == 2)
                        {
                            string strMN = cbModelNumber.SelectedItem.ToString().Replace('*', 'N');
                            if (strMN == "16 Configs")
                                Utilities.glSummitModelNum = "Standard 16";
                            if (strMN == "32 Configs")
                                Utilities.glSummitModelNum = "Standard 32";
                        }
                        else
                            Utilities.glSummitModelNum = null;

                        //This is to handle a Case where a Connection is already available with out Dll and Model 
                        if (cbModelFamily.Enabled == false)
                        {
                            // A disabled model family combo box forces the global controller flag
                            // to true before LoadSettings. That flag is overwritten again after
                            // loading.
                            Utilities.glIsControllerAvailable = true;
                        }

                        // isBrowseClicked stays true through LoadSettings and the combined grid
                        // reload, and is cleared after both.
                        isBrowseClicked = true;

                        // The file name box is assigned the path again after LoadSettings, and the
                        // label shows the cleaned display name.
                        LoadSettings();
                        txtSettingsFileName.Text = setFilePath;
                        lblCurrentFile.Text = string.Format("{0}: {1}", ControlResource.CurrentFile, this.lvstrLoadedFileName);

                        // Send is enabled only when a controller is available. Outside custom
                        // setup, the model combo boxes are editable only without a controller.
                        this.isActiveControllerAvailable = bIsControllerAvailable; ;
                        Utilities.glIsControllerAvailable = this.isActiveControllerAvailable;
                        btnSend.Enabled = isActiveControllerAvailable;
                        if (SetupModes != EnumSetupModes.Custom_Setup)
                        {
                            cbModelFamily.Enabled = cbModelNumber.Enabled = !isActiveControllerAvailable;
                        }

                        rbPreviousConfiguration.Checked = true;

                        // The combined grid is loaded in the same order as in the sub-tab handler:
                        // Intervals, Sensors, then Events.
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Intervals] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Sensors] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Events] as ISection);
                        isBrowseClicked = false;

                        Intelliset.strCopy = null;

                        // The offline-file flag follows the setup mode of this load.
                        Utilities.isOfflineConfigurationFile = (setupMode == EnumSetupModes.Offline ? true : false);

                        if (SetupModes != EnumSetupModes.Custom_Setup)
                        {
                            // Outside custom setup, a non-Ngen model that reported new elements
                            // during loading shows the conversion dialog. The collection is
                            // cleared in finally, so each load starts empty.
                            if (Utilities.isNgenModel == false && this.newElementsColl != null && this.newElementsColl.Count > 0)
                            {
                                DotSetConversionInfo objDotSetConversionInfo = new DotSetConversionInfo(cbModelNumber.SelectedItem.ToString().Replace('*', 'N'), this.newElementsColl, DotSetConversionInfo.LaunchMode.NewParametersMode);
                                objDotSetConversionInfo.ShowDialog();
                            }

                            //To save a Sensor124 setfile to include missing values
                            if (Members.IsSensor124SetFile == true)
                            {
                                // A Sensor124 file prompts for a resave, and Yes runs the Save
                                // handler. The flag is cleared whatever the answer.
                                if (MessageBox.Show(("\"" + this.lvstrLoadedFileName + "\"" +
                                    MessageResource.FileContainsImportantUpdatesSaveingFileAgain), UIManager.TrimAppName(UIManager.AppName),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    this.btnSave_Click(null, null);
                                }
                                Members.IsSensor124SetFile = false;
                            }
                        }
                    }

                }
            }
            catch (UnknownModelNumber ex)
            {
                // An unknown model number switches the form to default configuration and reloads
                // settings from it.
                MessageBox.Show(ex.Message, MessageResource.InvalidFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
                rbDefaultConfiguration.Checked = true;
                LoadSettings();
            }
            catch (Exception ex)
            {
                // After handling, the default radio button is checked and then the previous one.
                // Each change raises CheckedChanged, and the form ends with the previous
                // configuration selected.
                HandleException(ex);
                rbDefaultConfiguration.Checked = true;
                rbPreviousConfiguration.Checked = true;
            }
            finally
            {
                // The finally block runs for every outcome. It clears the load flag, restores the
                // cursor, clears the new-elements collection and resets the Ngen flag.
                PropertyHandlers.blnLoadIntelliset = false;
                this.Cursor = cProtected;
                if (this.newElementsColl.Count > 0)
                {
                    this.newElementsColl.Clear();
                }
                Utilities.isNgenModel = false;
                AuditHandler.Trace("Exit: btnBrowseSettingsFile_Click");
            }
        }

        /// <summary>
        /// Returns true, after a corrupt-file message, when opening the file for reading throws an
        /// IOException, and false when the open succeeds. A missing file counts as in use because
        /// FileNotFoundException derives from IOException. UnauthorizedAccessException is not an
        /// IOException, so it reaches the caller.
        /// </summary>
        private static bool IsFileInUse(string fileName)
        {
            try
            {
                // The stream is opened read-only and closed at once. Only whether the open throws
                // matters.
                FileStream testFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                testFileStream.Close();
                testFileStream.Dispose();
            }
            catch (IOException)
            {
                MessageBox.Show(string.Format(MessageResource.FileCorrupt, Path.GetFileName(fileName)), UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }
        #endregion

    }

}
