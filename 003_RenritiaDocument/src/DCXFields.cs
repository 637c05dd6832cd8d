using System.Collections;
using System.Collections.Generic;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using static Renritia.Document.Enumerations;

namespace Renritia.Document
{
    public class DCXFields
    {
        /// <summary>
        /// Field IDs must fit in a byte, or byte.Parse throws while the file loads.
        /// </summary>
        private Dictionary<byte, Field> dcxfields = new Dictionary<byte, Field>();

        private Dictionary<byte, ArrayList> SensorElements = new Dictionary<byte, ArrayList>();

        private Dictionary<string, Parameters> modelParDict = new Dictionary<string, Parameters>();

        private string strDCXFieldsFile;

        //// This function is used to parse the DCX header file
        //// parser options were not added to guide the XML Parser since most of the data present in the header 
        //// file are known at the design time. Please update the dcx header XML file with correct data types 
        //// if you choose to guide the parser.
        public void Initialize(string FileName)
        {
            dcxfields.Clear();
            strDCXFieldsFile = FileName;

            Parameters par;
            // The parsed header is cached per file name, so files are read once for the life of
            // this object.
            if (modelParDict.ContainsKey(FileName))
            {
                par = modelParDict[FileName];
            }
            else
            {
                par = FieldReader.GetField(FieldName.ControllerInfo1, strDCXFieldsFile);
                modelParDict.Add(FileName, par);
            }
            
            foreach (Field field in par.Field)
            {
                // Add throws when the header file repeats a field ID.
                dcxfields.Add(byte.Parse(field.ID), field);
            }

            SensorElements.Clear();

            // Field 254 must exist, or GetField returns null and this line throws. GetField also
            // marks field 254 enabled in EventFilter.
            foreach (FieldElement ele in GetField(254).GetFieldElements())
            {
                byte ch = byte.Parse(ele.SensorId);

                ArrayList eles;
                // Elements are grouped by sensor ID, so several elements can share one sensor
                // channel. GetSensorElement returns the first usable one.
                SensorElements.TryGetValue(ch, out eles);

                if (eles == null)
                {
                    eles = new ArrayList();
                }

                eles.Add(ele);

                SensorElements.Remove(ch);
                SensorElements.Add(ch, eles);
            }

            Field gspField = GetField(70);
            if ((gspField != null) && gspField.Abbreviation == "GSP")
            {
                foreach (FieldElement ele in gspField.GetFieldElements())
                {
                    // Heading and bitmap elements have no numeric sensor ID, so they are skipped
                    // before byte.Parse runs.
                    if (ele.Name != "HeadingForGenericStepper" && ele.Name != "BitMapOfStepperValves")
                    {
                        byte ch = byte.Parse(ele.SensorId);

                        ArrayList eles;
                        SensorElements.TryGetValue(ch, out eles);

                        if (eles == null)
                        {
                            eles = new ArrayList();
                        }

                        eles.Add(ele);

                        SensorElements.Remove(ch);
                        SensorElements.Add(ch, eles);
                    }
                }
            }
        }

        public FieldElement GetSensorElement(byte SensorID)
        {
            ArrayList eles;
            if (SensorElements.TryGetValue(SensorID, out eles) == true)
            {
                for (int i = 0; i < eles.Count; i++)
                {
                    FieldElement copyOfEle = eles[i] as FieldElement;
                    // The returned element is a clone. The Enable changes made below on copyOfEle
                    // change the cached element, so they carry over into later calls.
                    FieldElement ObjEle = copyOfEle.Clone();

                    // Sensor 24 is turned off in the filter and returned disabled unless both the
                    // installed application and the file format are Renritia.
                    if (SensorID == 24)
                    {
                        if (Members.InstalledApplicationType != ApplicationType.Renritia || CData.DCXFileFormat != DCXFormatType.Renritia)
                        {
                            // if its not a Renritia app the Logic Code are made default false
                            SensorFilter.SetSensorEnabled(copyOfEle.Name, false);

                            ObjEle.Enable = false;

                            // Return the data
                            return ObjEle;
                        }
                    }

                    if (Members.InstalledApplicationType == ApplicationType.Renritia && CData.DCXFileFormat == DCXFormatType.Renritia)
                    {
                        // With the Renritia application and format, every element except sensor 17
                        // is forced to enabled.
                        if (copyOfEle.SensorId != "17")
                        {
                            copyOfEle.Enable = true;
                        }
                    }

                    if (copyOfEle.Enable == true)
                    {
                        bool bEnable;
                        if (SensorFilter.GetSensorEnabled(copyOfEle.Name, out bEnable) == true)
                        {
                            // The clone takes the filter's earlier enable state, and then the
                            // filter itself is re-enabled for later lookups.
                            ObjEle.Enable = bEnable;
                            if (bEnable == false)
                            {
                                SensorFilter.SetSensorEnabled(copyOfEle.Name, true);
                            }
                        }
                        else
                        {
                            // Add default element
                            SensorFilter.AddSensor(copyOfEle.Name, copyOfEle);
                            SensorFilter.SetSensorEnabled(copyOfEle.Name, true);
                        }

                        // Return the DCX element which is copied from the DCX Wizzard
                        return ObjEle;
                    }
                }
            }

            // Returns null when the ID is unknown or when none of its elements is enabled.
            return null;
        }

        /// <summary>
        /// To find a field in the dcx fields based on field id
        /// </summary>
        /// <param name="FieldID">Field ID to find</param>
        /// <returns>If found the field else null</returns>
        public Field GetField(byte FieldID)
        {
            Field copyOfField;
            if (dcxfields.TryGetValue(FieldID, out copyOfField) == true)
            {
                // Looking up a field marks its event enabled. This is how events loaded as
                // disabled turn on for fields that the file actually has.
                if (EventFilter.GetEventEnabled(FieldID) == false)
                {
                    EventFilter.SetEventEnabled(FieldID, true);
                }

                return copyOfField.Clone();
            }
            else
            {
                return null;
            }
        }

        // This function is used to clear all the fields
        public void ClearFields()
        {
            dcxfields.Clear();
        }
    }
}
