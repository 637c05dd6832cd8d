/*
 * Finds the PacketStructure element for one SSID in a model's XML database, through the shared
 * document cache, and turns it into a populated RenritiaPacketStructure.
 */
using System.Xml;
using System.Diagnostics;
using System.Security.Permissions;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using System.Windows.Forms;

namespace Renritia.DataLink
{
    public class RenritiaSSIDFamilyReader
    {
        private static string filePath = Application.StartupPath + "\\Database\\{0}.xml";
        private static string packetStructurePath = "Parameters/SSIDFamily/PacketStructure[@SSID='{0}']";

        #region Public Methods
        /// <summary>
        /// The attribute places a declarative demand for unrestricted SecurityPermission on
        /// callers. Returns null when no PacketStructure element has the SSID; a missing database
        /// file throws FileNotFoundException from the document cache.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public static RenritiaPacketStructure GetPacketStructure(string ssId, string modelNumber)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.GetPacketStructure");
            RenritiaPacketStructure packetStructure = null;
            XmlDocument readerDoc = RenritiaSingletonXMLDocument.GetXMLDocumentInstanceByModelNumber(string.Format(filePath, modelNumber));
            XmlNode node = readerDoc.SelectSingleNode(string.Format(packetStructurePath, ssId));
            if (node != null)
            {
                packetStructure = new RenritiaPacketStructure(ssId);
                packetStructure.Populate(node);
            }

            AuditHandler.Trace("Exit: RenritiaSettingsUtility.GetPacketStructure");
            return packetStructure;
        } 
        #endregion Public Methods
    }
}
