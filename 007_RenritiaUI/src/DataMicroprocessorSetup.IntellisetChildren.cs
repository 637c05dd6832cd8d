/*
 * Connects the setup form's parameter grids to the docked Intelliset window and keeps the "use for
 * all intellisets" flags on its elements consistent. LoadIntellisetWindow finds or builds the
 * Intelliset tool window and hooks its events, and each update event reloads the grids through
 * GetDataGrid. FilterUseInIntelliset copies the shared flag from the standard intelliset onto the
 * form's element map, or in REMOVEMOISTURE mode forces it on and resets values. It then calls
 * VerifyIntellisetChildMap to push parent flags down to their child elements.
 * ProcessChildIntellisetSameValues compares the shared elements across every current intelliset,
 * using GetChildIntellisetElement for name lookups, and shows the matching ones in a dialog. The
 * write-on-card helpers keep two checkboxes and the elements' WriteOnCard flags in step in both
 * directions.
 */
#region USING
using System;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Windows;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Controls;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Excel = Microsoft.Office.Interop.Excel;
#endregion
namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Functions
        /// <summary>
        /// Sets the localized text of the tab strip buttons
        /// </summary>
        void LocalizeTabStripButtons()
        {
            // Each tab strip button takes its caption from ControlResource, so the text follows
            // the resource culture that is active when this method runs rather than the designer
            // text.
            tsbSetPointAndRangeLock.Text = ControlResource.TsbSetpointRangeLock;
            tsbStartStopSetting.Text = ControlResource.TsbStartStopSettings;
            tsbIntellisetAndProductShieldSettings.Text = ControlResource.TsbIntellisetProductShieldSettings;
            tsbEngineSettings.Text = ControlResource.TsbEngineSettings;
            tsbAlarmSettings.Text = ControlResource.TsbAlarmSettings;
            tsbOtherSettings.Text = ControlResource.TsbOtherSettings;
            tsbRailSettings.Text = ControlResource.TsbRailSettings;
            tsbRemoteSensorsAndSwitches.Text = ControlResource.TsbRemoteSensorsAndSwitches;
            tsbMeters.Text = ControlResource.TsbMeters;
            tsbAutoFreshAirSettings.Text = ControlResource.TsbAutoFreshAirSettings;
            tsbDisplayAllParameters.Text = ControlResource.TsbDisplayAllParameters;
            tsbEconomySettings.Text = ControlResource.TsbEconomySettings;
            tsbTemperatureControlSettings.Text = ControlResource.TsbTemperatureControlSettigns;
            tsbStartStopSettingsFunctional.Text = ControlResource.TsbStartOrStopSettings;
            tsbOverrides.Text = ControlResource.TsbOverrides;
            tsbViewingPreferences.Text = ControlResource.TsbViewingPreferences;
            tsbResetMaintenanceHourMeters.Text = ControlResource.TsbResetMaintenanceHourMeters;
            tsbFunctionalOtherSettings.Text = ControlResource.TsbFunctionalOtherSettings;
            // The functional tab's "display all" button reuses the same resource string as the
            // configuration tab's button.
            tsbDisplayAllParametersFunctional.Text = ControlResource.TsbDisplayAllParameters;
            AuditHandler.Trace("Exit: Localize");
          
        }

        /// <summary>
        /// Copies a checkbox state onto the WriteOnCard flag of an element, but only for product
        /// shield elements in dgvConfiguration and custom message elements in dgvCustomMessages.
        /// Any other grid and element pair leaves the element unchanged. The grid is matched by its
        /// Name string, so renaming either grid control silently disables the branch for that grid.
        /// </summary>
        void SetWriteOnCardValue(DataGridView dgv, ref ISectionElement element)
        {
            AuditHandler.Trace("Enter: SetWriteOnCardValue");
            // Both the grid name and membership of the element name in productShieldIdCollection
            // must hold, so a product shield name shown in another grid is ignored.
            if (dgv.Name == "dgvConfiguration" && productShieldIdCollection.Contains(element.Name))
            {
                if (chkWriteProductShieldParameters.Checked)
                {
                    element.WriteOnCard = true;
                }
                else
                {
                    element.WriteOnCard = false;
                }
            }
            else if (dgv.Name == "dgvCustomMessages" && customMessageIdCollection.Contains(element.Name))
            {
                if (chkCustomDisplayMessage.Checked)
                {
                    element.WriteOnCard = true;
                }
                else
                {
                    // Unlike the product shield branch, clearing the custom message checkbox also
                    // discards the edited text by restoring DefaultValue. A message that is turned
                    // off and then on again therefore comes back with its default text.
                    element.WriteOnCard = false;
                    element.Value = element.DefaultValue; // while unchecking CustomDisplayMsg Enabled, Reset the value to default 
                }
            }
            AuditHandler.Trace("Exit: SetWriteOnCardValue");
        }

        /// <summary>
        /// Reverse of SetWriteOnCardValue: it loads a checkbox from an element's flag. It only ever
        /// sets a checkbox to true, because the assignment sits inside the WriteOnCard test. A
        /// checkbox that is already checked stays checked even when a later element in the same
        /// group has WriteOnCard false.
        /// </summary>
        void GetWriteOnCardValue(ISectionElement element)
        {
            AuditHandler.Trace("Enter: GetWriteOnCardValue");
            if (element.WriteOnCard)
            {
                // Product shield membership is tested before custom messages, so a name in both
                // collections only drives chkWriteProductShieldParameters.
                if (productShieldIdCollection.Contains(element.Name))
                {
                    chkWriteProductShieldParameters.Checked = element.WriteOnCard;
                }
                else if (customMessageIdCollection.Contains(element.Name))
                {
                    chkCustomDisplayMessage.Checked = element.WriteOnCard;
                }
            }
            AuditHandler.Trace("Exit: GetWriteOnCardValue");
        }

        /// <summary>
        /// Returns the Intelliset control hosted in a docked tool window, reusing the window if the
        /// dock manager already has one and creating it otherwise. Precondition: this form's Parent
        /// must be a ToolWindow, or the cast throws before any lookup.
        /// </summary>
        Intelliset LoadIntellisetWindow()
        {
            AuditHandler.Trace("Enter: LoadIntellisetWindow");
            DockManager dManager = ((ToolWindow)this.Parent).DockManager;
            // The lookup key is the type's full name, and a newly created window gets the same key
            // from intelliset.GetType().ToString() below, so the second and later calls take the
            // reuse path.
            intellisetToolWindow = dManager.ToolWindows[typeof(Intelliset).FullName];
            if (intellisetToolWindow != null)
            {
                // Finding the hosted form relies on its control Name equalling the short type
                // name.
                intelliset = (Intelliset)intellisetToolWindow.Controls[typeof(Intelliset).Name];
                // Removing each handler before adding it keeps exactly one subscription from this
                // form, even though this path may run many times for the same Intelliset instance.
                // Without the removal, every reload would fire intelliset_SelectingIntelliset and
                // intelliset_UpdateIntelliset once more.
                intelliset.SelectingIntelliset -= new Intelliset.SelectingIntellisetHandler(intelliset_SelectingIntelliset);
                intelliset.SelectingIntelliset += new Intelliset.SelectingIntellisetHandler(intelliset_SelectingIntelliset);
                intelliset.UpdateIntelliset -= new Intelliset.UpdateIntellisetHandler(intelliset_UpdateIntelliset);
                intelliset.UpdateIntelliset += new Intelliset.UpdateIntellisetHandler(intelliset_UpdateIntelliset);
                if (!intellisetToolWindow.Active)
                {
                    intellisetToolWindow.Activate();
                }
                return intelliset;
            }

            // The Intelliset is built in temperature and range lock mode only when this form's
            // setup mode is TempAndRangeLock. A reused window keeps whatever mode it was created
            // with.
            bool IsTempAndRangeLockRequired = SetupModes == Enumerations.EnumSetupModes.TempAndRangeLock;
            intelliset = new Intelliset(IsTempAndRangeLockRequired);
            // A Form must have TopLevel set to false before it can be added to another control's
            // Controls collection. Removing the border and docking it to fill makes it look like
            // ordinary content inside the tool window.
            intelliset.TopLevel = false;
            intelliset.FormBorderStyle = FormBorderStyle.None;
            intelliset.Dock = DockStyle.Fill;
            intelliset.Visible = true;
            intelliset.SelectingIntelliset += new Intelliset.SelectingIntellisetHandler(intelliset_SelectingIntelliset);
            intelliset.UpdateIntelliset += new Intelliset.UpdateIntellisetHandler(intelliset_UpdateIntelliset);
          
            intellisetToolWindow = new ToolWindow();
            intellisetToolWindow.Controls.Add(intelliset);
            intellisetToolWindow.DockManager = dManager;
            intellisetToolWindow.Text = intelliset.Text;
            intellisetToolWindow.Key = intelliset.GetType().ToString();
            // The window may be docked left, top or bottom, floated, or shown as a document. It
            // cannot dock right, auto-hide or attach.
            intellisetToolWindow.CanBecomeDocument = DefaultableBoolean.True;
            intellisetToolWindow.CanDockHostLeft = DefaultableBoolean.True;
            intellisetToolWindow.CanDockHostRight = DefaultableBoolean.False;
            intellisetToolWindow.CanDockHostTop = DefaultableBoolean.True;
            intellisetToolWindow.CanDockHostBottom = DefaultableBoolean.True;
            intellisetToolWindow.CanAutoHide = DefaultableBoolean.False;
            intellisetToolWindow.CanAttach = DefaultableBoolean.False;
            // The window is docked to the top of the dock manager before CanFloat is set.
            intellisetToolWindow.DockTo(dManager, DockOperationType.Top);
            intellisetToolWindow.CanFloat = DefaultableBoolean.True;
            AuditHandler.Trace("Exit: LoadIntellisetWindow");
            // This global flag is reset only when a new window is created, not on the reuse path.
            Renritia.Common.Utilities.glblnRangeProtectLoaded = false;
            return intelliset;
        }       

        /// <summary>
        /// Handler for the Intelliset's update event: it reloads the grids through GetDataGrid. Any
        /// exception is passed to HandleException as its message text only, so the stack trace is
        /// not kept.
        /// </summary>
        private void intelliset_UpdateIntelliset()
        {
            try
            {
                GetDataGrid();
            }
            catch (Exception ex)
            {
                HandleException(ex.Message);
            }
        }
        #region Commit Edit for every Intelliset selection

        /// <summary>
        /// Ends any cell edit that is still in progress in all nine parameter grids, so that a
        /// value the user has typed but not yet left reaches the cell before the intelliset
        /// selection changes. Without this, a half-finished edit in the active grid could be lost
        /// or applied to the newly selected intelliset.
        /// </summary>
        private void CommitEditRowsForIntelliset()
        {
            dgvConfiguration.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvFunctional.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvMeters.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvEvents.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvSensors.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvIntervals.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvCustomMessages.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvEventsAndIntervals.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvPrinter.CommitEdit(DataGridViewDataErrorContexts.Commit);
            
        }

        #endregion
        
        /// <summary>
        /// Walks every section of the standard intelliset and updates the matching entry in
        /// uiContext.ElementMapper. Elements that have no entry in the map are skipped. With
        /// isREMOVEMOISTURE false, each mapped element simply takes the standard intelliset's
        /// UseForAllIntellisets text. With true, every mapped element is marked as shared.
        /// </summary>
        void FilterUseInIntelliset(bool isREMOVEMOISTURE)
        {
            AuditHandler.Trace("Enter: FilterUseInIntelliset");
            ArrayList elementList = new ArrayList();
            IDictionaryEnumerator intellisetEnumerator = SettingsManager.Setup.GetIntellisetByName(SettingsManager.Setup.GetStandardIntelliset()).GetEnumerator();
            while (intellisetEnumerator.MoveNext())
            {
                ISection intelliset = (ISection)intellisetEnumerator.Value;
                if (intelliset != null)
                {
                    ISectionElement[] elements = intelliset.GetSectionElements();
                    if (elements != null)
                    {
                        foreach (ISectionElement element in elements)
                        {
                            ISectionElement e = uiContext.ElementMapper.ContainsKey(element.Name) ? (ISectionElement)uiContext.ElementMapper[element.Name] : null;
                            if (e != null)
                            {                          
                                // In REMOVEMOISTURE mode only the element named REMOVEMOISTURE
                                // stays enabled and is flagged to be written to the card, and
                                // every other mapped element is disabled.
                                if (isREMOVEMOISTURE)
                                {
                                    e.UseForAllIntellisets = "true";
                                    if (e.Name == "REMOVEMOISTURE")
                                    {
                                        e.Enable = true;
                                        e.WriteOnCard = true;
                                    }
                                    else
                                    {
                                        e.Enable = false;
                                    }
                                    // Values are reset to their defaults except for
                                    // REMOVEMOISTURE, SetPoint, Compartment1 and
                                    // CHECKATNEXTSERVICEINTERVAL, which keep what the user
                                    // entered.
                                    if (e.Name != "REMOVEMOISTURE" && e.Name != "SetPoint" && element.Name != "Compartment1" && element.Name != "CHECKATNEXTSERVICEINTERVAL")
                                    {
                                        e.Value = e.DefaultValue;
                                    }             
                                }
                                else
                                {
                                    e.UseForAllIntellisets = element.UseForAllIntellisets;
                                }
                            }
                        }
                    }
                }
            }
            // Runs after the flags are copied so that child elements inherit their parent's final
            // shared flag.
            VerifyIntellisetChildMap();
            AuditHandler.Trace("Exit: FilterUseInIntelliset");
        }

        /// <summary>
        /// For each parent name in intellisetchildMapCollection whose mapped element is marked
        /// shared ("true"), reads that parent's child names from MasterXMLReader and copies the
        /// parent's flag onto each child present in the map. Because only "true" parents are
        /// processed, children are only ever set to shared here and never unshared. Any exception
        /// ends the whole pass and is written to the CAN log, so parents after the failing one are
        /// not processed.
        /// </summary>
        void VerifyIntellisetChildMap()
        {
            try
            {
                MasterXMLReader MasterXML = new MasterXMLReader();
                foreach (string intellisetChildMapElement in intellisetchildMapCollection)
                {
                    if (uiContext.ElementMapper.ContainsKey(intellisetChildMapElement))
                    {
                        ISectionElement parentElement = (ISectionElement)uiContext.ElementMapper[intellisetChildMapElement];
                        if (parentElement != null && parentElement.UseForAllIntellisets == "true")
                        {
                            string[] intellisetChildMapElements = MasterXML.GetIntellisetChildMap(parentElement.Name);
                            foreach (string intellisetChildMapElement1 in intellisetChildMapElements)
                            {
                                // Child names are read from the map without a ContainsKey check,
                                // unlike the parent names; a null result is skipped.
                                ISectionElement childElement = (ISectionElement)uiContext.ElementMapper[intellisetChildMapElement1];
                                if (childElement != null)
                                {
                                    childElement.UseForAllIntellisets = parentElement.UseForAllIntellisets;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                Renritia.Common.CANLogger.WriteLog(exe.ToString());
            }
        }

        /// <summary>
        /// Finds shared parameters whose values are equal across all current intellisets and shows
        /// them in a DotSetConversionInfo dialog, grouped by section. Nothing is shown when there
        /// is at most one intelliset or when no parameter qualifies. Returns true once processing
        /// finishes and false if any exception was thrown, which is caught without rethrowing.
        /// </summary>
        private bool ProcessChildIntellisetSameValues()
        {
            bool bValueProcesssed = false;
            string paramIntelliset = "";
            try
            {
                Dictionary<string, string> configCustomDictionary = new Dictionary<string, string>();
                Dictionary<string, string> funcCustomDictionary = new Dictionary<string, string>();
                Dictionary<string, string> sensorsCustomDictionary = new Dictionary<string, string>();
                Dictionary<string, string> customCustomDictionary = new Dictionary<string, string>();


                // Maps a section caption to that section's name-to-value dictionary; only sections
                // with at least one entry are added.
                Dictionary<string, Dictionary<string, string>> columnsDictionary = null;
                columnsDictionary = new Dictionary<string, Dictionary<string, string>>();

                Dictionary<string, Hashtable> tempIntellisetDictionary = SettingsManager.Setup.GetCurrentIntelisets();
                // With a single intelliset there is nothing to compare against, so the method goes
                // straight to returning true.
                if (tempIntellisetDictionary != null && tempIntellisetDictionary.Count > 1)
                {
                    // Only the first intelliset in the dictionary is used as the parent, because
                    // of the break at the end of this loop body. Its key is kept in
                    // paramIntelliset for the dialog title.
                    foreach (KeyValuePair<string, Hashtable> paramIntellisetDictionary in tempIntellisetDictionary)
                    {
                        IDictionaryEnumerator intellisetEnumeratorOld = paramIntellisetDictionary.Value.GetEnumerator();
                        paramIntelliset = paramIntellisetDictionary.Key;
                        while (intellisetEnumeratorOld.MoveNext())
                        {
                            ISection intelliSet = null;
                            intelliSet = (ISection)intellisetEnumeratorOld.Value;
                            if (intelliSet != null)
                            {
                                ISectionElement[] elements = intelliSet.GetSectionElements();
                                if (elements != null)
                                {
                                    for (int elementCount = 0; elementCount < elements.Length; elementCount++)
                                    {
                                        ISectionElement curElementParentIntelliset = null;
                                        curElementParentIntelliset = (ISectionElement)elements[elementCount];

                                        // An element qualifies only if it is enabled, visible and
                                        // marked shared with the exact text "true". SleepMode,
                                        // MTMode and any name ending in "Lockout" are excluded.
                                        if (curElementParentIntelliset.Enable && curElementParentIntelliset.Visible && curElementParentIntelliset.Name != "SleepMode" && curElementParentIntelliset.Name != "MTMode" && curElementParentIntelliset.UseForAllIntellisets == "true"
                                            && !curElementParentIntelliset.Name.EndsWith("Lockout"))
                                        {
                                            bool bSameValue = false;
                                            ISectionElement curElementChildIntelliset = null;

                                            string strParentValue = string.Empty;
                                            string strChildValue = string.Empty;


                                            // Compares the parent element against the element with
                                            // the same name in each other intelliset. Intellisets
                                            // that lack the element, or where either value is
                                            // null, are skipped by continue and leave bSameValue
                                            // as it was. Example: parent 5, child A 5 and child B
                                            // missing gives true, while parent 5, A 5 and B 7
                                            // stops at B with false. If no other intelliset has
                                            // the element at all, the result stays false.
                                            foreach (KeyValuePair<string, Hashtable> tempIntelliset in tempIntellisetDictionary)
                                            {
                                                if (paramIntellisetDictionary.Key != tempIntelliset.Key)
                                                {
                                                    ISectionElement foundChildElement = GetChildIntellisetElement(tempIntellisetDictionary, tempIntelliset.Key, curElementParentIntelliset.Name);

                                                    if (foundChildElement != null && curElementParentIntelliset.Value != null && foundChildElement.Value != null)
                                                    {
                                                        curElementChildIntelliset = foundChildElement;
                                                        // In the CustomMessages section an empty or
                                                        // whitespace value is compared by its Text instead,
                                                        // so a blank message matches another blank one by
                                                        // label.
                                                        strChildValue = intelliSet.Name == "CustomMessages" ? (curElementChildIntelliset.Value.Trim() == string.Empty ? curElementChildIntelliset.Text : curElementChildIntelliset.Value) : (curElementChildIntelliset.Value);
                                                        strParentValue = intelliSet.Name == "CustomMessages" ? (curElementParentIntelliset.Value.Trim() == string.Empty ? curElementParentIntelliset.Text : curElementParentIntelliset.Value) : (curElementParentIntelliset.Value);
                                                    
                                                        bSameValue = (strParentValue == strChildValue ? true : false);
                                                        if (!bSameValue)
                                                            break;
                                                    }
                                                    else
                                                        continue;
                                                }
                                            }
                                            // After a match curElementChildIntelliset holds the
                                            // last child that was compared. The strings built
                                            // below are used only for display, since the
                                            // comparison has already been made on the raw values.
                                            if (bSameValue)
                                            {
                                                // Enumerated parameters are shown by the enum text
                                                // returned from GetEnumValue rather than by their
                                                // stored code.
                                                if (curElementParentIntelliset.Enumeration != null)
                                                {
                                                    strParentValue = ((SectionElement)curElementParentIntelliset).GetEnumValue(curElementParentIntelliset.Value);
                                                    strChildValue = ((SectionElement)curElementChildIntelliset).GetEnumValue(curElementChildIntelliset.Value);
                                                }
                                                else
                                                {
                                                    // Unit conversion for display happens only when the
                                                    // application's temperature unit is Fahrenheit. In
                                                    // Celsius mode the stored strings are shown as they
                                                    // are.
                                                    if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                                                    {

                                                        // CompressorRestartOffset gets its own conversion
                                                        // through PropertyHandlers, applied to both the
                                                        // child and the parent value.
                                                        if (curElementChildIntelliset.Name == "CompressorRestartOffset")
                                                        {
                                                            PropertyHandlers objPropHnd = new PropertyHandlers();
                                                            objPropHnd.ConvertCompRestartOffset((SectionElement)curElementChildIntelliset, ref strChildValue);
                                                            objPropHnd.ConvertCompRestartOffset((SectionElement)curElementParentIntelliset, ref strParentValue);
                                                        }
                                                        else if ((curElementChildIntelliset.Unit != null && curElementChildIntelliset.Unit == "°C") ||
                                                            ((curElementChildIntelliset.Name == "SetPoint" ||
                                                             curElementChildIntelliset.Name == "Compartment2SetPoint" ||
                                                             curElementChildIntelliset.Name == "Compartment3SetPoint" ||
                                                             curElementChildIntelliset.Name == "Range1MinimumTemp" ||
                                                             curElementChildIntelliset.Name == "Range1MaximumTemp" ||
                                                             curElementChildIntelliset.Name == "Range2MinimumTemp" ||
                                                             curElementChildIntelliset.Name == "Range2MaximumTemp" ||
                                                             curElementChildIntelliset.Name == "EngTempForSSRestart" ||
                                                             curElementChildIntelliset.Name == "MinSetpoint" ||
                                                             curElementChildIntelliset.Name == "MaxSetpoint" ||
                                                             curElementChildIntelliset.Name == "C2MinSetpoint" ||
                                                             curElementChildIntelliset.Name == "C2MaxSetpoint" ||
                                                             curElementChildIntelliset.Name == "C3MinSetpoint" ||
                                                             curElementChildIntelliset.Name == "C3MaxSetpoint" ||
                                                             curElementChildIntelliset.Name == "SupplyAirLimitS/S" ||
                                                             curElementChildIntelliset.Name == "SupplyAirLimitCont" ||
                                                             curElementChildIntelliset.Name == "C2SupplyAirLimitS/S" ||
                                                             curElementChildIntelliset.Name == "C2SupplyAirLimitCont" ||
                                                             curElementChildIntelliset.Name == "PerishRestartTemp" ||
                                                             curElementChildIntelliset.Name == "PerishOverrideTemp" ||
                                                             curElementChildIntelliset.Name == "FrozenRestartTemp" ||
                                                             curElementChildIntelliset.Name == "FrozenOverrideTemp" ||
                                                             curElementChildIntelliset.Name == "FrozenShutdownOffset")
                                                            && curElementChildIntelliset.Unit == "°F"))
                                                        {
                                                            // The supply air limit, perishable and frozen
                                                            // restart or override, and frozen shutdown names are
                                                            // converted with the flag set to true. Every other
                                                            // temperature name in the condition above is
                                                            // converted with it set to false. Child and parent
                                                            // always use the same flag.
                                                            if (curElementChildIntelliset.Name == "SupplyAirLimitS/S" || curElementChildIntelliset.Name == "SupplyAirLimitCont" || curElementChildIntelliset.Name == "C2SupplyAirLimitS/S" || curElementChildIntelliset.Name == "C2SupplyAirLimitCont" ||
                                                                curElementChildIntelliset.Name == "PerishRestartTemp" || curElementChildIntelliset.Name == "PerishOverrideTemp" || curElementChildIntelliset.Name == "FrozenRestartTemp" || curElementChildIntelliset.Name == "FrozenOverrideTemp" || curElementChildIntelliset.Name == "FrozenShutdownOffset")
                                                            {
                                                                ConvertTemperature(curElementChildIntelliset, ref strChildValue, true);
                                                                ConvertTemperature(curElementParentIntelliset, ref strParentValue, true); 
                                                            }
                                                            else
                                                            {
                                                                ConvertTemperature(curElementChildIntelliset, ref strChildValue, false);
                                                                ConvertTemperature(curElementParentIntelliset, ref strParentValue, false); 
                                                            }
                                                            
                                                        }
                                                        else if (curElementChildIntelliset.Name == "FreshProtectCont" || curElementChildIntelliset.Name == "FreshProtectStartStop" || curElementChildIntelliset.Name == "C2FreshProtectStartStop" || curElementChildIntelliset.Name == "C2FreshProtectCont")
                                                        {
                                                            // The fresh protect names are converted with the
                                                            // flag set to true even when their Unit is not "°C"
                                                            // or "°F".
                                                            ConvertTemperature(curElementChildIntelliset, ref strChildValue, true);
                                                            ConvertTemperature(curElementParentIntelliset, ref strParentValue, true);
                                                        }
                                                    }
                                                }

                                                // Appends the child's Unit to the display value, for
                                                // example "10" with Unit "°C" gives "10 °C". The
                                                // unit string is not changed by the conversions
                                                // above.
                                                string strCustomIntellisetValue = string.Format("{0} {1}", strChildValue, curElementChildIntelliset.Unit);
                                                // The section name picks which dialog group receives
                                                // the entry, and anything that is not Sensors,
                                                // CustomMessages or Functional goes to
                                                // Configuration. Within a group the first entry for
                                                // a Text wins and later ones are ignored.
                                                if (intelliSet.Name == "Sensors")
                                                {
                                                    if (!sensorsCustomDictionary.ContainsKey(curElementChildIntelliset.Text))
                                                        sensorsCustomDictionary.Add(curElementChildIntelliset.Text, strCustomIntellisetValue);
                                                }
                                                else if (intelliSet.Name == "CustomMessages")
                                                {
                                                    if (!customCustomDictionary.ContainsKey(curElementChildIntelliset.Text))
                                                        customCustomDictionary.Add(curElementChildIntelliset.Text, strCustomIntellisetValue);
                                                }
                                                else if (intelliSet.Name == "Functional")
                                                {
                                                    if (!funcCustomDictionary.ContainsKey(curElementChildIntelliset.Text))
                                                    {
                                                        //Need to apply different dispolay name for SS Perishable and Frozen min and max Runtime for Intellisets configured with SSmode=Compartment 1.
                                                        string strDisplayName = curElementChildIntelliset.Text;
                                                        // When stdIntellesetSSParamValue is "1", the frozen
                                                        // run, off and temperature parameters are left out
                                                        // entirely. The perishable ones are listed under
                                                        // generic names such as "Min Run Time".
                                                        if (stdIntellesetSSParamValue == "1")
                                                        {
                                                            // continue here skips to the next element of the
                                                            // parent section, so nothing is added for these
                                                            // frozen names.
                                                            if (curElementChildIntelliset.Name == "FrozenMinRunTime" || curElementChildIntelliset.Name == "FrozenMinOffTime" || curElementChildIntelliset.Name == "FrozenMaxOffTime" || curElementChildIntelliset.Name == "FrozenRestartTemp" || curElementChildIntelliset.Name == "FrozenOverrideTemp")
                                                                continue;
                                                            else if (curElementChildIntelliset.Name == "PerishMinRunTime")
                                                                strDisplayName = "Min Run Time";
                                                            else if (curElementChildIntelliset.Name == "PerishMinOffTime")
                                                                strDisplayName = "Min Off Time";
                                                            else if (curElementChildIntelliset.Name == "PerishMaxOffTime")
                                                                strDisplayName = "Max Off Time";
                                                            else if (curElementChildIntelliset.Name == "PerishRestartTemp")
                                                                strDisplayName = "Restart Temp";
                                                            else if (curElementChildIntelliset.Name == "PerishOverrideTemp")
                                                                strDisplayName = "Override Temp";
                                                            else if (curElementChildIntelliset.Name == "FreshProtectCont" || curElementChildIntelliset.Name == "C2FreshProtectCont")
                                                            {
                                                                // A fresh protect value stored exactly as the string
                                                                // "-12.10" is shown as "Off" instead of a
                                                                // temperature. Only this exact spelling matches.
                                                                if (curElementChildIntelliset.Value == "-12.10")
                                                                    strCustomIntellisetValue = "Off";
                                                            }
                                                            else if (curElementChildIntelliset.Name == "FreshProtectStartStop" || curElementChildIntelliset.Name == "C2FreshProtectStartStop")
                                                            {
                                                                if (curElementChildIntelliset.Value == "-12.10")
                                                                    strCustomIntellisetValue = "Off";
                                                            }
                                                        }
                                                        // The entry is stored under the possibly renamed
                                                        // display name, while the duplicate test above
                                                        // checked the element's original Text.
                                                        funcCustomDictionary.Add(strDisplayName, strCustomIntellisetValue);
                                                    }
                                                }
                                                else
                                                {
                                                    if (!configCustomDictionary.ContainsKey(curElementChildIntelliset.Text))
                                                        configCustomDictionary.Add(curElementChildIntelliset.Text, strCustomIntellisetValue);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        // Sections with no matching parameters are left out, so the dialog only
                        // gets groups that have content. The captions used here are the group
                        // titles the dialog receives.
                        if (configCustomDictionary.Count > 0)
                            columnsDictionary.Add("Configuration", configCustomDictionary);
                        if (funcCustomDictionary.Count > 0)
                            columnsDictionary.Add("Functional", funcCustomDictionary);
                        if (customCustomDictionary.Count > 0)
                            columnsDictionary.Add("Custom Messages", customCustomDictionary);
                        if (sensorsCustomDictionary.Count > 0)
                        {
                            columnsDictionary.Add("DataRecorder Sensors", sensorsCustomDictionary);
                        }

                        // Ends the outer loop after the first intelliset, so the remaining ones
                        // serve only as children for comparison.
                        break;                        
                    }

                    // The dialog opens only when at least one parameter in some section is equal
                    // across the intellisets.
                    if (columnsDictionary.Count > 0)
                    {
                        // The dialog runs in SameValueChildIntellisetMode with the parent
                        // intelliset's key, and it is modal, so this method waits until the user
                        // closes it.
                        Dialog.DotSetConversionInfo dotsetConversionInfo = new Dialog.DotSetConversionInfo(paramIntelliset, columnsDictionary, Dialog.DotSetConversionInfo.LaunchMode.SameValueChildIntellisetMode);
                        dotsetConversionInfo.ShowDialog();

                        // After the dialog closes, the four dictionaries are emptied.
                        // columnsDictionary still refers to them, so its groups become empty too.
                        if (configCustomDictionary != null)
                        {
                            configCustomDictionary.Clear();
                            configCustomDictionary = null;
                        }

                        if (funcCustomDictionary != null)
                        {
                            funcCustomDictionary.Clear();
                            funcCustomDictionary = null;
                        }

                        if (customCustomDictionary != null)
                        {
                            customCustomDictionary.Clear();
                            customCustomDictionary = null;
                        }

                        if (sensorsCustomDictionary != null)
                        {
                            sensorsCustomDictionary.Clear();
                            sensorsCustomDictionary = null;
                        }
                    }
                }
                // Reached both when comparisons ran and when there was nothing to compare; only an
                // exception keeps the result false.
                bValueProcesssed = true;
            }
            catch (Exception)
            {

            }
            return bValueProcesssed;
        }

        /// <summary>
        /// Returns the first element named defaultElementName in the intelliset whose key equals
        /// intellisetName, scanning its sections in enumeration order. Returns null if that key is
        /// absent or no section contains the name. At most one dictionary entry is searched,
        /// because the loop breaks after the matching key.
        /// </summary>
        private ISectionElement GetChildIntellisetElement(Dictionary<string, Hashtable> tempIntellisetDictionary, string intellisetName, string defaultElementName)
        {
            ISectionElement childIntellisetElement = null;
            bool IsFound = false;
            foreach (KeyValuePair<string, Hashtable> tempIntelliset in tempIntellisetDictionary)
            {
                if (tempIntelliset.Key == intellisetName)
                {
                    IDictionaryEnumerator intellisetEnumerator = tempIntelliset.Value.GetEnumerator();
                    while (intellisetEnumerator.MoveNext())
                    {
                        ISection intelliset = null;
                        intelliset = (ISection)intellisetEnumerator.Value;
                        if (intelliset != null)
                        {
                            ISectionElement[] tableElements = intelliset.GetSectionElements();
                            if (tableElements != null)
                            {
                                for (int tempElementCount = 0; tempElementCount < tableElements.Length; tempElementCount++)
                                {
                                    ISectionElement curElement = null;
                                    curElement = (ISectionElement)tableElements[tempElementCount];
                                    if (curElement.Name == defaultElementName)
                                    {
                                        childIntellisetElement = curElement;
                                        IsFound = true;
                                        break;
                                    }
                                }

                                // Stops scanning further sections as soon as a match is found, so
                                // when a name occurs in more than one section the first section
                                // enumerated wins.
                                if (IsFound)
                                    break;
                            }
                        }
                    }

                    // Leaves the dictionary loop once the named intelliset has been searched,
                    // whether or not the element was found.
                    break;
                }
            }

            return childIntellisetElement;
        }
        #endregion
    }
}
