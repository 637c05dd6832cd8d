/*
 * Adds static helpers and one flag to the common utilities: reading one XML node's text,
 * converting a DateTime to seconds from the Unix epoch, sizing fixed-length arrays from MarshalAs
 * attributes, mapping bytes to chars, and counting the bytes a bitmap needs.
 */
using System;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Renritia.Document
{
    public class Utilities : Renritia.Common.Utilities
    {
        public static bool gblnEvent82Search = false;
        public static string GetNodeText(string filePath, string nodePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filePath);
            // Takes the first node matching the XPath; if none matches, node1 is null and reading
            // InnerText throws.
            XmlNode node1 = doc.SelectSingleNode(nodePath);
            return node1.InnerText;
        }

        public static uint UnmanagedDateTimeConvertor(DateTime date)
        {
            DateTime  startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime endTime = date;
            // Math.Abs turns a date before the epoch into its distance from it, so one day before
            // or after both give 86400. Convert.ToUInt32 rounds fractions and throws beyond the
            // uint range.
            return  Convert.ToUInt32(Math.Abs((endTime - startTime).TotalSeconds));
        }

        public static object GetPackedValue(object pack, object val, string fieldName)
        {
            object packedVal = null;

            FieldInfo fin = pack.GetType().GetField(fieldName);

            if (fin.FieldType.IsArray)
            {
                // The size comes from the field's MarshalAs SizeConst, or 0 if there is none.
                // Input longer than that size throws, and shorter input leaves trailing '\0'
                // chars.
                int arraySize = GetActualArraySize(fin);

                if (fin.FieldType.UnderlyingSystemType.Equals(typeof(char[])))
                {
                    char[] retVal = new char[arraySize];
                    char[] temp = (char[])val;

                    for (int itr = 0; itr < temp.Length; itr++)
                    {
                        retVal[itr] = temp[itr];
                    }
                    packedVal = retVal;
                }
                else if (fin.FieldType.UnderlyingSystemType.Equals(typeof(byte[])))
                {
                    byte[] retVal = new byte[arraySize];
                }
            }
            return packedVal;
        }

        private static int GetActualArraySize(FieldInfo fin)
        {
            int retVal = 0;

            foreach (object attrib in fin.GetCustomAttributes(typeof(MarshalAsAttribute), true))
            {
                retVal = ((MarshalAsAttribute)attrib).SizeConst;
            }

            return retVal;
        }

        public static char[] ConvertByteArrayToCharArray(byte[] byteArray, int size)
        {
            char[] charArray = new char[size];
            for (int i = 0; i < size; i++)
            {
                // Each byte becomes the char with the same code from 0 to 255; size must not
                // exceed byteArray's length.
                charArray[i] = Convert.ToChar(byteArray[i]);
            }
            return charArray;
        }

        public static byte GetTotalBitMapBytes(byte bitMapValidBits)
        {
            // Rounds up to whole bytes: 16 bits give 2, 17 give 3, and 0 gives 0.
            int remainder = bitMapValidBits % 8;
            byte retVal = (byte)(bitMapValidBits / 8);

            if (remainder == 0)
            {
                return (byte)(retVal);
            }

            return (byte)(retVal + 1);
        }

       
    }
}
