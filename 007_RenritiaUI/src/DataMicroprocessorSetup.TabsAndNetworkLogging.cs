/*
 * Saves the current controller setup to removable storage and keeps the setup form's tabs in step
 * with the connected controller. WriteFileToUSBDevice writes a .set file under the USB drive's
 * Carrier\Config folder and can copy it to the common SETTINGS\APX folder. For models using the
 * advanced strategy it hands off to WriteFileToPCMCIADevice, which stages the file in the Temp
 * folder as "<deviceID>_<name>" and records that name in UIManager.CurrentDevice.fileNames. The
 * tab handlers warn before meter reads or restarts, refresh the functional and data recorder
 * views, and restore tab selections that SavePrevTabInfo stored for SetTabInfo. SetEventsStatus
 * and SetNetworkLoggingStatus pack event bits and network sensor slots into a
 * DL_DATACORDER_HEADER.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.ControlLibrary;

namespace Renritia.UI
{
    /// <summary>
    /// Represents the Micro Processor Controller Setup
    /// </summary>
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// Returns 0 when the write finished, when the PC card path succeeded, or when the user
        /// declined only the second copy. Returns -1 on every other stop: a rejected model, a
        /// declined overwrite, low disk space or a failed write. The audit entry at the end is
        /// written only when the method runs to its last line.
        /// </summary>
        int WriteFileToUSBDevice()
        {
            // Change the mouse cursor to hourglass type.
            Cursor lobjCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            string _strCompletePath = string.Empty;

            // The provider registered for the selected model number decides the route. When no
            // model is selected, both model checks are skipped and the USB write goes ahead.
            ControllerManagerSectionHandler controllerSetting = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            if (!string.IsNullOrEmpty(selectedModelNumber))
            {
                // A model whose provider is AdvancedSettingsStrategy is written only through the
                // advanced-USB route. This returns 0 if WriteFileToPCMCIADevice succeeds. If that
                // call fails, or the advanced flag is off, the method returns -1, and in the
                // second case it shows the invalid-model message.
                if (controllerSetting.Providers[selectedModelNumber].Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                {
                    this.Cursor = Cursors.Arrow;
                    if (Utilities.glblnIsAdvanceUSBOperation)
                    {
                        if (WriteFileToPCMCIADevice())
                            return 0;
                    }
                    else
                    {
                        // A mode name that lowercases to "intelliset" is shown with the title
                        // "IntelliSet". Any other mode uses its own ToString text. The later
                        // dialogs use the same rule.
                        if (string.Compare(setupMode.ToString().ToLower(), "intelliset") == 0)
                            MessageBox.Show(Renritia.Common.Resources.MessageResource.InvalidAPXModel, "IntelliSet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show(Renritia.Common.Resources.MessageResource.InvalidAPXModel, setupMode.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return -1;
                }
                // The reverse case: the advanced-USB flag is set but the model does not use the
                // advanced strategy, so the write is refused.
                if (Utilities.glblnIsAdvanceUSBOperation)
                {
                    if (string.Compare(setupMode.ToString().ToLower(), "intelliset") == 0)
                        MessageBox.Show(Renritia.Common.Resources.MessageResource.InvalidAdvanceModel, "IntelliSet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(Renritia.Common.Resources.MessageResource.InvalidAdvanceModel, setupMode.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
            }


            // The target path depends on the checked radio button. For a default or saved
            // configuration, or an edited file, the target is the drive's Carrier\Config folder.
            // For the card option it is the path held in rbCardConfiguration.Tag.
            if (rbDefaultConfiguration.Checked)
            {
                if (lblCurrentFile.Text == lvstrDefaultFileName)//this is default configuration
                {
                    // Example: for model X the path becomes
                    // "<USBDrive>\Carrier\Config\DefaultConfig_X.set".
                    _strCompletePath = UIManager.CurrentDevice.USBDrive + @"\Carrier\Config\DefaultConfig_" + selectedModelNumber + ".set";
                }
                else//this is Saved configuration
                {
                    // remove the "Current File: " string from the complete path string
                    _strCompletePath = UIManager.CurrentDevice.USBDrive + @"\Carrier\Config\" + lblCurrentFile.Text.Replace(string.Format("{0}: ", Renritia.Common.Resources.ControlResource.CurrentFile), string.Empty);
                }
            }
            else if (rbCardConfiguration.Checked)
                _strCompletePath = rbCardConfiguration.Tag as string;
            else
            {
                // Only the file name is kept from the text box. Any folder typed there is dropped,
                // and the file is placed in Carrier\Config.
                var lobjfilename = new FileInfo(txtSettingsFileName.Text);
                _strCompletePath = UIManager.CurrentDevice.USBDrive + @"\Carrier\Config\" + lobjfilename.Name;
            }

            //check file exists or not, if yes prompt the user to confirm the writing of file.
            System.IO.FileInfo lFileInfo = new System.IO.FileInfo(_strCompletePath);
            // The card option never asks before overwriting. For the other options, answering No
            // restores the arrow cursor and aborts with -1.
            if (lFileInfo.Exists && !rbCardConfiguration.Checked)
            {
                if (string.Compare(setupMode.ToString().ToLower(), "intelliset") == 0)
                {
                    if (MessageBox.Show(Renritia.Common.Resources.MessageResource.ValidationForFileOnUSBDrive, "IntelliSet", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return -1;
                    }
                }
                else
                {
                    if (MessageBox.Show(Renritia.Common.Resources.MessageResource.ValidationForFileOnUSBDrive, setupMode.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return -1;
                    }
                }
            }

            //check and create the foler structure
            string Dir = UIManager.CurrentDevice.USBDrive + @"\CARRIER\CONFIG\";
            // The folder is created before the free-space check, so it can exist even when the
            // write is then refused for low space.
            if (!Directory.Exists(Dir))
            {
                Directory.CreateDirectory(Dir);
            }
            System.IO.DriveInfo lDrive = new System.IO.DriveInfo(UIManager.CurrentDevice.USBDrive);
            // The limit is 100000 bytes. A drive with less free space fails with the
            // low-disk-space error and -1, and the cursor is not reset on this path.
            if (lDrive.AvailableFreeSpace < 100000)
            {
                MessageBox.Show(Renritia.Common.Resources.MessageResource.WriteFailedLowDiskSpace, Renritia.Common.Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

            // Write the settings to card or USB Stick.
            bool lblnResult = SettingsManager.Setup.WriteSetup(_strCompletePath, selectedModelNumber, SetupModes);
            // When WriteSetup reports failure, the write-failure warning is shown with the
            // Intelliset title, whatever the current mode is.
            if (!lblnResult)
            {
                MessageBox.Show(Renritia.Common.Resources.MessageResource.UnabledToWriteIntellisetsizeLargerthan32KB, Renritia.Common.Resources.ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
            string strMode = setupMode.ToString();
            if (string.Compare(setupMode.ToString().ToLower(), "intelliset") == 0)
                strMode = "IntelliSet";
            if (lblnResult)
            {
                // Answering Yes writes a second copy under the same file name into the common
                // SETTINGS\APX folder.
                if (MessageBox.Show(Renritia.Common.Resources.MessageResource.WriteSuccessToUSB, strMode, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lFileInfo = new System.IO.FileInfo(_strCompletePath);
                    // Example: a USB file "…\Carrier\Config\A.set" maps to "<common
                    // folder>\SETTINGS\APX\A.set".
                    _strCompletePath = Utilities.glCommonFolderLocationString + @"\SETTINGS\APX\" + lFileInfo.Name;
                    if (System.IO.File.Exists(_strCompletePath))
                    {
                        // Declining to overwrite an existing copy still counts as success (0), but
                        // it skips the audit entry below.
                        if (MessageBox.Show(Renritia.Common.Resources.MessageResource.ValidationForFileExistsOnUSB, strMode, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            this.Cursor = Cursors.Arrow;
                            return 0;
                        }
                    }
                    // lFileInfo now describes the USB file. The copy is written only if that file
                    // exists, and the SETTINGS\APX folder is created first when it is missing.
                    if (lFileInfo.Exists)
                    {
                        string lstrDestinationDir = Utilities.glCommonFolderLocationString + @"\SETTINGS\APX\";
                        if (!Directory.Exists(lstrDestinationDir))
                            Directory.CreateDirectory(lstrDestinationDir);
                        SettingsManager.Setup.WriteSetup(_strCompletePath, selectedModelNumber, SetupModes);
                    }
                }
            }

            this.Cursor = Cursors.Arrow;
            // The audit entry is recorded under the DataMicroprocessorSetupInfoSave privilege.
            AuditHandler.AuditLog(Enumerations.Privileges.DataMicroprocessorSetupInfoSave.ToString(), (int)Enumerations.Privileges.DataMicroprocessorSetupInfoSave);
            return 0;
        }
        /// <summary>
        /// WriteFileToPCMCIADevice
        /// </summary>
        /// <returns>bool</returns>
        private bool WriteFileToPCMCIADevice()
        {
            // Stages the setup for a PC card device. It writes into the common Temp folder as
            // "<deviceID>_<name>" and leaves exactly that name as the single entry in
            // CurrentDevice.fileNames. It returns false only on a rejected model or a failed
            // write. If fileNames is null, nothing is written and it still returns true.
            string lstrFileName;

            ControllerManagerSectionHandler controllerSetting = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            if (!string.IsNullOrEmpty(selectedModelNumber))
            {
                // Only AdvancedSettingsStrategy models may use this route. Any other model shows
                // the invalid-model error and returns false.
                if (controllerSetting.Providers[selectedModelNumber].Type != "Renritia.DataLink.AdvancedSettingsStrategy")
                {
                    string strMode = setupMode.ToString();
                    if (string.Compare(setupMode.ToString().ToLower(), "intelliset") == 0)
                        strMode = "IntelliSet";

                    MessageBox.Show(Renritia.Common.Resources.MessageResource.WriteFailedInvalidModel, strMode, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Cursor = Cursors.Arrow;
                    return false;
                }
            }

            // Change the mouse cursor to hourglass type.
            Cursor lobjCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The card radio button's Tag is only the starting value; every branch below replaces
            // it. The card option is hidden and disabled whatever happens next.
            lstrFileName = rbCardConfiguration.Tag as string;
            rbCardConfiguration.Visible = false;
            rbCardConfiguration.Enabled = false;
            if (UIManager.CurrentDevice.fileNames != null)
            {
                string Destfile = string.Empty;

                if (rbDefaultConfiguration.Checked)
                {
                    if (lblCurrentFile.Text == lvstrDefaultFileName)//this is default configuration
                    {
                        // Example: default configuration for model X gives Destfile
                        // "X_Defaults.set". A saved configuration instead uses the label text with
                        // its "Current File: " prefix removed.
                        Destfile = selectedModelNumber + "_Defaults.set";
                    }
                    else
                    {
                        Destfile = lblCurrentFile.Text.Replace(string.Format("{0}: ", Renritia.Common.Resources.ControlResource.CurrentFile), string.Empty);
                    }
                    // Example: for device ID 42 the staged path is "<common
                    // folder>\Temp\42_X_Defaults.set".
                    lstrFileName = Utilities.glCommonFolderLocationString + @"\Temp\" + UIManager.CurrentDevice.deviceID + "_" + Destfile;
                    UIManager.CurrentDevice.fileNames = new List<string>();
                }
                else if (rbCardConfiguration.Checked)
                {
                    // Card settings for another model are not used; the default settings are used instead.
                    if ((UIManager.CurrentDevice.fileNames[0].Length > 0) && (!UIManager.CurrentDevice.fileNames[0].Contains(selectedModelNumber)))
                    {
                        // The card's first stored file is kept only if it names the selected
                        // model. A non-empty name for another model falls back to the model's
                        // default file name.
                        Destfile = selectedModelNumber + "_Defaults.set";
                        lstrFileName = Utilities.glCommonFolderLocationString + @"\Temp\" + UIManager.CurrentDevice.deviceID + "_" + Destfile;
                    }
                    else
                    {
                        // Example: device ID 42 with stored name "A.set" gives "…\Temp\42_A.set".
                        // GetFileNameFromPath then strips the "42_" prefix back to "A.set".
                        lstrFileName = Utilities.glCommonFolderLocationString + @"\Temp\" + UIManager.CurrentDevice.deviceID + "_" + UIManager.CurrentDevice.fileNames[0];
                        Destfile = GetFileNameFromPath(lstrFileName);
                    }
                }
                else
                {
                    //this can be edited setting (either saved or default)
                    // and/or newly loaded
                    lstrFileName = txtSettingsFileName.Text;
                        // Remove the extra dots in the file name except for the file extension dot
                        var lobjFileInfo = new FileInfo(lstrFileName);
                        // Dots other than the extension dot become spaces. Example: "my.conf.set"
                        // loses ".set" to give "my.conf", which becomes "my conf", and then "my
                        // conf.set".
                        Destfile = lobjFileInfo.Name;
                        if (Destfile.Replace(".set", string.Empty).Contains("."))
                        {
                            Destfile = Destfile.Replace(".set", string.Empty).Replace(".", " ") + ".set";
                        }
                        
                       
                    lstrFileName = Utilities.glCommonFolderLocationString + @"\Temp\" + UIManager.CurrentDevice.deviceID + "_" + Destfile;                    
                }

                // The same warning as the USB path is shown on failure. On this early return the
                // cursor is not reset and fileNames is left as it was before the write.
                bool lblnResult = SettingsManager.Setup.WriteSetup(lstrFileName, selectedModelNumber, SetupModes);
                if (!lblnResult)
                {
                    MessageBox.Show(Renritia.Common.Resources.MessageResource.UnabledToWriteIntellisetsizeLargerthan32KB, Renritia.Common.Resources.ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // After a successful write the list holds only the staged name. On the default
                // branch that is "X_Defaults.set".
                UIManager.CurrentDevice.fileNames.Clear();
                UIManager.CurrentDevice.fileNames = new List<string>();
                UIManager.CurrentDevice.fileNames.Add(Destfile);
                this.Cursor = Cursors.Arrow;
            }
            return true;
        }
        /// <summary>
        /// Returns the file name from the file path. The file path may have some unwanted file name prefix added during the file
        /// writing UI. So this function returns only the file name appropriate for showing in the file text box in that UI.
        /// </summary>
        /// <param name="strPath">The file path</param>
        /// <returns>The file name without the prefix if any.</returns>
        private string GetFileNameFromPath(string strPath)
        {
            // If there is no current device, the full input path is returned unchanged.
            string strFileName = strPath;
            if (UIManager.CurrentDevice != null)
            {
                // A PC card's files are named "<deviceID>_<name>" in the Temp folder as a USB
                // device's are.
                if (UIManager.CurrentDevice.deviceType == enum_OfflineDevice.USB || UIManager.CurrentDevice.deviceType == enum_OfflineDevice.PCMCIA)
                {
                    // The prefix is removed by length only. The leading deviceID characters plus
                    // one separator character are cut, with no check that they match.
                    FileInfo lobjFileInfo = new FileInfo(strPath);
                    int lintDeviveIdLength = UIManager.CurrentDevice.deviceID.ToString().Length;
                    // Example: name "42_A.set" (length 8) with ID "42" gives 8 - 2 - 1 = 5, and
                    // Substring(3, 5) gives "A.set".
                    int lintFilenameLength = lobjFileInfo.Name.Length - lintDeviveIdLength - 1;
                    // The second test always holds, because idLength + filenameLength equals the
                    // name length minus one. So only "name longer than the ID" decides.
                    if (lobjFileInfo.Name.Length > lintDeviveIdLength && lobjFileInfo.Name.Length > lintDeviveIdLength + lintFilenameLength)
                    {
                        strFileName = lobjFileInfo.Name.Substring(lintDeviveIdLength + 1, lintFilenameLength);
                    }
                    else
                    {
                        // When the name is not longer than the device ID, this returns
                        // "<model>_Defaults" with no extension.
                        strFileName = selectedModelNumber + "_Defaults";
                    }
                }
                else if (Utilities.glblnIsAdvanceUSBOperation && UIManager.CurrentDevice.deviceType == enum_OfflineDevice.enum_CONNECT_SERIAL)
                {
                    // On the advanced serial connection the same prefix stripping is used. A name
                    // too short to strip is returned as the full input path, not the defaults
                    // name.
                    FileInfo lobjFileInfo = new FileInfo(strPath);
                    int lintDeviveIdLength = UIManager.CurrentDevice.deviceID.ToString().Length;
                    int lintFilenameLength = lobjFileInfo.Name.Length - lintDeviveIdLength - 1;
                    if (lobjFileInfo.Name.Length > lintDeviveIdLength && lobjFileInfo.Name.Length > lintDeviveIdLength + lintFilenameLength)
                    {
                        strFileName = lobjFileInfo.Name.Substring(lintDeviveIdLength + 1, lintFilenameLength);
                    }
                }
                else
                {
                    // For every other device type only the file name is returned, without the
                    // folder.
                    FileInfo lobjFileInfo = new FileInfo(strPath);
                    strFileName = lobjFileInfo.Name;
                }
            }
            return strFileName;
        }
        /// <summary>
        /// Tabpage selected index changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcSetupDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tcSetupDetails.SelectedTab == tpDataRecorder)
                {
                    ControllerManagerSectionHandler controllerSetting = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;

                    if (controllerSetting != null)
                    {
                        ProviderSettings provider = controllerSetting.Providers[selectedModelNumber];

                        if (provider != null)
                        {
                            if (provider.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                            {
                            }
                        }
                    }
                }
                // The live meter, restart and functional-refresh steps run only in Local setup
                // mode, with STANDARD messages and a connected controller.
                if ((SetupModes == Renritia.Common.Enumerations.EnumSetupModes.Local) && (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD) && (ControllerAdapter.ActiveController != null))
                {
                    //change meters logic for existing S,S2,V and V2 controller and Reefercommander
                    #region Old Views logic
                    try
                    {
                        if (tcSetupDetails.SelectedTab == tpMeters)
                        {
                            // Opening the meters tab needs two confirmations: a meter-reading
                            // warning, then a controller shutdown warning. Meter values are read
                            // only after both are accepted.
                            if (MessageBox.Show(
                              Renritia.Common.Resources.MessageResource.SummitMeterReadingWarning,
                              UIManager.TrimAppName(UIManager.AppName),
                              MessageBoxButtons.OKCancel,
                              MessageBoxIcon.Warning) == DialogResult.Cancel)
                            {
                                // selectedTabIndex still holds the previous tab at this point,
                                // because it is updated only at the end of this handler. Returning
                                // here leaves it unchanged and skips the quick-link notification.
                                tcSetupDetails.SelectedIndex = selectedTabIndex;
                                tcSetupDetails.SelectedTab = tcSetupDetails.TabPages[selectedTabIndex];
                                tcSetupDetails.SelectedTab.Show();
                                return;
                            }
                            else
                            {
                                // Following MessageBox implemented to give PC response to as the pump state changed its state every time when Meter is connected.
                                if (MessageBox.Show(Renritia.Common.Resources.MessageResource.WarningForStdControllerShutdown, Renritia.Common.Resources.MessageResource.ReeferSetupLive, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                                {
                                    tcSetupDetails.SelectedIndex = selectedTabIndex;
                                    tcSetupDetails.SelectedTab = tcSetupDetails.TabPages[selectedTabIndex];
                                    tcSetupDetails.SelectedTab.Show();
                                    return;
                                }
                                else
                                    GetDLMetersValues();
                            }
                        }
                        else if (selectedTabIndex == 2)
                        {
                            // This runs when the previous tab index was 2 and the new tab is not
                            // meters. A restart warning is shown, then the restart override is
                            // sent to the controller.
                            MessageBox.Show(Renritia.Common.Resources.MessageResource.WarningForStdControllerRestart, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            StandardMessageType.DLOverrideRestart();
                        }
                        // The functional grid is refreshed through the same click handler its tab
                        // strip uses. The text "Display All Parameters" picks the show-all
                        // handler.
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD && tcSetupDetails.SelectedTab == tpFunctional)
                        {
                            Object tab = tsFunctional.SelectedTab;

                            if (tab.ToString() == "Display All Parameters")
                                this.tsbDisplayAllParametersFunctional_Click(tab, null);
                            else
                                tsbFunctional_Click(tab, null);
                        }
                        #endregion
                    }
                    catch(Exception ExpToHandle)
                    {
                        // A failure in the live steps is logged and reported, then handling goes
                        // on to the view refresh below. The message depends on whether the
                        // controller connection is still present.
                        ZenithExceptionHandler.LogExceptions(ExpToHandle);
                        if (ControllerAdapter.ActiveController == null)
                        {
                            MessageBox.Show(Renritia.Common.Resources.MessageResource.CommunicationLost);
                        }
                        else
                        {
                            MessageBox.Show(Renritia.Common.Resources.MessageResource.ErrorWhileReadingMeterData);
                        }
                    }
                }

                // The "Standard 32" offline model refreshes only the functional tab. Other models
                // also refresh the data recorder's show-all view.
                if (Renritia.Common.Members.CurrOfflineModelNo == "Standard 32")
                {
                    if (tcSetupDetails.SelectedTab == tpFunctional)
                    {
                        Object tab = tsFunctional.SelectedTab;

                        if (tab.ToString() == "Display All Parameters")
                            this.tsbDisplayAllParametersFunctional_Click(tab, null);
                        else
                            tsbFunctional_Click(tab, null);
                    }
                }
                else
                {

                    if (tcSetupDetails.SelectedTab == tpFunctional)
                    {
                        Object tab = tsFunctional.SelectedTab;

                        if (tab.ToString() == "Display All Parameters")
                            this.tsbDisplayAllParametersFunctional_Click(tab, null);
                        else
                            tsbFunctional_Click(tab, null);
                    }
                    else if (tcSetupDetails.SelectedTab == tpDataRecorder)
                    {
                        // The data recorder page's second child control is cast to TabStrip to
                        // read its selected item.
                        Object tab = ((TabStrip)tpDataRecorder.Controls[1]).SelectedTab;

                        if (tab.ToString() == "Display All Parameters")
                            this.tcDataRecorderSubTab_Click(tab, null);
                    }
                }
                // The index is stored only after the refresh steps. It is what the meters-cancel
                // path and the index-2 restart check read next time.
                selectedTabIndex = tcSetupDetails.SelectedIndex;

                // The quick-link handler receives the tab page name, and only in Local setup mode.
                if (SelectQuickLinkHandler != null && tcSetupDetails.SelectedTab != null && SetupModes == Renritia.Common.Enumerations.EnumSetupModes.Local)
                    SelectQuickLinkHandler(tcSetupDetails.SelectedTab.Name);
            }
            catch (ConfigurationErrorsException cex)
            {
                HandleException(cex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// SavePrevTabInfo
        /// </summary>
        private void SavePrevTabInfo()
        {
            // Records the main tab index, the configuration and functional strip selections, and
            // the data recorder strip item name, for SetTabInfo to restore later.
            this.iOldMainTabIndex = this.tcSetupDetails.SelectedIndex;
            this.tstripOldConfigTabSelected = this.tsConfiguration.SelectedTab;
            this.tstripOldFuncTabSelected = this.tsFunctional.SelectedTab;
            this.tstripOldDataRecTabSelected = this.tsDataRecorder.SelectedTab.Name;
            // The strip item name maps to a data recorder page: events to page 0, sensors (also
            // "tsbRecSensors" and "tsbContSensors") to page 1, intervals to page 2. Any other name
            // leaves tpageDataRec at its earlier value.
            if (this.tstripOldDataRecTabSelected == this.tsbEvents.Name)
                this.tpageDataRec = this.tcDataRecorder.TabPages[0].Name; //tpEvents
            else if (this.tstripOldDataRecTabSelected == this.tsbIntervals.Name)
                this.tpageDataRec = this.tcDataRecorder.TabPages[2].Name; //tpIntervals
            else if (this.tstripOldDataRecTabSelected == this.tsbSensors.Name ||
                     this.tstripOldDataRecTabSelected == "tsbRecSensors" ||
                     this.tstripOldDataRecTabSelected == "tsbContSensors")
                this.tpageDataRec = this.tcDataRecorder.TabPages[1].Name; //tpSensors
        }

        /// <summary>
        /// Restores the selections stored by SavePrevTabInfo. The configuration and functional
        /// strips are restored only when their grids have rows. Show-all selections are replayed
        /// through their click handlers. The main tab is reselected last.
        /// </summary>
        private void SetTabInfo()
        {
            int iNoDisplayConfig = 0;
            int iNoDisplayFunc = 0;

            //Set the config tab
            if (this.dgvConfiguration.Rows.Count > 0)
                this.tsConfiguration.SelectedTab = this.tstripOldConfigTabSelected;

            //Set the func tab
            if (this.dgvFunctional.Rows.Count > 0)
            {
                // For these three model numbers the functional strip always opens on Temperature
                // Control Settings, whatever was stored.
                if (selectedModelNumber == "NEK378N6LF0" || selectedModelNumber == "NEK378N6LFP2" || selectedModelNumber == "NEK378N6LFP3")
                {
                    this.tsFunctional.SelectedTab = this.tsbTemperatureControlSettings;
                }
                else
                {
                    this.tsFunctional.SelectedTab = this.tstripOldFuncTabSelected;
                }
            }
            //Set the datarecorder tab
            if (this.tsDataRecorder.Items.Count > 0)
            {
                // If either stored data recorder name is empty, both reset to the events item and
                // page, so the item lookup below finds a key.
                if (string.IsNullOrEmpty(this.tstripOldDataRecTabSelected) || string.IsNullOrEmpty(this.tpageDataRec))
                {
                    this.tstripOldDataRecTabSelected = "tsbEvents";
                    this.tpageDataRec = "tpEvents";
                }
                // A stored item that is now hidden falls back to events unless
                // CheckIsNewIntelliset is set. Only the strip name and the selected page change
                // here, not tpageDataRec.
                if (this.tsDataRecorder.Items[this.tstripOldDataRecTabSelected].Visible == false && !CheckIsNewIntelliset)
                {
                    this.tstripOldDataRecTabSelected = "tsbEvents";
                    this.tcDataRecorder.SelectedTab = this.tcDataRecorder.TabPages["tpEvents"];
                }
                // The items are looked up by name, so the stored string must match an item's Name.
                this.tsDataRecorder.Items[this.tstripOldDataRecTabSelected].Select();

                // The two sensor items share the sensors page, so the matching row subset is shown
                // through DLDataRecorderSensorClick.
                if (this.tstripOldDataRecTabSelected == "tsbRecSensors" ||
                    this.tstripOldDataRecTabSelected == "tsbContSensors")
                {
                    this.DLDataRecorderSensorClick(this.tstripOldDataRecTabSelected);
                }
            }
            // This runs even when the data recorder strip has no items, using whatever
            // tpageDataRec holds.
            this.tcDataRecorder.TabPages[this.tpageDataRec].Select();

            //See if the funcs/config are in DisplayAll mode. If yes, then make it select all.
            //Ignore other selections to unify the selection on DisplayAll

            if ((object)this.tsbDisplayAllParameters == (object)this.tstripOldConfigTabSelected)
            {
                // These checks use reference equality on the stored strip items. A show-all
                // selection runs its handler, and the group-visibility call below is then skipped
                // for that strip.
                this.tsbDisplayAllParameters_Click(null, null);
                iNoDisplayConfig = 1;
            }

            if ((object)this.tsbDisplayAllParametersFunctional == (object)this.tstripOldFuncTabSelected)
            {
                this.tsbDisplayAllParametersFunctional_Click(null, null);
                iNoDisplayFunc = 1;
            }


            // Without show-all, only the selected configuration group's items are made visible.
            if (iNoDisplayConfig == 0)
            {
                MakeVisibleConfigGroupItems(this.tsConfiguration.SelectedTab);
            }

            if (iNoDisplayFunc == 0)
            {
                MakeVisibleFunctionalGroupItems(this.tsFunctional.SelectedTab);
            }

            //Set the proper selected tab
            for (int i = 0; i < this.tcSetupDetails.TabPages.Count; i++)
            {
                // Every page but the stored one is sent to the back before that page is selected.
                if (i != iOldMainTabIndex)
                    this.tcSetupDetails.TabPages[i].SendToBack();
            }

            // The reselect is skipped if the tab control has been disposed or shows no tab rows.
            if (!this.tcSetupDetails.IsDisposed && this.tcSetupDetails.RowCount > 0)
            {
                this.tcSetupDetails.SelectedIndex = iOldMainTabIndex;
                this.tcSetupDetails.SelectedTab = this.tcSetupDetails.TabPages[iOldMainTabIndex];
                this.tcSetupDetails.SelectedTab.Show();
            }
        }

        /// <summary>
        /// Displays the datarecorder sensor values based on the selection made
        /// </summary>
        /// <param name="strTabPage"></param>
        private void DLDataRecorderSensorClick(string strTabPage)
        {
            // Remove(0, 3) drops the first three characters. Example: "tsbContSensors" becomes
            // "ContSensors". A name that matches neither case changes nothing.
            if (strTabPage.Remove(0, 3) == "ContSensors")
            {
                this.tcDataRecorder.SelectedTab = this.tcDataRecorder.TabPages["tpSensors"];
                for (int i = 0; i < dgvSensors.RowCount; i++)
                {
                    dgvSensors.Rows[i].Visible = false;
                }
                if (dgvSensors.RowCount > 0)
                {
                    // Rows 0 to 9 are shown; this needs at least ten rows whenever the grid is not
                    // empty.
                    for (int i = 0; i <= 9; i++)
                    {
                        dgvSensors.Rows[i].Visible = true;
                    }
                }
            }
            if (strTabPage.Remove(0, 3) == "RecSensors")
            {
                this.tcDataRecorder.SelectedTab = this.tcDataRecorder.TabPages["tpSensors"];
                for (int i = 0; i < dgvSensors.RowCount; i++)
                {
                    dgvSensors.Rows[i].Visible = false;
                }
                if (dgvSensors.RowCount > 0)
                {
                    // The other sensor view shows every row from index 10 on, leaving the first
                    // ten hidden.
                    for (int i = 10; i < dgvSensors.RowCount; i++)
                    {
                        dgvSensors.Rows[i].Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Writes each event element's value into its bit field within the first 30 bytes of the
        /// header. The header is then repacked into the ref argument, and bytes past 30 keep their
        /// unpacked values.
        /// </summary>
        private void SetEventsStatus(Section Events, ref DL_DATACORDER_HEADER DLSendHeader)
        {
            // Entry n has the n low bits set, so a BitLength from 0 to 8 selects a mask. A larger
            // BitLength throws IndexOutOfRangeException.
            int[] lintByteMask = { 0, 0x1, 0x3, 0x7, 0xf, 0x1f, 0x3f, 0x7f, 0xff };
            byte lbytTempValue = 0;
            byte lbytTempHeader = 0;
            byte[] recordedEvents = new byte[30];
            // The header is unpacked to bytes, and only the first 30 are edited in a separate
            // buffer.
            byte[] headerValue = Members.Unpack(DLSendHeader);
            Array.Copy(headerValue, recordedEvents, 30);
            #region column5 clear
            // Bytes 24, 25, 26 and 29 are cleared first. In every other byte the loop below
            // clears only each element's own bits before setting them, so other bits are kept.
            recordedEvents[24] = 0;
            recordedEvents[25] = 0;//Newly added
            recordedEvents[26] = 0;
            recordedEvents[29] = 0;//Newly added

            #endregion
            foreach (Common.ISectionElement IEle in Events.GetSectionElements())
            {

                // byte.Parse throws for text that is not a number from 0 to 255. The compound
                // shift keeps only the low 8 bits of the shifted value.
                lbytTempValue = byte.Parse(IEle.Value);
                lbytTempValue <<= IEle.BitOffset;

                lbytTempHeader = recordedEvents[IEle.ByteOffset];

                // The mask is moved to the field's position and cut to 8 bits, so a field never
                // spills into the next byte.
                int intMask = lintByteMask[IEle.BitLength];
                intMask = (intMask << IEle.BitOffset) & 0xff;

                // Example: BitOffset 2, BitLength 3, value 5 gives value 0x14 and mask 0x1C. A
                // byte 0xFF becomes 0xE3 after clearing, then 0xF7 after the OR. Bits outside the
                // mask are kept.
                lbytTempHeader = (byte)(lbytTempHeader & ~intMask);
                lbytTempValue = (byte)(lbytTempValue & intMask);

                lbytTempHeader = (byte)(lbytTempHeader | lbytTempValue);
                recordedEvents[IEle.ByteOffset] = (byte)lbytTempHeader;
            }
            // The edited bytes are copied back before repacking into the same struct type.
            for (int i = 0; i < 30; i++)
            {
                headerValue[i] = recordedEvents[i];
            }
            DLSendHeader = (DL_DATACORDER_HEADER)Renritia.Common.Members.Pack(headerValue, DLSendHeader.GetType());


        }

        /// <summary>
        /// Assigns one sensor to the next free network slot (0 to 7) and returns the next free
        /// slot. The caller passes the result back for the next sensor. DataRecorderElement is not
        /// read here.
        /// </summary>
        private int SetNetworkLoggingStatus(ISectionElement DataRecorderElement, ISectionElement SensorElement, ref DL_DATACORDER_HEADER DLSendHeader, int slot)
        {
            int iTemp = 0;            
            int abbrevIndex = 0;
            char mask = '\x0';
            bool slotStatus = false;            

            // Once slot reaches 8, nothing is written and the same slot is returned.
            if (slot < 8)
            {
                #region get sensor element
                // The abbreviation and value must parse as integers, or Convert.ToInt32 throws
                // FormatException.
                abbrevIndex = Convert.ToInt32(SensorElement.Abbrevation);               
                iTemp = Convert.ToInt32(SensorElement.Value);
                slotStatus = false;
                #endregion get sensor element

                // When enabled, each case writes a code into the slot, sets that slot's bit in
                // mask and advances slot. Codes: 151 gives 1, 152 gives 2, 155 gives 5, 156 gives
                // 6, 157 gives 7, 160 gives 10, 161 gives 11. A value of 0 writes 0 without
                // advancing, so the next enabled sensor reuses the slot. Unlisted abbreviations
                // change nothing.
                switch (abbrevIndex)
                {
                    case 151://Secsor1Co2                        
                        if (iTemp != 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(1);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        break;
                    case 152://Sensor2Co2                        
                        if (iTemp != 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(2);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        break;
                    case 155:
                        if (iTemp != 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(5);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        break;
                    case 156:
                        if (iTemp != 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(6);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        break;
                    case 157:
                        if (iTemp != 0)
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(7);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        break;
                    case 153://Default or Zero value                        
                        // For 153, 154, 158 and 159, a NetworkModulus or NetworkSanyo power-mode
                        // value picks a second code set (12, 13, 14, 15). Any other non-zero value
                        // picks 3, 4, 8 or 9.
                        if (iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkModulus || iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkSanyo)
                        {
                            int defValue = 12;
                            
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(defValue);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else if (iTemp == 0)//Disabled
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        else //enabled
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(3);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        break;
                    case 154:                        
                        if (iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkModulus || iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkSanyo)
                        {
                            int defValue = 13;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(defValue);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else if(iTemp == 0)//Disabled
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        else //enabled
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(4);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        break;
                    case 158://OutdoorAir1
                        if (iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkModulus || iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkSanyo)
                        {
                            int defValue = 14;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(defValue);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else if (iTemp == 0)
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(8);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        break;
                    case 159:
                        if (iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkModulus || iTemp == (int)Renritia.Common.Enumerations.PowerMode.NetworkSanyo)
                        {
                            int defValue = 15;
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(defValue);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        else if (iTemp == 0)
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(9);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        break;
                    case 160:                      
                        if (iTemp == 0)
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(10);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        break;
                    case 161:
                        if (iTemp == 0)
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(0);
                        else
                        {
                            DLSendHeader.networkSensorConfig[slot] = Convert.ToByte(11);
                            mask = (char)(1 << (slot));
                            slot++;
                            slotStatus = true;
                        }
                        break;
                }
            }
            // The logging bit is updated only when a slot was filled. mask marks the filled slot,
            // taken before slot was advanced.
            if (slotStatus)
            {
                //Sensor Or DataRecorder Logging selected
                if (iTemp == (int)enum_UI_COMBO_BOX.NetWorkDataRecOrder || iTemp == (int)enum_UI_COMBO_BOX.NetWorkSensorOrder)//Network Logging selected
                {
                    // Example: a sensor filled slot 2, so mask is 0x04, and the OR sets bit 2 of
                    // the logging type.
                    DLSendHeader.networkSensorLoggingType |= (byte)mask;
                }
                else//None/Sync Logging selected
                {
                    // Inverting gives 0xFB as a byte for slot 2. The AND then clears only that
                    // slot's bit and keeps the others.
                    mask = (char)(~mask); //reverse the bits
                    DLSendHeader.networkSensorLoggingType &= (byte)mask;
                }
            }
            // The returned slot is one higher than the input only when this sensor took a slot.
            return slot;
        }
    }
}
