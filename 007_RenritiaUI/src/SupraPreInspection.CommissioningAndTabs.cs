/*
 * Handles the setup form's commissioning save, its tab switching and closing, and builds the list
 * of settings shared by several open intellisets. SetComissioningInfo validates the asset and
 * serial text boxes, maps the unit model number through the controllerStrategy configuration
 * section, and writes changed elements to the active controller either over CAN or directly.
 * Switching tabs shows a status message, can warn the user before a live controller is overridden
 * or restarted, and refreshes the Functional or Data Recorder grid. Closing the parent tool window
 * offers to save edited grids and then clears per-session state such as the settings file name and
 * the intelliset objects. ProcessChildIntellisetSameValues compares the first intelliset's
 * elements with every other intelliset's and shows the matching ones in a DotSetConversionInfo
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Office.Interop;
using System.Collections;
using System.Configuration;
using System.Linq;
using ActiproSoftware.UIStudio.Dock;


using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;
using Renritia.Common.Resources;
using Renritia.CANManager;
using Microsoft.Reporting.WinForms;
using Renritia.UI.Dialog;
using DL_StandardMessageType = Renritia.DataLink.StandardMessageType;


namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
      #region private variable

        #endregion private variable

      #region Event function

        /// <summary>
        /// Returns false, after showing a message, when the asset ID or serial number text fails
        /// its character check. Otherwise it returns true, whether or not a controller was present
        /// to receive the values. Both fields are checked before anything is written, so a bad
        /// serial number also stops a valid asset ID from being sent.
        /// </summary>
        private bool SetComissioningInfo()
        {
            // Collects only the elements whose text box differs from the value held in trailerID
            // or unitSerialNo. An unchanged or blank box adds nothing.
            ArrayList sectionElementList = new ArrayList();

            // The section built here carries only the collected elements. The call below rewrites
            // the UnitModelNo element inside microprocessorInfo in place but does not add it to
            // this list.
            ISection iSection = new Section();
            object o = new object();

            // Set Unit Model
            GetUnitModelNumberElement(this.microprocessorInfo);

            // Set trailerId
            // Commissioningdetails Trailerid should not exceed 10 characters
            if (!string.IsNullOrEmpty(this.txtAssetID.Text.Trim()))
            {
                // The emptiness test trims the text but this comparison does not. A value that
                // differs only by surrounding spaces still counts as a change and is written with
                // those spaces.
                if (this.trailerID != this.txtAssetID.Text)
                {
                    // The lookup happens before validation. When microprocessorInfo has no
                    // TrailerID element, o is null and a valid ID is not collected, with no
                    // message shown.
                    o = GetSectionElement("TrailerID", this.microprocessorInfo);
                    if (!Utilities.IsAlphaNumericWhiteSpace(this.txtAssetID.Text))
                    {
                        // The "Trailer ID" wording in the message is replaced by
                        // Utilities.glstrTrailerIDString, so the prompt shows that label.
                        // Returning here means nothing at all is written.
                        MessageBox.Show(MessageResource.InvalidTrailerID.Replace("Trailer ID", Utilities.glstrTrailerIDString), ControlResource.MicroprocessorInfo_Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else
                    {
                        if (o != null)
                        {
                            ((SectionElement)o).Value = this.txtAssetID.Text;
                            sectionElementList.Add(o);
                            o = null;
                        }
                    }
                }
            }

            // Set UnitSerialNo
            if (!string.IsNullOrEmpty(this.txtSerialNo.Text.Trim()))
            {
                if (this.unitSerialNo != this.txtSerialNo.Text)
                {
                    o = GetSectionElement("UnitSerialNo", this.microprocessorInfo);
                    // Spaces are replaced by the letter N before the alphanumeric check, so spaces
                    // are accepted while other symbols are not. For example, "AB 12" is tested as
                    // "ABN12" and passes, while "AB-12" fails. The text stored is the original,
                    // spaces included.
                    if (!Utilities.IsAlphaNumeric(this.txtSerialNo.Text.Replace(" ", "N")))
                    {
                        MessageBox.Show(MessageResource.InvalidSerialNumber, ControlResource.MicroprocessorInfo_Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else
                    {
                        // As with the trailer ID, a missing UnitSerialNo element means the new
                        // value is dropped without a message.
                        if (o != null)
                        {
                            ((SectionElement)o).Value = this.txtSerialNo.Text;
                            sectionElementList.Add(o);
                            o = null;
                        }
                    }
                }
            }

            // Save Parameters to Microprocessor
            iSection.SetSectionElements(sectionElementList);
            // Without an active controller nothing is sent, and the method still returns true.
            if (ControllerAdapter.ActiveController != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                // Members.ConnectionType picks the transport: a CANSectionMapper for CAN,
                // otherwise the active controller's SetInfo.
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    CANSectionMapper objCANSectionMapper = new CANSectionMapper();
                    // The section is named MicroInfo only on the CAN path; the direct
                    // SetInfo path receives it unnamed.
                    iSection.Name = SectionName.MicroInfo.ToString();
                    objCANSectionMapper.SetSectionInfo(iSection, null);
                }
                else
                {
                    ControllerAdapter.ActiveController.SetInfo(iSection);
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the element named UnitModelNo and replaces its Value with the "Value" parameter of
        /// the controllerStrategy provider whose name equals the current value. For example, a
        /// value "A" with a provider named "A" whose Value parameter is "B" becomes "B". The
        /// element is changed in place and returned, and null is returned when no element has that
        /// name. A second call looks the provider up by the already mapped value.
        /// </summary>
        private ISectionElement GetUnitModelNumberElement(ISection section)
        {
            ISectionElement trSectionElement = null;
            ProviderSettings providerSettings;
            ControllerManagerSectionHandler controllerManagerSectionHandler;

            // Every element is visited. If several are named UnitModelNo, each is mapped and the
            // last one is returned.
            foreach (ISectionElement sectionElement in section.GetSectionElements())
            {
                if (sectionElement.Name == "UnitModelNo")
                {
                    trSectionElement = sectionElement;
                    // Get provider settings to map model number
                    controllerManagerSectionHandler = ConfigurationManager.GetSection("controllerStrategy") as ControllerManagerSectionHandler;

                    {
                        // A missing configuration section or a null value leaves the element
                        // unchanged.
                        if (controllerManagerSectionHandler != null && sectionElement.Value != null)
                        {
                            providerSettings = controllerManagerSectionHandler.Providers[sectionElement.Value];
                            // When no provider has that name, the value stays as it is.
                            if (providerSettings != null)
                            {
                                sectionElement.Value = providerSettings.Parameters["Value"];
                            }
                        }
                    }
                }
            }
            return trSectionElement;
        }

        /// <summary>
        /// Runs when the form is placed in a new parent. It clears the edit flag, sets the title
        /// from SetupModes, and reports the selected tab as loaded. It then hooks the parent tool
        /// window's Closing event, so closing that window goes through OnParentToolWindowClosing.
        /// </summary>
        private void DataMicroprocessorSetup_ParentChanged(object sender, EventArgs e)
        {
            IsDataGridEdited = false;
          // The Intelliset title is matched case-insensitively by lowering the mode name. Any
          // other mode shows its enum name as the title.
          if (this.SetupModes.ToString() == "DataMicroprocessorSetup")
                this.Text = ControlResource.DataMicroprocessorSetup;
            else if (string.Compare(this.SetupModes.ToString().ToLower(), "intelliset") == 0)
                this.Text = "IntelliSet";
            else
                this.Text = this.SetupModes.ToString();

            // Expects a tab to be selected in tcSetupDetails at this point.
            ShowStatusMessage(string.Format("{0} Loaded", this.tcSetupDetails.SelectedTab.Text));
            // A null Parent casts to null, and the Closing handler is then not attached.
            ActiproSoftware.UIStudio.Dock.ToolWindow page = (ActiproSoftware.UIStudio.Dock.ToolWindow)this.Parent;
            if (page != null)
            {
                page.Closing += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowClosingEventHandler(OnParentToolWindowClosing);
            }
        }

        /// <summary>
        /// Decides whether the tool window may close. A pending refresh, a save that leaves
        /// hasErrors set, or an earlier e.Cancel keeps it open. Otherwise the per-session state is
        /// cleared and the intelliset objects are disposed. Exceptions go to HandleException and
        /// leave e.Cancel as it was.
        /// </summary>
        private void OnParentToolWindowClosing(object sender, TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                // While bRefreshButtonClicked is set, closing the Data Microprocessor Setup is
                // refused outright.
                if ((setupMode == EnumSetupModes.DataMicroprocessorSetup) && (bRefreshButtonClicked == true))
                {
                    e.Cancel = true;
                    return;
                }

                // Any error from the warning or the restart override is ignored, so closing
                // continues past this block.
                try
                {
                    // Applies only to a connected standard-message controller showing the Meters
                    // tab. The user is told the controller will restart, and the restart override
                    // is sent. Setting isRestartMessage afterwards skips this block on later close
                    // attempts while the flag stays true.
                    if ((MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD) && (this.SetupModes == EnumSetupModes.DataMicroprocessorSetup) && (ControllerAdapter.ActiveController != null) && (this.tcSetupDetails.SelectedTab == this.tpMeters) && (isRestartMessage == false))
                    {
                        MessageBox.Show(MessageResource.WarningForStdControllerRestart, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        DL_StandardMessageType.DLOverrideRestart();
                        isRestartMessage = true;
                    }
                }

                catch (Exception)
                {

                }

                // Viewer mode has nothing to save and goes straight to the cleanup.
                if (this.setupMode != EnumSetupModes.Viewer)
                {
                    DialogResult dres;
                    // IsSaveDataGrid(true) may prompt and, on Yes, run the save. hasErrors is read
                    // afterwards, so errors flagged by that save keep the window open.
                    dres = this.IsSaveDataGrid(true);
                    //Dialog closed and does not close the data microprocssor setup
                    if (this.hasErrors || dres == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                    //If user want to save the parameter the it show warning and retain the mdiWindow
                    if (e.Cancel)
                    {
                        // When e.Cancel is already set, the method returns before the cleanup
                        // below, so the form's state stays intact for the window that remains
                        // open.
                        return;
                    }
                }

                // Cleanup for a close that goes ahead. The card configuration option is hidden and
                // disabled, and the settings file name is cleared on the form, in DotSetFileName
                // and in UIManager.
                rbCardConfiguration.Visible = false;
                rbCardConfiguration.Enabled = false;
                txtSettingsFileName.Text = string.Empty;
                DotSetFileName = txtSettingsFileName.Text;
                UIManager.DotSetFileName = null;

                // The out-of-range list is emptied and dropped, so a later session starts without
                // its entries.
                if (outOfRangeIntellisetValues != null)
                {
                    outOfRangeIntellisetValues.Clear();
                    outOfRangeIntellisetValues = null;
                }

                // The intelliset and its tool window are disposed, but the fields keep their
                // references.
                if (intelliset != null)
                {
                    intelliset.Dispose();
                }

                if (intellisetToolWindow != null)
                {
                    intellisetToolWindow.Dispose();
                }
            }
            catch (System.Configuration.ConfigurationErrorsException exception)
            {
                HandleException(exception);
                return;
            }
            catch (Exception exception)
            {
                HandleException(exception);
                return;
            }
        }
      
        /// <summary>
        /// Asks to save only when a grid was edited and no load is in progress. Returns Yes or No
        /// from the prompt, otherwise None. The edit flags are cleared before returning, whatever
        /// the answer; hasErrors is cleared unless the answer is Yes.
        /// </summary>
        private DialogResult IsSaveDataGrid(bool IsClose)
        {
         DialogResult result = DialogResult.None;

        // if any cell is edited - yes then save and no close
        if (IsDataGridEdited ||  (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited))
        {
            if (!isLoading)
            {
                result = MessageBox.Show(this, Renritia.Common.Resources.MessageResource.ExitMesagePopup, ControlResource.ConfirmSave, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // btnSave_Click is called with a null sender and null event args. hasErrors is
                    // left as the save set it, so OnParentToolWindowClosing can cancel the close.
                    this.btnSave_Click(null,null);
                }
                else
                {
                    this.hasErrors = false;
                    IsDataGridEdited = false;
                    if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
                    {
                        IsIntellisetGridEdited = false;
                    }
                }
            }
            // Intelliset edits are cleared only in Intelliset mode. In other modes
            // IsIntellisetGridEdited keeps its value.
            IsDataGridEdited = false;
            if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
           {
               IsIntellisetGridEdited = false;
           }
        }
        if (result != DialogResult.Yes)
            this.hasErrors = false;
          return result;
    }

        /// <summary>
        /// Updates the status bar on tab selection. A null SelectedTab skips the message, and
        /// exceptions are only logged.
        /// </summary>
        private void OnSetupDetailsTabControlSelected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (this.tcSetupDetails.SelectedTab != null)
                {
                    ShowStatusMessage(String.Format("{0} Loaded", this.tcSetupDetails.SelectedTab.Text));
                }
            }
            catch (Exception eobj)
            {
                ZenithExceptionHandler.LogExceptions(eobj);
                return;
            }
        }
        
        /// <summary>
        /// Reacts to a change of the top-level setup tab. For a live standard-message controller in
        /// Data Microprocessor Setup, it guards the Meters tab with two confirmations and reads the
        /// meters. Moving to another tab while selectedTabIndex is 2 sends a restart override. It
        /// then refreshes the Functional grid or the Data Recorder "Display All Parameters" view
        /// for the newly selected tab.
        /// </summary>
        private void tcSetupDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tcSetupDetails.SelectedTab == this.tpDataRecorder)
                {
                    ControllerManagerSectionHandler controllerManagerSectionHandler = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                    ProviderSettings providerSettings;
                    if (controllerManagerSectionHandler != null)
                    {
                        providerSettings = controllerManagerSectionHandler.Providers[this.selectedModelNumber];
                    }
                }
                // The meter and restart handling applies only in Data Microprocessor Setup with a
                // standard-message controller that is currently connected.
                if (this.SetupModes == EnumSetupModes.DataMicroprocessorSetup && MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                {
                    if (ControllerAdapter.ActiveController != null)
                    {
                        try
                        {
                            // Entering Meters needs two confirmations, one about the meter reading
                            // and one about shutting the controller down. Cancelling either one
                            // reselects the tab at selectedTabIndex and stops before any read.
                            if (this.tcSetupDetails.SelectedTab == this.tpMeters)
                            {
                                if (MessageBox.Show(MessageResource.SummitMeterReadingWarning, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                                {
                                    this.tcSetupDetails.SelectedIndex = this.selectedTabIndex;
                                    this.tcSetupDetails.SelectedTab = tcSetupDetails.TabPages[this.selectedTabIndex];
                                    this.tcSetupDetails.SelectedTab.Show();
                                    return;
                                }

                                if (MessageBox.Show(MessageResource.WarningForStdControllerShutdown, MessageResource.ReeferSetupLive, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                                {
                                    this.tcSetupDetails.SelectedIndex = this.selectedTabIndex;
                                    this.tcSetupDetails.SelectedTab = tcSetupDetails.TabPages[this.selectedTabIndex];
                                    this.tcSetupDetails.SelectedTab.Show();
                                    return;
                                }

                                // The meters are read from the controller only after both
                                // confirmations are accepted.
                                GetDLMetersValues();
                            }
                            else
                            {
                                // Choosing any tab other than Meters while selectedTabIndex is 2
                                // shows the restart warning and sends the restart override.
                                if (this.selectedTabIndex == 2)
                                {
                                    MessageBox.Show(MessageResource.WarningForStdControllerRestart, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    DL_StandardMessageType.DLOverrideRestart();
                                }
                            }
                            if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                            {
                                if (this.tcSetupDetails.SelectedTab == this.tpFunctional) // Functional
                                {
                                    // The Functional sub tab's text decides the refresh. "Display
                                    // All Parameters" rebuilds visibility for every row, and any
                                    // other group goes through tsbFunctional_Click.
                                    object funcGrp = this.tsFunctional.SelectedTab;
                                    if (funcGrp.ToString() == "Display All Parameters")
                                    {
                                        tsbDisplayAllParametersFunctional_Click(funcGrp, null);
                                    }
                                    else
                                    {
                                        tsbFunctional_Click(funcGrp, null);
                                    }
                                }
                            }
                        }
                        catch(Exception exceptionobj )
                        {
                            // Failures are logged. They are reported as lost communication when
                            // the controller has gone, otherwise as a meter read error. The tab
                            // change itself is not undone.
                            ZenithExceptionHandler.LogExceptions(exceptionobj);
                            if (ControllerAdapter.ActiveController == null)
                            {
                                MessageBox.Show(MessageResource.CommunicationLost);
                            }
                            else
                            {
                                MessageBox.Show(MessageResource.ErrorWhileReadingMeterData);
                            }
                        }
                    }
                }
                // The offline model "Standard 32" refreshes only the Functional tab here. Other
                // models refresh Functional or, for the Data Recorder tab, its sub tab.
                if (Members.CurrOfflineModelNo == "Standard 32")
                {
                    if (this.tcSetupDetails.SelectedTab == this.tpFunctional)
                    {
                        object funcGrp = this.tsFunctional.SelectedTab;
                        if (funcGrp.ToString() == "Display All Parameters")
                        {
                            tsbDisplayAllParametersFunctional_Click(funcGrp, null);
                        }
                        else
                        {
                            tsbFunctional_Click(funcGrp, null);
                        }
                    }
                }
                else if (this.tcSetupDetails.SelectedTab == this.tpFunctional)
                {
                    object funcGrp = this.tsFunctional.SelectedTab;
                    if (funcGrp.ToString() == "Display All Parameters")
                    {
                        tsbDisplayAllParametersFunctional_Click(funcGrp, null);
                    }
                    else
                    {
                        tsbFunctional_Click(funcGrp, null);
                    }
                }
                else if (this.tcSetupDetails.SelectedTab == this.tpDataRecorder)
                {
                    // The Data Recorder page's second control is cast to a TabStrip. Only its
                    // "Display All Parameters" tab triggers a refresh here.
                    object dataRec = ((ControlLibrary.TabStrip)this.tpDataRecorder.Controls[1]).SelectedTab;
                    if (dataRec.ToString() == "Display All Parameters" )
                    {
                        tcDataRecorderSubTab_Click(dataRec, null);
                    }
                }
            }
            catch (System.Configuration.ConfigurationErrorsException exception)
            {
                HandleException(exception);
                return;
            }
            catch (Exception exception)
            {
                HandleException(exception);
                return;
            }
        }

        /// <summary>
        /// Runs the same Functional refresh as tcSetupDetails_SelectedIndexChanged, triggered by
        /// tabControl1, whose selected tab is compared with tpFunctional.
        /// </summary>
        private void tabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTab  == this.tpFunctional)
            {   
                object funcGrp = this.tsFunctional.SelectedTab;
                if (funcGrp.ToString() == "Display All Parameters")
                {
                    tsbDisplayAllParametersFunctional_Click(funcGrp, null);
                }
                else
                {
                    tsbFunctional_Click(funcGrp, null);
                }
            }
        }

        /// <summary>
        /// Reads the meters from a standard controller. The override and shutdown for reading is
        /// sent first, then the Meters section is fetched. LoadDataGrid then shows in dgvMeters
        /// whatever iSections holds for Meters after that fetch.
        /// </summary>
        private void GetDLMetersValues()
        {

             DL_StandardMessageType.DLOverrideAndShutdownForRead();

            GetSectionValues(SectionName.Meters);
            LoadDataGrid(this.dgvMeters, this.iSections[SectionName.Meters] as ISection);
        }

        /// <summary>
        /// Notifies child intellisets with the same controller configuration paramerters ,child intellisets with user selected same value,
        /// </summary>
      private bool ProcessChildIntellisetSameValues()
        {
            // Stays false only when an exception is caught. Having fewer than two intellisets, or
            // no matching values, still returns true.
            bool success = false;           
            string sessionID = "";
            try
            {
                //Functional,MicroProcessorInfo,Configuration and Data Recorder
                Dictionary<string, string> configuration = new Dictionary<string, string>(); ;
                Dictionary<string, string> functional = new Dictionary<string, string>(); ;
                Dictionary<string, string> dataRecorderSensors = new Dictionary<string, string>();
                Dictionary<string, string> customMessages = new Dictionary<string, string>();
                //get all intelliset values in System.Collections.Generic.Dictionary
                Dictionary<string, Dictionary<string, string>> conversionInfo = null;
                conversionInfo = new Dictionary<string, Dictionary<string, string>>();
                Dictionary<string, Hashtable> CurrentIntelisets = this.SettingsManager.Setup.GetCurrentIntelisets();
                // With fewer than two intellisets there is nothing to compare, and no dialog is
                // shown.
                if (CurrentIntelisets != null && CurrentIntelisets.Count > 1)
                {
                    // Only the first entry acts as the parent. The break at the end of this loop
                    // body stops after it, and its elements are compared with those of every other
                    // entry.
                    foreach (KeyValuePair<string, Hashtable> kvParentIntelliset in CurrentIntelisets)
                    {
                        IDictionaryEnumerator enumerator = kvParentIntelliset.Value.GetEnumerator();
                        sessionID = kvParentIntelliset.Key;
                        while (enumerator.MoveNext())
                        {

                            ISection _iSection = null;
                            // Each Hashtable value is one section of the parent intelliset. Null
                            // entries are skipped.
                            _iSection = (ISection)enumerator.Value;
                            if (_iSection != null)
                            {
                                //Get sectionElement

                                ISectionElement[] _iSectionElements = _iSection.GetSectionElements();

                                // An element is considered only when it is enabled, visible,
                                // marked "true" in UseForAllIntellisets, not named SleepMode, and
                                // not ending in Lockout.
                                for (int k = 0; k < _iSectionElements.Length; k++)
                                {
                                    ISectionElement _iSectionElement = null;
                                    _iSectionElement = _iSectionElements[k];
                                    //Exclude Element which are not  Enable and visiable 
                                    if (
                                        _iSectionElement.Enable == true && _iSectionElement.Visible == true && _iSectionElement.Name != "SleepMode"
                                        //Must Use For All Intelliset
                                        && _iSectionElement.UseForAllIntellisets == "true"
                                        && !_iSectionElement.Name.EndsWith("Lockout")
                                        )
                                    {
                                        // match starts false and is set only by a child that has
                                        // the element with a non-null value, so an element no
                                        // other intelliset holds is left out. A mismatch breaks
                                        // the loop, so match ends true only when every comparable
                                        // child agrees, and _iSectionElement1 is the last such
                                        // child. For example, SetPoint "2.0" in the parent with
                                        // "2.0" and "2.0" in two children matches. A child with
                                        // "3.0" stops the loop with match false.
                                        bool match = false;
                                        ISectionElement _iSectionElement1 = null;
                                        string val1 = string.Empty, val2 = string.Empty;
                                        //Compare all other Intellisets
                                        foreach (KeyValuePair<string, Hashtable> kvChildIntelliset in CurrentIntelisets)
                                        {
                                            if (kvParentIntelliset.Key != kvChildIntelliset.Key)
                                            {
                                                ISectionElement childElement = GetChildIntellisetElement(CurrentIntelisets, kvChildIntelliset.Key, _iSectionElement.Name);
                                                if (childElement != null && _iSectionElement.Value != null && childElement.Value != null)
                                                {
                                                    _iSectionElement1 = childElement;

                                                    // In CustomMessages, a blank Value is compared by
                                                    // its Text instead, so two messages with blank
                                                    // values and the same wording match. Other sections
                                                    // compare Value strings exactly, so "2.0" and "2.00"
                                                    // differ.
                                                    val2 = (_iSection.Name == "CustomMessages") ? string.IsNullOrEmpty(_iSectionElement1.Value.Trim()) ? _iSectionElement1.Text : _iSectionElement1.Value : _iSectionElement1.Value;
                                                    val1 = _iSection.Name == "CustomMessages" ? (string.IsNullOrEmpty(_iSectionElement.Value.Trim())) ? _iSectionElement.Text : _iSectionElement.Value : _iSectionElement.Value;
                                                    match = (val1 == val2);
                                                    if (match == false)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (match == true)
                                        {
                                            // Agreed values are turned into display text.
                                            // Enumerations go through GetEnumValue. In Fahrenheit
                                            // mode, some temperature values go through
                                            // ConvertTemperature or ConvertCompRestartOffset. In
                                            // Celsius the raw strings are shown. Both sides are
                                            // converted, but only the child's val2 is displayed.
                                            if (_iSectionElement.Enumeration != null)
                                            {
                                                val1 = ((SectionElement)_iSectionElement).GetEnumValue(_iSectionElement.Value);
                                                val2 = ((SectionElement)_iSectionElement1).GetEnumValue(_iSectionElement1.Value);
                                            }
                                            else if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)// Fahrenheit
                                            {
                                                { 
                                                    if (_iSectionElement1.Name == "CompressorRestartOffset")
                                                    {
                                                        Renritia.Common.PropertyHandlers PH = new Renritia.Common.PropertyHandlers();
                                                        PH.ConvertCompRestartOffset((SectionElement)_iSectionElement1, ref val2);
                                                        PH.ConvertCompRestartOffset((SectionElement)_iSectionElement, ref val1);
                                                    }
                                                    else if ((_iSectionElement1.Unit != null && _iSectionElement1.Unit == "°C")
                                                                || (_iSectionElement1.Name == "SetPoint" || _iSectionElement1.Name == "Compartment2SetPoint" ||
                                                                  _iSectionElement1.Name == "Compartment3SetPoint" || _iSectionElement1.Name == "Range1MinimumTemp" || _iSectionElement1.Name == "Range1MaximumTemp"
                                                                  || _iSectionElement1.Name == "Range2MinimumTemp" || _iSectionElement1.Name == "Range2MaximumTemp"
                                                                  || _iSectionElement1.Name == "EngTempForSSRestart" || _iSectionElement1.Name == "MinSetpoint" || _iSectionElement1.Name == "MaxSetpoint"
                                                                  || _iSectionElement1.Name == "C2MinSetpoint" || _iSectionElement1.Name == "C2MaxSetpoint" || _iSectionElement1.Name == "C3MinSetpoint"
                                                                  || _iSectionElement1.Name == "C3MaxSetpoint" || _iSectionElement1.Name == "SupplyAirLimitS/S" || _iSectionElement1.Name == "SupplyAirLimitCont"
                                                                  || _iSectionElement1.Name == "C2SupplyAirLimitS/S" || _iSectionElement1.Name == "C2SupplyAirLimitCont"
                                                                  || _iSectionElement1.Name == "PerishRestartTemp" || _iSectionElement1.Name == "PerishOverrideTemp" || _iSectionElement1.Name == "FrozenRestartTemp"
                                                                  || _iSectionElement1.Name == "FrozenOverrideTemp" || _iSectionElement1.Name == "FrozenShutdownOffset") && _iSectionElement1.Unit == "°F")
                                                    {
                                                        // The test above converts when the child's unit is
                                                        // °C, or when its name is one of those listed and
                                                        // its unit is °F, because && binds tighter than ||.
                                                        // Here the supply air limit, perish and frozen names
                                                        // pass true to ConvertTemperature, and the setpoint
                                                        // and range names pass false.
                                                        if (_iSectionElement1.Name == "SupplyAirLimitS/S" || _iSectionElement1.Name == "SupplyAirLimitCont"
                                                            || _iSectionElement1.Name == "C2SupplyAirLimitS/S" || _iSectionElement1.Name == "C2SupplyAirLimitCont" || _iSectionElement1.Name == "PerishRestartTemp" 
                                                            || _iSectionElement1.Name == "PerishOverrideTemp"
                                                            || _iSectionElement1.Name == "FrozenRestartTemp" || _iSectionElement1.Name == "FrozenOverrideTemp" || _iSectionElement1.Name == "FrozenShutdownOffset")
                                                        {
                                                            ConvertTemperature(_iSectionElement1, ref val2, true); //c to f for fresh/frozen
                                                            ConvertTemperature(_iSectionElement, ref val1, true); // c to f for frozen
                                                        }
                                                        else
                                                        {
                                                            ConvertTemperature(_iSectionElement1, ref val2, false); //c to f
                                                            ConvertTemperature(_iSectionElement, ref val1, false);
                                                        }
                                                    }
                                                    else if (_iSectionElement1.Name == "FreshProtectCont" || _iSectionElement1.Name == "FreshProtectStartStop"
                                                             || _iSectionElement1.Name == "C2FreshProtectCont" || _iSectionElement1.Name == "C2FreshProtectStartStop")
                                                    {
                                                        // FreshProtect rows are converted with true,
                                                        // whatever their unit.
                                                        ConvertTemperature(_iSectionElement1, ref val2, true);
                                                        ConvertTemperature(_iSectionElement, ref val1, true);
                                                    }
                                                }

                                            }
                                            // The display text is the child's value and unit
                                            // separated by a space, for example "35.0 °F". With a
                                            // null Unit it ends in a trailing space.
                                            string actualValue = string.Format("{0} {1}", val2, _iSectionElement1.Unit);


                                            // Sections are grouped by name into four tables keyed
                                            // by the child element's Text. A Text already present
                                            // keeps its first value, and any section name not
                                            // listed goes to configuration.
                                            if (_iSection.Name == "Sensors")
                                            {
                                                if (!dataRecorderSensors.ContainsKey(_iSectionElement1.Text))
                                                    dataRecorderSensors.Add(_iSectionElement1.Text, actualValue);
                                            }


                                            else if (_iSection.Name == "CustomMessages")
                                            {

                                                if (!customMessages.ContainsKey(_iSectionElement1.Text ))
                                                    customMessages.Add(_iSectionElement1.Text, actualValue);
                                            }
                                            else if (_iSection.Name == "Functional")
                                            {

                                                if (!functional.ContainsKey(_iSectionElement1.Text))
                                                {
                                                    string name = _iSectionElement1.Text;
                                                    // When stdIntellesetSSParamValue is "1", three
                                                    // changes apply. The Frozen timing and temperature
                                                    // rows are skipped by continue, which moves on to
                                                    // the next element. The Perish rows are listed under
                                                    // generic names. FreshProtect rows whose raw Value
                                                    // is exactly "-12.10" are shown as Off.
                                                    if (stdIntellesetSSParamValue == "1")
                                                    {
                                                        if (_iSectionElement1.Name == "FrozenMinRunTime" || _iSectionElement1.Name == "FrozenMinOffTime" ||
                                                            _iSectionElement1.Name == "FrozenMaxOffTime" || _iSectionElement1.Name == "FrozenRestartTemp"
                                                            || _iSectionElement1.Name == "FrozenOverrideTemp")
                                                            continue;
                                                        else if (_iSectionElement1.Name == "PerishMinRunTime")
                                                            name = "Min Run Time";
                                                        else if (_iSectionElement1.Name == "PerishMinOffTime")
                                                            name = "Min Off Time";
                                                        else if (_iSectionElement1.Name == "PerishMaxOffTime")
                                                            name = "Max Off Time";
                                                        else if (_iSectionElement1.Name == "PerishRestartTemp")
                                                            name = "Restart Temp";
                                                        else if (_iSectionElement1.Name == "PerishOverrideTemp")
                                                            name = "Override Temp";
                                                        else if (_iSectionElement1.Name == "FreshProtectCont")
                                                        {
                                                            if (_iSectionElement1.Value == "-12.10")
                                                                actualValue = "Off";
                                                        }
                                                        else if (_iSectionElement1.Name == "FreshProtectStartStop")
                                                        {
                                                            if (_iSectionElement1.Value == "-12.10")
                                                                actualValue = "Off";
                                                        }
                                                        else if (_iSectionElement1.Name == "C2FreshProtectCont")
                                                        {
                                                            if (_iSectionElement1.Value == "-12.10")
                                                                actualValue = "Off";
                                                        }
                                                        else if (_iSectionElement1.Name == "C2FreshProtectStartStop")
                                                        {
                                                            if (_iSectionElement1.Value == "-12.10")
                                                                actualValue = "Off";
                                                        }
                                                    }          
                                                    functional.Add(name, actualValue);
                                                }
                                            }
                                            else
                                            {
                                                if (!configuration.ContainsKey(_iSectionElement1.Text))                            
                                                    configuration.Add(_iSectionElement1.Text, actualValue);                             
                                             }
                                                                
                                        }
                                    }

                                }

                            }
                        }
                        // Empty tables are left out, so the dialog receives only groups that have
                        // shared values.
                        if (configuration.Count > 0)
                        {
                            conversionInfo.Add("Configuration", configuration);
                        }
                        if (functional.Count > 0)
                        {
                            conversionInfo.Add("Functional", functional);
                        }
                        if (customMessages.Count > 0)
                        {
                            conversionInfo.Add("Custom Messages", customMessages);
                        }

                        if (dataRecorderSensors.Count > 0)
                        {
                            conversionInfo.Add("DataRecorder Sensors", dataRecorderSensors);
                        }
                        break;
                    }

                    // The dialog opens modally with the parent's session ID only when some group
                    // has entries. The four tables are emptied and released after it closes.
                    if (conversionInfo.Count > 0)
                    {
                        DotSetConversionInfo child = new DotSetConversionInfo(sessionID, conversionInfo, DotSetConversionInfo.LaunchMode.SameValueChildIntellisetMode);
                        child.ShowDialog();
                        if (configuration != null)
                        {
                            configuration.Clear();
                            configuration = null;
                        }
                        if ( customMessages != null)
                        {
                            customMessages.Clear();
                            customMessages = null;
                        }
                        if (functional != null)
                        {
                            functional.Clear();
                            functional = null;
                        }

                        if (dataRecorderSensors != null)
                        {
                            dataRecorderSensors.Clear();
                            dataRecorderSensors = null;
                        }
                    }

                }
                // Reached both when values were shown and when there was nothing to compare.
                success = true;
            }
            catch (Exception)
            {

            }
            return success;

        }

        /// <summary>
        /// Rebuilds Functional grid visibility for the Display All Parameters view. Each row's Tag
        /// holds its own visibility flag. Heading rows are marked by the Tag of their
        /// dgvFunctionalElement cell and are shown only when some row between them and the next
        /// heading is visible. The HPO value in the CNF6 row then hides further rows by label, and
        /// five Perish rows are hidden in every case.
        /// </summary>
        private void tsbDisplayAllParametersFunctional_Click(object sender, EventArgs e)
        {
            try
            {
                // numberOfrowsDisplayed counts visible rows under the current heading.
                // rowHeadingFirstIndex is that heading's row index and starts at 0.
                int numberOfrowsDisplayed = 0;
                int rowHeadingFirstIndex = 0;
                for (int i = 0; i < dgvFunctional.RowCount; i++)
                {
                    // Every row's Tag must hold a bool, since it is unboxed directly.
                    bool visible = (bool)dgvFunctional.Rows[i].Tag;
                    if ((dgvFunctional.Rows[i].Cells["dgvFunctionalElement"] != null) && (dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag != null) && (dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag.ToString() == "Heading"))
                    {
                        // When a new heading is reached, the previous heading is hidden if nothing
                        // under it was visible. For example, with rows H1, a(false), b(false), H2,
                        // c(true), the count is 0 at H2 (i = 3), so H1 is hidden. c then raises
                        // the count to 1, and H2 stays. The i > rowHeadingFirstIndex test stops a
                        // heading at row 0 from hiding itself.
                        if (i > rowHeadingFirstIndex && numberOfrowsDisplayed == 0)
                        {
                            dgvFunctional.Rows[rowHeadingFirstIndex].Visible = false;
                        }
                        rowHeadingFirstIndex = i;
                        visible = true;
                        numberOfrowsDisplayed = 0;
                    }
                    else
                    {
                        // The count follows the Tag flag before the HPO rules below hide any row.
                        // A row hidden by those rules still counts toward keeping its heading.
                        if (visible == true)
                        {
                            numberOfrowsDisplayed++;
                        }
                    }
                    dgvFunctional.Rows[i].Visible = visible;

                    // These checks run on every row in the loop. The CNF6 row's fourth cell holds
                    // the HPO value, compared case-insensitively with ON and OFF. Row labels are
                    // matched in the current language through LanguageElementResource.
                    if (this.uiContext.ControlMapper.ContainsKey("CNF6"))
                    {
                        object HPO = ((DataGridViewRow)this.uiContext.ControlMapper["CNF6"]).Cells[3].EditedFormattedValue;

                        //HPO ON - Remove Normal Air, High Air from Display Parameters
                        if (HPO.ToString().ToUpper() == "ON")
                        {
                            if ((dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("Normal Air")) || (dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("High Air")))
                            {
                                dgvFunctional.Rows[i].Visible = false;
                            }
                        }

                        //HPO OFF -  Remove High Speed, City Speed from Display Parameters
                        if (HPO.ToString().ToUpper() == "OFF")
                        {
                            if ((dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("High Speed")) || (dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("City Speed")))
                            {
                                dgvFunctional.Rows[i].Visible = false;
                            }                            
                        }

                        if (this.uiContext.ControlMapper.ContainsKey("CNF26"))
                        {
                            // When HPO and the CNF26 value are both ON, the Air Flow row is made
                            // read-only and grayed. Otherwise every non-heading row is made
                            // editable again with the normal foreground style.
                            object ModeInputPerish = ((DataGridViewRow)this.uiContext.ControlMapper["CNF26"]).Cells[3].EditedFormattedValue;
                            if ((HPO.ToString().ToUpper() == "ON") && (ModeInputPerish.ToString().ToUpper() == "ON")
                                && (dgvFunctional.Rows[i].Cells[1].Value.ToString() == LanguageElementResource.GetOtherLanguageText("Air Flow")))
                            {
                                dgvFunctional.Rows[i].ReadOnly = true;
                                dgvFunctional.Rows[i].DefaultCellStyle = SetForeColor(true, EnumForeColor.LightGray);
                            }
                            else if ((dgvFunctional.Rows[i].Cells["dgvFunctionalElement"] != null) && (dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag != null) && (dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag.ToString() != "Heading"))
                            {
                                dgvFunctional.Rows[i].ReadOnly = false;
                                dgvFunctional.Rows[i].DefaultCellStyle = SetForeColor(false, EnumForeColor.LightGray);
                            }
                        }
                    }
                }

                // These Perish rows are hidden whatever their Tag says. A key whose mapped row is
                // null is skipped.
                if (this.uiContext.ControlMapper.ContainsKey("PerishMinRunTime"))
                {
                    DataGridViewRow perishMinRunTimeRow = (DataGridViewRow)this.uiContext.ControlMapper["PerishMinRunTime"];
                    if (perishMinRunTimeRow != null)
                    {
                        perishMinRunTimeRow.Visible = false;
                    }
                }

                if (this.uiContext.ControlMapper.ContainsKey("PerishMinOffTime"))
                {
                    DataGridViewRow perishMinOffTimeRow = (DataGridViewRow)this.uiContext.ControlMapper["PerishMinOffTime"];
                    if (perishMinOffTimeRow != null)
                    {
                        perishMinOffTimeRow.Visible = false;
                    }
                }

                if (this.uiContext.ControlMapper.ContainsKey("PerishMaxOffTime"))
                {
                    DataGridViewRow perishMaxOffTimeRow = (DataGridViewRow)this.uiContext.ControlMapper["PerishMaxOffTime"];
                    if (perishMaxOffTimeRow != null)
                    {
                        perishMaxOffTimeRow.Visible = false;
                    }
                }

                if (this.uiContext.ControlMapper.ContainsKey("PerishRestartTemp"))
                {
                    DataGridViewRow perishRestartTempRow = (DataGridViewRow)this.uiContext.ControlMapper["PerishRestartTemp"];
                    if (perishRestartTempRow != null)
                    {
                        perishRestartTempRow.Visible = false;
                    }
                }

                if (this.uiContext.ControlMapper.ContainsKey("PerishOverrideTemp"))
                {
                    DataGridViewRow perishOverrideTempRow = (DataGridViewRow)this.uiContext.ControlMapper["PerishOverrideTemp"];
                    if (perishOverrideTempRow != null)
                    {
                        perishOverrideTempRow.Visible = false;
                    }
                }

                // The loop checks a heading only when the next heading is reached, so the last
                // heading is checked here instead.
                if ((numberOfrowsDisplayed == 0) && (this.dgvFunctional.Rows.Count > 0)) // If all rows are under heading "Not Applicable Parameters", it has been set visible property to false for all the heading rows
                {
                    this.dgvFunctional.Rows[rowHeadingFirstIndex].Visible = false;
                }
                this.lblResetHourMeterTabText.Visible = false;
                CheckForRAT2AndTempControlValidation();
            }
            finally
            {
                // CheckIsNewIntelliset is cleared even when an exception leaves the method. The
                // exception itself goes to the caller.
                CheckIsNewIntelliset = false;
            }
        }

        /// <summary>
        /// Shows the rows of the clicked functional group through MakeVisibleFunctionalGroupItems.
        /// A null sender does nothing, and bDoValidation is cleared before the group is shown.
        /// </summary>
        private void tsbFunctional_Click(object sender, EventArgs e)
        {
            if (sender == null)
            { return; }
            bDoValidation = false;
            MakeVisibleFunctionalGroupItems(sender);
         }
      #endregion
    }
}
