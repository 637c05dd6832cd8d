/*
 * Turns settings elements into the bytes written into a data chunk, and finds elements by name or
 * ID across a table of sections. FillElementValue chooses an encoding from each element's Type and
 * BitLength through the Is* predicates. FillElementCollectionValue and FillLockoutParameterValue
 * build multi-field values, placing sub-byte fields with FillBitValue and whole-byte fields with
 * the bit-size overload of FillElementValue. The static controllerName selects packet structures
 * for FillElementCollectionValue, so SetControllerName must be called before it. Several encoders
 * write substitute values back into element.Value.
 */
using System;
using System.ComponentModel;
using System.Text;
using Renritia.Common;
using System.Collections;

namespace Renritia.DataLink
{
    public static class RenritiaSettingsUtility
    {
        /// <summary>
        /// Read only by FillElementCollectionValue; FillLockoutParameterValue takes its own
        /// controllerName parameter, which hides this field.
        /// </summary>
        static string controllerName;
        /// <summary>
        /// Fixed width of an encoded System.String value; shorter strings leave the rest of the
        /// buffer zero.
        /// </summary>
        const int stringLengthInBytes = 30;

        public static int StringLengthInBytes
        {
            get { return stringLengthInBytes; }
        }

        /// <summary>
        /// Has to be called before FillElementCollectionValue, whose packet-structure lookup uses
        /// this name.
        /// </summary>
        public static void SetControllerName(string name)
        {
            controllerName = name;
        }

        public static ISectionElement GetElementByName(Hashtable intelliset, string lockoutParameterName)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.GetElementByName");
            ISectionElement element = null;
            // break leaves only the inner loop, so a match in a later section replaces one found
            // earlier. The result is the first match in the last section, in Hashtable order, that
            // has one, or null if none matches.
            foreach (DictionaryEntry sections in intelliset)
            {
                ISection section = (ISection)sections.Value;
                if (section.GetSectionElements() != null)
                {
                    foreach (ISectionElement ele in section.GetSectionElements())
                    {
                        if (string.Equals(ele.Name, lockoutParameterName))
                        {
                            element = ele;
                            break;
                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: RenritiaSettingsUtility.GetElementByName");
            return element;
        }

        /// <summary>
        /// This function will fill up the bitOffset to byte array and returns it
        /// </summary>
        /// <param name="byte[]">Main Byte</param>
        /// <param name="ISectionElement">element to be filled</param>
        /// <returns>Returns byte[]</returns
        public static byte[] FillLockoutParameterValue(ISectionElement element, Hashtable intelliset, string controllerName)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.FillLockoutParameterValue");


            // One byte per 8 bits of the element; each listed parameter sets a single bit at its
            // offset, and a parameter not found by name leaves its bit zero. BitLength 16 gives 2
            // bytes, and an offset of 10 lands in byte 1.
            byte[] dataArray = new byte[element.BitLength / 8];

            RenritiaLockoutBitFormat lockoutbitFormat;
            lockoutbitFormat = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat(element.Abbrevation, controllerName);

            for (int index = 0; index < lockoutbitFormat.ParameterNames.Length; index++)
            {
                ISectionElement lockoutElement =
                    GetElementByName(intelliset, lockoutbitFormat.ParameterNames[index].ToString());

                if (lockoutElement != null)
                {
                    dataArray = FillBitValue(dataArray, lockoutElement, lockoutbitFormat.BitOffsets[index], 1);

                }
            }

            AuditHandler.Trace("Exit: RenritiaSettingsUtility.FillLockoutParameterValue");

            return dataArray;
        }


        public static byte[] FillElementCollectionValue(ISectionElement[] elementCollection, string ssId)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.FillElementCollectionValue");


            byte[] dataArray = null;

            // A null structure returns null, which LoadDataChunk treats as no value for the ID.
            RenritiaPacketStructure packStructure = RenritiaSSIDFamilyReader.GetPacketStructure(ssId, controllerName);

            if(packStructure==null)
            {
                return dataArray;
            }

            // index is the byte position for the next whole-byte field; sub-byte fields are placed
            // by their own bit offsets instead.
            int index = 0;

            dataArray = new byte[packStructure.BitLength / 8];

            for (int indexCount = 0; indexCount < packStructure.ParameterNames.Length; indexCount++)
            {
                ISectionElement ele = GetElementByName(elementCollection, packStructure.ParameterNames[indexCount]);

                if (ele != null)
                {
                    // For packed data value FillElementValue will return ConfigFileReadWrite 
                    // So using following if structure
                    if (ele.BitLength < 8)
                    {
                        // Two 2-bit fields at offsets 0 and 2 move index to (0+2+7)/8 = 1 and
                        // (2+2+7)/8 = 1, so a following 32-bit field is copied at byte 1 and index
                        // becomes 5.
                        int pOffset = packStructure.PartitionOffsets[indexCount];
                        dataArray = RenritiaSettingsUtility.FillBitValue(dataArray, ele, pOffset, ele.BitLength);
                        // A packed bit field moves the byte position just past the byte that holds
                        // it, so several sub-byte fields sharing one byte move it only once.
                        index = Math.Max(index, (pOffset + ele.BitLength + 7) / 8);
                    }
                    else
                    {
                        byte[] returnArray = RenritiaSettingsUtility.FillElementValue(ele , ele.BitLength);
                        Buffer.BlockCopy(returnArray, 0, dataArray, index, returnArray.Length);
                        index = index + returnArray.Length;
                    }
                }
            }

            AuditHandler.Trace("Exit: RenritiaSettingsUtility.FillElementCollectionValue");

            return dataArray;
        }

        public static byte[] FillBitValue(byte[] mainByte, ISectionElement element, int bitOffset, int bitLength)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.FillBitValue");
            // Bit positions count from the most significant bit of each byte. The shifted value is
            // masked with the entry chosen for its position (single-bit or multi-bit table) and
            // ORed into the byte, so bits are only set, never cleared.
            byte[] temArr = new byte[]{0x80,0x40, 0x20,0x10,0x08,0x04,0x02,0x01};
            byte[] tem2Arr_Bit = new byte[] { 0xC0, 0x60, 0x30,0x18,0x0C,0x06,0x03 };

            if (string.IsNullOrEmpty(element.Value))
                return mainByte;

            // An empty value returns the array unchanged; otherwise the value must parse as a byte
            // (0 to 255), or Byte.Parse throws.
            byte bitString = Byte.Parse(element.Value.ToString());

            int bytOffSet = bitOffset / 8;
            int bitOffS = bitOffset % 8;
            int lastBitPos = bitOffS + bitLength;

            int ushRemainingBit = 8 - lastBitPos;

            // Shifting by 8 minus the field end aligns the value. With bitOffset 10, length 1 and
            // value 1: byte 1, position 2, shift 5, so 1 becomes 0x20.
            byte ubytBin = (byte)(bitString << ushRemainingBit);

            byte[] existingValue = new byte[1];
            existingValue[0] = mainByte[bytOffSet];

            if (bitLength == 1)
            {
                mainByte[bytOffSet] = (byte)(ubytBin & temArr[bitOffS]);
            }
            else
            {
                mainByte[bytOffSet] = (byte)(ubytBin & tem2Arr_Bit[bitOffS]);
            }

            mainByte[bytOffSet] = Convert.ToByte(existingValue[0] | mainByte[bytOffSet]);

            AuditHandler.Trace("Exit: RenritiaSettingsUtility.FillBitValue");
            return mainByte;

        }


