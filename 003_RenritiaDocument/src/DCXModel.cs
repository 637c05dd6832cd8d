/*
 * Maps controller model names to DCX header file names. Initialize fills a static name-to-file
 * table from the models XML under the startup folder, keeping only entries whose Strategy matches
 * the current DCX file format, so CData.DCXFileFormat must be set before it runs. SetDCXFileName
 * then normalises a model name, applies any engineering remap and stores the matched file name in
 * the static DCXFileName, throwing when nothing matches, so Initialize must run before it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using static Renritia.Document.Enumerations;

namespace Renritia.Document
{
    public class DCXModel
    {
        private const int MAX_NUM_OF_MODELS = 37;

        /// <summary>
        /// Keyed by the Name attribute; Dictionary.Add throws if the XML repeats a name within the
        /// chosen strategy.
        /// </summary>
        private static Dictionary<string, string> ModelsDict = new Dictionary<string, string>();
        public static string DCXFileName;

        public static void Initialize()
        {
            // Cleared first so that running again after a format change drops the other strategy's
            // entries.
            ModelsDict.Clear();
            XmlTextReader reader = new XmlTextReader(Application.StartupPath + "\\Database\\DCXModels.xml");
            reader.XmlResolver = null;

            int count = 0;

            while (reader.Read())
            {
                // Only elements that carry attributes are treated as model entries; the root and
                // other nodes are skipped.
                if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes && count <= MAX_NUM_OF_MODELS)
                {
                    if (CData.DCXFileFormat == DCXFormatType.Renritia)
                    {
                        if (reader.GetAttribute("Strategy") == "RenritiaReports")
                        {
                            ModelsDict.Add(reader.GetAttribute("Name"), reader.GetAttribute("FileName"));
                        }
                    }
                    else
                    {
                        if (reader.GetAttribute("Strategy") == "AdvancedReports")
                        {
                            ModelsDict.Add(reader.GetAttribute("Name"), reader.GetAttribute("FileName"));
                        }
                    }
                }
            }
        }

        public static void SetDCXFileName(string strModelName)
        {
            // An empty name leaves DCXFileName unchanged and throws nothing.
            if (strModelName.Length > 0)
            {
                if (strModelName == "BLANKMODEL")
                {
                    strModelName = "NDE33EN6BFX";
                }
                else if (strModelName == "NDH00BH00G0")
                {
                    strModelName = "NDHD0BH00G0";
                }

                // This chain is separate from the one above, so a name is rewritten at most once
                // by each chain.
                if (strModelName == "NEK570*6LH0")
                {
                    strModelName = "NEK570*6LH*";
                }
                else if (strModelName == "NDKE7C*6LH0")
                {
                    strModelName = "NDKE7C*6LH*";
                }
                else if (strModelName == "NDUF7C*0AH0")
                {
                    strModelName = "NDUF7C*0AH*";
                }
                else if (strModelName == "NDUG7C*0AH0")
                {
                    strModelName = "NDUG7C*0AH*";
                }
                else if (strModelName == "NDVE7F*6LH0")
                {
                    strModelName = "NDVE7F*6LH*";
                }
                else if (strModelName == "NDWB76*0AH0")
                {
                    strModelName = "NDWB76*0AH*";
                }
                else if (strModelName == "NDWC76*0AH0")
                {
                    strModelName = "NDWC76*0AH*";
                }
                else if (strModelName == "NDK577*6LH0")
                {
                    strModelName = "NDK577*6LH*";
                }

                // The engineering table is applied after the built-in aliases, so its keys must
                // match the already rewritten name; the first key equal after trimming wins.
                if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.Count > 0 && strModelName != null)
                {
                    foreach (KeyValuePair<string, string> keymodelName in Members.EngFileDevModelsNew)
                    {
                        if (keymodelName.Key.ToString().Trim() == strModelName)
                        {
                            strModelName = keymodelName.Value.Trim();
                            break;
                        }
                    }
                }

                // Trailing spaces are dropped before lookup; on a miss TryGetValue sets
                // DCXFileName to null before the exception, so a caller that catches it has no
                // file name left.
                if (!ModelsDict.TryGetValue(strModelName.TrimEnd(), out DCXFileName))
                {
                    throw new BRIRORENViewInvalidModelException(strModelName);
                }
            }
        }
    }
}
