/*
 * Reads lockout bit mappings from a per-model XML database in the application's Database folder,
 * via the cached document from RenritiaSingletonXMLDocument, which first maps the model name to
 * its base model and throws FileNotFoundException if the file is absent. One method builds the
 * format for a single SSID, the other lists every SSID in the mappings section.
 */
using System.Xml;
using System.Collections;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using System.Windows.Forms;

namespace Renritia.DataLink
{
    public class RenritiaLockoutBitMappingsReader
    {
        static string filePath = Application.StartupPath + "\\Database\\{0}.xml";
        static string bitFormatPath = "Parameters/LockoutBitMappings/LockoutBitFormat[@SSID='{0}']";
        static string mappingsPath = "Parameters/LockoutBitMappings";

        /// <summary>
        /// Returns null when no LockoutBitFormat has the SSID; with duplicates, SelectSingleNode
        /// takes the first in document order.
        /// </summary>
        public static RenritiaLockoutBitFormat GetLockoutBitFormat(string ssId, string modelNumber)
        {
            AuditHandler.Trace("Enter: RenritiaLockoutBitMappingsReader.GetLockoutBitFormat");
            RenritiaLockoutBitFormat bitFormat = null;
                      
            XmlDocument readerDoc = RenritiaSingletonXMLDocument.GetXMLDocumentInstanceByModelNumber(string.Format(filePath, modelNumber));
            XmlNode node = readerDoc.SelectSingleNode(string.Format(bitFormatPath, ssId));
            if (node != null)
            {
                bitFormat = new RenritiaLockoutBitFormat(ssId);
                bitFormat.Populate(node);
            }

            AuditHandler.Trace("Exit: RenritiaLockoutBitMappingsReader.GetLockoutBitFormat");
            return bitFormat;
        }
        
        public static ArrayList GetAllLockoutParameters(string modelNumber)
        {
            AuditHandler.Trace("Enter: RenritiaLockoutBitMappingsReader.GetAllLockoutParameters");
            // Stays null, rather than becoming an empty list, when the document has no
            // LockoutBitMappings element.
            ArrayList parameters = null;
 
            XmlDocument readerDoc = RenritiaSingletonXMLDocument.GetXMLDocumentInstanceByModelNumber(string.Format(filePath, modelNumber));
            XmlNode node = readerDoc.SelectSingleNode(mappingsPath);
            if (node != null)
            {
                parameters = new ArrayList();
                foreach (XmlNode formatNode in node.ChildNodes)
                {
                    // Non-element children such as comments or text have no Attributes and are
                    // skipped; an element without an SSID attribute makes the Value read throw.
                    if (formatNode.Attributes != null)
                    {
                        parameters.Add(formatNode.Attributes["SSID"].Value);
                    }
                }
            }

            AuditHandler.Trace("Exit: RenritiaLockoutBitMappingsReader.GetAllLockoutParameters");
            return parameters;
        }

    }
}
