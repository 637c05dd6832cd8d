using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Renritia.Common;
using Renritia.Common.Resources;

////
//// This FIle 
////              1. Initialize the Sensor Filter
////              2. UpdateSensor info to Filter.
////              3. Saving and loading given filter to the resource folder.
////
////
namespace Renritia.Document
{
    /// <summary>
    /// This class is used to load/save sensor filtering from/TO file
    /// </summary>
    public class SensorFilter
    {
        /// <summary>
        /// This <seealso cref="Dictionary"/> has the list of all sensors loaded to it during DCX file loading.
        /// </summary>
        public static Dictionary<string, strSensors> SensorDic = new Dictionary<string, strSensors>();

        /// <summary>
        /// This is the DCX history file name variable which is used in the option dropdown box in the toolbar. This FileName changes every time we open a new file in the DcxTrue replay.
        /// </summary>
        public static string m_strFileName;

        /// <summary>
        /// This static boolean member variable notifies when the filter file changes in the filter file, which was defaulted to File Open.
        /// </summary>
        public static bool bFileLoaded = false;

        /// <summary>
        /// <seealso cref="Dictionary"/> enumerator for the signal dictionary <seealso cref="SensorDic"/>
        /// </summary>
        public static Dictionary<string, strSensors>.Enumerator SensorDicEnumerator;

        private static int nSensorsDictCount;

        /// <summary>
        /// This function is used to load the SensorFilter from file
        /// </summary>
        /// <param name="FileName">Filter file name</param>
        public static void LoadDefaultFilterFromFile(string FileName)
        {
            // The dictionary is cleared before the enumerator is reset. The new enumerator belongs
            // to the same instance, so it stays usable for the loaded content.
            SensorDic.Clear();

            SensorDicEnumerator.Dispose();
            SensorDicEnumerator = SensorDic.GetEnumerator();

            nSensorsDictCount = 0;

            // Bare default filter names are resolved under the common Database-Filter folder.
            if (FileName.Contains("DefaultFilter"))
            {
                FileName = string.Format(Utilities.glCommonFolderLocationString + "\\Database-Filter\\{0}", FileName);
            }

            m_strFileName = FileName;
            XmlTextReader reader = new XmlTextReader(FileName);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
                {
                    strSensors sen;
                    sen = new strSensors();
                    
                    //// Read Sensor number
                    int.TryParse((reader.GetAttribute("Number")), out sen.sensorNo);

                    // Read Sensor Name
                    sen.sensorName = reader.GetAttribute("Name");
                    // Read the Sensor Text
                    sen.sensorText = reader.GetAttribute("Text");
                    // Read Sensor Visibility
                    sen.bVisible = bool.Parse(reader.GetAttribute("Visible"));

                    // Read Sensor Acronym
                    sen.Acronym = reader.GetAttribute("Acronym");

                    // Read Sensor Type
                    sen.SensorType = reader.GetAttribute("SensorType");

                    // Read Sensor point Color
                    sen.LineColor = reader.GetAttribute("LineColor");
                    // LineColor must be in the A=..,R=..,G=..,B=.. form that SaveFilterToFile
                    // writes. Anything else makes the parse throw.
                    sen.Color = GetColorFromRGBString(sen.LineColor);

                    // Read Sensor Point Style
                    sen.LineStyle = reader.GetAttribute("LineStyle");
                    
                    // Loaded sensors start out disabled and unavailable. They become enabled only
                    // when SetSensorEnabled(true) is called on them.
                    sen.bEnable = false;

                    sen.bAvailable = false;

                    string strLegend = reader.GetAttribute("CheckedInLegend");
                    // A missing or empty CheckedInLegend attribute counts as checked. This keeps
                    // older files without the attribute working.
                    sen.bCheckedInLegend = string.IsNullOrEmpty(strLegend) || bool.Parse(strLegend);

                    // Read Sensor Point Width
                    int.TryParse((reader.GetAttribute("LineWidth")), out sen.LineWidth);

                    // The key is the Name attribute. A duplicate name throws, and a missing name
                    // throws ArgumentNullException.
                    SensorDic.Add(sen.sensorName, sen);
                }
            }

