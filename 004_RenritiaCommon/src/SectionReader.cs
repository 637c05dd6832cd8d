/*
 * Loads named sections of a model's XML database file into Section objects, localises them and
 * caches them by file. The public GetSection answers from a cache that holds only the last
 * requested file. Otherwise it calls the private overload, which resolves the model to a base
 * model file and deserializes the matching Section node. That overload then adjusts some elements:
 * FreshProtect settings in Functional sections for listed models, and alarm elements in
 * MicroprocessorMonitor sections, chosen by controller type. ReadAlarmsFromXML caches the alarm
 * tables and a PCode index for the last controller type it read, and GetAlarmPCodeSPNFMI looks
 * codes up in that index.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml;
using System.IO;
using Renritia.Common.Resources;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;

namespace Renritia.Common
{
    public sealed class SectionReader
    {
        /// <summary>
        /// Path pattern of a model's database file under the application's startup folder; {0}
        /// takes the model name.
        /// </summary>
        private static string filePath = Application.StartupPath + @"\Database\{0}.xml";
        /// <summary>
        /// XPath that picks the Section node whose Name attribute equals the section enum's name.
        /// </summary>
        private static string sectionPath = "Parameters/Section[@Name='{0}']";
        /// <summary>
        /// Maps a file name to a Hashtable of SectionName to Section; it never holds more than one
        /// file, because caching a new file clears it first.
        /// </summary>
        static Dictionary<string, Hashtable> dryModelsXML = new Dictionary<string, Hashtable>();
        /// <summary>
        /// With bForceRead true the cache lookup is skipped, but the new section is stored only if
        /// the file's table lacks that section. A forced read of a cached section therefore returns
        /// the new object while the cache keeps the old one. A null result is cached like any
        /// other, and later unforced calls return that null.
        /// </summary>
        public static Section GetSection(Enumerations.SectionName sectionName, string fileName, bool bForceRead)
        {
            Section section = null;
            if (!bForceRead && dryModelsXML.ContainsKey(fileName))
            {
                Hashtable dryModel = dryModelsXML[fileName];
                if (dryModel.ContainsKey(sectionName))
                {
                    section = dryModel[sectionName] as Section;
                    return section;
                }
            }
            section = GetSection(sectionName, fileName);
            // Localise runs only on freshly read sections; sections served from the cache were
            // localised when they were first read.
            LanguageElementResource obj = new LanguageElementResource();

            if (section != null)
            {
                obj.Localise(section);

            }
            if (dryModelsXML.ContainsKey(fileName))
            {
                Hashtable dryModel = dryModelsXML[fileName];
                if (!dryModel.ContainsKey(sectionName))
                {
                    dryModel.Add(sectionName, section);
                }
            }
            else
            {
                // A file that is not in the cache replaces everything: every other file's sections
                // are dropped before this one is stored.
                dryModelsXML.Clear();
                Hashtable Sections = new Hashtable();
                Sections.Add(sectionName, section);
                dryModelsXML.Add(fileName, Sections);
            }
            return section;
        }
        /// <summary>
        /// One-byte alarm rows of the last controller type read by ReadAlarmsFromXML, alarm code to
        /// text.
        /// </summary>
        private static List<KeyValuePair<int, string>> OneByteAlarms;
        /// <summary>
        /// Two-byte alarm rows of that read; null after an ADVANCE read.
        /// </summary>
        private static List<KeyValuePair<int, string>> TwoByteAlarms;
        /// <summary>
        /// Alarm index of that read: Index attribute to the pair of SpnFmiPCode and Value.
        /// </summary>
        private static Dictionary<int, KeyValuePair<string, string>> PCodeAlarmIndex;

        /// <summary>
        /// Controller type whose alarm file the three fields above hold; a call with a different
        /// type reloads them.
        /// </summary>
        private static string _previousControlType;
        /// <summary>
        /// Elements of the AdvanceOnlineAlarms file's MicroprocessorMonitor section, kept for the
        /// life of the process once read.
        /// </summary>
        private static List<ISectionElement> _advanceOnLineAlarms;
        /// <summary>
        /// Throws NullReferenceException for an empty name and FileNotFoundException when the
        /// resolved file is missing. It returns null when the file has no matching Section node or
        /// when deserialization throws.
        /// </summary>
        private static Section GetSection(Enumerations.SectionName sectionName, string fileName)
        {
            Section section = null;
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops the loader from fetching external resources such as a DTD.
            doc.XmlResolver = null;
            if (string.IsNullOrEmpty(fileName))
            {
                throw new NullReferenceException();
            }
            else
            {
                // Several model names are rewritten to another file name before the path is built;
                // in the asterisk group the trailing 0 becomes *, so NDKE7C*6LH0 loads
                // NDKE7C*6LH*. Later checks in this method see the rewritten name.
                if (fileName == "BLANKMODEL") // Temporary workaround
                {
                    fileName = "NDE33EN6BFX";
                }
                else if (fileName == "NDH00BH00G0")
                {
                    fileName = "NDHD0BH00G0";
                }

                //Clean before process
                if (fileName == "NEK570*6LH0")
                {
                    fileName = "NEK570*6LH*";
                }
                else if (fileName == "NDKE7C*6LH0")
                {
                    fileName = "NDKE7C*6LH*";
                }
                else if (fileName == "NDUF7C*0AH0")
                {
                    fileName = "NDUF7C*0AH*";
                }
                else if (fileName == "NDUG7C*0AH0")
                {
                    fileName = "NDUG7C*0AH*";
                }
                else if (fileName == "NDVE7F*6LH0")
                {
                    fileName = "NDVE7F*6LH*";
                }
                else if (fileName == "NDWB76*0AH0")
                {
                    fileName = "NDWB76*0AH*";
                }
                else if (fileName == "NDWC76*0AH0")
                {
                    fileName = "NDWC76*0AH*";
                }
                else if (fileName == "NDK577*6LH0")
                {
                    fileName = "NDK577*6LH*";
                }

                
                // When the master list gives a non-empty base model name for this model, that
                // model's file in the same Database folder is read instead.
                string bPath = string.Format(filePath, fileName);
                MasterXMLReader reader = new MasterXMLReader();
                string baseModelName = reader.GetBaseModelNameByModelName(Path.GetFileNameWithoutExtension(bPath));
                if (!string.IsNullOrEmpty(baseModelName))
                {
                    bPath = Path.Combine(Path.GetDirectoryName(bPath), baseModelName + ".xml");
                }
                if (File.Exists(bPath))
                {
                    doc.Load(bPath);
                    // Only the first Section node with the enum's name is used.
                    XmlNode node = doc.SelectSingleNode(string.Format(sectionPath, sectionName.ToString()));

                    if (node != null)
                    {
                        try
                        {
                            //DoNot - Tried TO Serialize From Stream due to weird behaviour of xml serilization failure
                            XmlNodeReader NodeReader = new XmlNodeReader(node);
                            XmlSerializer xmlSerializer1 = new XmlSerializer(typeof(Section));

                            section = xmlSerializer1.Deserialize(NodeReader) as Section;
                            // Only in Welletia builds: a listed model, matched by base name or by
                            // the rewritten file name, gets FreshProtectStartStop made visible and
                            // enabled, and FreshProtectStartStopLockout enabled; both get
                            // WriteOnCard. Lockout's visibility is left as the file sets it.
                            if (Utilities.IsWelletia && sectionName == Enumerations.SectionName.Functional)
                            {
                                if (Utilities.WelletiaModelNumbers.Contains(baseModelName) || Utilities.WelletiaModelNumbers.Contains(fileName))
                                {
                                    var elements = section.GetSectionElements();
                                    var iElementFreshProtectStartStop = elements.Where(x => x.Name == "FreshProtectStartStop").FirstOrDefault();
                                    if (iElementFreshProtectStartStop != null)
                                    {
                                        iElementFreshProtectStartStop.Visible = true;
                                        iElementFreshProtectStartStop.Enable = true;
                                        iElementFreshProtectStartStop.WriteOnCard = true;
                                    }
                                    var iElementFreshProtectStartStopLockout = elements.Where(x => x.Name == "FreshProtectStartStopLockout").FirstOrDefault();
                                    if (iElementFreshProtectStartStopLockout != null)
                                    {
                                        iElementFreshProtectStartStopLockout.Enable = true;
                                        iElementFreshProtectStartStopLockout.WriteOnCard = true;
                                    }
                                }
                            }

                            // The controller type is looked up for the rewritten model name, not
                            // for the base model.
                            if (sectionName == Enumerations.SectionName.MicroprocessorMonitor)
                            {
                                string controlType = reader.GetControllerTypeByModelName(Path.GetFileNameWithoutExtension(fileName));
                                // For APX, existing TMPALARM and TMPU16ALARM elements get their
                                // enumerations from APXAlarms.xml, and both are built and appended
                                // only when neither exists. If just one exists, the other is not
                                // added. For ADVANCE, the MicroprocessorMonitorAlarms elements are
                                // removed and the AdvanceOnlineAlarms elements are appended.
                                if (controlType == "APX")
                                {
                                    ISectionElement APX1ByteAlarmSectionElement = null;
                                    ISectionElement  APX2ByteAlarmSectionElement = null;
                                    // If several elements match, the last one in element order is
                                    // used.
                                    foreach (var item in section.GetSectionElements())
                                    {
                                        if (item.Name == "Alarms" && item.Abbrevation == "TMPALARM")
                                        {
                                            APX1ByteAlarmSectionElement = item;
                                        }
                                        if (item.Name == "Alarms" && item.Abbrevation == "TMPU16ALARM")
                                        {
                                            APX2ByteAlarmSectionElement = item;
                                        }
                                    }

                                    if (APX1ByteAlarmSectionElement != null)
                                    {
                                        APX1ByteAlarmSectionElement.Enumeration = GetApxOneByteAlarms();
                                    }
                                    if (APX2ByteAlarmSectionElement != null)
                                    {
                                        APX2ByteAlarmSectionElement.Enumeration = GetApxTwoByteAlarms();
                                    }
                                    if (APX1ByteAlarmSectionElement == null && APX2ByteAlarmSectionElement == null)
                                    {
                                        AddAlaramElementsAtEnd(section, GetApxOneByteALARMSectionElement(), GetApxTwoByteALARMSectionElement());
                                    }
                                }
                                else if (controlType == "ADVANCE")
                                {
                                    //DELETE THE APX 1 BYTE ALARM SectionElement & APX2 BYTE ALARM SectionElement
                                    section.RemoveElementsBySubSesctionName(Enumerations.SectionName.MicroprocessorMonitorAlarms.ToString());
                                    //INSERT One Byte And Two Byte Alarms
                                   section.InsertElementsAtEnd(ReadAdvanceOnlineAlarmsFromXML());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // After a failure the method returns whatever section held when the
                            // throw happened: null if deserialization failed, otherwise the partly
                            // adjusted section.
                            AuditHandler.Trace(ex.StackTrace);
                        }
                    }
                }
                else
                {
                    throw new FileNotFoundException(MessageResource.DatabaseFileMissing);
                }
            }
            return section;
        }

        /// <summary>
        /// Builds an array two longer than section.Element, copies the elements in order and puts
        /// the one-byte then the two-byte alarm element last. For example, 5 elements become 7,
        /// with the alarms at indexes 5 and 6. Both arguments must be SectionElement instances for
        /// the casts.
        /// </summary>
        private static void AddAlaramElementsAtEnd(Section section, ISectionElement alarmElement, ISectionElement TMPU16ALARMAlarmsElement)
        {
            SectionElement[] elements = new SectionElement[section.Element.Length + 2];
            int i = 0; 
            for (i = 0; i < section.Element.Length; i++)
            {
                elements[i] = section.Element[i];
            }

            elements[i] = (SectionElement)alarmElement;
            elements[i + 1] = (SectionElement)TMPU16ALARMAlarmsElement;
            section.Element = elements;
        }

        /// <summary>
        /// Alarm rows under APXAlarms.xml's one-byte parent, in file order; calling this also makes
        /// APX the cached controller type.
        /// </summary>
        public static SectionElementEnumeration[] GetApxOneByteAlarms()
        {
            return ParseKeyValuePairListToSectionElementEnumeration(ReadAlarmsFromXML(true, "APX"));
        }
        /// <summary>
        /// A hidden, disabled, read-write monitor element for one-byte alarms, used only when the
        /// model file has neither alarm element.
        /// </summary>
        private static SectionElement GetApxOneByteALARMSectionElement()
        {
            var alarmSectionElement = new SectionElement
            {
                Name = "Alarms",
                Abbrevation = "TMPALARM",
                Type = "System.Int32",
                BitLength = 1,
                MinValue = "0",
                MaxValue = "2",
                UniqueParameterID = "0800030",
                Value = "0",
                ReadOnly = false,
                Enable = false,
                Visible = false,
                Maintenance = false,
                WriteOnCard = false,
                DefaultValue = "0",
                SubSection = "MicroprocessorMonitorAlarms",
                UseForAllIntellisets = "false",
                ShowIn = "Connected",
                Enumeration = GetApxOneByteAlarms(),
            };
            return alarmSectionElement;
        }
        /// <summary>
        /// Like GetApxOneByteAlarms, but for the rows under the two-byte parent.
        /// </summary>
        public static SectionElementEnumeration[] GetApxTwoByteAlarms()
        {
            return ParseKeyValuePairListToSectionElementEnumeration(ReadAlarmsFromXML(false, "APX"));
        }
        /// <summary>
        /// Same shape as the one-byte element apart from the TMPU16ALARM abbreviation, the
        /// parameter ID and the MicroprocessorMonitorU16Alarms subsection.
        /// </summary>
        private static SectionElement GetApxTwoByteALARMSectionElement()
        {
            var alarmSectionElement = new SectionElement
            {
                Name = "Alarms",
                Abbrevation = "TMPU16ALARM",
                Type = "System.Int32",
                BitLength = 1,
                MinValue = "0",
                MaxValue = "2",
                UniqueParameterID = "2000030",
                Value = "0",
                ReadOnly = false,
                Enable = false,
                Visible = false,
                Maintenance = false,
                WriteOnCard = false,
                DefaultValue = "0",
                SubSection = "MicroprocessorMonitorU16Alarms",
                UseForAllIntellisets = "false",
                ShowIn = "Connected",
                Enumeration = GetApxTwoByteAlarms()
            };
            return alarmSectionElement;
        }

        /// <summary>
        /// Reloads only when controlType differs from the cached type; otherwise it returns the
        /// lists it already holds. ADVANCE reads AdvanceReportAlarms.xml and only one-byte rows, so
        /// the two-byte result is null. Every other type reads APXAlarms.xml with both kinds of
        /// rows.
        /// </summary>
        public static List<KeyValuePair<int, string>> ReadAlarmsFromXML(bool isOneByte, string controlType)
        {
            if (_previousControlType != controlType)
            {
                OneByteAlarms = new List<KeyValuePair<int, string>>();
                TwoByteAlarms = new List<KeyValuePair<int, string>>();
                PCodeAlarmIndex = new Dictionary<int, KeyValuePair<string, string>>();

                DataSet dSet = new DataSet();
                string xmlFile = Application.StartupPath + @"\Database\APXAlarms.xml";
                if (controlType == "ADVANCE")
                {
                    TwoByteAlarms = null;
                    xmlFile = Application.StartupPath + @"\Database\AdvanceReportAlarms.xml";
                }
                dSet.ReadXml(xmlFile);
                // DataSet links each Alarm row to its parent through a generated _Id column, and
                // id 0 is the first parent of that kind. A row whose OneByteAlarms_Id is 0 goes to
                // the one-byte list; any other selected row goes to the two-byte list.
                foreach (DataRow row in dSet.Tables["Alarm"].Select(controlType == "ADVANCE" ? "OneByteAlarms_Id=0" : "OneByteAlarms_Id=0 Or TwoByteAlarms_Id=0"))
                {
                    string key = row["Key"].ToString();
                    string value = row["Value"].ToString();
                    if (row["OneByteAlarms_Id"].ToString() == "0")
                    {
                        // Keys are trimmed and parsed as integers, so a non-numeric key throws
                        // FormatException out of this method.
                        OneByteAlarms.Add(new KeyValuePair<int, string>(int.Parse(key.Trim()), value.Trim()));
                    }
                    else
                    {
                        TwoByteAlarms.Add(new KeyValuePair<int, string>(int.Parse(key.Trim()), value.Trim()));
                    }
                }

                //Read PCode
                FileStream fs = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(fs);
                // The same file is read again as an XmlDocument to get the AlarmIndex/AlarmCodes
                // nodes. Each node needs Index, SpnFmiPCode and Value attributes, and a repeated
                // Index makes Dictionary.Add throw ArgumentException.
                foreach (XmlNode item in xmldoc.SelectNodes("/Alarms/AlarmIndex/AlarmCodes"))
                {
                    string index = item.Attributes["Index"].Value.ToString();
                    string SPNFMIPCode = item.Attributes["SpnFmiPCode"].Value.ToString();
                    string value = item.Attributes["Value"].Value.ToString();
                    PCodeAlarmIndex.Add(int.Parse(index.Trim()), new KeyValuePair<string, string>(SPNFMIPCode.Trim(), value.Trim()));
                }
            }
            // The type is recorded only after a complete read, so a read that throws leaves it
            // unchanged and the next call with that type reads the file again.
            _previousControlType = controlType;
            return isOneByte ? OneByteAlarms : TwoByteAlarms;
        }

        /// <summary>
        /// The section is read once, and later calls return the same list. A missing file or any
        /// other failure is swallowed and null is returned, as it is for a file without the section
        /// node. The field stays null in those cases, so the next call tries again.
        /// </summary>
        public static List<ISectionElement> ReadAdvanceOnlineAlarmsFromXML()
        {
            if (_advanceOnLineAlarms == null)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    string bPath = string.Format(filePath, "AdvanceOnlineAlarms");
                    MasterXMLReader reader = new MasterXMLReader();
                    if (File.Exists(bPath))
                    {
                        doc.Load(bPath);
                        XmlNode node = doc.SelectSingleNode(string.Format(sectionPath, Enumerations.SectionName.MicroprocessorMonitor.ToString()));

                        if (node != null)
                        {
                            //DoNot - Tried TO Serialize From Stream due to weird behaviour of xml serilization failure
                            XmlNodeReader NodeReader = new XmlNodeReader(node);
                            XmlSerializer xmlSerializer1 = new XmlSerializer(typeof(Section));

                            Section section = xmlSerializer1.Deserialize(NodeReader) as Section;
                            _advanceOnLineAlarms = new List<ISectionElement>();
                            foreach (var item in section.GetSectionElements())
                            {
                                _advanceOnLineAlarms.Add(item);
                            }
                        }
                    }
                    else
                    {
                        throw new FileNotFoundException(MessageResource.DatabaseFileMissing);
                    }
                }
                catch (Exception)
                {

                }
            }
            return _advanceOnLineAlarms;
        }
        /// <summary>
        /// Copies each pair, in order, into a SectionElementEnumeration; an empty list gives an
        /// empty array.
        /// </summary>
        private static SectionElementEnumeration[] ParseKeyValuePairListToSectionElementEnumeration(List<KeyValuePair<int, string>> enumerations)
        {
            SectionElementEnumeration[] sectionEnumerations = new SectionElementEnumeration[enumerations.Count];

            for (int i = 0; i < enumerations.Count; i++)
            {
                sectionEnumerations[i] = new SectionElementEnumeration { Key = enumerations[i].Key, Value = enumerations[i].Value };
            }
            return sectionEnumerations;
        }

        /// <summary>
        /// Returns the SpnFmiPCode part for the index, taken from the last alarm file read; for
        /// example, after an APX read, 5 gives the code of the AlarmCodes node whose Index is 5.
        /// Single throws when no entry has that index, or when ReadAlarmsFromXML has not loaded a
        /// file yet.
        /// </summary>
        public static string GetAlarmPCodeSPNFMI(int index)
        {
            return PCodeAlarmIndex.Single(x => x.Key == index).Value.Value.ToString();
        }
    }
}
