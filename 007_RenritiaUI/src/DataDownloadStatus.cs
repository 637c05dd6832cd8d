/*
 * Shows the progress of a data-recorder download in a fixed dialog and closes it when the download
 * finishes. Progress comes from one of two sources. On a VCI connection, Load starts a CANDriver
 * download, and the driver's static progress and output-message events, subscribed by the
 * parameterless constructor, are marshalled onto the UI thread to update the byte and percentage
 * labels. Otherwise, the overload constructor attaches to a Download object whose events set the
 * labels, and Load calls ProcessExtraction. The percentage label's text also serves as completion
 * state: FormClosing compares it with "100" to choose between the incomplete-download warning and
 * the completed message. OnFormClosed detaches every handler.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Renritia.CANManager;
using static Renritia.CANManager.CANEnums;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;

namespace Renritia.UI
{
    public partial class DataDownloadStatus : BaseForm
    {
        /// <summary>
        /// Set only by the overload constructor. When it is null, FormClosing falls through to the
        /// VCI branch instead.
        /// </summary>
        Download objDownload = null;
        /// <summary>
        /// Cancel sets this before closing so that FormClosing skips the completed message.
        /// </summary>
        bool isCancelClicked = false;
        string canDownLoadPath;
        DATA_EXTRACTION_REQUEST canDownloadType;
        /// <summary>
        /// Load reads both properties on the VCI path, so callers must set them before the form is
        /// shown.
        /// </summary>
        public string CANDownLoadFilePath { get { return canDownLoadPath; } set { canDownLoadPath = value; } }
        public DATA_EXTRACTION_REQUEST CANDownloadType { get { return canDownloadType; } set { canDownloadType = value; } }
        /// <summary>
        /// flag to identify whether dataDownloadStatus needs to give message on successful download
        /// </summary>
        bool isEventregistered = true;

        /// <summary>
        /// One delegate type serves both the percentage and the byte-count updates; the two fields
        /// below bind it to different methods.
        /// </summary>
        private delegate void SetTransferedStatus(string stausMsg);
        private SetTransferedStatus _setByteTransferedStatus;
        private SetTransferedStatus _setBytesTransferred;

        /// <summary>
        /// Bound to the same method as _setByteTransferedStatus, so driver output messages and
        /// computed percentages share one handler.
        /// </summary>
        private delegate void ShowComplete(string logMsg);
        private ShowComplete _showComplete;

        public delegate void UIFormCloseHandler(DataDownloadStatus form);
        public delegate void UIUpdateTextHandler(string val);

        /// <summary>
        /// Set only in Load on a VCI connection. Cancel checks it for null so it cancels a driver
        /// download only when one was started.
        /// </summary>
        CANDriver canDriver;

        #region constructor
        /// <summary>
        /// Initializes a new instance of the DataDownloadStatus class.
        /// </summary>
        public DataDownloadStatus()
        {
            AuditHandler.Trace("Enter: DataDownloadStatus");
            InitializeComponent();
            // Only this constructor builds these delegates, which the static CANDriver handlers
            // pass to Invoke.
            _showComplete = new ShowComplete(OnSetBytesTransferMessage);
            _setByteTransferedStatus = new SetTransferedStatus(OnSetBytesTransferMessage);
            _setBytesTransferred = new DataDownloadStatus.SetTransferedStatus(OnSetBytesTransferedValue);
            // These are static events, so they keep this form reachable after it closes until
            // OnFormClosed removes the handlers.
            CANDriver.NotifyDownloadProgressEvent += new CANDriver.NotifyDownloadProgressHandler(CANDriver_ExtractProgressEvent);
            CANDriver.NotifyOutputMessageEvent += new CANDriver.NotifyOutputMessageHandler(CANDriver_NotifyOutputMessageEvent);
            AuditHandler.Trace("Exit: DataDownloadStatus");
            MainForm.LoadIcon(this);
        }

        /// <summary>
        /// Initializes a new instance of the DataDownloadStatus class.
        /// </summary>
        public DataDownloadStatus(Download download, bool registerEvent)
        {
            AuditHandler.Trace("Enter: DataDownloadStatus_Overload");
            InitializeComponent();
            MainForm.LoadIcon(this);
            objDownload = download;
            // When false, an uncancelled download that reaches "100" shows the completed message
            // on close; true suppresses it.
            isEventregistered = registerEvent;
            // These handlers run on whatever thread raises them and marshal themselves onto the UI
            // thread.
            objDownload.OnFormClose += OnDownloadFormClose;
            objDownload.OnDownloadTypeChanged += new UpdateDownloadStatus(objDownload_OnDownloadTypeChanged);
            objDownload.OnPercentageDownloaded += new UpdateDownloadStatus(objDownload_OnPercentageDownloaded);
            objDownload.OnBytesTransferred += new UpdateDownloadStatus(objDownload_OnBytesTransferred);
            objDownload.OnExtractionStatusReceived += new UpdateDownloadStatus(objDownload_OnExtractionStatusReceived);
            AuditHandler.Trace("Exit: DataDownloadStatus_Overload");
        }
        #endregion
        /// <summary>
        /// "Extraction Completed" anywhere in the message forces "100". Otherwise only strings
        /// shorter than six characters, such as "42", are shown, so longer log lines leave the
        /// label unchanged.
        /// </summary>
        private void OnSetBytesTransferMessage(string message)
        {
            if (message.Contains("Extraction Completed"))
            {
                lblPercentageCompletedValue.Text = "100";
            }
            else if (message.Length < 6)
            {
                lblPercentageCompletedValue.Text = message;
            }
            // DoEvents pumps pending messages so the label repaints while the raising thread is
            // still blocked inside Invoke.
            Application.DoEvents();
            if (message.Contains("Extraction Completed"))
            {
                // The half-second pause keeps "100" visible before Close. Close then raises
                // FormClosing, which sees "100" and takes the completed branch.
                Thread.Sleep(500);
                Close();
            }
        }
        private void OnSetBytesTransferedValue(string message)
        {
            lblBytesTransferredValue.Text = message;
            Application.DoEvents();
        }
        #region methods
        private void OnDownloadFormClose()
        {
            AuditHandler.Trace("Enter: OnDownloadFormClose");
            // Invoke is synchronous, so the Download object's thread waits until the form has
            // closed.
            if (InvokeRequired)
            {
                UIFormCloseHandler handler = new UIFormCloseHandler(CloseForm);
                Invoke(handler, new object[] { this });
            }
            else
            {
                CloseForm(this);
            }
            AuditHandler.Trace("Exit: OnDownloadFormClose");
        }

        private void CloseForm(DataDownloadStatus form)
        {
            AuditHandler.Trace("Enter: CloseForm");
            form.Close();
            AuditHandler.Trace("Exit: CloseForm");
        }

        private void objDownload_OnExtractionStatusReceived(string input)
        {
            AuditHandler.Trace("Enter: objDownload_OnExtractionStatusReceived");
            // Off the UI thread, this method invokes itself on the label's thread; the second call
            // finds InvokeRequired false and sets the text. The next three handlers follow the
            // same pattern.
            if (lblExtractionStatus.InvokeRequired)
            {
                UIUpdateTextHandler handler = new UIUpdateTextHandler(objDownload_OnExtractionStatusReceived);
                lblExtractionStatus.Invoke(handler, new object[] { input });
            }
            else
            {
                lblExtractionStatus.Text = input;
            }
            AuditHandler.Trace("Exit: objDownload_OnExtractionStatusReceived");
        }

        private void objDownload_OnBytesTransferred(string input)
        {
            AuditHandler.Trace("Enter: objDownload_OnBytesTransferred");
            if (lblBytesTransferredValue.InvokeRequired)
            {
                UIUpdateTextHandler handler = new UIUpdateTextHandler(objDownload_OnBytesTransferred);
                lblBytesTransferredValue.Invoke(handler, new object[] { input });
            }
            else
            {
                lblBytesTransferredValue.Text = input;
            }
            AuditHandler.Trace("Exit: objDownload_OnBytesTransferred");
        }

        private void objDownload_OnPercentageDownloaded(string input)
        {
            AuditHandler.Trace("Enter: objDownload_OnPercentageDownloaded");
            if (lblPercentageCompletedValue.InvokeRequired)
            {
                UIUpdateTextHandler handler = new UIUpdateTextHandler(objDownload_OnPercentageDownloaded);
                lblPercentageCompletedValue.Invoke(handler, new object[] { input });
            }
            else
            {
                // FormClosing compares this text with "100", so the Download object must send
                // exactly "100" for a finished download to count as complete.
                lblPercentageCompletedValue.Text = input;
            }
            AuditHandler.Trace("Exit: objDownload_OnPercentageDownloaded");
        }

        private void objDownload_OnDownloadTypeChanged(string input)
        {
            AuditHandler.Trace("Enter: objDownload_OnDownloadTypeChanged");
            if (lblDownloadMethod.InvokeRequired)
            {
                UIUpdateTextHandler handler = new UIUpdateTextHandler(objDownload_OnDownloadTypeChanged);
                lblDownloadMethod.Invoke(handler, new object[] { input });
            }
            else
            {
                lblDownloadMethod.Text = input;
            }
            AuditHandler.Trace("Exit: objDownload_OnDownloadTypeChanged");
        }

        #endregion


        #region eventhandlers
        private void DataDownloadStatus_Load(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: DataDownloadStatus_Load");
                // Localize runs first so that resource texts replace the designer defaults before
                // any status text is written.
                Localize();
                // Non-VCI connections take the else branch, which calls
                // objDownload.ProcessExtraction and so needs the overload constructor. VCI
                // progress arrives only through CANDriver's static events, which only the
                // parameterless constructor subscribes to.
                if (Members.ConnectionType == ConnectionType.VCI)
                {
                    string ffp = string.Empty;
                    // The device is looked up from the configured CAN channel. Download then
                    // receives the path and request type the caller set beforehand.
                    UNICAN.DeviceType selectedDevice = Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel);
                    canDriver = CANDriver.GetInstance(selectedDevice);
                    canDriver.Download(CANDownLoadFilePath, CANDownloadType, out ffp);

                    // Request types not listed here keep the designer text "Download Method".
                    switch (CANDownloadType)
                    {
                        case DATA_EXTRACTION_REQUEST.ALL_SAVED_DATA:
                            lblDownloadMethod.Text = string.Format("{0}                  {1}", ControlResource.DataRecorderDownload_gbDownloadMethod_Text, ControlResource.DataRecorderDownload_rbAllData_Text);
                            break;
                        case DATA_EXTRACTION_REQUEST.QUICK_DOWNLOAD:
                            lblDownloadMethod.Text = string.Format("{0}                  {1}", ControlResource.DataRecorderDownload_gbDownloadMethod_Text, ControlResource.Quick_Download);
                            break;
                        case DATA_EXTRACTION_REQUEST.LAST_30_DAYS:
                            lblDownloadMethod.Text = string.Format("{0}                  {1}", ControlResource.DataRecorderDownload_gbDownloadMethod_Text, ControlResource.DataRecorderDownload_rbLast30days_Text);
                            break;
                        case DATA_EXTRACTION_REQUEST.LAST_7_DAYS:
                            lblDownloadMethod.Text = string.Format("{0}                  {1}", ControlResource.DataRecorderDownload_gbDownloadMethod_Text, ControlResource.DataRecorderDownload_7Days);
                            break;
                    }
                    lblExtractionStatus.Text = ControlResource.DataRecorderDownload_DownloadingData;

                    // Copied as soon as Download returns.
                    UIManager.DCXFileName = canDriver.DownloadedFilePath;
                }
                else objDownload.ProcessExtraction();
                AuditHandler.Trace("Exit: DataDownloadStatus_Load");
            }
            catch (Exception exp)
            {
                // Exceptions are logged and swallowed, leaving the dialog open with whatever
                // labels were already set.
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: DataDownloadStatus_btnCancel_Click");
                // Close raises FormClosing synchronously, and that handler reads this flag, so it
                // must be set first.
                isCancelClicked = true;
                if (canDriver != null)
                {
                    canDriver.CancelDownload();
                }
                // Closing here still passes through FormClosing. If the label is not "100", the
                // incomplete-download path runs even after a cancel.
                Close();
                AuditHandler.Trace("Exit: DataDownloadStatus_btnCancel_Click");
            }
            catch (Exception exp)
            {
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        private void DataDownloadStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: DataDownloadStatus_FormClosing");
                if (objDownload != null)
                {
                    // Nothing sets e.Cancel, so every branch lets the form close and the message
                    // boxes only inform. Any text other than exactly "100" counts as incomplete.
                    if (lblPercentageCompletedValue.Text != "100")
                    {
                        // Both branches release the Download object's resources; only DataLink
                        // mode shows the warning first. The return skips the exit trace.
                        if (Utilities.glblnIsDataLink)
                        {
                            MessageBox.Show(MessageResource.ValidationForDataRecorderDownload, ControlResource.DataRecorderDownload, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            objDownload.ClearResources();
                        }
                        else
                        {
                            objDownload.ClearResources();
                        }
                        return;
                    }
                    else
                    {

                        // Shown only when the user did not cancel and the caller passed
                        // registerEvent as false.
                        if (!isCancelClicked && !isEventregistered)
                        {
                            MessageBox.Show(this, MessageResource.DownloadCompleted, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK);
                        }
                        objDownload.ClearResources();
                    }
                }
                else if (Members.ConnectionType == ConnectionType.VCI)
                {
                    // Without a Download object there is nothing to release here; an incomplete
                    // VCI download only shows the warning.
                    if (lblPercentageCompletedValue.Text != "100")
                    {
                        MessageBox.Show(MessageResource.ValidationForDataRecorderDownload, ControlResource.DataRecorderDownload, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        // Unlike the Download branch, this branch does not consult
                        // isEventregistered.
                        if (!isCancelClicked)
                        {
                            MessageBox.Show(this, MessageResource.DownloadCompleted, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK);
                        }
                    }
                }
                AuditHandler.Trace("Exit: DataDownloadStatus_FormClosing");
            }
            catch (Exception exp)
            {
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        /// <summary>
        /// The download screen keeps one download for all its dialogs (the last download time,
        /// the trip starts, the download itself): a closed dialog stops listening to it, so its
        /// progress goes to the open dialog only. Likewise it stops listening to the CAN driver's
        /// static events, whose next extraction would reach its disposed labels.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (objDownload != null)
            {
                objDownload.OnFormClose -= OnDownloadFormClose;
                objDownload.OnDownloadTypeChanged -= objDownload_OnDownloadTypeChanged;
                objDownload.OnPercentageDownloaded -= objDownload_OnPercentageDownloaded;
                objDownload.OnBytesTransferred -= objDownload_OnBytesTransferred;
                objDownload.OnExtractionStatusReceived -= objDownload_OnExtractionStatusReceived;
            }
            // Removing a handler that was never added has no effect, so these lines do nothing for
            // forms built with the overload constructor.
            CANDriver.NotifyDownloadProgressEvent -= CANDriver_ExtractProgressEvent;
            CANDriver.NotifyOutputMessageEvent -= CANDriver_NotifyOutputMessageEvent;
            base.OnFormClosed(e);
        }

        private void CANDriver_NotifyOutputMessageEvent(string logMsg)
        {
            // Acts only when raised off the UI thread; a call already on the UI thread changes
            // nothing.
            if (lblPercentageCompletedValue.InvokeRequired)
            {
                lblPercentageCompletedValue.Invoke(_showComplete, new object[] { logMsg });
            }
        
        }
        private void CANDriver_ExtractProgressEvent(int bytesTransfered, int totalBytes)
        {
            int percentage = 0;
            if (lblBytesTransferredValue.InvokeRequired)
            {
                // The byte count is marshalled through the percentage label's Invoke because both
                // labels share the form's thread.
                lblPercentageCompletedValue.Invoke(_setBytesTransferred, new object[] { bytesTransfered.ToString() });
            }
            if (lblPercentageCompletedValue.InvokeRequired)
            {
                // Integer division truncates: 1500 of 4000 bytes gives 150000 / 4000 = 37.
                // totalBytes must be nonzero or the division throws DivideByZeroException, and the
                // product is computed in int before dividing.
                percentage = ((bytesTransfered * 100) / totalBytes);
                // Values above 100 are clamped; for example, 4100 of 4000 bytes gives 102, which
                // is shown as "100". Reaching "100" this way does not close the form; only
                // "Extraction Completed" does.
                if (percentage > 100)
                {
                    percentage = 100;
                }
                lblPercentageCompletedValue.Invoke(_setByteTransferedStatus, new object[] { percentage.ToString() });
            }
        }

        #endregion

        #region localization

        /// <summary>
        /// Localize all the controls in the Form.
        /// </summary>
        public override void Localize()
        {
            AuditHandler.Trace("Enter: DataDownloadStatus_Localize");
            // lblDownloadMethod and lblExtractionStatus are not set here. Load sets them for VCI
            // downloads, and the Download events set them otherwise.
            this.Text = ControlResource.DownloadStatus_Text;
            this.btnCancel.Text = ControlResource.DownloadStatus_btnCancel_Text;
            this.lblBytesTransferredName.Text = ControlResource.DownloadStatus_lblBytesTransferredName_Text;
            this.lblCaution.Text = ControlResource.DownloadStatus_lblCaution_Text;
            this.lblPercentageCompleteName.Text = ControlResource.DownloadStatus_lblPercentageCompleteName_Text;
            AuditHandler.Trace("Exit: DataDownloadStatus_Localize");
        }
        #endregion   
    }
}