        //	
        //	METHOD	:  FillElementValue
        //	PURPOSE	:  This function tkae element as parameter and than checks various datatypes 
        //				and their size , accordingly a buffer will be filled
        //				
        //				String ->30
        //				Double (calculated as float)->4 bytes 
        //				Float->4 bytes
        //				Int->4 bytes
        //				Hours--> 3 bytes = 24 bit 
        //	PARAMETER :  ISectionElement
        //	RETURN	:    byte[]
        //	
        //	
	
        public static byte[] FillElementValue(ISectionElement element, int bitSize)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.FillElementValue");

            // Encodes one field of a packed structure. Each branch needs both the type and the
            // exact bitSize, and a combination that matches none returns null.
            byte[] dataArray = null;
            int size = 0;
            if (IsInteger(element) && bitSize == 32)
            {
                size = 4;
                dataArray = new byte[size];
                // BitConverter writes the Int32 in the machine's byte order.
                byte[] intData = BitConverter.GetBytes(Int32.Parse(element.Value));
                Buffer.BlockCopy(intData, 0, dataArray, 0, intData.Length);

            }
            // Here a 24-bit value takes 3 bytes, whereas the one-argument overload writes 4.
            if (Is3ByteInteger(element) && bitSize == 24)// actully Hours
            {
                size = 3;
                dataArray = new byte[size];
                byte[] hourData = Utilities.IntoByte(Int32.Parse(element.Value), size);
                Buffer.BlockCopy(hourData, 0, dataArray, 0, hourData.Length);

            }
            if (IsInt32OffTimeSpecial(element) && bitSize == 8)// actully Int32_Off_Time_Special (3 => Off)
            {
                size = 1;
                dataArray = new byte[size];

                // The default, and "0" for "Off", are written back into element.Value, so the
                // element itself changes.
                if (string.IsNullOrEmpty(element.Value))
                    element.Value = element.DefaultValue;

                if (element.Value == "Off")
					element.Value = "0";

                int val = Int32.Parse(element.Value);

                byte[] offTimeBytes = Utilities.IntoByte(Int32.Parse(element.Value), size);
                Buffer.BlockCopy(offTimeBytes, 0, dataArray, 0, offTimeBytes.Length);

            }
            if (IsByte(element) && bitSize == 8)
            {
                size = 1;
                dataArray = new byte[size];

                // IsByte excludes Int32_Off_Time_Special, so at most one 8-bit branch runs for an
                // element.
                if (string.IsNullOrEmpty(element.Value))
                    element.Value = element.DefaultValue;

                byte[] byteData = Utilities.IntoByte(Int32.Parse(element.Value), 1);
                Buffer.BlockCopy(byteData, 0, dataArray, 0, byteData.Length);

            }
            AuditHandler.Trace("Exit: RenritiaSettingsUtility.FillElementValue");

