/*
 * Configures and fills a controller setup form. It hides tab pages and grid columns according to
 * the setup mode and whether a standard intelliset is loaded. It then loads section values, either
 * live from the active controller or from the sections already cached in iSections, and registers
 * each section's elements in uiContext.ElementMapper so the grids can edit them. In road-side
 * setup over standard messages, it first probes a data link and reads raw header and sensor blocks
 * into DLHeader and DLSensor, which the Sensors, Events and Intervals fill methods then decode.
 * Localize sets every visible caption and column header from ControlResource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Framework;
using Renritia.Driver;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// MicroprocessorSetup
    /// </summary>
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// Check visibility of data grid tabs based on setup mode and intelliset
        /// </summary>
        private void CheckVisibilityOfDataGrids()
        {
            // DataMicroprocessorSetup mode drops four tab pages and road-side mode drops only the
            // printer page. Any other mode keeps every tab. The two conditions cannot both hold,
            // so at most one branch runs.
            if (SetupModes == EnumSetupModes.DataMicroprocessorSetup)
            {
                tcSetupDetails.TabPages.Remove(tpFunctional);
                tcSetupDetails.TabPages.Remove(tpPrinter);
                tcSetupDetails.TabPages.Remove(tpCustomMessages);
                tcSetupDetails.TabPages.Remove(tpDataRecorder);
            }
            if (SetupModes == EnumSetupModes.Road_Side_Mode_Setup)
            {
                tcSetupDetails.TabPages.Remove(tpPrinter);
            }
        }

        /// <summary>
        /// This method sets the columns visibility settings depending upon the window mode and intelliset.
        /// </summary>
        private void GridViewColumns()
        {
            AuditHandler.Trace("Enter: GridViewColumns");
            // The result is read once here and reused by every column rule below.
            bool stdIntellisetLoaded = IsStdIntellisetLoaded();
            if (!stdIntellisetLoaded)
            {
                // This branch indexes the IncludeOnCard column without checking ColumnCount, so
                // dgvConfiguration must already have its columns when no standard intelliset is
                // loaded.
                dgvConfiguration.Columns[dgvConfiguration.Name + columnIncludeOnCard].Visible = false;
            }
            else
            {
                if (dgvConfiguration.ColumnCount > 0)
                {
                    // With a standard intelliset, IncludeOnCard is shown in every mode except
                    // UnitDataRecorder, and the functional Locked column is shown.
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnIncludeOnCard].Visible = (setupMode != EnumSetupModes.UnitDataRecorder);
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = true;
                }
                if (dgvFunctional.ColumnCount > 0)
                {
                    dgvFunctional.Columns[dgvFunctional.Name + columnLocked].Visible = true;
                }
            }


            // This is the generic pass: each grid's UseForAllIntellisets column follows
            // stdIntellisetLoaded. The Count guards skip grids whose columns have not been built
            // yet. The mode blocks further down run afterwards and overwrite these settings, so
            // they take precedence.
            if (dgvConfiguration.Columns.Count > 0)
            {
                dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }
            if (dgvFunctional.Columns.Count > 0)
            {
                dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }
            if (dgvMeters.Columns.Count > 0)
            {
                dgvMeters.Columns[dgvMeters.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
                // This assignment follows the one above, so the meters column always ends up
                // hidden, whatever stdIntellisetLoaded is.
                dgvMeters.Columns[dgvMeters.Name + columnUseForAllIntellisets].Visible = false;
            }
            if (dgvPrinter.Columns.Count > 0)
            {
                dgvPrinter.Columns[dgvPrinter.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }
            if (dgvSensors.Columns.Count > 0)
            {
                dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }
            if (dgvEvents.Columns.Count > 0)
            {
                dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }
            if (dgvIntervals.Columns.Count > 0)
            {
                dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }
            if (dgvEventsAndIntervals.Columns.Count > 0)
            {
                dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }
            if (dgvCustomMessages.Columns.Count > 0)
            {
                dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = stdIntellisetLoaded;
            }


            // In DataMicroprocessorSetup mode every UseForAllIntellisets column is hidden,
            // including ones the generic pass had just shown. For example, with a standard
            // intelliset loaded, the configuration column is set visible at the generic pass and
            // then hidden here.
            if (SetupModes == EnumSetupModes.DataMicroprocessorSetup)
            {

                if (dgvConfiguration.Columns.Count > 0)
                {
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvFunctional.Columns.Count > 0)
                {
                    dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvCustomMessages.Columns.Count > 0)
                {
                    dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvSensors.Columns.Count > 0)
                {
                    dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvPrinter.Columns.Count > 0)
                {
                    dgvPrinter.Columns[dgvPrinter.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvIntervals.Columns.Count > 0)
                {
                    dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvEvents.Columns.Count > 0)
                {
                    dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvEventsAndIntervals.Columns.Count > 0)
                {
                    dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = false;
                }
                // Both this branch and the else branch set the data recorder page's Visible to
                // false whenever the page reference exists.
                if (tpDataRecorder != null)
                {
                    tpDataRecorder.Visible = false;
                }
            }
            else
            {
                if (tpDataRecorder != null)
                {
                    tpDataRecorder.Visible = false;
                }
            }

            // UnitDataRecorder mode hides UseForAllIntellisets on all listed grids. IncludeOnCard
            // was already hidden earlier in this mode, either by the not-loaded branch or by the
            // mode check in the loaded branch.
            if (SetupModes == EnumSetupModes.UnitDataRecorder)
            {
                if (dgvConfiguration.Columns.Count > 0)
                {
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvFunctional.Columns.Count > 0)
                {
                    dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvCustomMessages.Columns.Count > 0)
                {
                    dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvSensors.Columns.Count > 0)
                {
                    dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvPrinter.Columns.Count > 0)
                {
                    dgvPrinter.Columns[dgvPrinter.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvIntervals.Columns.Count > 0)
                {
                    dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvEvents.Columns.Count > 0)
                {
                    dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvEventsAndIntervals.Columns.Count > 0)
                {
                    dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = false;
                }
            }

            // Road-side mode leaves the printer grid out of this list, because
            // CheckVisibilityOfDataGrids removes its tab in this mode. It also hides
            // IncludeOnCard, which overrides the earlier mode check.
            if (SetupModes == EnumSetupModes.Road_Side_Mode_Setup)
            {

                if (dgvConfiguration.Columns.Count > 0)
                {
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = false;
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnIncludeOnCard].Visible = false;
                }
                if (dgvFunctional.Columns.Count > 0)
                {
                    dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvCustomMessages.Columns.Count > 0)
                {
                    dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvSensors.Columns.Count > 0)
                {
                    dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvIntervals.Columns.Count > 0)
                {
                    dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvEvents.Columns.Count > 0)
                {
                    dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = false;
                }
                if (dgvEventsAndIntervals.Columns.Count > 0)
                {
                    dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = false;
                }
            }
            AuditHandler.Trace("Exit: GridViewColumns");

        }

        /// <summary>
        /// This method checks whether the data link is connected or not
        /// </summary>
        private bool IsDataLinkConnected()
        {
            // The field is reset before probing, so a failed read leaves it false and not left
            // over from an earlier call.
            isDataLinkConnected = false;
            object result = null;
            CMessage m_message = new CMessage();
            // This probes the link by requesting table 5 block 1, 42 bytes long. Only the success
            // flag of DLRead is used; the returned bytes are not read.
            m_message.table = 5;
            m_message.block = 1;
            m_message.messageLength = 42;
            byte[] m_Data = new byte[42];
            if (StandardMessageType.DLRead(m_message, out m_Data))
            {
                isDataLinkConnected = true;
            }
            // The outcome is mirrored into Members so code outside this form sees the same
            // connection state.
            Members.IsDataLinkConnected = isDataLinkConnected;
            return isDataLinkConnected;
        }

        /// <summary>
        /// This method gets the header and sensor info from the controller
        /// </summary>
        private void GetHeaderAndSensorInfo()
        {
            object result = null;
            // This reads table 5 block 2 (30 bytes) and packs it into a DL_DATACORDER_HEADER. The
            // target type is taken from the current DLHeader value. If the read fails, DLHeader
            // keeps whatever it held before.
            CMessage sensorMessage = new CMessage();
            sensorMessage.table = 5;
            sensorMessage.block = 2;
            sensorMessage.messageLength = 30;
            byte[] m_SensorData = new byte[30];
            if (StandardMessageType.DLRead(sensorMessage, out m_SensorData))
            {
                DLHeader = (DL_DATACORDER_HEADER)Members.Pack(m_SensorData, DLHeader.GetType());
            }
            result = null;
            // This reads table 5 block 4 (72 bytes) into DL_CURRENT_SENSORS. It runs even if the
            // header read failed, so each struct is updated independently.
            CMessage sensorMessageNo2 = new CMessage();
            sensorMessageNo2.table = 5;
            sensorMessageNo2.block = 4;
            sensorMessageNo2.messageLength = 72;
            byte[] m_Data2 = new byte[72];
            if (StandardMessageType.DLRead(sensorMessageNo2, out m_Data2))
            {
                DLSensor = (DL_CURRENT_SENSORS)Members.Pack(m_Data2, DLSensor.GetType());
            }
        }

        /// <summary>
        /// Get the value of the section
        /// Section Name and Section Values are pair
        /// </summary>
        private void GetDLSensorSectionValues(SectionName Sensors)
        {
            AuditHandler.Trace("Enter: GetDLSectionValues");
            // The live path runs only with an active controller and no settings file loaded.
            // Otherwise the section already cached under Sensors is reused unchanged.
            if (isActiveControllerAvailable && !hasSettingsFileLoaded)
            {
                // The UI-facing sensors section is indexed by element name. Dictionary.Add throws
                // on a duplicate key, so element names in this section must be unique.
                m_SensorsSection = SectionReader.GetSection(Sensors, ControllerAdapter.ActiveController.FileName, true);
                Dictionary<string, ISectionElement> eleDict = new Dictionary<string, ISectionElement>();
                if (m_SensorsSection != null)
                {
                    foreach (ISectionElement ele in m_SensorsSection.GetSectionElements())
                    {
                        eleDict.Add(ele.Name, ele);
                    }
                }
                // A separate DLSensors section is filled from the DLSensor struct read by
                // GetHeaderAndSensorInfo, so that call must come first.
                m_DataRecSection = SectionReader.GetSection(SectionName.DLSensors, ControllerAdapter.ActiveController.FileName, true);
                ISectionElement[] sectionelement = m_DataRecSection.GetSectionElements();
                // Element indexes map to the struct as follows: 0 to 4 take localSensors[0..4], 7
                // to 14 take networkSensors[0..7], and indexes 5, 6 and 15 onward are set to
                // "0.0". For example, i = 9 reads networkSensors[2].
                for (int i = 0; i < sectionelement.Length; i++)
                {
                    if (i < 5)
                    {
                        sectionelement[i].Value = DLSensor.localSensors[i].ToString();
                    }
                    else if (i > 6 && i < 15)
                    {
                        sectionelement[i].Value = DLSensor.networkSensors[i - 7].ToString();
                    }
                    else
                    {
                        sectionelement[i].Value = "0.0";
                    }
                }
                // Only data-link elements whose names also exist in the UI section take part.
                // GetLoggingStatus runs on the UI element, and its resulting Value is written to
                // the same-named element of m_SensorsSection.
                foreach (ISectionElement ele in sectionelement)
                {
                    ISectionElement uiEle;
                    if (eleDict.TryGetValue(ele.Name.ToString(), out uiEle))
                    {
                        GetLoggingStatus(uiEle);
                        Utilities.GetSectionElement(m_SensorsSection, ele.Name).Value = uiEle.Value;
                    }
                }
                // Removing and then adding replaces any earlier cached entry for this section name
                // with the freshly filled section.
                if (iSections.ContainsKey(Sensors))
                {
                    iSections.Remove(Sensors);
                }
                iSections.Add(Sensors, m_SensorsSection);
            }
            else
            {
                m_SensorsSection = iSections[Sensors] as ISection;
            }
            // Both the live and the cached path register their section, so the grids always see
            // elements for Sensors.
            AddSectionToElementMapper(m_SensorsSection);
            AuditHandler.Trace("Exit: GetDLSectionValues");
        }

        /// <summary>
        /// Get the Events section value
        /// </summary>
        private void GetDLEventsSectionValues(SectionName Events)
        {
            AuditHandler.Trace("Exit: GetDLSectionValues");
            // Same live-or-cached rule as the sensors method. The fill step decodes bit fields
            // from DLHeader, so GetHeaderAndSensorInfo must have run first.
            if (isActiveControllerAvailable && !hasSettingsFileLoaded)
            {
                m_eventsSection = SectionReader.GetSection(SectionName.Events, ControllerAdapter.ActiveController.FileName, true);
                // c[n] is a mask of the low n bits, (1 << n) - 1, for n from 0 to 8. An element's
                // BitLength indexes this array, so it must stay within 0 to 8.
                int[] c = { 0, 1, 3, 7, 15, 31, 63, 127, 255 };
                foreach (ISectionElement ele in m_eventsSection.GetSectionElements())
                {
                    object result = null;
                    // DLHeader is turned back into bytes so each element can address its field by
                    // ByteOffset.
                    byte[] PackedObject = Members.Unpack(DLHeader);
                    // An element whose ByteOffset lies past the end of the header keeps the value
                    // it already had.
                    if (ele.ByteOffset < PackedObject.Length)
                    {
                        // Worked example: byte 180 (10110100b) with BitOffset 2 and BitLength 3
                        // gives 180 >> 2 = 45, and 45 & 7 = 5, so Value becomes "5".
                        char power = Convert.ToChar(PackedObject[ele.ByteOffset]);
                        result = Convert.ToInt32((char)((power >> ele.BitOffset) & c[ele.BitLength]));
                        ele.Value = result.ToString();
                    }
                }
                if (iSections.ContainsKey(Events))
                {
                    iSections.Remove(Events);
                }
                iSections.Add(Events, m_eventsSection);
            }
            else
            {
                m_eventsSection = iSections[Events] as ISection;
            }
            AddSectionToElementMapper(m_eventsSection);
            AuditHandler.Trace("Exit: GetDLSectionValues");

        }

        /// <summary>
        /// Get the Interval section value
        /// </summary>
        private void GetDLIntervalValue(SectionName Interval)
        {
            AuditHandler.Trace("Exit: GetDLSectionValues");
            // Same live-or-cached rule as the other data-link methods. Every element of the
            // Intervals section receives the same index, derived from DLHeader.logInterval.
            if (isActiveControllerAvailable && !hasSettingsFileLoaded)
            {
                m_IntervalSection = SectionReader.GetSection(SectionName.Intervals, ControllerAdapter.ActiveController.FileName, true);
                foreach (ISectionElement ele in m_IntervalSection.GetSectionElements())
                {
                    int port;
                    int portspeedvalue = Convert.ToInt32(DLHeader.logInterval);

                    // logInterval maps to an option index: 2 gives 0, 15 gives 1, 30 gives 2, 60
                    // gives 3, and 120 or any other value gives 4. For example, a header
                    // logInterval of 60 stores "3".
                    switch (portspeedvalue)

                    {
                        case 2:
                            port = 0;
                            break;
                        case 15:
                            port = 1;
                            break;

                        case 30:
                            port = 2;
                            break;

                        case 60:
                            port = 3;
                            break;

                        case 120:
                            port = 4;
                            break;
                        default:
                            port = 4;
                            break;
                    }
                    ele.Value = port.ToString();
                }
                if (iSections.ContainsKey(Interval))
                {
                    iSections.Remove(Interval);
                }
                iSections.Add(Interval, m_IntervalSection);
            }
            else
            {
                m_IntervalSection = iSections[Interval] as ISection;
            }
            AddSectionToElementMapper(m_IntervalSection);
            AuditHandler.Trace("Exit: GetDLSectionValues");

        }

        /// <summary>
        /// This method loads the section values.
        /// </summary>
        private void LoadSectionValues()
        {
            // The first branch handles standard messaging in road-side mode. The data-link
            // sections are decoded only when the probe succeeds. Their order matters, because the
            // header and sensor read fills the structs the next three calls decode. CompCurrent
            // and DeviceIdentification are fetched whether or not the link answered.
            if ((MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD) && (SetupModes == EnumSetupModes.Road_Side_Mode_Setup))
            {
                {
                    if (IsDataLinkConnected())
                    {
                        GetHeaderAndSensorInfo();
                        GetDLSensorSectionValues(SectionName.Sensors);
                        GetDLEventsSectionValues(SectionName.Events);
                        GetDLIntervalValue(SectionName.Intervals);
                    }
                    GetSectionValues(SectionName.CompCurrent);
                    GetSectionValues(SectionName.DeviceIdentification);
                }
            }

            else if (Members.ConnectionType == ConnectionType.CLI && SetupModes == EnumSetupModes.Road_Side_Mode_Setup)
            {
                // The CLI connection in road-side mode fetches a fixed list of sections. The
                // one-second Sleep runs on the calling thread and blocks it between CompCurrent
                // and the rest.
                GetSectionValues(SectionName.CompCurrent);
                System.Threading.Thread.Sleep(1000);
                GetSectionValues(SectionName.DeviceIdentification);
                GetSectionValues(SectionName.Meters);
                GetSectionValues(SectionName.Sensors);
                GetSectionValues(SectionName.Intervals);
                GetSectionValues(SectionName.CustomMessages);
            }
            else
            {
                // Configuration and Functional are mapped too: their grid cells are edited through
                // the element mapper.
                GetSectionValues(SectionName.Configuration);
                GetSectionValues(SectionName.Functional);
                //1-CompCurrent,2-DeviceIdentification,3-Meters,4-Sensors,5- Events,6-Intervals,7-CustomMessages,8-StatusLed
                GetSectionValues(SectionName.CompCurrent);
                GetSectionValues(SectionName.DeviceIdentification);
                GetSectionValues(SectionName.Meters);
                GetSectionValues(SectionName.Sensors);
                GetSectionValues(SectionName.Events);
                GetSectionValues(SectionName.Intervals);
                GetSectionValues(SectionName.CustomMessages);
                GetSectionValues(SectionName.StatusLed);
            }
        }

        /// <summary>
        /// Creates the data grid.
        /// </summary>
        public void GetDataGrid()
        {
            AuditHandler.Trace("Enter: GetDataGrid");
            // Each grid is built with the single-grid overload. LocalizeGridView indexes these
            // grids' columns by name without checking the count, so it relies on the columns
            // existing.
            GetDataGrid(dgvConfiguration);
            GetDataGrid(dgvFunctional);
            GetDataGrid(dgvMeters);
            GetDataGrid(dgvSensors);
            GetDataGrid(dgvEvents);
            GetDataGrid(dgvIntervals);
            GetDataGrid(dgvEventsAndIntervals);
            GetDataGrid(dgvCustomMessages);
            GetDataGrid(dgvPrinter);
            AuditHandler.Trace("Exit: GetDataGrid");
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="dgv">The DataGridView.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private DataGridViewRow GetRow(DataGridView dgv, String name)
        {
            AuditHandler.Trace("Enter: GetRow");
            // Column names throughout this form are the grid's Name followed by a column suffix.
            string valueColName = dgv.Name + columnValue;

            // This is a linear scan that matches the ControlTag stored in the value cell's Tag by
            // name. Rows without a ControlTag are skipped, the first match is returned, and null
            // comes back when nothing matches.
            foreach (DataGridViewRow dgvRow in dgv.Rows)
            {
                ControlTag ctrlTag = dgvRow.Cells[valueColName].Tag as ControlTag;
                if ((ctrlTag != null) && (ctrlTag.Name == name))
                {
                    return dgvRow;
                }
            }
            AuditHandler.Trace("Exit: GetRow");
            return null;
        }

        /// <summary>
        /// Gets the section values.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <returns></returns>
        private ISection GetSectionValues(SectionName sectionName)
        {
            AuditHandler.Trace("Enter: GetSectionValues");
            ISection section = null;
            // Only sections already present in iSections are refreshed. If the cache is null or
            // holds no section under this name, nothing is loaded or mapped and null is returned.
            if (iSections != null)
            {
                section = iSections[sectionName] as ISection;
                if (section != null)
                {
                    // Live path: the cached section is replaced by a fresh read from the active
                    // controller. Otherwise the cached section is mapped as it is.
                    if (isActiveControllerAvailable && !hasSettingsFileLoaded)
                    {
                        // The shared isSensorConfig flag is set to true for this read. The Lite
                        // sensors branch below lowers it for a second read and then raises it back
                        // to true.
                        Members.isSensorConfig = true;
                        section = ControllerAdapter.ActiveController.GetInfo(sectionName, true);

                        // For Lite messaging on Sensors, a second read with the flag false gives
                        // the machine sensor list. For each machine RemoteSen element whose value
                        // is "0", the first data-link RemoteSen element with the same
                        // UniqueParameterID is set to "3".
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.Lite && sectionName == SectionName.Sensors)
                        {
                            Members.isSensorConfig = false;
                            ISectionElement[] sensorssectionFormachine = ControllerAdapter.ActiveController.GetInfo(SectionName.Sensors, true).GetSectionElements();
                            ISectionElement[] sensorssectionForDL = section.GetSectionElements();

                            foreach (SectionElement machineSensor in sensorssectionFormachine)
                            {
                                if (machineSensor.Name.Contains("RemoteSen"))
                                {
                                    foreach (SectionElement dlSensor in sensorssectionForDL)
                                    {
                                        if (dlSensor.Name.Contains("RemoteSen") && machineSensor.UniqueParameterID == dlSensor.UniqueParameterID && machineSensor.Value == "0")
                                        {
                                            section.UpdateSectionElement(dlSensor.Name, "3");
                                            break;
                                        }
                                    }
                                }
                            }
                            Members.isSensorConfig = true;
                        }
                        // Removing and then adding replaces the cached section only when GetInfo
                        // returned one. On a null result the old cache entry stays, but section is
                        // null, so nothing is mapped and null is returned.
                        if (section != null && iSections.ContainsKey(sectionName))
                        {
                            iSections.Remove(sectionName);
                        }
                        if (section != null && !iSections.ContainsKey(sectionName))
                        {
                            iSections.Add(sectionName, section);
                        }
                    }
                    // The cached path also reaches this point, so every non-null section found in
                    // iSections is registered.
                    AddSectionToElementMapper(section);
                }
            }
            AuditHandler.Trace("Exit: GetSectionValues");
            return section;
        }

        /// <summary>
        /// Adds the section to element mapper.
        /// </summary>
        /// <param name="section">The section.</param>
        private void AddSectionToElementMapper(ISection section)
        {
            AuditHandler.Trace("Enter: AddSectionToElementMapper");
            if (section != null)
            {
                ISectionElement[] elements = section.GetSectionElements();
                if (elements != null && elements.Length != 0)
                {
                    foreach (ISectionElement ele in elements)
                    {
                        // The loop uses break rather than continue. The first element whose name
                        // is already mapped stops the whole section, so its later elements are not
                        // added either.
                        if (uiContext.ElementMapper.ContainsKey(ele.Name))
                        {
                            break;
                        }
                        // CustomMessages values that are empty, equal to DefMessage, or one of the
                        // listed all-space strings are reset to DefaultValue before mapping. Lite
                        // messaging accepts two further all-space lengths.
                        if (section.Name == "CustomMessages")
                        {
                            if (MessageAdapter.m_enum_MessageType == enum_MessageType.Lite)
                            {
                                if (string.IsNullOrEmpty(ele.Value) || (ele.Value == DefMessage) || (ele.Value == "                             ") || (ele.Value == "                    ") || (ele.Value == "                         "))
                                {
                                    ele.Value = ele.DefaultValue;
                                }
                            }
                            else
                                if (string.IsNullOrEmpty(ele.Value) || (ele.Value == DefMessage) || (ele.Value == "                             "))
                                {
                                    ele.Value = ele.DefaultValue;
                                }
                        }

                        // For the five listed Functional temperature elements, when Unit is "°F"
                        // and both Value and ActualValue are non-empty, ActualValue is shown in
                        // place of Value.
                        if (section.Name == "Functional")
                        {
                            if (ele.Name == "PerishRestartTemp" ||
                               ele.Name == "FrozenRestartTemp" ||
                               ele.Name == "PerishOverrideTemp" ||
                               ele.Name == "FrozenOverrideTemp" || ele.Name == "CompressorRestartOffset")
                            {
                                if (!string.IsNullOrEmpty(ele.Value) && !string.IsNullOrEmpty(ele.ActualValue) && ele.Unit.Equals("°F"))
                                {
                                    ele.Value = ele.ActualValue;
                                }
                            }
                        }

                        // Each element is checked by name just before this Add, so the mapper
                        // never receives a key it already holds.
                        uiContext.ElementMapper.Add(ele.Name, ele);
                    }
                }
            }
            AuditHandler.Trace("Exit: AddSectionToElementMapper");
        }

        #region Localization

        /// <summary>
        /// Localize data displayed in UI with corresponding language values
        /// </summary>
        public override void Localize()
        {
            AuditHandler.Trace("Enter: Localize");
            // The form title is set first, then grid headers, tab pages and tab strip buttons,
            // then the individual labels and buttons.
            Text = ControlResource.DataMicroprocessorSetup;
            LocalizeGridView();
            LocalizeTabPage();
            LocalizeTabStripButtons();
            //GeneralPanel
            lblModelFamily.Text = ControlResource.DataMicroprocessorSetup_lblModelFamily_Text;
            lblModelNumber.Text = ControlResource.DataMicroprocessorSetup_lblModelNumber_Text;
            rbDefaultConfiguration.Text = ControlResource.DataMicroprocessorSetup_rbDefaultConfiguration_Text;
            rbPreviousConfiguration.Text = ControlResource.DataMicroprocessorSetup_rbPreviousConfiguration_Text;
            chkCustomDisplayMessage.Text = ControlResource.DataMicroprocessorSetup_chkCustomDisplayMessage_Text;
            chkWriteProductShieldParameters.Text = ControlResource.DataMicroprocessorSetup_chkWriteProductShieldParameters_Text;

            //Buttons
            btnRefresh.Text = ControlResource.DataMicroprocessorSetup_btnRefresh_Text;
            btnSave.Text = ControlResource.DataMicroprocessorSetup_btnSave_Text;
            btnSend.Text = ControlResource.DataMicroprocessorSetup_btnSend_Text;
            btnIntelliset.Text = ControlResource.DataMicroprocessorSetup_btnIntelliset_Text;
            btnClose.Text = ControlResource.DataMicroprocessorSetup_btnClose_Text;
            btnConvertZenDotSet.Text = ControlResource.DataMicroprocessorSetup_btnConvertZenDotSet_Text;
            rbCardConfiguration.Text = ControlResource.DataMicroprocessorSetup_rbCardConfiguration;

            //Browse
            btnWritetoDev.Text = ControlResource.OfflineStorageDevice_btnWriteToDevice;
            lblFileName.Text = ControlResource.OfflineStorageDevice_lblFileName;
            //settings file
            btnBrowseSettingsFile.Text = ControlResource.DataMicroprocessorSetup_Button_Open;

            //Grids
            dgvCustomMessagesElement.HeaderText = ControlResource.DataMicroprocessorSetup_dgvCustomMessagesElement;
            dgvCustomMessagesValue.HeaderText = ControlResource.DataMicroprocessorSetup_dgvCustomMessagesValue;

            //Meters
            lblMeterTabText.Text = ControlResource.DataMicroprocessorSetup_MeterTabText;

            // settings button
            tsbACPowerSettings.Text = ControlResource.TsbACPowerSettings;
            tsbCapacitySettings.Text = ControlResource.TsbCapacitySettings;
            tsbSensorCalibrationOffsets.Text = ControlResource.DataMicroprocessorSetup_tsbSensorCalibrationOffsets;

            lbl_Location.Text = ControlResource.RegionName;
            lblControlType.Text = ControlResource.ControlTypeName;

        }

        /// <summary>
        /// Localize the gridview header column text for UI display
        /// </summary>
        private void LocalizeGridView()
        {
            // The chained assignment evaluates right to left, so all seven grids get the same
            // parameter header string. dgvEventsAndIntervals and dgvCustomMessages are not in this
            // chain; custom messages get their headers in Localize.
            dgvConfiguration.Columns
                [dgvConfiguration.Name + columnParameter].HeaderText =
            dgvFunctional.Columns
                [dgvFunctional.Name + columnParameter].HeaderText =
            dgvSensors.Columns
                [dgvSensors.Name + columnParameter].HeaderText =
            dgvMeters.Columns
                [dgvMeters.Name + columnParameter].HeaderText =
            dgvPrinter.Columns
                [dgvPrinter.Name + columnParameter].HeaderText =
            dgvEvents.Columns
                [dgvEvents.Name + columnParameter].HeaderText =
            dgvIntervals.Columns
                [dgvIntervals.Name + columnParameter].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationElement_Text;


            dgvConfiguration.Columns
                [dgvConfiguration.Name + columnValue].HeaderText =
            dgvFunctional.Columns
                [dgvFunctional.Name + columnValue].HeaderText =
            dgvMeters.Columns
                [dgvMeters.Name + columnValue].HeaderText =
            dgvPrinter.Columns
                [dgvPrinter.Name + columnValue].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationValue_Text;

            // Sensors, events and intervals label their value column with the logging header text,
            // not the value header used by the four grids above.
            dgvSensors.Columns
                [dgvSensors.Name + columnValue].HeaderText =
            dgvEvents.Columns
                [dgvEvents.Name + columnValue].HeaderText =
            dgvIntervals.Columns
                [dgvIntervals.Name + columnValue].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationLogging_Text;

            dgvConfiguration.Columns
                [dgvConfiguration.Name + columnIncludeOnCard].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationIncludeOnCard_Text;

            dgvFunctional.Columns
               [dgvFunctional.Name + columnLocked].HeaderText = ControlResource.DataMicroprocessorSetup_dgvFunctionalLocked_Text;

            // The same header text goes to eight grids' UseForAllIntellisets columns.
            // dgvEventsAndIntervals is not included here.
            dgvConfiguration.Columns
                [dgvConfiguration.Name + columnUseForAllIntellisets].HeaderText =
            dgvFunctional.Columns
                [dgvFunctional.Name + columnUseForAllIntellisets].HeaderText =
            dgvSensors.Columns
                [dgvSensors.Name + columnUseForAllIntellisets].HeaderText =
            dgvCustomMessages.Columns
                [dgvCustomMessages.Name + columnUseForAllIntellisets].HeaderText =
            dgvMeters.Columns
                [dgvMeters.Name + columnUseForAllIntellisets].HeaderText =
            dgvPrinter.Columns
                [dgvPrinter.Name + columnUseForAllIntellisets].HeaderText =
            dgvEvents.Columns
                [dgvEvents.Name + columnUseForAllIntellisets].HeaderText =
            dgvIntervals.Columns
                [dgvIntervals.Name + columnUseForAllIntellisets].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationUseForAllIntellisets_Text;
        }

        /// <summary>
        /// Localize the tab page header display with corresponding language selected
        /// </summary>
        private void LocalizeTabPage()
        {
            tpConfiguration.Text = ControlResource.DataMicroprocessorSetup_tpConfiguration_Text;
            tpDataRecorder.Text = ControlResource.DataMicroprocessorSetup_tpDataRecorder_Text;
            tpFunctional.Text = ControlResource.DataMicroprocessorSetup_tpFunctional_Text;
            tpCustomMessages.Text = ControlResource.DataMicroprocessorSetup_tpMessages_Text;
            tpMeters.Text = ControlResource.DataMicroprocessorSetup_tpMeters_Text;
            tpPrinter.Text = ControlResource.DataMicroprocessorSetup_tpPrinter_Text;
            // The chained assignment gives each of these tab pages and its matching tool strip
            // button the same caption.
            tpEvents.Text = tsbEvents.Text = ControlResource.DataMicroprocessorSetup_tpEvents_Text;
            tpSensors.Text = tsbSensors.Text = ControlResource.DataMicroprocessorSetup_tpSensors_Text;
            tpIntervals.Text = tsbIntervals.Text = ControlResource.DataMicroprocessorSetup_tpIntervals_Text;
        }
        #endregion

    }
}
