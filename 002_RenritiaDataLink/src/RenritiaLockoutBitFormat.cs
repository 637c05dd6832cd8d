/*
 * Holds one lockout bit format read from an XML element: a list of bit offsets and a list of
 * parameter names, both parsed from comma-separated attributes by Populate.
 * RenritiaLockoutBitMappingsReader creates it and calls Populate; until then both properties
 * return null.
 */
using System;
using System.Xml;

using Renritia.Common;
using static Renritia.Common.Enumerations;

namespace Renritia.DataLink
{
    public class RenritiaLockoutBitFormat
    {
        string[] parameterNames; // Parameter names
        int[] bitOffsets; // Offset values - for bit value
        string ssId;
        
        public string[] ParameterNames
        {
            get { return parameterNames; }
        }
        public int[] BitOffsets
        {
            get { return bitOffsets; }
        }

        public RenritiaLockoutBitFormat(string ssId)
        {
            this.ssId = ssId;
        }

        /// <summary>
        /// BitOffsets and Parameters must both be present: a missing attribute makes the indexer
        /// return null and the Value read throws.
        /// </summary>
        public void Populate(XmlNode node)
        {
            AuditHandler.Trace("Enter: RenritiaLockoutBitFormat.Populate");
            bitOffsets = GetBitOffsets(node.Attributes["BitOffsets"].Value);
            parameterNames = GetParameterNames(node.Attributes["Parameters"].Value);
            AuditHandler.Trace("Exit: RenritiaLockoutBitFormat.Populate");
        }

        /// <summary>
        /// Empty entries are dropped, so "3,,7," gives [3, 7]; a non-numeric entry makes
        /// Convert.ToInt32 throw before bitOffsets is assigned.
        /// </summary>
        int[] GetBitOffsets(string bitOffsets)
        {
            AuditHandler.Trace("Enter: RenritiaLockoutBitFormat.GetBitOffsets");
            int counter = 0;
            char[] delimiter = new char[] { ',' };

            int[] offsets = new int[bitOffsets.Split(delimiter, StringSplitOptions.RemoveEmptyEntries).Length];
            foreach (string offset in bitOffsets.Split(delimiter, StringSplitOptions.RemoveEmptyEntries))
            {
                offsets[counter++] = Convert.ToInt32(offset);
            }

            AuditHandler.Trace("Exit: RenritiaLockoutBitFormat.GetBitOffsets");
            return offsets;
        }

        /// <summary>
        /// Names are split on commas with empty entries removed but not trimmed, so "A, B" yields
        /// "A" and " B".
        /// </summary>
        string[] GetParameterNames(string parameterNames)
        {
            AuditHandler.Trace("Enter: RenritiaLockoutBitFormat.GetParameterNames");
            char[] delimiter = new char[] { ',' };
            string[] params1 = parameterNames.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            AuditHandler.Trace("Exit: RenritiaLockoutBitFormat.GetParameterNames");
            return params1;
        }
    }
}
