using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using Renritia.DataLink;
using System.ServiceProcess;
using Renritia.Common;
using System.Security.Cryptography;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// Class related to Combination of Zenith other modules required for form to working properly
    /// </summary> 
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        #region delegate Methods

        /// <summary>
        /// To delete the USB node in the form
        /// </summary>
        /// <param name="input">Tree node to be deleted</param>
        private void DeleteUSBNode(object input)
        {
            try
            {
                TreeNode node = input as TreeNode;
                // Tree nodes may only be changed on the thread that owns trvDevice, so calls from
                // other threads re-enter this method there through a blocking Invoke.
                if (this.trvDevice.InvokeRequired)
                {
                    UIUpdateTextHandler invk = new UIUpdateTextHandler(DeleteUSBNode);
                    this.trvDevice.Invoke(invk, new object[] { input });
                }
                else
                {
                    // If input is not a TreeNode, node is null and the resulting exception is
                    // logged below rather than thrown to the caller.
                    node.Remove();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// To update the USB count to be displayed on USB root node.
        /// </summary>
        /// <param name="input">USB count to be updated</param>
        private void UpdateUSBCount(object input)
        {
            try
            {
                if (this.trvDevice.InvokeRequired)
                {
                    UIUpdateTextHandler invk = new UIUpdateTextHandler(UpdateUSBCount);
                    this.trvDevice.Invoke(invk, new object[] { input });
                }
                else
                {
                    // The input argument is not used; the text shows whatever nUSBCount holds when
                    // this runs on the UI thread.
                    tnUsbRootNode.Text = ControlResource.OfflineStorageDevice_tnUSB + " (" + nUSBCount + " " + MessageResource.Found + ")";
                    trvDevice.ExpandAll();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// To update the PCMCIA count to be displayed on PCMCIA root node.
        /// </summary>
        /// <param name="input">PCMCIA count to be updated</param>
        private void UpdatePCMCIACount(object input)
        {
            try
            {
                if (this.trvDevice.InvokeRequired)
                {
                    UIUpdateTextHandler invk = new UIUpdateTextHandler(UpdatePCMCIACount);
                    this.trvDevice.Invoke(invk, new object[] { input });
                }
                else
                {
                    // As with the USB count, input is ignored and nPCMCIACount is read at the
                    // moment this runs.
                    tnPcmciaRootNode.Text = ControlResource.OfflineStorageDevice_tnPCMCIA + " (" + nPCMCIACount + " " + MessageResource.Found + ")";
                    trvDevice.ExpandAll();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion

        /// <summary>
        /// Compares the list with current list of device inserted and obtains the newly inserted
        /// Compact flash card details
        /// </summary>
        /// <param name="ipLstUSBDevice">list of usb device inserted</param>
        /// <returns>Returns the new compact flash card names of usb device</returns>
        private string GetInsertedDevice(List<string> ipLstUSBDevice)
        {
            string strCurUSB = string.Empty;
            try
            {
                // When several names are not yet known, the last one in list order wins; with
                // none, or an empty list, string.Empty is returned.
                for (int i = ipLstUSBDevice.Count, j = 0; j < i; j++)
                {
                    if (!DeviceExists(ipLstUSBDevice[j], listDeviceInfo))
                    {
                        strCurUSB = ipLstUSBDevice[j];
                    }
                }
                return strCurUSB;
            }
            catch (Exception ex)
            {
                // Any failure, such as a null list, also yields string.Empty.
                ZenithExceptionHandler.LogExceptions(ex);
                return strCurUSB;
            }
        }

        /// <summary>
        /// Checks if the given device name is already present on the given compared list.
        /// </summary>
        /// <param name="deviceName">Device name to compare.</param>
        /// <param name="currDeviceLst">Device list to compare with</param>
        /// <returns>true - deviceName found in the compared list, false otherwise.</returns>
        private bool DeviceExists(string deviceName, List<DeviceInfo> currDeviceLst)
        {
            try
            {
                bool found = false;
                for (int i = currDeviceLst.Count, j = 0; j < i; j++)
                {
                    // Only USB entries are compared, so a PCMCIA entry with the same drive name is
                    // not a match; the name comparison is case-sensitive.
                    if (currDeviceLst[j].deviceType == enum_OfflineDevice.USB &&
                        currDeviceLst[j].USBDrive == deviceName)
                    {
                        found = true;
                        break;
                    }
                }
                return found;
            }
            catch (Exception ex)
            {
                // On failure the device counts as absent, so GetInsertedDevice treats it as newly
                // inserted.
                ZenithExceptionHandler.LogExceptions(ex);
                return false;
            }
        }
    }
}
