/*
 * Timestamped parameter values for one field identifier.
 */
using System;
using System.Collections;

namespace Renritia.Document
{
    public class DisplayCurrentConfigValues
    {
        public DateTime DateTime { get; set; }
        public String FieldId { get; set; }
        public ArrayList ParamList { get; set; }
        public DisplayCurrentConfigValues()
        {
            // Starts empty, so callers can add items without null checks.
            ParamList = new ArrayList();
        }
    }
}
