/*
 * Wraps the given fields in a Parameters root and writes them with XmlSerializer to
 * "<fileName>.xml".
 */
using System.Xml.Serialization;
using System.IO;
using Renritia.Common;

namespace Renritia.Document
{
    public class FieldWriter
    {
        private static string filePath = "{0}.xml";

        public static void WriteField(Field[] section, string fileName)
        {
            Parameters field = new Parameters();
            field.Field = section;

            string _file = string.Format(filePath, fileName);
            XmlSerializer ser = new XmlSerializer(typeof(Parameters));
            // Creates the file, or truncates it if it already exists.
            StreamWriter writer = new StreamWriter(_file);
            ser.Serialize(writer, field);
            writer.Close();

        }
    }
}
