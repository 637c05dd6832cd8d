using System;
using System.Linq;
using System.Windows.Forms;
using Renritia.Common;

namespace Renritia.UI
{
    /// <summary>
    /// A small window with a message and a running progress bar, shown while a long operation
    /// runs (ShowDialogWhile, on a thread of its own). The caller closes it through BeginInvoke.
    /// Cancel closes it and raises WaitWindowCancelledEvent.
    /// </summary>
    public class frmWaitScreen : Form
    {
        public delegate void WindowCancelled();

        /// <summary>
        /// Raised when the user cancels the wait.
        /// </summary>
        public event WindowCancelled WaitWindowCancelledEvent;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ProgressBar pbWait;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Constructor with the message to show
        /// </summary>
        public frmWaitScreen(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
        }

        /// <summary>
        /// Shows the window until it is closed or, checked every 100 ms, no longer wanted: a stop
        /// that came before it showed still ends it. Called on a screen's wait thread, the UI
        /// thread (the program's, or outside it that of the windows open) shows it, if still
        /// wanted, and closes it: under Mono a message loop on a second thread handles the X
        /// events of every window, unlocked, and dies of it. Called on the UI thread, it is shown
        /// modal there. So wanted is asked on either thread.
        /// </summary>
        public void ShowDialogWhile(Func<bool> wanted)
        {
            // The marquee's timer, started by InitializeComponent, is started again on the thread
            // that shows the window: a timer ticks on the thread that starts it.
            pbWait.Style = ProgressBarStyle.Blocks;
            Form main = ZenithApplication.mainForm;
            if (main == null)
            {
                // Mono adds and removes open windows under the collection's lock.
                lock (Application.OpenForms)
                    main = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.IsHandleCreated);
            }
            if (main != null && main.IsHandleCreated && !main.InvokeRequired)
            {
                pbWait.Style = ProgressBarStyle.Marquee;
                using (Timer closer = new Timer { Interval = 100, Enabled = true })
                {
                    closer.Tick += delegate { if (!wanted()) Close(); };
                    ShowDialog();
                }
                return;
            }
            try
            {
                OnUIThread(main, delegate { if (!IsDisposed && wanted()) { pbWait.Style = ProgressBarStyle.Marquee; Show(); } });
                while (wanted() && !IsDisposed)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            finally
            {
                // Disposed, not closed: Mono ignores a Close while another modal window is active.
                OnUIThread(main, Dispose);
            }
        }

        /// <summary>
        /// Has the UI thread do the work; without a window open there (or once it is closed) the
        /// wait window is not shown.
        /// </summary>
        private static void OnUIThread(Form main, MethodInvoker work)
        {
            try
            {
                if (main != null)
                    main.BeginInvoke(work);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Taken first: once closed, the thread that waits on the window may unhook it.
                WindowCancelled cancelled = WaitWindowCancelledEvent;
                this.Close();
                if (cancelled != null)
                {
                    cancelled();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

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

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.pbWait = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(336, 32);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbWait
            // 
            this.pbWait.Location = new System.Drawing.Point(12, 50);
            this.pbWait.MarqueeAnimationSpeed = 50;
            this.pbWait.Name = "pbWait";
            this.pbWait.Size = new System.Drawing.Size(336, 18);
            this.pbWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbWait.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(273, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmWaitScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 112);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbWait);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaitScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please Wait";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
