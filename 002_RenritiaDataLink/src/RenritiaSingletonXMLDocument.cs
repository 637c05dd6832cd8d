using System;
using System.IO;
using System.Xml;
using System.Security.Permissions;

using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.DataLink
{
    /// <summary>
    /// Singleton implementation helps us allow only one instance of XMLDocument to be opened at a time
    /// and it is shared and used by all reader classes
    /// </summary>
    public sealed class RenritiaSingletonXMLDocument
    {
        #region Private Fields

        /// <summary>
        /// Reference to the xml
        /// </summary>
        private static XmlDocument loadedXML = null;
        /// <summary>
        /// Path to object referenced by reference.
        /// </summary>
        private static String sourcePath = String.Empty;

        /// <summary>
        /// Object creation lock.
        /// </summary>
        private static readonly object lockXML = new Object();

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Singleton constructor.
        /// </summary>
        private RenritiaSingletonXMLDocument()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Static method for accessing object.
        /// </summary>
        /// <paramref name="xmlPath">Full path to XML</paramref>
        /// <returns>Returns instance of XMLDocument</returns>
        public static XmlDocument GetXMLDocumentInstanceByModelNumber(string xmlPath)
        {
            // Every reader funnels through here, so only one parsed database is cached at a time.
            AuditHandler.Trace("Enter: RenritiaSingletonXMLDocument.GetXMLDocumentInstanceByModelNumber");
            // Read the file name(without extension from the given full path and extension.

            MasterXMLReader masterXMLReader = new MasterXMLReader();
            // A model with a base model is mapped to the base model's file in the same directory,
            // so several models share one database.
            string baseModelNumber = masterXMLReader.GetBaseModelNameByModelName(Path.GetFileNameWithoutExtension(xmlPath));
            if (!string.IsNullOrEmpty(baseModelNumber))
            {
                xmlPath = Path.Combine(Path.GetDirectoryName(xmlPath), baseModelNumber + ".xml");
            }

            // The loaded xml object is singleton
            // If the model number is same as the source path, use the same loaded xml document.
            XmlDocument result;
            if (File.Exists(xmlPath))
            {
                // The cache is replaced whenever a different path is asked for, so alternating
                // between two models reloads the file on each switch.
                lock (RenritiaSingletonXMLDocument.lockXML)
                {
                    // The staleness check and the reload are both locked; the new document is
                    // fully loaded before it replaces the cached one.
                    if (RenritiaSingletonXMLDocument.loadedXML == null || !(RenritiaSingletonXMLDocument.sourcePath.Equals(xmlPath)))
                    {
                        XmlDocument document = new XmlDocument();
                        document.Load(xmlPath);
                        RenritiaSingletonXMLDocument.loadedXML = document;
                        RenritiaSingletonXMLDocument.sourcePath = xmlPath;
                    }
                    result = RenritiaSingletonXMLDocument.loadedXML;
                }
            }
            else
            { 
                // The existence check comes after base model mapping, so it reports the mapped
                // file, not the requested one.
                throw new FileNotFoundException(MessageResource.DatabaseFileMissing);
            }

            AuditHandler.Trace("Exit: RenritiaSingletonXMLDocument.GetXMLDocumentInstanceByModelNumber");
            return result;
        } 
        #endregion Static Methods
    }
}
