/*
 * Lets the user pick a folder holding a software package, checks it through the CAN driver,
 * compares its version with the controller's, and starts an upgrade while showing the driver's
 * progress and log output. The constructor subscribes four static CANDriver events. Their handlers
 * run on the thread that raises them and pass their work to the UI thread through delegates
 * created once and kept in fields. GetFolderStructure gets the driver when it is needed, validates
 * the folder and records the version to install. btnUpdate_Click runs that check again, applies
 * IsSWUPgradeRequired, sets the language pack and calls UpgradeSoftware. The two version labels
 * are the only input to the version comparison, and OnFormClosed, Dispose and the finalizer detach
 * the static handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renritia.CANManager;
using static Renritia.CANManager.UNICAN;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// Modal upgrade dialog whose state lives in its controls and in the shared canDriver field;
    /// the labels hold both what the user sees and what the comparison reads.
    /// </summary>
    public class SWUpgradeStatus : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each delegate type matches the signature of one On* handler below, so that handler can
        /// be passed to Control.Invoke with its arguments packed into an object array.
        /// </summary>
        private delegate void SetButtonState(bool enabled);
        private delegate void ShowPopupMessage(string logMsg);
        private delegate void ShowMessage(string logMsg);
        private delegate void SetPosition(int pos);
        private delegate void SetMaxPosition(int maxpos);
        private delegate void SetTransferedStatus(string stausMsg, string statusPercent, bool error);
        private delegate void ShowSWUpgradeMessage(string logMsg);
        /// <summary>
        /// Backing field for SWVersion. It receives the same string the constructor writes into
        /// lblSWVersionOnController.
        /// </summary>
        private string _swVersion;
        /// <summary>
        /// Set to true only in OnSetPosition when the position reaches 100; nothing in this class
        /// resets it to false.
        /// </summary>
        public bool UpgradeCompleted { get; set; }
        /// <summary>
        /// The version comparison reads lblSWVersionOnController, not this property, so changing
        /// the property later does not affect the upgrade check.
        /// </summary>
        public string SWVersion
        {
            get
            {
                return this._swVersion;
            }
            set
            {
                this._swVersion = value;
            }
        }

        /// <summary>
        /// All seven delegates are created only by the string constructor; the parameterless
        /// constructor leaves them null and builds no controls.
        /// </summary>
        SWUpgradeStatus.ShowPopupMessage _showPopupMessage;
        SWUpgradeStatus.ShowMessage _showLogMessage;
        SWUpgradeStatus.SetPosition _setProgressPosition;
        SWUpgradeStatus.SetMaxPosition _setMaxProgressPosition;
        SWUpgradeStatus.SetTransferedStatus _setByteTransferedStatus;
        SWUpgradeStatus.ShowSWUpgradeMessage _showSwUpgradeLogMessage;
        SWUpgradeStatus.SetButtonState _setButtonState;

        /// <summary>
        /// Begin Construction
        /// </summary>
        public SWUpgradeStatus()
        {
        }

        /// <summary>
        /// The controller's current version comes from the caller and must have exactly 8
        /// characters, or IsSWUPgradeRequired refuses the upgrade.
        /// </summary>
        public SWUpgradeStatus(string swVersion)
        {
            // Must run before anything below, because the following lines write to controls that
            // InitializeComponent creates.
            InitializeComponent();
            MainForm.LoadIcon(this);

            //create delegates for invoking gui class member
            this._showPopupMessage = new ShowPopupMessage(this.OnShowPopupMessage);
            this._showLogMessage = new ShowMessage(this.OnShowLogMessage);
            this._setProgressPosition = new SetPosition(this.OnSetPosition);
            this._setMaxProgressPosition = new SetMaxPosition(this.OnSetMaxPosition);
            this._setByteTransferedStatus = new SetTransferedStatus(this.OnSetBytesTransferMessage);
            this._showSwUpgradeLogMessage = new ShowSWUpgradeMessage(this.OnShowSwUpgradeLogMessage);
            this._setButtonState = new SetButtonState(this.OnSetButtonState);

            //hooking up CAN driver events
            CANDriver.NotifyTaskCompletedMessageEvent += new CANDriver.NotifyTaskCompletedMessageHandler(CANDriver_NotifyTaskCompletedMessageEvent);
            // The events are static, so from here on the CANDriver class holds a reference to this
            // form until the handlers are removed again.
            CANDriver.NotifyDownloadSizeEvent += new CANDriver.NotifyDownloadSizeHandler(CANDriver_NotifyDownloadSizeEvent);
            CANDriver.NotifyUpgradeProgressEvent += new CANDriver.NotifyUpgradeProgressHandler(CANDriver_UpgradeProgressEvent);
            CANDriver.NotifyOutputMessageEvent += new CANDriver.NotifyOutputMessageHandler(CANDriver_ShowLogEvent);

            this.SWVersion = swVersion;
            this.lblSWVersionOnController.Text = swVersion;

            // Temporary text only: Localize, called at the end of Load, replaces it with a
            // different resource string.
            this.lblDonotDisturb.Text = MessageResource.CANDisconnectWarning;


        }

        /// <summary>
        /// Handles the driver's task-completed event. The work happens only when the event arrives
        /// off the UI thread; on the UI thread the method only pumps messages.
        /// </summary>
        private void CANDriver_NotifyTaskCompletedMessageEvent(string logMsg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetButtonState(this.OnSetButtonState), new object[] { true });
            }

            // Control.Invoke is synchronous, so the driver thread that raised the event stays
            // blocked until the user dismisses the modal popup.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetButtonState(this.OnSetButtonState), new object[] { true });
                this.Invoke(new ShowPopupMessage(this.OnShowPopupMessage), new object[] { logMsg });
            }

            // Pumps the message queue of whichever thread raised the event.
            Application.DoEvents();
        }

        /// <summary>
        /// A static event holding a handler keeps this form reachable, so the finalizer can only
        /// run after the handlers have already been removed. Removing a new delegate instance works
        /// because delegate equality compares the target and the method.
        /// </summary>
        ~SWUpgradeStatus()
        {
            //Release CAN driver events
            CANDriver.NotifyTaskCompletedMessageEvent -= new CANDriver.NotifyTaskCompletedMessageHandler(CANDriver_NotifyTaskCompletedMessageEvent);
            CANDriver.NotifyDownloadSizeEvent -= new CANDriver.NotifyDownloadSizeHandler(CANDriver_NotifyDownloadSizeEvent);
            CANDriver.NotifyUpgradeProgressEvent -= new CANDriver.NotifyUpgradeProgressHandler(CANDriver_UpgradeProgressEvent);
            CANDriver.NotifyOutputMessageEvent -= new CANDriver.NotifyOutputMessageHandler(CANDriver_ShowLogEvent);

        }

        /// <summary>
        /// A closed dialog stops listening to the CAN driver's static events, whose next extraction
        /// would reach its disposed controls.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            CANDriver.NotifyTaskCompletedMessageEvent -= CANDriver_NotifyTaskCompletedMessageEvent;
            CANDriver.NotifyDownloadSizeEvent -= CANDriver_NotifyDownloadSizeEvent;
            CANDriver.NotifyUpgradeProgressEvent -= CANDriver_UpgradeProgressEvent;
            CANDriver.NotifyOutputMessageEvent -= CANDriver_ShowLogEvent;
            // Detach first, then let the base class raise FormClosed, so no driver event reaches
            // the form during or after closing.
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Replaces the designer's fixed texts with resource strings. Load calls it last, so these
        /// texts win over the label blanking Load does first.
        /// </summary>
        private void Localize()
        {
            this.lblWarningMessage.Text = ControlResource.SoftWareUpgrade_Warning;
            this.lblSWLocation.Text = string.Format("{0}:", ControlResource.SoftWareUpgrade_SoftwareLocation);
            this.lblSWVersionLoad.Text = string.Format("{0}:", ControlResource.SoftWareUpgrade_SWVersiontoLoad);
            this.lblSWVersionCont.Text = string.Format("{0}:", ControlResource.SoftWareUpgrade_SWVersionOnController);
            this.btnBrowse.Text = ControlResource.SoftWareUpgrade_Browse;
            this.lblSelectedBoard.Text = ControlResource.SoftWareUpgrade_board;
            this.btnUpdate.Text = ControlResource.SoftWareUpgrade_Update;
            this.btnClose.Text = ControlResource.Close;
            this.lblCurrentBoard.Text = ControlResource.SoftWareUpgrade_InstallStatus;
            // Overrides the CANDisconnectWarning text the constructor put on this label.
            this.lblDonotDisturb.Text = ControlResource.SoftWareUpgrade_DontDiscCANadapter;
            this.chkLogCANMSGs.Text = ControlResource.SoftWareUpgrade_LogCANMessages;
            this.Text = MessageResource.SoftwareUpgrade;
        }

        private void SWUpgradeStatus_Load(System.Object sender, System.EventArgs e)
        {
            // Localize runs at the end of Load and sets both labels to resource text, so this
            // blanking does not last.
            this.lblSelectedBoard.Text = this.lblCurrentBoard.Text = String.Empty;
            this.pbSWUpgradeProgress.Minimum = 0;

            // The log checkbox and the log box are shown only when auditing is on; the form height
            // below shrinks to 370 to hide the log area when it is off.
            this.chkLogCANMSGs.Visible = Utilities.blnIsAuditEnabled;
            this.txtSWMsgLog.Visible = Utilities.blnIsAuditEnabled;

            // Starts from the location kept in Members.SWLocation, which btnBrowse_Click updates
            // each time a folder is chosen.
            this.txtSWPath.Text = Members.SWLocation;
            this.txtSWPath.SelectionStart = this.txtSWPath.Text.Length;
            this.btnUpdate.Enabled = this.chkLogCANMSGs.Enabled = true;

            String swVersion;
            // Passing false keeps a bad folder from raising a message box while the form opens,
            // but an invalid structure is still written to the log box.
            if (this.GetFolderStructure(this.txtSWPath.Text.Trim(), out swVersion, false))
            {
                this.lblSWVersiontoLoad.Text = swVersion;
            }

            this.Height = (Utilities.blnIsAuditEnabled ? 550 : 370);
            this.ControlBox = false;

           // Demo mode keeps Update disabled, whatever the folder check found.
           if (Utilities.glblnAppInDemoMode)
            {
                this.btnUpdate.Enabled = false;
                this.txtSWMsgLog.Clear();
            }

            Localize();
        }


        /// <summary>
        /// Shows a folder browser that starts at Utilities.bexFilePath when that is set, otherwise
        /// at the current path. Nothing changes if the dialog is cancelled.
        /// </summary>
        private void btnBrowse_Click(System.Object sender, System.EventArgs e)
        {
            string initialDirectory = this.txtSWPath.Text;
            this.openFileDlg.Filter = "Bex files (*.bex)|*.bex";
            if (String.IsNullOrEmpty(Utilities.bexFilePath))
            {
                this.openFileDlg.InitialDirectory = initialDirectory;
                this.folderBrowserDlg.SelectedPath = initialDirectory;
            }
            else
            {
                this.openFileDlg.InitialDirectory = Utilities.bexFilePath;
                this.folderBrowserDlg.SelectedPath = Utilities.bexFilePath;
            }
            if (this.folderBrowserDlg.ShowDialog() == DialogResult.OK)
            {
                // Clears the red colour that OnSetBytesTransferMessage may have set after an
                // earlier failed install.
                this.lblCurrentBoard.ForeColor = SystemColors.ControlText;
                this.lblSelectedBoard.Text = this.lblCurrentBoard.Text = String.Empty;
                this.txtSWMsgLog.Clear();

                // Stores the choice in Members.SWLocation as well, so the next Load starts from
                // this folder.
                Members.SWLocation = this.txtSWPath.Text = this.folderBrowserDlg.SelectedPath;


                
                // Update is enabled before validation and stays enabled even if the check below
                // fails; btnUpdate_Click runs the check again before it starts anything.
                this.btnUpdate.Enabled = this.chkLogCANMSGs.Enabled = true;
                this.txtSWPath.SelectionStart = this.txtSWPath.Text.Length;

                String swVersion;
                if (this.GetFolderStructure(this.txtSWPath.Text.Trim(), out swVersion, true))
                {
                    this.lblSWVersiontoLoad.Text = swVersion;

                }
                if (Utilities.glblnAppInDemoMode)
                {
                    this.btnUpdate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns true only when the directory exists, the driver is initialized and
        /// CheckBEXStructure accepts the folder. A missing directory is thrown and caught here and
        /// gives false, with a message box only when showMessageBox is set. An uninitialized driver
        /// also gives false, with no message at all, and any other exception is rethrown to the
        /// caller.
        /// </summary>
        private bool GetFolderStructure(string strPath, out string swVersion, bool showMessageBox)
        {
            bool status = false;
            swVersion = "";
            try
            {
                if (!System.IO.Directory.Exists(strPath))
                {
                    throw new System.IO.DirectoryNotFoundException(MessageResource.SelectedDirectoryNotExists);
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                    // Gets the driver only when the field is null, using the device selected for
                    // Members.CANChannel. btnUpdate_Click clears the field on purpose so it is
                    // fetched again.
                    if (this.canDriver == null)
                    {
                        DeviceType deviceType = Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel);
                        this.canDriver = CANDriver.GetInstance(deviceType);
                        if (this.canDriver.IsCANInitialized)
                        {
                            // The "initialization complete" line is logged only when the driver is
                            // fetched here, not on later calls that reuse the field.
                            this.ShowSwUpgradeLogEvent( MessageResource.CANDeviceInitializationComplete, true);
                        }
                    }

                    if (this.canDriver != null && this.canDriver.IsCANInitialized)
                    {
                        string softwareVerison = "";
                        bool LanguagePack = false;
                        // Checks the text box rather than strPath; both callers pass
                        // txtSWPath.Text.Trim(), so the two are the same.
                        if (this.canDriver.CheckBEXStructure(this.txtSWPath.Text.Trim(), out softwareVerison, out LanguagePack))
                        {
                            if (showMessageBox)
                            {
                                this.ShowSwUpgradeLogEvent(string.Format("{1}: {0}", this.txtSWPath.Text.Trim(), MessageResource.PROGRAMDirectory), true);
                                this.ShowSwUpgradeLogEvent(string.Format("{1}: {0}", softwareVerison, MessageResource.PROGRAMSWVersion), true);
                            }

                            // Tells the driver which version it is going to install before any
                            // upgrade starts.
                            this.canDriver.SetSoftwaretoInstall(softwareVerison);

                            this.lblSWVersiontoLoad.Text = softwareVerison;
                            status = true; 
                            swVersion = softwareVerison;
                            // Only a successful check changes the language box, so a failed check
                            // leaves it as it was. Because this runs only when canDriver is
                            // non-null, a visible box means a driver existed when it was shown.
                            LanguageBox.Visible = LanguagePack;
                        }
                        else
                        {
                            status = false; 
                            // Written to the log box even when showMessageBox is false, so a bad
                            // folder found at load time still leaves a trace there.
                            this.ShowSwUpgradeLogEvent(MessageResource.InvalidPROGRAMdirectory + ": " + this.txtSWPath.Text.Trim(), true);
                            
                            if (showMessageBox)
                            {
                                MessageBox.Show(MessageResource.InvalidPROGRAMdirectory + ": " + this.txtSWPath.Text.Trim(), MessageResource.CANCommunication, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                
                            }
                            
                        }
                    }
                }
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                if (showMessageBox)
                {
                    MessageBox.Show(ex.Message, MessageResource.CANCommunication, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return status;
        }

        /// <summary>
        /// Adds a line to the log box. With isNewLine true the text gets a line break in front, so
        /// "Ready" becomes "\r\nReady". Control.Invoke also works on the UI thread; there it runs
        /// the delegate directly.
        /// </summary>
        private void ShowSwUpgradeLogEvent(string logMsg, bool isNewLine)
        {
            string msg = "";
            if (isNewLine)
            {
                msg = string.Format("{0}{1}", Environment.NewLine, logMsg);
            }
            else
            {
                msg = string.Format("{0}", logMsg);
            }
            this.txtSWMsgLog.Invoke(this._showSwUpgradeLogMessage, new object[] { msg });
        }

        ///<summary>
        /// To show the fake progress.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"/>
        private void progressTimer_Tick(System.Object sender, System.EventArgs e)
        {
            // Uses the designer's Step of 25, so with a Maximum of 100 it takes four one-second
            // ticks (0, 25, 50, 75, 100) before the timer stops itself.
            this.pbSWUpgradeProgress.Value += this.pbSWUpgradeProgress.Step;

            if (this.pbSWUpgradeProgress.Value >= this.pbSWUpgradeProgress.Maximum)
            {
                this.progressTimer.Enabled = false;
                this.SetButtonStatus(true);
            }
        }

        /// <summary>
        /// Returns false, with a message, when either version label is not exactly 8 characters or
        /// when the downgrade rule applies. Otherwise it returns true with an empty message. Parse
        /// failures are rethrown and end up in btnUpdate_Click's catch.
        /// </summary>
        private bool IsSWUPgradeRequired(out string msg)
        {
            bool status = false;
            msg = String.Empty;
            try
            {
                if (String.IsNullOrEmpty(this.lblSWVersiontoLoad.Text) || this.lblSWVersiontoLoad.Text.Length != 8)
                {
                    msg = MessageResource.USBSoftwareVersionInvalid;
                    return false;
                }

                if (String.IsNullOrEmpty(this.lblSWVersionOnController.Text) || this.lblSWVersionOnController.Text.Length != 8)
                {
                    msg = MessageResource.ControllerSoftwareVersionInvalid;
                    return false;
                }

                // A label such as "12.04.07" splits into three parts. Fewer than three parts
                // raises an index exception on the parses below.
                char[] splitter = { '.' };
                string[] strSWInCont = this.lblSWVersionOnController.Text.Split(splitter);
                string[] strSWInUSB = this.lblSWVersiontoLoad.Text.Split(splitter);

                int intSWInCont = 0, intSWInUSB = 0;

                intSWInCont = Int32.Parse(strSWInCont[0]);
                // The second and third parts are parsed only to check that they are numbers; their
                // values are thrown away.
                int.Parse(strSWInCont[1]);
                int.Parse(strSWInCont[2]);

                intSWInUSB = Int32.Parse(strSWInUSB[0]);
                int.Parse(strSWInUSB[1]);
                int.Parse(strSWInUSB[2]);


                // Only the first number is compared. With controller "12.00.05", package
                // "11.09.00", a model number set and not "BLANKMODEL", 11 < 12 < 30 and the
                // upgrade is refused. With controller "31.00.00" the same package is allowed.
                if (!String.IsNullOrEmpty(Utilities.currentModelNumber) && intSWInUSB < intSWInCont && intSWInCont < 30 && Utilities.currentModelNumber != "BLANKMODEL")
                {
                    msg = MessageResource.SoftwareVersionOld;
                    return false;
                }

                msg = String.Empty;
                status = true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return status;
        }

        /// <summary>
        /// Runs in a fixed order: language pack, folder check, version check, locking the buttons,
        /// power check, then UpgradeSoftware.
        /// </summary>
        private void btnUpdate_Click(System.Object sender, System.EventArgs e)
        {
            #region Loading Language Pack file on the Regional Provider.

            // When the package has language packs, one of the four radio buttons must be selected
            // before anything else happens.
            if (LanguageBox.Visible && !langPack1.Checked && !langPack2.Checked && !langPack3.Checked && !langPack4.Checked)
            {
                MessageBox.Show(this, MessageResource.LanguagePackSelection, MessageResource.SoftwareUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (LanguageBox.Visible)
            {
                if (langPack1.Checked)
                {
                    // canDriver is set here because the language box only becomes visible after
                    // GetFolderStructure has obtained a driver.
                    canDriver.SetLanguagePack("LP1");
                }
                else if (langPack2.Checked)
                {
                    canDriver.SetLanguagePack("LP2");
                }
                else if (langPack3.Checked)
                {
                    canDriver.SetLanguagePack("LP3");
                }
                else if (langPack4.Checked)
                {
                    canDriver.SetLanguagePack("LP4");
                }
                else
                {
                    canDriver.SetLanguagePack(String.Empty);
                }
            }

            #endregion

            try
            {
                // Clearing the field makes GetFolderStructure fetch the driver again and log its
                // initialization before validating.
                this.canDriver = null;
                string swVersion;

                // Validates again with message boxes on, since the folder may have changed since
                // Browse or Load.
                if (!GetFolderStructure(this.txtSWPath.Text.Trim(), out swVersion, true))
                {
                    return;
                }

                string msg = String.Empty;
                if (!this.IsSWUPgradeRequired(out msg))
                {
                    MessageBox.Show(this, msg, MessageResource.SoftwareUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                // Browse and Close are disabled from here on. Only OnSetPosition at 100, the
                // completion and error events, or the catch below enable them again.
                this.progressTimer.Enabled = false;
                this.SetButtonStatus(false);
                // Progress starts at 0 for each attempt; the Maximum is left as it was until the
                // driver reports a download size.
                this.pbSWUpgradeProgress.Value = 0;


                // Update and the log checkbox stay disabled after this; SetButtonStatus never
                // turns them back on.
                this.btnUpdate.Enabled = this.chkLogCANMSGs.Enabled = false;

                if (this.canDriver == null)
                {
                    DeviceType deviceType = Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel);
                    this.canDriver = CANDriver.GetInstance(deviceType);
                }
                bool isOn = false;
                // The warning appears only when isOn is true and the call returns false. In that
                // case, and in every other case, the upgrade is still started afterwards.
                bool onStatus = this.canDriver.IsUnitPowerOn(out isOn);
                if (isOn && !onStatus)
                {
                    MessageBox.Show(this, MessageResource.UnableToConnectContMakeSurePowerIsOn, MessageResource.SoftwareUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                // The checkbox decides whether the driver logs CAN messages for this run. The
                // handlers below update the form from the driver's events.
                this.canDriver.UpgradeSoftware(this.txtSWPath.Text.Trim(), this.chkLogCANMSGs.Checked);
                this.lblDonotDisturb.Visible = true;
            }
            catch (Exception ex)
            {
                // Exceptions, including the parse errors from IsSWUPgradeRequired, go to the log
                // box and a message box, and Browse and Close are enabled again.
                this.OnShowSwUpgradeLogMessage(ex.Message);
                // Runs for any exception above, including the parse errors from
                // IsSWUPgradeRequired.
                this.SetButtonStatus(true);
                MessageBox.Show(this, ex.Message, MessageResource.SoftwareUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Enable or disble buttons.
        /// </summary>
        /// <param name="blnStatus"></param>
        private void SetButtonStatus(bool blnStatus)
        {
            // Changes only Browse and Close; Update keeps the state btnUpdate_Click or Load last
            // gave it.
            this.btnBrowse.Enabled = blnStatus;
            this.btnClose.Enabled = blnStatus;
        }

        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            // Closing runs OnFormClosed, which detaches the static driver handlers. Load hides the
            // control box, so this button is the form's visible way out.
            this.Close();
        }

        /// <summary>
        /// This method fires when CANManager send download data size info.
        /// </summary>
        /// <param name="totalBytes"></param>
        private void CANDriver_NotifyDownloadSizeEvent(int totalBytes)
        {
            // The byte total becomes the progress bar's Maximum. Nothing happens when the event is
            // raised on the UI thread.
            if (this.pbSWUpgradeProgress.InvokeRequired)
            {
                this.pbSWUpgradeProgress.Invoke(this._setMaxProgressPosition, new object[] { totalBytes });
            }
        }

        /// <summary>
        /// This method fires when CANManager send output messages to GUI.
        /// </summary>
        /// <param name="logMsg"></param>
        private void CANDriver_ShowLogEvent(string logMsg)
        {
            // Sends each driver message to the log box. Only messages beginning with "Programming
            // Board" also replace the board label.
            if (this.lblSelectedBoard.InvokeRequired)
            {
                if (logMsg.StartsWith("Programming Board"))
                    this.lblSelectedBoard.Invoke(this._showLogMessage, new object[] { logMsg });
            }

            if (this.txtSWMsgLog.InvokeRequired)
            {
                string msg = "";
                // Puts a line break before the message, the same way ShowSwUpgradeLogEvent does
                // with isNewLine set.
                msg = string.Format("{1}{0}", logMsg, Environment.NewLine);


                this.txtSWMsgLog.Invoke(this._showSwUpgradeLogMessage, new object[] { msg });

            }


            // Must match the driver's text exactly. On a match the form re-enables Browse and
            // Close, shows "Ready" and turns the status label red.
            if (logMsg == "Error occured, Software Install Incomplete.")
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetButtonState(this.OnSetButtonState), new object[] { true });
                }
                if (this.lblSelectedBoard.InvokeRequired)
                {
                    this.lblSelectedBoard.Invoke(this._showLogMessage, new object[] { "Ready" });
                }
                if (this.lblCurrentBoard.InvokeRequired)
                {
                    this.lblCurrentBoard.Invoke(
                        this._setByteTransferedStatus, new object[] { "Error occured, Software Install Incomplete.", " ", true });
                }
            }
        }

      
        /// <summary>
        /// Shared by GetFolderStructure, btnUpdate_Click and OnSetPosition. It is null until the
        /// first folder check, and again briefly at the start of each update.
        /// </summary>
        private CANDriver canDriver;


        /// <summary>
        /// This method fires when CANManager send progress event.
        /// </summary>
        /// <param name="upgradeProgress"></param>
        /// <param name="progStatus"></param>
        private void CANDriver_UpgradeProgressEvent(int upgradeProgress, string progStatus)
        {
            // The same number sets the bar position and the percent text. A progress of 40 with
            // status "Board 2" gives the Programmed resource, " : Board 2" and "( 40% ) ".
            if (this.pbSWUpgradeProgress.InvokeRequired)
            {
                this.pbSWUpgradeProgress.Invoke(this._setProgressPosition, new object[] { upgradeProgress });
            }

            if (this.lblCurrentBoard.InvokeRequired)
            {
                string status = string.Format("{1} : {0}", progStatus, MessageResource.Programmed);
                string statusPercent = string.Format("( {0}% ) ", upgradeProgress);
                this.lblCurrentBoard.Invoke(this._setByteTransferedStatus, new object[] { status, statusPercent, false });
            }
        }

        /// <summary>
        /// Show or hide or enable or disable buttons
        /// </summary>
        /// <param name="enabled"></param>
        private void OnSetButtonState(bool enabled)
        {
            this.SetButtonStatus(enabled);
        }

        /// <summary>
        /// Message box to displace the status of SW upgrade.
        /// </summary>
        /// <param name="message"></param>
        private void OnShowPopupMessage(string message)
        {
            // The popup is modal. The "do not disconnect" warning is hidden only after the user
            // dismisses it.
            MessageBox.Show(this, message, MessageResource.SoftwareUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            this.lblDonotDisturb.Visible = false;
            Application.DoEvents();
        }

        private void OnShowLogMessage(string message)
        {
            this.lblSelectedBoard.Text = message;
            Application.DoEvents();
        }

        /// <summary>
        /// Position of progress bar.
        /// </summary>
        /// <param name="position"></param>
        private void OnSetPosition(int position)
        {
            // ProgressBar rejects values outside Minimum..Maximum. Position 100 counts as
            // completion here whatever Maximum was set to.
            this.pbSWUpgradeProgress.Value = position;
            if (position == 100)
            {
                this.UpgradeCompleted = true;
                this.lblDonotDisturb.Visible = false;
                this.lblSelectedBoard.Text = MessageResource.SoftwareUpgradeCompleted;
                this.SetButtonStatus(true);
                if (this.canDriver != null)
                {
                    // Rereads the controller version into its label, so a second update in the
                    // same session is compared against the newly installed software.
                    UnitInfo unitInfo = this.canDriver.ReadUnitInfo();
                    if (unitInfo != null)
                    {
                        this.lblSWVersionOnController.Text = unitInfo.MainMicroSWVersion;
                    }
                }
            }
            else
            {
                // Any position other than 100 brings back the warning that OnSetMaxPosition hid.
                this.lblDonotDisturb.Visible = true;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Set maximum position of progress bar.
        /// </summary>
        /// <param name="maxPosition"></param>
        private void OnSetMaxPosition(int maxPosition)
        {
            // Hides the warning when the size arrives; the next progress event shows it again.
            this.pbSWUpgradeProgress.Maximum = maxPosition;
            this.lblDonotDisturb.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Show the status download message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="strPercentage"></param>
        /// <param name="isError"></param>
        private void OnSetBytesTransferMessage(string message, string strPercentage, bool isError)
        {
            // Red is only ever set here. Only btnBrowse_Click resets the colour, so later
            // non-error statuses stay red until then.
            this.lblCurrentBoard.Text = message;
            if (isError)
            {
                this.lblCurrentBoard.ForeColor = Color.Red;
            }
            this.lblPercentage.Text = strPercentage;
            Application.DoEvents();
        }

        /// <summary>
        /// Show log messages.
        /// </summary>
        /// <param name="message"></param>
        private void OnShowSwUpgradeLogMessage(string message)
        {
            // AppendText adds text without replacing it, so the log builds up until Browse or demo
            // mode clears it.
            this.txtSWMsgLog.AppendText(message);
            Application.DoEvents();
        }

        /// <summary>
        /// Wired to the warning label's Click event in InitializeComponent; it does nothing.
        /// </summary>
        private void lblCurrentBoard_Click(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code
        //Required by the Windows Form Designer

        #region Windows Form Designer generated code

        //Required by the Windows Form Designer

        /// <summary>
        /// Controls added to the form in the designer
        /// </summary>
        private System.Windows.Forms.Label lblSWLocation;
        private System.Windows.Forms.TextBox txtSWPath;
        private System.Windows.Forms.Button btnBrowse;

        private System.Windows.Forms.Label lblSWVersionLoad;
        private System.Windows.Forms.Label lblSWVersiontoLoad;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        /// <summary>
        /// Ticks every 1000 ms once enabled; btnUpdate_Click turns it off before each upgrade.
        /// </summary>
        private System.Windows.Forms.Timer progressTimer;
        private System.Windows.Forms.Label lblSWVersionOnController;
        private System.Windows.Forms.Label lblSWVersionCont;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDlg;
        private System.Windows.Forms.Label lblWarningMessage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Hidden by default; GetFolderStructure shows it when the package reports a language pack.
        /// </summary>
        private System.Windows.Forms.GroupBox LanguageBox;
        private System.Windows.Forms.RadioButton langPack4;
        private System.Windows.Forms.RadioButton langPack3;
        private System.Windows.Forms.RadioButton langPack2;
        private System.Windows.Forms.RadioButton langPack1;
        private System.Windows.Forms.Label lblPercentage;
        private System.Windows.Forms.CheckBox chkLogCANMSGs;
        private System.Windows.Forms.TextBox txtSWMsgLog;
        private System.Windows.Forms.Label lblDonotDisturb;
        private System.Windows.Forms.Label lblCurrentBoard;
        /// <summary>
        /// The designer sets its Step to 25, the amount progressTimer_Tick adds on each tick.
        /// </summary>
        private System.Windows.Forms.ProgressBar pbSWUpgradeProgress;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label lblSelectedBoard;
        private Panel panel1;
        private Panel panel2;

        //NOTE: the following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer  
        //Do not modify it using the code editor.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's components, which include progressTimer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Repeats OnFormClosed's removals, so a form disposed without being closed still
                // detaches from the static events.
                CANDriver.NotifyTaskCompletedMessageEvent -= new CANDriver.NotifyTaskCompletedMessageHandler(CANDriver_NotifyTaskCompletedMessageEvent);
                CANDriver.NotifyDownloadSizeEvent -= new CANDriver.NotifyDownloadSizeHandler(CANDriver_NotifyDownloadSizeEvent);
                CANDriver.NotifyUpgradeProgressEvent -= new CANDriver.NotifyUpgradeProgressHandler(CANDriver_UpgradeProgressEvent);
                CANDriver.NotifyOutputMessageEvent -= new CANDriver.NotifyOutputMessageHandler(CANDriver_ShowLogEvent);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required by the Windows Form Designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSWLocation = new System.Windows.Forms.Label();
            this.txtSWPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblSWVersionLoad = new System.Windows.Forms.Label();
            this.lblSWVersiontoLoad = new System.Windows.Forms.Label();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.lblSWVersionOnController = new System.Windows.Forms.Label();
            this.lblSWVersionCont = new System.Windows.Forms.Label();
            this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.lblWarningMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.LanguageBox = new System.Windows.Forms.GroupBox();
            this.langPack4 = new System.Windows.Forms.RadioButton();
            this.langPack3 = new System.Windows.Forms.RadioButton();
            this.langPack2 = new System.Windows.Forms.RadioButton();
            this.langPack1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSelectedBoard = new System.Windows.Forms.Label();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblCurrentBoard = new System.Windows.Forms.Label();
            this.pbSWUpgradeProgress = new System.Windows.Forms.ProgressBar();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDonotDisturb = new System.Windows.Forms.Label();
            this.chkLogCANMSGs = new System.Windows.Forms.CheckBox();
            this.txtSWMsgLog = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.LanguageBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSWLocation
            // 
            this.lblSWLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSWLocation.AutoSize = true;
            this.lblSWLocation.Location = new System.Drawing.Point(4, 10);
            this.lblSWLocation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSWLocation.Name = "lblSWLocation";
            this.lblSWLocation.Size = new System.Drawing.Size(125, 17);
            this.lblSWLocation.TabIndex = 1;
            this.lblSWLocation.Text = "Software Location:";
            // 
            // txtSWPath
            // 
            this.txtSWPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSWPath.Enabled = false;
            this.txtSWPath.Location = new System.Drawing.Point(280, 7);
            this.txtSWPath.Margin = new System.Windows.Forms.Padding(4);
            this.txtSWPath.Name = "txtSWPath";
            this.txtSWPath.Size = new System.Drawing.Size(373, 22);
            this.txtSWPath.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBrowse.Location = new System.Drawing.Point(675, 4);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(112, 29);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSWVersionLoad
            // 
            this.lblSWVersionLoad.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSWVersionLoad.AutoSize = true;
            this.lblSWVersionLoad.Location = new System.Drawing.Point(4, 45);
            this.lblSWVersionLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSWVersionLoad.Name = "lblSWVersionLoad";
            this.lblSWVersionLoad.Size = new System.Drawing.Size(138, 17);
            this.lblSWVersionLoad.TabIndex = 4;
            this.lblSWVersionLoad.Text = "SW Version to Load:";
            // 
            // lblSWVersiontoLoad
            // 
            this.lblSWVersiontoLoad.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSWVersiontoLoad.AutoSize = true;
            this.lblSWVersiontoLoad.Location = new System.Drawing.Point(280, 45);
            this.lblSWVersiontoLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSWVersiontoLoad.Name = "lblSWVersiontoLoad";
            this.lblSWVersiontoLoad.Size = new System.Drawing.Size(52, 17);
            this.lblSWVersiontoLoad.TabIndex = 4;
            this.lblSWVersiontoLoad.Text = "xx.xx.xx";
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 1000;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // lblSWVersionOnController
            // 
            this.lblSWVersionOnController.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSWVersionOnController.AutoSize = true;
            this.lblSWVersionOnController.Location = new System.Drawing.Point(280, 82);
            this.lblSWVersionOnController.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSWVersionOnController.Name = "lblSWVersionOnController";
            this.lblSWVersionOnController.Size = new System.Drawing.Size(52, 17);
            this.lblSWVersionOnController.TabIndex = 8;
            this.lblSWVersionOnController.Text = "xx.xx.xx";
            // 
            // lblSWVersionCont
            // 
            this.lblSWVersionCont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSWVersionCont.AutoSize = true;
            this.lblSWVersionCont.Location = new System.Drawing.Point(4, 82);
            this.lblSWVersionCont.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSWVersionCont.Name = "lblSWVersionCont";
            this.lblSWVersionCont.Size = new System.Drawing.Size(174, 17);
            this.lblSWVersionCont.TabIndex = 7;
            this.lblSWVersionCont.Text = "SW Version On Controller:";
            // 
            // lblWarningMessage
            // 
            this.lblWarningMessage.AutoSize = true;
            this.lblWarningMessage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarningMessage.ForeColor = System.Drawing.Color.Red;
            this.lblWarningMessage.Location = new System.Drawing.Point(13, 11);
            this.lblWarningMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWarningMessage.Name = "lblWarningMessage";
            this.lblWarningMessage.Size = new System.Drawing.Size(675, 36);
            this.lblWarningMessage.TabIndex = 7;
            this.lblWarningMessage.Text = "Warning: Please make sure the unit\'s power is on and remains on during the softwa" +
    "re upgrade \r\nprocess. Loss of power during the upgrade may require an additiona" +
    "l upgrade attempt.";
            this.lblWarningMessage.Click += new System.EventHandler(this.lblCurrentBoard_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel1.Controls.Add(this.lblSWLocation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSWPath, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSWVersionLoad, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSWVersionOnController, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSWVersiontoLoad, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSWVersionCont, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowse, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(16, 63);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(791, 110);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.LanguageBox);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.txtSWMsgLog);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(16, 187);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(791, 434);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // LanguageBox
            // 
            this.LanguageBox.Controls.Add(this.langPack4);
            this.LanguageBox.Controls.Add(this.langPack3);
            this.LanguageBox.Controls.Add(this.langPack2);
            this.LanguageBox.Controls.Add(this.langPack1);
            this.LanguageBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.LanguageBox.Location = new System.Drawing.Point(3, 3);
            this.LanguageBox.Name = "LanguageBox";
            this.LanguageBox.Size = new System.Drawing.Size(779, 79);
            this.LanguageBox.TabIndex = 35;
            this.LanguageBox.TabStop = false;
            this.LanguageBox.Text = "Language Pack";
            this.LanguageBox.Visible = false;
            // 
            // langPack4
            // 
            this.langPack4.AutoSize = true;
            this.langPack4.Location = new System.Drawing.Point(572, 35);
            this.langPack4.Name = "langPack4";
            this.langPack4.Size = new System.Drawing.Size(140, 21);
            this.langPack4.TabIndex = 17;
            this.langPack4.TabStop = true;
            this.langPack4.Text = "Language Pack 4";
            this.langPack4.UseVisualStyleBackColor = true;
            // 
            // langPack3
            // 
            this.langPack3.AutoSize = true;
            this.langPack3.Location = new System.Drawing.Point(366, 35);
            this.langPack3.Name = "langPack3";
            this.langPack3.Size = new System.Drawing.Size(140, 21);
            this.langPack3.TabIndex = 16;
            this.langPack3.TabStop = true;
            this.langPack3.Text = "Language Pack 3";
            this.langPack3.UseVisualStyleBackColor = true;
            // 
            // langPack2
            // 
            this.langPack2.AutoSize = true;
            this.langPack2.Location = new System.Drawing.Point(186, 35);
            this.langPack2.Name = "langPack2";
            this.langPack2.Size = new System.Drawing.Size(140, 21);
            this.langPack2.TabIndex = 15;
            this.langPack2.TabStop = true;
            this.langPack2.Text = "Language Pack 2";
            this.langPack2.UseVisualStyleBackColor = true;
            // 
            // langPack1
            // 
            this.langPack1.AutoSize = true;
            this.langPack1.Location = new System.Drawing.Point(6, 35);
            this.langPack1.Name = "langPack1";
            this.langPack1.Size = new System.Drawing.Size(140, 21);
            this.langPack1.TabIndex = 14;
            this.langPack1.TabStop = true;
            this.langPack1.Text = "Language Pack 1";
            this.langPack1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSelectedBoard);
            this.panel1.Controls.Add(this.lblPercentage);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.lblCurrentBoard);
            this.panel1.Controls.Add(this.pbSWUpgradeProgress);
            this.panel1.Controls.Add(this.btnUpdate);
            this.panel1.Location = new System.Drawing.Point(3, 88);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(776, 101);
            this.panel1.TabIndex = 35;
            // 
            // lblSelectedBoard
            // 
            this.lblSelectedBoard.AutoSize = true;
            this.lblSelectedBoard.Location = new System.Drawing.Point(4, 11);
            this.lblSelectedBoard.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelectedBoard.Name = "lblSelectedBoard";
            this.lblSelectedBoard.Size = new System.Drawing.Size(50, 17);
            this.lblSelectedBoard.TabIndex = 27;
            this.lblSelectedBoard.Text = "Board ";
            // 
            // lblPercentage
            // 
            this.lblPercentage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPercentage.AutoSize = true;
            this.lblPercentage.Location = new System.Drawing.Point(448, 46);
            this.lblPercentage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(20, 17);
            this.lblPercentage.TabIndex = 34;
            this.lblPercentage.Text = "%";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(558, 38);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.TabIndex = 28;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblCurrentBoard
            // 
            this.lblCurrentBoard.AutoSize = true;
            this.lblCurrentBoard.Location = new System.Drawing.Point(4, 72);
            this.lblCurrentBoard.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurrentBoard.Name = "lblCurrentBoard";
            this.lblCurrentBoard.Size = new System.Drawing.Size(88, 17);
            this.lblCurrentBoard.TabIndex = 31;
            this.lblCurrentBoard.Text = "Install Status";
            // 
            // pbSWUpgradeProgress
            // 
            this.pbSWUpgradeProgress.Location = new System.Drawing.Point(4, 41);
            this.pbSWUpgradeProgress.Margin = new System.Windows.Forms.Padding(4);
            this.pbSWUpgradeProgress.Name = "pbSWUpgradeProgress";
            this.pbSWUpgradeProgress.Size = new System.Drawing.Size(436, 27);
            this.pbSWUpgradeProgress.Step = 25;
            this.pbSWUpgradeProgress.TabIndex = 29;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(666, 38);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(100, 28);
            this.btnUpdate.TabIndex = 26;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblDonotDisturb);
            this.panel2.Controls.Add(this.chkLogCANMSGs);
            this.panel2.Location = new System.Drawing.Point(3, 195);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(776, 40);
            this.panel2.TabIndex = 34;
            // 
            // lblDonotDisturb
            // 
            this.lblDonotDisturb.AutoSize = true;
            this.lblDonotDisturb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDonotDisturb.ForeColor = System.Drawing.Color.Red;
            this.lblDonotDisturb.Location = new System.Drawing.Point(4, 12);
            this.lblDonotDisturb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDonotDisturb.Name = "lblDonotDisturb";
            this.lblDonotDisturb.Size = new System.Drawing.Size(239, 18);
            this.lblDonotDisturb.TabIndex = 30;
            this.lblDonotDisturb.Text = "Do not Disconnect CAN  Adapter.";
            this.lblDonotDisturb.Visible = false;
            // 
            // chkLogCANMSGs
            // 
            this.chkLogCANMSGs.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chkLogCANMSGs.AutoSize = true;
            this.chkLogCANMSGs.Location = new System.Drawing.Point(606, 9);
            this.chkLogCANMSGs.Margin = new System.Windows.Forms.Padding(4);
            this.chkLogCANMSGs.Name = "chkLogCANMSGs";
            this.chkLogCANMSGs.Size = new System.Drawing.Size(154, 21);
            this.chkLogCANMSGs.TabIndex = 33;
            this.chkLogCANMSGs.Text = "Log CAN Messages";
            this.chkLogCANMSGs.UseVisualStyleBackColor = true;
            // 
            // txtSWMsgLog
            // 
            this.txtSWMsgLog.Location = new System.Drawing.Point(4, 242);
            this.txtSWMsgLog.Margin = new System.Windows.Forms.Padding(4);
            this.txtSWMsgLog.Multiline = true;
            this.txtSWMsgLog.Name = "txtSWMsgLog";
            this.txtSWMsgLog.ReadOnly = true;
            this.txtSWMsgLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSWMsgLog.Size = new System.Drawing.Size(781, 181);
            this.txtSWMsgLog.TabIndex = 32;
            // 
            // SWUpgradeStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 659);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel1);            
            this.Controls.Add(this.lblWarningMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SWUpgradeStatus";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Software Upgrade";
            this.Load += new System.EventHandler(this.SWUpgradeStatus_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.LanguageBox.ResumeLayout(false);
            this.LanguageBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
