/*
 * Declares two static string fields and several delegate signatures for this form, whose
 * parameters are a bool, an object, a TreeNode, two objects, event-handler arguments or nothing.
 */
namespace Renritia.UI
{
    using CANManager;
    using System;
    using System.IO.Ports;
    using System.Windows.Forms;
    using Renritia.ControlLibrary;

    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        /// <summary>
        /// Static, so every instance of the form shares one value; it starts as empty rather than
        /// null.
        /// </summary>
        private static string strSavedFilePath = string.Empty;
        private static string FolderName = string.Empty;
        #region Delegates

        private delegate void GroupBoxHandler(bool input);
        private delegate void PageHandler(object input);
        public delegate void StopWaitWindowDelegate();
        public delegate void UIUpdateTextHandler(TreeNode val);
        private delegate void UpdatePage(object o);
        public delegate void btnRefreshEnable(object sender, EventArgs e);
        private delegate void delCloseForm();
        public delegate void delUSBClosing();
        private delegate void delUpdateLabelStatus(object o, object ob);
        #endregion
    }
}
