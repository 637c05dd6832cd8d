/*
 * Switches the data-recorder sub-tabs and fills the form's grids from the section data held in the
 * shared iSections dictionary. The click handler turns a tab-strip button into a tab page by
 * dropping the first three characters of the button's name. It then either shows one slice of the
 * sensor rows or rebuilds the combined events, sensors and intervals grid. GetSectionValues
 * returns a section from iSections; when a controller is active and no settings file is loaded, it
 * first replaces that section with values read from the controller, adjusting AirGard
 * remote-sensor entries. The parameterless LoadDataGrid applies display orders from the master
 * XML, fills every grid through the two-argument LoadDataGrid overload, then validates, groups and
 * resets the edit flags.
 */
using System;
using System.Windows.Forms;


using Renritia.CANManager;
using Renritia.Common;
using Renritia.DataAccess;
using Renritia.DataLink;
using Renritia.Communication;
using static Renritia.Common.Enumerations;
using System.Collections.Generic;
using Renritia.Controls;
using Renritia.ControlLibrary;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using System.Diagnostics;
using Renritia.Framework;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.ComponentModel;

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {

        /// <summary>
        /// Method to load data on Sub Tabs from the Program Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcDataRecorderSubTab_Click(object sender, EventArgs e)
        {
            // Any exception is logged and swallowed, so a failed tab switch leaves the form open
            // and usable.
            try
            {
                // Removing the three-character prefix gives the suffix, and "tp" plus that suffix
                // names the page; for example a button named "tsbEvents" gives "Events" and
                // selects "tpEvents".
                tcDataRecorder.SelectedTab = tcDataRecorder.TabPages["tp" + ((TabStripButton)sender).Name.Remove(0, 3)];

                // "ContSensors" and "RecSensors" share the single tpSensors page and differ only
                // in which sensor rows remain visible.
                if (((TabStripButton)sender).Name.Remove(0, 3) == "ContSensors")
                {
                    // Replaces the page chosen from the button name, because both sensor views
                    // live on tpSensors.
                    tcDataRecorder.SelectedTab = tcDataRecorder.TabPages["tpSensors"];
                    // Every row is hidden first, so only the range made visible below shows.
                    for (int i = 0; i < dgvSensors.RowCount; i++)
                    {
                        dgvSensors.Rows[i].Visible = false;
                    }
                    if (dgvSensors.RowCount > 0)
                    {
                        // The first ten rows form this view; with 25 rows, rows 0 to 9 show here,
                        // while rows 10 to 24 show under "RecSensors".
                        for (int i = 0; i < 10; i++)
                        {
                            dgvSensors.Rows[i].Visible = true;
                        }
                    }
                }

                if (((TabStripButton)sender).Name.Remove(0, 3) == "RecSensors")
                {
                    tcDataRecorder.SelectedTab = tcDataRecorder.TabPages["tpSensors"];
                    for (int i = 0; i < dgvSensors.RowCount; i++)
                    {
                        dgvSensors.Rows[i].Visible = false;
                    }
                    if (dgvSensors.RowCount > 0)
                    {
                        // Starts at index 10, the row right after the ten rows shown for
                        // "ContSensors".
                        for (int i = 10; i < dgvSensors.RowCount; i++)
                        {
                            dgvSensors.Rows[i].Visible = true;
                        }
                    }
                }

                if (((TabStripButton)sender).Name.Remove(0, 3) == "DisplayAllParametersDataRecorder")
                {
                    // The combined grid is rebuilt on each click; right after Clear the count is
                    // zero, so the reload below runs.
                    dgvEventsAndIntervals.Rows.Clear();
                    if (dgvEventsAndIntervals.Rows.Count <= 0)
                    {
                        // The load order sets the row order: events, then sensors, then intervals,
                        // the same order the full LoadDataGrid uses.
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Events] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Sensors] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Intervals] as ISection);
                        // Runs on the freshly filled combined grid.
                        ReLoadDisplayAllDataRecorder();
                    }
                }

                AuditHandler.Trace("Exit: tcDataRecorderSubTab_Click");
            }
            catch (Exception err)
            {
                ZenithExceptionHandler.LogExceptions(err);
                CANLogger.WriteLog(err.ToString());
            }
        }

        /// <summary>
        /// Returns the Configuration object, depending on Section Name
        /// </summary>
        /// <param name="sectionName">Section Name requested by the caller</param>
        /// <returns>ISection Interface Object</returns>
        private ISection GetSectionValues(SectionName sectionName)
        {
            AuditHandler.Trace("Enter: GetSectionValues");

            // Stays null, and null is returned, when iSections is null or the entry for
            // sectionName is not an ISection.
            ISection configuration = null;
            if (iSections != null)
            {
                // Retrieve active controller values
                configuration = iSections[sectionName] as ISection;
                if (configuration != null)
                {
                    // Values come from the device only with a live controller and no loaded
                    // settings file; otherwise the cached section is used unchanged.
                    if (isActiveControllerAvailable && !hasSettingsFileLoaded)
                    {
                        // Members.isSensorConfig is true during the main fetch, cleared for the
                        // extra AirGard fetch, and set back to true afterward.
                        Members.isSensorConfig = true;
                        configuration = ControllerAdapter.ActiveController.GetInfo(sectionName, true);
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.AIRGARD && sectionName == SectionName.Sensors)
                        {
                            Members.isSensorConfig = false;
                            // A second fetch is made with isSensorConfig false; its elements are
                            // matched against the first fetch's elements by UniqueParameterID.
                            ISectionElement[] airGardSensorSectionElements = ControllerAdapter.ActiveController.GetInfo(sectionName, true).GetSectionElements();
                            ISectionElement[] sectionElements = configuration.GetSectionElements();
                            foreach (SectionElement sectionElement in airGardSensorSectionElements)
                            {
                                // Only elements whose name contains "RemoteSen" take part in the
                                // adjustment.
                                if (sectionElement.Name.Contains("RemoteSen"))
                                {
                                    foreach (SectionElement deviceConfigSectionElement in sectionElements)
                                    {
                                        // When the second fetch reports "0" for a remote sensor,
                                        // the matching element in the first fetch is set to "3";
                                        // the break stops after the first match.
                                        if (deviceConfigSectionElement.Name.Contains("RemoteSen")
                                            && sectionElement.UniqueParameterID == deviceConfigSectionElement.UniqueParameterID
                                            && sectionElement.Value == "0")
                                        {
                                            configuration.UpdateSectionElement(deviceConfigSectionElement.Name, "3");
                                            break;
                                        }
                                    }
                                }
                            }
                            Members.isSensorConfig = true;
                        }

                        // Removing and then adding replaces the cached entry, so later reads of
                        // iSections see the controller values.
                        if (configuration != null && iSections.ContainsKey(sectionName))
                            iSections.Remove(sectionName);

                        if (configuration != null && !iSections.ContainsKey(sectionName))
                            iSections.Add(sectionName, configuration);

                    }

                    // Runs for both cached and fetched sections, registering their elements with
                    // the element mapper.
                    AddSectionToElementMapper(configuration);
                }
            }

            AuditHandler.Trace("Exit: GetSectionValues");
            return configuration;


        }

        /// <summary>
        /// Populates data grid
        /// </summary>
        private void LoadDataGrid()
        {
            AuditHandler.Trace("Enter: LoadDataGrid");
            // Returns before any grid or dictionary is touched when the load comes from the
            // edit-file button.
            if (UIManager.FromEditFileBtnClick)
                return;
            // Records the temperature and pressure units in force when the load starts, stored as
            // ints.
            lviTempertureUnitsWhileLoading = (int)Members.TemperatureUnit;
            lviPressureUnitsWhileLoading = (int)Members.PressureUnit;
            // Both grouping dictionaries are emptied so that OnLoadGrouping at the end rebuilds
            // them from the new data.
            ConfigurationGroupingsDictionary.Clear();
            FunctionalGroupingsDictionary.Clear();
            CheckVisibilityOfDataGrids();
            // The progress bar is sized by the number of entries in the element mapper.
            int elementCount = uiContext.ElementMapper.Count;
            ProgressInit(elementCount);
            ShowStatusMessage("Loading Properties");

            if (iSections != null)
            {
                List<ChildElement> childElements;
                // With the Zenith settings strategy, configuration elements take their display
                // order from a separate dependency list.
                if (SettingsManager.Setup != null && SettingsManager.Setup.StrategyType.GetType() == typeof(ZenithSettingsStrategy))
                {
                    childElements = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderZenithConfigDependency");
                }
                else
                {
                    childElements = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderConfigDependency");
                }
                List<ChildElement> funelements = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderFunctionalDependency");
                List<ChildElement> sensorElements = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderSensorsDependency");

                tmpConfig = (ISection)iSections[SectionName.Configuration];
                tmpFunc = (ISection)iSections[SectionName.Functional];

                ISectionElement[] configsectionElements = null;
                ISectionElement[] fucsectionElements = null;

                // Functional elements are read only when a configuration section exists.
                if (tmpConfig != null)
                {
                    configsectionElements = tmpConfig.GetSectionElements();
                    fucsectionElements = tmpFunc.GetSectionElements();
                }


                if (configsectionElements != null)
                {
                    // Each element whose name matches a ChildElement takes that entry's
                    // DisplayOrder; when Find returns null, the element keeps its current order.
                    foreach (ISectionElement element in configsectionElements)
                    {
                        if (childElements != null)
                        {
                            ChildElement childElement = childElements.Find(delegate(ChildElement c)
                            {
                                return (c.Name == element.Name);
                            });

                            if (childElement != null)
                                element.DisplayOrder = childElement.DisplayOrder;
                        }
                    }
                }

                if (fucsectionElements != null)
                {
                    foreach (ISectionElement funelement in fucsectionElements)
                    {
                        if (funelements != null)
                        {
                            ChildElement childElement = funelements.Find(delegate(ChildElement c)
                            {
                                return (c.Name == funelement.Name);
                            });

                            if (childElement != null)
                                funelement.DisplayOrder = childElement.DisplayOrder;
                        }
                    }
                }

                ISectionElement[] recSensorSections = null;
                // Sensor display orders are applied only when a Sensors entry exists and is
                // non-null.
                if (iSections != null && iSections.Count > 0
                    && iSections[SectionName.Sensors] != null)
                {
                    recSensorSections = ((ISection)iSections[SectionName.Sensors]).GetSectionElements();

                    if (recSensorSections != null)
                    {
                        foreach (ISectionElement senSorElement in recSensorSections)
                        {
                            if (sensorElements != null)
                            {
                                ChildElement childElement = sensorElements.Find(delegate(ChildElement c)
                                {
                                    return (c.Name == senSorElement.Name);
                                });

                                if (childElement != null)
                                    senSorElement.DisplayOrder = childElement.DisplayOrder;
                            }
                        }
                    }
                }

                // Each grid is filled from its own section; dgvEventsAndIntervals then receives
                // three sections in a row to form the combined view.
                LoadDataGrid(dgvConfiguration, iSections[SectionName.Configuration] as ISection);
                LoadDataGrid(dgvFunctional, iSections[SectionName.Functional] as ISection);
                LoadDataGrid(dgvMeters, iSections[SectionName.Meters] as ISection);
                LoadDataGrid(dgvSensors, iSections[SectionName.Sensors] as ISection);
                LoadDataGrid(dgvEvents, iSections[SectionName.Events] as ISection);
                LoadDataGrid(dgvIntervals, iSections[SectionName.Intervals] as ISection);
                // Display All Parameters are also to be populated.
                LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Events] as ISection);
                LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Sensors] as ISection);
                LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Intervals] as ISection);
                LoadDataGrid(dgvCustomMessages, iSections[SectionName.CustomMessages] as ISection);
                // Disable custom messages tab in connected mode
                if (Members.ConnectionType == ConnectionType.CAN && SetupModes == EnumSetupModes.USEROFF)
                {
                    // In USER OFF mode it does not check if CCC is ON/OFF, it assumes CCC is ON for that reason we need to get Display Status from the CCC.
                    bool isCCC = false, isEav = false, isFail = false;
                    // Queries the selected CAN channel's device for its display status; only isEav
                    // is checked below.
                    CANDriver.GetInstance(Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel)).CheckDisplayStatus(out isCCC, out isEav, out isFail);
                    if (isEav)
                    {
                        // With that status reported, the custom-messages grid is emptied.
                        dgvCustomMessages.Rows.Clear();
                    }
                }
                else
                {
                    // In every other mode or connection type, the custom-messages grid stays
                    // editable.
                    dgvCustomMessages.ReadOnly = false;
                }  
            }

            // Column setup runs after all grids are filled, whether or not iSections was null.
            GridViewColumns();

            // Only the configuration, meters and functional grids are validated here.
            PerformValidation(this.dgvConfiguration);
            PerformValidation(this.dgvMeters);
            PerformValidation(this.dgvFunctional);
            // std IntellesetSS Sel Param in Fuelling Pg 4
            if ((this.isstdIntellesetSSParamCheckforAllInt) || ((isUsedInAllIntellesetChanged == true) && (isUsedInAllIntellesetValue == false)))
                SetRowVisibility(dgvFunctional);
            //Task:2512 Call-merger Group changes in the Configuration screen
            OnLoadGrouping();
            // Closes the progress started by ProgressInit before any display-all tabs are
            // switched.
            ProgressComplete();
            // When range protection is loaded, both toolstrips switch to their display-all tabs,
            // and the click handlers are called directly with null sender and args.
            if (Utilities.glblnRangeProtectLoaded)
            {
                tsConfiguration.SelectedTab = tsbDisplayAllParameters;
                tsbDisplayAllParameters_Click(null, null);
                tsFunctional.SelectedTab = tsbDisplayAllParametersFunctional;
                tsbDisplayAllParametersFunctional_Click(null, null);
            }
            AuditHandler.Trace("Exit: LoadDataGrid");

            // Cleared after loading, so filling the grids does not itself count as an edit.
            IsDataGridEdited = false;
            if (SetupModes == EnumSetupModes.FUEL)
            {
                // In FUEL mode the Intelliset edit flag stays true only if it was already true and
                // more than one Inteliset exists; otherwise it becomes false.
                if (IsIntellisetGridEdited)
                {
                    if (SettingsManager.Setup.GetCurrentIntelisets().Count > 1)
                    {
                        IsIntellisetGridEdited = true;
                    }
                    else
                        IsIntellisetGridEdited = false;
                }
            }
        }
    }
}
