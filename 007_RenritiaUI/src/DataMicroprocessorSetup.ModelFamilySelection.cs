/*
 * Drives the setup form's cascading selection lists and a few tab and tool actions. A location
 * change rebuilds the controller type list, a controller type change rebuilds the model family
 * list, and a model family change rebuilds the model number list, filtered by region, control
 * type, setup mode and the NGT and engineering model tables. It then preselects a model from the
 * active controller or the pending modifiedModelNumber. Assigning SelectedIndex on a WinForms
 * ComboBox raises SelectedIndexChanged, so each assignment can re-enter whichever handlers are
 * attached; selectionHandle, selectedModelFamily, modifiedModelNumber and lvblnLoadingFirsttime
 * carry state between those calls. Other handlers open the Intelliset tool window, load a chosen
 * intelliset into the grid, switch configuration options and choose which sensor rows to show.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Drawing;
using System.Data;
using Microsoft.VisualBasic;
using ActiproSoftware.UIStudio.Dock;
using Renritia.DataLink;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.ControlLibrary;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Data.OleDb;
using Region = Renritia.Common.Enumerations.Region;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// Occurs when [on model family combo box selected index changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnModelFamilyComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // When the form was opened from the edit-file button, family changes are ignored
            // except during the first load; lvblnLoadingFirsttime is cleared once the first-load
            // branch below has picked a model, so after that this guard applies.
            if (UIManager.FromEditFileBtnClick && !lvblnLoadingFirsttime)
            {
                return;
            }
            // An index of -1 means nothing is selected, for example after
            // OnControlTypeChangedUpdated resets the selection. There is then no family to read,
            // so the handler leaves every shared field as it is.
            if (this.cbModelFamily.SelectedIndex == -1)
            {
                return;
            }
            try
            {
                string lvstrActiveModelNumber = string.Empty;

                // selectionHandle guards against re-entry. It is cleared before this block changes
                // cbModelNumber or restores the family, and set back to true at the end. A nested
                // SelectedIndexChanged raised in between therefore skips the rebuild and only
                // records the index.
                if (selectionHandle)
                {
                    if (!Utilities.glIsConvertingModel)
                    {
                        IsSaveDataGrid(false);
                    }
                    // hasErrors is read right after the grid save. When it is set, the previous
                    // family index is restored and the model list is left untouched, so the user
                    // stays on the data that failed.
                    if (hasErrors)
                    {
                        this.selectionHandle = false;
                        // Restoring the index raises this handler again. Because selectionHandle
                        // is false, the nested call skips the rebuild, sets selectionHandle back
                        // to true and stores the restored index as selectedModelFamily.
                        this.cbModelFamily.SelectedIndex = selectedModelFamily;
                        this.cbModelFamily.Focus();
                        return;
                    }
                    this.cbModelNumber.Items.Clear();
                    this.cbModelNumber.Text = String.Empty;
                    this.selectionHandle = false;

                    // The chosen family's name is the lookup key. Its DisplayValues are the
                    // candidate model numbers that the filters below accept or reject one by one.
                    MasterXMLReader _objReader = new MasterXMLReader();
                    ChildData modelFamilyInformation = _objReader.GetChild("ModelFamily", "UnitModelNo", cbModelFamily.Items[this.cbModelFamily.SelectedIndex].ToString());
                    string tempControlType = string.Empty;
                    // The combo's control type names are translated into the labels that
                    // ModelToControlTypeDictionary values are compared against: APX becomes
                    // CONST_ZENITH, ADVANCE stays ADVANCE and SUMMIT becomes STANDARD. Any other
                    // value leaves the label empty.
                    if (this.selectedControlType == ControlType.APX.ToString())
                    {
                        tempControlType = CONST_ZENITH;
                    }
                    else if (this.selectedControlType == ControlType.ADVANCE.ToString())
                    {
                        tempControlType = "ADVANCE";
                    }
                    else if (this.selectedControlType == ControlType.SUMMIT.ToString())
                    {
                        tempControlType = "STANDARD";
                    }
                    string tempLocation = string.Empty;
                    // Only an exact NAO or EMEA match keeps a single region. Any other location
                    // text, including an empty one, falls to the combined label.
                    if (this.selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString())
                    {
                        tempLocation = Renritia.Common.Enumerations.Region.NAO.ToString();
                    }
                    else if (this.selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString())
                    {
                        tempLocation = Renritia.Common.Enumerations.Region.EMEA.ToString();
                    }
                    else
                    {
                        tempLocation = "NAO&EMEA"; // When user chooses EMEA/NAO option, the model dropdown shows all models for both NAO and EMEA.
                    }

                    foreach (ComboboxItem items in modelFamilyInformation.DisplayValues)
                    {
                        // These three values are never offered in the model list, whatever the
                        // family, mode or region.
                        if (items.Value == "BLANKMODEL" || items.Value == "NDK537L6LF*2" || items.Value == "NDK537L6LF*3")
                        {
                            continue;
                        }
                        try
                        {
                            // The location lookups replace '*' with 'N' in the key, so a value
                            // such as "AB*1" is looked up as "ABN1". NGT models are filtered by
                            // region here only in DataCard or demo mode. A model mapped to
                            // NAO&EMEA passes in any region.
                            if (Members.NGTModels != null && Members.NGTModels.Contains(items.Value))
                            {
                                if (SetupModes == EnumSetupModes.DataCard || Utilities.glblnAppInDemoMode)
                                {
                                    // If the key is missing, the indexer throws
                                    // KeyNotFoundException. The catch below only logs it and does
                                    // not skip the model, so the model still goes on to control
                                    // type filtering and can be added.
                                    string NGTModelLocation = ModelToLocationDictionary[items.Value.Replace("*", "N")];
                                    if (NGTModelLocation != "NAO&EMEA" && tempLocation != NGTModelLocation)
                                        continue;
                                }
                            }
                            // In STANDARD, the two Configs values are added directly here. Every
                            // value, including these two, still goes through the later steps, and
                            // their Contains checks keep duplicates out of the list.
                            if (tempControlType == "STANDARD")
                            {
                                if (items.Value == "16 Configs" || items.Value == "32 Configs")
                                {
                                    cbModelNumber.Items.Add(items.Value);
                                }
                            }
                            else
                            {
                                // A model with a region entry is skipped unless that entry is
                                // NAO&EMEA or equals the current region. For example, an entry of
                                // "NAO" with tempLocation "EMEA" skips the model. Models with no
                                // entry pass.
                                if ((ModelToLocationDictionary.ContainsKey(items.Value.Replace("*", "N")))
                                    && (ModelToLocationDictionary[items.Value.Replace("*", "N")] != "NAO&EMEA")
                                    && (ModelToLocationDictionary[items.Value.Replace("*", "N")] != tempLocation))
                                    continue;

                            }
                        }
                        catch (Exception innerException)
                        {
                            AuditHandler.LogError("Exception occured at Filtering Model based on Location" + innerException.ToString());
                        }
                        try
                        {
                            // A model with a control type entry is skipped when that entry differs
                            // from the translated label, for example "ADVANCE" against
                            // CONST_ZENITH. Models with no entry pass this filter.
                            if (tempControlType != "SUMMIT")
                            {
                                if (ModelToControlTypeDictionary.ContainsKey(items.Value.Replace("*", "N")))
                                {
                                    if (ModelToControlTypeDictionary[items.Value.Replace("*", "N")] != tempControlType)
                                        continue;
                                }
                            }
                        }
                        catch (Exception ee)
                        {
                            AuditHandler.LogError("Exception occured at Filtering Model Based on ControlType" + ee.ToString());
                        }
                        // EngFileDevModelsNew maps listed names (keys) to model values. Every key
                        // whose value equals this model is added, so one model can appear under
                        // several names. The Contains checks keep each name to a single entry.
                        string displayNameOrValue = items.Value;
                        if (Members.EngFileDevModelsNew.ContainsValue(displayNameOrValue))
                        {
                            foreach (KeyValuePair<string, string> Model in Members.EngFileDevModelsNew)
                            {
                                if ((Model.Value == displayNameOrValue) && !cbModelNumber.Items.Contains(Model.Key))
                                {
                                    if (Members.NGTModels != null && Members.NGTModels.Contains(items.Value) && !cbModelNumber.Items.Contains(items.Value) && (SetupModes == EnumSetupModes.DataCard || SetupModes == EnumSetupModes.Engineering))
                                    {
                                        this.cbModelNumber.Items.Add(Model.Key);
                                        continue;
                                    }
                                    else
                                        this.cbModelNumber.Items.Add(Model.Key);
                                }

                            }
                        }
                        // Engineering, DataCard and Service also list the raw value. Other modes,
                        // such as MVCU and ICCU, list it only when NGTModels exists and does not
                        // contain it, so those modes add no raw values when NGTModels is null.
                        if ((SetupModes == EnumSetupModes.Engineering) || (SetupModes == EnumSetupModes.DataCard) ||
                            (SetupModes == EnumSetupModes.Service))
                        {
                            if (!cbModelNumber.Items.Contains(items.Value))
                            {
                                this.cbModelNumber.Items.Add(items.Value);
                            }
                        }
                        else if (Members.NGTModels != null && !Members.NGTModels.Contains(items.Value) && !cbModelNumber.Items.Contains(items.Value))
                        {
                            this.cbModelNumber.Items.Add(items.Value);
                        }
                    }
                    // The family's numeric code is published globally. Any family not named here,
                    // for example SUPRA, gets the same code as Vector.
                    switch (this.cbModelFamily.Items[this.cbModelFamily.SelectedIndex].ToString())
                    {
                        case "Vector":
                            Utilities.glbiModelFamilySelected = 1;
                            break;

                        case MODELFAMILY_ULTIMA:
                            Utilities.glbiModelFamilySelected = 2;
                            break;

                        case "Standard Micro":
                            Utilities.glbiModelFamilySelected = 0;
                            break;

                        default:
                            Utilities.glbiModelFamilySelected = 1;
                            break;
                    }
                    // Preselection order: a connected controller's model comes first, then the
                    // first-load rules, and then modifiedModelNumber. If none of these apply, the
                    // first item is selected.
                    if (isActiveControllerAvailable)
                    {
                        if (cbModelFamily.SelectedItem.ToString() == MODELFAMILY_ULTIMA)
                        {
                            // The controller's actual number is translated to its Ultima display
                            // name. IndexOf returns -1 when that name is not listed, and assigning
                            // -1 leaves no model selected.
                            string strModelValue = _objReader.GetDisplayModelName(ControllerAdapter.ActiveController.ActualModelNumber, MODELFAMILY_ULTIMA);
                            cbModelNumber.SelectedIndex = cbModelNumber.Items.IndexOf(strModelValue);
                        }
                        else
                        {
                            // The strategy's type name is compared as a string. For the
                            // enumeration table strategy, the actual number is translated through
                            // the Vector display names; for other strategies it is used as it is.
                            if ((ControllerAdapter.ActiveController.Strategy).ToString() == "Renritia.DataLink.EnumnerationTableStrategy")
                                lvstrActiveModelNumber = _objReader.GetDisplayModelName(ControllerAdapter.ActiveController.ActualModelNumber, "Vector");
                            else
                                lvstrActiveModelNumber = ControllerAdapter.ActiveController.ActualModelNumber;
                            // These two lines map the controller's Standard names onto the list's
                            // Configs labels. They are the reverse of the mapping applied before
                            // the provider lookup below.
                            if (lvstrActiveModelNumber == "Standard 32")
                                lvstrActiveModelNumber = "32 Configs";
                            if (lvstrActiveModelNumber == "Standard 16")
                                lvstrActiveModelNumber = "16 Configs";
                            // When the active model appears as a value in EngFileDevModelsNew, the
                            // list holds its key, so the first key with that value is selected.
                            // For example, the pair ("Eng A", "X") with active model "X" selects
                            // "Eng A".
                            if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.Count > 0 && Members.EngFileDevModelsNew.ContainsValue(lvstrActiveModelNumber))
                            {
                                KeyValuePair<string, string> lvActualValue = Members.EngFileDevModelsNew.Where((item) => item.Value == lvstrActiveModelNumber).FirstOrDefault();
                                if (lvActualValue.Key != lvstrActiveModelNumber)
                                {
                                    string strModelValue = lvActualValue.Key;
                                    cbModelNumber.SelectedIndex = cbModelNumber.Items.IndexOf(strModelValue);
                                }
                                else
                                {
                                    cbModelNumber.SelectedIndex = cbModelNumber.Items.IndexOf(lvstrActiveModelNumber);
                                }
                            }
                            else
                            {
                                cbModelNumber.SelectedIndex = cbModelNumber.Items.IndexOf(lvstrActiveModelNumber);

                            }
                        }
                    }
                    else if (lvblnLoadingFirsttime)
                    {
                        // The flag is cleared here, so this first-load branch runs once. Later
                        // family changes take the modifiedModelNumber branches instead.
                        lvblnLoadingFirsttime = false;
                        // Over Bluetooth, with gliCurrModelNumber above 1, the first item is
                        // selected without looking at modifiedModelNumber.
                        if (Members.ConnectionType == ConnectionType.BlueTooth && Utilities.gliCurrModelNumber > 1)
                        {
                            cbModelNumber.SelectedIndex = 0;
                        }
                        else if (cbModelFamily.SelectedItem != null && cbModelFamily.SelectedItem.ToString() == "Vector")
                        {
                            // For Vector, the pending model is translated to its display name. k
                            // starts at 0, so an empty display name selects the first item, and a
                            // name that is not listed (-1) also falls back to the first item.
                            if (!string.IsNullOrEmpty(modifiedModelNumber))
                            {

                                String strModelValue = _objReader.GetDisplayModelName(modifiedModelNumber, "Vector");
                                int k = 0;
                                if (strModelValue.Length > 0)
                                {
                                    k = cbModelNumber.Items.IndexOf(strModelValue);
                                }
                                if (k >= 0)
                                {
                                    cbModelNumber.SelectedIndex = k;
                                }
                                else
                                {
                                    cbModelNumber.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                cbModelNumber.SelectedIndex = 0;
                            }
                        }
                        else if (cbModelNumber.Items.Count > Utilities.gliCurrModelNumber)
                        {
                            if (!string.IsNullOrEmpty(modifiedModelNumber))
                            {
                                string modelFamilyItem = cbModelFamily.SelectedItem.ToString();
                                string strModelValue = _objReader.GetDisplayModelName(modifiedModelNumber, modelFamilyItem);
                                int c = cbModelNumber.Items.IndexOf(strModelValue);
                                cbModelNumber.SelectedIndex = c;
                            }
                            else
                            {
                                cbModelNumber.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            cbModelNumber.SelectedIndex = 0;
                        }
                    }
                    else if (String.IsNullOrEmpty(modifiedModelNumber))
                    {
                        // Assigning 0 to an empty list throws ArgumentOutOfRangeException, which
                        // the outer catch passes to HandleException.
                        cbModelNumber.SelectedIndex = 0;
                    }
                    else
                    {
                        // Outside the first load and without a connected controller,
                        // modifiedModelNumber is matched against the items directly, with no
                        // display-name translation; a missing value gives -1.
                        int c = cbModelNumber.Items.IndexOf(modifiedModelNumber);
                        cbModelNumber.SelectedIndex = c;
                    }
                }
                // This runs after a full rebuild and after a nested call that skipped it. The
                // current index becomes the value restored when saving the grid fails, and it is
                // also published to Utilities.gliCurrModelFamily.
                selectionHandle = true;
                selectedModelFamily = this.cbModelFamily.SelectedIndex;
                Utilities.gliCurrModelFamily = selectedModelFamily;
                ProviderSettings t3 = null;
                // The SettingsStrategy section holds one provider per model name. The name is
                // built from the selected item with '*' replaced by 'N', and the Configs labels
                // are turned back into the Standard names.
                ControllerManagerSectionHandler config = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                if (this.cbModelNumber.SelectedItem != null && !String.IsNullOrEmpty(cbModelNumber.SelectedItem.ToString().Replace("*", "N")))
                {
                    string m = cbModelNumber.SelectedItem.ToString().Replace('*', 'N');
                    if (m == "16 Configs")
                        m = "Standard 16";
                    if (m == "32 Configs")
                        m = "Standard 32";
                    t3 = config.Providers[m];
                    // The provider's Type string decides the message type:
                    // AdvancedSettingsStrategy gives DAC, ZenithSettingsStrategy gives DGR and
                    // SummitSettingsStratergy gives DGH. A missing provider or any other type
                    // leaves currentModelType as it was.
                    if (t3 != null)
                    {
                        if (t3.Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                        {
                            currentModelType = enum_MessageType.DACmessage;
                        }
                        else if (t3.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                        {
                            currentModelType = enum_MessageType.DGRmessage;
                        }
                        else if (t3.Type == "Renritia.DataLink.SummitSettingsStratergy")
                        {
                            currentModelType = enum_MessageType.DGHmessage;
                        }
                    }
                }
                // Intelliset.strCopy is reset to null each time the handler gets this far without
                // an exception, including after nested calls.
                Intelliset.strCopy = null;
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException from anywhere above is handled only when there is no
                // active controller; otherwise it is ignored and the handler simply returns.
                if (ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex.Message);
            }
        }

        /// <summary>
        /// Occurs when [on control type changed updated].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnControlTypeChangedUpdated(object sender, EventArgs e)
        {
            // The sender must be a ComboBox with a selected item. This handler has no catch, so a
            // cast or null failure here propagates to the caller.
            ComboBox cmbCotrolType = (ComboBox)sender;
            selectedControlType = cmbCotrolType.SelectedItem.ToString();
            // The previous family name is kept before the list is cleared, so it can be selected
            // again if it survives the new filters.
            string selectedModelFamily = string.Empty;
            if (cbModelFamily.SelectedItem != null)
                selectedModelFamily = cbModelFamily.SelectedItem.ToString();
            cbModelFamily.Items.Clear();
            // The full family list comes from the master XML. Standard Micro is left out in MVCU
            // and ICCU modes, and both SUPRA families are left out in ICCU mode.
            List<string> modelFamilyCollection = new MasterXMLReader().GetComboBoxValues("ModelFamily");
            foreach (string modelFamilyVariable in modelFamilyCollection)
            {
                if (modelFamilyVariable == "Standard Micro" && (SetupModes == EnumSetupModes.MVCU || SetupModes == EnumSetupModes.ICCU))
                    continue;
                if (((modelFamilyVariable == "SUPRA") || (modelFamilyVariable == "SUPRA MT")) && (SetupModes == EnumSetupModes.ICCU))
                    continue;
                cbModelFamily.Items.Add(modelFamilyVariable);
            }
            // Control type and region then remove more families. SUMMIT drops Ultima, Vector and
            // both SUPRA families. ADVANCE drops both SUPRA families, plus Ultima and Standard
            // Micro in NAO or only Standard Micro in EMEA. APX drops Standard Micro, plus Ultima
            // in NAO. Removing an item that is not listed does nothing.
            if (selectedControlType == ControlType.SUMMIT.ToString())
            {
                this.cbModelFamily.Items.Remove(MODELFAMILY_ULTIMA);
                this.cbModelFamily.Items.Remove(ModelFamily.Vector.ToString());
                this.cbModelFamily.Items.Remove("SUPRA");
                this.cbModelFamily.Items.Remove("SUPRA MT");
            }
            else if (selectedControlType == ControlType.ADVANCE.ToString())
            {
                this.cbModelFamily.Items.Remove("SUPRA");
                this.cbModelFamily.Items.Remove("SUPRA MT");
                if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString())
                {
                    this.cbModelFamily.Items.Remove(MODELFAMILY_ULTIMA);
                    this.cbModelFamily.Items.Remove("Standard Micro");
                }
                else if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString())
                {
                    this.cbModelFamily.Items.Remove("Standard Micro");
                }
            }
            else if (selectedControlType == ControlType.APX.ToString())
            {
                this.cbModelFamily.Items.Remove("Standard Micro");
                if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString())
                {
                    cbModelFamily.Items.Remove(MODELFAMILY_ULTIMA);
                }
            }
            // A selection of 0 is reset to -1, so a later assignment of 0 is a real change and
            // raises SelectedIndexChanged.
            if (this.cbModelFamily.SelectedIndex == 0)
            {
                this.cbModelFamily.SelectedIndex = -1;
            }
            // With no settings file loaded, a live Engineering session takes the family from the
            // connected controller. Demo mode and other cases restore the previous family when it
            // is still listed, or fall back to the first item.
            if (String.IsNullOrEmpty(txtSettingsFileName.Text))
            {
                if (!Utilities.glblnAppInDemoMode)
                {
                    if (this.SetupModes == EnumSetupModes.Engineering && ControllerAdapter.ActiveController != null)
                    {
                        // The Standard 16 and 32 models map to the first family item. Any other
                        // controller name, with '*' replaced by 'N', must be a key in
                        // ModelToFamilyNameDictionary; a family that was filtered out gives -1.
                        if (modifiedModelNumber == "Standard 32" || modifiedModelNumber == "Standard 16")
                        {
                            cbModelFamily.SelectedIndex = 0;

                        }
                        else
                        {
                            var modelFamilyName = ModelToFamilyNameDictionary[ControllerAdapter.ActiveController.Name.Replace("*", "N")];
                            cbModelFamily.SelectedIndex = cbModelFamily.Items.IndexOf(modelFamilyName);
                        }
                    }
                    else if (cbModelFamily.Items.Contains(selectedModelFamily))
                    {
                        this.cbModelFamily.SelectedIndex = cbModelFamily.Items.IndexOf(selectedModelFamily);
                    }
                    else
                    {
                        cbModelFamily.SelectedIndex = 0;
                    }
                }
                else
                {
                    if (cbModelFamily.Items.Contains(selectedModelFamily))
                    {
                        this.cbModelFamily.SelectedIndex = this.cbModelFamily.Items.IndexOf(selectedModelFamily);
                    }
                    else
                    {
                        cbModelFamily.SelectedIndex = 0;
                    }
                }
            }
            else if (cbModelFamily.SelectedIndex == -1)
            {
                if (!string.IsNullOrEmpty(modifiedModelNumber))
                {
                    if (selectedControlType == ControlType.SUMMIT.ToString())
                    {
                        cbModelFamily.SelectedIndex = 0;
                    }
                    else
                    {
                        var modelFamilyName = ModelToFamilyNameDictionary[modifiedModelNumber.Replace("*", "N")];
                        cbModelFamily.SelectedIndex = cbModelFamily.Items.IndexOf(modelFamilyName);
                    }
                }
                else if (cbModelFamily.Items.Contains(selectedModelFamily))
                {
                    this.cbModelFamily.SelectedIndex = cbModelFamily.Items.IndexOf(selectedModelFamily);
                }
                else
                {
                    cbModelFamily.SelectedIndex = 0;
                }
                // modifiedModelNumber is cleared only after the selections above. The
                // SelectedIndexChanged handling they raise therefore still sees the pending model.
                modifiedModelNumber = string.Empty;
            }
            CANLogger.WriteLog(string.Format("Selected Control Type {0}", selectedControlType));
            // The chosen control type is published globally after the family lists have been
            // rebuilt.
            Utilities.SelectedControlType = selectedControlType;
        }

        /// <summary>
        /// Occurs when [location type changed updated].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnLocationTypeChangedUpdated(object sender, EventArgs e)
        {
            string tempControlType = string.Empty;
            // The sender must be a ComboBox with a selected item, and the previous controller type
            // is kept before the list is cleared.
            ComboBox cmbLocationType = (ComboBox)sender;
            string selectedController = string.Empty;
            if (cbControllerType.SelectedItem != null)
                selectedController = cbControllerType.SelectedItem.ToString();
            cbControllerType.Items.Clear();
            // Clearing the cache makes GetControllerTypeInformation rebuild the list for the
            // current setup mode and demo state, instead of returning the stored instance.
            this.ControllerTypeCollection = null;
            List<string> temp = GetControllerTypeInformation();
            cbControllerType.Items.AddRange(temp.ToArray());
            selectedLocation = cmbLocationType.SelectedItem.ToString();
            // The controller type comes from the pending model. NGT models over Bluetooth and all
            // other named models use ModelToControlTypeDictionary; NGT models over Bluetooth use
            // the key with '*' replaced by 'N', other models use it as-is. The Configs labels mean STANDARD. DataCard with no model
            // keeps the previous choice, and everything else defaults to ADVANCE.
            if (Members.ConnectionType == ConnectionType.BlueTooth && Members.NGTModels != null && Members.NGTModels.Contains(modifiedModelNumber))
            {
                tempControlType = ModelToControlTypeDictionary[modifiedModelNumber.Replace("*", "N")];
            }
            else if (modifiedModelNumber == "16 Configs" || modifiedModelNumber == "32 Configs")
            {
                tempControlType = "STANDARD";
            }
            else if (!(string.IsNullOrEmpty(modifiedModelNumber)))
            {
                tempControlType = ModelToControlTypeDictionary[modifiedModelNumber];
            }
            else if (this.SetupModes == EnumSetupModes.DataCard)
            {
                if (string.IsNullOrEmpty(selectedController))
                    tempControlType = "ADVANCE";
                else
                    tempControlType = selectedController;
            }
            else
            {
                tempControlType = "ADVANCE";
            }
            // The dictionary labels are turned back into the combo's item names (CONST_ZENITH to
            // APX, STANDARD to SUMMIT). This is the reverse of the translation in
            // OnModelFamilyComboBoxSelectedIndexChanged.
            if (tempControlType == CONST_ZENITH)
                tempControlType = "APX";
            else if (tempControlType == "STANDARD")
                tempControlType = "SUMMIT";
            // In MVCU and ICCU, the pending type is selected in every case. In demo mode with
            // EMEA, APX is removed first, so a pending APX type leaves no selection (-1).
            switch (SetupModes)
            {
                case EnumSetupModes.MVCU:
                case EnumSetupModes.ICCU:
                    {
                        if (Utilities.glblnAppInDemoMode)
                        {
                            if (selectedLocation == "EMEA")
                            {
                                cbControllerType.Items.Remove("APX");
                            }
                            cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(tempControlType);
                        }
                        else if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString())
                        {
                            cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(tempControlType);
                        }
                        else
                        {
                            cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(tempControlType);
                        }
                        break;
                    }
                // Other modes keep the previous type when it is still listed and matches the
                // pending type. Otherwise they switch to the pending type, except DataCard outside
                // EMEA and NAO, which selects nothing. For example, Service mode with previous APX
                // and pending ADVANCE selects ADVANCE.
                default:
                    {
                        if (!string.IsNullOrEmpty(selectedController))
                        {
                            if (cbControllerType.Items.Contains(selectedController) && selectedController == tempControlType)
                            {
                                cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(selectedController);
                            }
                            else if (SetupModes == EnumSetupModes.DataCard)
                            {
                                // In DataCard with no pending model, the pending type equals the
                                // previous choice, so the first condition above already keeps it.
                                // This branch is reached only when the two differ.
                                if (selectedLocation == "EMEA" || selectedLocation == "NAO")
                                {
                                    if (selectedController != tempControlType)
                                    {
                                        cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(tempControlType);
                                    }
                                    else
                                    {
                                        cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(selectedController);
                                    }
                                }
                            }
                            else
                            {
                                cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(tempControlType);
                            }
                        }
                        else
                        {
                            cbControllerType.SelectedIndex = cbControllerType.Items.IndexOf(tempControlType);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Occurs when [intelliset button click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnIntellisetButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The parent form must be a MainForm. The tool window is found by the Intelliset
                // type's full name; a wrong parent type throws, and the exception is caught and
                // logged.
                DockManager dm = ((MainForm)this.ParentForm).MainDockManager;
                intellisetToolWindow = dm.ToolWindows[typeof(Intelliset).FullName];
                if (intellisetToolWindow == null)
                {
                    // Activate runs on intellisetToolWindow right after this call, so
                    // LoadIntellisetWindow must leave that field set. Otherwise the resulting
                    // exception is caught and logged.
                    intelliset = LoadIntellisetWindow();
                }
                intellisetToolWindow.Activate();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Intellisets the selecting intelliset.
        /// </summary>
        /// <param name="intellisetName">Name of the intelliset.</param>
        /// <param name="intellisetTag">The intelliset tag.</param>
        /// <param name="isNewIntelliset">if set to <c>true</c> [is new intelliset].</param>
        private void intelliset_SelectingIntelliset(string intellisetName, string intellisetTag, bool isNewIntelliset)
        {
            // The new-intelliset flag is stored both locally and globally. blnLoadIntelliset stays
            // true for the whole load and is cleared in the finally block.
            CheckIsNewIntelliset = isNewIntelliset;
            Utilities.isNewIntelliset = isNewIntelliset;
            AuditHandler.Trace("Enter: intelliset_SelectingIntelliset");
            PropertyHandlers.isProductFreshOff = false;
            // The previous cursor is kept so the finally block can put it back on the form.
            Cursor tempCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            PropertyHandlers.blnLoadIntelliset = true;

            try
            {
                // Pending row edits are committed first, so GetDataGrid and SavePrevTabInfo read
                // the edited values and not the old ones.
                CommitEditRowsForIntelliset();
                // The REMOVEMOISTURE tag keeps the current grid rows (ClearDataGrid is skipped)
                // and filters with true. Every other tag clears the grid and filters with false.
                if(intellisetTag.Equals("REMOVEMOISTURE"))
                {
                    isREMOVEMOISTURE = true;
                }
                else
                {
                    isREMOVEMOISTURE = false;
                }

                GetDataGrid();
                SavePrevTabInfo();
                if(!intellisetTag.Equals("REMOVEMOISTURE"))
                    ClearDataGrid();

                // Both mappers are emptied so that name-to-row entries from the previous
                // intelliset do not remain when the new sections are loaded.
                uiContext.ClearElementMapper();
                uiContext.ClearControlMapper();

                this.iSections = SettingsManager.Setup.GetIntellisetByName(intellisetName);
                intellisetLoaded = intellisetName;
                LoadSectionValues();
                // The sort flag and the use-in-intelliset filter apply only when the loaded
                // intelliset is not the standard one. The Default configuration option keeps the
                // existing sort flag.
                if (!IsStdIntellisetLoaded())
                {
                    if (!rbDefaultConfiguration.Checked)
                    {
                        blnIsElementsSorted = false;//flag to sort the values based on the active controller
                    }
                    if(intellisetTag.Equals("REMOVEMOISTURE"))
                    {
                        FilterUseInIntelliset(true);
                    }
                    else
                    {
                        FilterUseInIntelliset(false);
                    }
                    
                }
                // The length check keeps Substring(0, 3) in range. The prefix test ignores case
                // and surrounding spaces, so " rp: north" becomes "RP: NORTH" and matches "RP:".
                if (!string.IsNullOrEmpty(intellisetName) && intellisetName.Trim().Length > 2)
                {
                    if (intellisetName == "RANGE PROTECT" || (intellisetName.Trim().ToUpper()).Substring(0, 3) == "RP:")
                        IsLoadRangeProtect = true;
                }
                // Both property tables are emptied before the grid loads. blnFromSelcetIntelliset
                // is true only while LoadDataGrid runs, and IsLoadRangeProtect is reset right
                // after it.
                PropertyHandlers.trueTable.Clear();
                PropertyHandlers.falTable.Clear();
                blnFromSelcetIntelliset = true;
                LoadDataGrid(); //start loading the data grid for the selected intelliset
                blnFromSelcetIntelliset = false;
                IsLoadRangeProtect = false;
            }
            catch (FileNotFoundException fnfe)
            {
                // A missing file passes the whole exception to HandleException; any other
                // exception passes only its message.
                this.HandleException(fnfe);
            }
            catch (Exception ex)
            {
                this.HandleException(ex.Message);
            }
            finally
            {
                // This always runs, so the loading flag is cleared, the cursor is restored and
                // SetTabInfo runs even when the load fails.
                PropertyHandlers.blnLoadIntelliset = false;
                this.Cursor = tempCursor;
                SetTabInfo();
                AuditHandler.Trace("Exit: intelliset_SelectingIntelliset");
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbCurrentConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        void rbCurrentConfiguration_CheckedChanged(object sender, EventArgs e)
        {
 
            try
            {
                // The customer operating mode values are reset on every change of the
                // configuration option, before anything else is updated.
                ResetCustOpModeValues(); 
                // The file name box and browse button are usable only with the Previous
                // configuration option, and ReadOnly is always the opposite of Enabled.
                this.txtSettingsFileName.Enabled = btnBrowseSettingsFile.Enabled = rbPreviousConfiguration.Checked;
                this.txtSettingsFileName.ReadOnly = !(this.txtSettingsFileName.Enabled);
                // Send is only enabled here, never disabled: it needs an available controller and
                // a refresh that has not been clicked.
                if (isActiveControllerAvailable && !bRefreshButtonClicked)
                {
                    btnSend.Enabled = true;
                }
                // Choosing Previous configuration with a file name, and with Card configuration
                // not checked, drops the cached settingsAdapter.
                if ((!this.rbCardConfiguration.Checked) && this.rbPreviousConfiguration.Checked && this.txtSettingsFileName.Text != "")
                {
                    settingsAdapter = null;
                }

                // In Engineering mode, the calibration button and the five offset rows are shown
                // only with Current configuration. Each row is looked up by name in ControlMapper
                // and skipped when the loaded intelliset has no entry for it.
                if (setupMode == EnumSetupModes.Engineering)
                {
                    this.tsbSensorCalibrationOffsets.Visible = rbCurrentConfiguration.Checked;
                    if (uiContext.ControlMapper.ContainsKey("RATOffset"))
                        ((DataGridViewRow)uiContext.ControlMapper["RATOffset"]).Visible = rbCurrentConfiguration.Checked;
                    if (uiContext.ControlMapper.ContainsKey("SATOffset"))
                        ((DataGridViewRow)uiContext.ControlMapper["SATOffset"]).Visible = rbCurrentConfiguration.Checked;
                    if (uiContext.ControlMapper.ContainsKey("RTS1Offset"))
                        ((DataGridViewRow)uiContext.ControlMapper["RTS1Offset"]).Visible = rbCurrentConfiguration.Checked;
                    if (uiContext.ControlMapper.ContainsKey("RTS2Offset"))
                        ((DataGridViewRow)uiContext.ControlMapper["RTS2Offset"]).Visible = rbCurrentConfiguration.Checked;
                    if (uiContext.ControlMapper.ContainsKey("RTS3Offset"))
                        ((DataGridViewRow)uiContext.ControlMapper["RTS3Offset"]).Visible = rbCurrentConfiguration.Checked;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }

        }

        /// <summary>
        /// Handles the Click event of the tsbDisplayAllParametersDataRecorder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void tsbDisplayAllParametersDataRecorder_Click(object sender, EventArgs e)
        {
            AuditHandler.Trace("Enter: tcDataRecorderSubTab_Click");
            try
            {
                // The button name minus its first three characters, prefixed with "tp", names the
                // tab page; for example, "tsbSensors" gives "tpSensors". The two sensor cases
                // below then switch to tpSensors.
                this.tcDataRecorder.SelectedTab = this.tcDataRecorder.TabPages["tp" + ((TabStripButton)sender).Name.Remove(0, 3)];
                if (((TabStripButton)sender).Name.Remove(0, 3) == "ContSensors")
                {
                    this.tcDataRecorder.SelectedTab = this.tcDataRecorder.TabPages["tpSensors"];
                    // ContSensors hides every sensor row and then shows rows 0 to 9. RecSensors
                    // hides them all and shows rows 10 onward, so the two buttons show disjoint
                    // parts of the same grid.
                    for (int index = 0; index < dgvSensors.RowCount; index++)
                    {
                        dgvSensors.Rows[index].Visible = false;
                    }
                    if (dgvSensors.RowCount > 0)
                    {
                        for (int index = 0; index < 10; index++)
                        {
                            dgvSensors.Rows[index].Visible = true;
                        }
                    }
                }
                if (((TabStripButton)sender).Name.Remove(0, 3) == "RecSensors")
                {
                    this.tcDataRecorder.SelectedTab = this.tcDataRecorder.TabPages["tpSensors"];
                    for (int index = 0; index < dgvSensors.RowCount; index++)
                    {
                        dgvSensors.Rows[index].Visible = false;
                    }
                    if (dgvSensors.RowCount > 0)
                    {
                        for (int index = 10; index < dgvSensors.RowCount; index++)
                        {
                            dgvSensors.Rows[index].Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the CellContentClick event of the dgvEventsAndIntervals control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        void dgvEventsAndIntervals_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                str = sender.ToString();
                // The clicked cell's value is stored as text in str. A header click (row index -1)
                // or an empty cell throws, and the exception is caught and logged.
                str = dgvEventsAndIntervals.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        void OnSetupDetailsTabControlSelected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (tcSetupDetails.SelectedTab != null)
                {
                    // The status bar shows the selected tab's caption followed by "Loaded";
                    // nothing is shown when no tab is selected.
                    ShowStatusMessage(string.Format("{0} Loaded", this.tcSetupDetails.SelectedTab.Text));
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        void OnConfigurationTabStripClick(object sender, EventArgs e)
        {
            try
            {
                // Clicking the configuration tab strip moves keyboard focus to the configuration
                // grid.
                this.dgvConfiguration.Focus();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        void AdditionalInfoButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Any exception while setting the evaporator tooltip is logged instead of reaching
                // the user.
                SetToolTipForEvap();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }


        #region Functions

        List<string> GetLocationInformation()
        {
            // The list is built once, with EMEA and then NAO, and the same instance is returned on
            // every call, so callers share any changes made to it.
            if (this.LocationCollection == null)
            {
                this.LocationCollection = new List<string>();
                
                this.LocationCollection.Add("EMEA");
                LocationCollection.Add("NAO");
            }
            return this.LocationCollection;

        }

        List<string> GetControllerTypeInformation()
        {
            // The list is built once and cached until ControllerTypeCollection is set to null, as
            // the location handler does. ADVANCE and APX are always included. SUMMIT is added in
            // DataCard, Service, Engineering or demo mode, but removed again for demo MVCU or
            // ICCU, so those two modes never list it.
            if (this.ControllerTypeCollection == null)
            {
                this.ControllerTypeCollection = new List<string>();
                this.ControllerTypeCollection.Add("ADVANCE");
                ControllerTypeCollection.Add("APX");
                if (SetupModes == EnumSetupModes.DataCard
                    || SetupModes == EnumSetupModes.Service || SetupModes == EnumSetupModes.Engineering ||
                           Utilities.glblnAppInDemoMode)
                {
                    ControllerTypeCollection.Add("SUMMIT");
                    if (Utilities.glblnAppInDemoMode)
                    {
                        if (SetupModes == EnumSetupModes.MVCU || SetupModes == EnumSetupModes.ICCU)
                        {
                            ControllerTypeCollection.Remove("SUMMIT");
                        }
                    }
                }
            }
            return this.ControllerTypeCollection;
        }

        private void LoadDependencyParametersToCollection()
        {
            AuditHandler.Trace("Enter: LoadDependencyParametersToCollection");
            // The IntellisetChildMap dependency parameters from the master XML replace whatever
            // collection was stored before.
            this.intellisetchildMapCollection = MasterXMLReader.GetDependencyParameters("IntellisetChildMap");
        } 
        #endregion
    }
}
