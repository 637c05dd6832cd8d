/*
 * Sets the controller clock, reads it back, and sends edited setup data from the pre-inspection
 * form to the controller. A clock send takes the time from the PC clock or from the user's pickers
 * and encodes it for the connection type and message protocol. It then writes the time and reads
 * the clock back through LoadMicroprocessorDate, so the display shows what the controller holds.
 * The shared sectionDateTime field carries the controller's time section between reads and writes,
 * and GetSectionElement is the lookup both directions use. A setup send validates the grid, picks
 * a send path from the protocol and the user's dialog choices, then refreshes the form and reports
 * the result.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Enumerations = Renritia.Common.Enumerations;

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Assigns a localized caption from ControlResource to each tab strip button. The
        /// configuration and functional "display all parameters" buttons share the same resource
        /// string.
        /// </summary>
        private void LocalizeTabStripButtons()
        {
            tsbSetPointAndRangeLock.Text = ControlResource.TsbSetpointRangeLock;
            tsbStartStopSetting.Text = ControlResource.TsbStartStopSettings;
            tsbIntellisetAndProductShieldSettings.Text = ControlResource.TsbIntellisetProductShieldSettings;
            tsbEngineSettings.Text = ControlResource.TsbEngineSettings;
            tsbAlarmSettings.Text = ControlResource.TsbAlarmSettings;
            tsbOtherSettings.Text = ControlResource.TsbOtherSettings;
            tsbRailSettings.Text = ControlResource.TsbRailSettings;
            tsbRemoteSensorsAndSwitches.Text = ControlResource.TsbRemoteSensorsAndSwitches;
            tsbMeters.Text = ControlResource.TsbMeters;
            tsbAutoFreshAirSettings.Text = ControlResource.TsbAutoFreshAirSettings;
            tsbDisplayAllParameters.Text = ControlResource.TsbDisplayAllParameters;
            tsbEconomySettings.Text = ControlResource.TsbEconomySettings;
            tsbTemperatureControlSettings.Text = ControlResource.TsbTemperatureControlSettigns;
            tsbStartStopSettingsFunctional.Text = ControlResource.TsbStartOrStopSettings;
            tsbOverrides.Text = ControlResource.TsbOverrides;
            tsbViewingPreferences.Text = ControlResource.TsbViewingPreferences;
            tsbResetMaintenanceHourMeters.Text = ControlResource.TsbResetMaintenanceHourMeters;
            tsbFunctionalOtherSettings.Text = ControlResource.TsbFunctionalOtherSettings;
            tsbDisplayAllParametersFunctional.Text = ControlResource.TsbDisplayAllParameters;
            AuditHandler.Trace("Exit: Localize");
        }

        /// <summary>
        /// Click handler for sending the clock. It makes sure sectionDateTime holds a time section
        /// from the controller before SetDateTimeToController fills it, because SetDateTime writes
        /// into that section's existing elements rather than building new ones. Any exception
        /// raised here, including one from GetTime, is caught with no message shown.
        /// </summary>
        private void btnTimeSend_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ControllerAdapter.setActiveControllerNull();
                // The first send fetches the section; later sends reuse the one already held in
                // the field.
                if (sectionDateTime == null)
                {
                    sectionDateTime = ControllerAdapter.ActiveController.GetTime();
                }
                SetDateTimeToController();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the chosen date and time to the controller, then reads it back. It checks for a
        /// connected controller, then for a running pre-trip, then branches on protocol. STANDARD
        /// writes a raw DL_TIME block over the data link; every other protocol fills the time
        /// section through SetDateTime and sends it with SetTime. Each exception type is traced
        /// first. Errors wrapped in TargetInvocationException go to HandleDriverException and the
        /// rest go to HandleException.
        /// </summary>
        private void SetDateTimeToController()
        {
            try
            {
                if (ControllerAdapter.ActiveController != null)
                {
                    // While a pre-trip is in progress the write is refused, so nothing is sent and
                    // no audit entry is made.
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        // Data-link write target: table 3, block 1, offset 0, six bytes long. Six
                        // DL_TIME fields are set below.
                        CMessage message = new CMessage();
                        message.table = 3;
                        message.block = 1;
                        message.offset = 0;
                        message.messageLength = 6;
                        DL_TIME time = default(DL_TIME);
                        string dateTimeText;
                        // The date comes from the user's date picker and the time from the
                        // separate time picker, unless the PC-time radio button is checked. The
                        // combined text is parsed again with Convert.ToDateTime, so the format
                        // strings must produce text the current culture can read.
                        if (!rBtnPcdatetime.Checked)
                        {
                            dateTimeText = dtUserDate.Value.Date.ToString(ConstantResource.DateFormat1) + " " + dtUserTime.Value.ToString(ConstantResource.TimeFormat);
                        }
                        else
                        {
                            dateTimeText = DateTime.Now.Date.ToString(ConstantResource.DateFormat1) + " " + DateTime.Now.ToString(ConstantResource.TimeFormat);
                        }
                        DateTime dateTime = Convert.ToDateTime(dateTimeText);
                        // This layout writes no seconds, only day, weekday (Sunday is 0 from
                        // DayOfWeek), hour, minute, a 1-based month and a two-digit year.
                        time.day = Convert.ToChar(dateTime.Day);
                        time.dayOfWeek = Convert.ToChar((int)dateTime.DayOfWeek);
                        time.hour = Convert.ToChar(dateTime.Hour);
                        time.minute = Convert.ToChar(dateTime.Minute);
                        time.month = Convert.ToChar(dateTime.Month);
                        // Two-digit year: 1999 gives 99, and 2024 gives 124, which is reduced to
                        // 24. LoadMicroprocessorDate reverses this by adding 2000 below 80 and
                        // 1900 otherwise, so 24 reads back as 2024 and 99 as 1999.
                        int year = dateTime.Year - 1900;
                        if (year >= 100)
                        {
                            year -= 100;
                        }
                        time.year = Convert.ToChar(year);
                        // Converts the filled struct to the byte array that DLWrite sends with the
                        // message header above.
                        byte[] data = Members.Unpack(time);
                        StandardMessageType.DLWrite(message, data);
                    }
                    else
                    {
                        string dateTimeText;
                        if (!rBtnPcdatetime.Checked)
                        {
                            dateTimeText = dtUserDate.Value.Date.ToString(ConstantResource.DateFormat1) + " " + dtUserTime.Value.ToString(ConstantResource.TimeFormat);
                        }
                        else
                        {
                            // For the PC clock this path formats the date with
                            // ConstantResource.DateFormat, while the user-picked path uses
                            // DateFormat1.
                            dateTimeText = DateTime.Now.Date.ToString(ConstantResource.DateFormat) + " " + DateTime.Now.ToString(ConstantResource.TimeFormat);
                        }
                        DateTime dateTime = Convert.ToDateTime(dateTimeText);
                        // Dates before 2009 are rejected for network connections and for the
                        // Extended protocol. Other non-standard protocols on a non-network
                        // connection skip this check.
                        if (Members.ConnectionType == Enumerations.ConnectionType.Network || MessageAdapter.m_enum_MessageType == enum_MessageType.Extended)
                        {
                            if (dateTime.Year < 2009)
                            {
                                MessageBox.Show(MessageResource.ValidationForDateforRenritia, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        // SetDateTime overwrites the elements of the shared sectionDateTime and
                        // returns that same object. The section sent is therefore the one fetched
                        // earlier by btnTimeSend_Click or LoadMicroprocessorDate.
                        sectionDateTime = SetDateTime(dateTime);
                        ControllerAdapter.ActiveController.SetTime(sectionDateTime);
                    }
                    // The audit entry and confirmation appear only after either write path has
                    // finished without throwing.
                    AuditHandler.AuditLog(Enumerations.Privileges.SetDateTime.ToString(), (int)Enumerations.Privileges.SetDateTime);
                    MessageBox.Show(MessageResource.DateTimeCmdSent, ControlResource.Commands, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Reads the clock back so the display matches the controller. For network
                    // connections no new read happens, so the display comes from the section just
                    // written.
                    LoadMicroprocessorDate();
                }
                else
                {
                    MessageBox.Show(MessageResource.ControllerDisconnected, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (TargetInvocationException ex)
            {
                AuditHandler.Trace("TargetInvocationException" + ex);
                HandleDriverException(ex);
            }
            catch (FileNotFoundException ex)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + ex);
                HandleException(ex);
            }
            catch (ConnectionErrorException ex)
            {
                AuditHandler.Trace("ConnectionErrorException" + ex);
                HandleException(ex);
            }
            catch (ConfigurationErrorsException ex)
            {
                AuditHandler.Trace("ConfigurationErrorsException" + ex);
                HandleException(ex);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex);
                HandleException(ex.Message);
            }
        }

        /// <summary>
        /// Encodes dateTime into the existing sectionDateTime elements as decimal strings, with
        /// year and month shaped by the connection and protocol. For March 2024: network gives 2024
        /// and 3, Extended gives 24 and 3, and anything else gives 124 and a 0-based month of 2.
        /// The network check comes first, so a network link using the Extended protocol still gets
        /// the full year. If an element name is missing, GetSectionElement returns null, the
        /// assignment throws, and the caller's handler reports it.
        /// </summary>
        private ISection SetDateTime(DateTime dateTime)
        {
            int year = 0;
            int month = 0;
            if (Members.ConnectionType == Enumerations.ConnectionType.Network)
            {
                year = dateTime.Year;
                month = dateTime.Month;
            }
            else if (MessageAdapter.m_enum_MessageType == enum_MessageType.Extended)
            {
                year = dateTime.Year - 2000;
                month = dateTime.Month;
            }
            else
            {
                year = dateTime.Year - 1900;
                month = dateTime.Month - 1;
            }
            GetSectionElement(ConstantResource.Year, sectionDateTime).Value = year.ToString();
            GetSectionElement(ConstantResource.Month, sectionDateTime).Value = month.ToString();
            GetSectionElement(ConstantResource.Day, sectionDateTime).Value = dateTime.Day.ToString();
            GetSectionElement(ConstantResource.Hour, sectionDateTime).Value = dateTime.Hour.ToString();
            GetSectionElement(ConstantResource.Minute, sectionDateTime).Value = dateTime.Minute.ToString();
            GetSectionElement(ConstantResource.Second, sectionDateTime).Value = dateTime.Second.ToString();
            return sectionDateTime;
        }

        /// <summary>
        /// Searches the section's elements in order and returns the first whose name equals name
        /// exactly (ordinal, case-sensitive), or null when none matches. The section itself must
        /// not be null, because its elements are enumerated directly.
        /// </summary>
        private ISectionElement GetSectionElement(string name, ISection section)
        {
            ISectionElement result = null;
            foreach (ISectionElement element in section.GetSectionElements())
            {
                if (element.Name.Equals(name))
                {
                    result = element;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the controller clock, shows it in the microprocessor date and time fields, and
        /// returns it. Non-network connections fetch the section again with GetTime, while network
        /// connections reuse whatever sectionDateTime already holds. The method returns
        /// DateTime.Now, leaving the fields unchanged, in three cases: no controller is active, any
        /// of the six elements is missing or empty, or parsing or building the date throws.
        /// </summary>
        private DateTime LoadMicroprocessorDate()
        {
            DateTime controllerDate = DateTime.Now;
            try
            {
                if (ControllerAdapter.ActiveController != null)
                {
                    int year = 0;
                    int month = 0;
                    int day = 0;
                    int hour = 0;
                    int minute = 0;
                    int second = 0;
                    bool isValid = false;
                    if (Members.ConnectionType != Enumerations.ConnectionType.Network)
                    {
                        sectionDateTime = ControllerAdapter.ActiveController.GetTime();
                    }
                    ISectionElement yearElement = GetSectionElement(ConstantResource.Year, sectionDateTime);
                    ISectionElement monthElement = GetSectionElement(ConstantResource.Month, sectionDateTime);
                    ISectionElement dayElement = GetSectionElement(ConstantResource.Day, sectionDateTime);
                    ISectionElement hourElement = GetSectionElement(ConstantResource.Hour, sectionDateTime);
                    ISectionElement minuteElement = GetSectionElement(ConstantResource.Minute, sectionDateTime);
                    ISectionElement secondElement = GetSectionElement(ConstantResource.Second, sectionDateTime);
                    // All six elements must exist and hold text; otherwise isValid stays false and
                    // nothing on screen changes.
                    if (yearElement != null && monthElement != null && dayElement != null && hourElement != null && minuteElement != null && secondElement != null
                        && !string.IsNullOrEmpty(yearElement.Value) && !string.IsNullOrEmpty(monthElement.Value) && !string.IsNullOrEmpty(dayElement.Value)
                        && !string.IsNullOrEmpty(hourElement.Value) && !string.IsNullOrEmpty(minuteElement.Value) && !string.IsNullOrEmpty(secondElement.Value))
                    {
                        // int.Parse throws on non-numeric text. The catch below logs the
                        // exception, and the method returns the PC time.
                        year = int.Parse(yearElement.Value);
                        month = int.Parse(monthElement.Value);
                        day = int.Parse(dayElement.Value);
                        hour = int.Parse(hourElement.Value);
                        minute = int.Parse(minuteElement.Value);
                        second = int.Parse(secondElement.Value);
                        isValid = true;
                    }
                    if (isValid)
                    {
                        if (Members.ConnectionType != Enumerations.ConnectionType.Network)
                        {
                            // Reverses the write encoding. Extended adds 2000, so 24 becomes 2024.
                            // ADVANCED stores months 0-based, so 2 becomes March, and uses a year
                            // window of 2000 below 80 and 1900 otherwise (99 gives 1999). STANDARD
                            // uses the same window with a month that is already 1-based. Any other
                            // protocol leaves both offsets at zero, so the stored values are used
                            // as they are.
                            int yearOffset = 0;
                            int monthOffset = 0;
                            if (MessageAdapter.m_enum_MessageType == enum_MessageType.Extended)
                            {
                                yearOffset = 2000;
                                monthOffset = 0;
                            }
                            else if (MessageAdapter.m_enum_MessageType == enum_MessageType.ADVANCED)
                            {
                                monthOffset = 1;
                                yearOffset = year < 80 ? 2000 : 1900;
                            }
                            else if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                            {
                                monthOffset = 0;
                                yearOffset = year < 80 ? 2000 : 1900;
                            }
                            // The DateTime constructor throws on out-of-range parts, such as month
                            // 0 or 31 April. That exception lands in the catch, and the display is
                            // not updated.
                            controllerDate = new DateTime(year + yearOffset, month + monthOffset, day, hour, minute, second);
                        }
                        else
                        {
                            // Network sections carry a full year and a 1-based month, so no
                            // offsets apply.
                            controllerDate = new DateTime(year, month, day, hour, minute, second);
                        }
                        // A valid read restores a white background and black text on both
                        // microprocessor fields.
                        txtMicrprocessorDate.BackColor = Color.White;
                        txtMicrprocessorDate.ForeColor = Color.Black;
                        txtMicrprocessorTime.BackColor = Color.White;
                        txtMicrprocessorTime.ForeColor = Color.Black;
                        txtMicrprocessorDate.Value = controllerDate;
                        // The time box shows 12-hour text with AM/PM, so the controller's seconds
                        // are not shown.
                        txtMicrprocessorTime.Text = controllerDate.ToString("hh:mm tt");
                        // Each successful read also resets the two pickers to the PC's current
                        // date and time.
                        dateTimePicker1.Value = DateTime.Now;
                        dateTimePicker2.Text = DateTime.Now.ToString("hh:mm tt");
                    }
                }
                return controllerDate;
            }
            catch (Exception ex)
            {
                // The exception is only logged, with no message box. The caller gets
                // controllerDate, which is still DateTime.Now unless the failure came after it was
                // assigned.
                ZenithExceptionHandler.LogExceptions(ex);
                return controllerDate;
            }
        }

        /// <summary>
        /// Drops the reference held in microprocessorInfo.
        /// </summary>
        private void ResetMicroprocessorInfo()
        {
            microprocessorInfo = null;
        }

        /// <summary>
        /// Reloads the microprocessor information only when SetComissioningInfo reports success.
        /// </summary>
        private void btnComissioningSend_Click(object sender, EventArgs e)
        {
            if (SetComissioningInfo())
            {
                GetMicroprocessorInformation();
            }
        }

        private void btnConfigParams_click(object sender, EventArgs e)
        {
            SetDataMicroprocessorInfo();
        }

        /// <summary>
        /// Validates the edited setup grid and sends the selected sections to the controller by a
        /// path chosen from the protocol and connection type. It then refreshes the form and
        /// reports the result. Within each path, sections reach the controller in the order
        /// written. Cancelling a send dialog returns early, and the finally block still resets
        /// IsCnf27ON, the cursor and the setpoint-locked list.
        /// </summary>
        private void SetDataMicroprocessorInfo()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ControllerAdapter.setActiveControllerNull();
                // This check passes for a network connection even when ActiveController is null.
                // The next line then dereferences it, and the NullReferenceException catch turns
                // that case into a communication error.
                if (ControllerAdapter.ActiveController != null || Members.ConnectionType == Enumerations.ConnectionType.Network)
                {
                    if (ControllerAdapter.ActiveController.IsPreTripInitiated())
                    {
                        MessageBox.Show(MessageResource.UnitIsInPreTrip, MessageResource.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // ValidateDataGrid fills errors, which IndicateErrors uses to mark the
                    // problems when validation fails.
                    Hashtable errors;
                    if (ValidateDataGrid(out errors))
                    {
                        // The controller file name and the grid data are captured after validation
                        // and before any section is written.
                        ControllerFileName = ControllerAdapter.ActiveController.FileName;
                        GetDataGrid();
                        ShowStatusMessage("Sending Data....");
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                        {
                            // STANDARD protocol: a dialog titled with the selected tab's text lets
                            // the user pick what to send.
                            ReeferSetupLiveSend sendDialog = new ReeferSetupLiveSend(tcSetupDetails.SelectedTab.Text);
                            sendDialog.ShowDialog();
                            if (sendDialog.ReeferSetupLiveDialogRes == DialogResult.Cancel)
                            {
                                return;
                            }
                            // When CNF27 is on and configuration-only is checked, the user is
                            // warned that setpoints won't change and can cancel. Choosing OK
                            // continues the send.
                            if (IsCnf27ON && sendDialog.configOnlyChecked && MessageBox.Show(MessageResource.SetpointNotChangedDueToCNF27setToON, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                            {
                                return;
                            }
                            // On the meters tab the options map to Meters and the data-link sensor
                            // sections. On other tabs they map to Configuration, Functional and
                            // the data-link sensor sections. Data-link sensor sections go out only
                            // when isDataLinkConnected is true.
                            if (tcSetupDetails.SelectedTab == tpMeters)
                            {
                                // "All data" sends the data-link sensor sections first, then
                                // Meters.
                                if (sendDialog.allDataChecked)
                                {
                                    if (isDataLinkConnected)
                                    {
                                        SendDLSensorSections();
                                    }
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Meters] as ISection);
                                }
                                else
                                {
                                    // Single options are checked independently, so hour meters and
                                    // the data recorder can both go in one pass.
                                    if (sendDialog.hourMetersOnlyChecked)
                                    {
                                        ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Meters] as ISection);
                                    }
                                    if (sendDialog.datarecorderOnlyChecked && isDataLinkConnected)
                                    {
                                        SendDLSensorSections();
                                    }
                                }
                            }
                            else if (sendDialog.allDataChecked)
                            {
                                if (isDataLinkConnected)
                                {
                                    SendDLSensorSections();
                                }
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Configuration] as ISection);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Functional] as ISection);
                            }
                            else
                            {
                                if (sendDialog.configOnlyChecked)
                                {
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Configuration] as ISection);
                                }
                                if (sendDialog.funcOnlyChecked)
                                {
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Functional] as ISection);
                                }
                                if (sendDialog.datarecorderOnlyChecked && isDataLinkConnected)
                                {
                                    SendDLSensorSections();
                                }
                            }
                        }
                        else if (isActiveControllerAvailable && Members.ConnectionType == Enumerations.ConnectionType.Network)
                        {
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Configuration] as ISection);
                            (iSections[Enumerations.SectionName.Functional] as Section).UpdateSectionElement("OperatingMode", "0");
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Functional] as ISection);
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Meters] as ISection);
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.CustomMessages] as ISection);
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Sensors] as ISection);
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Intervals] as ISection);
                        }
                        else if (isActiveControllerAvailable && MessageAdapter.m_enum_MessageType == enum_MessageType.Extended)
                        {
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Configuration] as ISection);
                            (iSections[Enumerations.SectionName.Functional] as Section).UpdateSectionElement("OperatingMode", "0");
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Functional] as ISection);
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Meters] as ISection);
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.CustomMessages] as ISection);
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Intervals] as ISection);
                            // Only elements with the value "3" are collected. An empty list still
                            // produces a section, and that section is sent.
                            ArrayList remoteSensorElements = new ArrayList();
                            foreach (object item in (iSections[Enumerations.SectionName.Sensors] as ISection).GetSectionElements())
                            {
                                ISectionElement element = (SectionElement)item;
                                if (element.Name.Contains("RemoteSensor") && element.Value == "3")
                                {
                                    remoteSensorElements.Add(item);
                                }
                            }
                            ISection remoteSensorSection = new Section();
                            remoteSensorSection.SetSectionElements(remoteSensorElements);
                            remoteSensorSection.Name = Enumerations.SectionName.Sensors.ToString();
                            Members.isSensorConfig = true;
                            ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Sensors] as ISection);
                            Members.isSensorConfig = false;
                            ControllerAdapter.ActiveController.SetInfo(remoteSensorSection);
                        }
                        else
                        {
                            // Other protocols use the advanced dialog, which has a checkbox for
                            // each group of sections.
                            ReferSetupLiveSendAdv sendDialog = new ReferSetupLiveSendAdv(tcSetupDetails.SelectedTab.Text);
                            sendDialog.ShowDialog();
                            if (sendDialog.ReeferSetupLiveDialogRes == DialogResult.Cancel)
                            {
                                return;
                            }
                            if (sendDialog.cbAllData.Checked)
                            {
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Meters] as ISection);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Configuration] as ISection);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Functional] as ISection);
                                // Pauses of 1.5 s, 1.5 s and 1 s separate the Sensors,
                                // DataRecorderSetup and Intervals writes. They block the UI thread
                                // for their whole length.
                                Thread.Sleep(1500);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Sensors] as ISection);
                                Thread.Sleep(1500);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.DataRecorderSetup] as ISection);
                                Thread.Sleep(1000);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Intervals] as ISection);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Intelliset] as ISection);
                                ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.CustomMessages] as ISection);
                            }
                            else
                            {
                                if (sendDialog.cbHourMeterData.Checked)
                                {
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Meters] as ISection);
                                }
                                if (sendDialog.cbConfigData.Checked)
                                {
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Configuration] as ISection);
                                }
                                if (sendDialog.cbFunctionalData.Checked)
                                {
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Functional] as ISection);
                                }
                                if (sendDialog.cbCustomMessageData.Checked)
                                {
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.CustomMessages] as ISection);
                                }
                                // The data recorder option sends Sensors, DataRecorderSetup and
                                // Intervals together, with the same pauses as the all-data path.
                                if (sendDialog.cbDataRecorderData.Checked)
                                {
                                    Thread.Sleep(1500);
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Sensors] as ISection);
                                    Thread.Sleep(1500);
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.DataRecorderSetup] as ISection);
                                    Thread.Sleep(1000);
                                    ControllerAdapter.ActiveController.SetInfo(iSections[Enumerations.SectionName.Intervals] as ISection);
                                }
                            }
                        }
                        // Once any send path finishes, the grid edit flag is cleared and the form
                        // is refreshed. The Intelliset edit flag is cleared only in functional
                        // mode.
                        ShowStatusMessage("Refreshing Data....");
                        IsDataGridEdited = false;
                        if (SetupModes == Enumerations.EnumSetupModes.Functional && IsIntellisetGridEdited)
                        {
                            IsIntellisetGridEdited = false;
                        }
                        OnRefreshButtonClick(null, null);
                        btnSave.Enabled = true;
                        // A non-empty setpoint-locked compartment list replaces the plain success
                        // message with the text from GetSetpointUpdateMessage. The list is cleared
                        // in the finally block.
                        if (Utilities.SetpointLockedCompartmentsList != null && Utilities.SetpointLockedCompartmentsList.Count > 0)
                        {
                            MessageBox.Show(GetSetpointUpdateMessage(), ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(MessageResource.SetupInfoSentSuccess, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        AuditHandler.AuditLog(Enumerations.Privileges.DataMicroprocessorSetupInfoSend.ToString(), (int)Enumerations.Privileges.DataMicroprocessorSetupInfoSend);
                        ShowStatusMessage("Done");
                    }
                    else
                    {
                        MessageBox.Show(MessageResource.ValidateErrorMessage, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        IndicateErrors(errors);
                    }
                }
                else
                {
                    MessageBox.Show(MessageResource.ValidationForMicroProcessorConnected, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // With no controller connected, the send button is disabled.
                    btnSend.Enabled = false;
                }
            }
            catch (TargetInvocationException ex)
            {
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
                // A communication error whose message contains CommunicationSuccessCode is routed
                // to HandleComErrorException instead of the generic handler.
                if (ex.Message.Contains(CommunicationSuccessCode))
                {
                    HandleComErrorException();
                }
                else
                {
                    HandleException(ex);
                }
            }
            catch (IncrementsNotFound ex)
            {
                HandleException(ex);
            }
            catch (NullReferenceException)
            {
                // Reports an error only when the active controller is null at catch time.
                // Otherwise the exception ends the method with no message.
                if (ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                // Runs on every exit, including cancellations and early returns, so neither the
                // CNF27 state nor the locked-compartments list carries into the next send.
                IsCnf27ON = false;
                this.Cursor = Cursors.Arrow;
                AuditHandler.Trace("Exit: btnSend_Click");
                Utilities.SetpointLockedCompartmentsList = null;
            }
        }
    }
}
