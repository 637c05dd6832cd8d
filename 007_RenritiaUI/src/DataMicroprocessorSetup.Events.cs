/*
 * Loads, refreshes and switches the microprocessor setup screen, and points the user to grid rows
 * with errors. The load handler clears the change flags, may start a wait window on its own
 * thread, and hooks the Settings progress events to the progress bar. It then loads the tab
 * buttons and model details and picks a settings source: a pending .set file or the default
 * configuration. Each entry point catches a ladder of specific exceptions, and its finally block
 * decides which buttons stay enabled. The wait window is coordinated through the shared waitThread
 * field. Refresh sets bRefreshButtonClicked so that OnRefreshButtonSettings keeps the action
 * buttons disabled until the refresh ends.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Class representing the microprocessor setup screen.
    /// </summary>
    public partial class DataMicroprocessorSetup : Renritia.UI.BaseForm
    {
        #region Private Methods

        /// <summary>
        /// Form load handler. Every Intelliset and per-tab change flag is reset first, so a newly
        /// shown screen never starts out marked as edited.
        /// </summary>
        private void OnDataMicroprocessorSetupFormLoad(object sender, EventArgs e)
        {
            Utilities.glblnIntellisetModelChanged = false;
            bool isConnected = true;
            stdIntellesetSSParamValue = string.Empty;
            isstdIntellesetSSParamCheckforAllInt = false;
            isSSParamValueChanged = false;
            isUsedInAllIntellesetValue = false;
            isUsedInAllIntellesetChanged = false;
            isLoading = true;
            bIsConfigurationChanged = bIsCustomMessagesChanged = bIsDataRecorderChanged = bIsFunctionalChanged = bIsMetersChanged = false;
            PropertyHandlers.blnLoadIntelliset = true;
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The wait window is started only in Edit mode with real hardware (not demo) and only
            // when the form was not created during loading. In every other case no wait thread
            // exists, and the later StopWaitWindow calls find no window to close.
            if (SetupModes == EnumSetupModes.Edit && !Utilities.glblnAppInDemoMode && !UIManager.IsCreatedWhileLoading)
            {
                // The wait window waits on a separate thread. It gets the dynamic UI culture so
                // its resources are localized like the rest of the screen.
                Thread waitScreen = new Thread(StartWaitWindow) { CurrentUICulture = Utilities.dynamicCulture };
                // The field is set before Start because StartWaitWindow keeps its window up only
                // while waitThread still refers to its own thread. If the field were assigned
                // later, that condition could be false when the window is first shown.
                waitThread = waitScreen;
                waitScreen.Start();
            }
            // The flag is consumed here, so the next load starts the wait window again unless the
            // flag is set anew.
            UIManager.IsCreatedWhileLoading = false;   
            // New header and sensor structures are created on each load, so values read during an
            // earlier load do not carry over.
            DLHeader = new DL_DATACORDER_HEADER();
            DLSensor = new DL_CURRENT_SENSORS();
            tcDataRecorder.HideTabs = true;
            // The three lookups keyed by model are emptied, so a second load of the same form does
            // not keep entries from the first.
            ModelToLocationDictionary.Clear();
            ModelToControlTypeDictionary.Clear();
            ModelToFamilyNameDictionary.Clear();

            // These three Settings events drive the progress handlers in the region below: init
            // sets the range and status text, progress advances the bar, and complete finishes it.
            Renritia.DataLink.Settings.OnInitProcess += new ProgressEventHandler(Settings_OnInitProcess);
            Renritia.DataLink.Settings.OnProcessProgress += new ProgressEventHandler(Settings_OnProcessProgress);
            Renritia.DataLink.Settings.OnCompleteProcess += new ProgressEventHandler(Settings_OnCompleteProcess);
            // OnFreshLoad is raised only when something has subscribed; a null event means no
            // listener.
            if (OnFreshLoad != null)
            {
                OnFreshLoad();
            }
            Localize();
            // When the screen is opened through the Edit File button, the dependency parameters
            // are not loaded again.
            if (!UIManager.FromEditFileBtnClick)
            {
                LoadDependencyParametersToCollection();
            }
            Exception catchedException = new Exception();

            ConnectionErrorException connectionErrorException = new ConnectionErrorException();
            try
            {
                ControllerAdapter.setActiveControllerNull();
                isConnected = false;
                // The lite application type registers a fixed list of tab buttons. Every other
                // type goes through LoadTabStringButtonsToDic.
                if (Members.InstalledApplicationType == ApplicationType.SelbeRelLite)
                {
                    LoadTabsforTTLite();
                }
                else
                {
                    LoadTabStringButtonsToDic();
                }
                LoadModelDetails();
                Utilities.glblnViewCopyIntelliset = false;
                // In view-copy mode the .set file is opened directly and the method returns. The
                // finally block still runs and finishes the screen setup.
                if (SetupModes == EnumSetupModes.ViewCopyIntelliset)
                {
                    Utilities.glblnViewCopyIntelliset = true;
                    OpenSetfile(UIManager.DotSetFileName);
                    return;
                }
                // In demo Edit mode there is no device to talk to. Refresh, Send and Convert are
                // disabled, but isNotSupported stays false, so the screen remains usable.
                if (Utilities.glblnAppInDemoMode && SetupModes == EnumSetupModes.Edit)
                {
                    StopWaitWindow();
                    isNotSupported = false;
                    btnRefresh.Enabled = false;
                    btnSend.Enabled = false;
                    btnConvertZenDotSet.Enabled = false;
                }
                else if(Members.CurrOnLineModelNo == "BLANKMODEL" && SetupModes == EnumSetupModes.Edit)
                {
                    StopWaitWindow();
                    isNotSupported = false;
                    btnRefresh.Enabled = false;
                    btnSend.Enabled = false;
                    btnConvertZenDotSet.Enabled = false;
                    MessageBox.Show(MessageResource.BlankModelMessage,Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                {
                    // This is the only place that confirms a connection: Edit mode, not demo, and
                    // a controller present.
                    if (SetupModes == EnumSetupModes.Edit && !Utilities.glblnAppInDemoMode && ControllerAdapter.ActiveController != null)
                    {
                        isConnected = true;
                    }

                    // Cancelling model selection returns early, and the finally block then runs
                    // with isConnected as set above.
                    if (Utilities.glblnIsSelectModelCancelled)
                    {
                        return;
                    }

                    if (!UIManager.FromEditFileBtnClick)
                        EnableDisableButtonSetting();

                    // Settings load only when a device is set. A pending .set file name switches
                    // the source to the card configuration, and the name is consumed by being
                    // cleared afterwards; without one the default configuration is chosen, its
                    // handler detached so that it does not load a second time.
                    if (UIManager.CurrentDevice != null)
                    {
                        if (!string.IsNullOrEmpty(UIManager.DotSetFileName))
                        {
                            SettingsManager.FileName = UIManager.DotSetFileName;
                            rbCardConfiguration.Tag = UIManager.DotSetFileName;
                            rbCardConfiguration.Visible = true;
                            rbCardConfiguration.Enabled = true;
                            rbCardConfiguration.Checked = true;
                            rbCurrentConfiguration.Visible = false;
                        }
                        else
                        {
                            rbDefaultConfiguration.CheckedChanged -= rbDefaultConfiguration_CheckedChanged;
                            rbDefaultConfiguration.Checked = true;
                            rbDefaultConfiguration.CheckedChanged += rbDefaultConfiguration_CheckedChanged;
                        }
                        UIManager.FromEditFileBtnClick = false;
                        // When an older .set file has just been saved, LoadSettingsFile is
                        // skipped. The finally block instead restores the file label and name from
                        // the saved path and clears the flag.
                        if (!isTooOldSetFileSaved)
                        {
                            LoadSettingsFile();
                        }
                        UIManager.DotSetFileName = string.Empty;
                    }
                }
            }
            catch (TargetInvocationException targetInvocation)
            {
                catchedException = targetInvocation;
                HandleDriverException(targetInvocation);
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException is handled as a communication failure only when no
                // controller is active and the app is not in demo mode. Otherwise nothing is
                // shown.
                if (ControllerAdapter.ActiveController == null && !Utilities.glblnAppInDemoMode)
                {
                    HandleComErrorException();
                }
            }
            catch (FileNotFoundException fileNotFound)
            {
                // The wait window is stopped only in Edit mode, because only Edit mode starts it.
                if (SetupModes == EnumSetupModes.Edit)
                {
                    StopWaitWindow();
                }
                catchedException = fileNotFound;
                HandleException(fileNotFound);
            }
            catch (ConfigurationErrorsException configurationError)
            {
                if (SetupModes == EnumSetupModes.Edit)
                {
                    StopWaitWindow();
                }
                // Configuration, connection and communication errors all mark the screen
                // disconnected. They also lock the source and model selectors through
                // DisableControlsOnDisconnection.
                isConnected = false;
                catchedException = configurationError;
                HandleException(configurationError);
                DisableControlsOnDisconnection(isConnected);
            }
            catch (ConnectionErrorException connectionError)
            {
                if (SetupModes == EnumSetupModes.Edit)
                {
                    StopWaitWindow();
                }
                isConnected = false;
                HandleException(connectionError);
                catchedException = connectionErrorException = connectionError;
                DisableControlsOnDisconnection(isConnected);
            }
            catch (CommunicationErrorException communicationError)
            {
                if (SetupModes == EnumSetupModes.Edit)
                {
                    StopWaitWindow();
                }
                if (communicationError.Message.Contains(CommunicationSuccessCode))
                {
                    this.cbModelFamily.Enabled = true;
                    this.cbModelNumber.Enabled = true;
                    HandleComErrorException();
                }
                else
                {
                    HandleException(communicationError);
                }
                isConnected = false;
                DisableControlsOnDisconnection(isConnected);
            }
            catch (IncrementsNotFound ex)
            {
                // IncrementsNotFound returns early. The finally block still runs and, in Edit mode
                // without demo, marks the screen not supported.
                isConnected = false;
                catchedException = ex;
                HandleException(ex);
                return;
            }
            catch (FormatException)
            {
                // A FormatException is not reported. It leaves the screen disconnected and clears
                // the active controller before returning.
                isConnected = false;
                ControllerAdapter.setActiveControllerNull();
                return;
            }
            catch (UnknownModelNumber ex)
            {
                // The wait window is stopped here regardless of mode. The message box is titled
                // with the trimmed application name.
                isControllerActive = false;
                StopWaitWindow();
                AuditHandler.Trace("Exception" + (ex).ToString());
                MessageBox.Show(ex.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                isConnected = false;
                // The catch-all passes only the message text to HandleException, not the exception
                // object.
                HandleException(ex.Message);
            }
            finally
            {
                // The dealer version label is placed at 741, 20 and is visible only for the
                // NetTester application type.
                lblDealerVersion.Left = 741;
                lblDealerVersion.Top = 20;
                lblDealerVersion.Visible = ((Members.InstalledApplicationType == ApplicationType.NetTester) ? true : false);

                // There are two outcomes. A disconnected screen in Edit mode without demo becomes
                // not supported, with Save and Convert disabled. Otherwise, unless the wait window
                // was cancelled, the load is completed below.
                if (!isConnected && SetupModes == EnumSetupModes.Edit && !Utilities.glblnAppInDemoMode)
                {
                    isNotSupported = true;
                    btnSave.Enabled = false;
                    btnConvertZenDotSet.Enabled = false;
                }
                else
                    if (!Utilities.glblnIsWaitWindowCancelled)
                    {
                        // The model number is re-read from the device with isDontShowMessage set
                        // only for the duration of that call.
                        if (setupMode == EnumSetupModes.Edit && !Utilities.glblnAppInDemoMode)
                        {
                            ControllerAdapter.isDontShowMessage = true;
                            ControllerAdapter.GetModelNumber();
                            ControllerAdapter.isDontShowMessage = false;
                        }

                        // After a connection error, the first model family is selected if the list
                        // has any entries.
                        if (Object.Equals(connectionErrorException, catchedException))
                        {
                            if (cbModelFamily.Items.Count > 0)
                                cbModelFamily.SelectedIndex = 0;
                        }

                        isLoading = false;
                        if (SetupModes == EnumSetupModes.Edit)
                        {
                            StopWaitWindow();
                        }
                        // The current file label is shown only when the card configuration is
                        // selected or the screen was launched in Intelliset view mode.
                        if (rbCardConfiguration.Checked || Utilities.glblnLaunchIntellisetViewMode)
                        {
                            lblCurrentFile.Text = string.Format("{0}: {1}", ControlResource.CurrentFile, GetFileNameFromPath(SettingsManager.FileName));
                        }
                        if (tcSetupDetails.SelectedTab != null)
                        {
                            // The status bar shows the selected tab's text followed by " Loaded".
                            ShowStatusMessage(string.Format("{0} Loaded", tcSetupDetails.SelectedTab.Text));
                        }
                        this.Cursor = Cursors.Arrow;
                        btnClose.Select();
                        PropertyHandlers.blnLoadIntelliset = false;
                    }
                // Everything from here on runs on every exit path, including the early returns and
                // the disconnected case.
                AuditHandler.Trace("Exit: DataMicroprocessorSetup_Load");
                Utilities.glblnLaunchIntellisetViewMode = false;

                // Refresh is re-enabled in Edit mode even when the not-supported branch above has
                // disabled Save, so the user can retry the connection.
                if (setupMode == EnumSetupModes.Edit)
                    btnRefresh.Enabled = true;

                // The printer page is removed whenever it is present in the tab control.
                if (tcSetupDetails.TabPages.ContainsKey("tpPrinter"))
                    tcSetupDetails.TabPages.Remove(tpPrinter);

                // The USB/PC card edit flag is one-shot. It is cleared here together with any
                // collected new elements.
                if (Utilities.glblnEditFromUSBPCCard)
                {
                    Utilities.glblnEditFromUSBPCCard = false;
                    if (newElementsColl != null && newElementsColl.Count > 0)
                    {
                        newElementsColl.Clear();
                    }
                }
                // After an older .set file was saved, the label, text box and DotSetFileName are
                // restored from the saved path instead of being reloaded.
                if (isTooOldSetFileSaved)
                {
                    lblCurrentFile.Text = string.Format("{0}: {1}", ControlResource.CurrentFile, lvstrLoadedFileName);
                    txtSettingsFileName.Text = strSavedFilePath;
                    DotSetFileName = strSavedFilePath;
                    Members.IsSensor124SetFile = false;
                }
                // The flag is reset, so the next load calls LoadSettingsFile again.
                isTooOldSetFileSaved = false;
            }
        }
        /// <summary>
        /// To Disable the controls if Disconnected
        /// </summary>
        /// <param name="isConnected">isConnected</param>
        private void DisableControlsOnDisconnection(bool isConnected)
        {
            // Engineering mode leaves every control enabled. With isConnected true nothing
            // changes. The method only ever disables controls and never re-enables them.
            if (!Utilities.blnIsEngineeringMode)
            {
                if (!isConnected)
                {
                    rbDefaultConfiguration.Enabled = false;
                    rbPreviousConfiguration.Enabled = false;
                    rbCardConfiguration.Enabled = false;
                    rbCurrentConfiguration.Enabled = false;
                    btnSave.Enabled = false;
                    cbModelFamily.Enabled = false;
                    cbModelNumber.Enabled = false;
                    cbControllerType.Enabled = false;
                    cbLocations.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Registers the lite tab buttons by name in tabStringButtons. The
        /// reset-maintenance-hour-meters button is added only in Edit mode. The Display All button
        /// is hidden and Meters starts selected.
        /// </summary>
        private void LoadTabsforTTLite()
        {
            tabStringButtons.Add(tsbSetPointAndRangeLock.Name, tsbSetPointAndRangeLock);
            tabStringButtons.Add(tsbMeters.Name, tsbMeters);
            tabStringButtons.Add(tsbEconomySettings.Name, tsbEconomySettings);
            tabStringButtons.Add(tsbTemperatureControlSettings.Name, tsbTemperatureControlSettings);
            tabStringButtons.Add(tsbStartStopSettingsFunctional.Name, tsbStartStopSettingsFunctional);
            tabStringButtons.Add(tsbOverrides.Name, tsbOverrides);
            tabStringButtons.Add(tsbViewingPreferences.Name, tsbViewingPreferences);
            if (SetupModes == EnumSetupModes.Edit)
            {
                tabStringButtons.Add(tsbResetMaintenanceHourMeters.Name, tsbResetMaintenanceHourMeters);
            }
            tabStringButtons.Add(tsbFunctionalOtherSettings.Name, tsbFunctionalOtherSettings);
            tsbDisplayAllParameters.Visible = false;
            tsbMeters.IsSelected = true;
        }

        /// <summary>
        /// If Configuration, Functional,Meters and CustomMessage tabs loaded successfully, then dispose that tabs
        /// </summary>
        /// <param name="tabName">TabName</param>
        private void reeferQuickLink_LoadStatus(string tabName)
        {
            // Maps a tab's display name, such as "Custom Messages", to its page and disposes that
            // page. A name with no matching case does nothing, and exceptions are only logged.
            try
            {
                switch (tabName) // If task successfully completed..
                {
                    case "Configuration":
                        tpConfiguration.Dispose();
                        break;
                    case "Functional":
                        tpFunctional.Dispose();
                        break;
                    case "Meters":
                        tpMeters.Dispose();
                        break;
                    case "Custom Messages":
                        tpCustomMessages.Dispose();
                        break;
                    case "Printer":
                        tpPrinter.Dispose();
                        break;
                    case "Data Recorder":
                        tpDataRecorder.Dispose();
                        break;
                }
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
            }
        }

        /// <summary>
        /// GetDataLinkInfo
        /// </summary>
        public bool GetDataLinkInfo()
        {
            // Reads table 5, block 1, with a 42-byte message length. The method reports only
            // whether DLRead succeeded; any exception is logged and yields false.
            try
            {
                CMessage Msg = new CMessage();
                Msg.table = 5; Msg.block = 1;
                Msg.messageLength = 42;
                byte[] data = new byte[42];
                if (StandardMessageType.DLRead(Msg, out data))
                {
                    return true;
                }
                else
                {
                    return false;
                }  
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
                return false;
            }
        }

        /// <summary>
        /// StopWaitWindow
        /// </summary>
        private void StopWaitWindow()
        {
            try
            {
                // A window not yet shown closes itself, no longer wanted (StartWaitWindow).
                waitThread = null;
                // Nothing is closed while the window has no handle yet. That window instead ends
                // through the waitThread condition in StartWaitWindow.
                if (WaitWindow != null && WaitWindow.IsHandleCreated)
                {
                    // Called from another thread, the method re-posts itself onto the window's
                    // thread without waiting. There InvokeRequired is false and Close runs.
                    // Setting waitThread to null again on that second pass changes nothing.
                    if (WaitWindow.InvokeRequired)
                    {
                        StopWaitWindowDelegate closeWatiWindowHandler = new StopWaitWindowDelegate(StopWaitWindow);
                        WaitWindow.BeginInvoke(closeWatiWindowHandler);
                    }
                    else
                    {
                        WaitWindow.Close();
                    }
                }
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
            }
        }

        /// <summary>
        /// StartWaitWindow
        /// </summary>
        private void StartWaitWindow()
        {
            // Runs on the wait-screen thread started by the load handler. The window is created
            // here, so it belongs to this thread and not to the form's thread.
            try
            {
                WaitWindow = new frmWaitScreen(MessageResource.WaitScreenMessageReeferLive);
                WaitWindow.WaitWindowCancelledEvent += new frmWaitScreen.WindowCancelled(WaitWindow_WaitWindowCancelledEvent);
                // This blocks the wait-screen thread until the window is closed or no longer
                // wanted. The handler is detached only afterwards.
                Thread own = Thread.CurrentThread;
                WaitWindow.ShowDialogWhile(() => waitThread == own);
                WaitWindow.WaitWindowCancelledEvent -= new frmWaitScreen.WindowCancelled(WaitWindow_WaitWindowCancelledEvent);
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
            }
        }

        /// <summary>
        /// CloseToolWindow
        /// </summary>
        private void CloseToolWindow()
        {
            // glblnIsWaitWindowCancelled stays true while the window is stopped and the form is
            // closed. Code checking it in the meantime, such as the load's finally block, sees the
            // load as cancelled.
            Utilities.glblnIsWaitWindowCancelled = true;
            StopWaitWindow();
            IsDataGridEdited = false;
            if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
            {
                IsIntellisetGridEdited = false;
            }
            // The parent form must be a MainForm. Any other parent makes the cast throw.
            MainForm mainForm = (MainForm)ParentForm;
            this.Hide();
            mainForm.CloseForm(this, SetupModes);
            Utilities.glblnIsWaitWindowCancelled = false;
            // Pending window messages are processed before returning, so the hide and close take
            // effect at once.
            Application.DoEvents();
        }

        /// <summary>
        /// Raised on the wait window's thread (the program's UI thread, which shows it). It runs
        /// clwd synchronously on the form's thread.
        /// </summary>
        public void WaitWindow_WaitWindowCancelledEvent()
        {
            this.Invoke(clwd);
        }
        #region Progress Bar Events

        /// <summary>
        /// Each progress handler logs its own exceptions, so a failed progress-bar update does not
        /// propagate into the code raising the Settings event.
        /// </summary>
        private void Settings_OnCompleteProcess(object sender, ProgressEventArgs e)
        {
            try
            {
                ProgressComplete();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Advances the progress bar by the amount carried in the event arguments.
        /// </summary>
        private void Settings_OnProcessProgress(object sender, ProgressEventArgs e)
        {
            try
            {
                ProgressPerformStep(e.Progress);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Starts the progress bar from the event's progress value and shows the event's message in
        /// the status bar.
        /// </summary>
        private void Settings_OnInitProcess(object sender, ProgressEventArgs e)
        {
            try
            {
                ProgressInit(e.Progress);
                ShowStatusMessage(e.Message);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion

        /// <summary>
        /// The tab name is prefixed with "tp" to form the page key; for example, "Meters" selects
        /// "tpMeters". The method returns the page's caption, or an empty string when no page has
        /// that key or an exception occurs.
        /// </summary>
        public string SelectChosenTab(string TabName)
        {
            try
            {
                string tabName = "tp" + TabName;
                if (tcSetupDetails.TabPages.ContainsKey(tabName))
                {
                    tcSetupDetails.SelectedTab = tcSetupDetails.TabPages[tabName];
                    return tcSetupDetails.SelectedTab.Text;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Switching the setup mode reloads the screen without a wait window or connection
        /// tracking. When a device is set, LoadSettingsFile runs even when no .set file name is
        /// pending. The cursor is reset to Arrow on every exit.
        /// </summary>
        private void MainForm_OnSetupModeClicked(EnumSetupModes modes)
        {
            Cursor cursor = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SetupModes = modes;
                // Unlike the load handler, CheckedChanged stays attached here. If the default
                // configuration was not already checked, its handler runs at this point.
                rbDefaultConfiguration.Checked = true;
                LoadModelDetails();
                IsDataGridEdited = false;
                EnableDisableButtonSetting();
                if (OnFreshLoad != null)
                {
                    OnFreshLoad();
                }
                if (UIManager.CurrentDevice != null)
                {
                    if (!string.IsNullOrEmpty(UIManager.DotSetFileName))
                    {
                        SettingsManager.FileName = UIManager.DotSetFileName;
                        rbCardConfiguration.Tag = UIManager.DotSetFileName;
                        rbCardConfiguration.Visible = true;
                        rbCardConfiguration.Enabled = true;
                        rbCardConfiguration.Checked = true;
                        rbCurrentConfiguration.Visible = false;
                    }
                    LoadSettingsFile();
                    UIManager.DotSetFileName = string.Empty;
                }
            }
            catch (TargetInvocationException targetInvocation)
            {
                HandleDriverException(targetInvocation);
            }
            catch (FileNotFoundException fileNotFound)
            {
                HandleException(fileNotFound);
            }
            catch (NullReferenceException)
            {
                if (ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                }
            }
            catch (ConfigurationErrorsException configurationError)
            {
                HandleException(configurationError);
            }
            catch (ConnectionErrorException connectionError)
            {
                HandleException(connectionError);
            }
            catch (CommunicationErrorException communicationError)
            {
                if (communicationError.Message.Contains(CommunicationSuccessCode))
                {
                    HandleComErrorException();
                }
                else
                {
                    HandleException(communicationError);
                }
            }
            catch (IncrementsNotFound ex)
            {
                HandleException(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
            // This trace runs after the finally block unless one of the catch handlers throws.
            AuditHandler.Trace("Exit: MainForm_OnSetupModeClicked");
        }

        /// <summary>
        /// errorData maps each DataGridView to a list of error row indices. Among grids whose first
        /// error row is tagged "True", the last one enumerated wins, and Hashtable enumeration
        /// order is not defined. The method selects the tab page holding that grid. For the
        /// configuration and functional grids it also selects the tab-strip button of the group
        /// containing the row.
        /// </summary>
        public void IndicateErrors(Hashtable errorData)
        {
            try
            {
                IDictionaryEnumerator enumerator = errorData.GetEnumerator();
                DataGridView control = null;
                int index = -1;
                while (enumerator.MoveNext())
                {
                    DataGridView gridView = (DataGridView)(enumerator.Key);
                    List<int> rowIndices = (List<int>)(enumerator.Value);

                    if (rowIndices != null && rowIndices.Count > 0)
                    {
                        if (gridView.Rows[rowIndices[0]].Tag.ToString() == "True")  //to restrict displaying the errors in Intelliset tab
                        {
                            index = rowIndices[0];
                            control = gridView;
                        }
                    }
                }

                if (control != null)
                {
                    // When the grid sits inside a TableLayoutPanel, the panel's parent is taken as
                    // the tab page; otherwise the grid's own parent is.
                    var uiControl = (control.Parent.GetType().Name == "TableLayoutPanel") ? control.Parent : (Control)control; //Hotfix: To Resolve Incorrect Selection of Tab in New Intelliset for Grouping Rows
                    var tabPage = (TabPage)uiControl.Parent;
                    ((Renritia.ControlLibrary.TabControl)tabPage.Parent).SelectedTab = tabPage;
                    if (index != -1)
                    {
                        string stepName = string.Empty;
                        if (control.Name == "dgvConfiguration")
                        {
                            if (InitelementConfig != null)
                            {

                                if (tmpConfig != null)
                                {
                                    // Walking the elements in order, stepName tracks the most
                                    // recent Heading. The loop stops at the element mapped to the
                                    // error row, so stepName is the heading above that row. If no
                                    // element maps to the row, stepName ends as the last heading.
                                    foreach (ISectionElement element in InitelementConfig)
                                    {
                                        if (element.Type == "Heading")
                                        {
                                            stepName = element.Name;
                                        }
                                        if (uiContext.ControlMapper.ContainsKey(element.Name) && ((DataGridViewRow)uiContext.ControlMapper[element.Name]).Index == index)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Each grouping value is the first row of its group. stepName
                                // becomes the last key whose value is at or below the index, which
                                // relies on keys being enumerated in ascending value order. For
                                // example, with {A:0, B:5, C:12} and index 7, A and B pass and C
                                // breaks, giving B.
                                foreach (string key in ConfigurationGroupingsDictionary.Keys)
                                {
                                    int value = ConfigurationGroupingsDictionary[key];
                                    if (index < value)
                                    {
                                        break;
                                    }
                                    stepName = key;
                                }
                            }

                            // The group's tab-strip button is found by the name "tsb" followed by
                            // the step name, and its items are made visible.
                            string tabName = "tsb" + stepName;
                            Renritia.ControlLibrary.TabStripButton tabBtn = (Renritia.ControlLibrary.TabStripButton)tsConfiguration.Items[tabName];
                            tsConfiguration.SelectedTab = tabBtn;
                            MakeVisibleConfigGroupItems(tabBtn);
                        }
                        else if (control.Name == "dgvFunctional")
                        {
                            if (InitelementFunc != null)
                            {

                                if (tmpFunc != null)
                                {
                                    foreach (ISectionElement element in InitelementFunc)
                                    {
                                        if (element.Type == "Heading")
                                        {
                                            stepName = element.Name;
                                        }
                                        if (uiContext.ControlMapper.ContainsKey(element.Name) && ((DataGridViewRow)uiContext.ControlMapper[element.Name]).Index == index)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same lookup as for the configuration grid: the last group whose
                                // starting row is at or below the error row.
                                foreach (string key in FunctionalGroupingsDictionary.Keys)
                                {
                                    int value = FunctionalGroupingsDictionary[key];
                                    if (index < value)
                                    {
                                        break;
                                    }
                                    stepName = key;
                                }
                            }
                            {
                                string tabName = "tsb" + stepName;
                                {
                                    Renritia.ControlLibrary.TabStripButton tabBtn = (Renritia.ControlLibrary.TabStripButton)tsFunctional.Items[tabName];
                                    tsFunctional.SelectedTab = tabBtn;
                                    MakeVisibleFunctionalGroupItems(tabBtn);
                                }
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
        /// Purpose: To  enable the buttons
        /// </summary>
        private void OnRefreshButtonSettings()
        {
            // While a refresh runs, Close, Save, Refresh and Send are all disabled. Afterwards,
            // Send follows isActiveControllerAvailable and the other three are enabled. In Edit
            // mode, Save is turned off again when the selected model is listed in NGTModels.
            try
            {
                if (bRefreshButtonClicked)
                {
                    btnClose.Enabled = btnSave.Enabled = btnRefresh.Enabled = btnSend.Enabled = false;
                }
                else
                {
                    if (isActiveControllerAvailable)
                        btnSend.Enabled = true;
                    else
                        btnSend.Enabled = false;
                    btnRefresh.Enabled = btnClose.Enabled = btnSave.Enabled = true;
                    if (cbModelNumber.SelectedItem != null)
                    {
                        string model = cbModelNumber.SelectedItem.ToString();
                        if (SetupModes == EnumSetupModes.Edit && Members.NGTModels != null && Members.NGTModels.Contains(model))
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
        /// Purpose: Event to catch Refresh button click event.
        /// This is onClick event of Refresh button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            // Refresh clears the per-tab change flags and marks a refresh in progress, so the
            // first OnRefreshButtonSettings call disables the action buttons. The tab state is
            // recorded before anything changes.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            bool isExceptionFree = true;
            bool isPerformRefresh = false;
            bIsConfigurationChanged = bIsFunctionalChanged = bIsMetersChanged = bIsDataRecorderChanged = bIsCustomMessagesChanged = false;
           
            bRefreshButtonClicked = true; 
            try
            {
                var tmpActiveController = ControllerAdapter.ActiveController;
               
                OnRefreshButtonSettings();

                SavePrevTabInfo();
               
                // Demo mode returns early. isPerformRefresh keeps the finally block from disabling
                // Send, Save and Additional Info.
                if (Utilities.glblnAppInDemoMode)
                {
                    btnSend.Enabled = false;
                    btnAdditionalInfo.Visible = false;
                    isPerformRefresh = true;
                    cbModelFamily.Enabled = true;
                    cbModelNumber.Enabled = true;
                    return;
                }

                // The previous configuration is checked before the controller is cleared. Unless
                // ActiveController is non-null right after clearing, or the connection is
                // stand-alone, the refresh is reported as unavailable and stops.
                rbPreviousConfiguration.Checked = true;
                ControllerAdapter.setActiveControllerNull();
                if (ControllerAdapter.ActiveController == null && Members.ConnectionType != ConnectionType.StandAlone)
                {
                    lblResetHourMeterTabText.Text = MessageResource.ValidationForReset;
                    MessageBox.Show(MessageResource.RefreshButtonNotAvailable, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    rbDefaultConfiguration.Enabled = true;
                    btnSend.Enabled = false;
                    btnAdditionalInfo.Visible = false;
                    isPerformRefresh = true;
                    cbModelFamily.Enabled = true;
                    cbModelNumber.Enabled = true;
                    isActiveControllerAvailable = false;
                    // The global availability flag mirrors the form's own flag, so other code sees
                    // that no controller is available.
                    Utilities.glIsControllerAvailable = isActiveControllerAvailable;
                    return;
                }
                LoadModelDetails();

                // bRefreshButtonClicked is still true here, so this call keeps the action buttons
                // disabled until the finally block.
                OnRefreshButtonSettings();

                if (this.ParentForm != null)
                {
                    ((MainForm)(this.ParentForm)).UpdatePortStatus();
                    // The CAN menu item and quick link are updated only for non-STANDARD message
                    // types, disabled for stand-alone connections and enabled for others.
                    if (MessageAdapter.m_enum_MessageType != DataLink.enum_MessageType.STANDARD)
                    {
                        if (Members.ConnectionType == ConnectionType.StandAlone)
                            ((MainForm)(this.ParentForm)).EnableCANMenuItemAndQuickLinkStatus(false);
                        else
                            ((MainForm)(this.ParentForm)).EnableCANMenuItemAndQuickLinkStatus(true);
                    }
                }
                IsDataGridEdited = false;
                if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
                {
                    IsIntellisetGridEdited = false;
                }
                // After a refresh, the current configuration is shown checked but disabled, the
                // default is unchecked, and the file name fields are cleared.
                rbCurrentConfiguration.Visible = true;
                rbCurrentConfiguration.Checked = true;
                rbCurrentConfiguration.Enabled = false;
                rbDefaultConfiguration.Checked = false;
                lblCurrentFile.Text = txtSettingsFileName.Text = string.Empty;
                DotSetFileName = txtSettingsFileName.Text;
                ReLoadDisplayAllDataRecorder();

                // Meter values are read only for the STANDARD message type with an active
                // controller.
                if (MessageAdapter.m_enum_MessageType == DataLink.enum_MessageType.STANDARD && ControllerAdapter.ActiveController != null)
                {
                    GetDLMetersValues();
                }
                // Cleared on success. The finally block clears it again for the exception paths.
                bRefreshButtonClicked = false;
            }
            catch (TargetInvocationException targetInvocation)
            {
                isExceptionFree = false;
                HandleDriverException(targetInvocation);
            }
            catch (FileNotFoundException fileNotFound)
            {
                isExceptionFree = false;
                HandleException(fileNotFound);
            }
            catch (ConfigurationErrorsException configurationError)
            {
                isExceptionFree = false;
                HandleException(configurationError);
            }
            catch (ConnectionErrorException connectionError)
            {
                isExceptionFree = false;
                HandleException(connectionError);
            }
            catch (CommunicationErrorException communicationError)
            {
                // A communication error carrying the success code is not counted as a failure, so
                // the finally block leaves the buttons as they are.
                if (communicationError.Message.Contains(CommunicationSuccessCode))
                {
                    this.cbModelFamily.Enabled = true;
                    this.cbModelNumber.Enabled = true;
                    HandleComErrorException();
                }
                else
                {
                    isExceptionFree = false;
                    HandleException(communicationError);
                }
            }
            catch (NullReferenceException)
            {
                isExceptionFree = false;
                if (ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                }
            }
            catch (IncrementsNotFound ex)
            {
                isExceptionFree = false;
                HandleException(ex);
            }
            catch (FormatException)
            {
                isExceptionFree = false;
                ControllerAdapter.setActiveControllerNull();
            }
            catch (UnknownModelNumber ex)
            {
                // UnknownModelNumber does not clear isExceptionFree, so the buttons are not
                // disabled afterwards.
                isControllerActive = false;
                MessageBox.Show(ex.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                isExceptionFree = false;
                HandleException(ex);
            }
            finally
            {
                // Runs on every exit, including the early returns. The buttons are recomputed with
                // the refresh flag cleared, the cursor saved at the start is restored, and
                // SetTabInfo is called.
                bRefreshButtonClicked = false;
                OnRefreshButtonSettings();
                this.Cursor = cursor;
                SetTabInfo();
                // Send, Save and Additional Info are disabled only when an exception marked the
                // refresh as failed and no early return already set up the buttons.
                if (!isPerformRefresh && !isExceptionFree)
                {
                    btnSend.Enabled = false;
                    btnAdditionalInfo.Visible = false;
                    btnSave.Enabled = false;
                }
            }
        }

        #endregion
    }        
}
