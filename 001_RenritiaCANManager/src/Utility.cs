/*
 * Gathers static helpers for two jobs: identifying appliance models, and packing or unpacking raw
 * byte data. Model data comes from two places. One is a list read from an XML file beside the
 * running assembly. The other is a pair of hard-coded switch tables that translate between numeric
 * mapping IDs and model name strings; several of their answers depend on flags in Utilities that
 * are read at call time. The byte helpers turn arrays into bit characters, little-endian integers,
 * strings and bit fields, and ValidateString with StringToBytes goes the other way to restricted
 * ASCII text. A table-driven checksum and a device-name lookup finish the set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Management;

using Renritia.Common;

using static Renritia.CANManager.UNICAN;

namespace Renritia.CANManager
{
    public static class Utility
    {
        /// <summary>
        /// Process-wide mutable state: these fields are static and not readonly, so every caller
        /// shares one copy and any code that can see them may overwrite them. Nothing in this class
        /// resets them, so a value persists until the process ends. LoadAllModelsFromXML builds its
        /// own local path and does not write ModelFilePath.
        /// </summary>
        public static string ModelNumber = "";
        internal static string ModelFilePath = "";
        /// <summary>
        /// These flags start as false and SecFileTimeValid starts as 0, so any code that reads them
        /// before something assigns them sees exactly those defaults.
        /// </summary>
        public static bool SecureSectionValid = false;
        public static bool secFile1Valid = false;
        public static bool secFile2Valid = false;
        public static int SecFileTimeValid = 0;
        /// <summary>
        /// Builds a fresh list on every call, one Model per row of the first table in the XML file,
        /// so callers never share or mutate a cached list. A missing or malformed file is not
        /// caught here; the exception from DataSet.ReadXml reaches the caller.
        /// </summary>
        public static List<Model> LoadAllModelsFromXML()
        {
            List<Model> models = null;
            string modelFilePath = "";

            models = new List<Model>();

            // The path is resolved against the folder of the executing assembly rather than the
            // current working directory, so the file is found even when the process was started
            // from elsewhere.
            modelFilePath = Path.Combine(Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName, "APXModels.xml");

            DataSet ds = new DataSet();
            // ReadXml infers a schema from the file itself, so the table and column names depend
            // entirely on the XML layout. If the file yields no tables, Tables[0] below throws.
            ds.ReadXml(modelFilePath);

            // Row order in the file becomes list order. Rows with duplicate names or IDs are all
            // kept, because nothing is de-duplicated.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {

                    Model model = new Model();

                    // Indexing a column that the inferred schema lacks throws. A row that simply
                    // has no value gives DBNull, whose ToString is an empty string, so the model
                    // gets an empty name instead of an error.
                    model.Name = dr["Name"].ToString();
                    model.DisplayName = dr["DisplayName"].ToString();
                    model.Type = dr["Type"].ToString();
                    int mappingId;
                    // TryParse leaves the out value at 0 when parsing fails, so empty or
                    // non-numeric text silently becomes a mapping ID of 0. For example, "abc"
                    // yields 0 and "42" yields 42. The same holds for ModelFamily.
                    int.TryParse(dr["MappingId"].ToString(), out mappingId);
                    model.MappingId = mappingId;
                    int modelFamily;
                    int.TryParse(dr["ModelFamily"].ToString(), out modelFamily);
                    model.ModelFamily = modelFamily;

                    models.Add(model);

            }
            return models;
        }

        /// <summary>
        /// Turns a mapping ID back into a model name. Only MappingId and Name are set on the
        /// returned Model; the other members keep whatever defaults Model gives them. Any ID
        /// without a case falls to the default and is named "BLANKMODEL". Several IDs yield
        /// different names depending on the Utilities flags at the moment of the call, so the same
        /// ID can give different names at different times.
        /// </summary>
        public static Model GetModelByMappingId(int mappingId)
        {
            Model m = new Model();
            m.MappingId = mappingId;
            // The IDs are not contiguous: for example 8, 91, 95 and 102 to 107 have no case and go
            // to the default. Adding an ID means adding a case here and the reverse entry in
            // GetMappingIdByModelNumber, or the round trip breaks.
            switch (mappingId)
            {
                case 7:
                    m.Name = "NDL234N0AGA";
                    break;
                case 9:
                    m.Name = "NDL235N0CGA";
                    break;
                case 26:
                    m.Name = "NDL234N0AFA";
                    break;
                case 28:
                    m.Name = "NDL233N0AFA";
                    break;
                case 35:
                    m.Name = "NDW136N0AF0";
                    break;
                case 36:
                    m.Name = "NDW236N0AF0";
                    break;
                case 37:
                    m.Name = "NDK537N6LF0";
                    break;
                case 38:
                    m.Name = "NEK530N6LF0";
                    break;
                case 39:
                    m.Name = "NDK537N0LF0";
                    break;
                case 40:
                    m.Name = "NDK537N6LFJ2";
                    break;
                case 41:
                    m.Name = "NDK537N6LFJ3";
                    break;
                case 50:
                    m.Name = "NDE33EN6BFX";
                    break;
                case 51:
                    m.Name = "NDE33EN0BF0";
                    break;
                case 52:
                    m.Name = "NDKA3HN6LF0";
                    break;
                case 53:
                    m.Name = "NDKA3HN6LFJ2";
                    break;
                case 54:
                    m.Name = "NDKA3HN6LFJ3";
                    break;
                case 55:
                    m.Name = "NDE33EN6BFA";
                    break;
                case 56:
                    m.Name = "NDHD0BH00G0";
                    break;
                case 57:
                    // From ID 57 onward, many cases pick one of two names by IsNewNDTPModel. For
                    // example, ID 57 gives "TDS56GE23F00" when the flag is true and "TDS55GS63VX0"
                    // when it is false. GetMappingIdByModelNumber maps both strings back to 57.
                    m.Name = Utilities.IsNewNDTPModel ? "TDS56GE23F00" : "TDS55GS63VX0";
                    break;
                case 58:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS56GE67F00" : "TDS55GS6AVX0";
                    break;
                case 59:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS57HE23F00" : "TDS56HS63VX0";
                    break;
                case 60:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS58HE23F00" : "TDS57HS63VX0";
                    break;
                case 61:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS58HE67F00" : "TDS57HS6AVX0";
                    break;
                case 62:
                    // The nested conditional reads as IsNewNDTPModel ? (IsSCF48NDTPModel ? first :
                    // second) : first. So "TDS59HE23F00" is chosen only when IsNewNDTPModel is
                    // true and IsSCF48NDTPModel is false; every other flag combination gives
                    // "TDS58HS63VX0".
                    m.Name = Utilities.IsNewNDTPModel ? Utilities.IsSCF48NDTPModel ? "TDS58HS63VX0" : "TDS59HE23F00" : "TDS58HS63VX0";
                    break;
                case 63:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS59HE67F00" : "TDS58HS6AVX0";
                    break;
                case 64:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS5AJE23FX0" : "TDS5AJS63VX0";
                    // This check runs after the conditional and overwrites its result. When
                    // IsSCF53NDTPModel is true, ID 64 gives "TDS5AJE23F00" whatever IsNewNDTPModel
                    // says. With both flags false the name stays "TDS5AJS63VX0". Cases 65, 66 and
                    // 74 to 76 follow the same pattern.
                    if ( Utilities.IsSCF53NDTPModel)
                    {
                        m.Name = "TDS5AJE23F00";
                    }
                    break;
                case 65:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS5AJE6AFX0" : "TDS5AJS6AVX0";
                    if (Utilities.IsSCF53NDTPModel)
                    {
                        m.Name = "TDS5AJE67F00";
                    }
                    break;
                case 66:
                    m.Name = Utilities.IsNewNDTPModel ? "TDS5BJE6AFX0" : "TDS5BJS6AVX0";
                    if (Utilities.IsSCF53NDTPModel)
                    {
                        m.Name = "TDS5BJE67F00";
                    }
                    break;
                case 67:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB56GE03F00" : "TDB55GS03VX0";
                    break;
                case 68:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB56GE07F00" : "TDB55GS0AVX0";
                    break;
                case 69:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB57HE03F00" : "TDB56HS03VX0";
                    break;
                case 70:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB58HE03F00" : "TDB57HS03VX0";
                    break;
                case 71:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB58HE07F00" : "TDB57HS0AVX0";
                    break;
                case 72:
                    // Same nested shape as ID 62: "TDB59HE03F00" is chosen only for IsNewNDTPModel
                    // true with IsSCF48NDTPModel false, and otherwise the result is
                    // "TDB58HS03VX0".
                    m.Name = Utilities.IsNewNDTPModel ? Utilities.IsSCF48NDTPModel ? "TDB58HS03VX0" : "TDB59HE03F00" : "TDB58HS03VX0";
                    break;
                case 73:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB59HE07F00" : "TDB58HS0AVX0";
                    break;
                case 74:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB5AJE03FX0" : "TDB5AJS03VX0";
                    if (Utilities.IsSCF53NDTPModel)
                    {
                        m.Name = "TDB5AJE03F00";
                    }
                    break;
                case 75:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB5AJE0AFX0" : "TDB5AJS0AVX0";
                    if (Utilities.IsSCF53NDTPModel)
                    {
                        m.Name = "TDB5AJE07F00";
                    }
                    break;
                case 76:
                    m.Name = Utilities.IsNewNDTPModel ? "TDB5BJE0AFX0" : "TDB5BJS0AVX0";
                    if (Utilities.IsSCF53NDTPModel)
                    {
                        m.Name = "TDB5BJE07F00";
                    }
                    break;
                case 77:
                    m.Name = "NDE37EN6BFX";
                    break;
                case 78:
                    m.Name = "NDE37EN0BF0";
                    break;
                case 79:
                    m.Name = "NDE37EN6BFA";
                    break;
                case 80:
                    m.Name = "NDW176N0AF0";
                    break;
                case 81:
                    m.Name = "NDW276N0AF0";
                    break;
                case 82:
                    m.Name = "NDK577N6LF0";
                    break;
                case 83:
                    m.Name = "NEK570N6LF0";
                    break;
                case 84:
                    m.Name = "NDK577N6LFJ2";
                    break;
                case 85:
                    m.Name = "NDK577N6LFJ3";
                    break;
                case 86:
                    m.Name = "NDKA7HN6LF0";
                    break;
                case 87:
                    m.Name = "NDKA7HN6LFJ2";
                    break;
                case 88:
                    m.Name = "NDKA7HN6LFJ3";
                    break;
                case 89:
                    m.Name = "NDK378N6LF0";
                    break;
                case 90:
                    m.Name = "NDK378P6LF0";
                    break;
                case 92:
                    m.Name = "NEK378N6LF0";
                    break;
                case 93:
                    m.Name = "NDK378N6LFP2";
                    break;
                case 94:
                    m.Name = "NDK378P6LFP2";
                    break;
                case 96:
                    m.Name = "NDK378N6LFP3";
                    break;
                case 97:
                    m.Name = "NDK378P6LFP3";
                    break;
                case 99:
                    m.Name = "NDWB36N0AF0";
                    break;
                case 100:
                    m.Name = "NDK537N6LHD2";
                    break;
                case 101:
                    m.Name = "NDK537N6LHD3";
                    break;
                case 108:
                    m.Name = "TDS56GE63F00";
                    break;
                case 109:
                    m.Name = "TDS58HE63F00";
                    break;
                case 110:
                    m.Name = "TDS59HE63F00";
                    break;
                case 111:
                    // Here IsSCF53NDTPModel alone decides, and IsNewNDTPModel is not consulted.
                    // The same holds for IDs 131 to 133.
                    m.Name = Utilities.IsSCF53NDTPModel ? "TDS5AJE63F00" : "TDS5AJE63FX0";
                    break;
                case 113:
                    m.Name = "NDWC36N0AF0";
                    break;
                case 114:
                    m.Name = "NDK537N6LH0";
                    break;
                case 115:
                    m.Name = "NDK537N6LHJ2";
                    break;
                case 116:
                    m.Name = "NDK537N6LHJ3";
                    break;
                case 117:
                    // This branch reads Renritia.Common.Utilities.ISLatestAPX instead of the
                    // IsNewNDTPModel or SCF flags. When it is true, ID 117 gives "NDK577N6LHN";
                    // otherwise it gives "NDK577N6LH0". IDs 121, 124, 125 and 146 to 148 switch
                    // the same way.
                    m.Name = Renritia.Common.Utilities.ISLatestAPX ? "NDK577N6LHN" : "NDK577N6LH0";
                    break;
                case 118:
                    m.Name = "NDK577N6LHJ2";
                    break;
                case 119:
                    m.Name = "NDK577N6LHJ3";
                    break;
                case 120:
                    m.Name = "NEK530N6LH0";
                    break;
                case 121:
                    m.Name = Renritia.Common.Utilities.ISLatestAPX ? "NEK570N6LHN" : "NEK570N6LH0";
                    break;
                case 122:
                    m.Name = "NDWB36N0AH0";
                    break;
                case 123:
                    m.Name = "NDWC36N0AH0";
                    break;
                case 124:
                    m.Name = Renritia.Common.Utilities.ISLatestAPX ? "NDWB76N0AHN" : "NDWB76N0AH0";
                    break;
                case 125:
                    m.Name = Renritia.Common.Utilities.ISLatestAPX ? "NDWC76N0AHN" : "NDWC76N0AH0";
                    break;
                case 126:
                    m.Name = "NEK378N6LFP2";
                    break;
                case 127:
                    m.Name = "NEK378N6LFP3";
                    break;
                case 131:
                    m.Name = Utilities.IsSCF53NDTPModel ? "TDS5BJE23F00" : "TDS5BJE23FX0";
                    break;
                case 132:
                    m.Name = Utilities.IsSCF53NDTPModel ? "TDS5BJE63F00" : "TDS5BJE63FX0";
                    break;
                case 133:
                    m.Name = Utilities.IsSCF53NDTPModel ? "TDB5BJE03F00" : "TDB5BJE03FX0";
                    break;
                case 134:
                    m.Name = "NDK3B1P6KE";
                    break;
                case 135:
                    m.Name = "NEK3B0N6KE";
                    break;
                case 136:
                    m.Name = "NDV371N6VV00";
                    break;
                case 137:
                    m.Name = "NDV371P6VV";
                    break;
                case 138:
                    m.Name = "NEK370N6KE";
                    break;
                case 143:
                    m.Name = "TDS5BJE27F00";
                    break;
                case 144:
                    m.Name = "NDE37DN6BF00";
                    break;
                case 145:
                    m.Name = "NDE37DN0BF00";
                    break;
                case 146:
                    m.Name = Renritia.Common.Utilities.ISLatestAPX ? "NDUF7CN0AHN" : "NDUF7CN0AH0";
                    break;
                case 147:
                    m.Name = Renritia.Common.Utilities.ISLatestAPX ? "NDUG7CN0AHN" : "NDUG7CN0AH0";
                    break;
                case 148:
                    m.Name = Renritia.Common.Utilities.ISLatestAPX ? "NDVE7FN6LHN" : "NDVE7FN6LH0";
                    break;
                case 149:
                    m.Name = "NDVE7FN6LHJ2";
                    break;
                case 150:
                    m.Name = "NDVE7FN6LHJ3";
                    break;
                case 151:
                    m.Name = "TDS56GE27F00";
                    break;
                case 152:
                    m.Name = "TDS57HE27F00";
                    break;
                case 153:
                    m.Name = "TDB57HE07F00";
                    break;
                case 154:
                    m.Name = "TDS58HE27F00";
                    break;
                case 155:
                    m.Name = "TDS59HE27F00";
                    break;
                case 156:
                    m.Name = "NDK373N6LF0";
                    break;
                case 157:
                    m.Name = "NDK577N6LHD2";
                    break;
                case 158:
                    m.Name = "NDK577N6LHD3";
                    break;
                case 159:
                    m.Name = "TDS58HE23FS0";
                    break;
                case 160:
                    m.Name = "TDS58HE63FS0";
                    break;
                case 161:
                    m.Name = "TDB58HE03FS0";
                    break;
                case 164:
                    m.Name = "TDD58HN67FJ1";
                    break;
                case 165:
                    m.Name = "TDD58HN67FJ2";
                    break;
                case 167:
                    m.Name = "TDD58HN27FJ2";
                    break;
                case 168:
                    m.Name = "TDD59HN67FJ1";
                    break;
                case 169:
                    m.Name = "TDD59HN67FJ2";
                    break;
                case 171:
                    m.Name = "TDD5AJN67FJ1";
                    break;
                case 172:
                    m.Name = "TDD5AJN67FJ2";
                    break;
                case 174:
                    m.Name = "TDD5BJN67FJ1";
                    break;
                case 175:
                    m.Name = "TDD5BJN67FJ2";
                    break;
                case 176:
                    m.Name = "TDD5BJN67FJ3";
                    break;
                case 177:
                    m.Name = "TDD5BJN27FJ2";
                    break;
                case 178:
                    m.Name = "NDK3B8N6LS00";
                    break;
                case 179:
                    m.Name = "NDK3B8N6LFP2";
                    break;
                case 180:
                    m.Name = "NDK3B8N6LFP3";
                    break;
                case 181:
                    m.Name = "NEK3B8N6LS00";
                    break;
                case 182:
                    m.Name = "NEK3B8N6LFP2";
                    break;
                case 183:
                    m.Name = "NEK3B8N6LFP3";
                    break;
                case 187:
                    m.Name = "TDS59HE63FS0";
                    break;
                case 188:
                    m.Name = "TDS59HE23FS0";
                    break;
                case 189:
                    m.Name = "TDB59HE03FS0";
                    break;
                case 190:
                    m.Name = "TEH5L0E07G00";
                    break;
                case 191:
                    m.Name =  "TEH5L0B07G00";
                    break;
                case 192:
                    m.Name =  "TEH5M0E07G00";
                    break;
                case 193:
                    m.Name =  "TEH5M0B07G00";
                    break;
                case 194:
                    m.Name =  "NDVE7FN6LHD2";
                    break;
                case 195:
                    m.Name =  "NDVE7FN6LHD3";
                    break;
                case 196:
                    m.Name =  "TDS5AJE63FS0";
                    break;
                case 197:
                    m.Name =  "TDS5AJE23FS0";
                    break;
                case 198:
                    m.Name =  "TDB5AJE03FS0";
                    break;
                case 199:
                    m.Name = "NDK378N6LS0";
                    break;
                case 200:
                    m.Name = "NDK378P6LS0";
                    break;
                case 201:
                    m.Name = "NDK378L6LS0";
                    break;
                case 202:
                    m.Name = "NEK378N6LS0";
                    break;
                case 203:
                    m.Name = "NDK373N6LS0";
                    break;
                case 204:
                    m.Name = "NDK3B8P6LS00";
                    break;
                case 205:
                    m.Name = "NDK3B8P6LFP2";
                    break;
                case 206:
                    m.Name = "NDK3B8P6LFP3";
                    break;
                case 207:
                    m.Name = "TDS5BJL67F00";
                    break;
                case 211:
                    m.Name = "TDS5BJE23FS0";
                    break;
                case 212:
                    m.Name = "TDS5BJE63FS0";
                    break;
                case 213:
                    m.Name = "TDB5BJE03FS0";
                    break;
                case 214:
                    m.Name = "NDK338N6LF0";
                    break;
                case 215:
                    m.Name = "NDK338N6LFP2";
                    break;
                case 216:
                    m.Name = "NDK338N6LFP3";
                    break;
                case 217:
                    m.Name = "TEH5L0F07G00";
                    break;
                case 218:
                    m.Name = "NEVE70N6LH0";
                    break;
                case 219:
                    m.Name = "NEVE70N6LHJ2";
                    break;
                case 220:
                    m.Name = "NEVE70N6LHJ3";
                    break;
                case 221:
                    m.Name = "NEVE70N6LHD2";
                    break;
                case 222:
                    m.Name = "NEVE70N6LHD3";
                    break;
                // 255 is listed explicitly as well as reaching the same result through the
                // default. This keeps it the only ID that GetMappingIdByModelNumber returns for
                // "BLANKMODEL".
                case 255:
                    m.Name = "BLANKMODEL";
                    break;
                // An unknown, zero or negative ID still returns a Model rather than null, so
                // callers must compare Name against "BLANKMODEL" to detect a miss.
                default:
                    m.Name = "BLANKMODEL";
                    break;
            }
            return m;
        }

        /// <summary>
        /// Reverse of GetModelByMappingId. Only MappingId is set on the returned Model; Name is
        /// left at Model's default, not copied from the argument. The match is an exact,
        /// case-sensitive string comparison, so "ndk537n6lf0" or a name with trailing spaces falls
        /// to the default of 0. A null argument matches no case and also yields 0.
        /// </summary>
        public static Model GetMappingIdByModelNumber(string modelNumber)
        {
            Model m = new Model();
            // Entries containing '*' are matched as literal text, not as patterns. "NDK537*6LF0"
            // matches only a string that actually contains the asterisk, and "NDK537X6LF0" does
            // not match it.
            switch (modelNumber)
            {
                case "NDL234N0AGA":
                    m.MappingId = 7;
                    break;
                case "NDL235N0CGA":
                    m.MappingId = 9;
                    break;
                case "NDL234N0AFA":
                    m.MappingId = 26;
                    break;
                case "NDL233N0AFA":
                    m.MappingId = 28;
                    break;
                // Many IDs accept both an asterisk spelling and a concrete spelling of the same
                // name. Both lead to one ID, so the reverse lookup in GetModelByMappingId can only
                // ever hand back the concrete spelling.
                case "NDW136*0AF0":
                case "NDW136N0AF0":
                    m.MappingId = 35;
                    break;
                case "NDW236*0AF0":
                case "NDW236N0AF0":
                    m.MappingId = 36;
                    break;
                case "NDK537*6LF0":
                case "NDK537N6LF0":
                    m.MappingId = 37;
                    break;
                case "NEK530*6LF0":
                case "NEK530N6LF0":
                    m.MappingId = 38;
                    break;
                case "NDK537*0LF0":
                case "NDK537N0LF0":
                    m.MappingId = 39;
                    break;
                case "NDK537*6LFJ2":
                case "NDK537N6LFJ2":
                    m.MappingId = 40;
                    break;
                case "NDK537*6LFJ3":
                case "NDK537N6LFJ3":
                    m.MappingId = 41;
                    break;
                case "NDE33EN6BFX":
                    m.MappingId = 50;
                    break;
                case "NDE33EN0BF0":
                    m.MappingId = 51;
                    break;
                case "NDKA3H*6LF0":
                case "NDKA3HN6LF0":
                    m.MappingId = 52;
                    break;
                case "NDKA3H*6LFJ2":
                case "NDKA3HN6LFJ2":
                    m.MappingId = 53;
                    break;
                case "NDKA3H*6LFJ3":
                case "NDKA3HN6LFJ3":
                    m.MappingId = 54;
                    break;
                // "NDE33EN_DPH" shares ID 55 with "NDE33EN6BFA". Turning 55 back into a name
                // always gives "NDE33EN6BFA".
                case "NDE33EN_DPH":
                case "NDE33EN6BFA":
                    m.MappingId = 55;
                    break;
                case "NDHD0BH00G0":
                    m.MappingId = 56;
                    break;
                // From here the old-style and new-style names of one model share an ID. The
                // reverse mapping therefore does not depend on IsNewNDTPModel: both "TDS55GS63VX0"
                // and "TDS56GE23F00" give 57 under any flag setting.
                case "TDS55GS63VX0":
                case "TDS56GE23F00":
                    m.MappingId = 57;
                    break;              
                case "TDS55GS6AVX0":
                case "TDS56GE67F00":
                    m.MappingId = 58;
                    break;
                case "TDS56HS63VX0":
                case "TDS57HE23F00":
                    m.MappingId = 59;
                    break;
                case "TDS57HS63VX0":
                case "TDS58HE23F00":
                    m.MappingId = 60;
                    break;
                case "TDS57HS6AVX0":
                case "TDS58HE67F00":
                    m.MappingId = 61;
                    break;
                case "TDS58HS63VX0":
                    m.MappingId = 62;
                    break;
                // The ID for this name depends on the flag at call time. With IsSCF48NDTPModel
                // false it shares 62 with "TDS58HS63VX0", which matches what
                // GetModelByMappingId(62) returns when IsNewNDTPModel is true and IsSCF48NDTPModel
                // is false.
                case "TDS59HE23F00":
                    // Mapping ID of SCF 4.8 only
                    m.MappingId = Utilities.IsSCF48NDTPModel ? 128 : 62;
                    break;
                case "TDS58HS6AVX0":
                case "TDS59HE67F00":
                    m.MappingId = 63;
                    break;
                case "TDS5AJS63VX0":
                case "TDS5AJE23F00":
                case "TDS5AJE23FX0":
                    m.MappingId = 64;
                    break;
                case "TDS5AJS6AVX0":
                case "TDS5AJE67F00":
                case "TDS5AJE6AFX0":
                    m.MappingId = 65;
                    break;
                case "TDS5BJS6AVX0":
                case "TDS5BJE67F00":
                case "TDS5BJE6AFX0":
                    m.MappingId = 66;
                    break;
                case "TDB55GS03VX0":
                case "TDB56GE03F00":
                    m.MappingId = 67;
                    break;
                case "TDB55GS0AVX0":
                case "TDB56GE07F00":
                    m.MappingId = 68;
                    break;
                case "TDB56HS03VX0":
                case "TDB57HE03F00":
                    m.MappingId = 69;
                    break;
                case "TDB57HS03VX0":
                case "TDB58HE03F00":
                    m.MappingId = 70;
                    break;
                case "TDB57HS0AVX0":
                case "TDB58HE07F00":
                    m.MappingId = 71;
                    break;
                case "TDB58HS03VX0":
                    m.MappingId = 72;
                    break;
                // As with the TDS59HE23F00 case: IsSCF48NDTPModel true gives 130, and false gives
                // 72, the same ID as "TDB58HS03VX0".
                case "TDB59HE03F00":
                     // Mapping ID of SCF 4.8 only
                     m.MappingId = Utilities.IsSCF48NDTPModel ? 130 : 72;
                     break;
                case "TDB58HS0AVX0":
                case "TDB59HE07F00":
                    m.MappingId = 73;
                    break;
                case "TDB5AJS03VX0":
                case "TDB5AJE03F00":
                case "TDB5AJE03FX0":
                    m.MappingId = 74;
                    break;
                case "TDB5AJS0AVX0":
                case "TDB5AJE07F00":
                case "TDB5AJE0AFX0":
                    m.MappingId = 75;
                    break;
                case "TDB5BJS0AVX0":
                case "TDB5BJE07F00":
                case "TDB5BJE0AFX0":
                    m.MappingId = 76;
                    break;
                case "NDE37EN6BFX":
                    m.MappingId = 77;
                    break;
                case "NDE37EN0BF0":
                    m.MappingId = 78;
                    break;
                case "NDE37EN6BFA":
                    m.MappingId = 79;
                    break;
                case "NDW176*0AF0":
                case "NDW176N0AF0":
                    m.MappingId = 80;
                    break;
                case "NDW276*0AF0":
                case "NDW276N0AF0":
                    m.MappingId = 81;
                    break;
                case "NDK577*6LF0":
                case "NDK577N6LF0":
                    m.MappingId = 82;
                    break;
                case "NEK570*6LF0":
                case "NEK570N6LF0":
                    m.MappingId = 83;
                    break;
                case "NDK577*6LFJ2":
                case "NDK577N6LFJ2":
                    m.MappingId = 84;
                    break;
                case "NDK577*6LFJ3":
                case "NDK577N6LFJ3":
                    m.MappingId = 85;
                    break;
                case "NDKA7H*6LF0":
                case "NDKA7HN6LF0":
                    m.MappingId = 86;
                    break;
                case "NDKA7H*6LFJ2":
                case "NDKA7HN6LFJ2":
                    m.MappingId = 87;
                    break;
                case "NDKA7H*6LFJ3":
                case "NDKA7HN6LFJ3":
                    m.MappingId = 88;
                    break;
                case "NDK378N6LF0":
                    m.MappingId = 89;
                    break;
                case "NDK378P6LF0":
                    m.MappingId = 90;
                    break;
                case "NEK378N6LF0":
                    m.MappingId = 92;
                    break;
                case "NDK378N6LFP2":
                    m.MappingId = 93;
                    break;
                case "NDK378P6LFP2":
                    m.MappingId = 94;
                    break;
                case "NDK378N6LFP3":
                    m.MappingId = 96;
                    break;
                case "NDK378P6LFP3":
                    m.MappingId = 97;
                    break;
                case "NDWB36*0AF0":
                case "NDWB36N0AF0":
                    m.MappingId = 99;
                    break;
                case "NDK537*6LHD2":
                case "NDK537N6LHD2":
                    m.MappingId = 100;
                    break;
                case "NDK537*6LHD3":
                case "NDK537N6LHD3":
                    m.MappingId = 101;
                    break;
                case "TDS56GE63F00":
                    m.MappingId = 108;
                    break;
                case "TDS58HE63F00":
                    m.MappingId = 109;
                    break;
                // With IsSCF48NDTPModel false this gives 110, which GetModelByMappingId(110) turns
                // back into this same name. With the flag true it gives 129.
                case "TDS59HE63F00":
                     // Mapping ID of SCF 4.8 only
                    m.MappingId = Utilities.IsSCF48NDTPModel ? 129 : 110;
                    break;
                case "TDS5AJE63F00":
                case "TDS5AJE63FX0":
                    m.MappingId = 111;
                    break;
                case "NDWC36*0AF0":
                case "NDWC36N0AF0":
                    m.MappingId = 113;
                    break;
                case "NDK537*6LH0":
                case "NDK537N6LH0":
                    m.MappingId = 114;
                    break;
                case "NDK537*6LHJ2":
                case "NDK537N6LHJ2":
                    m.MappingId = 115;
                    break;
                case "NDK537*6LHJ3":
                case "NDK537N6LHJ3":
                    m.MappingId = 116;
                    break;
                // Four spellings collapse to 117: the fully starred one, the "N...N" one, the
                // "N...0" one and the half-starred one. The ISLatestAPX flag only matters in the
                // opposite direction, when picking which name ID 117 produces.
                case "NDK577*6LH*":
                case "NDK577N6LHN":
                case "NDK577N6LH0":
                case "NDK577*6LH0":
                    m.MappingId = 117;
                    break;
                case "NDK577*6LHJ2":
                case "NDK577N6LHJ2":
                    m.MappingId = 118;
                    break;
                case "NDK577*6LHJ3":
                case "NDK577N6LHJ3":
                    m.MappingId = 119;
                    break;
                case "NEK530*6LH0":
                case "NEK530N6LH0":
                    m.MappingId = 120;
                    break;
                case "NEK570*6LH*":
                case "NEK570N6LHN":
                case "NEK570N6LH0":
                case "NEK570*6LH0":
                    m.MappingId = 121;
                    break;
                case "NDWB36*0AH0":
                case "NDWB36N0AH0":
                    m.MappingId = 122;
                    break;
                case "NDWC36*0AH0":
                case "NDWC36N0AH0":
                    m.MappingId = 123;
                    break;
                case "NDWB76*0AH*":
                case "NDWB76N0AHN":
                case "NDWB76N0AH0":
                case "NDWB76*0AH0":
                    m.MappingId = 124;
                    break;
                case "NDWC76*0AH*":
                case "NDWC76N0AHN":
                case "NDWC76N0AH0":
                case "NDWC76*0AH0":
                    m.MappingId = 125;
                    break;
               case "NEK378N6LFP2":
                    m.MappingId = 126;
                    break;
               case "NEK378N6LFP3":
                    m.MappingId = 127;
                    break;
                case "TDS5BJE23F00":
                case "TDS5BJE23FX0":
                    m.MappingId = 131;
                    break;
                case "TDS5BJE63F00":
                case "TDS5BJE63FX0":
                    m.MappingId = 132;
                    break;
                case "TDB5BJE03F00":
                case "TDB5BJE03FX0":
                    m.MappingId = 133;
                    break;
                case "NDK3B1P6KE":
                    m.MappingId = 134;
                    break;
                case "NEK3B0N6KE":
                    m.MappingId = 135;
                    break;
                case "NDV371N6VV00":
                    m.MappingId = 136;
                    break;
                case "NDV371P6VV":
                    m.MappingId = 137;
                    break;
                case "NEK370N6KE":
                    m.MappingId = 138;
                    break;
                case "TDS5BJE27F00":
                    m.MappingId = 143;
                    break;
                case "NDE37DN6BF00":
                    m.MappingId = 144;
                    break;
                case "NDE37DN0BF00":
                    m.MappingId = 145;
                    break;
                case "NDUF7C*0AH*":
                case "NDUF7CN0AHN":
                case "NDUF7CN0AH0":
                case "NDUF7C*0AH0":
                    m.MappingId = 146;
                    break;
                case "NDUG7C*0AH*":
                case "NDUG7CN0AHN":
                case "NDUG7CN0AH0":
                case "NDUG7C*0AH0":
                    m.MappingId = 147;
                    break;
                case "NDVE7F*6LH*":
                case "NDVE7FN6LHN":
                case "NDVE7FN6LH0":
                case "NDVE7F*6LH0":
                    m.MappingId = 148;
                    break;
                case "NDVE7F*6LHJ2":
                case "NDVE7FN6LHJ2":
                    m.MappingId = 149;
                    break;
                case "NDVE7F*6LHJ3":
                case "NDVE7FN6LHJ3":
                    m.MappingId = 150;
                    break;
                case "TDS56GE27F00":
                    m.MappingId = 151;
                    break;
                case "TDS57HE27F00":
                    m.MappingId = 152;
                    break;
                case "TDB57HE07F00":
                    m.MappingId = 153;
                    break;
                case "TDS58HE27F00":
                    m.MappingId = 154;
                    break;
                case "TDS59HE27F00":
                    m.MappingId = 155;
                    break;
                case "NDK577*6LHD2":
                case "NDK577N6LHD2":
                    m.MappingId = 157;
                    break;
                case "NDK577*6LHD3":
                case "NDK577N6LHD3":
                    m.MappingId = 158;
                    break;
                case "TDS58HE23FS0":
                    m.MappingId = 159;
                    break;
                case "NDK373N6LF0":
                    m.MappingId = 156;
                    break;
                case "TDS58HE63FS0":
                    m.MappingId = 160;
                    break;
                case "TDB58HE03FS0":
                    m.MappingId = 161;
                    break;
                case "TDD58HN67FJ1":
                    m.MappingId = 164;
                    break;
                case "TDD58HN67FJ2":
                    m.MappingId = 165;
                    break;
                case "TDD58HN27FJ2":
                    m.MappingId = 167;
                    break;
                case "TDD59HN67FJ1":
                    m.MappingId = 168;
                    break;
                case "TDD59HN67FJ2":
                    m.MappingId = 169;
                    break;
                case "TDD5AJN67FJ1":
                    m.MappingId = 171;
                    break;
                case "TDD5AJN67FJ2":
                    m.MappingId = 172;
                    break;
                case "TDD5BJN67FJ1":
                    m.MappingId = 174;
                    break;
                case "TDD5BJN67FJ2":
                    m.MappingId = 175;
                    break;
                case "TDD5BJN67FJ3":
                    m.MappingId = 176;
                    break;
                case "TDD5BJN27FJ2":
                    m.MappingId = 177;
                    break;
                case "NDK3B8N6LS00":
                    m.MappingId = 178;
                    break;
                case "NDK3B8N6LFP2":
                    m.MappingId = 179;
                    break;
                case "NDK3B8N6LFP3":
                    m.MappingId = 180;
                    break;
                case "NEK3B8N6LS00":
                    m.MappingId = 181;
                    break;
                case "NEK3B8N6LFP2":
                    m.MappingId = 182;
                    break;
                case "NEK3B8N6LFP3":
                    m.MappingId = 183;
                    break;
                case "TDS59HE63FS0":
                    m.MappingId = 187;
                    break;
                case "TDS59HE23FS0":
                    m.MappingId = 188;
                    break;
                case "TDB59HE03FS0":
                    m.MappingId = 189;
                    break;
                case "TEH5L0E07G00":
                    m.MappingId = 190;
                    break;
                case "TEH5L0B07G00":
                    m.MappingId = 191;
                    break;
                case "TEH5M0E07G00":
                    m.MappingId = 192;
                    break;
                case "TEH5M0B07G00":
                    m.MappingId = 193;
                    break;
                case "NDVE7F*6LHD2":
                case "NDVE7FN6LHD2":
                    m.MappingId = 194;
                    break;
                case "NDVE7F*6LHD3":
                case "NDVE7FN6LHD3":
                    m.MappingId = 195;
                    break;
                case "TDS5AJE63FS0":
                    m.MappingId = 196;
                    break;
                case "TDS5AJE23FS0":
                    m.MappingId = 197;
                    break;
                case "TDB5AJE03FS0":
                    m.MappingId = 198;
                    break;
                case "NDK378N6LS0":
                    m.MappingId = 199;
                    break;
                case "NDK378P6LS0":
                    m.MappingId = 200;
                    break;
                case "NDK378L6LS0":
                    m.MappingId = 201;
                    break;
                case "NEK378N6LS0":
                    m.MappingId = 202;
                    break;
                case "NDK373N6LS0":
                    m.MappingId = 203;
                    break;
                case "NDK3B8P6LS00":
                    m.MappingId = 204;
                    break;
                case "NDK3B8P6LFP2":
                    m.MappingId = 205;
                    break;
                case "NDK3B8P6LFP3":
                    m.MappingId = 206;
                    break;
                case "TDS5BJL67F00":
                    m.MappingId = 207;
                    break;
                case "TDS5BJE23FS0":
                    m.MappingId = 211;
                    break;
                case "TDS5BJE63FS0":
                    m.MappingId = 212;
                    break;
                case "TDB5BJE03FS0":
                    m.MappingId = 213;
                    break;
                case "NDK338N6LF0":
                    m.MappingId = 214;
                    break;
                case "NDK338N6LFP2":
                    m.MappingId = 215;
                    break;
                case "NDK338N6LFP3":
                    m.MappingId = 216;
                    break;
                case "TEH5L0F07G00":
                    m.MappingId = 217;
                    break;
                case "NEVE70*6LH0":
                case "NEVE70N6LH0":
                    m.MappingId = 218;
                    break;
                case "NEVE70*6LHJ2":
                case "NEVE70N6LHJ2":
                    m.MappingId = 219;
                    break;
                case "NEVE70*6LHJ3":
                case "NEVE70N6LHJ3":
                    m.MappingId = 220;
                    break;
                case "NEVE70*6LHD2":
                case "NEVE70N6LHD2":
                    m.MappingId = 221;
                    break;
                case "NEVE70*6LHD3":
                case "NEVE70N6LHD3":
                    m.MappingId = 222;
                    break;

                // "BLANKMODEL" gives 255, which is kept separate from the 0 returned for
                // unrecognised names. A caller can therefore tell "explicitly blank" apart from
                // "not found".
                case "BLANKMODEL":
                    m.MappingId = 255;
                    break;                
                // Returning 0 instead of throwing means a typo in a model number shows up only as
                // an ID of 0. GetModelByMappingId(0) then answers "BLANKMODEL".
                default:
                    m.MappingId = 0;
                    break;
            }
            return m;
        }        

        /// <summary>
        /// Reverses the UTF-16 code units of s. For example, "0011" becomes "1100". A null argument
        /// throws at ToCharArray.
        /// </summary>
        internal static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Expands each byte into 8 '0'/'1' characters with the least significant bit first.
        /// Character i*8+b of the result is therefore bit b of byte i. The result has 8 times as
        /// many characters as there are input bytes, and an empty array gives an empty array.
        /// </summary>
        internal  static char[] ByteToBitString(byte[] validbits)
        {
            string bitStr = "";
            for (int i = 0; i < validbits.Length; i++)
            {   
                 // Convert.ToString(x, 2) drops leading zeros, so it is padded to 8 digits before
                 // being reversed. For example, 0x05 gives "101", padded "00000101", reversed
                 // "10100000". Reversing before padding would put the zeros on the wrong side.
                 string strVal = Utility.Reverse((System.Convert.ToString(validbits[i], 2)).PadLeft(8, '0'));
                 bitStr = bitStr + strVal;
            }
            return bitStr.ToCharArray();
        }

        /// <summary>
        /// Copies length bytes starting at startIndex and decodes them. If startIndex plus length
        /// runs past the array, Array.Copy throws before any decoding happens.
        /// </summary>
        internal static string BytesToString(byte[] arrSource, int startIndex, int length)
        {
            byte[] byteStr = new byte[length];
            Array.Copy(arrSource, startIndex, byteStr, 0, length);
            // Decoding uses UTF-7, so plain ASCII letters, digits and spaces come back unchanged.
            // A '+' byte, however, starts a UTF-7 shifted sequence and is not taken literally.
            return System.Text.Encoding.UTF7.GetString(byteStr);
        }

        /// <summary>
        /// Reads length bytes as a little-endian unsigned value: byte k is weighted by 2^(8k). For
        /// example, {0x34, 0x12} gives 0x34*1 + 0x12*256 = 52 + 4608 = 4660 (0x1234). A length of 0
        /// returns 0.
        /// </summary>
        internal static int BytesToInteger(byte[] arrSource, int startIndex, int length)
        {
            int intNo = 0;
            byte[] byteNo = new byte[length];
            Array.Copy(arrSource, startIndex, byteNo, 0, length);
            for (int k = 0; k < byteNo.Length; k++)
            {
                // Math.Pow returns a double that is cast back to int for each weight: 1, 256,
                // 65536 and 16777216 for k = 0 to 3. The sum is accumulated in an int, so the
                // range of a result is bounded by int.
                intNo += byteNo[k] * (int)Math.Pow(2, k * 8);
            }
            return intNo;
        }

        /// <summary>
        /// ASCIIEncoding writes one byte per char. Characters outside 7-bit ASCII become '?'
        /// (0x3F), so the byte count always equals the string length.
        /// </summary>
        internal static byte[] StringToBytes(string strValue)
        {        
            return new System.Text.ASCIIEncoding().GetBytes(strValue);
        }

        /// <summary>
        /// Normalises text into restricted ASCII bytes. It upper-cases, truncates to maxLength,
        /// pads to maxLength only when shorter than minLength, then turns every character that is
        /// not a digit, not 'A' to 'Z' and not a space into a space. Worked example: "ab-1" with
        /// minLength 6 and maxLength 8 becomes "AB-1", then "AB-1    " (8 chars), then "AB 1    ".
        /// A null strText throws at ToUpper.
        /// </summary>
        internal static byte[] ValidateString(string strText, int minLength, int maxLength)
        {
            // Upper-casing comes first so that lowercase letters survive the 'A' to 'Z' filter
            // below instead of being blanked out.
            strText = strText.ToUpper();
            if (strText.Length > maxLength)
            {   //If text length is greater than max, truncate the string
                strText = strText.Substring(0, maxLength);
            }
            // Padding goes to maxLength, not minLength, so any input shorter than the minimum
            // always comes out exactly maxLength long. Input whose length is between minLength and
            // maxLength keeps its own length, so output length varies only in that band.
            if (strText.Length < minLength)
            {   //If text length is lesser than min, right fill with blank spaces
                strText = strText.PadRight(maxLength, ' ');
            }

            char[] inputStr = strText.ToCharArray();

            // The filter runs after truncation and padding, so the output length is already fixed
            // and only characters are replaced. Non-ASCII letters such as accented capitals lie
            // outside 'A' to 'Z' and become spaces, which also means StringToBytes never has to
            // substitute '?'.
            for (int i = 0; i < inputStr.Length; i++)
            {
                if (inputStr[i] != ' ')
                {
                    if ((inputStr[i] <'0') || (inputStr[i] >'9'))
                    {
                        if ((inputStr[i] < 'A') || (inputStr[i] > 'Z'))
                        {
                            inputStr[i] = ' ';
                        }
                    }
                }
            }
            // Every remaining character is a digit, an uppercase ASCII letter or a space, so each
            // becomes exactly one byte.
            return StringToBytes(new string(inputStr));
        }

        /// <summary>
        /// Extracts a bit field of bitLength bits that starts bitOffset bits above the least
        /// significant bit, and returns it right-aligned. Example: value 0xB4 (1011 0100), offset
        /// 2, length 3 builds the mask 0x1C; 0xB4 &amp; 0x1C = 0x14, and shifting right by 2 gives
        /// 5 (binary 101).
        /// </summary>
        internal static byte GetBitFromByte(byte value, byte bitOffset, byte bitLength)
        {
            byte temp = new byte();
            temp = 1;
            // The shift result is stored back into a byte, so it keeps only the low 8 bits. For
            // bitLength 8, 1 << 8 = 256 stores as 0, and the decrement below then wraps it to 255.
            // A full-byte field therefore still gets the all-ones mask.
            temp <<= bitLength;
            temp--;
            // Decrementing before this shift turns 2^bitLength into bitLength ones, and the shift
            // then moves them up to the field's position. Bits pushed past bit 7 are lost, so the
            // mask only covers whatever part of the field fits inside the byte.
            temp <<= bitOffset;
            value &= temp;
            // Masking before shifting right removes the bits above the field. Without it they
            // would slide down into the result.
            value >>= bitOffset;
            return value;            
        }
        /// <summary>
        /// This method gets device type.
        /// </summary>
        public static DeviceType GetSelectedDevice(string deviceName)
        {
            // Starts from ANY so that an unrecognised name, a name in different case (for example
            // "kvaser") or null all fall through to ANY. Only the two exact strings below select a
            // specific device.
            DeviceType selDevice = DeviceType.ANY;
            // String == compares by value and is case-sensitive, so "KVASER " with a trailing
            // space does not match.
            if (deviceName == "KVASER")  
            {
                selDevice = DeviceType.KVASER;
            }
            else if (deviceName == "PCAN_USB") 
            {
                selDevice = DeviceType.PCAN;
            }
            return selDevice;
        }

        /// <summary>
        /// Computes a 16-bit checksum over the first dataLen bytes of input, starting from a
        /// remainder of 0 and applying no final XOR. A dataLen of 0 returns 0. dataLen is trusted
        /// over input.Length, so a dataLen larger than the array throws an
        /// IndexOutOfRangeException.
        /// </summary>
        public static ushort CalculateCRC16(byte[] input, uint dataLen)
        {
            // The remainder carries the running state from one byte to the next. Each byte's
            // result depends on every earlier byte, so reordering the input changes the checksum.
            ushort remainder = 0;
            //CRC compare values
            ushort[] crcvalL = { 0x0000, 0xC0C1, 0xC181, 0x0140, 0xC301, 0x03C0, 0x0280, 0xC241, 0xC601, 0x06C0, 0x0780, 0xC741, 0x0500, 0xC5C1, 0xC481, 0x0440 };
            ushort[] crcvalH = { 0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401, 0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400 };
            ushort crcVal = 0;
            ushort crcHigh;
            ushort temp;
            // The int loop counter is compared against the unsigned dataLen, and the comparison is
            // done in long, so it does not wrap for any uint length.
            for (int i = 0; i < dataLen; i++)
            {
                // Only the low 8 bits of temp are used by the lookups below. In effect the data
                // byte is XORed with the low byte of the remainder.
                temp = (ushort)(input[i] ^ remainder);
               
                // Instead of one 256-entry table, the byte is split into nibbles: the low nibble
                // indexes crcvalL, the high nibble indexes crcvalH, and the two entries are XORed.
                // Example: temp 0x01 gives crcvalL[1] ^ crcvalH[0] = 0xC0C1 ^ 0x0000 = 0xC0C1.
                crcVal = (ushort)(crcvalL[(temp & 0xF)]^crcvalH[(temp & 0xF0)>>4]);

                // The high byte of the old remainder is shifted down and XORed with the table
                // value to form the new remainder. For the single input byte 0x01, the high byte
                // is 0 and the result is 0xC0C1.
                crcHigh = (ushort)((remainder >>8) & 0xFF);
                remainder = (ushort)(crcHigh ^ crcVal);
            }
            // Return the final remainder as the crc code.
            return remainder;
        }

        
    }
}
