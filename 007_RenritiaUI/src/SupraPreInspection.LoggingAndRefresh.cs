/*
 * Packs sensor logging choices into a data-recorder header, builds the message shown after setup
 * is sent, runs the Refresh action, drives the wait window and reacts to grid edits for the
 * SupraPreInspection form. SetLoggingStatus writes fixed per-sensor slots of localSensorConfig.
 * SetNetworkLoggingStatus fills networkSensorConfig slots in order and returns the next free slot,
 * which the caller passes to its next call. Both then set or clear the matching bit in a
 * logging-type byte. OnRefreshButtonClick clears the change flags and reloads controller data, and
 * OnRefreshButtonSettings, keyed on bRefreshButtonClicked, locks and unlocks the buttons around
 * that work. StartWaitWindow and StopWaitWindow share waitThread: the dialog stays up only while
 * it holds the showing thread, and clearing it ends the dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Renritia.ControlLibrary;
using Renritia.DataLink;
using Renritia.Common;
using Renritia.Common.Resources;
using System.IO;


namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Set the logging variables.
        /// </summary>
        /// <param name="DataRecorderElement"></param>
        /// <param name="SensorElement"></param>
        /// <param name="DLSendHeader"></param>
        private void SetLoggingStatus(ISectionElement DataRecorderElement, ISectionElement SensorElement, ref DL_DATACORDER_HEADER DLSendHeader)
        {
            // Maps one local sensor element to a fixed header slot and bit. The code in
            // Abbrevation picks the slot of localSensorConfig and the bit s of
            // localSensorLoggingType, and Value picks the byte stored in that slot. Codes outside
            // 162–169 leave the header untouched.
            int value, abberv;
            char s = '\0';
            abberv = Convert.ToInt32(SensorElement.Abbrevation);
            value = Convert.ToInt32(SensorElement.Value);
            bool IndexFlag = false;

            // Codes 165–169 store one of three bytes, depending on whether Value is 3 or 4, is 0,
            // or is anything else. Codes 165 and 166 use 1/0/2, and codes 167–169 use 3/0/4.
            switch (abberv)
            {
                case 165:
                    if (value == 4 || value == 3)
                    {
                        // Example: code 165 with Value 4 stores 1 here and gives s = 1, and Value
                        // 4 then sets bit 0 of localSensorLoggingType.
                        DLSendHeader.localSensorConfig[0] = Convert.ToByte(1);
                    }
                    else if (value == 0)
                    {
                        DLSendHeader.localSensorConfig[0] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[0] = Convert.ToByte(2);
                    }

                    // s holds one bit per slot: slot 0 gets 1, slot 1 gets 2, and so on up to slot
                    // 7 with 128, so s is always 1 shifted left by the slot index.
                    s = Convert.ToChar(1);
                    IndexFlag = true;
                    break;

                case 166:
                    s = Convert.ToChar(2);
                    if (value == 4 || value == 3)
                    {
                        DLSendHeader.localSensorConfig[1] = Convert.ToByte(1);
                    }
                    else if (value == 0)
                    {
                        DLSendHeader.localSensorConfig[1] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[1] = Convert.ToByte(2);
                    }


                    IndexFlag = true;
                    break;

                case 167:
                    s = Convert.ToChar(4);
                    if (value == 4 || value == 3)
                    {
                        DLSendHeader.localSensorConfig[2] = Convert.ToByte(3);
                    }
                    else if (value == 0)
                    {
                        DLSendHeader.localSensorConfig[2] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[2] = Convert.ToByte(4);
                    }

                    IndexFlag = true;
                    break;

                case 168:
                    s = Convert.ToChar(8);
                    if (value == 4 || value == 3)
                    {
                        DLSendHeader.localSensorConfig[3] = Convert.ToByte(3);
                    }
                    else if (value == 0)
                    {
                        DLSendHeader.localSensorConfig[3] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[3] = Convert.ToByte(4);
                    }

                    IndexFlag = true;
                    break;

                case 169:
                    s = Convert.ToChar(16);
                    if (value == 4 || value == 3)
                    {
                        DLSendHeader.localSensorConfig[4] = Convert.ToByte(3);
                    }
                    else if (value == 0)
                    {
                        DLSendHeader.localSensorConfig[4] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[4] = Convert.ToByte(4);
                    }

                    IndexFlag = true;
                    break;

                // Code 162 stores 9 whatever Value is; only its logging bit still depends on Value
                // below.
                case 162:
                    s = Convert.ToChar(32);
                    DLSendHeader.localSensorConfig[5] = Convert.ToByte(9);
                    IndexFlag = true;
                    break;

                // Codes 163 and 164 only tell 0 apart from non-zero.
                case 163:
                    s = Convert.ToChar(64);
                    if (value == 0)
                    {
                        DLSendHeader.localSensorConfig[6] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[6] = Convert.ToByte(6);
                    }

                    IndexFlag = true;
                    break;

                case 164:
                    s = Convert.ToChar(128);
                    if (value == 0)
                    {
                        DLSendHeader.localSensorConfig[7] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[7] = Convert.ToByte(5);
                    }

                    IndexFlag = true;
                    break;

                default:
                    break;
            }

            // Value 4 or 2 sets the sensor's bit, and any other value, including 0 and 3, clears
            // it. Example: code 166 with Value 3 stores 1 in slot 1. Then ~2, cast to char and
            // then to byte, is 0xFD, so bit 1 is cleared and the other seven bits are kept.
            if (IndexFlag)
            {
                if (value == 4 || value == 2)
                {
                    DLSendHeader.localSensorLoggingType |= (byte)s;
                }
                else
                {
                    s = (char)~s;
                    DLSendHeader.localSensorLoggingType &= (byte)s;
                }
            }


        }

        /// <summary>
        /// Sets the declared network logging status.
        /// </summary>
        /// <param name="DataRecorderElement"></param>
        /// <param name="SensorElement"></param>
        /// <param name="DLSendHeader"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        private int SetNetworkLoggingStatus(ISectionElement DataRecorderElement, ISectionElement SensorElement, ref DL_DATACORDER_HEADER DLSendHeader, int slot)
        {
            // Places one network sensor in the next free slot of networkSensorConfig and returns
            // the slot for the following sensor, so callers must feed each return value into the
            // next call. Slots run from 0 to 7; from slot 8 on nothing is written and slot comes
            // back unchanged.
            int value = 0;
            int abberv = 0;
            char s = '\0';
            bool IndexFlag = false;

            if (slot < 8)
            {
                abberv = Convert.ToInt32(SensorElement.Abbrevation);
                value = Convert.ToInt32(SensorElement.Value);
                IndexFlag = false;

                // For every code, Value 0 writes 0 into the current slot without advancing it, so
                // the next enabled sensor overwrites that slot. A non-zero Value writes the code's
                // byte, takes bit 1<<slot and moves slot on by one.
                switch (abberv)
                {
                    case 151:
                        if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(1);
                            // Example: slot 2 with code 151 and Value 2 stores 1 at index 2, gives
                            // s = 4 and returns 3, and the logging step below sets bit 2 because
                            // Value is 2.
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 152:
                        if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(2);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 155:
                        if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(5);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 156:
                        if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(6);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 157:
                        if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(7);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    // Codes 153, 154, 158 and 159 store one byte for Value 3 or 4 (12, 13, 14, 15)
                    // and another for other non-zero values (3, 4, 8, 9).
                    case 153:
                        if (value == 4 || value == 3)
                        {
                            int n1mixMasterOAText = 12;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(n1mixMasterOAText);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }
                        else if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(3);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 154:
                        if (value == 4 || value == 3)
                        {
                            int n2mixMasterOAText = 13;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(n2mixMasterOAText);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }
                        else if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(4);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 158:
                        if (value == 4 || value == 3)
                        {
                            int n1mixMasterOATemp = 14;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(n1mixMasterOATemp);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }
                        else if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(8);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 159:
                        if (value == 4 || value == 3)
                        {
                            int n2mixMasterOATemp = 15;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(n2mixMasterOATemp);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }
                        else if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(9);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    // Codes 160 and 161 store 10 and 11 for any non-zero Value.
                    case 160:
                        if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            int n1Z1Temperature = 10;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(n1Z1Temperature);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    case 161:
                        if (value == 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        }
                        else
                        {
                            int airFlow = 11;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(airFlow);
                            s = (char)(((int)1) << slot);
                            slot = slot + 1;
                            IndexFlag = true;
                        }

                        break;

                    // An unknown code leaves IndexFlag false, so neither the header nor slot
                    // changes.
                    default:

                        break;
                }
            }

            // Applies the same set-or-clear rule as the local logging byte to the bit of the slot
            // just filled. s was computed before slot was advanced, so it still names that slot.
            if (IndexFlag)
            {
                if (value == 4 || value == 2)
                {
                    DLSendHeader.networkSensorLoggingType |= (byte)s;
                }
                else
                {
                    s = (char)~s;
                    DLSendHeader.networkSensorLoggingType &= (byte)s;
                }
            }

            // The slot comes back advanced only when a sensor was enabled.
            return slot;
        }

        /// <summary>
        /// Gets the setpoint update message.
        /// </summary>
        /// <returns></returns>
        private string GetSetpointUpdateMessage()
        {
            // Names the locked compartments: one gives "C1", two give "C1 & C3", and three give
            // "C1, C2 & C3". An empty list or more than three leaves the names empty, so the
            // message ends with a bare space.
            string message = string.Empty;
            
            if (Utilities.SetpointLockedCompartmentsList.Count == 1)
            {
                message = GetCompartmentName(Utilities.SetpointLockedCompartmentsList[0]);
            }
            else if (Utilities.SetpointLockedCompartmentsList.Count == 2)
            {
                message = GetCompartmentName(Utilities.SetpointLockedCompartmentsList[0]) + " & " + GetCompartmentName(Utilities.SetpointLockedCompartmentsList[1]);
            }
            else if (Utilities.SetpointLockedCompartmentsList.Count == 3)
            {
                message = GetCompartmentName(Utilities.SetpointLockedCompartmentsList[0]) + ", " + GetCompartmentName(Utilities.SetpointLockedCompartmentsList[1]) + " & "
                    + GetCompartmentName(Utilities.SetpointLockedCompartmentsList[2]);
            }

            // Builds the success text, a full stop and a line break, then the defrost notice
            // followed by the compartment names. Argument {0} is the line break, which is why the
            // indices appear out of order.
            return string.Format("{1}.{0}{2} {3}",
                Environment.NewLine,
                MessageResource.SetupInfoSentSuccess,
                MessageResource.SetpointCannotbeChangedDuringDefrost,
                message);
        }

        /// <summary>
        /// Gets the compartment name
        /// </summary>
        /// <param name="compartment"></param>
        /// <returns></returns>
        private string GetCompartmentName(Enumerations.COMPARTMENT compartment)
        {
            // Compartments other than the first three return an empty string.
            string val = string.Empty;
            switch (compartment)
            {
                case Enumerations.COMPARTMENT.COMPARTMENT1:
                    val = "C1";
                    break;
                case Enumerations.COMPARTMENT.COMPARTMENT2:
                    val = "C2";
                    break;
                case Enumerations.COMPARTMENT.COMPARTMENT3:
                    val = "C3";
                    break;
            }

            return val;
        }

        /// <summary>
        /// On Refresh button click, Load the MicroprocessorInfo.
        /// and initialize mapper adapter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            // Reloads settings from the controller and resets the form to show the current
            // configuration. The change flags are cleared first. bRefreshButtonClicked makes each
            // OnRefreshButtonSettings call inside the try disable Send, Refresh, Close and Save
            // until the finally block clears it.
            Cursor CrOld = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // handleException stays true only when the work finishes, when a communication error
            // carries CommunicationSuccessCode, or when the model is unknown. Every other caught
            // exception sets it false, so the finally block disables Send and Save.
            // errorTextPreload marks early returns that have already set the buttons themselves.
            bool handleException = true;
            bool errorTextPreload = false;
            bIsConfigurationChanged = false;
            bIsFunctionalChanged = false;
            bIsMetersChanged = false;
            bIsDataRecorderChanged = false;
            bIsCustomMessagesChanged = false;
            bRefreshButtonClicked = true;
            try
            {
                var PhysicalController = Renritia.DataLink.ControllerAdapter.ActiveController;
                OnRefreshButtonSettings();
                SavePrevTabInfo();
                //// If the application s in demo mode GetActivePort function will not work
                //// Hence, need to check Demo mode here 
                if (Common.Utilities.glblnAppInDemoMode)
                {
                    // In demo mode the method stops here, but the finally block still runs and
                    // sets the buttons through OnRefreshButtonSettings. errorTextPreload then
                    // keeps it from disabling Save.
                    btnSend.Enabled = false;
                    errorTextPreload = true;
                    return;
                }
                else
                {
                    // Otherwise the previous-configuration option is selected and the active
                    // controller is reset before the availability check below.
                    rbPreviousConfiguration.Checked = true;
                    Renritia.DataLink.ControllerAdapter.setActiveControllerNull();
                }

                // With no active controller and a connection type other than Driver, the user is
                // told Refresh is unavailable. The controller-available flag is then cleared both
                // on this form and in Utilities, and the method returns. A Driver connection skips
                // this check and goes on to load data.
                if (Renritia.DataLink.ControllerAdapter.ActiveController == null && Renritia.Common.Members.ConnectionType != Enumerations.ConnectionType.Driver)
                {
                    lblResetHourMeterTabText.Text = MessageResource.ValidationForReset;
                    MessageBox.Show(MessageResource.RefreshButtonNotAvailable, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    rbDefaultConfiguration.Enabled = true;
                    btnSend.Enabled = false;
                    errorTextPreload = true;
                    this.isActiveControllerAvailable = false;
                    Utilities.glIsControllerAvailable = this.isActiveControllerAvailable;
                    return;
                }
                // Loads the controller data, then calls OnRefreshButtonSettings again while the
                // refresh flag is still set, so the buttons stay locked.
                LoadDataMicroprocessorInfo();
                OnRefreshButtonSettings();
                // Parent-form updates run only when the form has a parent. For message types other
                // than SureTrac, the CAN menu and quick link are disabled for a Driver connection
                // and enabled otherwise.
                if (this.ParentForm != null)
                {
                    ((MainForm)this.ParentForm).UpdatePortStatus();
                    if (MessageAdapter.m_enum_MessageType != Renritia.DataLink.enum_MessageType.SureTrac)
                    {
                        if (Renritia.Common.Members.ConnectionType == Enumerations.ConnectionType.Driver)
                        {
                            ((MainForm)this.ParentForm).EnableCANMenuItemAndQuickLinkStatus(false);
                        }
                        else
                        {
                            ((MainForm)this.ParentForm).EnableCANMenuItemAndQuickLinkStatus(true);
                        }
                    }
                }

                // Clears the edited markers so the freshly loaded data counts as unchanged.
                IsDataGridEdited = false;

                if (SetupModes == Enumerations.EnumSetupModes.NGT && IsIntellisetGridEdited == true)
                {
                    IsIntellisetGridEdited = false;
                }

                // Selects the current configuration but locks that option. It also clears the
                // settings-file name in the label, the text box and the static DotSetFileName.
                rbCurrentConfiguration.Visible = true;
                rbCurrentConfiguration.Checked = true;
                rbCurrentConfiguration.Enabled = false;
                rbDefaultConfiguration.Checked = false;
                lblCurrentFile.Text = txtSettingsFileName.Text = string.Empty;
                SupraPreInspection.DotSetFileName = txtSettingsFileName.Text;
                ReLoadDisplayAllDataRecorder();
                // Meter values are fetched only for SureTrac messages, and only while a controller
                // is active.
                if (MessageAdapter.m_enum_MessageType == Renritia.DataLink.enum_MessageType.SureTrac && Renritia.DataLink.ControllerAdapter.ActiveController != null)
                {
                    GetDLMetersValues();
                }

                // The flag is also cleared in finally, so it is false on every exit path.
                bRefreshButtonClicked = false;
            }
            catch (TargetInvocationException driverException)
            {
                handleException = false;
                HandleDriverException(driverException);
            }
            catch (FileNotFoundException fileException)
            {
                handleException = false;
                HandleException(fileException);
            }
            catch (System.Configuration.ConfigurationErrorsException ex1)
            {
                handleException = false;
                HandleException(ex1);
            }
            catch (ConnectionErrorException ex2)
            {
                handleException = false;
                HandleException(ex2);
            }
            catch (CommunicationErrorException ex3)
            {
                // A communication error whose message contains CommunicationSuccessCode goes to
                // HandleComErrorException and keeps handleException true, so Send and Save are not
                // disabled for it.
                if (ex3.Message.Contains(CommunicationSuccessCode))
                {
                    HandleComErrorException();
                }
                else
                {
                    handleException = false;
                    HandleException(ex3);
                }
            }
            catch (NullReferenceException)
            {
                // A null reference is reported as a communication error only when no controller is
                // active; otherwise it passes without a message.
                handleException = false;
                if (Renritia.DataLink.ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                }
            }
            catch (IncrementsNotFound ex4)
            {
                handleException = false;
                HandleException(ex4);
            }
            catch (System.FormatException)
            {
                // A format error resets the active controller without telling the user.
                handleException = false;
                Renritia.DataLink.ControllerAdapter.setActiveControllerNull();
            }
            catch (UnknownModelNumber ex5)
            {
                // An unknown model shows its message and returns. handleException stays true, so
                // the finally block leaves the buttons as OnRefreshButtonSettings sets them.
                this.isControllerActive = false;
                MessageBox.Show(ex5.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex6)
            {
                handleException = false;
                HandleException(ex6);
            }
            finally
            {
                // Order matters here. The flag is cleared before OnRefreshButtonSettings so that
                // call unlocks the buttons, and the Send/Save lock after it wins because it runs
                // last.
                bRefreshButtonClicked = false;
                OnRefreshButtonSettings();
                this.Cursor = CrOld;
                if (!errorTextPreload && !handleException)
                {
                    btnSend.Enabled = false;
                    btnSave.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets the enable status of the control based on the ConfigurationIndicator
        /// </summary>
        private void OnRefreshButtonSettings()
        {
            // Sets the buttons from bRefreshButtonClicked. While it is set, Send, Refresh, Close
            // and Save are all disabled; otherwise Send follows isActiveControllerAvailable and
            // the other three are enabled. Any exception is logged and not rethrown.
            try
            {
                if (bRefreshButtonClicked)
                {
                    btnSend.Enabled = btnRefresh.Enabled = btnClose.Enabled = btnSave.Enabled = false;
                }
                else
                {
                    if (isActiveControllerAvailable)
                    {
                        btnSend.Enabled = true;
                    }
                    else
                    {
                        btnSend.Enabled = false;
                    }

                    btnRefresh.Enabled = btnClose.Enabled = btnSave.Enabled = true;

                    // In SuperPreInspection mode Save stays disabled when modelforCAN is listed in
                    // NGTModels; a null model or a null list skips this check.
                    if (modelforCAN != null)
                    {
                        string modelNgtData = modelforCAN;
                        if (this.SetupModes == Enumerations.EnumSetupModes.SuperPreInspection && Renritia.Common.Members.NGTModels != null && Renritia.Common.Members.NGTModels.Contains(modelNgtData))
                        {
                            btnSave.Enabled = false;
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
        /// This method will invoke WaitWindow.
        /// </summary>
        private void StartWaitWindow()
        {
            try
            {
                // Creates the wait screen and shows it modally on the calling thread. Any
                // exception, including one from the dialog, is logged and the method returns.
                this.WaitWindow = new frmWaitScreen(Renritia.Common.Resources.MessageResource.LoadingSupraPreInspection);
                this.WaitWindow.WaitWindowCancelledEvent += new frmWaitScreen.WindowCancelled(WaitWindow_WaitWindowCancelledEvent);
                // This blocks until the wait window closes or is no longer wanted. The cancel
                // handler is detached right after, so a later cancel no longer reaches this form.
                System.Threading.Thread own = System.Threading.Thread.CurrentThread;
                this.WaitWindow.ShowDialogWhile(() => waitThread == own);
                // Removing a new delegate instance works because delegates with the same target
                // and method compare equal.
                this.WaitWindow.WaitWindowCancelledEvent -= new frmWaitScreen.WindowCancelled(WaitWindow_WaitWindowCancelledEvent);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// This method will close the SupraPreInspection window.
        /// </summary>
        private void CloseToolWindow()
        {
            // The global cancelled flag is raised only while the close runs and is lowered before
            // returning, so code that checks it during StopWaitWindow and CloseForm sees the
            // window as cancelled.
            Utilities.glblnIsWaitWindowCancelled = true;
            this.StopWaitWindow();
            IsDataGridEdited = false;

            if (SetupModes == Enumerations.EnumSetupModes.NGT && IsIntellisetGridEdited == true)
            {
                IsIntellisetGridEdited = false;
            }
            // The form is hidden before the parent closes it. DoEvents afterwards lets pending
            // window messages be processed.
            MainForm _parentForm = (MainForm)ParentForm;
            this.Hide();
            _parentForm.CloseForm(this, SetupModes);
            
            Utilities.glblnIsWaitWindowCancelled = false;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// When raised from another thread, that thread waits until clwd has finished, since
        /// Control.Invoke is synchronous.
        /// </summary>
        public void WaitWindow_WaitWindowCancelledEvent()
        {
            // Runs clwd on this form's thread (at once when raised there, as the wait window
            // shown by the program's UI thread raises it).
            this.Invoke(clwd);
        }

        /// <summary>
        /// This method used to stop WaitWindow
        /// </summary>
        private void StopWaitWindow()
        {
            try
            {
                // A window not yet shown closes itself, no longer wanted (StartWaitWindow).
                waitThread = null;
                // When the wait window has a handle and belongs to another thread, this method
                // posts itself to that thread with BeginInvoke and returns without waiting; the
                // second run clears waitThread again and closes the window there. A window without
                // a handle is not closed here.
                if (this.WaitWindow != null && this.WaitWindow.IsHandleCreated)
                {
                    if (this.WaitWindow.InvokeRequired)
                    {
                        StopWaitWindowDelegate d = new StopWaitWindowDelegate(StopWaitWindow);
                        this.WaitWindow.BeginInvoke(d);
                    }
                    else
                    {
                        this.WaitWindow.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Event will be fired when we click on Celll.
        /// Handles validations on gridview cell.
        /// Validations are on actual valie fields
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">neventargs<see cref="DataGridViewCellEventArgs"/></param>
        private void dgvConfiguration_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to clicks on the grid's value column, found by the grid's name plus
            // columnValue, and skips the header row, which has RowIndex -1.
            DataGridView sendingGrid = sender as DataGridView;
            var valueColumnName = sendingGrid.Name + columnValue;
            try
            {
                if (sendingGrid.Columns[e.ColumnIndex] == sendingGrid.Columns[valueColumnName] && e.RowIndex != -1)
                {
                    DataGridViewCell cell = sendingGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // Clears any earlier error mark on the clicked cell before checking it again.
                    cell.ErrorText = string.Empty;
                    if (cell is DataGridViewComboBoxCell)
                    {
                        // For combo cells the cell's Tag names the element in
                        // uiContext.ElementMapper. The displayed value has its " unit" suffix
                        // removed, so "5 min" with unit "min" becomes "5".
                        var setTag = cell.Tag as Renritia.Common.ControlTag;
                        var element = uiContext.ElementMapper[setTag.Name] as ISectionElement;
                        var value = cell.EditedFormattedValue.ToString();

                        if (element.Unit != null && value.Contains(" " + element.Unit))
                        {
                            value = value.Replace(" " + element.Unit, "");
                        }

                        // Picking the SSParameters element marks isUsedInAllIntellesetChanged.
                        if (element.Name == "SSParameters")
                        {
                            this.isUsedInAllIntellesetChanged = true;
                        }

                        // For Int32 elements the row and element are put into uiContext, which is
                        // then passed to ExecuteFunction for OnValueChange.
                        if (element != null && element.Type == "System.Int32")
                        {
                            this.uiContext.Control = sendingGrid.Rows[e.RowIndex];
                            this.uiContext.Element = element;
                            Utilities.ExecuteFunction(Common.Enumerations.EnumFunction.OnValueChange, uiContext);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Show the mesage for freshprotect features.
        /// Display if Product Sheild Fresh Element is found.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvConfiguration_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Shows the Fresh Protect notice on mouse-up over any cell of the row whose element
            // column reads "Product Shield Fresh", but only when isFreshProtectA is set. Header
            // rows are skipped.
            if (PropertyHandlers.isFreshProtectA && e.RowIndex >= 0 && dgvConfiguration.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == "Product Shield Fresh")
            {
                MessageBox.Show(Common.Resources.MessageResource.ValidationForFuncParamFreshProtect, "Fresh Protect", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Validate on combo box selection change
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void dgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box change is normally committed only when the cell loses focus. Committing
            // here makes the new value take effect as soon as the box is clicked.
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView.CurrentCell is DataGridViewCheckBoxCell)
            {
                dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            // In SuperPreInspection mode the edited grid's name picks which change flag to set.
            // The four data-recorder grids share bIsDataRecorderChanged. Editing the Product
            // Shield Fresh row of dgvConfiguration also marks the functional settings as changed.
            // OnRefreshButtonClick clears all these flags.
            if (this.SetupModes == Enumerations.EnumSetupModes.SuperPreInspection)
            {
                switch (dataGridView.Name)
                {
                    case "dgvConfiguration":
                        bIsConfigurationChanged = true;
                        if (dataGridView.CurrentRow.Cells["dgvConfigurationElement"].Value.ToString() == "Product Shield Fresh")
                        {
                            bIsFunctionalChanged = true;
                        }
                        break;
                    case "dgvFunctional":
                         bIsFunctionalChanged = true;
                        break;
                    case "dgvMeters":
                        bIsMetersChanged = true;
                        break;
                    case "dgvCustomMessages":
                        bIsCustomMessagesChanged = true;
                        break;
                    case "dgvEvents":
                        bIsDataRecorderChanged = true;
                        break;
                    case "dgvSensors":
                        bIsDataRecorderChanged = true;
                        break;
                    case "dgvIntervals":
                        bIsDataRecorderChanged = true;
                        break;
                    case "dgvEventsAndIntervals":
                        bIsDataRecorderChanged = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles dataerror on datagrid
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event keeps the grid from showing its default error dialog for bad
            // cell values.
            e.Cancel = true;
        }

        /// <summary>
        /// editing controlshowing event.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void dgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing control across cells, so each handler is removed before
            // it is added again, which keeps it from being attached twice.
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView != null)
            {
                if (dataGridView.CurrentCell is DataGridViewTextBoxCell)
                {
                    var textbox = e.Control as TextBox;
                    // The text box gets tempContextMenuStrip in place of its default menu and is
                    // kept in ctlDataGridTextBox, and isMessageDisplayed is set each time editing
                    // starts.
                    textbox.ContextMenuStrip = tempContextMenuStrip;
                    this.ctlDataGridTextBox = e.Control as TextBox;
                    isMessageDisplayed = true;
                    textbox.KeyPress -= GridEdited_KeyPress;
                    textbox.KeyPress += GridEdited_KeyPress;
                    textbox.KeyDown -= GridEdited_KeyDown;
                    textbox.KeyDown += GridEdited_KeyDown;
                }
                else if (dataGridView.CurrentCell is DataGridViewComboBoxCell)
                {
                    var comboBox = (ComboBox)e.Control;
                    // The combo editor takes the row's back colour so it matches the row while
                    // editing.
                    if (!e.CellStyle.BackColor.Equals(dataGridView.CurrentRow.DefaultCellStyle.BackColor))
                        e.CellStyle.BackColor = dataGridView.CurrentRow.DefaultCellStyle.BackColor;
                    comboBox.SelectedIndexChanged -= editingComboBox_SelectedIndexChanged;
                    comboBox.SelectedIndexChanged += editingComboBox_SelectedIndexChanged;
                }
            }
        }
    }
}