            return dataArray;
        }

        public static byte[] FillElementValue(ISectionElement element)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.FillElementValue");

            // The checks are separate ifs, not else-ifs, so when two match, the later branch's
            // array is returned.
            byte[] dataArray = null;
            int size = 0;

            


            if (IsString(element))
            {
                // Value bytes go at the start of a 30-byte buffer; if Utilities.StrToByteArray
                // returns more than 30 bytes, Buffer.BlockCopy throws ArgumentException.
                size = stringLengthInBytes;
                dataArray = new byte[size];

                string datamember = string.Empty;


                byte[] barrTempString;
                barrTempString = Utilities.StrToByteArray(element.Value);


                Buffer.BlockCopy(barrTempString, 0, dataArray, 0, barrTempString.Length);
            }
            if (IsUnicodeString(element))
            {
                string datamember = element.Value;

                // The length in characters is half the byte size. BitLength 160 gives 20 bytes, so
                // "ABC" is NUL-padded to 10 characters and converted to 20 UTF-16 bytes.
                // Characters outside ASCII become '?' in the ASCII step.
                int byteSize = element.BitLength / 8;
                size = byteSize;
                dataArray = new byte[size];
                if (datamember.Length > byteSize / 2)
                {
                    datamember = datamember.Remove(byteSize / 2);
                }
                if (datamember.Length < byteSize / 2)
                {
                    datamember = datamember.PadRight(byteSize / 2, '\0');
                }

                byte[] t = ASCIIEncoding.ASCII.GetBytes(datamember);
                Encoding unicodeEncoding = Encoding.Unicode;
                byte[] barrTempString = ASCIIEncoding.Convert(ASCIIEncoding.ASCII, unicodeEncoding, t);
                Buffer.BlockCopy(barrTempString, 0, dataArray, 0, barrTempString.Length);
            }
            if (Is1ByteFloat(element))
            {
                size = 1;//For 1Byte_Temp
                float val = 0;
                val = float.Parse(element.Value, Utilities.culture);
                dataArray = new byte[size];

                byte[] floatData = null;

                // Only this element name uses the rounding conversion; every other 1-byte float
                // uses Utilities.FloatTo1Byte.
                if (element.Name == "FrozenShutdownOffset")
                   floatData = Utilities.FloatTo1ByteWithRound(val, size);
                else
                   floatData = Utilities.FloatTo1Byte(val, size);

                Buffer.BlockCopy(floatData, 0, dataArray, 0, floatData.Length);
            }
            if (IsFloat(element) || IsFloatSpecial(element))
            {
                size = 4;
                dataArray = new byte[size];

                // "Not Applicable" is replaced by MinValue in element.Value itself before parsing.
                if ((element.Name == "CompressorRestartOffset") && (element.Value == "Not Applicable"))
                {
                    element.Value = element.MinValue;
                }

                // These four names accept a time containing ':' and store its seconds from
                // Utilities.ConvertTimeToSeconds as a float; any other value parses as a float
                // with Utilities.culture.
                if ((element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd")
                    || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))
                    && element.Value.Contains(":"))
                {
                    byte[] floatData = BitConverter.GetBytes((float)Utilities.ConvertTimeToSeconds(element.Value));
                    Buffer.BlockCopy(floatData, 0, dataArray, 0, floatData.Length);
                }
                else
                {
                    byte[] floatData = BitConverter.GetBytes(float.Parse(element.Value, Utilities.culture));
                    Buffer.BlockCopy(floatData, 0, dataArray, 0, floatData.Length);
                }
            }
            if (IsInteger(element))
            {
                size = 4;
                dataArray = new byte[size];
                byte[] intData = BitConverter.GetBytes(Int32.Parse(element.Value));
                Buffer.BlockCopy(intData, 0, dataArray, 0, intData.Length);

            }
            if (Is3ByteInteger(element))
            {
                // In this overload 24-bit integers are written into 4 bytes.
                size = 4;// For hours
                dataArray = new byte[size];
                byte[] hourData = Utilities.IntoByte(Int32.Parse(element.Value), size);
                Buffer.BlockCopy(hourData, 0, dataArray, 0, hourData.Length);

            }
            if (IsRangeProtectTemp(element))
            {
                size = 1;
                dataArray = new byte[size];
                float val = float.Parse(element.Value, Utilities.culture);
                // The +0.5 and the truncating cast round 3v+120 to the nearest whole number when
                // the total is positive: v = 10.2 gives 151.1, stored as 151, and v = 0 gives 120.
                dataArray[0] = (Byte)(val * 3 + 120.5);
            }
            if (IsInt32OffTimeSpecial(element))
            {
                size = 1;
                dataArray = new byte[size];

                // Here an empty value becomes "0", while the bit-size overload uses DefaultValue.
                if(string.IsNullOrEmpty(element.Value))
                    element.Value = "0";
                if (element.Value == "Off")
					element.Value = "0";

                int val = Int32.Parse(element.Value);

                byte[] offTimeBytes = Utilities.IntoByte(Int32.Parse(element.Value), size);
                Buffer.BlockCopy(offTimeBytes, 0, dataArray, 0, offTimeBytes.Length);

            }
            // IsByte matches any 8-bit type other than the two excluded, including
            // Float_Range_Temp, which is skipped here so the result from IsRangeProtectTemp stands.
            if (IsByte(element) && !IsRangeProtectTemp(element))
            {
                // For 1BytePressure,Int32_Off_Time,Functional_Long
                size = 1;
                dataArray = new byte[size];

                // The value is parsed as Int32 and written as one byte by Utilities.IntoByte.
                byte[] byteData = Utilities.IntoByte(Int32.Parse(element.Value), size);
                Buffer.BlockCopy(byteData, 0, dataArray, 0, byteData.Length);

            }
            AuditHandler.Trace("Exit: RenritiaSettingsUtility.FillElementValue");
            return dataArray;
        }

        //	
        //	METHOD	:  isInteger
        //	PURPOSE	:  This function will checks the integer value
        //	PARAMETER :  ISectionElement
        //	RETURN  :    true or false
        //	
        public static bool IsInteger(ISectionElement element)
        {

            // 32-bit System.Int32 or Pressure elements take the 4-byte integer encoding.
            if (element.BitLength == 32)//size32
            {
                if ((element.Type == "System.Int32") || (element.Type == "Pressure"))
                {
                    return true;
                }
            }

            return false;
        }
        // added for Bit integers check
        public static bool Is2BitInteger(ISectionElement element)
        {

            if (element.BitLength == 2)
            {
                if ((element.Type == "System.Int32") || (element.Type == "Pressure"))
                {
                    return true;
                }
            }

            return false;
        }
        //	
        //	METHOD	:  isFloat
        //	PURPOSE	:  This function will checks the float value
        //	PARAMETER :  ISectionElement
        //	RETURN  :    true or false
        //	
        public static bool IsFloat(ISectionElement element)
        {

            // Float, Float_Delta_Temp or Float_Temp at 32 bits; Float_Delta_Temp at 8 bits goes to
            // Is1ByteFloat instead.
            if (element.BitLength == 32)//size32
            {
                if ((element.Type == "Float") || (element.Type == "Float_Delta_Temp") || (element.Type == "Float_Temp"))
                {
                    return true;
                }
            }
  
            return false;
        }

        // 1 byte pressure sensor
        public static bool Is1BytePressure(ISectionElement element)
        {

            if (element.BitLength == 8)
            {
                if (element.Type == "Pressure")
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsFloatSpecial(ISectionElement element)
        {

            if (element.BitLength == 32)//size32
            {
                // Functional_Long counts as a float type here, so at 32 bits it is written as a
                // 4-byte float.
                if ((element.Type == "Float_Delta_Temp_Special") || (element.Type == "Float_Temp_Special") || (element.Type == "Float_Temp_Setpoint_Special")
                    || (element.Type == "Functional_Long"))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsInt32OffTimeSpecial(ISectionElement element)
        {

            if (element.BitLength == 8)
            {
                if ( (element.Type == "Int32_Off_Time_Special"))
                {
                    return true;
                }
            }
            return false;
        }


        public static bool Is1ByteFloat(ISectionElement element)
        {

            if (element.BitLength == 8)
            {
                if (element.Type == "Float_Delta_Temp")
                {
                    return true;
                }
            }
            return false;
        }
        //	
        //	METHOD	:  isString
        //	PURPOSE	:  This function will checks the string value
        //	PARAMETER :  ISectionElement
        //	RETURN  :    true or false
        //	
        public static bool IsString(ISectionElement element)
        {

            // Matches on Type alone, with no BitLength check.
            if (element.Type == "System.String")
            {
                return true;
            }

            return false;
        }
        public static bool IsUnicodeString(ISectionElement element)
        {

            if (element.Type == "System.Unicode16String")
            {
                return true;
            }

            return false;
        }
        //	
        //	METHOD	:  Is3ByteInteger
        //	PURPOSE	:  This function will checks the integer value
        //	PARAMETER :  ISectionElement
        //	RETURN  :    true or false
        //	
        public static bool Is3ByteInteger(ISectionElement element)
        {

            if (element.BitLength == 24)
            {
                if ((element.Type == "System.Int32") || (element.Type == "Pressure") || (element.Type == "Hours"))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsByte(ISectionElement element)
        {
            if (element.BitLength == 8)
            {
                // Any 8-bit type except these two, each of which has its own encoder.
                if (element.Type != "Float_Delta_Temp" && element.Type != "Int32_Off_Time_Special")
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsRangeProtectTemp(ISectionElement element)
        {
            //1 byte size fs2 range protection temp
            if (element.BitLength == 8)
            {
                if (element.Type == "Float_Range_Temp")
                {
                    return true;
                }
            }
            return false;
        }
        public static ISectionElement GetElementBySSID(Hashtable intellisetSections, string ssID)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.GetElementBySSID");

            ISectionElement element = null;


            // Returns the first match in Hashtable enumeration order, which is not defined, and a
            // match returns before the exit trace.
            IDictionaryEnumerator iSections = intellisetSections.GetEnumerator();
            while (iSections.MoveNext())
            {
                foreach (ISectionElement ele in ((ISection)iSections.Value).GetSectionElements())
                {
                    element = ele;

                    if (ssID.Equals(element.Abbrevation))
                    {
                        return element;
                    }
                }
            }

            AuditHandler.Trace("Exit: RenritiaSettingsUtility.GetElementBySSID");

            // With no match this returns null.
            return null;
        }

        public static ISectionElement[] GetElementsBySSIDS(Hashtable intellisetSections, string ssID)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.GetElementsBySSIDS");

            ISectionElement element = null;
            ArrayList arrCollection = new ArrayList();

            // Gathers every element with this abbreviation. Sections with null or empty element
            // arrays are skipped, and the result is an empty array, not null, when nothing
            // matches.
            IDictionaryEnumerator iSections = intellisetSections.GetEnumerator();
            while (iSections.MoveNext())
            {
                ISectionElement[] sections = ((ISection)iSections.Value).GetSectionElements();
                if (sections != null && sections.Length != 0)
                {
                    for (int i = 0; i < sections.Length; i++)
                    {
                        element = sections[i];

                        if (ssID.Equals(element.Abbrevation))
                        {
                            arrCollection.Add(element);
                        }
                    }
                }
            }

            int counter = 0;
            ISectionElement[] eleCollection = new ISectionElement[arrCollection.Count];

            foreach (ISectionElement element1 in arrCollection)
            {
                eleCollection[counter++] = element1;
            }


            AuditHandler.Trace("Exit: RenritiaSettingsUtility.GetElementsBySSIDS");

            return eleCollection;
        }

        public static ISectionElement GetElementByName(ISectionElement[] elementCollection, string name)
        {
            AuditHandler.Trace("Enter: RenritiaSettingsUtility.GetElementByName");


            ISectionElement element = null;

            // There is no break, so the last matching element wins; the result is null when none
            // matches.
            for (int i = 0; i < elementCollection.Length; i++)
            {

                if (string.Equals(elementCollection[i].Name, name))
                {
                    element = elementCollection[i];
                }
            }


            AuditHandler.Trace("Exit: RenritiaSettingsUtility.GetElementByName");

            return element;
        }

    }
}
