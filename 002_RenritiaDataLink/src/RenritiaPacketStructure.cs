/*
 * Holds the packet layout for one SSID, read from an XML element: the total bit length, a list of
 * partition offsets and a list of parameter names. RenritiaSSIDFamilyReader creates it and calls
 * Populate, which fills all three from attributes; before that the arrays are null and BitLength
 * is 0.
 */
using System;
using System.Xml;

using Renritia.Common;
using static Renritia.Common.Enumerations;

namespace Renritia.DataLink
{
    public class RenritiaPacketStructure
    {
        string[] parameterNames; // Parameter names
        int bitLength; // Length of the packet
        int[] partitionOffsets; // Offset values
        string ssId;
        
        public int BitLength
        {
            get { return bitLength; }
        }
        public string[] ParameterNames
        {
            get { return parameterNames; }
        }
        public int[] PartitionOffsets
        {
            get { return partitionOffsets; }
        }

        public RenritiaPacketStructure(string ssId)
        {
            this.ssId = ssId;
        }

        /// <summary>
        /// BitLength, PartitionOffsets and Parameters are read in that order; a missing attribute
        /// or non-numeric value throws partway, leaving earlier fields already set.
        /// </summary>
        public void Populate(XmlNode node)
        {
            AuditHandler.Trace("Enter: RenritiaPacketStructure.Populate");
            bitLength = Convert.ToInt32(node.Attributes["BitLength"].Value);
            partitionOffsets = GetPartitionOffsets(node.Attributes["PartitionOffsets"].Value);
            parameterNames = GetParameterNames(node.Attributes["Parameters"].Value);
            AuditHandler.Trace("Exit: RenritiaPacketStructure.Populate");
        }

        int[] GetPartitionOffsets(string partitionOffsets)
        {
            AuditHandler.Trace("Enter: RenritiaPacketStructure.GetPartitionOffsets"); 
            int counter = 0;
            char[] delimiter = new char[] { ',' };
            // Empty entries are dropped, so "0,8,,16" gives [0, 8, 16]; the string is split twice,
            // once to size the array and once to fill it.
            int[] offsets = new int[partitionOffsets.Split(delimiter, StringSplitOptions.RemoveEmptyEntries).Length];
            foreach (string offset in partitionOffsets.Split(delimiter, StringSplitOptions.RemoveEmptyEntries))
            {
                offsets[counter++] = Convert.ToInt32(offset);
            }

            AuditHandler.Trace("Exit: RenritiaPacketStructure.Populate"); 
            return offsets;
        }

        string[] GetParameterNames(string parameterNames)
        {
            AuditHandler.Trace("Enter: RenritiaPacketStructure.GetParameterNames");
            char[] delimiter = new char[] { ',' };
            return parameterNames.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
