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
            XmlNode node1 = doc.SelectSingleNode(nodePath);
            return node1.InnerText;
        }

        /// <summary>
        /// Two null arrays count as equal. One null array, or a length difference, counts as
        /// unequal.
        /// </summary>
        public static bool ByteArrayComparer(byte[] fFirstVal, byte[] fSecondVal)
        {
            if ((fFirstVal == null && fSecondVal == null))
            {
                return true;
            }

            if ((fFirstVal == null || fSecondVal == null))
            {
                return false;
            }

            if (fFirstVal.Length != fSecondVal.Length)
            {
                return false;
            }

            for (int i = 0; (i < fSecondVal.Length); i = (i + 1))
            {
                if (fFirstVal[i] != fSecondVal[i])
                {
                    return false;
                }
            }
            return true;
        }
  
        /// Converts the float value to 1 byte.
        /// To convert the float value into byte each element needs to be
        /// multiplied by 18.
        public static byte[] FloatTo1Byte(float value, int offset)
        {

            byte[] valueBytes = new byte[offset];

            for (int i = 0; i <= offset - 1; i++)
            {
                //1 bit returns for 0.0555 decimal
                valueBytes[i] = (byte)(value * 18);
            }
            return valueBytes;
        }
        /// <summary>
        /// Converts the Byte array to String
        /// </summary>
        /// <param name="byteArayy">Input Byte Array</param>
        /// <returns>String</returns>
        public static string ByteToString(byte[] byteArayy)
        {
            ASCIIEncoding parser = new ASCIIEncoding();
            return parser.GetString(byteArayy);
        }




        /// <summary>
        /// Converts the String to Byte array
        /// </summary>
        /// <param name="str">Input String</param>
        /// <returns>Byte array</returns>
        public static byte[] StrToByteArray(string str)
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            return enc.GetBytes(str);
        }

        public static uint UnmanagedDateTimeConvertor(DateTime date)
        {
            DateTime  startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime endTime = date;
            // Math.Abs makes dates before the epoch map to positive seconds, so the conversion
            // cannot be reversed for them. Convert.ToUInt32 throws past the uint range.
            return  Convert.ToUInt32(Math.Abs((endTime - startTime).TotalSeconds));
        }

        public static uint RenritiaUnmanagedDateTimeConvertor(DateTime date)
        {
            // Same conversion as above, but counted from 1 January 2009 instead of 1970.
            DateTime startTime = new DateTime(2009, 1, 1, 0, 0, 0, 0);
            DateTime endTime = date;
            return Convert.ToUInt32(Math.Abs((endTime - startTime).TotalSeconds));
        }

        public static DateTime ManagedDateTimeConvertor(uint time)
        {
            // Unix timestamp is seconds past epoch
            System.DateTime dtDateTime = new DateTime(1970, 1, 1);
             
                dtDateTime = dtDateTime.AddSeconds(time)   ;
                return dtDateTime;
        }

        public static byte[] ConvertCommaDelimitedStringToByteArray(string input)
        {
            // Every piece must parse as 0 to 255. An empty piece, such as the one after a trailing
            // comma, makes Convert.ToByte throw.
            string[] strArray = input.Split(',');
            byte[] retValue = new byte[strArray.Length];

            for (int i = 0; i < strArray.Length; i++)
            {
                retValue[i] = Convert.ToByte( strArray[i]);
            }

            return retValue;
        }

        public static string  ConvertByteArrayToCommaSeparatedString(byte[] input)
        {
            StringBuilder strBuilder = new StringBuilder();

            for (int i = 0; i < input.Length; i++)
            {
                strBuilder.Append(input[i].ToString() + ",");                
            }

            // Drops the trailing comma. For example, {1,2} gives "1,2". An empty array throws,
            // because the Substring length becomes -1.
            return strBuilder.ToString().Substring(0, strBuilder.ToString().Length - 1);
        }

        public static object GetPackedValue(object pack, object val, string fieldName)
        {
            object packedVal = null;

            FieldInfo fin = pack.GetType().GetField(fieldName);

            if (fin.FieldType.IsArray)
            {
                // The size comes from MarshalAs SizeConst, or 0 without the attribute. A char
                // value longer than that overflows retVal.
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
                charArray[i] = Convert.ToChar(byteArray[i]);
            }
            return charArray;
        }

        /// <summary>
        /// Rounds the bit count up to whole bytes. For example, 8 bits gives 1 byte and 9 bits
        /// gives 2.
        /// </summary>
        public static byte GetTotalBitMapBytes(byte bitMapValidBits)
        {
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