            reader.Close();
        }

        /// <summary>
        /// This function is used to load the SensorFilter from file
        /// </summary>
        /// <param name="FileName">Filter file name</param>
        public static void LoadFilterFromFile(string FileName)
        {
            //// Reset enumerator
            SensorDicEnumerator.Dispose();
            SensorDicEnumerator = SensorDic.GetEnumerator();

            m_strFileName = FileName;
            XmlTextReader reader = new XmlTextReader(FileName);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
                {
                    strSensors existingsen;

                    string strName = reader.GetAttribute("Name");
                    // A sensor not in the dictionary gets default flags: disabled, unavailable and
                    // unchecked.
                    SensorDic.TryGetValue(strName, out existingsen);
                    
                    strSensors sen;
                    sen = new strSensors();

                    //// Read Sensor number
                    int.TryParse((reader.GetAttribute("Number")), out sen.sensorNo);

                    // Read Sensor Name
                    sen.sensorName = reader.GetAttribute("Name");
                    // Read the Sensor Text
                    sen.sensorText = reader.GetAttribute("Text");
                    // Read Sensor Visibility
                    sen.bVisible = bool.Parse(reader.GetAttribute("Visible"));

                    // Read Sensor Acronym
                    sen.Acronym = reader.GetAttribute("Acronym");

                    // Read Sensor Type
                    sen.SensorType = reader.GetAttribute("SensorType");

                    // Read Sensor point Color
                    sen.LineColor = reader.GetAttribute("LineColor");
                    sen.Color = GetColorFromRGBString(sen.LineColor);

                    // Read Sensor Point Style
                    sen.LineStyle = reader.GetAttribute("LineStyle");

                    sen.bEnable = existingsen.bEnable;
                    sen.bAvailable = existingsen.bAvailable;

                    // The legend state comes from memory, not from the file, even though the file
                    // stores it.
                    sen.bCheckedInLegend = existingsen.bCheckedInLegend;

                    // Read Sensor Point Width
                    int.TryParse((reader.GetAttribute("LineWidth")), out sen.LineWidth);

                    // The indexer adds the entry or replaces it. Nothing is removed, so sensors
                    // that are missing from the file keep their current settings.
                    SensorDic[strName] = sen;
                }
            }

