/*
 * Looks up the packet layout for one SSID in a per-model XML file under the application's Database
 * folder, and returns it as a populated PacketStructure, or null when the file has no matching
 * PacketStructure node.
 */
#pragma warning disable 1591
#pragma warning disable 1574

#region Using Directives
using System.Xml;
using Renritia.Common;
using System.Windows.Forms;
#endregion

namespace Renritia.DataLink
{
    #region Class SSIDFamilyReader - Provides methods to read SSIDFamily file

    /// <summary>
    /// Provides methods to read SSIDFamily file
    /// </summary>
    public class SSIDFamilyReader
    {
        #region Private Members

        /// <summary>
        /// The {0} placeholder takes the model number, so each model reads its own XML file.
        /// </summary>
        private static string filePath = Application.StartupPath + "\\Database\\{0}.xml";
        /// <summary>
        /// XPath that picks the PacketStructure node whose SSID attribute equals the requested id,
        /// filled in through {0}.
        /// </summary>
        private static string packetStructurePath = "Parameters/SSIDFamily/PacketStructure[@SSID='{0}']";
        #endregion

        /// <summary>
        /// Gets the packet structure for given SSID from SSIDFamily file
        /// </summary>
        /// <param name="ssId"></param>
        /// <returns></returns>
        public static PacketStructure GetPacketStructure(string ssId, string modelNumber)
        {
            AuditHandler.Trace("Enter: SettingsUtility.GetPacketStructure");
            PacketStructure packetStructure = null;

            XmlDocument ssIdFamilyXml = RenritiaSingletonXMLDocument.GetXMLDocumentInstanceByModelNumber(string.Format(filePath, modelNumber));

            //Read XML
            XmlNode packetNode = ssIdFamilyXml.SelectSingleNode(
                string.Format(packetStructurePath, ssId));

            // When no node matches, null is returned rather than an empty structure.
            if (packetNode != null)
            {
                packetStructure = new PacketStructure(ssId);
                // Populate fills the structure from the node's BitLength, PartitionOffsets and
                // Parameters attributes.
                packetStructure.Populate(packetNode);
            }

            AuditHandler.Trace("Exit: SettingsUtility.GetPacketStructure");
            return packetStructure;
        }
            
    }

    #endregion
}
