/*
 * Value structs hold display settings for events, sensors and set points: names, acronyms,
 * visibility flags and drawing style.
 */
using System;
using System.Drawing;

namespace Renritia.Document
{
    /// <summary>
    /// struct of Events which is used for Monitoring in Log Viewer
    /// </summary>
    public struct strEvents
    {
        public int ID;
        public string EventName;
        public bool bVisible;
        public bool bEnable;
        public string Acronym;
        public string PointColor;
        public int PointWidth;
        public string PointStyle;
    }
    /// <summary>
    /// Per-sensor plot settings; being a struct, it is copied on assignment, so editing a copy
    /// leaves the stored element unchanged.
    /// </summary>
    public struct strSensors
    {
        public int sensorNo;
        public string sensorName;
        public string sensorText;
        public bool bVisible;
        public bool bEnable;
        public string Acronym;

        public string LineColor;
        public int LineWidth;
        public string LineStyle;
        public string SensorType;
        public System.Drawing.Color Color;
        public bool bAvailable;
        public bool bCheckedInLegend;
    }
    /// <summary>
    /// Set-point plot settings; unset fields default to zero, false or null, like every struct
    /// here.
    /// </summary>
    public struct strSetPoint
    {
        public int Number;
        public string SetPointName;
        public bool bVisible;
        public bool bEnable;
        public string Acronym;
        public string Type;

        public string LineColor;
        public int LineWidth;
        public string LineStyle;
        public System.Drawing.Color color;
        public bool bCheckedInLegend;
    }
}
