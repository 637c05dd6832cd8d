/*
 * Dialog that checks a single removable drive for a CARRIER folder and then validates the security
 * files on it. The button handler gets removable drives from USBManager and warns unless exactly
 * one is present. It then points USBManager.CurrentFolder at that drive's CARRIER folder and calls
 * ReadSecurityFilesFromUSB, showing success in blue or failure in red.
 */
using System;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Driver;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;
using System.ServiceProcess;
using System.Windows.Forms.VisualStyles;
using Renritia.Common.Resources;
using Renritia.Communication;
using static Renritia.Common.Constants;
using CANManager;


namespace Renritia.UI.Dialog
{
    /// <summary>
    /// For Carrier USB Validation Form.
    /// </summary>
    public partial class ValidateCarrierUSB : Form
    {

        public ValidateCarrierUSB()
        {
            InitializeComponent();
            Localize();
        }

        private void btnValidateCarrierUSB_Click(object sender, EventArgs e)
        {
            bool isCarrierFolderAvailable = false;
            // Cleared first so a result from an earlier click does not stay on screen if this
            // click stops early.
            usbValidation.Text = string.Empty;
            List<DriveInfo> removableDrives = USBManager.GetUSBDevices();
            if (removableDrives != null)
            {
                //If there is either not any removable drive or if there is more than one removable drive, throw an error.
                if ((removableDrives.Count == 0) || (removableDrives.Count > 1))
                {
                    MessageBox.Show(Renritia.Common.Resources.MessageResource.ConnectOnlyOneCarrierUSB);
                }
            }
            // With zero drives or several, the message above is shown and nothing else happens.
            if (removableDrives.Count == 1)
            {
                foreach (System.IO.DriveInfo removableDrive in removableDrives)
                {
                    foreach (System.IO.DirectoryInfo directory in removableDrive.RootDirectory.GetDirectories())
                    {
                        // Folder names are compared after upper-casing, so "carrier" and "Carrier"
                        // also match.
                        if (directory.ToString().ToUpper() == "CARRIER")
                        {
                            isCarrierFolderAvailable = true;
                            break;
                        }
                    }
                    // CurrentFolder is set even when no CARRIER folder was found; in that case the
                    // handler only shows a message.
                    USBManager.CurrentFolder = System.IO.Path.Combine(removableDrive.RootDirectory.FullName, @"CARRIER\");
                }
                if (isCarrierFolderAvailable)
                {
                    // Validation runs only when the folder exists, and its boolean result picks
                    // the label text and colour.
                    if (USBManager.ReadSecurityFilesFromUSB())
                    {
                        usbValidation.Text = Renritia.Common.Resources.MessageResource.USBValidationSuccessful;
                        usbValidation.ForeColor = System.Drawing.Color.Blue;
                    }
                    else
                    {
                        usbValidation.Text = Renritia.Common.Resources.MessageResource.USBValidationFailed;
                        usbValidation.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    MessageBox.Show(Renritia.Common.Resources.MessageResource.NOCARRIERFOLDERPRESENT);
                }
            }
        }


        private void Localize()
        {
            // The header and the window title share one resource string.
            lblHeaderText.Text = Renritia.Common.Resources.ControlResource.USBValidation_CheckUSB;
            Text = Renritia.Common.Resources.ControlResource.USBValidation_CheckUSB;
            btnValidateCarrierUSB.Text = Renritia.Common.Resources.ControlResource.USBValidation_ValidateUSB;
        }


    }
}
