/*
 * Copies edited grid rows back into section elements, turns file paths into save names, moves the
 * user to the first grid row flagged by validation, converts stored temperatures to Fahrenheit and
 * builds cell styles. UpdateData finds a row's element through the value cell's ControlTag and the
 * shared uiContext.ElementMapper. It converts the cell text to its stored form and applies the
 * include-on-card, use-for-all and lockout columns, then runs the element's OnValueChange handlers
 * through uiContext. The RAT2 checks share the form flags IsRAT2Set and IsCurbRATSet. On legacy
 * intellisets the per-sensor methods set these flags; on new intellisets
 * CheckForRAT2AndTempControlValidation reads them to add or remove the TempControl combo's
 * return-air options.
 */
#region Using Directives




using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO ;
using System.Drawing.Design ;

using Microsoft.VisualBasic;

using Renritia.DataLink;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.ControlLibrary;
using Renritia.UI;


#endregion

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Copies one grid row back into its section element; only rows whose Tag reads "True" are
        /// written. row.Tag must be non-null because both branches call ToString on it. Column
        /// names are the grid's Name plus a shared suffix, so every grid using these columns has to
        /// follow that naming.
        /// </summary>
        private void UpdateData(DataGridViewRow row)
        {
            DataGridView dgv = row.DataGridView;

            String columnUseForAllName = dgv.Name + columnUseForAllIntellisets;
            String columnValueName = dgv.Name + columnValue;
            String columnIncludeOnCardID = dgv.Name + columnIncludeOnCard;
            String columnLockedName = dgv.Name + columnLocked;

            string RebootReset = "";
            bool blnIsLockoutVisible = false;
            bool blnIsIncludeOnCardVisible = false;
            MasterXMLReader masterXmlReader = new MasterXMLReader();

            // Lockout handling further down runs only for grids that actually carry a Locked
            // column.
            if (dgv.Columns.Contains(columnLockedName))
                blnIsLockoutVisible = true;


            // Include-on-card is applied only when the grid has that column and the standard
            // intelliset is loaded; otherwise WriteOnCard is left as it was.
            if (dgv.Columns.Contains(columnIncludeOnCardID))
            {
                if (IsStdIntellisetLoaded())
                {
                    blnIsIncludeOnCardVisible = true;
                }
            }


            // The value cell's ControlTag names the element. Rows without a tag, or whose name is
            // not in ElementMapper, are ignored entirely.
            ControlTag tag = row.Cells[columnValueName].Tag as ControlTag;
            if (tag != null && uiContext.ElementMapper.ContainsKey(tag.Name))
            {
                ISectionElement element = uiContext.ElementMapper[tag.Name];

                #region AV Defect Fix 1864 SSParameters

                // For SSParameters under the standard intelliset, remembers its value and whether
                // it is not shared across intellisets. This runs before the row's new value is
                // applied, so it records the element's previous value. The stored value is
                // refreshed only while isSSParamValueChanged is false, so a pending change is not
                // overwritten.
                if (IsStdIntellisetLoaded())
                {
                    if (element != null && element.Name == "SSParameters")
                    {
                        // UseForAllIntellisets holds the strings "true" or "false"; any other
                        // content, including empty, falls to the last branch.
                        if (element.UseForAllIntellisets == "false")
                        {
                            isstdIntellesetSSParamCheckforAllInt = true;
                            if (!isSSParamValueChanged)
                            {
                                stdIntellesetSSParamValue = element.Value.ToString();//store the SSParameters val of Std Intelliset when change any of  LS value.
                            }
                        }
                        else if (element.UseForAllIntellisets == "true")
                        {
                            if (!isSSParamValueChanged)
                            {
                                stdIntellesetSSParamValue = element.Value.ToString();
                            }
                            isstdIntellesetSSParamCheckforAllInt = false;
                        }
                        else
                        {
                            if (!isSSParamValueChanged)
                            {
                                stdIntellesetSSParamValue = ""; //Intelliset column "Use foe all" cols is blank , to display the foll text in SS params
                            }
                            isstdIntellesetSSParamCheckforAllInt = false;
                        }
                    }
                }
                #endregion


                if( element != null && row.Tag.ToString() == "True")
                {
                    if (row.Cells[columnValueName] is DataGridViewTextBoxCell)
                    {
                        if (row.Cells[columnValueName].Value != null)
                        {
                            string[] val = new string[3];
                            // EditedFormattedValue is the text the user sees, possibly still being
                            // edited, including any unit suffix such as "72 °F".
                            string val1 = (row.Cells[columnValueName].EditedFormattedValue).ToString();
                            if ((element.Type == DataTypes.Temperature.ToString()) || (element.Type == DataTypes.TemperatureDelta.ToString()) || (element.Type == DataTypes.Scaled.ToString()) || (element.Type == DataTypes.Float.ToString()))
                            {
                                val1 = string.Format(Utilities.culture, "{0:0.00}", val1);
                            }
                            // Removes the unit together with its leading space, so "72 °F" becomes
                            // "72"; a unit written without the space is kept.
                            if (element.Unit != null)
                                val1 = val1.Replace(" " + element.Unit, "");
                            //to collect the product shield fresh air temparature
                            if (element.Name == "ProductShieldFreshTemp")
                            {
                                // The stripped text is kept before any Fahrenheit conversion, so
                                // the check at the end of the method compares it with the value as
                                // typed.
                                RebootReset = val1;
                            }

                            // For command rows, a checked custom cell supplies its underlying
                            // Value instead of the formatted text.
                            if (element.Type == DataTypes.Command.ToString())
                            {
                                if (row.Cells[columnValueName] is CustomDataGridViewTextBoxCell)
                                {
                                    CustomDataGridViewTextBoxCell cell = row.Cells[columnValueName] as CustomDataGridViewTextBoxCell;
                                    if (cell.Checked)
                                    {
                                        val1 = cell.Value.ToString();
                                    }
                                }
                            }
                            if ((element.Type == DataTypes.Temperature.ToString()) || (element.Type == DataTypes.TemperatureDelta.ToString()))
                            {
                                // Only custom text cells take part. A checked cell keeps its raw
                                // Value; an unchecked one, with Fahrenheit selected, is converted
                                // to the stored scale. float.Parse throws on text that is not a
                                // number in Utilities.culture.
                                if (row.Cells[columnValueName] is CustomDataGridViewTextBoxCell)
                                {
                                    CustomDataGridViewTextBoxCell cell = row.Cells[columnValueName] as CustomDataGridViewTextBoxCell;
                                    if (cell.Checked)
                                    {
                                        val1 = cell.Value.ToString();
                                    }
                                    else if (Renritia.Common.Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                                    {
                                        float fl;
                                        fl = float.Parse(val1, Utilities.culture);
                                        // Deltas only scale, while absolute values also shift.
                                        // Example: 77 gives (77 − 32) / 1.8 = 25, and a delta of 9
                                        // gives 9 / 1.8 = 5.
                                        fl = (element.Type == DataTypes.TemperatureDelta.ToString()) ? (float)(fl / 1.8) : (float)((fl - 32) / 1.8);
                                        val1 = fl.ToString(Utilities.culture);
                                    }
                                }
                            }
                            // The element receives the converted, unit-free text, not the cell's
                            // display string.
                            element.Value = val1;
                        }
                    }
                    else if (row.Cells[columnValueName] is DataGridViewComboBoxCell)
                    {
                        // Maps the displayed text back to its enumeration key. If the text matches
                        // no entry, the key stays 0 and 0 is still written whenever the cell has a
                        // value. A null cell value leaves element.Value untouched.
                        DataGridViewComboBoxCell cb = row.Cells[columnValueName] as DataGridViewComboBoxCell;
                        int key = 0;
                        foreach (ISectionElementEnumeration enumeration in element.Enumeration)
                        {
                            if (cb.Value != null && enumeration.Value == cb.Value.ToString())
                            {
                                key = enumeration.Key;
                                break;
                            }
                        }
                        if (cb.Value != null)
                            element.Value = key.ToString();

                        // An element whose ElementMap names a mapped ResetInterval element
                        // inherits that element's WriteOnCard flag; the include-on-card column
                        // below can still override it.
                        if ((element.ElementMap != null) && element.ElementMap.Contains("ResetInterval") && uiContext.ElementMapper.ContainsKey(element.ElementMap))
                        {
                            ISectionElement resetElement = uiContext.ElementMapper[element.ElementMap];
                            element.WriteOnCard = resetElement.WriteOnCard;
                        }
                    }

                    else if (row.Cells[columnValueName] is DataGridViewCheckBoxCell)
                    {
                        // Checkbox state is stored as "1" or "0"; a null cell value leaves the
                        // element unchanged.
                        DataGridViewCheckBoxCell cb = row.Cells[columnValueName] as DataGridViewCheckBoxCell;
                        if (cb.Value != null)
                        {
                            if ((bool)cb.Value == true)
                            {
                                element.Value = "1";
                            }
                            else
                            {
                                element.Value = "0";
                            }
                        }
                    }

                    // A null or false cell sets WriteOnCard to false, so for these rows the column
                    // fully decides the flag. bool.Parse accepts "True"/"False" text and throws on
                    // anything else.
                    if (blnIsIncludeOnCardVisible && row.Cells[columnIncludeOnCardID] is DataGridViewCheckBoxCell)
                    {

                        DataGridViewCheckBoxCell cb = row.Cells[columnIncludeOnCardID] as DataGridViewCheckBoxCell;
                        if (cb.Value != null && bool.Parse(cb.Value.ToString()))
                        {
                            element.WriteOnCard = true;
                        }
                        else if (cb.Value == null || !bool.Parse(cb.Value.ToString()))
                        {
                            element.WriteOnCard = false;

                        }
                    }

                    // This column is looked up by name without a Contains check, so every grid
                    // reaching this point must have it. The flag is stored as the string "true" or
                    // "false".
                    if (row.Cells[columnUseForAllName] is DataGridViewCheckBoxCell)
                    {
                        DataGridViewCheckBoxCell cb = row.Cells[columnUseForAllName] as DataGridViewCheckBoxCell;
                        if (cb.Value != null && bool.Parse(cb.Value.ToString()))
                        {
                            element.UseForAllIntellisets = "true";
                        }
                        else if (cb.Value == null || !bool.Parse(cb.Value.ToString()))
                        {
                            element.UseForAllIntellisets = "false";
                        }
                    }
                    

                    if (blnIsLockoutVisible)
                    {
                        // GetLockoutDependency gives the lockout parameter tied to this element;
                        // an empty result skips every lockout write below.
                        string lockoutCode = masterXmlReader.GetLockoutDependency(element.Name);
                        // Bit-level lockout writes happen only in pre-inspection mode with an
                        // active controller, and only for message types other than the two
                        // excluded ones.
                        if (this.SetupModes == EnumSetupModes.SupraPreInspection && this.isActiveControllerAvailable && MessageAdapter.m_enum_MessageType != enum_MessageType.SupraV3NetworkMessage && MessageAdapter.m_enum_MessageType != enum_MessageType.EbmMessage)
                        {
                            // Bit format "235" pairs parameter names with bit offsets. Each name
                            // equal to lockoutCode sets or clears one bit at its offset in the
                            // Lockout6 element through WriteLockout67. The result is used
                            // directly, so it must have ParameterNames here.
                            RenritiaLockoutBitFormat lockoutBitFormat = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat("235", ControllerFileName);
                            for (int i = 0; i < lockoutBitFormat.ParameterNames.Length; i++)
                            {
                                if (lockoutBitFormat.ParameterNames[i] == lockoutCode && this.uiContext.ElementMapper.ContainsKey("Lockout6"))
                                {
                                    ISectionElement lo = uiContext.ElementMapper["Lockout6"];
                                    if (!(string.IsNullOrEmpty(lockoutCode)))
                                    {
                                        DataGridViewCheckBoxCell cb = row.Cells[columnLockedName] as DataGridViewCheckBoxCell;
                                        ISectionElement loParam = uiContext.ElementMapper[lockoutCode];
                                        // An empty formatted value leaves the bit as it is;
                                        // checked writes 1, unchecked writes 0, one bit wide in
                                        // both cases.
                                        if ((cb.EditedFormattedValue).ToString() != string.Empty)
                                        {
                                            if (bool.Parse(cb.EditedFormattedValue.ToString()))
                                                WriteLockout67(lo, 1, lockoutBitFormat.BitOffsets[i], 1);
                                            else
                                                WriteLockout67(lo, 0, lockoutBitFormat.BitOffsets[i], 1);
                                        }
                                    }
                                }
                            }
                            // The same mapping for bit format "282" into the Lockout7 element; a
                            // missing format or a missing name list skips it.
                            RenritiaLockoutBitFormat lockoutBitFormat2 = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat("282", ControllerFileName);
                            if (lockoutBitFormat2 != null && lockoutBitFormat2.ParameterNames != null)
                            {
                                for (int i = 0; i < lockoutBitFormat2.ParameterNames.Length; i++)
                                {
                                    if (lockoutBitFormat2.ParameterNames[i] == lockoutCode && this.uiContext.ElementMapper.ContainsKey("Lockout7"))
                                    {
                                        ISectionElement lo = uiContext.ElementMapper["Lockout7"];
                                        if (lo != null && !(string.IsNullOrEmpty(lockoutCode)))
                                        {
                                            DataGridViewCheckBoxCell cb = row.Cells[columnLockedName] as DataGridViewCheckBoxCell;
                                            ISectionElement loParam = uiContext.ElementMapper[lockoutCode];
                                            if ((cb.EditedFormattedValue).ToString() != string.Empty)
                                            {
                                                if (bool.Parse(cb.EditedFormattedValue.ToString()))
                                                    WriteLockout67(lo, 1, lockoutBitFormat2.BitOffsets[i], 1);
                                                else
                                                    WriteLockout67(lo, 0, lockoutBitFormat2.BitOffsets[i], 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //Moved the below code out of setupmode condition, in case if user want to change only the lockout status in supra setup/pre inspection page.
                        if (!(string.IsNullOrEmpty(lockoutCode)))
                        {
                            // Outside the mode test, the lockout parameter element itself gets "1"
                            // or "0" from the Locked cell. It is marked for all intellisets even
                            // when the cell text is empty. lockoutCode must be a key in
                            // ElementMapper, or the indexer throws.
                            DataGridViewCheckBoxCell cb = row.Cells[columnLockedName] as DataGridViewCheckBoxCell;
                            ISectionElement loParam = uiContext.ElementMapper[lockoutCode];
                            if (cb != null && (cb.EditedFormattedValue).ToString() != string.Empty)
                            {
                                if (bool.Parse(cb.EditedFormattedValue.ToString()))
                                    loParam.Value = "1";
                                else
                                    loParam.Value = "0";
                            }
                            loParam.UseForAllIntellisets = "true";
                        }
                    }

                    if (IsStdIntellisetLoaded())
                    {
                        // Under the standard intelliset, a non-shared ParametersLockout element
                        // drives the form-wide blnIsParametersLockoutEnabled flag: "1" sets it,
                        // and any other value clears it.
                        if (element.Name =="ParametersLockout" && element.UseForAllIntellisets=="false")
                        {
                            if (element.Value =="1")
                            {
                                blnIsParametersLockoutEnabled = true;
                            }

                            else
                            {
                                blnIsParametersLockoutEnabled = false;
                            }

                        }
                       
                    }


                    // Below code is to untrim the whitespaces in text fields for Customer Message in Supra Editor.
                    if (dgv.Name == dgvCustomMessages.Name)
                    {
                        // For custom message rows, except on the excluded message type, a value
                        // equal to its default after trimming is replaced: with empty in
                        // pre-inspection mode, with DefMessage otherwise. Values that differ are
                        // stored untrimmed, so spaces the user typed survive.
                        if (MessageAdapter.m_enum_MessageType != enum_MessageType.SupraV3NetworkMessage)
                        {
                            // Nulls become empty first, so the Trim calls below cannot throw.
                            if (String.IsNullOrEmpty(element.Value)) element.Value = String.Empty;
                            if (String.IsNullOrEmpty(element.DefaultValue)) element.DefaultValue = String.Empty;
                            if (element.Value.Trim() == element.DefaultValue.Trim())
                            {
                                if (this.setupMode == EnumSetupModes.SupraPreInspection)
                                    element.Value = String.Empty;
                                else
                                    element.Value = DefMessage;
                            }
                        }
                    }


                    // ExecuteFunction gets the element and the row through uiContext, so both are
                    // set before the OnValueChange handlers run.
                    ISectionElementFunctionHandler[] handlers = element.GetFunctionHandlers();
                    if (handlers != null && handlers.Length > 0)
                    {
                        uiContext.Element = element;
                        uiContext.Control = row;
                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                    }

                    // This runs after the handlers. When the typed text was exactly "70" and the
                    // unit is "°F", the stored value is forced to "21.2", replacing whatever the
                    // conversion or the handlers produced.
                    if (element.Name == "ProductShieldFreshTemp")
                    {
                        if ((RebootReset == "70") && (element.Unit == "°F"))
                        {

                            element.Value = "21.2";
                            
                        }

                    }
 
                }
                

                // Runs for every mapped element, including rows skipped above. Editable rows
                // tagged "False" in the sensors grid whose value cell is a combo box are reset to
                // the first enumeration key, so Enumeration needs at least one entry.
                if (element != null)
                {
                    // ISE for setup editor
                    if (!row.ReadOnly && row.Tag.ToString() == "False")
                    {
                        if (dgv != null && dgv.Name == dgvSensors.Name)
                        {
                            if(row.Cells[columnValueName] is DataGridViewComboBoxCell) {
                                element.Value = element.Enumeration[0].Key.ToString();
                                
                            }
                            
                        }
                    }
                    
                }
            }

           
        }

        #region Path For New Level
        /// <summary>
        /// Turns a path into the name used for saving, based on the current offline device. With no
        /// current device, strPath is returned unchanged.
        /// </summary>
        private string GetFileNameFromPath(string strPath)
        {

            string fileName = strPath;

            if (UIManager.CurrentDevice != null)
            {
                if (UIManager.CurrentDevice.deviceType == Renritia.DataLink.enum_OfflineDevice.File)
                {
                    // File devices: the name is taken to start with the device ID and one
                    // separator character, which are cut off without checking. Example: ID 12345
                    // and "12345_Model.xml" give an ID length of 5, lStrLen 15 − 5 − 1 = 9, and
                    // Substring(6, 9) = "Model.xml".
                    FileInfo tmpFileInfo = new FileInfo(strPath);

                    int controllerIDLength = UIManager.CurrentDevice.deviceID.ToString().Length;
                    int lStrLen = tmpFileInfo.Name.Length - controllerIDLength - 1;

                    // Because lStrLen equals Name.Length − ID length − 1, this test passes exactly
                    // when the name is longer than the ID. A name no longer than the ID falls back
                    // to the model number plus "_Defaults".
                    if (tmpFileInfo.Name.Length > controllerIDLength && tmpFileInfo.Name.Length > controllerIDLength + lStrLen)
                        fileName = tmpFileInfo.Name.Substring(controllerIDLength + 1, lStrLen);
                    else
                        fileName = selectedModelNumber + "_Defaults";
                }
                else if (Utilities.glblnIsAdvanceUSBOperation && UIManager.CurrentDevice.deviceType == Renritia.DataLink.enum_OfflineDevice.CommPortDevice)
                {
                    //For Advance USB Download operation instead of Com Port name need to save with controller ID
                    FileInfo tmpFileInfo = new FileInfo(strPath);

                    // Advanced USB downloads on a comm port strip the ID prefix the same way, but
                    // keep strPath unchanged when the name is too short.
                    int controllerIDLength = UIManager.CurrentDevice.deviceID.ToString().Length;
                    int lStrLen = tmpFileInfo.Name.Length - controllerIDLength - 1;

                    if (tmpFileInfo.Name.Length > controllerIDLength && tmpFileInfo.Name.Length > controllerIDLength + lStrLen)
                        fileName = tmpFileInfo.Name.Substring(controllerIDLength + 1, lStrLen);
                }
                else
                {
                    // Any other device keeps the file name with its extension, dropping only the
                    // directory.
                    FileInfo tmpFileInfo = new FileInfo(strPath);
                    fileName = tmpFileInfo.Name;
                }
            }

            return fileName;
        }
        #endregion


        /// <summary>
        /// Moves the user to a grid row that failed validation. errorData maps each DataGridView to
        /// a List&lt;int&gt; of row indices, and only the first index of each list is used. If
        /// several grids qualify, the one enumerated last wins, and Hashtable order is not defined.
        /// Any exception, such as a failed cast, is logged and swallowed.
        /// </summary>
        public void IndicateErrors(Hashtable errorData)
        {
            try
            {


                IDictionaryEnumerator enumerator = errorData.GetEnumerator();

                DataGridView tmpDGV = null;
                int rowIndex = -1;
                while (enumerator.MoveNext())
                {
                    DataGridView dgv = (DataGridView)enumerator.Key;
                    List<int> list = (List<int>)enumerator.Value;
                    // A grid counts only when its first listed row is tagged "True"; a row with a
                    // null Tag throws and ends the method through the catch.
                    if (list != null && list.Count > 0 && ((DataGridView)enumerator.Key).Rows[list[0]].Tag.ToString() == "True")
                    {
                        rowIndex = list[0];
                        tmpDGV = dgv;
                    }
                    
                }

                if (tmpDGV != null)
                {
                    // A grid hosted in a TableLayoutPanel sits one level deeper, so the panel's
                    // parent is taken as the tab page. The page's parent must be the library
                    // TabControl for the cast to succeed.
                    Control par;
                    if (tmpDGV.Parent.GetType().Name == "TableLayoutPanel")
                    {
                        par = tmpDGV.Parent;
                    }
                    else
                    {
                        par = tmpDGV;
                    }
                    TabPage tb = (TabPage)((par).Parent);
                    ((Renritia.ControlLibrary.TabControl)(tb.Parent)).SelectedTab = tb;
                    if (rowIndex != -1)
                    {
                        // Configuration and functional grids are split into groups behind toolbar
                        // buttons named "tsb" plus the group name, so the group holding rowIndex
                        // has to be found and selected.
                        if (tmpDGV.Name == dgvConfiguration.Name)
                        {
                            string GroupName = "";

                            // With the initial element list present, the group is the last Heading
                            // seen before the element whose mapped row has index rowIndex. If
                            // InitelementConfig is set but tmpConfig is null, GroupName stays
                            // empty and the lookup is for "tsb".
                            if (this.InitelementConfig != null)
                            {
                                if (this.tmpConfig != null)
                                {
                                    foreach (ISectionElement element in this.InitelementConfig)
                                    {
                                        if (element.Type == DataTypes.Heading.ToString())
                                        {
                                            GroupName = element.Name;
                                        }
                                        if (uiContext.ControlMapper.ContainsKey(element.Name) && ((DataGridViewRow)(uiContext.ControlMapper[element.Name])).Index == rowIndex)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the groupings dictionary maps each group name to its
                                // first row index and must enumerate in ascending index order.
                                // Example: {A:0, B:5, C:12} with rowIndex 7 picks B, because C's
                                // start of 12 stops the loop.
                                foreach (string name in this.ConfigurationGroupingsDictionary.Keys)
                                {
                                    int index = this.ConfigurationGroupingsDictionary[name];
                                    if (rowIndex < index) break;
                                    GroupName = name;
                                }

                            }

                            string tsbName = "tsb" + GroupName;
                            Renritia.ControlLibrary.TabStripButton tsb = (Renritia.ControlLibrary.TabStripButton)this.tsConfiguration.Items[tsbName];
                            this.tsConfiguration.SelectedTab = tsb;
                            this.MakeVisibleConfigGroupItems(tsb);
                        }
                        else if (tmpDGV.Name == dgvFunctional.Name)
                        {
                            // Same group search for the functional grid, using its own element
                            // list, groupings dictionary and toolbar.
                            string GroupName = "";

                            if (this.InitelementFunc != null)
                            {
                                if (this.tmpFunc != null)
                                {
                                    foreach (ISectionElement element in this.InitelementFunc)
                                    {
                                        if (element.Type == DataTypes.Heading.ToString())
                                        {
                                            GroupName = element.Name;
                                        }
                                        if (uiContext.ControlMapper.ContainsKey(element.Name) && ((DataGridViewRow)(uiContext.ControlMapper[element.Name])).Index == rowIndex)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (string name in this.FunctionalGroupingsDictionary.Keys)
                                {
                                    int index = this.FunctionalGroupingsDictionary[name];
                                    if (rowIndex < index) break;
                                    GroupName = name;
                                }

                            }

                            string tsbName = "tsb" + GroupName;
                            Renritia.ControlLibrary.TabStripButton tsb = (Renritia.ControlLibrary.TabStripButton)this.tsFunctional.Items[tsbName];
                            this.tsFunctional.SelectedTab = tsb;
                            this.MakeVisibleFunctionalGroupItems(tsb);
                        }

                    }
                }

            

            
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #region #1861 - While unchecking "Use for all intellisets" option, LockoutBits should be updated

        /// <summary>
        /// Finds the element named defaultElementName inside one intelliset. The dictionary maps
        /// intelliset names to Hashtables of ISection objects; sections are searched in Hashtable
        /// order and the first match wins. Returns null when the intelliset is absent or no section
        /// has the element; null sections are skipped.
        /// </summary>
        private ISectionElement GetChildIntellisetElement(Dictionary<string,Hashtable> tempIntellisetDictionary,string intellisetName,string defaultElementName){

            ISectionElement element = null;
            bool foundElement = false;
            // The key is matched by scanning entries rather than by lookup. The break at the end
            // stops after the one matching intelliset, whether or not the element was found.
            foreach (KeyValuePair<string, Hashtable> entry in tempIntellisetDictionary)
            {
                if (entry.Key == intellisetName)
                {
                    
                    IDictionaryEnumerator enumerator = entry.Value.GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        ISection section = null;
                        section = (ISection)enumerator.Value;
                        if (section != null)
                        {
                            ISectionElement[] objElement = section.GetSectionElements();
                            for (int i = 0; i < objElement.Length; i++)
                            {
                                ISectionElement elementTemp = null;
                                elementTemp = objElement[i];
                                    if (elementTemp.Name == defaultElementName)
                                    {
                                        element = elementTemp;
                                        foundElement = true;
                                        break;
                                    }
                            }
                            // foundElement carries the inner break out of the section loop.
                            if (foundElement)
                            {
                                break;
                            }
                        }
                    }

                    break;
                }

            }
            return element;
        }


        #endregion //1861

        #region Convert Temperature values
        /// <summary>
        /// With Fahrenheit selected, converts a stored temperature, updates value in place and
        /// returns the number. With any other unit it returns the parsed number and leaves value
        /// untouched. Null or empty input returns 0 at once.
        /// </summary>
        private float ConvertTemperature(ISectionElement element, ref string value, bool isDelta)
        {
            try
            {
                if (string.IsNullOrEmpty(value)) return 0;

                float retValue;
                // TryParse leaves retValue at 0 for text that does not parse. That 0 then goes
                // through the formula like any number, becoming 32 for an absolute temperature
                // before rounding.
                float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out retValue);
                MasterXMLReader masterXMLReader = new MasterXMLReader();
                if (Renritia.Common.Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                {

                    // Deltas only scale, so 5 becomes 9; absolute values also shift, so 21 becomes
                    // 1.8 × 21 + 32 = 69.8.
                    if (isDelta)
                    {
                        retValue = (float)(1.8 * retValue);
                    }
                    else
                    {
                        retValue = (float)(1.8 * retValue + 32);
                    }

                    // The result is snapped to the element's Increment by RoundFloatToIncrement,
                    // then rounded to one decimal. It is written back with the current culture,
                    // not Utilities.culture.
                    retValue = RoundFloatToIncrement(element.Increment, retValue);
                    retValue = (float)Math.Round(retValue, 1);

                    value = retValue.ToString();
                }
                return retValue;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as 0, which callers cannot tell apart from a
                // real 0.
                ZenithExceptionHandler.LogExceptions(ex);
                return 0;
            }
        }
        #endregion

        #region SetForeColor
        /// <summary>
        /// Builds a new cell style on every call. With setColor false the text is black for every
        /// color choice; with setColor true it is gray, green or brown for those choices and red
        /// for any other. The background is light gray in every case.
        /// </summary>
        private DataGridViewCellStyle SetForeColor(bool setColor, EnumForeColor color)
        {
            AuditHandler.Trace("Enter: SetForeColor");
            DataGridViewCellStyle style = new DataGridViewCellStyle();

            style.ForeColor = setColor ? Color.Red : Color.Black;
            if (color == EnumForeColor.LightGray) style.ForeColor = setColor ? Color.Gray : Color.Black;
            else if (color == EnumForeColor.Green) style.ForeColor = setColor ? Color.Green : Color.Black;
            else if (color == EnumForeColor.Brown) style.ForeColor = setColor ? Color.Brown : Color.Black;
            style.BackColor = Color.LightGray;
            AuditHandler.Trace("Exit: SetForeColor");
            return style;
        }
        #endregion

        #region Check For RAT2
        /// <summary>
        /// Keeps the TempControl combo's "Return Air 2" and "Curb Return Air" options in line with
        /// the remote sensor roles. Legacy intellisets read the sensor rows directly. New
        /// intellisets rely on IsRAT2Set and IsCurbRATSet, which must already be current when this
        /// runs.
        /// </summary>
        private void CheckForRAT2AndTempControlValidation()
        {
            if (!CheckIsNewIntelliset)
            {
                MasterXMLReader mxlreader = new MasterXMLReader();
                // Uses the base model name when the master XML has one, otherwise the selected
                // model number itself.
                string txtmdlnum = mxlreader.GetBaseModelNameByModelName(selectedModelNumber);
                if (string.IsNullOrEmpty(txtmdlnum)) txtmdlnum = selectedModelNumber;
                // The listed models are checked on sensor 2 when a RemoteTempSensor2 row exists.
                // All others fall back to sensor 3, except the four excluded base models, for
                // which nothing changes.
                if ((selectedModelNumber == "NDW136N0AF0" || selectedModelNumber == "NDW236N0AF0" || selectedModelNumber == "NDW176N0AF0" || selectedModelNumber == "NDW276N0AF0" || txtmdlnum == "NDKA3HN6LFJ2" || txtmdlnum == "NDKA3HN6LFJ3") && uiContext.ControlMapper.ContainsKey("RemoteTempSensor2"))
                {
                    CheckIfRemoteTempSensor2SetToRAT2();
                }
                else
                {
                    if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor3"))
                        if (txtmdlnum != "NDK537N6LHD2" && txtmdlnum != "NDK537N6LHD3" && txtmdlnum != "NDVE7FN6LHD2" && txtmdlnum != "NDVE7FN6LHD3")
                            CheckIfRemoteTempSensor3SetToRAT2();
                }
            }
            else
            {
                //New Variable Speed Ignition Systems-Reference Temperature Sensors-7.2
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    if (IsRAT2Set || IsCurbRATSet)
                    {
                        // Cells[2] of the TempControl row is cast to a combo cell, so that column
                        // must hold one.
                        DataGridViewComboBoxCell dgvcombo = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];

                        // Curb takes precedence: only "Curb Return Air" is added, and an existing
                        // "Return Air 2" is left in the list. "Return Air 2" is added only when
                        // neither option is present.
                        if (IsCurbRATSet)
                        {
                            if (!dgvcombo.Items.Contains("Curb Return Air"))
                            {
                                dgvcombo.Items.Add("Curb Return Air");

                            }
                        }
                        else if (!dgvcombo.Items.Contains("Return Air 2") && !dgvcombo.Items.Contains("Curb Return Air"))
                        {
                            dgvcombo.Items.Add("Return Air 2");

                        }


                    }
                    else
                    {
                        // With neither flag set, a selection of either option is first moved to
                        // the first item, so the cell never holds a value that is about to leave
                        // its Items. Only then are both options removed.
                        DataGridViewRow tempRow = (DataGridViewRow)uiContext.ControlMapper["TempControl"];

                        DataGridViewComboBoxCell dgvcombo = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];
                        if (tempRow.Cells[2].EditedFormattedValue.ToString() == "Return Air 2" || tempRow.Cells[2].EditedFormattedValue.ToString() == "Curb Return Air")
                        {
                            dgvcombo.Value = dgvcombo.Items[0];
                        }

                        if (dgvcombo.Items.Contains("Return Air 2"))
                        {
                            dgvcombo.Items.Remove("Return Air 2");

                        }
                        if (dgvcombo.Items.Contains("Curb Return Air"))
                        {
                            dgvcombo.Items.Remove("Curb Return Air");

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cell 3 holds the sensor's role, which decides which option is added; the other one, left
        /// from an earlier pass, is removed. IsRAT2Set is raised in both cases.
        /// </summary>
        private void CheckIfRemoteTempSensor2SetToRAT2()
        {
            // The caller checks that RemoteTempSensor2 is mapped. The text "RAT-2" or "CURB RAT"
            // in cell 3 counts as set.
            DataGridViewRow RemoteTempSensor2Row = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor2"];
            if (RemoteTempSensor2Row.Cells[3].EditedFormattedValue.ToString() == "RAT-2" || RemoteTempSensor2Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
            {
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    DataGridViewComboBoxCell dgvcombo = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];
                    if (RemoteTempSensor2Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
                    {
                        UIManager.RemoveComboOption(dgvcombo, "Return Air 2");
                        if (!dgvcombo.Items.Contains("Curb Return Air"))
                        {
                            dgvcombo.Items.Add("Curb Return Air");
                        }
                        // Choosing "RAT-2" later does not lower this flag; only the branch for
                        // other roles clears it.
                        IsCurbRATSet = true;
                    }
                    else
                    {
                        UIManager.RemoveComboOption(dgvcombo, "Curb Return Air");
                        if (!dgvcombo.Items.Contains("Return Air 2") && !dgvcombo.Items.Contains("Curb Return Air"))
                        {
                            dgvcombo.Items.Add("Return Air 2");
                        }
                    }
                    // In this method IsRAT2Set is raised only when a TempControl row exists.
                    IsRAT2Set = true;
                }

            }
            else
            {
                // Any other role clears both flags, resets a selection of either option to the
                // first item and removes both options.
                IsRAT2Set = false;
                IsCurbRATSet = false;
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    DataGridViewRow tempRow = (DataGridViewRow)uiContext.ControlMapper["TempControl"];
                    DataGridViewComboBoxCell dgvcombo = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];
                    if (tempRow.Cells[2].EditedFormattedValue.ToString() == "Return Air 2" || tempRow.Cells[2].EditedFormattedValue.ToString() == "Curb Return Air")
                    {
                        dgvcombo.Value = dgvcombo.Items[0];
                    }

                    if (dgvcombo.Items.Contains("Return Air 2"))
                    {
                        dgvcombo.Items.Remove("Return Air 2");

                    }
                    if (dgvcombo.Items.Contains("Curb Return Air"))
                    {
                        dgvcombo.Items.Remove("Curb Return Air");

                    }
                }
            }
        }

        /// <summary>
        /// Same logic as the sensor 2 check, applied to the role in RemoteTempSensor3's cell 3.
        /// </summary>
        private void CheckIfRemoteTempSensor3SetToRAT2()
        {
            DataGridViewRow RemoteTempSensor3Row = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor3"];
            if (RemoteTempSensor3Row.Cells[3].EditedFormattedValue.ToString() == "RAT-2" || RemoteTempSensor3Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
            {
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    DataGridViewComboBoxCell dgvcombo = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];
                    if (RemoteTempSensor3Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
                    {
                        UIManager.RemoveComboOption(dgvcombo, "Return Air 2");
                        if (!dgvcombo.Items.Contains("Curb Return Air"))
                        {
                            dgvcombo.Items.Add("Curb Return Air");
                        }
                        IsCurbRATSet = true;
                    }
                    else
                    {
                        UIManager.RemoveComboOption(dgvcombo, "Curb Return Air");
                        if (!dgvcombo.Items.Contains("Return Air 2") && !dgvcombo.Items.Contains("Curb Return Air"))
                        {
                            dgvcombo.Items.Add("Return Air 2");
                        }
                    }
                }
                // Here IsRAT2Set is raised even when no TempControl row is mapped.
                IsRAT2Set = true;

            }
            else
            {
                // Clearing both flags here is what lets the new-intelliset path of
                // CheckForRAT2AndTempControlValidation strip both options later.
                IsRAT2Set = false;
                IsCurbRATSet = false;
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    DataGridViewRow tempRow = (DataGridViewRow)uiContext.ControlMapper["TempControl"];
                    DataGridViewComboBoxCell dgvcombo = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];
                    if (tempRow.Cells[2].EditedFormattedValue.ToString() == "Return Air 2" || tempRow.Cells[2].EditedFormattedValue.ToString() == "Curb Return Air")
                    {
                        dgvcombo.Value = dgvcombo.Items[0];
                    }

                    if (dgvcombo.Items.Contains("Return Air 2"))
                    {
                        dgvcombo.Items.Remove("Return Air 2");

                    }
                    if (dgvcombo.Items.Contains("Curb Return Air"))
                    {
                        dgvcombo.Items.Remove("Curb Return Air");

                    }
                }
            }
        }
        #endregion

       
    }
}
