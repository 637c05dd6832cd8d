/*
 * Loads a model's parameter definitions from its XML file and adds alarm enumerations to them.
 * GetField finds the file, deserializes the Parameters node into Field objects, and then calls
 * AddorUpdateAlarmElementsInSection for APX or ADVANCE controllers. That method finds the two
 * alarm fields by name. For each one it either refreshes the enumeration of its existing AlarmNum
 * element, or builds a new element with a Get…AlarmElement helper and prepends it with
 * InsertAlarmElement. Every alarm list comes from SectionReader.ReadAlarmsFromXML and is converted
 * by ParseKeyValuePairListToFieldEnumeration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Renritia.Common;

namespace Renritia.Document
{
    public class FieldReader
    {
        /// <summary>
        /// GetField appends ".xml" to the name it is given, so "dir\X_Rep" becomes "dir\X_Rep.xml".
        /// </summary>
        private static string filePath = "{0}.xml";

        /// <summary>
        /// Used as an XPath format, but it has no placeholder, so the query always selects the
        /// Parameters element whatever field name is passed.
        /// </summary>
        static string sectionPath = "Parameters";

        /// <summary>
        /// Fields the specified FieldName.
        /// </summary>
        /// <param name="FieldName">Name of the field.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static Parameters GetField(Enumerations.FieldName FieldName, string fileName)
        {
            Parameters parameters = new Parameters();
            MasterXMLReader masterReader;
            XmlDocument xmlDoc = new XmlDocument();
            string _file = string.Format(filePath, fileName);

            masterReader = new MasterXMLReader();
            // The model number is the bare file name with "_Rep" removed, e.g. "dir\X_Rep" gives
            // "X".
            string ModelNumber = Path.GetFileNameWithoutExtension(fileName.Replace("_Rep",string.Empty));
          
            // If any entry of AdvUltModelList starts with that number, a "0" is appended before
            // the base-model lookup, e.g. "X" becomes "X0".
            if (Utilities.AdvUltModelList.Exists(delegate(string m) { return m.StartsWith(ModelNumber); }))
                ModelNumber = ModelNumber + "0";

            // When the model maps to a base model, "<base>_Rep.xml" in the same directory is read
            // instead.
            string baseModelName = masterReader.GetBaseModelNameByModelName(ModelNumber);
            if (!String.IsNullOrEmpty(baseModelName))
                _file = Path.Combine(Path.GetDirectoryName(_file), baseModelName + "_Rep.xml");

            if (File.Exists(_file))
            {
                xmlDoc.Load(_file);
                XmlNode node = xmlDoc.SelectSingleNode(string.Format(sectionPath, FieldName.ToString()));
               
                // Without a matching node, the new empty Parameters is returned with Field still
                // null.
                if (node != null)
                {
                    XmlNodeReader xmlNodeReader = new XmlNodeReader(node);
                    XmlSerializer serializer = new XmlSerializer(typeof(Parameters));
                    parameters = serializer.Deserialize(xmlNodeReader) as Parameters;
                    // The controller type is looked up with the unmodified model name, not the
                    // "0"-suffixed or base name; only "APX" and "ADVANCE" get alarm handling.
                    string contType = new MasterXMLReader().GetControllerTypeByModelName(Path.GetFileNameWithoutExtension(fileName.Replace("_Rep", string.Empty)));
                    if (contType == "APX")
                        AddorUpdateAlarmElementsInSection(parameters, "APX");
                    else if (contType == "ADVANCE")
                        AddorUpdateAlarmElementsInSection(parameters, "ADVANCE");
                 }
            }
            else
            {
                // The exception carries the text after the last backslash up to its first
                // underscore, e.g. "dir\X_Rep" gives "X".
                string invalidModelName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                throw new BRIRORENViewInvalidModelException(invalidModelName.Remove(invalidModelName.IndexOf("_")));                
            }
            return parameters;
        }

        /// <summary>
        /// Adds the or update alarm elements in section.
        /// </summary>
        /// <param name="parameters">The document.</param>
        /// <param name="controlType">Type of the control.</param>
        private static void AddorUpdateAlarmElementsInSection(Parameters parameters, string controlType)
        {
            Field mainControllerAlarmField = null;
            Field apxControlSystemAlarmField = null;

            // If several fields share a name, the last one found is the one used.
            foreach (var field in parameters.Field)
            {
                if (field.Name == "MainControllerAlarmActivity") { mainControllerAlarmField = field; }
                else if (field.Name == "APXControlSystemAlarmActivity") { apxControlSystemAlarmField = field; }
            }

            // An existing AlarmNum element keeps its layout and only gets a fresh enumeration;
            // otherwise a new 8-bit element is prepended.
            if (mainControllerAlarmField != null)
            {
                FieldElement alarmFieldElement = GetAlarmFieldElement(mainControllerAlarmField);
                if (alarmFieldElement != null)
                    alarmFieldElement.Enumeration = ParseKeyValuePairListToFieldEnumeration(SectionReader.ReadAlarmsFromXML(true, controlType));
                else
                    InsertAlarmElement(mainControllerAlarmField, GetMainControllerAlarmElement(controlType));
            }

            if (apxControlSystemAlarmField != null)
            {
                FieldElement alarmFieldElement = GetAlarmFieldElement(apxControlSystemAlarmField);
                if (alarmFieldElement != null)
                    alarmFieldElement.Enumeration = ParseKeyValuePairListToFieldEnumeration(SectionReader.ReadAlarmsFromXML(false, controlType));
                else
                {
                    FieldElement systemAlarmElement = GetAPXControlSystemAlarmElement();
                    // Replaces the APX list set by GetAPXControlSystemAlarmElement with the list
                    // for controlType, so an ADVANCE controller gets its own alarms.
                    systemAlarmElement.Enumeration = ParseKeyValuePairListToFieldEnumeration(SectionReader.ReadAlarmsFromXML(false, controlType));
                    InsertAlarmElement(apxControlSystemAlarmField, systemAlarmElement);
                }
            }
        }


        /// <summary>
        /// Inserts the alarm element.
        /// </summary>
        /// <param name="alarmField">The alarm field.</param>
        /// <param name="alarmFieldElement">The alarm field element.</param>
        private static void InsertAlarmElement(Field alarmField, FieldElement alarmFieldElement)
        {
            // Prepends by copying into an array one slot longer: three elements become four, with
            // the new one at index 0.
            FieldElement[] array = new FieldElement[alarmField.Element.Length + 1];
            array[0] = alarmFieldElement;
            for (int i = 0; i < alarmField.Element.Length; i++)
            {
                array[i + 1] = alarmField.Element[i];
            }
            alarmField.Element = array;

        }

        /// <summary>
        /// Returns instance of alarm FieldElementof type MainControllerAlarmActivity
        /// </summary>
        /// <returns></returns>
        private static FieldElement GetMainControllerAlarmElement(string controlType)
        {
            // Describes an 8-bit System.Byte at byte 0, bit 0; its Specified flags are left false.
            FieldElement element;
            element = new FieldElement();
            element.Name = "AlarmNum";
            element.Type = "System.Byte";
            element.ByteOffset = 0;
            element.BitOffset = 0;
            element.BitLength = 8;
            element.Enable = true;
            element.Enumeration = ParseKeyValuePairListToFieldEnumeration(SectionReader.ReadAlarmsFromXML(true, controlType));
            return element;

        }
        /// <summary>
        /// Returns instance of alarm FieldElement of type APXControlSystemActivity
        /// </summary>
        /// <returns></returns>
        private static FieldElement GetAPXControlSystemAlarmElement()
        {
            // Same layout as the main controller element but 16 bits wide, and always filled from
            // the APX list.
            FieldElement element;
            element = new FieldElement();
            element.Name = "AlarmNum";
            element.Type = "System.UInt16";
            element.ByteOffset = 0;
            element.BitOffset = 0;
            element.BitLength = 16;
            element.Enable = true;
            element.Enumeration = ParseKeyValuePairListToFieldEnumeration(SectionReader.ReadAlarmsFromXML(false, "APX"));
            return element;
        }

        /// <summary>
        /// Parses the key value pair list to field enumeration.
        /// </summary>
        /// <param name="enumerations">The enumerations.</param>
        /// <returns></returns>
        private static FieldElementEnumeration[] ParseKeyValuePairListToFieldEnumeration(List<KeyValuePair<int, string>> enumerations)
        {
            // Keeps the list order; an empty list gives an empty array.
            FieldElementEnumeration[] fieldEnumerations = new FieldElementEnumeration[enumerations.Count];

            for (int i = 0; i < enumerations.Count; i++)
            {
                fieldEnumerations[i] = new FieldElementEnumeration() { Key = enumerations[i].Key, Value = enumerations[i].Value };
            }
            return fieldEnumerations;
        }

        /// <summary>
        /// Returns Alarm Field Element for the field passed
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        private static FieldElement GetAlarmFieldElement(Field field)
        {
            FieldElement fieldElement = null;
            // Returns the first element named exactly "AlarmNum", or null when there is none.
            for (int i = 0; i < field.Element.Length; i++)
            {
                if (field.Element[i].Name == "AlarmNum")
                {
                    fieldElement = field.Element[i];
                    break;
                }
            }
            return fieldElement;
        }
    }
}
