/*
 * Holds the static change flags, file paths and delegate types of the microprocessor setup form,
 * and defines BaseForm, the Windows Forms base it derives from. BaseForm passes status text and
 * progress calls up to the hosting MainForm and turns failures into an error dialog titled with
 * the trimmed application name, usually followed by an audit log entry. Progress is set up with
 * ProgressInit, advanced with ProgressPerformStep and finished with ProgressComplete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using System.Net.Sockets;
using Renritia.Driver;
using Renritia.Communication;
using Renritia.DataAccess;
using System.Diagnostics;
using Renritia.Document;
using System.Management;

namespace Renritia.UI
{
    public partial class  DataMicroprocessorSetup : BaseForm
    {
        #region Global Variables

        /// <summary>
        /// These fields are static, so every instance of the setup form reads and writes the same
        /// values, and they keep them until the process ends or code resets them.
        /// </summary>
        public static bool bRefreshButtonClicked = false;
        private static string strDotSetFilePath = ""; // path to save the dotset file.
        private static string strSavedFilePath = "";
        public static bool bIsConfigurationChanged = false;
        public static bool bIsFunctionalChanged = false;
        public static bool bIsMetersChanged = false;
        public static bool bIsDataRecorderChanged = false;
        public static bool bIsCustomMessagesChanged = false;
        private static string str = string.Empty;


        private static int SelectedIntelliSetIndex = 0;

        public static bool IsDataGridEdited = false;
        public static bool IsIntellisetGridEdited = false;

        public static bool DialogResultCancel = false;

        public static string DotSetFileName = string.Empty;

        /// <summary>
        /// The control type ModelHelper records for the models of the ZenithSettingsStrategy
        /// (enum_MessageType.ZENITH), which the screen shows as APX.
        /// </summary>
        private const string CONST_ZENITH = "ZENITH";
        private delegate void CloseWindow();

        public delegate void FreshLoadHandler();
        public delegate void StopWaitWindowDelegate();

        public delegate void SelectOrDeSelectQuickLink(string tabName);
        #endregion        
    }
}
namespace Renritia.UI
{
    public class BaseForm : Form
    {
        public bool isNotSupported = false;
        /// <summary>
        /// Reset to 0 by ProgressInit and not otherwise changed in this class.
        /// </summary>
        protected int Progress;
        private IContainer components;

        public BaseForm()
        {
            InitializeComponent();
        }

        public void ShowStatusMessage(string message)
        {
            // ParentForm is null when the form has no parent, and the cast then yields null so the
            // call is skipped; a parent of another type makes the cast throw InvalidCastException.
            MainForm frm = (MainForm)this.ParentForm;
            if (frm != null)
                frm.ShowStatusMessage(message);
        }

        public virtual void Localize()
        {

        }

        /// <summary>
        /// Shows only the generic failure message and writes the given text to the audit log,
        /// unlike the overload taking an Exception, which shows the exception's own message.
        /// </summary>
        public void HandleException(string exception)
        {
            MessageBox.Show(MessageResource.OperationFail, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            AuditHandler.LogError(exception);
        }

        public void HandleModleNotSupportedException(string exception)
        {
            MessageBox.Show(exception, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            AuditHandler.LogError(exception);
        }

        public void HandleException(Exception exception)
        {
            MessageBox.Show(exception.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            AuditHandler.LogError(exception.ToString());
        }

        /// <summary>
        /// After telling the user to install the communication driver, logs only the stack trace,
        /// not the exception message.
        /// </summary>
        public void HandleDriverException(Exception exception)
        {
            MessageBox.Show(MessageResource.InstallCommunicationDriver, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            AuditHandler.LogError(exception.StackTrace);
        }

        /// <summary>
        /// Shows the lost-connection message without writing anything to the audit log.
        /// </summary>
        public void HandleComErrorException()
        {
            MessageBox.Show(MessageResource.CommunicationLost, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void HandleDatabaseException(string exception)
        {
            MessageBox.Show(MessageResource.DatabaseException, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            AuditHandler.LogError(exception);
        }

        public void ProgressPerformStep(int percent)
        {
            MainForm frm = (MainForm)this.ParentForm;
            if (frm != null)
                frm.ProgressPerformStep(percent);
        }

        public void ProgressInit(int value)
        {
            // Clears the local counter before the parent bar is set up with the given value.
            Progress = 0;

            MainForm frm = (MainForm)this.ParentForm;
            if (frm != null)
                frm.ProgressInit(value);
        }

        public void ProgressComplete()
        {
            MainForm frm = (MainForm)this.ParentForm;
            if (frm != null)
                frm.ProgressComplete();

            // DoEvents processes queued window messages so the finished progress display can
            // repaint before the caller continues on the UI thread.
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer path, as
            // the standard Dispose(bool) pattern requires.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseForm));
            this.SuspendLayout();
            this.AutoScroll = true;
            this.ClientSize = new Size(616, 482);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "BaseForm";
            this.Padding = new Padding(0, 4, 0, 0);
            this.ResumeLayout(false);
        }
    }
}