            reader.Close();
        }

        /// <summary>
        /// Parses text like A=255,R=255,G=255,B=0 into a Color. Each key is matched by a letter it
        /// contains, and B takes the rest of the string as its value. Values must be in the range
        /// 0–255, or FromArgb throws.
        /// </summary>
        private static Color GetColorFromRGBString(string strRGB)
        {
            int start = 0;
            int end;
            int R = 0;
            int G = 0;
            int B = 0;
            int A = 0;

            for (int i = 0; i < 4; i++)
            {
                end = strRGB.IndexOf('=', start);
                string data = strRGB.Substring(start, end - start);
                start = end + 1;

                // The last pair has no comma, so end is -1. Its Substring throws for A, R or G,
                // and only B can come last.
                end = strRGB.IndexOf(',', start);
                if (data.Contains("A"))
                {
                    A = int.Parse(strRGB.Substring(start, end - start));
                }

                if (data.Contains("R"))
                {
                    R = int.Parse(strRGB.Substring(start, end - start));
                }

                if (data.Contains("G"))
                {
                    G = int.Parse(strRGB.Substring(start, end - start));
                }

                if (data.Contains("B"))
                {
                    B = int.Parse(strRGB.Substring(start, strRGB.Length - start));
                }

                // After the last pair end is -1, so start goes back to 0. This is harmless only
                // because the loop stops after four pairs.
                start = end + 1;
            }

            return Color.FromArgb(A, R, G, B);
        }

        /// <summary>
        /// Get loaded file name
        /// </summary>
        /// <returns>loaded filter file name</returns>
        public static string GetFileName()
        {
            if (string.IsNullOrEmpty(m_strFileName))
            {
                return null;
            }
            else
            {
                FileInfo fInfo = new FileInfo(m_strFileName);
                return fInfo.Name;
            }
        }

        /// <summary>
        /// Add a sensor to SensorFilter
        /// </summary>
        /// <param name="strSensorName">Name of the Sensor</param>
        /// <param name="element">Field element describing the sensor</param>
        /// <returns>Always true</returns>
        public static bool AddSensor(string strSensorName, FieldElement element)
        {
            // Sensors added here are enabled, available, visible and checked. Each gets a default
            // opaque yellow colour, drawn as a solid line of width 1.
            strSensors ObjSensor = default(strSensors);
            ObjSensor.sensorName = strSensorName;
            ObjSensor.Acronym = element.Abbrevation;
            ObjSensor.bEnable = true;
            ObjSensor.bAvailable = true;
            ObjSensor.bCheckedInLegend = true;
            ObjSensor.bVisible = true;
            // SensorId must be numeric, or int.Parse throws.
            ObjSensor.sensorNo = int.Parse(element.SensorId);
            
            // Update the sensor type
            switch (element.Unit.ToLower())
            {
                case "°c":
                    ObjSensor.SensorType = "Temperature";
                    break;
                case "psig":
                    ObjSensor.SensorType = "Pressure";
                    break;
                case "volts":
                    ObjSensor.SensorType = "Voltage";
                    break;
                case "amps":
                    ObjSensor.SensorType = "Current";
                    break;
                case "%full":
                    ObjSensor.SensorType = "Percent";
                    break;
                case "rpm":
                    ObjSensor.SensorType = "RPM";
                    break;
                default:
                    break;
            }

            // The colour string and Color are set to the same value, which is what
            // SaveFilterToFile writes back.
            ObjSensor.LineColor = "A=255,R=255,G=255,B=0";
            ObjSensor.Color = GetColorFromRGBString(ObjSensor.LineColor);
            ObjSensor.LineStyle = "Solid";
            ObjSensor.LineWidth = 1;

            // An existing entry is kept as it is. The method still returns true.
            if (SensorDic.ContainsKey(strSensorName) == false)
            {
                SensorDic.Add(strSensorName, ObjSensor);
            }

            return true;
        }

        /// <summary>
        /// Gets the current default sensor filter data from SensorDict.
        /// </summary>
        /// <param name="SensorName">Name of the Sensor</param>
        /// <param name="Enable">OUT:Visibility</param>
        /// <returns>True: Success/false: Failure</returns>
        public static bool GetSensorEnabled(string SensorName, out bool Enable)
        {
            strSensors objSensor;
            if (SensorDic.TryGetValue(SensorName, out objSensor) == true)
            {
                Enable = SensorDic[SensorName].bEnable;
                return true;
            }
            else
            {
                Enable = false;
                return false;
            }
        }

        /// <summary>
        /// This function is used to enable a particular Sensor in the SensorDic.
        /// </summary>
        /// <param name="SensorName">Name of the Sensor</param>
        /// <param name="_bEnabled">Enable or disable</param>
        /// <returns>True: Success/false: Failure</returns>
        public static bool SetSensorEnabled(string SensorName, bool _bEnabled)
        {
            strSensors objSensor;
            if (SensorDic.TryGetValue(SensorName, out objSensor) == true)
            {
                objSensor.bEnable = _bEnabled;

                // Enabling also marks a sensor available, and disabling leaves availability alone.
                // This lets a sensor stay listed even after it is turned off.
                if (_bEnabled == true)
                {
                    objSensor.bAvailable = true;
                }

                SensorDic[SensorName] = objSensor;
                nSensorsDictCount++;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Function to save current sensor filtering to file
        /// </summary>
        /// <param name="FileName">Filename to save filter</param>
        public static void SaveFilterToFile(string FileName)
        {
            Dictionary<string, strSensors>.Enumerator enumarator = SensorDic.GetEnumerator();
            XmlTextWriter writer = new XmlTextWriter(FileName, null);
            writer.Formatting = Formatting.Indented;
            strSensors copyOfsen;

            writer.WriteStartElement("Sensors");
            while (enumarator.MoveNext())
            {
                copyOfsen = enumarator.Current.Value;
                writer.WriteStartElement("Sensor", null);
                writer.WriteAttributeString("Number", copyOfsen.sensorNo.ToString());
                writer.WriteAttributeString("Name", copyOfsen.sensorName);
                writer.WriteAttributeString("Text", copyOfsen.sensorText);
                writer.WriteAttributeString("Visible", copyOfsen.bVisible.ToString());
                writer.WriteAttributeString("Acronym", copyOfsen.Acronym);
                writer.WriteAttributeString("SensorType", copyOfsen.SensorType);

                // Written from Color rather than from LineColor, so colour changes made through
                // UpdateSensorColorProperties are saved.
                string strRGB = "A=" +
                                copyOfsen.Color.A.ToString()
                                + ",R=" +
                                copyOfsen.Color.R.ToString()
                                + ",G=" +
                                copyOfsen.Color.G.ToString()
                                + ",B=" +
                                copyOfsen.Color.B.ToString();

                writer.WriteAttributeString("LineColor", strRGB);
                writer.WriteAttributeString("LineWidth", copyOfsen.LineWidth.ToString());
                writer.WriteAttributeString("LineStyle", copyOfsen.LineStyle);
                writer.WriteAttributeString("CheckedInLegend", copyOfsen.bCheckedInLegend.ToString());

                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Updates the Sensor for the given sensor name
        /// </summary>
        /// <param name="SensorName">Name of the Sensor</param> 
        /// <param name="color">Color of the Graph line</param>
        /// <param name="LineStyle">Line style of the Graph</param>
        /// <param name="LineWidth">Line width width of the Graph</param>
        public static void UpdateSensorColorProperties(string SensorName, Color color, string LineStyle, int LineWidth)
        {
            if (SensorDic.ContainsKey(SensorName) == true)
            {
                strSensors objSensors = SensorDic[SensorName];
                objSensors.Color = color;
                objSensors.LineStyle = LineStyle;
                objSensors.LineWidth = LineWidth;
                SensorDic[SensorName] = objSensors;
            }
        }

        /// <summary>
        /// Gets the Sensor for the given sensor name or acronym
        /// </summary>
        /// <param name="SensorName">Name or acronym of the Sensor</param>
        /// <param name="objSensors">OUT: Sensor details</param>
        /// <returns>True: Found/false: Not found</returns>
        public static bool GetSensor(string SensorName, out strSensors objSensors)
        {
            objSensors = new strSensors();
            // ContainsKey throws on a null name before the null check below is reached.
            if (SensorDic.ContainsKey(SensorName) == true)
            {
                objSensors = SensorDic[SensorName];
                return true;
            }
            else
            {
                if (SensorName != null)
                {
                    foreach (KeyValuePair<string, strSensors> pair in SensorDic)
                    {
                        strSensors objSen = pair.Value;
                        // The lookup falls back to matching the acronym and returns the first
                        // match in dictionary order.
                        if (objSen.Acronym == SensorName)
                        {
                            objSensors = SensorDic[objSen.sensorName];
                            return true;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the sensor from SensorFilter based on Text
        /// </summary>
        /// <param name="SensorText">Sensor Text to get</param>
        /// <returns>Sensor details</returns>
        public static strSensors GetSensor(string SensorText)
        {
            strSensors Sensor = default(strSensors);

            if (!string.IsNullOrEmpty(SensorText))
            {
                foreach (KeyValuePair<string, strSensors> pair in SensorDic)
                {
                    strSensors objSen = pair.Value;
                    // Compares against the localised text, so the caller must pass the text as
                    // shown in the current UI culture. When nothing matches, a default struct is
                    // returned.
                    if (LocaliseSensorName(objSen.sensorText) == SensorText)
                    {
                        Sensor = objSen;
                        break;
                    }
                }
            }

            return Sensor;
        }

        /// <summary>
        /// Updates the visibility of the Sensor for the given sensor name
        /// </summary>
        /// <param name="SensorName">Name of the Sensor</param> 
        /// <param name="bVisibility">Visibility of the Sensor</param>
        public static void UpdateSensor(string SensorName, bool bVisibility)
        {
            // The indexer throws KeyNotFoundException for an unknown name, and so does
            // UpdateSensorLegendStatus.
            strSensors objSensors = SensorDic[SensorName];
            objSensors.bVisible = bVisibility;
            SensorDic[SensorName] = objSensors;
        }

        /// <summary>
        /// Default filter does not have any data with respect to visibility and to update it this function is used.
        /// </summary>
        /// <returns> True if any sensor in the SensorDict is visible and enabled </returns>
        public static bool IsAnySensorVisible()
        {
            if (SensorDic != null)
            {
                foreach (KeyValuePair<string, strSensors> pair in SensorDic)
                {
                    strSensors objSensors = pair.Value;
                    if (objSensors.bVisible == true && objSensors.bEnable == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Updates the Sensor Chaeked state  for the given sensor name
        /// </summary>
        /// <param name="SensorName">Name of the Sensor</param> 
        /// <param name="bChecked">true checked false (unchecked)</param>
        public static void UpdateSensorLegendStatus(string SensorName, bool bChecked)
        {
            strSensors objSensors = SensorDic[SensorName];
            objSensors.bCheckedInLegend = bChecked;
            SensorDic[SensorName] = objSensors;
        }

        /// <summary>
        /// This function is used to GET the  sensor visibility of a signal in the SensorDict.
        /// </summary>
        /// <param name="SensorName">Name or acronym of the Sensor</param>
        /// <returns>True: Visible/false: Not visible or not found</returns>
        public static bool GetSensorVisibility(string SensorName)
        {
            strSensors objSensors;
            if (SensorName != null && SensorDic.ContainsKey(SensorName) == true)
            {
                objSensors = SensorDic[SensorName];
                // A sensor found by name needs both visible and available. A sensor found by
                // acronym, below, needs only visible.
                return objSensors.bVisible && objSensors.bAvailable;
            }
            else
            {
                if (SensorName != null)
                {
                    foreach (KeyValuePair<string, strSensors> pair in SensorDic)
                    {
                        strSensors objSen = pair.Value;
                        if (objSen.Acronym == SensorName)
                        {
                            objSensors = SensorDic[objSen.sensorName];
                            return objSensors.bVisible;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// This function is to find the check box state of a particular sensor identified by sensor name string
        /// </summary>
        /// <param name="SensorName">Name of the particular</param>
        /// <returns>Checked in the legend or not</returns>
        public static bool GetSensorLegendCheckStatus(string SensorName)
        {
            if (SensorName != null && SensorDic.ContainsKey(SensorName) == true)
            {
                return SensorDic[SensorName].bCheckedInLegend;
            }

            return false;
        }

        /// <summary>
        /// This function gets the sensors enable state in the form of a list
        /// </summary>
        /// <returns>A list of sensors that can be seen inthe graph </returns>
        public static bool GetNextEnableAndVisibleSensor(Enumerations.GraphType graphtype, out strSensors objSensor)
        {
            // Each call returns the next sensor on the shared enumerator that is available and
            // visible and that matches the graph type. The match uses the GraphType enum name
            // against SensorType, for example Temperature.
            objSensor = new strSensors();

            // A default Current, which has a null sensorName, means the walk either has not
            // started or has finished. In either case it restarts from the beginning.
            if (SensorDicEnumerator.Current.Value.sensorName == null)
            {
                SensorDicEnumerator = SensorDic.GetEnumerator();
            }

            // Any change to SensorDic during the walk, including SetSensorEnabled, makes MoveNext
            // throw.
            while (SensorDicEnumerator.MoveNext())
            {
                objSensor = SensorDicEnumerator.Current.Value;
                if (objSensor.bAvailable == true && objSensor.bVisible == true)
                {
                    if (graphtype == Enumerations.GraphType.AllSensors)
                    {
                        return true;
                    }
                    else
                    {
                        if (objSensor.SensorType == graphtype.ToString())
                        {
                            return true;
                        }
                    }
                }
            }

            objSensor = SensorDicEnumerator.Current.Value;

            return false;
        }

        /// <summary>
        /// This function gets the sensors enable state in the form of a list
        /// </summary>
        /// <returns>A list of sensors that can be seen inthe graph </returns>
        public static bool GetNextEnableSensor(Enumerations.GraphType graphtype, out strSensors objSensor)
        {
            // Same walk, but bVisible is ignored and only availability counts.
            objSensor = new strSensors();

            if (SensorDicEnumerator.Current.Value.sensorName == null)
            {
                SensorDicEnumerator = SensorDic.GetEnumerator();
            }

            while (SensorDicEnumerator.MoveNext())
            {
                objSensor = SensorDicEnumerator.Current.Value;
                if (objSensor.bAvailable == true)
                {
                    if (graphtype == Enumerations.GraphType.AllSensors)
                    {
                        return true;
                    }
                    else
                    {
                        if (objSensor.SensorType == graphtype.ToString())
                        {
                            return true;
                        }
                    }
                }
            }

            objSensor = SensorDicEnumerator.Current.Value;

            return false;
        }

        /// <summary>
        /// This function gets the sensors that are currently in the Sensors Dictionary
        /// </summary>
        /// <returns> A Key-Value pair that contains the available sensor details. </returns>
        public static bool GetNextEnableSensorForSensorWindow(Enumerations.GraphType graphtype, out strSensors objSensor)
        {
            objSensor = new strSensors();

            if (SensorDicEnumerator.Current.Value.sensorName == null)
            {
                SensorDicEnumerator = SensorDic.GetEnumerator();
            }
            
            while (SensorDicEnumerator.MoveNext())
            {
                objSensor = SensorDicEnumerator.Current.Value;

                if (objSensor.bAvailable == true)
                {
                    if (graphtype == Enumerations.GraphType.AllSensors)
                    {
                        return true;
                    }
                    else
                    {
                        if (objSensor.SensorType == graphtype.ToString())
                        {
                            return true;
                        }
                    }
                }
            }

            objSensor = SensorDicEnumerator.Current.Value;

            return false;
        }

        /// <summary>
        /// This function gets the sensors enable state in the form of a string(cs) to be used for snap shot.
        /// </summary>
        /// <returns>A list of sensors that can be seen inthe graph </returns>
        public static string GetListOfEnableAndVisibleSensor(Enumerations.GraphType graphtype)
        {
            StringBuilder str = new StringBuilder();

            if (SensorDic != null)
            {
                foreach (KeyValuePair<String, strSensors> pair in SensorDic)
                {
                    strSensors objSen = pair.Value;
                    if (pair.Value.bAvailable == true)
                    {
                        if (pair.Value.bVisible == true)
                        {
                            if (graphtype == Enumerations.GraphType.AllSensors)
                            {
                                str = str.AppendFormat(", {0}", objSen.sensorText);
                            }
                            else
                            {
                                if (objSen.SensorType == graphtype.ToString())
                                {
                                    str = str.AppendFormat(", {0}", objSen.sensorText);
                                }
                            }
                        }
                    }
                }
            }

            // Remove(0, 1) drops only the leading comma, so the result starts with a space, for
            // example " Suction, Discharge". When nothing matches the result is empty.
            return str.Length > 0 ? str.ToString().Remove(0, 1) : str.ToString();
        }

        // Translates the sensor text to the current locale.
        public static string LocaliseSensorName(string SensorName)
        {
            try
            {
                // Try to localise the sensor name
                string strName = ElementResource.ResourceManager.GetString(SensorName, Thread.CurrentThread.CurrentUICulture);

                // If localised sensor name is present then use it as the sensor name
                if (!string.IsNullOrEmpty(strName))
                {
                    SensorName = strName;
                }

                return SensorName;
            }
            catch (System.Exception)
            {
                // Return the current object if any exception is encountered
                return SensorName;
            }
        }
    }
}
