/*
 * Keeps one process-wide table of set points keyed by their Number, read from and written to an
 * XML filter file, plus a table of comp-mode field elements that is filled from outside.
 * LoadFilterFromFile must run first: it replaces the table and loads every set point as disabled,
 * so EnableSetPoint decides which ones take part. Callers then pull matches one at a time through
 * GetNextEnableAndVisibleSetpoint, which walks a shared enumerator kept between calls. Each method
 * that changes an entry restarts that walk from the first entry.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing;
using System.Data.SQLite;

namespace Renritia.Document
{
    public class SetPointFilter
    {
 #region Members
        /// <summary>
        /// Every updating method reads an entry, changes the copy and writes it back under the same
        /// key, rather than editing it in place.
        /// </summary>
        static Dictionary<int, strSetPoint> SetPointsDict = new Dictionary<int, strSetPoint>();
        public static Dictionary<string, FieldElement> CompModeDict = new Dictionary<string, FieldElement>();

        /// <summary>
        /// Raised by each successful EnableSetPoint call, whether it enables or disables, and reset
        /// only on load, so it counts calls rather than enabled set points.
        /// </summary>
        static int nSetPointsCount = 0;
        public static string m_strFileName;

        static Dictionary<int, strSetPoint>.Enumerator enumarator;
        static Dictionary<string, FieldElement>.Enumerator enumaratorCompMode;
 #endregion //Members

        //Recall Filter
        public static void LoadFilterFromFile(string FileName)
        {
            SetPointsDict.Clear();
            enumarator.Dispose();
            enumarator = SetPointsDict.GetEnumerator();
            nSetPointsCount = 0;

            // Only a relative path naming DefaultSetpoint.sen is redirected into the
            // Database-Filter folder under the common folder; any other name is opened as given.
            if (FileName.Contains("DefaultSetpoint.sen") && !System.IO.Path.IsPathRooted(FileName))
            {
                FileName = String.Format(Common.Utilities.glCommonFolderLocationString+@"\Database-Filter\{0}", FileName);
                
            }
           
            m_strFileName = FileName;

            XmlTextReader reader = new XmlTextReader(FileName);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Any element that carries attributes becomes a set point; the SetPoints root
                    // written by SaveFilterToFile has no attributes and is skipped.
                    if (reader.HasAttributes)
                    {
                        strSetPoint objSetpoint = new strSetPoint();
                        // A missing or non-numeric Number leaves 0, while a missing or malformed
                        // Visible makes Boolean.Parse throw and stops the load.
                        int.TryParse(reader.GetAttribute("Number"), out objSetpoint.Number);
                        objSetpoint.SetPointName = reader.GetAttribute("Name");
                        objSetpoint.bVisible = Boolean.Parse(reader.GetAttribute("Visible"));
                        objSetpoint.Acronym = reader.GetAttribute("Acronym");
                        objSetpoint.Type = reader.GetAttribute("Type");
                        objSetpoint.LineColor = reader.GetAttribute("LineColor");
                        objSetpoint.color = GetColorFromRGBString(objSetpoint.LineColor);
                        objSetpoint.LineStyle = reader.GetAttribute("LineStyle");
                        objSetpoint.bEnable = false;
                        string strCheckInLegend = reader.GetAttribute("CheckedInLegend");
                        // A missing or empty CheckedInLegend defaults to checked.
                        objSetpoint.bCheckedInLegend = string.IsNullOrEmpty(strCheckInLegend) ? true : Boolean.Parse(reader.GetAttribute("CheckedInLegend"));
                        int.TryParse(reader.GetAttribute("LineWidth"), out objSetpoint.LineWidth);
                        // Add throws on a repeated Number, so each set point in the file needs its
                        // own.
                        SetPointsDict.Add(objSetpoint.Number, objSetpoint);
                    }
                }
            }
            reader.Close();
        }

        //Save Filter
        public static void SaveFilterToFile(string FileName)
        {
            XmlTextWriter writer = new XmlTextWriter(FileName, null);

            writer.Formatting = Formatting.Indented;

            Dictionary<int, strSetPoint>.Enumerator enum1 = SetPointsDict.GetEnumerator();
            strSetPoint objSetpoint;
            writer.WriteStartElement("SetPoints");

            while (enum1.MoveNext())
            {
                objSetpoint = enum1.Current.Value;

                writer.WriteStartElement("SetPoint", null);
                writer.WriteAttributeString("Number", objSetpoint.Number.ToString());
                writer.WriteAttributeString("Name", objSetpoint.SetPointName);
                writer.WriteAttributeString("Visible", objSetpoint.bVisible.ToString());
                writer.WriteAttributeString("Acronym", objSetpoint.Acronym);
                writer.WriteAttributeString("Type", objSetpoint.Type);
                Color color = objSetpoint.color;
                // Writes the same A=,R=,G=,B= form that GetColorFromRGBString parses, taken from
                // the color field rather than from the LineColor text read at load.
                string strColor = "A=" + color.A.ToString() + ",R=" + color.R.ToString() + ",G=" + color.G.ToString() + ",B=" + color.B.ToString();
                writer.WriteAttributeString("LineColor", strColor);
                writer.WriteAttributeString("LineWidth", objSetpoint.LineWidth.ToString());
                writer.WriteAttributeString("LineStyle", objSetpoint.LineStyle);
                writer.WriteAttributeString("CheckedInLegend", objSetpoint.bCheckedInLegend.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
        }

        public static bool GetNextEnableAndVisibleSetpoint(Enumerations.GraphType graphtype,out strSetPoint objSetPoint)
        {
            // When the current entry has no name, as before the first MoveNext or after the
            // previous walk reached the end, the walk starts over; so a call that returns false is
            // followed by a fresh pass.
            if (enumarator.Current.Value.SetPointName == null)
            {
                enumarator = SetPointsDict.GetEnumerator();
            }
            while (enumarator.MoveNext())
            {
                objSetPoint = enumarator.Current.Value;
                if (objSetPoint.bEnable && objSetPoint.bVisible)
                {
                    // AllSensors accepts every enabled, visible set point; other graph types need
                    // Type to equal the enum member's name.
                    if (graphtype.Equals( Enumerations.GraphType.AllSensors))
                        return true;
                    if (objSetPoint.Type == graphtype.ToString())
                        return true;
                }
            }
            objSetPoint = enumarator.Current.Value;
            return false;
        }

        public static bool GetNextEnableCompMode(Enumerations.GraphType graphtype, out FieldElement element)
        {
            // Restarts from the first comp-mode element when the current one is null, the same way
            // the set point walk restarts.
            if (enumaratorCompMode.Current.Value == null)
            {
                enumaratorCompMode = CompModeDict.GetEnumerator();
            }
            while (enumaratorCompMode.MoveNext())
            {
                element = enumaratorCompMode.Current.Value;
                if (element.Enable == true)
                {
                    return true;
                }
            }
            element = enumaratorCompMode.Current.Value;
            return false;
        }

        private static Color GetColorFromRGBString(string strRGB)
        {
            int colorIndex = 0;
            int equalSignIndex;
            int commaIndex;

            int A = 0, R = 0, G = 0, B = 0;
            int i = 0;
            // Reads four name=value pairs. For "A=255,R=10,G=20,B=30", each pass takes the text
            // before '=' as the name and the digits up to the next comma as the value, giving 255,
            // 10 and 20. B then reads "30" up to the end of the string, so B must come last.
            while (i < 4)
            {
                equalSignIndex = strRGB.IndexOf('=', colorIndex);
                string head = strRGB.Substring(colorIndex, equalSignIndex - (colorIndex));
                colorIndex = equalSignIndex + 1;
                commaIndex = strRGB.IndexOf(',', colorIndex);
                if (head.Contains("A"))
                    A = int.Parse(strRGB.Substring(colorIndex, commaIndex - (colorIndex)));
                if (head.Contains("R"))
                    R = int.Parse(strRGB.Substring(colorIndex, commaIndex - (colorIndex)));
                if (head.Contains("G"))
                    G = int.Parse(strRGB.Substring(colorIndex, commaIndex - (colorIndex)));
                if (head.Contains("B"))
                    B = int.Parse(strRGB.Substring(colorIndex, strRGB.Length - (colorIndex)));

                colorIndex = commaIndex + 1;
                i++;
            }
            return Color.FromArgb(A, R, G, B);
        }
        


        public static bool EnableSetPoint(int SetPointID,bool _bEnabled)
        {
            strSetPoint objSetpoint;

            if (SetPointsDict.TryGetValue(SetPointID, out objSetpoint))
            {
                objSetpoint.bEnable = _bEnabled;
                SetPointsDict[SetPointID] = objSetpoint;
                // Restarts the shared walk so the next GetNextEnableAndVisibleSetpoint call sees
                // the updated entry from the beginning.
                enumarator = SetPointsDict.GetEnumerator();
                nSetPointsCount++;
                return true;
            }
           return false;
        }


        public static void UpdateSetPointColorProperties(int SetPointNo, Color color, string LineStyle, int LineWidth)
        {
            // The indexer throws KeyNotFoundException for a Number that was not loaded from the
            // file; the legend update and GetSetPoint behave the same way.
            strSetPoint objSetpoint = SetPointsDict[SetPointNo];
            objSetpoint.color = color;
            objSetpoint.LineStyle = LineStyle;
            objSetpoint.LineWidth = LineWidth;
            SetPointsDict[SetPointNo] = objSetpoint;
            enumarator = SetPointsDict.GetEnumerator();
        }

        public static void UpdateSetPointLegendCheckStatus(int SetPointNo, bool bChecked)
        {
            strSetPoint objSetpoint = SetPointsDict[SetPointNo];
            objSetpoint.bCheckedInLegend = bChecked;
            SetPointsDict[SetPointNo] = objSetpoint;
            enumarator = SetPointsDict.GetEnumerator();
        }

        public static bool GetSensorLegendCheckStatus(int SetPointNo)
        {
            // Number 0 is never treated as a set point, and an unknown number reads as unchecked.
            if (SetPointNo != 0 && SetPointsDict.ContainsKey(SetPointNo))
                return SetPointsDict[SetPointNo].bCheckedInLegend;
            else
                return false;
        }

        public static bool  GetSetPoint(int SetPointNo, out strSetPoint objSetpoint)
        {            
            // Returns true on every path that does not throw; a missing number throws rather than
            // returning false.
            objSetpoint = SetPointsDict[SetPointNo];
            return true;
        }
    }

}
