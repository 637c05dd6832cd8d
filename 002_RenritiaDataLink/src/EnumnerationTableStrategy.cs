/*
 * Reads and writes configuration sections over the USB driver by splitting a section into groups
 * and running one request/reply exchange per group. GetSectionList and SetSectionList group
 * elements by the parameter type and command set that PriveDor.Utilities.GetParameterType reports
 * for each UniqueParameterID. SectionMsgMapper turns a group into a request buffer, and
 * MsgSectionMapper writes each reply back into that group and returns a TranferStatus that drives
 * the receive loop. The writRequest field is shared state: SetSectionInformation(ISection) sets it
 * so that GetSectionList drops elements with no value, and clears it again in a finally block. The
 * read methods return the section from SectionReader.GetSection with the group results written
 * into it.
 */
using System;
using System.Collections.Generic;
using PriveDor;
using Renritia.Common;
using Renritia.Driver;
using static Renritia.Common.Enumerations;
using ZenithCommand = Renritia.Common.Members.ZenithCommand;
using Utilities = Renritia.Common.Utilities;
using System.Collections;
namespace Renritia.DataLink
{
    public class EnumnerationTableStrategy : Strategy
    {
        /// <summary>
        /// Holds the groups built by SetSectionInformation(ISection); the read methods and the
        /// command overload of SetSectionInformation declare their own locals of the same name and
        /// leave this field alone.
        /// </summary>
        List<Section> lstSection = null;
        /// <summary>
        /// True only while SetSectionInformation(ISection) runs, from its first step to its finally
        /// block; GetSectionList reads it to leave out elements whose Value is null.
        /// </summary>
        bool writRequest = false;
        /// <summary>
        /// Loads the section from SectionReader, forcing a reload when bForcedRead is set, then
        /// sends a GetConfigurationData request for each group and folds the replies into it. A
        /// null section from the reader is returned as null. If a group's request cannot be built
        /// or Send returns false, the method returns at once, and the groups after it stay unread.
        /// </summary>
        public override ISection GetSectionInformation(SectionName sectionName, string fileName, bool bForcedRead)
        {
            try
            {
                ISection iSection = null;
                SectionMsgMapper objEnumMsgMapper = new SectionMsgMapper();
                ZenithCommand zenithCommand = ZenithCommand.GetConfigurationData;

                iSection = SectionReader.GetSection(sectionName, fileName, bForcedRead);

                if (null != iSection)
                {
                    // writRequest is false here unless a write is running at the same time, so
                    // elements without a value still take part in the read.
                    List<Section> lstSection = GetSectionList(iSection);
                    for (int i = 0; i < lstSection.Count; i++)
                    {
                        // The new Section is replaced at once by the group from the list, so
                        // section is the very object stored in lstSection, and ConvertMsgToSection
                        // updates it through ref.
                        ISection section = new Section();
                        section = lstSection[i];
                        ISectionElement[] temp = section.GetSectionElements();
                        if (temp != null)
                        {
                            // When the group's first element is in the alarm subsection, every
                            // element with ID 0802000 is removed from the parent section, not from
                            // the group. GetSectionList has already kept that ID out of all
                            // groups, so this only changes what the caller gets back. temp[0]
                            // relies on the group being non-empty, which holds because
                            // GetSectionList starts each group with one element.
                            if (temp[0].SubSection != null && temp[0].SubSection == "MicroprocessorMonitorAlarms")
                            {
                                ArrayList arrayListtemp = new ArrayList();
                                foreach (ISectionElement sectionElement in iSection.GetSectionElements())
                                {
                                    if (sectionElement.UniqueParameterID != "0802000")
                                    {
                                        arrayListtemp.Add(sectionElement);
                                    }
                                }
                                iSection.SetSectionElements(arrayListtemp);
                            }
                            // The same filter for the U16 alarm subsection and ID 2002000; both
                            // checks test the same first element, so at most one of them applies
                            // to a group.
                            if (temp[0].SubSection != null && temp[0].SubSection == "MicroprocessorMonitorU16Alarms")
                            {
                                ArrayList arrayListtemp = new ArrayList();
                                foreach (ISectionElement sectionElement in iSection.GetSectionElements())
                                {
                                    if (sectionElement.UniqueParameterID != "2002000")
                                    {
                                        arrayListtemp.Add(sectionElement);
                                    }
                                }
                                iSection.SetSectionElements(arrayListtemp);
                            }
                        }

                        // The request covers this group alone; a null buffer ends the whole read
                        // and returns the parent with only the groups handled so far.
                        byte[] outBuf = objEnumMsgMapper.ConvertSectiontoMsg(section, zenithCommand);

                        if (null == outBuf)
                        {
                            return iSection;
                        }

                        // The driver is fetched again for each group, and a false from Send
                        // returns early in the same way.
                        USBDriver usbDriver = USBDriverContainer.GetUSBDriver();

                        if (false == usbDriver.Send(outBuf))
                        {
                            return iSection;
                        }

                        // Counts resends of this group's request; it starts again at zero for
                        // every group.
                        int resends = 0;
                        byte[] bufReceive = usbDriver.ReceiveData();

                        // Loops until a reply maps to SUCCESS, the driver returns null or a second
                        // bad reply comes to a request sent again.
                        while (null != bufReceive)
                        {
                            MsgSectionMapper objSectionEnumMapper = new MsgSectionMapper();
                            // Element count before mapping; comparing it with the count after
                            // ConvertMsgToSection shows whether the reply added elements to the
                            // group.
                            int sectionElementCount = section.GetSectionElements().Length;
                            int transferStatus = objSectionEnumMapper.ConvertMsgToSection(bufReceive, ref section);
                            // If mapping added elements to the group, the elements not yet in the
                            // parent section are appended to it.
                            if (section.GetSectionElements().Length > sectionElementCount)
                            {
                                ISectionElement[] temp2 = iSection.GetSectionElements();
                                ArrayList arrayList = new ArrayList();

                                foreach (SectionElement sectionElement in temp2)
                                    arrayList.Add(sectionElement);

                                foreach (SectionElement sectionElement in section.GetSectionElements())
                                    if (Array.IndexOf(temp2, sectionElement) < 0)
                                        arrayList.Add(sectionElement);

                                iSection.SetSectionElements(arrayList);
                            }
                            // Sensor values are rewritten only when the section is named Sensors
                            // and this reply completed the group. With Members.isSensorConfig set,
                            // 0 becomes 1, 1 becomes 2 and a null value becomes 3, so a device
                            // value of 1 is shown as 2. The if/else chain changes each value at
                            // most once per pass. SetSectionInformation(ISection) reverses this
                            // before sending.
                            if (iSection.Name == "Sensors" && (TranferStatus)transferStatus == TranferStatus.SUCCESS)
                            {
                                foreach (ISectionElement sectionElement in section.GetSectionElements())
                                {
                                    // This runs once per group, on the reply that completes it,
                                    // and only for the elements of that group.
                                    if (Members.isSensorConfig)
                                    {
                                        if (sectionElement.Value == "0")
                                        {
                                            sectionElement.Value = "1";
                                        }
                                        else if (sectionElement.Value == "1")
                                        {
                                            sectionElement.Value = "2";
                                        }
                                        else if (sectionElement.Value == null)
                                        {
                                            sectionElement.Value = "3";
                                        }
                                    }
                                }
                            }

                            TranferStatus objtransferStatus = (TranferStatus)transferStatus;
                            // SUCCESS ends the group. EOF reads the next reply without sending
                            // again, and NOREPLAY does the same below. Neither counts toward
                            // resends, so on those statuses the loop stops only when ReceiveData
                            // returns null.
                            switch (objtransferStatus)
                            {
                                case TranferStatus.SUCCESS:
                                    goto Exit_while;
                                case TranferStatus.EOF:
                                    bufReceive = usbDriver.ReceiveData();
                                    break;
                                default:
                                    if (objtransferStatus == TranferStatus.NOREPLAY)
                                    {
                                        bufReceive = usbDriver.ReceiveData();
                                    }
                                    else
                                    {
                                        // Bad CRC and invalid values are logged to MsgLog.txt and
                                        // the same request is sent again; any other status is
                                        // resent without logging. As in PriveDorType, it is sent
                                        // again once: a second bad reply leaves the group unread.
                                        if (++resends > 1)
                                            goto Exit_while;
                                        if (objtransferStatus == TranferStatus.CRCBAD || objtransferStatus == TranferStatus.INVALIDVALUE)
                                        {
                                            // The log sits in
                                            // Utilities.glCommonFolderLocationString and is opened
                                            // in append mode, which creates it when missing;
                                            // CRCBAD and INVALIDVALUE both write the same line.
                                            string logPath = Utilities.glCommonFolderLocationString + System.IO.Path.DirectorySeparatorChar + "MsgLog.txt";
                                            System.IO.StreamWriter sw = new System.IO.StreamWriter(logPath, true);
                                            sw.Write("Invalid CRC Received");
                                            sw.WriteLine();
                                            sw.Close();
                                            // The stored outBuf is resent unchanged, so the device
                                            // receives the identical request for this group after
                                            // the log line is written.
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                        else
                                        {
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                    }
                                    break;
                            }
                        }
                    // The label ends the current group's pass of the for loop, so goto Exit_while
                    // moves on to the next group rather than leaving the method.
                    Exit_while: ;
                    }

                }
                // The parent section is returned even when some groups ended on a failed status,
                // because no per-group result is reported to the caller.
                return iSection;
            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace, so errors from the reader, the
                // mappers, the driver or the log file reach the caller unchanged.
                throw;
            }
        }


        /// <summary>
        /// Works like the overload above but sends zenCommand in place of GetConfigurationData and
        /// only updates the groups. There is no alarm-ID filtering, no Sensors value mapping and no
        /// merging of added elements into the parent. The request buffer is not checked for null
        /// before Send, and the Send result is not tested.
        /// </summary>
        public override ISection GetSectionInformation(SectionName sectionName, string fileName, bool bForcedRead, ZenithCommand zenCommand)
        {
            try
            {
                ISection iSection = null;
                SectionMsgMapper objEnumMsgMapper = new SectionMsgMapper();

                iSection = SectionReader.GetSection(sectionName, fileName, bForcedRead);

                if (null != iSection)
                {
                    List<Section> lstSection = GetSectionList(iSection);
                    for (int i = 0; i < lstSection.Count; i++)
                    {
                        ISection section = new Section();
                        section = lstSection[i];

                        byte[] outBuf = objEnumMsgMapper.ConvertSectiontoMsg(section, zenCommand);

                        USBDriver usbDriver = USBDriverContainer.GetUSBDriver();
                        usbDriver.Send(outBuf);

                        // Per-group resend counter; as in the first overload, the request is sent
                        // again at most once.
                        int resends = 0;
                        byte[] bufReceive = usbDriver.ReceiveData();

                        while (null != bufReceive)
                        {
                            MsgSectionMapper objSectionEnumMapper = new MsgSectionMapper();

                            int transferStatus = objSectionEnumMapper.ConvertMsgToSection(bufReceive, ref section);

                            TranferStatus objtransferStatus = (TranferStatus)transferStatus;
                            switch (objtransferStatus)
                            {
                                case TranferStatus.SUCCESS:
                                // Here EOF_NOTHINGREAD also ends the group. In the overload
                                // without zenCommand, that status falls to the default branch and
                                // causes a resend.
                                case TranferStatus.EOF_NOTHINGREAD:
                                    goto Exit_while;
                                case TranferStatus.EOF:
                                    bufReceive = usbDriver.ReceiveData();
                                    break;
                                default:
                                    if (objtransferStatus == TranferStatus.NOREPLAY)
                                    {
                                        bufReceive = usbDriver.ReceiveData();
                                    }
                                    else
                                    {
                                        if (++resends > 1)
                                            goto Exit_while;
                                        if (objtransferStatus == TranferStatus.CRCBAD || objtransferStatus == TranferStatus.INVALIDVALUE)
                                        {
                                            string logPath = Utilities.glCommonFolderLocationString + System.IO.Path.DirectorySeparatorChar + "MsgLog.txt";
                                            System.IO.StreamWriter sw = new System.IO.StreamWriter(logPath, true);
                                            sw.Write("Invalid CRC Received");
                                            sw.WriteLine();
                                            sw.Close();
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                        else
                                        {
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                    }
                                    break;
                            }
                        }
                    Exit_while: ;
                    }
                }
                return iSection;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the given section as it is, without contacting the device.
        /// </summary>
        public override ISection GetSectionInformation(Section section, string fileName, bool bForcedRead)
        {
            return section;
        }

        /// <summary>
        /// Reads only the elements of the last-used monitor tab. Utilities.glstrLastUsedMonitorTab
        /// picks a tab name through ReturnMonitorSelectedTab, and GetSubSectionList collects that
        /// tab's elements. Those elements are grouped and read with the same loop as the first
        /// GetSectionInformation overload. For the custom view, each reply's values are also copied
        /// into the parent section by element name.
        /// </summary>
        public ISection GetMonitorSectionInfo(SectionName sectionName, string fileName, bool bForcedRead)
        {
            ISection iSection = null;
            ISection section = null;
            List<Section> lstSection = new List<Section>();
            try
            {
                iSection = SectionReader.GetSection(sectionName, fileName, bForcedRead);
                string strSelectedTab = ReturnMonitorSelectedTab(Utilities.glstrLastUsedMonitorTab);
                List<Section> lstSubSection = new List<Section>();
                // GetSubSectionList returns zero or one section, so the loop below runs once or
                // not at all, and lstSection ends up holding the groups of that single tab
                // section.
                lstSubSection = GetSubSectionList(iSection, strSelectedTab);
                if (lstSubSection != null && lstSubSection.Count > 0)
                {
                    for (int i = 0; i < lstSubSection.Count; i++)
                    {
                        // Groups the tab's elements by parameter type and command set, the same
                        // way as a full read.
                        lstSection = GetSectionList(lstSubSection[i]);
                    }
                    for (int i = 0; i < lstSection.Count; i++)
                    {
                        section = new Section();
                        section = lstSection[i];
                        ISectionElement[] temp = section.GetSectionElements();
                        if (temp != null)
                        {
                            // As in GetSectionInformation, the alarm-ID filter removes the element
                            // from the parent section, not from the group.
                            if (temp[0].SubSection != null && temp[0].SubSection == "MicroprocessorMonitorAlarms")
                            {
                                ArrayList arrayListtemp = new ArrayList();
                                foreach (ISectionElement sectionElement in iSection.GetSectionElements())
                                {
                                    if (sectionElement.UniqueParameterID != "0802000")
                                    {
                                        arrayListtemp.Add(sectionElement);
                                    }
                                }
                                iSection.SetSectionElements(arrayListtemp);
                            }
                            if (temp[0].SubSection != null && temp[0].SubSection == "MicroprocessorMonitorU16Alarms")
                            {
                                ArrayList arrayListtemp = new ArrayList();
                                foreach (ISectionElement sectionElement in iSection.GetSectionElements())
                                {
                                    if (sectionElement.UniqueParameterID != "2002000")
                                    {
                                        arrayListtemp.Add(sectionElement);
                                    }
                                }
                                iSection.SetSectionElements(arrayListtemp);
                            }

                        }
                        // As in the first GetSectionInformation overload, requests use
                        // GetConfigurationData, and a null buffer or a failed Send returns the
                        // parent early.
                        SectionMsgMapper objEnumMsgMapper = new SectionMsgMapper();
                        ZenithCommand zenithCommand = ZenithCommand.GetConfigurationData;
                        byte[] outBuf = objEnumMsgMapper.ConvertSectiontoMsg(section, zenithCommand);

                        if (null == outBuf)
                        {
                            return iSection;
                        }

                        USBDriver usbDriver = USBDriverContainer.GetUSBDriver();

                        if (false == usbDriver.Send(outBuf))
                        {
                            return iSection;
                        }

                        int resends = 0;
                        byte[] bufReceive = usbDriver.ReceiveData();

                        while (null != bufReceive)
                        {
                            MsgSectionMapper objSectionEnumMapper = new MsgSectionMapper();
                            // The count is taken before mapping so that elements added by the
                            // reply can be found and merged into the parent below.
                            int sectionElementCount = section.GetSectionElements().Length;
                            int transferStatus = objSectionEnumMapper.ConvertMsgToSection(bufReceive, ref section);
                            if (section.GetSectionElements().Length > sectionElementCount)
                            {
                                ISectionElement[] temp2 = iSection.GetSectionElements();
                                ArrayList arrayList = new ArrayList();

                                foreach (SectionElement sectionElement in temp2)
                                    arrayList.Add(sectionElement);

                                foreach (SectionElement sectionElement in section.GetSectionElements())
                                    if (Array.IndexOf(temp2, sectionElement) < 0)
                                        arrayList.Add(sectionElement);

                                iSection.SetSectionElements(arrayList);
                            }
                            // For the custom view, the group's elements come from the keys of
                            // Utilities.iCustomViewItems rather than from the parent's own
                            // elements. After every reply, including partial ones, their values
                            // are copied into the parent by name.
                            if (strSelectedTab == "Custom View")
                            {
                                foreach (SectionElement sectionElement in section.GetSectionElements())
                                {
                                    iSection.UpdateSectionElement(sectionElement.Name, sectionElement.Value);
                                }
                            }
                            TranferStatus objtransferStatus = (TranferStatus)transferStatus;
                            switch (objtransferStatus)
                            {
                                case TranferStatus.SUCCESS:
                                    goto Exit_while;
                                case TranferStatus.EOF:
                                    bufReceive = usbDriver.ReceiveData();
                                    break;
                                default:
                                    if (objtransferStatus == TranferStatus.NOREPLAY)
                                    {
                                        bufReceive = usbDriver.ReceiveData();
                                    }
                                    else
                                    {
                                        // A second bad status for this group ends its loop without
                                        // another resend.
                                        if (++resends > 1)
                                            goto Exit_while;
                                        if (objtransferStatus == TranferStatus.CRCBAD || objtransferStatus == TranferStatus.INVALIDVALUE)
                                        {
                                            string logPath = Utilities.glCommonFolderLocationString + System.IO.Path.DirectorySeparatorChar + "MsgLog.txt";
                                            System.IO.StreamWriter sw = new System.IO.StreamWriter(logPath, true);
                                            sw.Write("Invalid CRC Received");
                                            sw.WriteLine();
                                            sw.Close();
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                        else
                                        {
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                    }
                                    break;
                            }
                        }
                    Exit_while: ;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return iSection;
        }

        /// <summary>
        /// Maps a monitor tab page name to its subsection suffix, for example tpAlarms to Alarms.
        /// Any other name, including null, gives an empty string. GetSubSectionList then builds
        /// just the prefix MicroprocessorMonitor from it, so only elements whose subsection is
        /// exactly that prefix are read.
        /// </summary>
        private static string ReturnMonitorSelectedTab(string SelTabName)
        {
            string selectedSectionName = string.Empty;
            switch (SelTabName)
            {
                case "tpInputs":
                    selectedSectionName = "Inputs";
                    break;
                case "tpOutputs":
                    selectedSectionName = "Outputs";
                    break;
                case "tpRefrigeration":
                    selectedSectionName = "Refrigeration";
                    break;
                case "tpElectrical":
                    selectedSectionName = "Electrical";
                    break;
                case "tpEngine":
                    selectedSectionName = "Engine";
                    break;
                case "tpTemperatures":
                    selectedSectionName = "Temperatures";
                    break;
                case "tpAlarms":
                    selectedSectionName = "Alarms";
                    break;
                case "tpHours":
                    selectedSectionName = "Hours";
                    break;
                case "tpCustom":
                    selectedSectionName = "Custom View";
                    break;
            }
            return selectedSectionName;
        }

        /// <summary>
        /// Collects the elements of one monitor tab into a new unnamed Section. On ordinary tabs,
        /// elements whose SubSection is MicroprocessorMonitor plus the tab name go into the first
        /// list; for Inputs that is MicroprocessorMonitorInputs. The Temperatures, Alarms and Hours
        /// tabs fail that test and instead gather their own subsection plus a companion one into
        /// the second list. Custom View takes every key of Utilities.iCustomViewItems. Each branch
        /// can match only one kind of tab, so the result holds zero or one section.
        /// </summary>
        private static List<Section> GetSubSectionList(ISection section, string selectedSection)
        {
            List<Section> lstSectionNames = new List<Section>();
            ArrayList enumSectionElements = new ArrayList();
            ArrayList enumSecondSectionElements = new ArrayList();
            string secondSubSectionName = string.Empty;
            secondSubSectionName = "MicroprocessorMonitor" + selectedSection;
            if (selectedSection != "Custom View")
            {
                foreach (SectionElement sectionElement in section.GetSectionElements())
                {
                    // Example: on the Alarms tab, an element in MicroprocessorMonitorAlarms fails
                    // this test because of the exclusions, and the third branch below puts it in
                    // the second list together with the U16 alarm elements.
                    if ((sectionElement.SubSection == secondSubSectionName) && sectionElement.SubSection != "MicroprocessorMonitorHours" && sectionElement.SubSection != "MicroprocessorMonitorTemperatures"
                        && sectionElement.SubSection != "MicroprocessorMonitorAlarms")
                    {
                        enumSectionElements.Add(sectionElement);
                        continue;
                    }
                    else if ((sectionElement.SubSection == "MicroprocessorMonitorTemperaturesSetPoint" ||
                            sectionElement.SubSection == "MicroprocessorMonitorTemperatures") && secondSubSectionName == "MicroprocessorMonitorTemperatures")
                    {
                        enumSecondSectionElements.Add(sectionElement);
                        continue;
                    }
                    else if ((sectionElement.SubSection == "MicroprocessorMonitorU16Alarms" || sectionElement.SubSection == "MicroprocessorMonitorAlarms") && secondSubSectionName == "MicroprocessorMonitorAlarms")
                    {
                        enumSecondSectionElements.Add(sectionElement);
                        continue;
                    }
                    else if ((sectionElement.SubSection == "MicroprocessorMonitorCycles" || sectionElement.SubSection == "MicroprocessorMonitorHours")
                        && secondSubSectionName == "MicroprocessorMonitorHours")
                    {
                        enumSecondSectionElements.Add(sectionElement);
                        continue;
                    }
                }
            }
            else
            {
                // Each key is cast to SectionElement by the foreach, and the section's own
                // elements are ignored for this tab.
                foreach (SectionElement customSectionElement in Utilities.iCustomViewItems.Keys)
                {
                    enumSecondSectionElements.Add(customSectionElement);
                }
            }
            // The first section is always built, but it is added only when it has elements.
            Section lstMainSection = new Section();
            lstMainSection.SetSectionElements(enumSectionElements);
            if (enumSectionElements.Count > 0)
            {
                lstSectionNames.Add(lstMainSection);
            }
            if (enumSecondSectionElements.Count > 0)
            {
                Section lstSubSection = new Section();
                lstSubSection.SetSectionElements(enumSecondSectionElements);
                lstSectionNames.Add(lstSubSection);
            }
            return lstSectionNames;
        }

        /// <summary>
        /// Writes a section with SetConfigurationData, one request per group. Sensors values are
        /// converted back in place on the caller's own elements before grouping. With the default
        /// or previous configuration option checked, every element that has a value is sent through
        /// GetSectionList; otherwise SetSectionList sends only the selected elements. Each request
        /// waits for its reply, using the same status loop as the reads.
        /// </summary>
        public override void SetSectionInformation(ISection section)
        {
            try
            {
                SectionMsgMapper objEnumMsgMapper = new SectionMsgMapper();
                ZenithCommand zenithCommand = ZenithCommand.SetConfigurationData;

                // Set before grouping, because GetSectionList reads it; the finally block clears
                // it even when an exception escapes.
                writRequest = true;
                if (null != section)
                {
                    // Reverses the read-side mapping. With Members.isSensorConfig set, 1 becomes 0
                    // and 2 becomes 1, so a displayed 2 is sent as 1, and any other value,
                    // including 3, is sent unchanged. Without that flag, 1 and 2 both become 0 and
                    // 3 becomes 1. Because the elements are changed in place, the caller's section
                    // keeps the device values afterwards.
                    if (section.Name == "Sensors")
                    {
                        foreach (SectionElement sectionElement in section.GetSectionElements())
                        {
                            if (Members.isSensorConfig)
                            {
                                if (sectionElement.Value == "1")
                                {
                                    sectionElement.Value = "0";
                                }
                                else if (sectionElement.Value == "2")
                                {
                                    sectionElement.Value = "1";
                                }
                            }
                            else
                            {
                                if (sectionElement.Value == "1" || sectionElement.Value == "2")
                                {
                                    sectionElement.Value = "0";
                                }
                                else if (sectionElement.Value == "3")
                                {
                                    sectionElement.Value = "1";
                                }
                            }
                        }
                    }
                    // The default and previous configuration options send every valued element,
                    // because writRequest is set while GetSectionList runs; otherwise only what
                    // SetSectionList selects is sent.
                    if (Members.isDefaultConfigChecked || Members.isPreviousConfigChecked)
                    {
                        lstSection = GetSectionList(section);
                    }
                    else
                    {
                        lstSection = SetSectionList(section);
                    }
                    for (int i = 0; i < lstSection.Count; i++)
                    {
                        ISection sec = new Section();
                        sec = lstSection[i];
                        byte[] outBuf = objEnumMsgMapper.ConvertSectiontoMsg(sec, zenithCommand);

                        USBDriver usbDriver = USBDriverContainer.GetUSBDriver();
                        // The Send result is not tested; the receive loop below decides when the
                        // group is done, with at most one resend.
                        usbDriver.Send(outBuf);

                        int resends = 0;
                        byte[] bufReceive = usbDriver.ReceiveData();
                        while (null != bufReceive)
                        {
                            MsgSectionMapper objSectionEnumMapper = new MsgSectionMapper();
                            // The reply is mapped onto the group that was sent, and only the
                            // returned status steers the loop.
                            int transferStatus = objSectionEnumMapper.ConvertMsgToSection(bufReceive, ref sec);

                            TranferStatus objtransferStatus = (TranferStatus)transferStatus;
                            switch (objtransferStatus)
                            {
                                case TranferStatus.SUCCESS:
                                    goto Exit_while;
                                case TranferStatus.EOF:
                                    bufReceive = usbDriver.ReceiveData();
                                    break;
                                default:
                                    if (objtransferStatus == TranferStatus.NOREPLAY)
                                    {
                                        bufReceive = usbDriver.ReceiveData();
                                    }
                                    else
                                    {
                                        if (++resends > 1)
                                            goto Exit_while;
                                        if (objtransferStatus == TranferStatus.CRCBAD || objtransferStatus == TranferStatus.INVALIDVALUE)
                                        {
                                            string logPath = Utilities.glCommonFolderLocationString + System.IO.Path.DirectorySeparatorChar + "MsgLog.txt";
                                            System.IO.StreamWriter sw = new System.IO.StreamWriter(logPath, true);
                                            sw.Write("Invalid CRC Received");
                                            sw.WriteLine();
                                            sw.Close();
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                        else
                                        {
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                    }
                                    break;
                            }
                        }
                    Exit_while: ;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                writRequest = false;
            }
        }


        /// <summary>
        /// Writes with the given command in place of SetConfigurationData and always selects
        /// elements through SetSectionList. There is no Sensors conversion and writRequest is left
        /// untouched, so the default and previous configuration options have no effect here.
        /// </summary>
        public override void SetSectionInformation(ISection section, ZenithCommand zenCommand)
        {
            try
            {
                SectionMsgMapper objEnumMsgMapper = new SectionMsgMapper();

                if (null != section)
                {
                    List<Section> lstSection = SetSectionList(section);
                    for (int i = 0; i < lstSection.Count; i++)
                    {
                        ISection sec = new Section();
                        sec = lstSection[i];
                        byte[] outBuf = objEnumMsgMapper.ConvertSectiontoMsg(sec, zenCommand);

                        USBDriver usbDriver = USBDriverContainer.GetUSBDriver();
                        usbDriver.Send(outBuf);

                        int resends = 0;
                        byte[] bufReceive = usbDriver.ReceiveData();
                        while (null != bufReceive)
                        {
                            MsgSectionMapper objSectionEnumMapper = new MsgSectionMapper();

                            int transferStatus = objSectionEnumMapper.ConvertMsgToSection(bufReceive, ref sec);

                            TranferStatus objtransferStatus = (TranferStatus)transferStatus;
                            switch (objtransferStatus)
                            {
                                case TranferStatus.SUCCESS:
                                    goto Exit_while;
                                case TranferStatus.EOF:
                                    bufReceive = usbDriver.ReceiveData();
                                    break;
                                default:
                                    if (objtransferStatus == TranferStatus.NOREPLAY)
                                    {
                                        bufReceive = usbDriver.ReceiveData();
                                    }
                                    else
                                    {
                                        if (++resends > 1)
                                            goto Exit_while;
                                        if (objtransferStatus == TranferStatus.CRCBAD || objtransferStatus == TranferStatus.INVALIDVALUE)
                                        {
                                            string logPath = Utilities.glCommonFolderLocationString + System.IO.Path.DirectorySeparatorChar + "MsgLog.txt";
                                            System.IO.StreamWriter sw = new System.IO.StreamWriter(logPath, true);
                                            sw.Write("Invalid CRC Received");
                                            sw.WriteLine();
                                            sw.Close();
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                        else
                                        {
                                            usbDriver.Send(outBuf);
                                            bufReceive = usbDriver.ReceiveData();
                                        }
                                    }
                                    break;
                            }
                        }
                    Exit_while: ;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Splits a section into groups keyed by parameter type and command set. Two elements whose
        /// IDs resolve to the same type and command set go into one request. Elements whose ID
        /// GetParameterType cannot resolve are left out, as are the IDs 0802000 and 2002000. During
        /// a write, an element that has an ID but a null Value is skipped too. A null section gives
        /// an empty list. The groups are unnamed Sections, in the dictionary's enumeration order.
        /// </summary>
        private List<Section> GetSectionList(ISection section)
        {
            List<Section> lstSectionNames = new List<Section>();

            Dictionary<string, ArrayList> dic = new Dictionary<string, ArrayList>();

            if (null != section)
            {
                ISectionElement[] elementsSP = section.GetSectionElements();

                ArrayList enumSectionElements = new ArrayList();

                foreach (SectionElement sectionElement in elementsSP)
                {
                    // With writRequest false every element passes this test. With it true, an
                    // element passes only if it has a Value or has no ID.
                    if ((false == writRequest) || (writRequest && (null != sectionElement.Value || null == sectionElement.UniqueParameterID)))
                    {
                        // An element with no ID is added to whichever list enumSectionElements
                        // refers to at this point, which after any grouped element is that
                        // element's group; it is never looked up by key.
                        if (null == sectionElement.UniqueParameterID)
                        {
                            enumSectionElements.Add(sectionElement);
                        }
                        else
                        {
                            UniqueParameterID objUniqueParameterID = PriveDor.Utilities.GetParameterType(sectionElement.UniqueParameterID);
                            if (null != objUniqueParameterID && sectionElement.UniqueParameterID != "0802000" && sectionElement.UniqueParameterID != "2002000")
                            {
                                string parameterType = objUniqueParameterID.ParameterType;
                                string commandSet = objUniqueParameterID.CommandSet;

                                // The key joins both values with $, so an element's group depends
                                // on its parameter type and its command set together.
                                string key = parameterType + "$" + commandSet;
                                if (dic.ContainsKey(key))
                                {
                                    enumSectionElements = dic[key];
                                    enumSectionElements.Add(sectionElement);
                                }
                                else
                                {
                                    enumSectionElements = new ArrayList();
                                    enumSectionElements.Add(sectionElement);
                                    dic.Add(key, enumSectionElements);
                                }
                            }
                        }
                    }
                }

                // The generic Dictionary enumerator implements IDictionaryEnumerator, so Value
                // yields each group's ArrayList.
                IDictionaryEnumerator enm = (IDictionaryEnumerator)dic.GetEnumerator();
                while (enm.MoveNext())
                {
                    ArrayList l = enm.Value as ArrayList;
                    Section lstMainSection = new Section();
                    lstMainSection.SetSectionElements(l);
                    lstSectionNames.Add(lstMainSection);
                }
            }

            return lstSectionNames;
        }

        /// <summary>
        /// Groups like GetSectionList but keeps only the elements to write. An element with a
        /// resolvable ID, other than the two excluded ones, is taken if FieldValueChanged is set or
        /// the section name is null, TripStart, TripComment or DateTime. In a section named
        /// CustomMessages every such element is taken. Elements with a null ID are never sent. Each
        /// group carries the parent section's name.
        /// </summary>
        private List<Section> SetSectionList(ISection section)
        {
            List<Section> lstSectionNames = new List<Section>();

            Dictionary<string, ArrayList> dic = new Dictionary<string, ArrayList>();

            if (null != section)
            {
                ISectionElement[] elementsSP = section.GetSectionElements();

                ArrayList enumSectionElements = new ArrayList();

                foreach (SectionElement sectionElement in elementsSP)
                {
                    if (sectionElement.UniqueParameterID != null)
                    {
                        UniqueParameterID objUniqueParameterID = PriveDor.Utilities.GetParameterType(sectionElement.UniqueParameterID);
                        if (null != objUniqueParameterID && sectionElement.UniqueParameterID != "0802000" && sectionElement.UniqueParameterID != "2002000")
                        {
                            string parameterType = objUniqueParameterID.ParameterType;
                            string commandSet = objUniqueParameterID.CommandSet;

                            string key = parameterType + "$" + commandSet;
                            if (dic.ContainsKey(key))
                            {
                                enumSectionElements = dic[key];
                                // Example: in a section named Alarms with two elements of one key,
                                // where only the second has FieldValueChanged, the first is
                                // skipped and the group holds just the second. For CustomMessages
                                // the inner test fails, and the branch below adds the element
                                // instead.
                                if (sectionElement.FieldValueChanged || section.Name == null || section.Name == "TripStart" || section.Name == "TripComment" || section.Name == "DateTime" )
                                {
                                    if (section.Name != "CustomMessages")
                                    {
                                        enumSectionElements.Add(sectionElement);
                                        continue;
                                    }
                                }
                                if (section.Name == "CustomMessages")
                                {
                                    enumSectionElements.Add(sectionElement);
                                }
                                
                            }
                            else
                            {
                                // A new list is created here but stored under the key only when an
                                // element is added. So when a key's first elements are unchanged,
                                // its group begins with the first changed element.
                                enumSectionElements = new ArrayList();
                                if (sectionElement.FieldValueChanged || section.Name == null || section.Name == "TripStart" || section.Name == "TripComment" || section.Name == "DateTime")
                                {
                                    if (section.Name != "CustomMessages")
                                    {
                                        enumSectionElements.Add(sectionElement);
                                        dic.Add(key, enumSectionElements);
                                        continue;
                                    }
                                }
                                if (section.Name == "CustomMessages")
                                {
                                    enumSectionElements.Add(sectionElement);
                                    dic.Add(key, enumSectionElements);
                                }
                            }
                        }
                    }
                }

                IDictionaryEnumerator enm = (IDictionaryEnumerator)dic.GetEnumerator();
                while (enm.MoveNext())
                {
                    ArrayList l = enm.Value as ArrayList;
                    Section lstMainSection = new Section();
                    // Unlike GetSectionList, each group keeps the parent's Name, and
                    // ConvertSectiontoMsg receives it together with the elements.
                    lstMainSection.Name = section.Name;
                    lstMainSection.SetSectionElements(l);
                    lstSectionNames.Add(lstMainSection);
                }
            }
            return lstSectionNames;
        }
    }
}
