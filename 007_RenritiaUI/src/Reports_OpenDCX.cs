/*
 * Shows a modal progress dialog while a worker thread loads a report file into the shared CData or
 * CDataZAX stores, then hands off to the main form to display the reports. The worker,
 * ProcessDCXThread, reports back only through Invoke. It ends the dialog with UpdateStatus or
 * UpdateStatusForZAX on success, or with CloseStatus or CloseStatusZAX on failure, and the failure
 * handlers clear bIsFileLoadedProperly. After ShowDialog returns, a failed load is rolled back
 * through the cancel handler, and ShowOpenDCX then recomputes the event and sensor filter flags.
 * Progress text arrives as window message 1040 and is handled in WndProc.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using ActiproSoftware.UIStudio.Dock;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.UI;
using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Common.Enumerations;
using static Renritia.Common.Constants;

namespace Renritia.UI
{
    public partial class Reports_OpenDCX : BaseForm
    {
        private MainForm mainForm;
        private string fileName = string.Empty;
        /// <summary>
        /// Worker running ProcessDCXThread; the cancel handler aborts it, and ShowOpenDCX joins it
        /// after a failed load.
        /// </summary>
        private Thread threadDCX;
		/// <summary>
		/// Created by the worker, not the constructor, so it is null until the worker starts; the
		/// cancel handler and the worker's error paths both close its file.
		/// </summary>
		private XDCXConverter xdcxconverter;
        /// <summary>
        /// Cleared by CloseStatus or CloseStatusZAX on the UI thread, read after ShowDialog returns
        /// to decide whether to roll back, then set back to true.
        /// </summary>
        private bool bIsFileLoadedProperly = true;
        /// <summary>
        /// Set to InvalidFileFormat by the worker when conversion yields no dates and no fields;
        /// CheckErrorType reads it.
        /// </summary>
        private ReportsOpenStatus objStatus = ReportsOpenStatus.Success;
        public Reports_OpenDCX(MainForm mainForm, string fileName)
        {
            this.fileName = fileName;
            this.mainForm = mainForm;
            InitializeComponent();
        }

        /// <summary>
        /// Also called directly with null arguments after a failed load. The ZAX branch runs only
        /// when both CDataZAX's format and Utilities.checkFormat say ZAX; every other case rolls
        /// back CData and closes the main form's reports file.
        /// </summary>
        void OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (CDataZAX.DCXFileFormat == DCXFormatType.ZAX && Utilities.checkFormat == DCXFormatType.ZAX.ToString())
                {
                    CDataZAX.RollbackTransaction();
                    // Stops the worker mid-load, as for the other formats below.
                    threadDCX.Abort();
                    xdcxconverter.CloseDCXFile();

                    CDataZAX.KnownErrorFound = false;
                    CDataZAX.UnKnownErrorFound = false;

                    // The quick-links pane is looked up by the full type name of
                    // Reports_QuickLinks; if it is absent, or its first child is not that type,
                    // the item state is left unchanged.
                    ToolWindow toolWindow = this.mainForm.DockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];

                    if (toolWindow != null)
                    {
                        Reports_QuickLinks QuickLinks = (toolWindow as Control).Controls[0] as Reports_QuickLinks;
                        if (QuickLinks != null)
                        {
                            // All items are disabled first, then re-enabled only when CData's
                            // format is Advanced.
                            QuickLinks.EnableDisableQuicklinkItems(false);
                            if (CData.DCXFileFormat == DCXFormatType.Advanced)
                            {
                                QuickLinks.EnableDisableQuicklinkItems(true);
                            }
                        }
                    }                    

                    this.Close();
                }
                else
                {
                    CData.RollbackTransaction();
                    threadDCX.Abort();
                    xdcxconverter.CloseDCXFile();
                    this.mainForm.CloseReportsFile();
                    this.Close();
                    // The error flags are cleared even after Close, so the next load starts with
                    // both false.
                    CData.KnownErrorFound = false;
                    CData.UnKnownErrorFound = false;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void OnReports_OpenDCXFormLoad(object sender, EventArgs e)
        {
            try
            {
                this.Localize();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Replaces the designer's fixed texts with localized resource strings; the Load handler
        /// calls it.
        /// </summary>
        public override void Localize()
        {
            this.Text = ControlResource.Reports_OpenDCX;
            this.btnCancel.Text = ControlResource.Cancel;
            this.lblOpenMsg.Text = ControlResource.Reports_OpenDCX_OpeningMessage;
        }

        public void ShowOpenDCX()
        {
            // The worker and status threads start before ShowDialog. ShowDialog blocks until an
            // Update or Close handler, run through Invoke, closes the dialog. The handle is made
            // first: without it the worker, when it finishes first, invokes no handler at all.
            CreateHandle();
            threadDCX = new Thread(new ParameterizedThreadStart(this.ProcessDCXThread));
            // Both threads get the application's UI culture, so the resource strings they read and
            // the messages they show match the localized dialog.
            threadDCX.CurrentUICulture = Utilities.dynamicCulture;
            threadDCX.Start(fileName);

            Thread threadStatus = new Thread(new ThreadStart(ShowStatus));
            threadStatus.CurrentUICulture = Utilities.dynamicCulture;
            threadStatus.Priority = ThreadPriority.Highest;
            threadStatus.Start();

            this.ShowDialog();

            // The worker sets objStatus to Failed, or shows its own message, only after its Invoke
            // of CloseStatus or CloseStatusZAX returns, and by then ShowDialog may already have
            // returned. Waiting for the worker lets it set objStatus before CheckErrorType reads it,
            // and lets its message be answered before OnCancelButtonClick aborts it (under Mono the
            // abort would end the message's loop and leave the windows it disabled disabled).
            // OnCancelButtonClick is then reused to roll back the partial load.
            if (!bIsFileLoadedProperly)
            {
                threadDCX.Join();
                CheckErrorType();
                OnCancelButtonClick(null, null);
                bIsFileLoadedProperly = true;
            }
            // Each flag becomes true only when some enabled item has bVisible false; the scan
            // stops at the first such item, and the main form then refreshes its filter caption
            // from these flags.
            Utilities.isSelectEventsFilter = false;
            Utilities.isSelectSensorFilter = false;
            strEvents strEvents = new strEvents();
            while (EventFilter.GetNextEnableEvent(out strEvents))
            {
                if (strEvents.bEnable && !strEvents.bVisible)
                {
                    Utilities.isSelectEventsFilter = true;
                    break;
                }
            }
            // Sensors are scanned across all graph types, not just one window's selection.
            strSensors strSensors = new strSensors();
            while (SensorFilter.GetNextEnableSensorForSensorWindow(GraphType.AllSensors, out strSensors))
            {
                if (strSensors.bEnable && !strSensors.bVisible)
                {
                    Utilities.isSelectSensorFilter = true;
                    break;
                }
            }
            this.mainForm.ChangeEventandSensorFilterText();
        }

        /// <summary>
        /// Only InvalidFileFormat produces a message here; the worker's other failures show their
        /// own messages on the worker thread.
        /// </summary>
        public void CheckErrorType()
        {
            if (objStatus == ReportsOpenStatus.InvalidFileFormat)
            {
                MessageBox.Show(MessageResource.InvalidFileFormat1);
            }
        }

        /// <summary>
        /// Runs on the status thread and marshals itself onto the UI thread with Invoke, which
        /// blocks until ShowDialog's message loop picks it up. If no handle exists yet,
        /// InvokeRequired is false and the else branch returns without showing the bar, which can
        /// happen from ShowOpenZAX because it does not create the handle first.
        /// </summary>
        private void ShowStatus()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateUIHandler(ShowStatus));
            }
            else
            {
                if (!IsHandleCreated && !IsDisposed)
                    return;
                Invoke((MethodInvoker)delegate
                {
                    openDCXProgressBar.Visible = true;
                    openDCXProgressBar.MarqueeAnimationSpeed = 75;
                });
            }
        }

        /// <summary>
        /// Signature of the worker's UI callbacks; the argument is the file name given to the
        /// worker, and the callbacks do not use it.
        /// </summary>
        private delegate void UpdateForm(object o);
        /// <summary>
        /// Worker body: flushes both caches, opens the file, prepares the store that matches the
        /// detected format and converts. It then reports the outcome by invoking one of the four
        /// status handlers on the UI thread, waiting for each to return.
        /// </summary>
        private void ProcessDCXThread(object o)
        {
            string filename = o as string;
            int result;
            XDCXData xdcxData = new XDCXData();
            xdcxconverter = new XDCXConverter();

            ZenithCache commonCache = new ZenithCache();
            commonCache.Flush();
            
            ZenithCacheZAX commonCacheZAX = new ZenithCacheZAX();
            commonCacheZAX.Flush();

            try
            {
                // The converter reads its field definitions from Database\DCXFields under the
                // common folder location.
                xdcxconverter.InitializeDCXFile(filename, Utilities.glCommonFolderLocationString + "\\Database\\DCXFields");

                // A store is initialized only when its detected format agrees with
                // Utilities.checkFormat; DataLink and Renritia compare against the detected
                // format's own name. If no branch matches, conversion still runs without a fresh
                // Initialize.
                if ((CData.DCXFileFormat == DCXFormatType.Advanced) && (Utilities.checkFormat == DCXFormatType.Advanced.ToString()))
                {
                    CData.Initialize(ref xdcxData);
                    CData.DateFilter.SetAllDateFilter();
                }
                else if ((CDataZAX.DCXFileFormat == DCXFormatType.ZAX) && (Utilities.checkFormat == DCXFormatType.ZAX.ToString()))
                {
                    CDataZAX.Initialize(ref xdcxData);
                    CDataZAX.DateFilter.SetAllDateFilter();
                }
                else if ((CData.DCXFileFormat == DCXFormatType.LINKCOMP) && (Utilities.checkFormat == DCXFormatType.LINKCOMP.ToString()))
                {
                    CData.Initialize(ref xdcxData);
                    CData.DateFilter.SetAllDateFilter();                    
                }
                else if ((CData.DCXFileFormat == DCXFormatType.DataLink || CData.DCXFileFormat == DCXFormatType.Renritia) && (Utilities.checkFormat == CData.DCXFileFormat.ToString()))
                {
                    CData.Initialize(ref xdcxData);
                    CData.DateFilter.SetAllDateFilter();
                }

                result = xdcxconverter.ConvertDCXtoXMLDCX(ref xdcxData);
                // A load with no actual dates, no virtual dates and no converted fields counts as
                // an invalid format; the ZAX store is checked when it reports ZAX, otherwise
                // CData.
                if (CDataZAX.DCXFileFormat == DCXFormatType.ZAX)
                {
                    if (CDataZAX.ActualDateList.Count == 0 && CDataZAX.VirtDateList.Count == 0 && xdcxData.XDCXFieldslist.Count == 0)
                    {
                        if (this.InvokeRequired)
                        {
                            UpdateForm del = CloseStatusZAX;
                            this.Invoke(del, new object[] { o });

                        }
                        objStatus = ReportsOpenStatus.InvalidFileFormat;
                        return;
                    }
                }
                else if (CData.ActualDateList.Count == 0 && CData.VirtDateList.Count == 0 && xdcxData.XDCXFieldslist.Count == 0)
                {
                    if (this.InvokeRequired)
                    {
                        UpdateForm del3 = CloseStatus;
                        this.Invoke(del3, new object[] { o });
                    }
                    objStatus = ReportsOpenStatus.InvalidFileFormat;
                    return;
                }
            }
            catch (ThreadAbortException)
            {
                // The runtime rethrows the abort at the end of this block, so nothing after the
                // try statement runs.
                result = -1;
            }
            catch(SQLiteException ex)
            {
                result = -1;
                // SQLite and invalid-model errors close the converter, close the dialog as failed,
                // then show their message from this thread.
                xdcxconverter.CloseDCXFile();
                if (this.InvokeRequired)
                {
                    UpdateForm del = CloseStatus;
                    this.Invoke(del, new object[] { o });
                }
                MessageBox.Show(ex.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (BRIRORENViewInvalidModelException ex)
            {
                result = -1;
                xdcxconverter.CloseDCXFile();
                if (this.InvokeRequired)
                {
                    UpdateForm del = CloseStatus;
                    this.Invoke(del, new object[] { o });
                }
                MessageBox.Show(string.Format(MessageResource.InvalidModelName, ex.ModelName), UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (IOException)
            {
                result = -2;
                if (this.InvokeRequired)
                {
                    UpdateForm del = CloseStatus;
                    this.Invoke(del, new object[] { o });
                }
                MessageBox.Show(string.Format(MessageResource.FileCorrupt, Path.GetFileName(filename)), UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Aborting the current thread ends the worker here, so the result checks after the
                // try statement are skipped.
                threadDCX.Abort();
            }
            catch (Exception ex)
            {
                string ErrorString = string.Empty;
                result = -1;
                xdcxconverter.CloseDCXFile();
                // The dialog is closed as failed only when CData's start or end date has year 1 or
                // it has no virtual dates; otherwise only the message is shown.
                if (CData.StartDate.Year == 1 || CData.EndDate.Year == 1 || CData.VirtDateList.Count == 0)
                {
                    if (this.InvokeRequired)
                    {
                        UpdateForm del = CloseStatus;
                        this.Invoke(del, new object[] { o });
                    }
                }
                // Exceptions with empty text fall back to the invalid-event message.
                if (string.IsNullOrEmpty(ex.Message))
                {
                    ErrorString = MessageResource.InvalidEventFoundInFile;
                }
                else
                {
                    ErrorString = ex.Message;
                }
                MessageBox.Show(ErrorString, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A converter result of 1 is shown as the format-not-implemented notice and treated as
            // a failed load.
            if (result == 1)
            {
                if (this.InvokeRequired)
                {
                    UpdateForm del = CloseStatus;
                    this.Invoke(del, new object[] { o });
                }
                MessageBox.Show(MessageResource.DataLinkFormatNotImplemented, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }            
            xdcxconverter.CloseDCXFile();

            // The success handler is chosen by file extension, compared in upper case, so ".zax"
            // also takes the ZAX path.
            if ((System.IO.Path.GetExtension(filename).ToUpper() != ".ZAX"))
            {
                if (this.InvokeRequired)
                {
                    UpdateForm del = UpdateStatus;

                    this.Invoke(del, new object[] { o });
                }                
            }
            else
            {
                UpdateForm del = UpdateStatusForZAX;
                this.Invoke(del, new object[] { o });
            }
            // The CData flags are cleared only after the invoked handler returns, that is, after
            // the initial reports have been shown.
            CData.KnownErrorFound = false;
            CData.UnKnownErrorFound = false;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. It shows the main form's initial reports on a
        /// separate lowest-priority thread and pumps messages with DoEvents until that thread ends,
        /// which keeps the windows responsive. It then closes the dialog so ShowDialog returns,
        /// while the worker stays blocked in Invoke throughout.
        /// </summary>
        private void UpdateStatus(object o)
        {
            Thread formThread = new Thread(new ThreadStart(mainForm.ShowInitialReportForms));
            formThread.Priority = ThreadPriority.Lowest;
            formThread.Start();
            while (formThread.IsAlive)
                Application.DoEvents();

            this.Close();
        }

        /// <summary>
        /// Same as UpdateStatus, but for ZAX files: it shows the tabular report on a
        /// highest-priority thread.
        /// </summary>
        private void UpdateStatusForZAX(object o)
        {
            Thread formThreadZAXError = new Thread(new ThreadStart(mainForm.ShowZAXTabularReport));
            formThreadZAXError.Priority = ThreadPriority.Highest;
            formThreadZAXError.Start();
            while (formThreadZAXError.IsAlive)
                Application.DoEvents();
            this.Close();
        }

        /// <summary>
        /// Marks the load as failed for the code after ShowDialog and closes the dialog;
        /// CloseStatusZAX does the same with the ZAX store's flags.
        /// </summary>
        private void CloseStatus(object o)
        {
            CData.KnownErrorFound = false;
            CData.UnKnownErrorFound = false;
            bIsFileLoadedProperly = false;
            this.Close();
        }

        private void CloseStatusZAX(object o)
        {
            CDataZAX.KnownErrorFound = false;
            CDataZAX.UnKnownErrorFound = false;
            bIsFileLoadedProperly = false;
            this.Close();
        }

        /// <summary>
        /// Variant of ShowOpenDCX that does not create the handle first, set thread cultures, join
        /// the worker, or refresh the filter flags afterwards.
        /// </summary>
        public void ShowOpenZAX()
        {
            threadDCX = new Thread(new ParameterizedThreadStart(this.ProcessDCXThread));
            threadDCX.Start(fileName);

            Thread threadStatus = new Thread(new ThreadStart(ShowStatus));
            threadStatus.Priority = ThreadPriority.Highest;
            threadStatus.Start();

            this.ShowDialog();
            if (!bIsFileLoadedProperly)
            {
                CheckErrorType();
                OnCancelButtonClick(null, null);
                bIsFileLoadedProperly = true;
            }
        }

        /// <summary>
        /// Progress arrives as message 1040, with wParam holding either a code or a byte count. The
        /// codes -2 and -1 switch the label to fixed stage texts, and -1 also marks the event and
        /// sensor filters as loaded.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1040)
            {
                int wParam;
                IntPtr wParam2 = m.WParam;
                wParam = wParam2.ToInt32();
                switch (wParam)
                {
                    case -2:
                        lblOpenMsg.Text = ConstantResource.TRUVIEW_MSG_CREATING_DISPLAY;
                        // Refresh repaints the label at once instead of waiting for the next paint
                        // message.
                        this.lblOpenMsg.Refresh();
                        break;
                    case -1:
                        lblOpenMsg.Text = ConstantResource.TRUVIEW_MSG_PROCESSING_DOWNLOAD;
                        this.lblOpenMsg.Refresh();
                        EventFilter.bFileLoaded = true;
                        SensorFilter.bFileLoaded = true;
                        break;
                    default:
                        {
                            IntPtr wParam3 = m.WParam;
                            // Default case: wParam is bytes done and lParam bytes total, each
                            // truncated to whole kilobytes. For example, 1536000 and 3072000 give
                            // 1500 and 3000, and the label reads "Completed 1500KB of 3000KB
                            // [50%]". A total below 1024 bytes becomes 0, and the percentage then
                            // stays 0.
                            double num = (double)((int)((double)wParam3.ToInt32() / 1024));

                            IntPtr lParam = m.LParam;
                            double num2 = (double)((int)((double)lParam.ToInt32() / 1024));

                            double num3 = 0.0;
                            if (num2 > 0)
                            {
                                num3 = num / num2 * 100.0;
                            }
                            string text = "";
                            text = "Completed " + num.ToString() + "KB of " + num2.ToString() + "KB " + "[" + Math.Round(num3).ToString() + "%]";

                            lblOpenMsg.Text = text;
                            this.lblOpenMsg.Refresh(); // update the UI
                            break;
                        }
                }
            }
            // Every message, including 1040, still reaches the base handler.
            base.WndProc(ref m);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Signature ShowStatus uses to invoke itself on the UI thread.
        /// </summary>
        public delegate void UpdateUIHandler();

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reports_OpenDCX));
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblOpenMsg = new System.Windows.Forms.Label();
            this.openDCXProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(99, 85);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(OnCancelButtonClick);
            // 
            // lblOpenMsg
            // 
            this.lblOpenMsg.AutoSize = true;
            this.lblOpenMsg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, 
                                    System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenMsg.Location = new System.Drawing.Point(20, 18);
            this.lblOpenMsg.Name = "lblOpenMsg";
            this.lblOpenMsg.Size = new System.Drawing.Size(183, 15);
            this.lblOpenMsg.TabIndex = 4;
            this.lblOpenMsg.Text = "Opening DCX File.Please Wait...";
            // 
            // openDCXProgressBar
            // 
            this.openDCXProgressBar.ForeColor = System.Drawing.Color.Navy;
            this.openDCXProgressBar.Location = new System.Drawing.Point(15, 45);
            this.openDCXProgressBar.MarqueeAnimationSpeed = 75;
            this.openDCXProgressBar.Maximum = 200;
            this.openDCXProgressBar.Name = "progressBar1";
            this.openDCXProgressBar.Size = new System.Drawing.Size(241, 17);
            this.openDCXProgressBar.Style = ProgressBarStyle.Marquee;
            this.openDCXProgressBar.TabIndex = 3;
            // 
            // Reports_OpenDCX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(272, 114);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblOpenMsg);
            this.Controls.Add(this.openDCXProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Reports_OpenDCX";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Loading";
            this.Load += new System.EventHandler(this.OnReports_OpenDCXFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Its DialogResult is Cancel, so a click both runs OnCancelButtonClick and ends
        /// ShowDialog.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Text set by Localize, then overwritten by the progress messages in WndProc.
        /// </summary>
        private System.Windows.Forms.Label lblOpenMsg;
        /// <summary>
        /// Marquee bar with no real progress value; ShowStatus makes it visible.
        /// </summary>
        private System.Windows.Forms.ProgressBar openDCXProgressBar;
    }
}
