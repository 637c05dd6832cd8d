/*
 * Fills the model, family, location and controller-type combo boxes of the setup form. It reads
 * configuration flags from a connected controller and writes grid edits back into section
 * elements. LoadModelDetails picks between a live controller, which locks the combo boxes and
 * takes values from ControllerAdapter.ActiveController, and manual or demo selection; on the live
 * path it calls PopulateEvapControl, which runs LoadDisplayOptions to set fields such as
 * IntellisetInstalled, c2Evap and isTest8Installed. GetDataGrid sends each row to UpdateData,
 * which turns text, combo and check box cells into element.Value strings, updates WriteOnCard and
 * UseForAllIntellisets, and sets lockout bits through WriteLockout67. The methods share
 * uiContext.ElementMapper, global Utilities flags and MessageAdapter.m_enum_MessageType, which
 * chooses many of the branches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Management;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using Renritia.Common.Resources;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.ControlLibrary;
using Renritia.DataAccess;
using Renritia.DataLink;
using Renritia.Driver;
using Renritia.UI.Utility;
using System.IO;
using System.Text;

namespace Renritia.UI
{
    /// <summary>
    /// Implements Microprocessor Setup screen.
    /// </summary>
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// Method to load Interdependency.
        /// </summary>
        private void LoadInterdependency()
        {
            // Each element that has an ElementMap is resolved to a value, and that value is then
            // loaded into every element its map names.
            MasterXMLReader mxmlReader = new MasterXMLReader();

            foreach (KeyValuePair<string, ISectionElement> element in uiContext.ElementMapper)
            {
                ISectionElement iSectionElement = element.Value;
                if (!string.IsNullOrEmpty(iSectionElement.ElementMap))
                {
                    // ElementMap is a comma-separated list of keys. Split does not trim, so a map
                    // of "A, B" yields the key " B", and each key must match an ElementMapper key
                    // exactly.
                    string[] mapperKey = iSectionElement.ElementMap.Split(',');
                    foreach (string key in mapperKey)
                    {
                        // The value is reset for each mapped key. If the element has enumerations
                        // but none of their keys matches its Value, an empty string is passed on.
                        string value = string.Empty;
                        if (iSectionElement.GetEnumerations() != null)
                        {
                            // The loop does not stop at the first match, so if two enumerations
                            // share a key, the last one wins.
                            foreach (ISectionElementEnumeration memberEnum in iSectionElement.GetEnumerations())
                            {
                                // The element's stored Value holds an enumeration key as text.
                                // Example: Value "2" with an enumeration {Key 2, Value "On"}
                                // resolves to "On".
                                if (memberEnum.Key.ToString() == iSectionElement.Value)
                                {
                                    value = memberEnum.Value;
                                }
                            }
                        }
                        else
                        {
                            value = iSectionElement.Value;
                        }
                        // The target is looked up by key on each call, so a key in ElementMap that
                        // ElementMapper does not contain fails here.
                        mxmlReader.LoadElementValue(iSectionElement, value, uiContext.ElementMapper[key]);

                    }
                }

            }
            AuditHandler.Trace("Exit: LoadDependencyParametersToCollection");
        }

        /// <summary>
        /// Method to load  Model details
        /// </summary>
        private void LoadModelDetails()
        {
            // Enable the combo box for location and type as they will not be populated with controller data
            cbLocations.Enabled = cbControllerType.Enabled = true;
            // The controls are re-enabled on every load. They are disabled again further down only
            // when a live controller is read.
            cbModelNumber.Enabled = cbModelFamily.Enabled = true;
            // All four lists are cleared before refilling, so loading the form again does not
            // duplicate items.
            cbModelNumber.Items.Clear();
            cbModelFamily.Items.Clear();
            cbLocations.Items.Clear();
            cbControllerType.Items.Clear();
            MasterXMLReader mxmlReader = new MasterXMLReader();
            // ctrlr stays null in demo mode and in setup modes other than the two live ones, which
            // sends the code down the manual-selection branches below.
            DataLink.Controller ctrlr = null;

            // If CAN device is connected, get the current controller. Reefer setup live (Live mode)
            // reads it too; ctrlr is set only here.
            if (!Utilities.glblnAppInDemoMode && (SetupModes == EnumSetupModes.DataMicroprocessorSetup || SetupModes == EnumSetupModes.Live))
            {
                // Reading the active controller can be cancelled from the wait window. Returning
                // here leaves the combo boxes cleared and enabled.
                ctrlr = DataLink.ControllerAdapter.ActiveController;
                if (Utilities.glblnIsWaitWindowCancelled)
                {
                    return;
                }
            }

            // All three model lookup dictionaries are rebuilt on each load, before the location
            // and controller-type lists are filled.
            ModelToLocationDictionary = ModelHelper.FillModelInfoWithLocation();
            ModelToControlTypeDictionary = ModelHelper.FillModelInfoWithControllerStrategy();
            ModelToFamilyNameDictionary = ModelHelper.FillModelWithModelFamilyInformation();

            List<string> obj = GetLocationInformation();
            cbLocations.Items.AddRange(obj.ToArray());
            List<string> cntlobj = GetControllerTypeInformation();
            cbControllerType.Items.AddRange(cntlobj.ToArray());

            // Over CAN the family list is fixed at two entries. Otherwise it comes from the master
            // XML "ModelFamily" list.
            if (Members.ConnectionType == ConnectionType.CAN)
            {
                // The family list is filled here, or the combo box is empty in configure unit after EDIT FILE on the Main menu.

                // Family names for CAN.
                cbModelFamily.Items.Add("Vector");
                cbModelFamily.Items.Add(MODELFAMILY_ULTIMA);
            }
            else
            {
                // The model family list keeps the master XML order. Later code uses ModelFamily
                // enum values and Utilities.gliCurrModelFamily directly as indexes into this combo
                // box, so the two orders must agree.
                foreach (string siteLocation in mxmlReader.GetComboBoxValues("ModelFamily"))
                {
                    // Do not display Standard Micro in Configure Unit wizard
                    if (siteLocation == "Standard Micro" && 
                        (SetupModes == EnumSetupModes.DataMicroprocessorSetupWitoutHeader || SetupModes == EnumSetupModes.DataMicroprocessorAlarmReset))
                    {
                        // "Standard Micro" is skipped only in the headerless and alarm-reset
                        // modes. In every other mode all master XML families are listed.
                        continue;
                    }
                    cbModelFamily.Items.Add(siteLocation);
                    
                }
            }

            // The cancel flag is cleared before the optional select-model dialog, so a cancel from
            // an earlier load does not carry over.
            Utilities.glblnIsSelectModelCancelled = false;

            //when user clicked EDIT FILE button from Main Menu -- FromEditFileBtnClick would be in true state, so we skip model popup menu through which we can hide header
            if (UIManager.FromEditFileBtnClick == false)
            {
                // For Standard Headerless, it will show select model window from Configure Unit Nav menu.
                if (SetupModes == EnumSetupModes.DataMicroprocessorSetupWitoutHeader ||
                    SetupModes == EnumSetupModes.DataMicroprocessorAlarmReset) 
                {
                    // The PC-Card model dialog is shown only when the current family index is
                    // Standard, the mode is headerless or alarm reset, and the form was not opened
                    // through Edit File.
                    if (Utilities.gliCurrModelFamily == (int)ModelFamily.Standard)
                    {
                        SelectModel_PCCard spcc = new SelectModel_PCCard();
                        spcc.ShowDialog();
                        // A cancel sets the global flag and stops before any controller data is
                        // applied. Accepting sets the message type to EvapConfigurations, which
                        // later makes PopulateEvapControl load the display options.
                        if (spcc.selectModeldialog == DialogResult.Cancel)
                        {
                            Utilities.glblnIsSelectModelCancelled = true;
                            return;
                        }
                        else
                        {
                            MessageAdapter.m_enum_MessageType = enum_MessageType.ConfigurationDetails_EvapConfigurations;
                        }
                    }
                }
            }
            if (ctrlr != null)
            {
                // modifiedModelNumber is set only for these two exact model strings. Any other
                // controller model leaves it unchanged.
                if (ctrlr.ActualModelNumber == "Standard 32" || ctrlr.ActualModelNumber == "Standard 16")
                {
                    modifiedModelNumber = ctrlr.ActualModelNumber;
                }
            }
            else
            {
                // With no controller, the location combo box is preselected from
                // Utilities.RegionData, which is used directly as an index.
                cbLocations.SelectedIndex = Utilities.RegionData;
            }

            //check for active controller is available
            isActiveControllerAvailable = false;
            // The connected-model state is reset on each load, so a model from an earlier
            // connection is not kept.
            Members.CurrConectedModelNo = string.Empty;
            // When connected via Demo mode - no need to read from controller.
            if (SetupModes == EnumSetupModes.DataMicroprocessorSetup && Renritia.Common.Utilities.glblnAppInDemoMode)
            {
                isActiveControllerAvailable = false;
                Utilities.glIsControllerAvailable = isActiveControllerAvailable;
                lvblnLoadingFirsttime = true;
                btnAdditionalInfo.Visible = false;
                cbModelFamily.SelectedIndex = Utilities.gliCurrModelFamily;
                return;
            }

            if (ctrlr != null)
            {
                // The controller file name is stored here because UpdateData later passes it to
                // RenritiaLockoutBitMappingsReader to get the lockout bit layouts.
                ControllerFileName = ctrlr.FileName;
                // A controller that reports "BLANKMODEL" is marked as not supported. The wait
                // window is stopped and the combo boxes stay enabled and unselected.
                if (ctrlr.ActualModelNumber == "BLANKMODEL")
                {
                    StopWaitWindow();
                    isNotSupported = true;
                    return;
                }

                // Strategy is checked before both controller queries, so a controller without a
                // strategy skips the pre-trip warning and the range-protect flag.
                if (ctrlr.Strategy != null && ctrlr.IsPreTripInitiated())
                {
                    MessageBox.Show(MessageResource.UnitIsInPreTrip, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (ctrlr.Strategy != null && ctrlr.IsRangeProtectAvailable())
                {
                    blnRangeProtectActive = true;
                }

                // Controller data is shown read only.
                cbModelFamily.Enabled = false;
                cbModelNumber.Enabled = false;
                cbLocations.Enabled = false;
                cbControllerType.Enabled = false;
                isActiveControllerAvailable = true;
                Utilities.glIsControllerAvailable = isActiveControllerAvailable;

                // The family is looked up with the raw controller name. Only modelName has each
                // "*" replaced by "N" (for example "AB*1" becomes "ABN1") before control type and
                // region are set.
                string modelFamily = mxmlReader.GetModelParent("ModelFamily", "UnitModelNo", ctrlr.Name);
                string modelName = ctrlr.Name.Replace("*", "N");
                // The evap display options are loaded only when the message type is one of the two
                // configuration types, and this happens before the connected model numbers below
                // are assigned.
                PopulateEvapControl();
                SetControlTypeAndRegionOnModel(modelName);
                Members.CurrConectedModelNo = ctrlr.ActualModelNumber;
                Members.CurrOnLineModelNo = ctrlr.Name;
                // For the Ultima family, the connected model number is replaced by its display
                // name from the master XML. CurrOnLineModelNo keeps the raw controller name.
                if (modelFamily == MODELFAMILY_ULTIMA)
                {
                    Members.CurrConectedModelNo = mxmlReader.GetDisplayModelName(ctrlr.ActualModelNumber, modelFamily);
                }

                // Only for the additional-info message type is the data link state read into the
                // global Utilities.glblnIsDataLink.
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.OnlineController_AdditionalInfo)
                {
                    Utilities.glblnIsDataLink = GetDataLinkInfo();
                }
            }
            else
            {
                // Manual path: no controller is shown, the Additional Info button is hidden, and
                // lvblnLoadingFirsttime is set as in demo mode.
                isActiveControllerAvailable = false;
                Utilities.glIsControllerAvailable = isActiveControllerAvailable;
                lvblnLoadingFirsttime = true;
                btnAdditionalInfo.Visible = false;

                // Stop when the wait window was cancelled.
                if (Renritia.Common.Utilities.glblnIsWaitWindowCancelled)
                {
                    return;
                }

                // After Edit File on the Main menu, SELECT Model is not selected by default.
                
                // After the Edit file button in the Main menu, the old settings are retained.
                if (UIManager.FromEditFileBtnClick && Utilities.gliCurrModelFamily == (int)ModelFamily.Standard)
                {
                    // After Edit File, a stored Standard family in headerless or alarm-reset mode
                    // is changed to UltraUltima in the global, so the index selection at the end
                    // of this method picks UltraUltima.
                    if (SetupModes == EnumSetupModes.DataMicroprocessorSetupWitoutHeader ||
                        SetupModes == EnumSetupModes.DataMicroprocessorAlarmReset)
                    {
                        Utilities.gliCurrModelFamily = (int)ModelFamily.UltraUltima;
                    }
                }

                if (!UIManager.FromEditFileBtnClick && Utilities.gliCurrModelFamily == (int)ModelFamily.Standard)
                {
                    // Without Edit File, the user is told about the default family and the combo
                    // box is set to UltraUltima. The global family index is left as Standard, and
                    // the method returns before the final selection.
                    if (SetupModes == EnumSetupModes.DataMicroprocessorSetupWitoutHeader ||
                        SetupModes == EnumSetupModes.DataMicroprocessorAlarmReset)
                    {
                        MessageBox.Show(MessageResource.DefaultFamilyDisplay, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Setting SelectedIndex here relies on the family combo box order matching
                        // the ModelFamily enum values.
                        cbModelFamily.SelectedIndex = (int)ModelFamily.UltraUltima;
                        // Model Number should be always reset.
                        return;
                    }
                }
                // The default is Ultra rather than StandardMicro.
                // If header model had been selected from select model PC-Card screen. upon clicking Edit File from Main.
                if (cbModelFamily != null && Utilities.gliCurrModelFamily < cbModelFamily.Items.Count)
                {
                    // The index is applied only when it is below the item count. For example, with
                    // the two CAN families, an index of 2 or more leaves the selection unchanged.
                    cbModelFamily.SelectedIndex = Utilities.gliCurrModelFamily;
                }
            }
        }

        /// <summary>
        /// Method to display Options in advanced button
        /// </summary>
        private void PopulateEvapControl()
        {
            // Do not disable the Evap option in EasTrak Less configure unit to avoid customer setup variation
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.ConfigurationDetails_EvapConfigurations ||
                MessageAdapter.m_enum_MessageType == enum_MessageType.ConfigurationDetails_WithoutEvapConfigurations)
            {
                // Display options and the evap tooltip are set only for the two configuration
                // message types. Any other type leaves the evap fields as they were.
                LoadDisplayOptions();
                SetToolTipForEvap();
            }
        }

        /// <summary>
        /// Reads the Configuration section of the active controller and copies selected element
        /// values into form fields. An element with an empty value aborts the loop with a
        /// FormatException that reaches the caller. A NullReferenceException goes to
        /// HandleComErrorException, and any other exception goes to HandleException. Fields set
        /// before an abort keep their new values.
        /// </summary>
        private void LoadDisplayOptions()
        {
            try
            {
                //Handling 67 byte messages
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.OnlineController_AdditionalInfo)
                {
                    // The additional-info message type reads no configuration section here, and
                    // the Additional Info button stays as it was.
                    return;
                }
                // The Additional Info button is made visible before the section is read, so it
                // stays visible even if the read fails.
                btnAdditionalInfo.Visible = true;
                ISection section = null;
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.ConfigurationDetails_EvapConfigurations)
                {
                    // The with-evap type always reads the section the same way. The without-evap
                    // type adds the AlarmReset command only when the connection is not CAN.
                    section = ControllerAdapter.ActiveController.GetInfo(SectionName.Configuration, true);               
                }
                else if (MessageAdapter.m_enum_MessageType == enum_MessageType.ConfigurationDetails_WithoutEvapConfigurations) 
                {
                    if (Members.ConnectionType == ConnectionType.CAN)
                    {
                        section = ControllerAdapter.ActiveController.GetInfo(SectionName.Configuration, true);
                    }
                    else
                    {
                        section = ControllerAdapter.ActiveController.GetInfo(SectionName.Configuration, true, Members.ZenithCommand.AlarmReset); 
                    }
                }

                MasterXMLReader mxmlReader = new MasterXMLReader();

                // When no section is returned, no field is changed and no exception is raised.
                if (section != null)
                {
                    foreach (ISectionElement element in section.GetSectionElements())
                    {
                        // Every element in the section must have a value. One empty value ends the
                        // whole read, including for elements that would come after it.
                        if (string.IsNullOrEmpty(element.Value))
                        {
                            throw new FormatException();
                        }

                        string elementName = element.Name;
                        switch (elementName)
                        {
                            case "IntellisetInstalled":
                                // The Intelliset fields are set only when NGTModels exists and
                                // does not contain selectedModelNumber. When NGTModels is null,
                                // they are not touched.
                                if (Members.NGTModels != null && !Members.NGTModels.Contains(selectedModelNumber ))
                                {
                                    if (element.Value != null)
                                    {
                                        // The parsed value is used as an array position into
                                        // Enumeration, not matched against Key. Value "1" reads
                                        // Enumeration[1]; a position past the end throws and is
                                        // handled by HandleException.
                                        if (element.Enumeration[int.Parse(element.Value)].Value != null)
                                        {
                                            IntellisetInstalled = element.Enumeration[int.Parse(element.Value)].Value.ToString();

                                            // This flag is separately used for Alarm Lockouts.
                                            if (int.Parse(element.Value) == 1)
                                            {
                                                IsIntellisetInstalled = true;
                                            }
                                            else
                                            {
                                                IsIntellisetInstalled = false;
                                            }
                                        }
                                    }
                                }
                                break;

                            case "DataTrackInstalled":
                                if (element.Value != null)
                                {
                                    if (element.Enumeration[int.Parse(element.Value)].Value != null)
                                    {
                                        // This uses the same lookup by array position as the
                                        // Intelliset case. DataTrackInstalled keeps its old value
                                        // if that enumeration entry has a null Value.
                                        DataTrackInstalled = element.Enumeration[int.Parse(element.Value)].Value.ToString();
                                    }
                                }
                                break;


                            case "C2Evap":
                                if (element.Value != null)
                                {
                                    // The element value is matched against the keys of the C2Evap
                                    // child list of the current connected model in the master XML.
                                    // The first match sets c2Evap; no match leaves it unchanged.
                                    foreach (ComboboxItem data in mxmlReader.GetChild("UnitModelNo", "C2Evap", Members.CurrConectedModelNo).Values)
                                    {
                                        if (element.Value == data.Key.ToString())
                                        {
                                            c2Evap = data.Value;
                                            break;
                                        }
                                    }
                                }
                                break;

                            case "C3Evap":
                                if (element.Value != null)
                                {
                                    // This lookup works like the C2Evap case, with the C3Evap
                                    // child list and the c3Evap field.
                                    foreach (ComboboxItem data in mxmlReader.GetChild("UnitModelNo", "C3Evap", Members.CurrConectedModelNo).Values)
                                    {
                                        if (element.Value == data.Key.ToString())
                                        {
                                            c3Evap = data.Value;
                                            break;
                                        }
                                    }
                                }
                                break;
                            case "Test8":
                                // Only the exact string "1" counts as installed. Any other value
                                // sets isTest8Installed to false.
                                if (element.Value == "1")
                                {
                                    isTest8Installed = true;
                                }
                                else isTest8Installed = false;
                                break;
                        }
                    }
                }
            }
            catch (NullReferenceException nullRefEx)
            {
                HandleComErrorException();
            }

            catch (FormatException fEx)
            {
                // The caught exception is replaced by a new FormatException, which is passed to
                // the caller of LoadDisplayOptions.
                throw new FormatException();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Method to set Model Details
        /// </summary>
        /// <param name="modelNumber"></param>
        private void SetModelDetails(string modelNumber)
        {
            // A null model number changes nothing. Otherwise the family is selected before the
            // model number, both by list lookup.
            if (modelNumber != null)
            {
                MasterXMLReader mxmlReader = new MasterXMLReader();
                string modelFamily = mxmlReader.GetModelParent("ModelFamily", "UnitModelNo", modelNumber);
                // IndexOf returns -1 for a name that is not in the list, and setting SelectedIndex
                // to -1 clears the selection instead of throwing.
                cbModelFamily.SelectedIndex = cbModelFamily.Items.IndexOf(modelFamily);
                cbModelNumber.SelectedIndex = cbModelNumber.Items.IndexOf(modelNumber);
            }
        }
   
        /// <summary>
        /// Gets the values from datagrid form xml element.
        /// </summary>
        /// <param name="dataGridView"></param>
        private void GetDataGrid(DataGridView dataGridView)
        {
            AuditHandler.Trace("Enter: GetDataGrid");
            // Every row goes to UpdateData, hidden rows included, in grid order. This order
            // matters for state that UpdateData keeps in form fields across rows, such as the
            // maintenance hour meter configuration values.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                UpdateData(row);
            }
            AuditHandler.Trace("Exit: GetDataGrid");
        }

        /// <summary>
        /// Update the datagrid data into xml element.
        /// </summary>
        private void UpdateData(DataGridViewRow row)
        {
            // Column names are built from the grid's own name plus a shared suffix, so each grid
            // must name its columns that way. For example, dgvSensors plus columnValue gives the
            // value column.
            DataGridView dataGridView = row.DataGridView;
            string useForAllIntellisetsColumnName = dataGridView.Name + columnUseForAllIntellisets;
            string valueColumnName = dataGridView.Name + columnValue;
            string includeOnCardColumnName = dataGridView.Name + columnIncludeOnCard;
            string locked = dataGridView.Name + columnLocked;
            string StdIntellesetFreshTemp = "";
            bool blnChecklocked = false;
            bool blnCheckincludeOnCard = false;
            MasterXMLReader mxmlReader = new MasterXMLReader();

            // Lockout handling is enabled only for grids that have a locked column.
            // Include-on-card handling also requires a loaded Standard Intelliset.
            if (dataGridView.Columns.Contains(locked))
                blnChecklocked = true;
            if (dataGridView.Columns.Contains(includeOnCardColumnName) && IsStdIntellisetLoaded())
                blnCheckincludeOnCard = true;

            // A row is processed only when its value cell's Tag is a ControlTag whose Name is a
            // key in ElementMapper. Every other row is skipped silently.
            ControlTag cTag = row.Cells[valueColumnName].Tag as ControlTag;
            if (cTag != null && uiContext.ElementMapper.ContainsKey(cTag.Name))
            {
                ISectionElement element = uiContext.ElementMapper[cTag.Name];
                // For SSParameters under a Standard Intelliset, the UseForAllIntellisets text sets
                // isstdIntellesetSSParamCheckforAllInt: "false" sets it to true, and "true" or
                // anything else sets it to false. The value is captured, or cleared in the last
                // case, only while isSSParamValueChanged is false.
                if (IsStdIntellisetLoaded() && element != null && element.Name == "SSParameters")
                {
                    if (element.UseForAllIntellisets == "false")
                    {
                        isstdIntellesetSSParamCheckforAllInt = true;
                        if (isSSParamValueChanged == false)
                        {
                            stdIntellesetSSParamValue = element.Value.ToString();
                        }
                    }

                    else if (element.UseForAllIntellisets == "true")
                    {
                        if (isSSParamValueChanged == false)
                        {
                            stdIntellesetSSParamValue = element.Value.ToString();
                        }
                        isstdIntellesetSSParamCheckforAllInt = false;
                    }

                    else
                    {
                        if (isSSParamValueChanged == false)
                        {
                            stdIntellesetSSParamValue = "";
                        }
                        isstdIntellesetSSParamCheckforAllInt = false;
                    }
                }

                if (element != null && row.Tag.ToString() == "True") //User Selectable Settings
                {
                    // set the value to MasterXml
                    if (row.Cells[valueColumnName] is DataGridViewTextBoxCell)
                    {
                        if (row.Cells[valueColumnName].Value != null)
                        {
                            // EditedFormattedValue is used, so an edit still pending in the cell
                            // is saved. The value cell must be non-null for this branch to run.
                            String parameterValue = row.Cells[valueColumnName].EditedFormattedValue.ToString();
                            if (element.Type == DataTypes.Decimal.ToString() ||
                               element.Type == DataTypes.HighPrecisionDecimal.ToString() ||
                               element.Type == DataTypes.Double.ToString() ||
                               element.Type == DataTypes.Float.ToString())
                            {
                                parameterValue = String.Format(Utilities.culture, "{0:0.00}", parameterValue);
                            }

                            if (element.Unit != null)
                            {
                                // The displayed unit suffix is removed. Example: "5.0 °C" with
                                // Unit "°C" becomes "5.0".
                                parameterValue = parameterValue.Replace(" " + element.Unit, "");
                            }

                            // The fresh temperature text is kept as it is after the unit is
                            // stripped and before any conversion, for the 70 °F check near the end
                            // of the method.
                            if (element.Name == "ProductShieldFreshTemp")
                                StdIntellesetFreshTemp = parameterValue;

                            // For non-volatile memory decimals in a custom cell that is checked,
                            // the cell's raw Value replaces the formatted text.
                            if (element.Type == DataTypes.NonVolatileMemoryDecimal.ToString() && row.Cells[valueColumnName] is CustomDataGridViewTextBoxCell)
                            {
                                CustomDataGridViewTextBoxCell cell = row.Cells[valueColumnName] as CustomDataGridViewTextBoxCell;
                                if (cell.Checked)
                                {
                                    parameterValue = cell.Value.ToString();
                                }
                            }

                            // For temperature and integer elements in a custom cell, a checked
                            // cell saves the raw value. Otherwise, when the display unit is
                            // Fahrenheit, the text is converted to Celsius. Example: 41 becomes
                            // (41 - 32) / 1.8 = 5. Plain text box cells are never converted.
                            if (element.Type == DataTypes.Temperature.ToString() || element.Type == DataTypes.Integer.ToString())
                            {
                                if (row.Cells[valueColumnName] is CustomDataGridViewTextBoxCell)
                                {
                                    CustomDataGridViewTextBoxCell cell = row.Cells[valueColumnName] as CustomDataGridViewTextBoxCell;
                                    if (cell.Checked)
                                    {
                                        parameterValue = cell.Value.ToString();
                                    }
                                    else if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                                    {
                                        // Convert to Celsius
                                        float actualValue = float.Parse(parameterValue, Utilities.culture);
                                        actualValue = (float)((actualValue - 32) / 1.8);
                                        parameterValue = actualValue.ToString(Utilities.culture);
                                    }
                                }
                            }
                            element.Value = parameterValue;
                        }
                    }
                    else if (row.Cells[valueColumnName] is DataGridViewComboBoxCell)
                    {
                        DataGridViewComboBoxCell comboBoxCell = row.Cells[valueColumnName] as DataGridViewComboBoxCell;
                        // The key defaults to 0. If no enumeration Value equals the selected text,
                        // the element is saved as "0". Example: "On" with enumerations {0 "Off", 1
                        // "On"} saves "1".
                        int key = 0;
                        foreach (ISectionElementEnumeration memberEnumeration in element.Enumeration)
                        {
                            if (comboBoxCell.Value != null && memberEnumeration.Value == comboBoxCell.Value.ToString())
                            {
                                key = memberEnumeration.Key;
                                break;
                            }
                        }
                        if (comboBoxCell.Value != null)
                        {
                            element.Value = key.ToString();
                        }

                        // WriteOnCard is copied only when ElementMap contains "ResetInterval" and
                        // the whole ElementMap string, not split, is itself a key in
                        // ElementMapper.
                        if (element.ElementMap != null)
                        {
                            if (element.ElementMap.Contains("ResetInterval"))
                            {
                                if (uiContext.ElementMapper.ContainsKey(element.ElementMap))
                                {
                                    ISectionElement mapperElement = uiContext.ElementMapper[element.ElementMap];
                                    element.WriteOnCard = mapperElement.WriteOnCard;
                                }
                            }
                        }
                    }
                    else if (row.Cells[valueColumnName] is DataGridViewCheckBoxCell)
                    {
                        // A check box is saved as "1" when checked and "0" when cleared. A null
                        // cell value leaves the element unchanged.
                        DataGridViewCheckBoxCell checkBoxCell = row.Cells[valueColumnName] as DataGridViewCheckBoxCell;
                        if (checkBoxCell.Value != null)
                        {
                            if ((bool)checkBoxCell.Value)
                            {
                                element.Value = Convert.ToInt16(true).ToString();
                            }
                            else
                            {
                                element.Value = Convert.ToInt16(false).ToString();
                            }
                        }
                    }

                    //Std As Int Support
                    if (blnCheckincludeOnCard)
                    {
                        // The else-if condition below is the exact complement of the if condition,
                        // so WriteOnCard is always set once this cell is a check box, with a null
                        // value counting as false.
                        if (row.Cells[includeOnCardColumnName] is DataGridViewCheckBoxCell)
                        {
                            DataGridViewCheckBoxCell checkBoxCellIncludeOnCard = row.Cells[includeOnCardColumnName] as DataGridViewCheckBoxCell;

                            if (checkBoxCellIncludeOnCard.Value != null && Convert.ToBoolean(checkBoxCellIncludeOnCard.Value.ToString()))
                            {
                                element.WriteOnCard = true;
                            }
                            else if (checkBoxCellIncludeOnCard.Value == null || !Convert.ToBoolean(checkBoxCellIncludeOnCard.Value.ToString()))
                            {
                                element.WriteOnCard = false;
                            }
                        }
                    }

                    // The name indexer of the cell collection needs this column to exist, so every
                    // grid passed here must have a UseForAllIntellisets column. The flag is stored
                    // as lowercase "true" or "false".
                    if (row.Cells[useForAllIntellisetsColumnName] is DataGridViewCheckBoxCell)
                    {
                        DataGridViewCheckBoxCell checkBoxCellUseForAllIntelliset = row.Cells[useForAllIntellisetsColumnName] as DataGridViewCheckBoxCell;
                        if (checkBoxCellUseForAllIntelliset.Value != null && Convert.ToBoolean(checkBoxCellUseForAllIntelliset.Value.ToString()))
                        {
                            element.UseForAllIntellisets = Convert.ToString(checkBoxCellUseForAllIntelliset.Value.ToString()).ToLower(Utilities.culture);
                        }
                        else if (checkBoxCellUseForAllIntelliset.Value == null || !Convert.ToBoolean(checkBoxCellUseForAllIntelliset.Value.ToString()))
                        {
                            element.UseForAllIntellisets = Convert.ToString(bool.FalseString).ToLower(Utilities.culture);
                        }
                    }

                    if (blnChecklocked)
                    {
                        // The master XML gives the dependency element that the locked check box
                        // controls. An empty name skips all the lockout writes below.
                        string dependencyName = mxmlReader.GetLockoutDependency(element.Name);

                        // Lockout bits are written only for a live controller in
                        // DataMicroprocessorSetup mode, and not for the without-evap or
                        // additional-info message types.
                        if (SetupModes == EnumSetupModes.DataMicroprocessorSetup && isActiveControllerAvailable && MessageAdapter.m_enum_MessageType != enum_MessageType.ConfigurationDetails_WithoutEvapConfigurations &&
                            MessageAdapter.m_enum_MessageType != enum_MessageType.OnlineController_AdditionalInfo)
                        {


                            // The bit layout is chosen per controller file, using the
                            // ControllerFileName stored in LoadModelDetails. Each parameter name
                            // that matches the dependency writes its bit at the paired offset in
                            // the Lockout6 element.
                            RenritiaLockoutBitFormat lockoutDependencyArray235 = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat("235", ControllerFileName);

                            for (int index1 = 0; index1 < lockoutDependencyArray235.ParameterNames.Length; index1++)
                            {

                                if (lockoutDependencyArray235.ParameterNames[index1] == dependencyName)
                                {
                                    if (uiContext.ElementMapper.ContainsKey("Lockout6"))
                                    {
                                        ISectionElement Lockout67section6 = uiContext.ElementMapper["Lockout6"];

                                        if (!string.IsNullOrEmpty(dependencyName))
                                        {
                                            DataGridViewCheckBoxCell checkBoxCell = row.Cells[locked] as DataGridViewCheckBoxCell;

                                            ISectionElement iSectionElement = uiContext.ElementMapper[dependencyName];

                                            // An empty formatted value leaves the bit untouched.
                                            // Otherwise the check state sets the bit to 1 or
                                            // clears it to 0.
                                            if (checkBoxCell.EditedFormattedValue.ToString() != String.Empty)
                                            {
                                                if (Convert.ToBoolean(checkBoxCell.EditedFormattedValue.ToString()))
                                                { WriteLockout67(Lockout67section6, 1, lockoutDependencyArray235.BitOffsets[index1], 1); } //Here 6 -> byte and index -> bit_start of the dependancy of active alarm
                                                else
                                                { WriteLockout67(Lockout67section6, 0, lockoutDependencyArray235.BitOffsets[index1], 1); }
                                            }
                                        }
                                    }

                                }
                            }
                            // This layout is handled like the one above but writes into Lockout7.
                            // It is used only when the layout and its parameter names are
                            // non-null.
                            RenritiaLockoutBitFormat lockoutDependencyArray282 = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat("282", ControllerFileName);

                            //this condition condition is added because in 2.5.1.4, a [96] which is dependant on alarm [21] need to be included in lockoutDependencyArray282.
                            if (lockoutDependencyArray282 != null && lockoutDependencyArray282.ParameterNames != null)
                            {
                                for (int index2 = 0; index2 < lockoutDependencyArray282.ParameterNames.Length; index2++)
                                {
                                    if (lockoutDependencyArray282.ParameterNames[index2] == dependencyName)
                                    {
                                        if (uiContext.ElementMapper.ContainsKey("Lockout7"))
                                        {
                                            ISectionElement Lockout67section7 = uiContext.ElementMapper["Lockout7"];

                                            if (Lockout67section7 != null)
                                            {
                                                if (!string.IsNullOrEmpty(dependencyName))
                                                {
                                                    DataGridViewCheckBoxCell checkBoxCell = row.Cells[locked] as DataGridViewCheckBoxCell;

                                                    ISectionElement iSectionElement = uiContext.ElementMapper[dependencyName];

                                                    if (checkBoxCell.EditedFormattedValue.ToString() != String.Empty)
                                                    {
                                                        if (Convert.ToBoolean(checkBoxCell.EditedFormattedValue.ToString()))
                                                        { WriteLockout67(Lockout67section7, 1, lockoutDependencyArray282.BitOffsets[index2], 1); } //Here 7 -> byte and index -> bit_start of the dependancy of active alarm
                                                        else
                                                        { WriteLockout67(Lockout67section7, 0, lockoutDependencyArray282.BitOffsets[index2], 1); }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }


                        // This runs whether or not a controller is connected. The dependency
                        // element must be in ElementMapper, and it is marked for all Intellisets
                        // even when the check box gives no value.
                        if (!string.IsNullOrEmpty(dependencyName))
                        {
                            DataGridViewCheckBoxCell checkBoxCell = row.Cells[locked] as DataGridViewCheckBoxCell;
                            ISectionElement iSectionElement = uiContext.ElementMapper[dependencyName];

                            // Here, unlike the live bit writes above, a missing check box cell is
                            // allowed and leaves the dependency value unchanged.
                            if (checkBoxCell != null && checkBoxCell.EditedFormattedValue.ToString() != String.Empty)
                            {
                                if (Convert.ToBoolean(checkBoxCell.EditedFormattedValue.ToString()))
                                {
                                    iSectionElement.Value = "1";
                                }
                                else
                                {
                                    iSectionElement.Value = "0";
                                }
                            }
                            iSectionElement.UseForAllIntellisets = bool.TrueString.ToLower(Utilities.culture);
                        }
                    }

                    #region Params Lockout

                    // Blanking parameters while user click reset button in Configuration screen
                    if (IsStdIntellisetLoaded() && element.Name == "ParametersLockout" && element.UseForAllIntellisets == "false")                   
                    {
                        // blnIsParametersLockoutEnabled follows only a ParametersLockout element
                        // that is not used for all Intellisets under a Standard Intelliset.
                        if (element.Value == "1")
                        {
                            blnIsParametersLockoutEnabled = true;
                        }
                        else
                        {
                            blnIsParametersLockoutEnabled = false;
                        }
                    }

                    #endregion
                    //macro string got be stored as per the language translations ENGLISH or SPANISH,
                    //                      reason being macro codes won't have different language versions and the SQL table of macros will accept only ENGLISH version as its primary keys.
                    if (dataGridView.Name == "dgvCustomMessages" && MessageAdapter.m_enum_MessageType != enum_MessageType.ConfigurationDetails_WithoutEvapConfigurations)// Convert the message only when save from UI. If it is 2.5.1.0 SSntMMR#1 don't convert - Zenith Messge
                    {
                        // Null values are turned into empty strings first, so the Trim comparison
                        // below cannot fail.
                        if (string.IsNullOrEmpty(element.Value))
                        {
                            element.Value = String.Empty;
                        }
                        if (string.IsNullOrEmpty(element.DefaultValue))
                        {
                            element.DefaultValue = String.Empty;
                        }

                        // A message equal to its default, ignoring surrounding spaces, is saved as
                        // empty when setupMode is DataMicroprocessorSetup, and as DefMessage
                        // otherwise.
                        if (element.Value.Trim() == element.DefaultValue.Trim())
                        {
                            if (setupMode == EnumSetupModes.DataMicroprocessorSetup)
                            {
                                element.Value = string.Empty;
                            }

                            else
                            {
                                element.Value = DefMessage;
                            }
                        }
                    }

                    // Thermistor Options
                    ISectionElementFunctionHandler[] functionHandlers = element.GetFunctionHandlers();
                    // Save handlers read the element and row from the shared uiContext, so both
                    // are set just before OnSave runs and are overwritten by each row that has
                    // handlers.
                    if (functionHandlers != null && functionHandlers.Length != 0)
                    {
                        uiContext.Element = element;
                        uiContext.Control = row;
                        Utilities.ExecuteFunction(EnumFunction.OnSave, uiContext);
                    }

                    // A fresh temperature entered as exactly "70" in °F is stored as "21.2",
                    // replacing whatever the earlier steps saved. The Fahrenheit conversion alone
                    // would give (70 - 32) / 1.8 = 21.111…
                    if (element.Name == "ProductShieldFreshTemp" && StdIntellesetFreshTemp == "70" && element.Unit == "°F")
                    {
                        //when ui reading the 70 deg for ProductShieldFreshTemp, then convert back to 70 by element.Value = "21.2"; 21.2 to FE i.e. 70's hexa decimal value
                        element.Value = "21.2";
                    }

                    // The configuration values are kept in form fields across rows. A meter is
                    // forced to "0" only if its configuration row was processed earlier and was 0.
                    // Convert.ToInt32 turns null into 0 and throws on non-numeric text.
                    if (isActiveControllerAvailable == true && MessageAdapter.m_enum_MessageType == enum_MessageType.OnlineController_AdditionalInfo)
                    {
                        if (element.Name == "MaintenanceHourMeter1Configuration") { maintenanceHourMeter1ConfigurationValue = Convert.ToInt32(element.Value); }
                        if (element.Name == "MaintenanceHourMeter2Configuration") { maintenanceHourMeter2ConfigurationValue = Convert.ToInt32(element.Value); }
                        if (element.Name == "MaintenanceHourMeter1" && maintenanceHourMeter1ConfigurationValue == 0) { element.Value = "0"; }
                        if (element.Name == "MaintenanceHourMeter2" && maintenanceHourMeter2ConfigurationValue == 0) { element.Value = "0"; }
                    }

                }
                else if (element != null && row.ReadOnly == false && row.Tag.ToString() == "False" && dataGridView.Name == dgvSensors.Name)
                {//Factory Defined Settings
                    //20070211 - Send Enr field in evap settings are not working in TM. Below code forces RM to be selected if TM is selected.

                    //The below code is applicable only for TM / DLT / CI controllers only if the Enr values are changed in datagridview and 
                    // default values are not set. 
                    if (row.Cells[valueColumnName] is DataGridViewComboBoxCell)
                    {
                        DataGridViewComboBoxCell comboBoxCell = row.Cells[valueColumnName] as DataGridViewComboBoxCell;

                        ISectionElementEnumeration[] enumeration = element.Enumeration;
                        // The selected text is ignored, and the element is always reset to the key
                        // of its first enumeration entry.
                        element.Value = enumeration[0].Key.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Writes Lockout bit2 and bit 7
        /// </summary>
        /// <param name="element">ISectionElement</param>
        /// <param name="value">VALUE OF BIT 2 OR BIT 7</param>
        /// <param name="bitOffset">BIT_OFFSET IS THE BIT POSITION FROM START INDEX I.E, FOR BIT2 IT WILL BE 1 AND FOR BIT7 IT WILL BE 6</param>
        /// <param name="bitLength">BITLENGTH</param>
        private void WriteLockout67(ISectionElement element, int value, int bitOffset, int bitLength)
        {
            // Parses the element value as one byte (0–255) and sets or clears one bit, then stores
            // the byte back as decimal text. BitArray index 0 is the least significant bit, so 7 -
            // bitOffset counts from the most significant bit. Example: "0" with value 1 and offset
            // 1 sets index 6 and gives "64"; "64" with value 0 and offset 1 gives "0". An empty
            // value is left as it is, and an offset above 7 gives a negative index and throws.
            byte[] bit2 = new byte[1];
            int[] bit3 = new int[1];
            if (!string.IsNullOrEmpty(element.Value))
            {
                bit2[0] = byte.Parse(element.Value);
                BitArray bitvalue = new BitArray(bit2);

                if (value == 1)
                {
                    bitvalue[7 - bitOffset] = Convert.ToBoolean(bool.TrueString);
                }
                else
                {
                    bitvalue[7 - bitOffset] = Convert.ToBoolean(bool.FalseString);
                }

                // The eight bits are copied into the low bits of an int, which then holds the same
                // 0–255 number for the string.
                bitvalue.CopyTo(bit3, 0);
                element.Value = Convert.ToString(bit3[0]);
            }
        }
        /// <summary>
        /// Counts visible rows whose value is not the localized "Off" text. The count is kept in
        /// Offcount, and the method returns false after a message when it exceeds 8. Example: nine
        /// rows set to values other than Off fail, and eight pass. Hidden rows are never counted.
        /// </summary>
        private bool ValidateDataGridForSummit(DataGridView dataGridView)
        {
            string valueColumnName = dataGridView.Name + columnValue;
            bool flag = false;
            int Offcount = 0;
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                DataGridViewCell valueCell = dataGridView.Rows[i].Cells[valueColumnName];
                if ((dataGridView.Rows[i].Visible))
                {
                    // The comparison uses the "Off" resource for the current UI culture, so the
                    // cell text must match the displayed language exactly.
                    if (!valueCell.Value.ToString().Equals(ElementResource.ResourceManager.GetString("Off", System.Threading.Thread.CurrentThread.CurrentUICulture)))
                    {
                        Offcount = Offcount + 1;
                    }
                }
            }
            if (Offcount > 8)
            {
                MessageBox.Show(MessageResource.ValidateSensorsConfigForSummit, "Data Recorder", MessageBoxButtons.OK, MessageBoxIcon.Information);
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }
    }
}
