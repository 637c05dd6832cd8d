#pragma warning disable 1591

#region Using Directives
using System;
using System.Xml;
using Renritia.Common;
#endregion

namespace Renritia.DataLink
{
    #region Class PacketStructure - Describes the layout of a packet for an SSID

    /// <summary>
    /// Describes the bit length, partition offsets and parameter names of a packet
    /// </summary>
    public class PacketStructure
    {
        #region Private Members

        private string[] parameterNames;
        private int bitLength;
        private int[] partitionOffsets;
        private string ssId;

        #endregion

        #region Properties

        public int BitLength
        {
            get
            {
                return this.bitLength;
            }
        }

        public string[] ParameterNames
        {
            get
            {
                return this.parameterNames;
            }
        }

        public int[] PartitionOffsets
        {
            get
            {
                return this.partitionOffsets;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ssId">SSId of the packet</param>
        public PacketStructure(string ssId)
        {
            this.ssId = ssId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populates the packet structure from the given xml node
        /// </summary>
        /// <param name="node">PacketStructure node</param>
        public void Populate(XmlNode node)
        {
            AuditHandler.Trace("Enter: PacketStructure.Populate");
            // All three attributes must be present; a missing one throws on the null attribute
            // reference rather than leaving a default.
            this.bitLength = Convert.ToInt32(node.Attributes["BitLength"].Value);
            this.partitionOffsets = this.GetPartitionOffsets(node.Attributes["PartitionOffsets"].Value);
            this.parameterNames = this.GetParameterNames(node.Attributes["Parameters"].Value);
            AuditHandler.Trace("Exit: PacketStructure.Populate");
        }

        /// <summary>
        /// Converts the comma separated partition offsets into an integer array
        /// </summary>
        /// <param name="partitionOffsets">Comma separated offsets</param>
        /// <returns>Partition offsets</returns>
        private int[] GetPartitionOffsets(string partitionOffsets)
        {
            AuditHandler.Trace("Enter: PacketStructure.GetPartitionOffsets");
            int index = 0;
            char[] separator = { ',' };
            // Empty entries are dropped, so "0,,8" gives two offsets and a trailing comma adds
            // none; the array length must match the parameter names index for index.
            int[] offsets = new int[partitionOffsets.Split(separator, StringSplitOptions.RemoveEmptyEntries).Length];
            foreach (string offset in partitionOffsets.Split(separator, StringSplitOptions.RemoveEmptyEntries))
            {
                // A non-numeric entry throws a FormatException from Convert.ToInt32.
                offsets[index++] = Convert.ToInt32(offset);
            }
            AuditHandler.Trace("Exit: PacketStructure.Populate");
            return offsets;
        }

        /// <summary>
        /// Splits the comma separated parameter names
        /// </summary>
        /// <param name="parameterNames">Comma separated parameter names</param>
        /// <returns>Parameter names</returns>
        private string[] GetParameterNames(string parameterNames)
        {
            AuditHandler.Trace("Enter: PacketStructure.GetParameterNames");
            char[] separator = { ',' };
            // The names keep any surrounding spaces, and callers match them against element names
            // with an exact, case-sensitive comparison.
            return parameterNames.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion
    }

    #endregion
}
