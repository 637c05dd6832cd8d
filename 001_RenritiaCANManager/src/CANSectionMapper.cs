/*
 * Fills and writes configuration "sections" against a CAN-connected controller. Read entry points
 * load an ISection through SectionReader and overwrite its elements' Value strings with controller
 * data. SetSectionInfo goes the other way: it turns element values into ZenithCANParameter
 * requests or dedicated driver calls. Each element's CANParameterID text is parsed by
 * GetCanParamId, and the message type, operation and lockout flag in it decide whether and how the
 * element is read or written. Each method that talks to the controller first fills the shared
 * canDriver field if it is null. Meters, Configuration and Functional data is read in one batch,
 * while monitor data is read element by element.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using System.Threading;


namespace Renritia.CANManager
{
    /// <summary>
    /// Besides the cached driver the class keeps no state between calls. Read methods return their
    /// results by changing the ISection passed in. Write methods read values and change flags from
    /// that ISection and send them to the controller.
    /// </summary>
    public class CANSectionMapper
    {
        /// <summary>
        /// Created lazily by the first method that needs it, from the device that
        /// Utility.GetSelectedDevice(Members.CANChannel) returns at that moment. Every later call
        /// on this instance reuses it, because each method only assigns it while it is still null.
        /// </summary>
        private CANDriver canDriver;
        /// <summary>
        /// Compared against the single operation digit of a CANParameterID. Read paths accept 1 or
        /// 3 and write paths accept 2 or 3, so 3 lets an element take part in both. Any other
        /// digit, including 0 from an unparsed ID, excludes the element from every read and write
        /// filter.
        /// </summary>
        public enum CANOperationType
        {
            ReadOnly = 1,
            WriteOnly = 2,
            ReadWrite = 3,
        }

        /// <summary>
        /// Filled only by GetCanParamId, which fills it from fixed character positions in the
        /// element's ID string. A default instance has every field at 0, which is what an ID of
        /// unrecognized length yields.
        /// </summary>
        public struct CANParameterID
        {
          public  byte MessageType;
          public  byte Operation;
          public  byte LockOut;
          /// <summary>
          /// Holds at most 255, because GetCanParamId converts its three digits with
          /// Convert.ToByte. It is later widened into ZenithCANParameter.ParamEnumID and matched
          /// against the enum ids of the read results.
          /// </summary>
          public  byte EnumId;
          /// <summary>
          /// Set only from 9-character IDs, where it is 1-based. Values 1 to 9 select one of the
          /// nine functional lockout bytes, so 1 picks 0x27 and 9 picks 0x3F. A 7-character ID
          /// leaves it at 0.
          /// </summary>
          public byte LockOutByteOffset;
          /// <summary>
          /// Index into the bit mask table in AddFuncParamLockoutBytes, which has entries for 0 to
          /// 8, so offset 3 selects mask 0x08. On the read side it is passed to
          /// Utility.GetBitFromByte.
          /// </summary>
          public byte LockOutBitOffset;
        }


        /// <summary>
        /// Does nothing; the driver is obtained on first use instead, so constructing an instance
        /// never touches the CAN hardware.
        /// </summary>
        public CANSectionMapper()
        {
        }
        
        /// <summary>
        /// Returns the section exactly as SectionReader builds it from the file, with no controller
        /// access. Element values are whatever the file supplies.
        /// </summary>
        public ISection GetSectionInformation(SectionName sectionName, string fileName)
        {
            ISection section = SectionReader.GetSection(sectionName, fileName, true);
            return section;
        }
        
         /// <summary>
         /// Loads the section from the file and then fills it from the controller through the
         /// reader chosen by sectionName. A name with no branch, such as TripStart, is returned
         /// with its file values. The same ISection instance is returned after being filled in
         /// place.
         /// </summary>
         public ISection GetSectionInfo(SectionName sectionName, string fileName)
        {
            ISection section = SectionReader.GetSection(sectionName, fileName, true);

            // Several names share GetConfigurationInfo: ProbeCalibrations, FuelMonitoring,
            // BatteryCharger and DischargeAirCalibration, as well as Configuration itself. The
            // DateTime case compares the loaded section's Name string rather than the sectionName
            // argument. Sensors goes to the per-element monitor reader, and CurrentSensors only
            // resets values without any CAN traffic.
            if (sectionName == SectionName.MicroInfo)
                GetMicroProcessorInfo(ref section);
            else if (sectionName == SectionName.Meters)
                GetMicroHoursInfo(ref section);
            else if (sectionName == SectionName.Configuration)
                GetConfigurationInfo(ref section);
            else if (sectionName == SectionName.Functional)
                GetFunctionalInfo(ref section);
            else if (section.Name == SectionName.DateTime.ToString())
                GetDateTime(ref section);
            else if (sectionName == SectionName.MicroprocessorMonitor)
                GetMicroprocessorMonitor(ref section);
            else if (sectionName == SectionName.Sensors)
                GetDataRecorderMonitor(ref section);
            else if (sectionName == SectionName.CurrentSensors)
                GetSensorsLoggingState(ref section);
            else if (sectionName == SectionName.ProbeCalibrations)
                GetConfigurationInfo(ref section);
            else if (sectionName == SectionName.FuelMonitoring)
                GetConfigurationInfo(ref section);
            else if (sectionName == SectionName.BatteryCharger)
                GetConfigurationInfo(ref section);
            else if (sectionName == SectionName.OptionsInstalled)
                GetOptionsInstalled(ref section);
            else if (sectionName == SectionName.DischargeAirCalibration)
                GetConfigurationInfo(ref section);

            return section;
        }

        /// <summary>
        /// Narrower counterpart of GetSectionInfo for the monitor screen. Only
        /// MicroprocessorMonitor is filled, and only for the elements of the currently selected
        /// tab. Any other name comes back with its file values.
        /// </summary>
        public ISection GetMonitorSectionInfo(SectionName sectionName, string fileName)
        {
            ISection section = SectionReader.GetSection(sectionName, fileName, true);

            if (sectionName == SectionName.MicroprocessorMonitor)
                GetMicroprocessorMonitorRequiredElements(ref section);
            
            return section;
        }

        /// <summary>
        /// Makes no CAN call. Every element, headings included, gets the same Value, so anything
        /// loaded from the file is replaced.
        /// </summary>
        private void GetSensorsLoggingState(ref ISection section)
        {
            try
            {
                foreach (SectionElement element in section.GetSectionElements())
                {
                    element.Value = "4"; // not logging by default
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads sensor monitor values one parameter at a time through ReadMonitorParameter, not
        /// through the batched ReadParameters used by other sections. If the driver is not
        /// initialized the section is returned unchanged.
        /// </summary>
        private void GetDataRecorderMonitor(ref ISection section)
        {
            string errorCode = string.Empty;
            string msg = string.Empty;
            try
            {
               

                // The device is looked up on every call but only used when canDriver is still
                // null. A channel change after the first call therefore does not switch drivers
                // for this instance.
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                // All reading depends on this flag, and no error is raised when it is false, so
                // callers see the file values as if nothing happened.
                if (canDriver.IsCANInitialized)
                {

                    foreach (SectionElement element in section.GetSectionElements())
                    {
                        msg = string.Empty;
                        // Headings, disabled or hidden elements and elements without an ID are
                        // skipped entirely. Only IDs of exactly 7 characters are parsed below, so
                        // 9-character lockout IDs never reach the monitor read.
                        if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null)
                        {
                            if (element.CANParameterID.Length == 7)
                            {
                                CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                                // Accepts a readable operation (1 or 3) combined with one of the
                                // listed message types. An element with, say, operation 2 (write
                                // only) or a message type outside the list keeps its file value.
                                if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                     || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                     && (canParamID.MessageType == 4
                                     || canParamID.MessageType == 5
                                     || canParamID.MessageType == 6
                                     || canParamID.MessageType == 7
                                     || canParamID.MessageType == 9
                                     || canParamID.MessageType == 99
                                     || canParamID.MessageType == 80
                                     || canParamID.MessageType == 82
                                     || canParamID.MessageType == 84
                                     || canParamID.MessageType == 86
                                     || canParamID.MessageType == 90
                                     || canParamID.MessageType == 95
                                     || canParamID.MessageType == 91
                                     || canParamID.MessageType == 93
                                     || canParamID.MessageType == 94))
                                {
                                    ZenithCANParameter requestParameter = new ZenithCANParameter();
                                    requestParameter.ParamEnumID = canParamID.EnumId;
                                    // The two-digit message type from the ID is cast directly to
                                    // the driver's value type enum, so the ID digits must equal
                                    // the enum's numeric values.
                                    requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                                    // The request is passed by ref and the driver fills in
                                    // ParamValue. The error code returned here is not examined in
                                    // this method.
                                    canDriver.ReadMonitorParameter(ref requestParameter, out errorCode);

                                    // A null ParamValue leaves the element's previous Value in
                                    // place. A non-null value is formatted with the thread's
                                    // current culture, unlike GetMicroprocessorMonitor, which
                                    // forces en-US.
                                    if (requestParameter.ParamValue != null)
                                    {
                                        element.Value = requestParameter.ParamValue.ToString();

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Fills the full microprocessor monitor section. Ordinary elements are read one by one.
        /// Hour totals are accumulated from earlier elements in the same pass. Setpoints come from
        /// ReadSetpoint, and a live alarm list is appended to the section when the "Alarms" element
        /// is reached. Section order therefore matters: totals and alarm rows depend on where their
        /// elements sit in the list.
        /// </summary>
        private void GetMicroprocessorMonitor(ref ISection section)
        {
            string errorCode = string.Empty;
            string msg = string.Empty;
            try
            {
               

                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    // Running sums across the loop. TotalSwitchOnHours and TotalEngineHours
                    // receive whatever has been added by the time those elements are visited, so
                    // only hour elements that come earlier in the section count.
                    int pullDownHoursCalculated = 0;
                    int engineHoursCalculated = 0;

                    foreach (SectionElement element in section.GetSectionElements())
                    {
                        msg = string.Empty;
                        // Elements that fail this test, such as ones with no ID or an ID of
                        // another length, go to the else branch. There, computed totals, setpoints
                        // and the alarm list are filled by name.
                        if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null && element.CANParameterID.Length == 7)
                        {
                            CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                            if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                 || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                 && (canParamID.MessageType == 4
                                 || canParamID.MessageType == 5
                                 || canParamID.MessageType == 6
                                 || canParamID.MessageType == 7
                                 || canParamID.MessageType == 9
                                 || canParamID.MessageType == 99
                                 || canParamID.MessageType == 80
                                 || canParamID.MessageType == 82
                                 || canParamID.MessageType == 84
                                 || canParamID.MessageType == 86
                                 || canParamID.MessageType == 90
                                 || canParamID.MessageType == 95
                                 || canParamID.MessageType == 91
                                 || canParamID.MessageType == 93
                                 || canParamID.MessageType == 94))
                            {
                                ZenithCANParameter requestParameter = new ZenithCANParameter();
                                requestParameter.ParamEnumID = canParamID.EnumId;
                                requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;


                                // The request has already been built, but the relay element is
                                // never read directly. Its value comes from the error code of
                                // other reads, set just below.
                                if (element.Name == "DieselElectricRelay")
                                    continue;

                                canDriver.ReadMonitorParameter(ref requestParameter, out errorCode);

                                if (requestParameter.ParamValue != null)
                                {
                                    // The value is formatted under en-US and the previous culture
                                    // is then put back, so decimals use a point regardless of the
                                    // user's culture. For example, 12.5 becomes "12.5" even where
                                    // the current culture would give "12,5".
                                    CultureInfo original = Thread.CurrentThread.CurrentCulture;
                                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
                                    string value = requestParameter.ParamValue.ToString();
                                    Thread.CurrentThread.CurrentCulture = original;
                                    element.Value = value;
                                }
                                // Every read whose error code is "0" or "1" writes that code into
                                // the DieselElectricRelay element by name. The last such read in
                                // the loop decides the value shown.
                                if (errorCode == "0" || errorCode == "1")
                                {
                                    section.UpdateSectionElement("DieselElectricRelay", errorCode);
                                }

                                // Adds the three switch-on hour elements into the pull-down total.
                                // Values that are not plain integers, such as "12.5" or an empty
                                // string, fail TryParse and add nothing.
                                if (element.Name == "SwitchOnProtectHours" || element.Name == "SwitchOnSleepHours" || element.Name == "SwitchOnStandbyHours")
                                {

                                    int tempSwitchOnHours = 0;

                                    if (int.TryParse(element.Value, out tempSwitchOnHours))
                                    {
                                        pullDownHoursCalculated = pullDownHoursCalculated + tempSwitchOnHours;
                                    }
                                }
                                // Same as the switch-on hours. For example, EngineProtectHours
                                // "120" and EngineSleepHours "30" earlier in the section give
                                // TotalEngineHours "150".
                                if (element.Name == "EngineProtectHours" || element.Name == "EngineSleepHours")
                                {
                                    int tempEngineHours = 0;

                                    if (int.TryParse(element.Value, out tempEngineHours))
                                    {
                                        engineHoursCalculated = engineHoursCalculated + tempEngineHours;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The totals are formatted from the running sums at this point in the
                            // loop. If a total element precedes its hour elements in the section,
                            // it shows "0".
                            if (element.Name == "TotalEngineHours")
                            {
                                element.Value = string.Format("{0}", engineHoursCalculated);
                            }
                            else if (element.Name == "TotalSwitchOnHours")
                            {
                                element.Value = string.Format("{0}", pullDownHoursCalculated);
                            }
                            else if (element.Name == "MainCompartmentSetPoint") //Read setpoint for compartment 1 
                            {
                                // The setpoint comes from a dedicated driver call rather than a
                                // parameter read. string.Format uses the current culture here, so
                                // decimals follow the user's settings.
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT1);

                                element.Value = string.Format("{0}", setpoint);
                            }
                            else if (element.Name == "Compartment2SetPoint") //Read setpoint for compartment 2 
                            {
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT2);

                                element.Value = string.Format("{0}", setpoint);


                                // Only the compartment 2 setpoint is also pushed through
                                // UpdateSectionElement by name. Compartment 1 is changed only on
                                // the element object itself.
                                section.UpdateSectionElement(element.Name, element.Value);
                            }
                            else if (element.Name == "Alarms" && element.Abbrevation == "TMPU16ALARM")
                            {
                                // Entered only for the element named "Alarms" whose abbreviation
                                // is "TMPU16ALARM". The list is built in order: a hidden
                                // placeholder row, active alarm rows, a blank spacer row, then
                                // inactive alarm rows.
                                ArrayList microMonitorAlarms = new ArrayList(); // Dynamic List to update in the section object. We need different functionality, that's y this is handled seperatly.
                                ArrayList activeAlarms = null;
                                ArrayList inActiveAlarms = null;

                                // Either list may come back null or empty. Each list is then
                                // skipped, and the placeholder and spacer rows are still added.
                                canDriver.ReadMonitorAlarms(out activeAlarms, out inActiveAlarms, out errorCode);

                                /* Adding Temp U16 Alarm */
                                SectionElement tempU16Sensor = new SectionElement();
                                // A hidden, disabled placeholder reusing the trigger abbreviation
                                // "TMPU16ALARM". It is added to the list on every pass, ahead of
                                // any active alarms.
                                tempU16Sensor.Name = "Temp U16Alarm";
                                tempU16Sensor.Text = "Temp U16Alarm";
                                tempU16Sensor.Value = "Active";
                                tempU16Sensor.ReadOnly = false;
                                tempU16Sensor.SubSection = "MicroprocessorMonitorU16Alarms";
                                tempU16Sensor.UniqueParameterID = "2002000";
                                tempU16Sensor.Visible = false;
                                tempU16Sensor.Enable = false;
                                tempU16Sensor.Abbrevation = "TMPU16ALARM";
                                microMonitorAlarms.Add(tempU16Sensor);
                                /* *Adding Temp U16 Alarm** */

                                SectionElement microMonitorAlarm = null;

                                // Read Active alarms
                                if (activeAlarms != null && activeAlarms.Count > 0)
                                {
                                    // Each entry is cast to CANConfig.AlarmInfo, so the driver
                                    // must fill the lists with that type or the cast throws. The
                                    // exception then reaches the catch and is rethrown.
                                    foreach (CANConfig.AlarmInfo canAlarmInfo in activeAlarms)
                                    {
                                        microMonitorAlarm = new SectionElement();
                                        // Looks up a display name for the alarm number on the
                                        // Alarms element. A null or empty result selects the "No
                                        // Alarm Name" row below, which keeps the number only in
                                        // its abbreviation.
                                        string enumValue = element.GetEnumValue(canAlarmInfo.AlarmNumber.ToString());
                                        if (!string.IsNullOrEmpty(enumValue))
                                        {
                                            microMonitorAlarm.Name = enumValue + " Alarm";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, enumValue);
                                            microMonitorAlarm.Value = "Active"; // This Alarm is an active alarm
                                            microMonitorAlarm.ReadOnly = true;
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms"; //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            // The abbreviation carries the raw alarm number, so
                                            // alarm 17 becomes "AL17" whether or not a name was
                                            // found.
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }
                                        else
                                        {
                                            microMonitorAlarm.Name = "No Alarm Name";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, "No Alarm Name");
                                            microMonitorAlarm.Value = "Active"; // This Alarm is an active alarm
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms";  //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }

                                        microMonitorAlarms.Add(microMonitorAlarm);
                                    }
                                }

                                // Adding a empty row between active alarm list and In-active alarm list
                                SectionElement emptyEnd = new SectionElement();
                                // The spacer row has an empty Name and is identified only by its
                                // abbreviation "MicroprocessorMonitorAlarmsSpace". Code that looks
                                // rows up by Name cannot tell it apart from other unnamed rows.
                                emptyEnd.Name = "";
                                emptyEnd.Text = "";
                                emptyEnd.Value = "";
                                emptyEnd.ReadOnly = true;
                                emptyEnd.SubSection = "MicroprocessorMonitorU16Alarms";  //Making sure that all alarm sensors have this subsection name
                                emptyEnd.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                emptyEnd.Visible = true;
                                emptyEnd.Abbrevation = "MicroprocessorMonitorAlarmsSpace";
                                microMonitorAlarms.Add(emptyEnd);

                                // Read InActive alarms 
                                if (inActiveAlarms != null && inActiveAlarms.Count > 0)
                                {
                                    // Built the same way as the active rows except that Value is
                                    // "InActive", so consumers can tell the two groups apart by
                                    // Value as well as by their position around the spacer.
                                    foreach (CANConfig.AlarmInfo canAlarmInfo in inActiveAlarms)
                                    {
                                        microMonitorAlarm = new SectionElement();

                                        string enumValue = element.GetEnumValue(canAlarmInfo.AlarmNumber.ToString());

                                        if (!string.IsNullOrEmpty(enumValue))
                                        {
                                            microMonitorAlarm.Name = enumValue + " Alarm";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, enumValue);
                                            microMonitorAlarm.Value = "InActive"; // This Alarm is an in-active alarm
                                            microMonitorAlarm.ReadOnly = true;
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms"; //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }
                                        else
                                        {
                                            microMonitorAlarm.Name = "No Alarm Name";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, "No Alarm Name");
                                            microMonitorAlarm.Value = "InActive"; // This Alarm is an in-active alarm
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms"; //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }

                                        microMonitorAlarms.Add(microMonitorAlarm);
                                    }
                                }

                                // The new rows are appended after every element the section
                                // already holds, and the whole list is replaced through
                                // SetSectionElements. Each pass that reaches this element adds a
                                // fresh set of rows after the existing ones.
                                if (microMonitorAlarms != null && microMonitorAlarms.Count > 0)
                                {
                                    ISectionElement[] defaultMicroMonitorSensors = section.GetSectionElements();

                                    var fixedSensor = new ArrayList();
                                    foreach (SectionElement fixedMonitorSensor in defaultMicroMonitorSensors)
                                    {
                                        fixedSensor.Add(fixedMonitorSensor);
                                    }

                                    foreach (SectionElement dynamicMonitorSensor in microMonitorAlarms)
                                    {
                                        fixedSensor.Add(dynamicMonitorSensor);
                                    }

                                    // The enclosing foreach keeps walking the array it obtained at
                                    // the start of the loop, so the rows just appended are not
                                    // visited in this pass.
                                    section.SetSectionElements(fixedSensor);
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds alarm text as name|active time|inactive time when at least one time is present.
        /// For example, with only ActiveTime set the result is "Name|&lt;active time&gt;|". With
        /// neither time set, the text is returned unchanged and untrimmed.
        /// </summary>
        private string AddPipeSymbolToAlarmText(CANConfig.AlarmInfo alarmInfo, string alarmtext)
        {
            string text = alarmtext;
            string dateAndTimeFormat = string.Empty;
            // Only MMDDYYYY selects month-first. Any other DateUnit value gets day-first, and both
            // formats use 24-hour time.
            if (Members.DateUnit == Date.MMDDYYYY)
            {
                dateAndTimeFormat = "MM/dd/yyyy HH:mm:ss";
            }
            else
            {
                dateAndTimeFormat = "dd/MM/yyyy HH:mm:ss";
            }

            // Nullable values, so a missing time becomes an empty field between the pipes rather
            // than being left out, which keeps the field count at three.
            if (alarmInfo.ActiveTime != null || alarmInfo.InActiveTime != null)
            {
                text = alarmtext.Trim() + '|' + (alarmInfo.ActiveTime != null ? alarmInfo.ActiveTime.Value.ToString(dateAndTimeFormat) : string.Empty) + '|' + (alarmInfo.InActiveTime != null ? alarmInfo.InActiveTime.Value.ToString(dateAndTimeFormat) : string.Empty);
            }

            return text;
        }

        /// <summary>
        /// Monitor reader limited to the tab the user last viewed. It first selects the relevant
        /// elements into requiredMMSensors, then applies the same per-element logic as
        /// GetMicroprocessorMonitor to them. This version also handles the compartment 3 setpoint
        /// and writes every setpoint back by name.
        /// </summary>
        private void GetMicroprocessorMonitorRequiredElements(ref ISection section)
        {
            string errorCode = string.Empty;
            string msg = string.Empty;
            string selTabName = string.Empty;

            try
            {
                List<SectionElement> requiredMMSensors = new List<SectionElement>();
                ArrayList alreadyAppendedElements = new ArrayList();
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    int pullDownHoursCalculated = 0;
                    int engineHoursCalculated = 0;

                    //Get data only for selected tab
                    string SelecetdTab = Utilities.glstrLastUsedMonitorTab;
                    // Utilities.glstrLastUsedMonitorTab holds a tab control name. An unknown or
                    // null name maps to an empty string, which still passes the test below and
                    // selects only elements whose SubSection is exactly "MicroprocessorMonitor".
                    selTabName = ReturnMonitorSelectedTab(SelecetdTab);
                    if (selTabName != null && selTabName != "Custom View")
                    {
                        // Tab names are mapped to subsections by prefix, so the "Engine" tab
                        // selects SubSection "MicroprocessorMonitorEngine".
                        string monitorTab = "MicroprocessorMonitor" + selTabName;
                        foreach (SectionElement element in section.GetSectionElements())
                        {
                            // The Alarms tab also takes the U16Alarms subsection, which holds the
                            // trigger element and any alarm rows appended by earlier passes.
                            if (selTabName == "Alarms")
                            {
                                if (element.SubSection == monitorTab || element.SubSection == "MicroprocessorMonitorU16Alarms")
                                {
                                    requiredMMSensors.Add(element);
                                }
                            }
                            else if (selTabName == "Temperatures")
                            {
                                // The Temperatures tab also takes the SetPoint subsection, so the
                                // setpoint elements reach the ReadSetpoint branches below.
                                if (element.SubSection == monitorTab || element.SubSection == "MicroprocessorMonitorTemperaturesSetPoint")
                                {
                                    requiredMMSensors.Add(element);
                                }
                            }
                            else
                            {
                                if (element.SubSection == monitorTab)
                                {
                                    requiredMMSensors.Add(element);
                                    alreadyAppendedElements.Add(element);
                                }
                            }
                        }
                    }
                    else if (selTabName == "Custom View")
                    {
                        // Custom View reads the element objects kept as keys of
                        // Utilities.iCustomViewItems instead of filtering the section. Their
                        // values are copied into the section by name after the loop.
                        foreach (SectionElement element in Utilities.iCustomViewItems.Keys)
                        {
                            requiredMMSensors.Add(element);
                            alreadyAppendedElements.Add(element);
                        }                      
                    }

                    // The hour totals below are summed only over the selected elements. A total
                    // shown on a tab therefore includes only the hour elements selected along with
                    // it and placed before it.
                    foreach (SectionElement element in requiredMMSensors)
                    {
                        msg = string.Empty;
                        if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null && element.CANParameterID.Length == 7)
                        {
                            CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                            if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                 || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                 && (canParamID.MessageType == 4
                                 || canParamID.MessageType == 5
                                 || canParamID.MessageType == 6
                                 || canParamID.MessageType == 7
                                 || canParamID.MessageType == 9
                                 || canParamID.MessageType == 99
                                 || canParamID.MessageType == 80
                                 || canParamID.MessageType == 82
                                 || canParamID.MessageType == 84
                                 || canParamID.MessageType == 86
                                 || canParamID.MessageType == 90
                                 || canParamID.MessageType == 95
                                 || canParamID.MessageType == 91
                                 || canParamID.MessageType == 93
                                 || canParamID.MessageType == 94))
                            {
                                ZenithCANParameter requestParameter = new ZenithCANParameter();
                                requestParameter.ParamEnumID = canParamID.EnumId;
                                requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                                // As in the full monitor, the relay element is never read directly
                                // and gets its value from the error codes of other reads.
                                if (element.Name == "DieselElectricRelay")
                                    continue;

                                canDriver.ReadMonitorParameter(ref requestParameter, out errorCode);

                                if (requestParameter.ParamValue != null)
                                {
                                    // Forces en-US formatting for the conversion and restores the
                                    // previous culture before the value is stored.
                                    CultureInfo original = Thread.CurrentThread.CurrentCulture;
                                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
                                    string value = requestParameter.ParamValue.ToString();
                                    Thread.CurrentThread.CurrentCulture = original;
                                    element.Value = value;
                                }
                                if (errorCode == "0" || errorCode == "1")
                                {
                                    section.UpdateSectionElement("DieselElectricRelay", errorCode);
                                }

                                if (element.Name == "SwitchOnProtectHours" || element.Name == "SwitchOnSleepHours" || element.Name == "SwitchOnStandbyHours")
                                {

                                    int tempSwitchOnHours = 0;

                                    if (int.TryParse(element.Value, out tempSwitchOnHours))
                                    {
                                        pullDownHoursCalculated = pullDownHoursCalculated + tempSwitchOnHours;
                                    }
                                }
                                if (element.Name == "EngineProtectHours" || element.Name == "EngineSleepHours")
                                {
                                    int tempEngineHours = 0;

                                    if (int.TryParse(element.Value, out tempEngineHours))
                                    {
                                        engineHoursCalculated = engineHoursCalculated + tempEngineHours;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Values in this branch are computed or read by name because these
                            // elements have no usable 7-character ID.
                            if (element.Name == "TotalEngineHours")
                            {
                                element.Value = string.Format("{0}", engineHoursCalculated);
                            }
                            else if (element.Name == "TotalSwitchOnHours")
                            {
                                element.Value = string.Format("{0}", pullDownHoursCalculated);
                            }
                            else if (element.Name == "MainCompartmentSetPoint") //Read setpoint for compartment 1 
                            {
                                // Unlike the full monitor reader, each setpoint is also pushed
                                // through UpdateSectionElement, so the section holds the value
                                // even if the element is a separate copy.
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT1);

                                element.Value = string.Format("{0}", setpoint);

                                section.UpdateSectionElement(element.Name, element.Value);
                            }
                            else if (element.Name == "Compartment2SetPoint") //Read setpoint for compartment 2 
                            {
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT2);

                                element.Value = string.Format("{0}", setpoint);
                                section.UpdateSectionElement(element.Name, element.Value);
                            }
                            else if (element.Name == "Compartment3SetPoint") //Read setpoint for compartment 3
                            {
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT3);
                                element.Value = string.Format("{0}", setpoint);
                                section.UpdateSectionElement(element.Name, element.Value);
                            }
                            else if (element.Name == "Alarms" && element.Abbrevation == "TMPU16ALARM")
                            {
                                // Same alarm list construction as GetMicroprocessorMonitor:
                                // placeholder, active rows, spacer, inactive rows, with the
                                // element's own GetEnumValue used for names.
                                ArrayList microMonitorAlarms = new ArrayList(); // Dynamic List to update in the section object. We need different functionality, that's y this is handled seperatly.
                                ArrayList activeAlarms = null;
                                ArrayList inActiveAlarms = null;

                                canDriver.ReadMonitorAlarms(out activeAlarms, out inActiveAlarms, out errorCode);

                                /* Adding Temp U16 Alarm */
                                SectionElement tempU16Sensor = new SectionElement();
                                tempU16Sensor.Name = "Temp U16Alarm";
                                tempU16Sensor.Text = "Temp U16Alarm";
                                tempU16Sensor.Value = "Active";
                                tempU16Sensor.ReadOnly = false;
                                tempU16Sensor.SubSection = "MicroprocessorMonitorU16Alarms";
                                tempU16Sensor.UniqueParameterID = "2002000";
                                tempU16Sensor.Visible = false;
                                tempU16Sensor.Enable = false;
                                tempU16Sensor.Abbrevation = "TMPU16ALARM";
                                microMonitorAlarms.Add(tempU16Sensor);
                                /* *Adding Temp U16 Alarm** */

                                SectionElement microMonitorAlarm = null;

                                // Read Active alarms
                                if (activeAlarms != null && activeAlarms.Count > 0)
                                {
                                    foreach (CANConfig.AlarmInfo canAlarmInfo in activeAlarms)
                                    {
                                        microMonitorAlarm = new SectionElement();
                                        string enumValue = element.GetEnumValue(canAlarmInfo.AlarmNumber.ToString());
                                        if (!string.IsNullOrEmpty(enumValue))
                                        {
                                            microMonitorAlarm.Name = enumValue + " Alarm";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, enumValue);
                                            microMonitorAlarm.Value = "Active"; // This Alarm is an active alarm
                                            microMonitorAlarm.ReadOnly = true;
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms"; //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }
                                        else
                                        {
                                            microMonitorAlarm.Name = "No Alarm Name";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, "No Alarm Name");
                                            microMonitorAlarm.Value = "Active"; // This Alarm is an active alarm
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms"; //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }

                                        microMonitorAlarms.Add(microMonitorAlarm);
                                    }
                                }

                                // Adding a empty row between active alarm list and In-active alarm list
                                SectionElement emptyEnd = new SectionElement();
                                emptyEnd.Name = "";
                                emptyEnd.Text = "";
                                emptyEnd.Value = "";
                                emptyEnd.ReadOnly = true;
                                emptyEnd.SubSection = "MicroprocessorMonitorU16Alarms";//Making sure that all alarm sensors have this subsection name
                                emptyEnd.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                emptyEnd.Visible = true;
                                emptyEnd.Abbrevation = "MicroprocessorMonitorAlarmsSpace";
                                microMonitorAlarms.Add(emptyEnd);

                                // Read InActive alarms 
                                if (inActiveAlarms != null && inActiveAlarms.Count > 0)
                                {
                                    foreach (CANConfig.AlarmInfo canAlarmInfo in inActiveAlarms)
                                    {
                                        microMonitorAlarm = new SectionElement();

                                        string enumValue = element.GetEnumValue(canAlarmInfo.AlarmNumber.ToString());

                                        if (!string.IsNullOrEmpty(enumValue))
                                        {
                                            microMonitorAlarm.Name = enumValue + " Alarm";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, enumValue);
                                            microMonitorAlarm.Value = "InActive"; // This Alarm is an in-active alarm
                                            microMonitorAlarm.ReadOnly = true;
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms"; //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }
                                        else
                                        {
                                            microMonitorAlarm.Name = "No Alarm Name";
                                            microMonitorAlarm.Text = AddPipeSymbolToAlarmText(canAlarmInfo, "No Alarm Name");
                                            microMonitorAlarm.Value = "InActive"; // This Alarm is an in-active alarm
                                            microMonitorAlarm.SubSection = "MicroprocessorMonitorU16Alarms"; //Making sure that all alarm sensors have this subsection name
                                            microMonitorAlarm.UniqueParameterID = "2002000"; //This should be default for all alarm sensors
                                            microMonitorAlarm.Visible = true;
                                            microMonitorAlarm.Abbrevation = "AL" + canAlarmInfo.AlarmNumber.ToString();
                                        }

                                        microMonitorAlarms.Add(microMonitorAlarm);
                                    }
                                }

                                if (microMonitorAlarms != null && microMonitorAlarms.Count > 0)
                                {
                                    // Appends to the full section, not to requiredMMSensors, so
                                    // the new rows become visible the next time the tab is
                                    // filtered.
                                    ISectionElement[] defaultMicroMonitorSensors = section.GetSectionElements();

                                    var fixedSensor = new ArrayList();
                                    foreach (SectionElement fixedMonitorSensor in defaultMicroMonitorSensors)
                                    {
                                        fixedSensor.Add(fixedMonitorSensor);
                                    }

                                    foreach (SectionElement dynamicMonitorSensor in microMonitorAlarms)
                                    {
                                        fixedSensor.Add(dynamicMonitorSensor);
                                    }

                                    section.SetSectionElements(fixedSensor);
                                }

                            }
                        }
                    }
                    // Custom-view elements come from the Utilities dictionary, so their freshly
                    // read values are copied into the section by matching Name. Elements whose
                    // name is not in the section are left to UpdateSectionElement's own handling.
                    if (selTabName == "Custom View")
                    {
                        foreach (SectionElement element in requiredMMSensors)
                        {
                            section.UpdateSectionElement(element.Name, element.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps a tab control name to the suffix used in subsection names, for example "tpHours" to
        /// "Hours". Any unlisted name, including null, returns an empty string, never null.
        /// </summary>
        private string ReturnMonitorSelectedTab(string SelTabName)
        {
            string selTabName = string.Empty;
            switch (SelTabName)
            {
                case "tpInputs":
                {
                    selTabName = "Inputs";
                    break;
                }
                case "tpOutputs":
                {
                    selTabName = "Outputs";
                    break;
                }
                case "tpRefrigeration":
                {
                    selTabName = "Refrigeration";
                    break;
                }
                case "tpElectrical":
                {
                    selTabName = "Electrical";
                    break;
                }
                case "tpEngine":
                {
                    selTabName = "Engine";
                    break;
                }
                case "tpTemperatures":
                {
                    selTabName = "Temperatures";
                    break;
                }
                case "tpAlarms":
                {
                    selTabName = "Alarms";
                    break;
                }
                case "tpHours":
                {
                    selTabName = "Hours";
                    break;
                }
                case "tpCustom":
                {
                    selTabName = "Custom View";
                    break;
                }
            }
            return selTabName;
        }

        /// <summary>
        /// Fills the unit information section from a single ReadUnitInfo call, matching elements by
        /// Name. This reader has no try/catch, so driver exceptions reach the caller directly.
        /// </summary>
        public void GetMicroProcessorInfo(ref ISection section)
        {
            string value = string.Empty;
            UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
            if (canDriver == null)
            {
                canDriver = CANDriver.GetInstance(activeDevice);
            }

            if (canDriver.IsCANInitialized)
            {
                // One read supplies all fields. If it returns null, the early return below leaves
                // every element as loaded from the file.
                UnitInfo unitInfo = canDriver.ReadUnitInfo();

                if (unitInfo == null) return;

                foreach (SectionElement element in section.GetSectionElements())
                {
                    // Reset for each element and assigned unconditionally at the end. Elements
                    // with no ID, or with a name not listed in the switch, therefore end up with
                    // an empty Value rather than their file value.
                    value = string.Empty;
                    if (element.CANParameterID != null)
                    {
                        switch (element.Name)
                        {
                            case "SoftwareRevision":
                                {
                                    value = unitInfo.MainMicroSWVersion;
                                    break;
                                }
                            case "UnitModelNo":
                                {
                                    // UnitModel may be null, in which case UnitModelNo becomes an
                                    // empty string instead of throwing.
                                    if (unitInfo.UnitModel != null)
                                        value = unitInfo.UnitModel.DisplayName;
                                    break;
                                }
                            case "ControllerSerialNo":
                                {
                                    value = unitInfo.ControllerSerialNumber;
                                    break;
                                }
                            case "TrailerID":
                                {
                                    value = unitInfo.TrailerID;
                                    break;
                                }
                            case "UnitSerialNo":
                                {
                                    value = unitInfo.UnitSerialNumber;
                                    break;
                                }
                            case "C1Evap":
                                {
                                    value = unitInfo.C1EvapConfig;
                                    break;
                                }
                            case "C2Evap":
                                {
                                    value = unitInfo.C2EvapConfig;
                                    break;
                                }
                            case "C3Evap":
                                {
                                    value = unitInfo.C3EvapConfig;
                                    break;
                                }
                            case "Region":
                                {
                                    value = unitInfo.Region;
                                    break;
                                }
                            case "C1A2LSensor":
                                {
                                    value = unitInfo.C1A2LSensorConfig;
                                    break;
                                }
                            case "C2A2LSensor":
                                {
                                    value = unitInfo.C2A2LSensorConfig;
                                    break;
                                }
                            case "C3A2LSensor":
                                {
                                    value = unitInfo.C3A2LSensorConfig;
                                    break;
                                }
                        }
                    }

                    element.Value = value;
                }
            }
        }

        /// <summary>
        /// Two-pass batched read for the Meters section. The first pass collects requests for
        /// readable elements of message type 9 or 99. One ReadParameters call fills them all. The
        /// second pass matches the results back to elements. Both passes must apply the same
        /// filter, or an element will either be left unread or find no result.
        /// </summary>
        private void GetMicroHoursInfo(ref ISection section)
        {
            string errorCode = string.Empty;
            string msg = string.Empty;
            try
            {
                // The request list is built before the driver is checked, so when the driver is
                // not initialized the list is simply discarded.
                List<ZenithCANParameter> parameters = new List<ZenithCANParameter>();

                foreach (SectionElement element in section.GetSectionElements())
                {
                    msg = string.Empty;
                    if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null)
                    {
                        if (element.CANParameterID.Length == 7)
                        {
                            CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                            // Only message types 9 and 99 belong to this section's batch. Other
                            // readable elements in the section keep their file values.
                            if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                               || canParamID.Operation == (int)CANOperationType.ReadWrite)
                               && (canParamID.MessageType == 9
                               || canParamID.MessageType == 99))
                            {
                                ZenithCANParameter requestParameter = new ZenithCANParameter();
                                requestParameter.ParamEnumID = canParamID.EnumId;
                                requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                                parameters.Add(requestParameter);
                            }
                        }
                    }
                    else if (element.Type != "Heading" && element.CANParameterID == null)
                    {
                        // Logged for any non-heading element without an ID. The second pass logs
                        // the same element again, so each appears twice in the trace.
                        AuditHandler.Trace("invalid CANParamID:" + element.Name);
                    }
                }

                /*read all the MM par */

                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {

                    // Passed by ref, so the driver fills ParamValue on the same request objects
                    // that the second pass searches.
                    canDriver.ReadParameters(ref parameters, out errorCode);


                    foreach (SectionElement element in section.GetSectionElements())
                    {
                        msg = string.Empty;
                        if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null)
                        {
                            if (element.CANParameterID.Length == 7)
                            {
                                CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                                if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                     || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                    && (canParamID.MessageType == 9
                                     || canParamID.MessageType == 99))
                                {
                                    // Matched on both enum id and value type. With duplicate
                                    // pairs, Find returns the first request, so two elements
                                    // sharing an ID show the same result.
                                    ZenithCANParameter parameter = parameters.Find(z => z.ParamEnumID == canParamID.EnumId && (int)z.ParamValueType == canParamID.MessageType);
                                    if (parameter != null && parameter.ParamValue != null)
                                    {
                                        element.Value = parameter.ParamValue.ToString();
                                    }
                                }
                            }
                        }
                        else if (element.Type != "Heading" && element.CANParameterID == null)
                        {
                            AuditHandler.Trace("invalid CANParamID:" + element.Name);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Batched reader shared by Configuration and several calibration and monitoring sections.
        /// Readable elements of the listed message types are requested together. Offset elements
        /// that fail the main filter are still requested when their type is 1, and setpoints are
        /// read separately by name. The second pass must mirror the first pass's branching to find
        /// each result.
        /// </summary>
        private void GetConfigurationInfo(ref ISection section)
        {
            string errorCode = string.Empty;
            string msg = string.Empty;
            try
            {
                List<ZenithCANParameter> parameters = new List<ZenithCANParameter>();

                // A section with no element array is returned untouched, before any driver access.
                if (section.GetSectionElements() == null) return;

                foreach (SectionElement element in section.GetSectionElements())
                {
                    msg = string.Empty;
                    // Only for ProbeCalibrations with that exact model number: the listed engine
                    // sensor elements are made visible before the filter below. Because of this
                    // they are requested and shown, whatever the file's Visible flag says.
                    if (section.Name == SectionName.ProbeCalibrations.ToString())
                    {
                        List<string> EngineSensorsList = new List<string>() { "EngineLoadRPSI", "EngineFuelTemp", "EngineInjectorPressure", "EngineBarometricPressure", "EngineFuelRate", "EngineTotalFuelUsed" ,"EngineOilTemp","EngineFuelInletPress"};
                        if (Utilities.SelModelNumber == "NDK373N6LF0")
                        {
                            if (EngineSensorsList.Contains(element.Name))
                            {
                                // Tier 4 NDKG5
                                element.Visible = true;
                            }
                        }
                    }

                    if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null && element.CANParameterID.Length == 7)
                    {
                        CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                        // Message type 2 is accepted only for the element named
                        // ContinuousRunorStart. Any other type-2 element in these sections is
                        // neither read nor, in SetConfigurationInfo, written.
                        if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                             || canParamID.Operation == (int)CANOperationType.ReadWrite)
                             && (canParamID.MessageType == 0
                             || canParamID.MessageType == 1
                             || canParamID.MessageType == 9
                             || canParamID.MessageType == 12
                             || canParamID.MessageType == 10
                             || canParamID.MessageType == 11
                             || (canParamID.MessageType == 2 && element.Name == "ContinuousRunorStart")))
                        {
                            ZenithCANParameter requestParameter = new ZenithCANParameter();
                            requestParameter.ParamEnumID = canParamID.EnumId;
                            requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                            parameters.Add(requestParameter);
                        }
                    }
                    else
                    {
                        // Handles offset elements that failed the main filter, for example because
                        // they are disabled. They are still requested when visible, readable and
                        // of message type 1, since the Enable check is dropped here.
                        if ((element.Name == "RATOffset" || element.Name == "SATOffset" || element.Name == "RTS1Offset" ||
                            element.Name == "RTS2Offset" || element.Name == "RTS3Offset" || element.Name == "RAT2Offset" || 
                            element.Name == "RAT3Offset" || element.Name == "SAT2Offset" || element.Name == "SAT3Offset" ||
                            element.Name == "DTT1Offset" || element.Name == "DTT2Offset" || element.Name == "DTT2COffset"
                            || element.Name == "DTT3COffset"
                            ) )
                        {
                            if (element.Visible && element.CANParameterID != null && element.CANParameterID.Length == 7)
                            {
                                CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                                if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                    || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                     && (canParamID.MessageType == 1))
                                {
                                    ZenithCANParameter requestParameter = new ZenithCANParameter();
                                    requestParameter.ParamEnumID = canParamID.EnumId;
                                    requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                                    parameters.Add(requestParameter);
                                }
                            }
                        }
                        // An offset element with no ID reaches this check after the offset test
                        // above fails, so it is still logged.
                        if (element.Type != "Heading" && element.CANParameterID == null)
                        {
                            AuditHandler.Trace("invalid CANParamID:" + element.Name);
                        }
                    }

                }

                /*read all the MM par */

                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    // Fills every collected request in one call. When the driver is not
                    // initialized, no element is updated and no error is raised.
                    canDriver.ReadParameters(ref parameters, out errorCode);

                    foreach (SectionElement element in section.GetSectionElements())
                    {
                        msg = string.Empty;
                        if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null
                              && element.CANParameterID.Length == 7)
                        {
                            CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                            if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                 || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                 && (canParamID.MessageType == 0
                                 || canParamID.MessageType == 1
                                 || canParamID.MessageType == 9
                                 || canParamID.MessageType == 12
                                 || canParamID.MessageType == 10
                                 || canParamID.MessageType == 11
                                 || (canParamID.MessageType == 2 && element.Name == "ContinuousRunorStart")))
                            {
                                // Looks up the result by enum id and message type. A null
                                // ParamValue keeps the element's file value.
                                ZenithCANParameter parameter = parameters.Find(z => z.ParamEnumID == canParamID.EnumId && (int)z.ParamValueType == canParamID.MessageType);
                                if (parameter != null && parameter.ParamValue != null)
                                {
                                    element.Value = parameter.ParamValue.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Mirrors the first pass: offset elements that failed the main filter
                            // are matched here. The continue skips the setpoint and trace checks
                            // only when the element had a usable 7-character ID.
                            if (element.Name == "RATOffset" || element.Name == "SATOffset" || element.Name == "RTS1Offset" ||
                          element.Name == "RTS2Offset" || element.Name == "RTS3Offset" || element.Name == "RAT2Offset" ||
                          element.Name == "RAT3Offset" || element.Name == "SAT2Offset" || element.Name == "SAT3Offset" ||
                          element.Name == "DTT1Offset" || element.Name == "DTT2Offset" || element.Name == "DTT2COffset"
                          || element.Name == "DTT3COffset"
                          )
                            {
                                if (element.Visible && element.CANParameterID != null && element.CANParameterID.Length == 7)
                                {
                                    CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                                    if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                        || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                     && (canParamID.MessageType == 1))
                                    {

                                        ZenithCANParameter parameter = parameters.Find(z => z.ParamEnumID == canParamID.EnumId && (int)z.ParamValueType == canParamID.MessageType);
                                        if (parameter != null && parameter.ParamValue != null)
                                        {
                                            element.Value = parameter.ParamValue.ToString();
                                        }
                                    }
                                    continue;
                                }
                            }
                            // In this section the compartment 1 setpoint element is named
                            // "SetPoint", unlike "MainCompartmentSetPoint" on the monitor. It is
                            // reached only when the element failed the main filter, for example
                            // because it has no ID.
                            if (element.Name == "SetPoint") //Read setpoint for compartment 1 
                            {
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT1);

                                // double.ToString uses the thread's current culture, so 2.5 may be
                                // shown as "2,5". SetConfigurationInfo later parses it with the
                                // same culture.
                                element.Value = setpoint.ToString();
                            }
                            else if (element.Name == "Compartment2SetPoint") //Read setpoint for compartment 2
                            {
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT2);

                                element.Value = setpoint.ToString();
                            }
                            else if (element.Name == "Compartment3SetPoint") //Read setpoint for compartment 3
                            {
                                double setpoint = canDriver.ReadSetpoint(COMPARTMENT.COMPARTMENT3);

                                element.Value = setpoint.ToString();
                            }
                            else if (element.Type != "Heading" && element.CANParameterID == null)
                            {

                                AuditHandler.Trace("invalid CANParamID:" + element.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Batched reader for the Functional section. The first pass requests ordinary readable
        /// elements and skips lockout elements. Nine lockout byte parameters are then appended and
        /// read in the same batch. In the second pass, ordinary elements take their own result and
        /// lockout elements take one bit from the matching lockout byte.
        /// </summary>
        private void GetFunctionalInfo(ref ISection section)
        {
            string errorCode = string.Empty;
            string msg = string.Empty;
            try
            {
                List<ZenithCANParameter> parameters = new List<ZenithCANParameter>();

                // Matched against Utilities.SelModelNumber. For these models the Airflow element
                // is forced visible so it is requested below.
                List<string> ATLModelNumbers = new List<string> { "NDK3B1P6KE", "NEK3B0N6KE", "NDV371P6VV", "NDK371N6KE", "NEK370N6KE", "NDV371N6VV00", "NDV371P6VV00", "NDV371N0VV00" };

                foreach (SectionElement element in section.GetSectionElements())
                {
                    msg = string.Empty;
                    if (ATLModelNumbers.Contains(Utilities.SelModelNumber) && element.Name == "Airflow")
                    {
                        // ATL or Tier 4i models
                        element.Visible = true;
                    }
                    // Eco Mode Configuration
                    if (element.Name == "EcoMode")
                    {
                        // EcoMode is made both visible and enabled for these two model numbers,
                        // which is what lets it pass the Enable and Visible checks that follow.
                        if (Utilities.SelModelNumber == "NDUF7CN0AHN" || Utilities.SelModelNumber == "NDUG7CN0AHN")//TPACK TC25 & TC35 2020
                        {
                            element.Visible = true;
                            element.Enable = true;
                        }
                    }

                    if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null && element.CANParameterID.Length == 7)
                    {
                        CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                        // Lockout elements (LockOut 1) are not requested individually, and neither
                        // are 9-character IDs, because of the length test. Their values come from
                        // the appended lockout bytes instead.
                        if (canParamID.LockOut == 0 && (canParamID.Operation == (int)CANOperationType.ReadOnly
                             || canParamID.Operation == (int)CANOperationType.ReadWrite)
                             && (canParamID.MessageType == 2
                                || canParamID.MessageType == 13
                             || canParamID.MessageType == 3))
                        {
                            ZenithCANParameter requestParameter = new ZenithCANParameter();
                            requestParameter.ParamEnumID = canParamID.EnumId;
                            requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                            parameters.Add(requestParameter);
                        }
                    }
                    else if (element.Type != "Heading" && element.CANParameterID == null)
                    {
                        AuditHandler.Trace("invalid CANParamID:" + element.Name);
                    }
                }
                /** Adding default functional lockout data bytes**/
                AddFunctionalLockoutParams(ref parameters);

                /*read all the MM par */

                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    // Besides the ordinary requests, the batch now ends with the nine
                    // FUNCTIONAL_BYTE requests that AddFunctionalLockoutParams appended in fixed
                    // order.
                    canDriver.ReadParameters(ref parameters, out errorCode);

                    //get the lockout params sep to use in the iterations
                    List<ZenithCANParameter> funcLockoutDatabytes = GetFunctionalLockoutParams(ref parameters);

                    // The second pass drops the Visible check and accepts 9-character IDs. Hidden
                    // enabled elements can therefore still receive values, and lockout elements
                    // with their byte and bit offsets are handled here.
                    foreach (SectionElement element in section.GetSectionElements())
                    {
                        msg = string.Empty;

                        if (element.Type != "Heading" && element.Enable && element.CANParameterID != null)
                        {
                            if (element.CANParameterID.Length == 7 || element.CANParameterID.Length == 9)
                            {
                                CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                                if ((canParamID.Operation == (int)CANOperationType.ReadOnly
                                         || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                         && (canParamID.MessageType == 2
                                         || canParamID.MessageType == 13
                                         || canParamID.MessageType == 3))
                                {
                                    // Ordinary elements are matched by enum id and type. This only
                                    // finds a result when the first pass requested the element,
                                    // that is, when it was also visible and its ID had 7
                                    // characters.
                                    if (canParamID.LockOut == 0)
                                    {
                                        ZenithCANParameter parameter = parameters.Find(z => z.ParamEnumID == canParamID.EnumId && (int)z.ParamValueType == canParamID.MessageType);
                                        if (parameter != null && parameter.ParamValue != null)
                                        {
                                            element.Value = parameter.ParamValue.ToString();
                                        }
                                    }
                                    else if (canParamID.LockOut == 1 && funcLockoutDatabytes != null && funcLockoutDatabytes.Count > 0)
                                    {
                                        byte value = 0;
                                        // Uses the 1-based byte offset as a 0-based index into the
                                        // lockout list, so offset 3 reads the 0x29 byte. For
                                        // example, if that byte is 0x10 and the bit offset is 4,
                                        // Utility.GetBitFromByte receives 0x10, 4 and 1. A LockOut
                                        // 1 element with a 7-character ID has offset 0, which
                                        // indexes -1 and throws.
                                        value = Utility.GetBitFromByte(Convert.ToByte(funcLockoutDatabytes[canParamID.LockOutByteOffset - 1].ParamValue),
                                            Convert.ToByte(canParamID.LockOutBitOffset), 1);

                                        element.Value = value.ToString();
                                    }
                                }
                            }
                        }
                        else if (element.Type != "Heading" && element.CANParameterID == null)
                        {
                            AuditHandler.Trace("invalid CANParamID:" + element.Name);
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

          #region "Options Installed"
        /// <summary>
        /// Fills install flags from one ReadOptionsInstalled call and appends an extra element
        /// named Test8 before setting values. Elements whose names are not matched below keep their
        /// file values, and there is no try/catch here.
        /// </summary>
        private void GetOptionsInstalled(ref ISection section)
        {
            UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
            if (canDriver == null)
            {
                canDriver = CANDriver.GetInstance(activeDevice);
            }

            if (canDriver.IsCANInitialized)
            {
                OptionsInstalled options = new OptionsInstalled();

                // The object created on the previous line is replaced by the driver's result. A
                // null result returns before the section is changed.
                options = canDriver.ReadOptionsInstalled();

                if (options == null)
                    return;


                // Enumeration shared by the appended element: key 0 shows "Not Installed" and key
                // 1 shows "Installed", matching the "0" and "1" values written below.
                SectionElementEnumeration enumeration1 = new SectionElementEnumeration()
                {
                    Key = 0,
                    Value = "Not Installed"
                };
                SectionElementEnumeration enumeration2 = new SectionElementEnumeration()
                {
                    Key = 1,
                    Value = "Installed"
                };

                List<SectionElementEnumeration> enumerationList = new List<SectionElementEnumeration>();

                enumerationList.Add(enumeration1);
                enumerationList.Add(enumeration2);

                // A byte-typed, 8-bit element with default "0". It is added on every call, so a
                // reused section object gains one more Test8 element per call.
                SectionElement sectionElement = new SectionElement()
                {
                    Name = "Test8",
                    DefaultValue = "0",
                    Type = "System.Byte",
                    BitLength = 8,
                    Enumeration = enumerationList.ToArray()
                };

                List<ISectionElement> sectionList = new List<ISectionElement>(section.GetSectionElements());
                sectionList.Add(sectionElement);
                // Replaces the section's element list with a copy that has the new element at the
                // end, so the loop below sees it.
                section.SetSectionElements(new ArrayList(sectionList));

                // Each recognised name gets "1" when its option flag is true and "0" otherwise.
                foreach (SectionElement element in section.GetSectionElements())
                {
                    if (element.Name == "DataTrackInstalled")
                    {
                        if (options.Datatrak)
                        {
                            element.Value = "1";
                        }
                        else
                        {
                            element.Value = "0";
                        }
                    }
                    else if (element.Name == "IntellisetInstalled")
                    {
                        if (options.Intelliset)
                        {
                            element.Value = "1";
                        }
                        else
                        {
                            element.Value = "0";
                        }
                    }
                    else if (element.Name == "ZeroHourMeter")
                    {
                        if (options.ZeroHourMeter)
                        {
                            element.Value = "1";
                        }
                        else
                        {
                            element.Value = "0";
                        }
                    }
                    if (element.Name == "DataTrakAdvanced")
                    {
                        if (options.DataTrakAdvanced)
                        {
                            element.Value = "1";
                        }
                        else
                        {
                            element.Value = "0";
                        }
                    }
                    if (element.Name == "Test8")
                    {
                        if (options.Test8)
                        {
                            element.Value = "1";
                        }
                        else
                        {
                            element.Value = "0";
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Appends nine read requests, one per lockout byte, with enum ids 0x27 to 0x3F in
        /// ascending order and no value. GetFunctionalInfo relies on this order when it indexes the
        /// read results by byte offset. A null list is left as is.
        /// </summary>
        private void AddFunctionalLockoutParams(ref List<ZenithCANParameter> functionalParams)
        {
            if (functionalParams != null)
            {
                ZenithCANParameter byte0 = new ZenithCANParameter();
                byte0.ParamEnumID = 0x27;
                byte0.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte0);

                ZenithCANParameter byte1 = new ZenithCANParameter();
                byte1.ParamEnumID = 0x28;
                byte1.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte1);

                ZenithCANParameter byte2 = new ZenithCANParameter();
                byte2.ParamEnumID = 0x29;
                byte2.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte2);

                ZenithCANParameter byte3 = new ZenithCANParameter();
                byte3.ParamEnumID = (int)0x2A;
                byte3.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte3);

                ZenithCANParameter byte4 = new ZenithCANParameter();
                byte4.ParamEnumID = 0x2B;
                byte4.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte4);

                ZenithCANParameter byte5 = new ZenithCANParameter();
                byte5.ParamEnumID = 0x2C;
                byte5.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte5);

                ZenithCANParameter byte6 = new ZenithCANParameter();
                byte6.ParamEnumID = 0x35;
                byte6.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte6);

                ZenithCANParameter byte7 = new ZenithCANParameter();
                byte7.ParamEnumID = 0x3A;
                byte7.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte7);

                ZenithCANParameter byte8 = new ZenithCANParameter();
                byte8.ParamEnumID = 0x3F;
                byte8.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                functionalParams.Add(byte8);
            }
        }

        /// <summary>
        /// Returns the entries for the nine lockout enum ids in list order, or null for a null
        /// input. The ids are not filtered by value type, so any other entry sharing one of these
        /// ids is returned as well and shifts the positions GetFunctionalInfo indexes.
        /// </summary>
        private List<ZenithCANParameter> GetFunctionalLockoutParams(ref List<ZenithCANParameter> functionalParams)
        {
            List<ZenithCANParameter> lockoutBytes = null;

            if (functionalParams != null)
            {
               lockoutBytes =  functionalParams.FindAll(z => z.ParamEnumID == 0x27
               || z.ParamEnumID == 0x28
              || z.ParamEnumID == 0x29
              || z.ParamEnumID == 0x2A
              || z.ParamEnumID == 0x2B
              || z.ParamEnumID == 0x2C
              || z.ParamEnumID == 0x35
              || z.ParamEnumID == 0x3A
              || z.ParamEnumID == 0x3F); 
            }

            return lockoutBytes;
        }

  
        /// <summary>
        /// Main method to write all configuration info from UI to Controller
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private bool SetConfigurationInfo(ISection section)
        {
            // Write counterpart of GetConfigurationInfo. Writable elements of the same message
            // types become parameter writes, and the three setpoints are written through
            // WriteSetpoint. In both cases only changed fields are written, unless the default or
            // previous configuration option is set. The result is true only when the driver was
            // initialized and no exception occurred.
            bool status = false;
            double SetPoint = 0;
            double Compartment2SetPoint = 0;
            double Compartment3SetPoint = 0;

            List<ZenithCANParameter> configParams;

            bool changeC1SetPoint = false;
            bool changeC2SetPoint = false;
            bool changeC3SetPoint = false;

            try
            {
                configParams = new List<ZenithCANParameter>();

                // A section without elements counts as success and touches no hardware.
                if (section.GetSectionElements() == null) return true;

                foreach (SectionElement element in section.GetSectionElements())
                {
                    if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null && element.CANParameterID.Length == 7)
                    {
                        CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                        // Write filter: operation 2 or 3, the same message types as the read path,
                        // and type 2 only for ContinuousRunorStart.
                        if (
                            (canParamID.Operation == (int)CANOperationType.WriteOnly
                             || canParamID.Operation == (int)CANOperationType.ReadWrite)
                             && (canParamID.MessageType == 0
                             || canParamID.MessageType == 1
                             || canParamID.MessageType == 9
                             || canParamID.MessageType == 12
                             || canParamID.MessageType == 10
                             || canParamID.MessageType == 11
                             || (canParamID.MessageType == 2 && element.Name == "ContinuousRunorStart")))
                        {
                            ZenithCANParameter requestParameter = new ZenithCANParameter();
                            requestParameter.ParamEnumID = canParamID.EnumId;
                            requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                            // A null Value leaves ParamValue unset, but the request is still added
                            // when the change condition holds.
                            if (element.Value != null)
                            {
                                requestParameter.ParamValue = element.Value;
                            }

                            // Either option flag forces every eligible parameter to be written,
                            // whether or not the user edited it.
                            if (element.FieldValueChanged || Members.isDefaultConfigChecked || Members.isPreviousConfigChecked)
                            {
                                configParams.Add(requestParameter);//Only overwrite changed parameters.
                            }
                        }
                    }
                    else if (element.Name == "SetPoint") //Write setpoint for compartment 1
                    {
                        // Setpoint elements are recognised by name only when they fail the
                        // parameter filter above, so a setpoint element with a writable
                        // 7-character ID is written as an ordinary parameter instead.
                        if (element.FieldValueChanged || Members.isDefaultConfigChecked || Members.isPreviousConfigChecked)
                        {
                            changeC1SetPoint = true;
                            // TryParse uses the current culture and leaves 0 on failure. Because
                            // the change flag is already set, text that does not parse still
                            // results in a setpoint of 0 being written.
                            double.TryParse(element.Value, out SetPoint);
                        }
                    }
                    else if (element.Name == "Compartment2SetPoint") //Write setpoint for compartment 2
                    {
                        if (element.FieldValueChanged || Members.isDefaultConfigChecked || Members.isPreviousConfigChecked)
                        {
                            changeC2SetPoint = true;
                            double.TryParse(element.Value, out Compartment2SetPoint);
                        }
                    }
                    else if (element.Name == "Compartment3SetPoint") //Write setpoint for compartment 3
                    {
                        if (element.FieldValueChanged || Members.isDefaultConfigChecked || Members.isPreviousConfigChecked)
                        {
                            changeC3SetPoint = true;
                            double.TryParse(element.Value, out Compartment3SetPoint);
                        }
                    }
                    else if (element.Type != "Heading" && element.CANParameterID == null)
                    {
                        AuditHandler.Trace("invalid CANParamID:" + element.Name);
                    }
                }

                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    // Setpoints are written before the parameter batch, each only when its element
                    // was changed or forced.
                    if (changeC1SetPoint)
                    {
                        canDriver.WriteSetpoint(SetPoint, COMPARTMENT.COMPARTMENT1);
                    }

                    if (changeC2SetPoint)
                    {
                        canDriver.WriteSetpoint(Compartment2SetPoint, COMPARTMENT.COMPARTMENT2);
                    }

                    if (changeC3SetPoint)
                    {
                        canDriver.WriteSetpoint(Compartment3SetPoint, COMPARTMENT.COMPARTMENT3);
                    }

                    if (configParams != null && configParams.Count > 0)
                    {
                        // Nothing is sent when no parameter qualified, yet status still becomes
                        // true once the driver is initialized.
                        canDriver.WriteParameters(configParams);
                    }
                    status = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return status;
        }

        private bool SetFunctionalInfo(ISection section)
        {
            // Builds and sends the Functional write batch. Ordinary elements become one parameter
            // each, subject to the change condition. Every lockout element, changed or not,
            // contributes its bit to one of nine lockout byte parameters through
            // AddFuncParamLockoutBytes.
            bool status = false;
            List<ZenithCANParameter> functionalParams = new List<ZenithCANParameter>();
            try
            {
                foreach (SectionElement element in section.GetSectionElements())
                {
                    if (element.Type != "Heading" && element.Enable && element.CANParameterID != null)
                    {
                        // Accepts 7-character IDs for ordinary elements and 9-character IDs, which
                        // carry byte and bit offsets, for lockout elements. Unlike the read side,
                        // there is no Visible check here.
                        if (element.CANParameterID.Length == 7 || element.CANParameterID.Length == 9)
                        {
                            CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                            if (
                                (canParamID.Operation == (int)CANOperationType.WriteOnly
                                || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                && (canParamID.MessageType == 2
                                || canParamID.MessageType == 13
                                || canParamID.MessageType == 3))

                            {
                                // For these two named elements, clock text containing ":" is
                                // converted to seconds by Utilities.ConvertTimeToSeconds and
                                // written back into element.Value. The request built below
                                // therefore carries the number of seconds, not the clock text.
                                if ((element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV")))
                                {
                                    string cityPnStart = element.Value;
                                    if (string.IsNullOrEmpty(cityPnStart))
                                    {
                                        cityPnStart = string.IsNullOrEmpty(element.DefaultValue) ? "0" : element.DefaultValue;
                                    }
                                    if (element.Value != null && element.Value.Contains(":"))
                                    {
                                        cityPnStart = Utilities.ConvertTimeToSeconds(element.Value).ToString();
                                        element.Value = cityPnStart;
                                    }
                                }

                                // Ordinary elements follow the change condition below. Lockout
                                // elements skip it and always go to AddFuncParamLockoutBytes, so
                                // every lockout byte touched by any element is rewritten in full.
                                // Convert.ToInt32 on a non-numeric Value throws before that call,
                                // and the exception is rethrown from this method.
                                if (canParamID.LockOut == 0)
                                {
                                    ZenithCANParameter requestParameter = new ZenithCANParameter();
                                    requestParameter.ParamEnumID = canParamID.EnumId;
                                    requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                                    if (element.Value != null)
                                    {
                                        requestParameter.ParamValue = element.Value;
                                    }

                                    // Same change rule as the configuration write: edited fields
                                    // only, unless a default or previous configuration option is
                                    // set.
                                    if (element.FieldValueChanged || Members.isDefaultConfigChecked || Members.isPreviousConfigChecked)
                                    {
                                        functionalParams.Add(requestParameter);
                                    }
                                }
                                else if (canParamID.LockOut == 1)
                                {
                                    //lockout the aspects here.
                                    AddFuncParamLockoutBytes(ref functionalParams, canParamID, Convert.ToInt32(element.Value));
                                }
                            }
                        }
                    }
                    else if (element.Type != "Heading" && element.CANParameterID == null)
                    {
                        AuditHandler.Trace("invalid CANParamID:" + element.Name);
                    }
                }

                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                // Called without an IsCANInitialized check and even when the list is empty. status
                // is true whenever this call returns without throwing.
                canDriver.WriteParameters(functionalParams);

                status = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return status;
        }

        private bool SetMicroHoursInfo(ISection section)
        {
            // Writes every writable Meters element of message type 9 or 99. There is no
            // FieldValueChanged filter here, so unchanged values are sent as well.
            bool status = false;
            try
            {
                List<ZenithCANParameter> configParams = new List<ZenithCANParameter>();

                foreach (SectionElement element in section.GetSectionElements())
                {
                    if (element.Type != "Heading" && element.Enable && element.Visible && element.CANParameterID != null)
                    {
                        if (element.CANParameterID.Length == 7)
                        {
                            CANParameterID canParamID = GetCanParamId(element.CANParameterID);

                            if ((canParamID.Operation == (int)CANOperationType.WriteOnly
                                || canParamID.Operation == (int)CANOperationType.ReadWrite)
                                 && (canParamID.MessageType == 9
                                 || canParamID.MessageType == 99))
                            {
                                ZenithCANParameter requestParameter = new ZenithCANParameter();
                                requestParameter.ParamEnumID = canParamID.EnumId;
                                requestParameter.ParamValueType = (CANEnums.ZENITH_PARAM_VALUE_TYPE)canParamID.MessageType;

                                if (element.Value != null)
                                {
                                    requestParameter.ParamValue = element.Value;
                                }
                                // Added even when Value is null, in which case ParamValue keeps
                                // its default.
                                configParams.Add(requestParameter);
                            }
                        }
                    }
                    else if (element.Type != "Heading" && element.CANParameterID == null)
                    {
                        AuditHandler.Trace("invalid CANParamID:" + element.Name);
                    }
                }

                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    canDriver.WriteParameters(configParams);
                    status = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return status;
        }

        private bool SetMicroProcessorInfo(ISection section, string region = null)
        {
            // Writes unit information. Trailer ID, unit serial number and A2L sensor settings are
            // sent as their elements are met in the loop. The model number and the evaporator
            // settings are held until the loop ends and written afterwards. region is passed
            // through to every WriteUnitInfo call, and the method returns true whenever no
            // exception escapes.
            string trailerId = string.Empty, modelName = string.Empty, c1Evap = string.Empty, c2Evap = string.Empty, unitSerialNumber = string.Empty, c3Evap = string.Empty;
            string modelParamName = string.Empty;
            string c1A2lSensor = string.Empty, c2A2lSensor = string.Empty, c3A2lSensor = string.Empty;
            bool status = false;
           
            UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
            if (canDriver == null)
            {
                canDriver = CANDriver.GetInstance(activeDevice);
            }
            foreach (SectionElement element in section.GetSectionElements())
            {
                //Get values from section objects
                if (element.CANParameterID != null)
                {
                    // Only elements with a non-null ID are considered, and they are matched by
                    // Name. Names not listed here are not written.
                    switch (element.Name)
                    {
                        case "UnitModelNo":
                            {
                                modelParamName = element.Name;
                                modelName = element.Value;
                                // status records only that a model element was found. It triggers
                                // the deferred model write and is not the method's return value.
                                status = true;                               
                                break;
                            }
                        case "TrailerID":
                            {
                                trailerId = element.Value;
                                // Written immediately, even when the value is null or empty, and
                                // no IsCANInitialized check is made first.
                                canDriver.WriteUnitInfo(element.Name, trailerId, region);
                                break;
                            }
                        case "UnitSerialNo":
                            {
                                unitSerialNumber = element.Value;
                                canDriver.WriteUnitInfo(element.Name, unitSerialNumber, region);
                                break;
                            }
                        case "C1Evap":
                            {
                                c1Evap = element.Value;
                                break;
                            }
                        case "C2Evap":
                            {
                                c2Evap = element.Value;
                                break;
                            }
                        case "C3Evap":
                            {
                                c3Evap = element.Value;
                                break;
                            }
                         case "C1A2LSensor":
                            {
                                if (element.Value != null)
                                {
                                    c1A2lSensor = element.Value;
                                    // A2L settings are written only for a non-null value. Each
                                    // compartment uses its own fixed number as the second
                                    // argument.
                                    canDriver.WriteA2LConfig(c1A2lSensor, 5);
                                }
                                break;
                            }
                         case "C2A2LSensor":
                            {
                                if (element.Value != null)
                                {
                                    c2A2lSensor = element.Value;
                                    canDriver.WriteA2LConfig(c2A2lSensor, 6);
                                }
                                break;
                            }
                        case "C3A2LSensor":
                            {
                                if (element.Value != null)
                                {
                                    c3A2lSensor = element.Value;
                                    canDriver.WriteA2LConfig(c3A2lSensor, 7);
                                }
                                break;
                            }
                    }
                }
            }
            
            // The model is written after all other unit fields, with the value from the last
            // UnitModelNo element seen.
            if (status == true)
            {
                canDriver.WriteUnitInfo(modelParamName, modelName, region);
            }

            // Empty or null evaporator values are not written, so clearing the field leaves the
            // controller's setting unchanged.
            if (!string.IsNullOrEmpty(c1Evap))
            {
                canDriver.WriteC1EvapConfiguration(c1Evap);
            }

            if (!string.IsNullOrEmpty(c2Evap))
            {
                canDriver.WriteC2EvapConfiguration(c2Evap);
            }

            if (!string.IsNullOrEmpty(c3Evap))
            {
                canDriver.WriteC3EvapConfiguration(c3Evap);
            }
            return true;
        }

        /// <summary>
        /// Appends lockout bytes to the functional params
        /// </summary>
        /// <param name="functionalParams"></param>
        /// <param name="canLockoutParamID"></param>
        /// <param name="value"></param>
        private void AddFuncParamLockoutBytes(ref List<ZenithCANParameter> functionalParams,
            CANParameterID canLockoutParamID, int value)
        {
            // Updates the lockout byte for one lockout element inside the pending write list. The
            // first element for a byte creates its entry, holding either the element's bit mask or
            // 0. Later elements for the same byte add their mask to the stored value. Any
            // exception is swallowed, and that element's bit is then simply not added.
            try
            {
                // Bit offset to mask, with entries for offsets 0 to 8, so offset 3 gives 0x08. A
                // single-digit offset of 9 indexes past the end and throws; the exception is
                // swallowed by the catch below.
                int[] arrBitEnumMap = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80, 0x100 };
                //offset0, byte0--- => 0x27, offset1, Byte1 -- 0x28, offset2, byte2 ---->0x29, offset3,Byte 3---> 0x2A, offset4,byte4 -->0x2B, 
                //offset 5, Byte5 -->0x2C, offset6,Byte6 -->0x35, offset7, Byte7---->0x3A, offset8, Byte 8--> 0x3F
                int[] arrLockoutEnumValues = { 0x00, 0x27, 0x28, 0x29, 0x2A, 0x2B, 0x2C, 0x35, 0x3A, 0x3F };

                // Looks up an existing entry for this byte whose value type number equals the
                // element's message type. Byte offset 0 maps to enum id 0x00, which no lockout
                // entry uses.
                ZenithCANParameter functionalLockoutParams = functionalParams.Find(z => z.ParamEnumID == arrLockoutEnumValues[canLockoutParamID.LockOutByteOffset]
                    && (int)z.ParamValueType == canLockoutParamID.MessageType);

                if (functionalLockoutParams == null)
                {
                    // Byte offsets 1 to 9 create entries for 0x27 through 0x3F. Offset 0 matches
                    // no case, so nothing is added for that element.
                    switch (canLockoutParamID.LockOutByteOffset)
                    {
                        case 1:
                            {
                                ZenithCANParameter byte0 = new ZenithCANParameter();
                                byte0.ParamEnumID = 0x27;
                                byte0.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                // A cleared flag (value other than 1) still creates the entry with
                                // 0, so a byte whose flags are all off is written as 0 rather than
                                // being left out.
                                byte0.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte0);
                                break;
                            }

                        case 2:
                            {
                                ZenithCANParameter byte1 = new ZenithCANParameter();
                                byte1.ParamEnumID = 0x28;
                                byte1.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte1.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte1);
                                break;
                            }

                        case 3:
                            {
                                ZenithCANParameter byte2 = new ZenithCANParameter();
                                byte2.ParamEnumID = 0x29;
                                byte2.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte2.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte2);
                                break;
                            }

                        case 4:
                            {
                                ZenithCANParameter byte3 = new ZenithCANParameter();
                                byte3.ParamEnumID = (int)0x2A;
                                byte3.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte3.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte3);
                                break;
                            }

                        case 5:
                            {
                                ZenithCANParameter byte4 = new ZenithCANParameter();
                                byte4.ParamEnumID = 0x2B;
                                byte4.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte4.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte4);
                                break;
                            }

                        case 6:
                            {
                                ZenithCANParameter byte5 = new ZenithCANParameter();
                                byte5.ParamEnumID = 0x2C;
                                byte5.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte5.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte5);
                                break;
                            }

                        case 7:
                            {
                                ZenithCANParameter byte6 = new ZenithCANParameter();
                                byte6.ParamEnumID = 0x35;
                                byte6.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte6.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte6);
                                break;
                            }

                        case 8:
                            {
                                ZenithCANParameter byte7 = new ZenithCANParameter();
                                byte7.ParamEnumID = 0x3A;
                                byte7.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte7.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte7);
                                break;
                            }

                        case 9:
                            {
                                ZenithCANParameter byte8 = new ZenithCANParameter();
                                byte8.ParamEnumID = 0x3F;
                                byte8.ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
                                byte8.ParamValue = (value == 1) ? arrBitEnumMap[canLockoutParamID.LockOutBitOffset] : 0;
                                functionalParams.Add(byte8);
                                break;
                            }
                    }
                }
                else
                {
                    int prevValue = 0;
                    int.TryParse(functionalLockoutParams.ParamValue.ToString(), out prevValue);
                    // Adds the mask to the stored value as an integer. For example, byte offset 2
                    // with bits 0 and 3 set gives 1, then 1 + 8 = 9. A value other than 1 leaves
                    // the stored value as it was.
                    functionalLockoutParams.ParamValue = (value == 1) ? (prevValue + (arrBitEnumMap[canLockoutParamID.LockOutBitOffset])) : (prevValue);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parses the Renritia CAN Param string to fetch required parameters for the controller.
        /// </summary>
        /// <param name="CanParamId"></param>
        /// <returns></returns>
        private CANParameterID GetCanParamId(string CanParamId)
        {
            // Parses fixed positions: characters 0-1 give the message type, 2 the operation, 3 the
            // lockout flag and 4-6 the enum id. A 9-character ID adds the byte offset at 7 and the
            // bit offset at 8. For example, "031104534" gives type 3, operation 1, lockout 1, enum
            // 45, byte offset 3 and bit offset 4.
            CANParameterID retCanParamId = new CANParameterID();

            if (CanParamId.Length == 7)
            {
                // Convert.ToByte throws FormatException on non-digit text and OverflowException
                // for values above 255, such as an enum id of "300". Callers do not catch either
                // exception before their outer handler.
                retCanParamId.MessageType = Convert.ToByte(CanParamId.Substring(0, 2));
                retCanParamId.Operation = Convert.ToByte(CanParamId.Substring(2, 1));
                retCanParamId.LockOut = Convert.ToByte(CanParamId.Substring(3, 1));
                retCanParamId.EnumId = Convert.ToByte(CanParamId.Substring(4, 3));
            }
            else if (CanParamId.Length == 9)
            {
                retCanParamId.MessageType = Convert.ToByte(CanParamId.Substring(0, 2));
                retCanParamId.Operation = Convert.ToByte(CanParamId.Substring(2, 1));
                retCanParamId.LockOut = Convert.ToByte(CanParamId.Substring(3, 1));
                retCanParamId.EnumId = Convert.ToByte(CanParamId.Substring(4, 3));
                retCanParamId.LockOutByteOffset = Convert.ToByte(CanParamId.Substring(7, 1));
                retCanParamId.LockOutBitOffset = Convert.ToByte(CanParamId.Substring(8, 1));
            }
            else
            {
                // Any other length returns all-zero fields. Operation 0 then fails every read and
                // write filter, so the element is ignored.
                return retCanParamId;
            }


            return retCanParamId;
        }

        /// <summary>
        /// Sets/Writes the section object to controller
        /// </summary>
        /// <param name="section"></param>
        /// <param name="regionInfo"></param>
        /// <returns></returns>
        public bool SetSectionInfo(ISection section, string regionInfo = null)
        {
            // Dispatches a write by comparing section.Name with the SectionName values, and
            // returns false for a null section. ProbeCalibrations, FuelMonitoring, BatteryCharger,
            // DischargeAirCalibration and both trip-start names do not assign returnStatus, so for
            // them the method returns false even after a successful write.
            bool returnStatus = false;

            if (section != null )
            {
                // Both alarm reset section names ignore the section's elements; only the reset
                // scope passed to ResetAlarms differs.
                if (section.Name == SectionName.Configuration.ToString())
                    returnStatus = SetConfigurationInfo(section);
                else if (section.Name == SectionName.Functional.ToString())
                    returnStatus = SetFunctionalInfo(section);
                else if (section.Name == SectionName.MicroInfo.ToString())
                    returnStatus = SetMicroProcessorInfo(section, regionInfo);
                else if (section.Name == SectionName.DateTime.ToString())
                    returnStatus = SetTime(section);
                else if (section.Name == SectionName.Meters.ToString())
                    returnStatus = SetMicroHoursInfo(section);
                else if (section.Name == SectionName.MicroprocessorMonitorSetAllAlarms.ToString())
                    returnStatus = ResetAlarms(CANEnums.ZENITH_ALARM_TYPE.ALL);
                else if (section.Name == SectionName.MicroprocessorMonitorSetActiveAlarms.ToString())
                    returnStatus = ResetAlarms(CANEnums.ZENITH_ALARM_TYPE.ACTIVE);
                else if (section.Name == SectionName.ProbeCalibrations.ToString())
                    SetConfigurationInfo(section);
                else if (section.Name == SectionName.FuelMonitoring.ToString())
                    SetConfigurationInfo(section);
                else if (section.Name == SectionName.BatteryCharger.ToString())
                    SetConfigurationInfo(section);
                else if (section.Name == SectionName.DischargeAirCalibration.ToString())
                    SetConfigurationInfo(section);
                else if (section.Name == SectionName.TripStart.ToString())
                    SetTripStart(string.Empty);
                else if (section.Name == SectionName.TripStartComment.ToString())
                {
                    // Only the first element's Value is used as the trip comment. A null or empty
                    // comment makes SetTripStart send a plain trip start instead, and an empty
                    // element array sends nothing.
                    ISectionElement[] elements = section.GetSectionElements();
                    if (elements.Length > 0)
                    {
                        SetTripStart(elements[0].Value);
                    }
                }
            }
            return returnStatus;
        }

        /// <summary>
        /// Reset Trip start time.
        /// </summary>
        private void SetTripStart(string tripComment)
        {
            // Chooses between a plain trip start and a trip start with a comment based on whether
            // the text is empty. No IsCANInitialized check is made, and exceptions are rethrown
            // with their original stack.
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (string.IsNullOrEmpty(tripComment))
                {
                    canDriver.WriteTripStart();
                }
                else
                {
                    canDriver.WriteTripStartComment(tripComment);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reset Alarms.
        /// </summary>
        private bool ResetAlarms(CANEnums.ZENITH_ALARM_TYPE alarmType)
        {
            // Resets alarms of the given scope and reports true once the driver call returns
            // without throwing. The error code the driver returns is not examined.
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                string errorCode = "";
                canDriver.ResetMonitorAlarms(alarmType, out errorCode);
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Gets Controller Date and Time 
        /// </summary>
        private void GetDateTime(ref ISection section)
        {
            try
            {
                // Reads the controller clock into the Year to Second elements by name. Every
                // exception is swallowed, so on failure the elements keep their file values.
                DateTime dateTime;
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                // No IsCANInitialized check is made here. DateTime.MinValue is treated as "no
                // clock value", and in that case nothing is written into the section.
                canDriver.ReadRealTimeClock(out dateTime);
                if (dateTime != DateTime.MinValue)
                {
                    foreach (SectionElement element in section.GetSectionElements())
                    {
                        if (element.Name == "Year")
                        {
                            // Components are stored without padding, so 5 o'clock becomes "5", not
                            // "05". SetTime parses the same plain integers back.
                            element.Value = dateTime.Year.ToString();
                        }
                        else if (element.Name == "Month")
                        {
                            element.Value = dateTime.Month.ToString();
                        }
                        else if (element.Name == "Day")
                        {
                            element.Value = dateTime.Day.ToString();
                        }
                        else if (element.Name == "Hour")
                        {
                            element.Value = dateTime.Hour.ToString();
                        }
                        else if (element.Name == "Minute")
                        {
                            element.Value = dateTime.Minute.ToString();
                        }
                        else if (element.Name == "Second")
                        {
                            element.Value = dateTime.Second.ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Write/Sets Controller Date and Time
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private bool SetTime(ISection section)
        {
            // Builds a DateTime from the six named elements and writes it to the controller clock.
            // The driver's result is returned, and false is returned when the date is incomplete
            // or any step throws.
            bool returnStatus = false;
            try
            {
                int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;
                DateTime dateTime = DateTime.MinValue;
                foreach (SectionElement element in section.GetSectionElements())
                {
                    if (element.Name == "Year")
                    {
                        // Convert.ToInt32 returns 0 for a null Value and throws on non-numeric
                        // text. The exception lands in the catch below, and the method then
                        // returns false.
                        year = Convert.ToInt32(element.Value);
                    }
                    else if (element.Name == "Month")
                    {
                        month = Convert.ToInt32(element.Value);
                    }
                    else if (element.Name == "Day")
                    {
                        day = Convert.ToInt32(element.Value);
                    }
                    else if (element.Name == "Hour")
                    {
                        hour = Convert.ToInt32(element.Value);
                    }
                    else if (element.Name == "Minute")
                    {
                        minute = Convert.ToInt32(element.Value);
                    }
                    else if (element.Name == "Second")
                    {
                        second = Convert.ToInt32(element.Value);
                    }
                }
                // Year, month and day must all be non-zero; missing time parts default to 0,
                // giving midnight.
                if (year != 0 && month != 0 && day != 0)
                {
                    // Out-of-range parts, such as month 13 or 31 February, make the DateTime
                    // constructor throw, so nothing is written and false is returned.
                    dateTime = new DateTime(year, month, day, hour, minute, second);

                    UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                    if (canDriver == null)
                    {
                        canDriver = CANDriver.GetInstance(activeDevice);
                    }
                    returnStatus = canDriver.WriteRealTimeClock(dateTime);
                }
            }
            catch (Exception)
            {
            }
            return returnStatus;
        }

        public Dictionary<int, string> GetModuleSoftwareVersions()
        {
            // Returns an empty dictionary when the driver is not initialized or the call throws,
            // so callers cannot tell failure from a controller that reported no modules.
            Dictionary<int, string> moduleSoftwareVersions = new Dictionary<int, string>();
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    moduleSoftwareVersions = canDriver.GetModuleSoftwareVersions();
                }
            }
            catch (Exception)
            {
            }
            return moduleSoftwareVersions;
        }

        public int GetInstalledLanguagePack()
        {
            // -1 is returned when the driver is not initialized or the read throws; otherwise the
            // driver's language id is passed through.
            int ret = -1;
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    ret = canDriver.GetInstalledLanguageId();
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public bool SetMMtoConfig()
        {
            // false covers an uninitialized driver, a thrown exception and a false result from the
            // driver alike.
            bool ret = false;
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    ret = canDriver.SetMMtoConfig();
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public bool SetMMtoNormal()
        {
            // Same pattern as SetMMtoConfig: lazy driver, initialization check, and every
            // exception turned into false.
            bool ret = false;
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    ret = canDriver.SetMMtoNormal();
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public bool RequestMMConfigState()
        {
            // Passes through the driver's RequestMMState result, with false also standing for an
            // uninitialized driver or an exception.
            bool ret = false;
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    ret = canDriver.RequestMMState();
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public byte[] EnterComponentTestRequest(string state, int componentID)
        {
            // null is returned when the driver is not initialized or the request throws; otherwise
            // the driver's response bytes are passed back unchanged.
            byte[] ret = null;
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    ret = canDriver.EnterComponentTestRequest(state, componentID);
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public byte[] EnterServiceModeRequest(string state)
        {
            // Same as EnterComponentTestRequest but without a component id; failures again yield
            // null.
            byte[] ret = null;
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    ret = canDriver.EnterServiceModeRequest(state);
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public List<string> GetConfiguredA2LSesnsors()
        {
            // Starts as an empty list, so callers get an empty list rather than null when the
            // driver is not initialized or the read throws, unless the driver itself returns null.
            List<string> iList = new List<string>();
            try
            {
                UNICAN.DeviceType activeDevice = Utility.GetSelectedDevice(Members.CANChannel);
                if (canDriver == null)
                {
                    canDriver = CANDriver.GetInstance(activeDevice);
                }

                if (canDriver.IsCANInitialized)
                {
                    iList = canDriver.GetConfiguredA2LSesnsors();
                }
            }
            catch (Exception)
            {
            }
            return iList;
        }
    }
}
