#pragma warning disable 1591

#region Using Directives
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO.Ports;
using System.Collections;

using Renritia.Common;
using Renritia.Common.Resources;
#endregion

namespace Renritia.DataLink
{
    /// <summary>
    /// Utility class for all the settings manipulation
    /// </summary>
    public static class SettingsUtility
    {
        #region Private Members

        private static string controllerName;
        
        /// <summary>
        /// Strings are always written into a fixed 30-byte field, padded with zeros.
        /// </summary>
        private const int stringLengthInBytes = 30;

        #endregion

        #region Public Properties

        public static int StringLengthInBytes
        {
            get { return stringLengthInBytes; }
        }

        #endregion

        /// <summary>
        /// Sets the model used by FillElementCollectionValue to pick the SSIDFamily file; it must
        /// be called before packing grouped parameters.
        /// </summary>
        public static void SetControllerName(string name)
        {
            controllerName = name;
        }

        public static ISectionElement GetElementByName(Hashtable intelliset, string lockoutParameterName)
        {
            AuditHandler.Trace("Enter: SettingsUtility.GetElementByName");

            ISectionElement retElement = null;

            foreach (DictionaryEntry section in intelliset)
            {
                foreach (ISectionElement element in ((ISection)section.Value).GetSectionElements())
                {
                    // The loop breaks only out of the inner section, so a match in a later section
                    // replaces an earlier one.
                    if (String.Equals(element.Name, lockoutParameterName))
                    {
                        retElement = element;
                        break;
                    }
                }
            }

            return retElement;
        }

        /// <summary>
        /// This Method Gets called when writing settings to controller, to fill Lockout parameter value.
        /// Lockout bits will be of size 16 and not 8, so need to handle it differently.
        /// </summary>
        /// <param name="element">SSId Element.</param>
        /// <param name="intelliset">Parameters Hashtable.</param>
        /// <returns>Lockout Parameter byte array.</returns>
        public static byte[] FillLockoutParameterValue(ISectionElement element, Hashtable intelliset, string controllerName)
        {
            AuditHandler.Trace("Enter: SettingsUtility.FillLockoutParameterValue");

            // Bit length must be a multiple of 8; for example 16 gives a 2-byte lockout value.
            byte[] mainByte = new byte[element.BitLength / 8];
            RenritiaLockoutBitFormat lockoutBitFormat = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat(element.Abbrevation, controllerName);

            for (int i = 0; i < lockoutBitFormat.ParameterNames.Length; i++)
            {
                ISectionElement trendingElement = GetElementByName(intelliset, lockoutBitFormat.ParameterNames[i].ToString());
                // Each lockout flag takes one bit at its mapped offset; a missing element leaves
                // its bit zero.
                mainByte = FillBitValue(mainByte, trendingElement, lockoutBitFormat.BitOffsets[i], 1);
            }

            AuditHandler.Trace("Exit: SettingsUtility.FillLockoutParameterValue");

            return mainByte;
        }

        /// <summary>
        /// Method Gets called when writing settings to controller, to fill the SSId of the family item.
        /// Multiple Parameters(Bit and non-Bit) will be filled in a single packet, so the collections of 
        /// parameters will be taken and they will be trimmed and filled in group into a single packet.
        /// </summary>
        /// <param name="elementCollection">Collection of Parameters.</param>
        /// <param name="ssId">SSId.</param>
        /// <returns></returns>
        public static byte[] FillElementCollectionValue(ISectionElement[] elementCollection, string ssId)
        {
            AuditHandler.Trace("Enter: SettingsUtility.FillElementCollectionValue");

            byte[] dataValue = null;
            // Uses the static controller name, not a per-call value.
            PacketStructure packetStructure = SSIDFamilyReader.GetPacketStructure(ssId, controllerName);           
            int index = 0;                       
            // Example: BitLength 24 gives a 3-byte packet, with all bits starting at zero.
            dataValue = new byte[packetStructure.BitLength/8];

            for (int i = 0; i < packetStructure.ParameterNames.Length; i++)
            {
                ISectionElement element = GetElementByName(elementCollection, packetStructure.ParameterNames[i]);
                // Layout names with no matching element leave their bits or bytes zero.
                if (element == null)
                    continue;
                if (element.BitLength < 8)
                {   //packing of bits into byte.                    
                    // Offsets are indexed in parallel with parameter names, so the XML lists must
                    // be the same length.
                    int bitOffset = packetStructure.PartitionOffsets[i];
                    dataValue = FillBitValue(dataValue, element, bitOffset, element.BitLength);
                    // A packed bit field moves the byte position just past the byte that holds
                    // it, so several sub-byte fields sharing one byte move it only once.
                    index = Math.Max(index, (bitOffset + element.BitLength + 7) / 8);
                }
                else
                {
                    byte[] dataValue1 = FillElementValue(element, element.BitLength);
                    Buffer.BlockCopy(dataValue1, 0, dataValue, index, dataValue1.Length);
                    index += dataValue1.Length;
                }
            }

            AuditHandler.Trace("Exit: SettingsUtility.FillElementCollectionValue");
            return dataValue;
        }

        /// <summary>
        /// Method Gets called to set value for the Bit parameters in the packet like 
        /// Output 1 Function, Output 1 Inverted, Output 1 On LCD etc. Bit Parameters will 
        /// be OR'ed and will be filled in a single byte.
        /// </summary>
        /// <param name="mainByte">Main Byte that contains OR'ed byte.</param>
        /// <param name="element">Element whose data value should be extracted.</param>
        /// <param name="bitOffset">Bit offset of the parameter.</param>
        /// <param name="bitLength">Bit length of the parameter.</param>
        /// <returns>OR'ed byte value of all bit parameters.</returns>
        public static byte[] FillBitValue(byte[] mainByte, ISectionElement element, int bitOffset, int bitLength)
        {
            AuditHandler.Trace("Enter: SettingsUtility.FillBitValue");

            byte[] bitSelectorArray = new byte[] { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };
            byte orValue;
            
            if (element == null) return mainByte;
            if (element.Value == null) return mainByte;

            // Bit values must parse as a byte; a blank or non-numeric value throws.
            orValue = byte.Parse(element.Value.ToString());

            // Offsets count from the most significant bit: offset 10 means byte 1, bit position 2
            // (mask 0x20).
            int byteOffset = bitOffset / 8;
            int startIndex = bitOffset % 8;
            int endIndex = startIndex + bitLength;
            int difference = 8 - endIndex;

            // Example: a 2-bit value 3 at start 2 shifts by 4 to 0x30 and is masked by 0x30.
            byte thebyte = (byte)(orValue << difference);            
            byte[] mainByteTemp = new byte[1];
            mainByteTemp[0] = mainByte[byteOffset];

            // Single bits use the selector table; wider fields are masked to their full width.
            if (bitLength == 1)
                mainByte[byteOffset] = (byte)(thebyte & bitSelectorArray[startIndex]);
            else
                mainByte[byteOffset] = (byte)(thebyte & (((1 << bitLength) - 1) << difference));

            // ORs the new bits onto the earlier contents, so bits can be set here but never
            // cleared.
            mainByte[byteOffset] = Convert.ToByte(mainByteTemp[0] | (mainByte[byteOffset]));
            
            AuditHandler.Trace("Exit: SettingsUtility.FillBitValue");
            return mainByte;
        }
        
        /// <summary>
        /// Method Gets called to fill the Non-Boolean data value in the packet.
        /// </summary>
        /// <param name="element">Element whose value should be extracted.</param>
        /// <param name="bitSize">Bit Size of the parameter.</param>
        /// <returns></returns>
        public static byte[] FillElementValue(ISectionElement element, int bitSize)
        {
            AuditHandler.Trace("Enter: SettingsUtility.FillElementValue");

            byte[] dataValue = null;
            int noOfBytes = 0;

            string data = element.Value;
            // Unlike the single-argument overload, this falls back to the default value when none
            // is set.
            if (data == null)
                data = element.DefaultValue;

            // Only 32-, 24- and 8-bit sizes produce output; any other size returns null.
            if (IsInteger(element) && bitSize == 32)
            {
                noOfBytes = 4;
                dataValue = new byte[noOfBytes];
                byte[] timeValueByteArray = System.BitConverter.GetBytes(int.Parse(data));
                Buffer.BlockCopy(timeValueByteArray, 0, dataValue, 0, timeValueByteArray.Length);
            }

            if (Is3ByteInteger(element) && bitSize == 24)
            {
                noOfBytes = 3;
                dataValue = new byte[noOfBytes];
                byte[] TimeValueByteArray = Utilities.IntoByte(int.Parse(data), noOfBytes);
                Buffer.BlockCopy(TimeValueByteArray, 0, dataValue, 0, TimeValueByteArray.Length);
            }

            if (IsByte(element) & bitSize == 8)
            {
                noOfBytes = 1;
                dataValue = new byte[noOfBytes];
                byte[] TimeValueByteArray = Utilities.IntoByte(int.Parse(data), 1);
                Buffer.BlockCopy(TimeValueByteArray, 0, dataValue, 0, TimeValueByteArray.Length);
            }

            AuditHandler.Trace("Exit: SettingsUtility.FillElementValue");

            return dataValue;
        }
        
        /// <summary>
        /// Method Gets called to fill the value for both Boolean and Non-Boolean parameters.
        /// Boolean parameters will be seperated into individual bits and will be filled.
        /// </summary>
        /// <param name="element">Element whose value should be extracted.</param>
        /// <returns></returns>
        public static byte[] FillElementValue(ISectionElement element)
        {
            AuditHandler.Trace("Enter: SettingsUtility.FillElementValue");

            byte[] dataValue = null;
            int noOfBytes = 0;

            // Under fr-FR a dot is turned into the culture's separator so the culture-based parse
            // below reads it as a decimal point. This changes the element's stored value.
            if (element.Value.Contains(".") && Utilities.culture.Name == "fr-FR")
            {
                element.Value = element.Value.Replace(".", Utilities.culture.NumberFormat.NumberDecimalSeparator);
            }

            if (IsString(element))
            {
                noOfBytes = StringLengthInBytes;
                // Longer strings overflow the 30-byte buffer and throw in BlockCopy.
                dataValue = new byte[noOfBytes];

                string data = string.Empty;
                byte[] dataInBytes = Utilities.StrToByteArray(element.Value);
                Buffer.BlockCopy(dataInBytes, 0, dataValue, 0, dataInBytes.Length);
            }

            if(Is1ByteFloat(element))
            { 
                noOfBytes = 1;
                float dataFloatInBytes = 0.0f;
                // On parse failure the value stays 0.
                if (float.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dataFloatInBytes))
                    dataFloatInBytes = float.Parse(element.Value, Utilities.culture);
                dataValue = new byte[noOfBytes];
                byte[] dataInBytes = null;

                // These named temperatures round to one byte, and the rest use FloatTo1Byte.
                if (element.Name == "FrozenShutdownOffset" || element.Name == "PerishRestartTemp" || element.Name == "PerishOverrideTemp"
                    || element.Name == "FrozenRestartTemp" || element.Name == "FrozenOverrideTemp")
                    dataInBytes = Utilities.FloatTo1ByteWithRound( dataFloatInBytes, noOfBytes);
                else
                    dataInBytes = Utilities.FloatTo1Byte( dataFloatInBytes, noOfBytes);

                Buffer.BlockCopy(dataInBytes, 0, dataValue, 0, dataInBytes.Length);
                
            }
            if (IsFloat(element) || IsFloatSpecial(element))
            {
                float dataFloatInBytes = 0.0f;
                noOfBytes = 4;
                dataValue = new byte[noOfBytes];

                // A "not applicable" restart offset is stored back on the element as "0" before
                // being written.
                if (element.Name == "CompressorRestartOffset" && element.Value == ControlResource.NotApplicable)
                    element.Value = "0";

                if (float.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dataFloatInBytes))
                    dataFloatInBytes = float.Parse(element.Value, Utilities.culture);
                // Four bytes in the machine's byte order, which is little-endian on Windows.
                byte[] timeValueByteArray = System.BitConverter.GetBytes(dataFloatInBytes);
                Buffer.BlockCopy(timeValueByteArray, 0, dataValue, 0, timeValueByteArray.Length);
            }

            if (IsInteger(element))
            {
                noOfBytes = 4;
                dataValue = new byte[noOfBytes];
                byte[] TimeValueByteArray = System.BitConverter.GetBytes(int.Parse(element.Value));
                Buffer.BlockCopy(TimeValueByteArray, 0, dataValue, 0, TimeValueByteArray.Length);
            }

            if (Is4ByteInteger(element))
            {
                int dataInBytes = 0;
                noOfBytes = 4;
                dataValue = new byte[noOfBytes];
                   
                string data = element.Value;
                if (data.Contains(":"))
                {
                    char[] delimiterChars = { ':' };
                    string[] timePart = data.Split(delimiterChars);
                    // A missing hour or minute part is padded with "00", so ":30" becomes "00:30"
                    // before it is turned into seconds.
                    if (timePart.Length >= 2)
                    {
                        if (string.IsNullOrEmpty(timePart[0]))
                            data = "00" + data;
                        if (string.IsNullOrEmpty(timePart[1]))
                            data = data + "00";
                    }
                    dataInBytes = (int)Utilities.ConvertTimeToSeconds(data);
                }
                else if (int.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dataInBytes))
                    dataInBytes = int.Parse(data, Utilities.culture);

                byte[] dataInByteArray = System.BitConverter.GetBytes(dataInBytes);
                Buffer.BlockCopy(dataInByteArray, 0, dataValue, 0, dataInByteArray.Length);
            }

            if (Is3ByteInteger(element))
            {
                // A 24-bit value still takes four bytes here, unlike the three-byte sized
                // overload.
                noOfBytes = 4;
                dataValue = new byte[noOfBytes];
                byte[] TimeValueByteArray = Utilities.IntoByte(int.Parse(element.Value), noOfBytes); 
                Buffer.BlockCopy(TimeValueByteArray, 0, dataValue, 0, TimeValueByteArray.Length);
            }

            if (IsByte(element))
            {
                noOfBytes = 1;
                dataValue = new byte[noOfBytes];
                // The fraction is cut off, not rounded, and the truncated text is stored back on
                // the element.
                string separator = Utilities.culture.NumberFormat.NumberDecimalSeparator;
                if (element.Value.Contains(".") || element.Value.Contains(separator)) element.Value = element.Value.Split(new[] { ".", separator }, StringSplitOptions.None)[0];
                byte[] TimeValueByteArray = Utilities.IntoByte(int.Parse(element.Value), noOfBytes);
                Buffer.BlockCopy(TimeValueByteArray, 0, dataValue, 0, TimeValueByteArray.Length);
            }
            

            AuditHandler.Trace("Exit: SettingsUtility.FillElementValue");

            return dataValue;
        }

        /// <summary>
        /// Method Gets called to check whether the file element is of integer type
        /// </summary>
        /// <param name="element">Element to check the integer type</param>
        /// <returns></returns>
        public static bool IsInteger(ISectionElement element)
        {
            if (element.BitLength == 32)
            {
                if (element.Type == "System.Int32" || element.Type == "Pressure")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element is of integer type with 2 bit length
        /// </summary>
        /// <param name="element">Element to check the integer type</param>
        /// <returns></returns>
        public static bool Is2BitInteger(ISectionElement element)
        {
            if (element.BitLength == 2)
            {
                if (element.Type == "System.Int32" || element.Type == "Pressure")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element type is of float type
        /// </summary>
        /// <param name="element">Element to check the float type</param>
        /// <returns></returns>
        public static bool IsFloat(ISectionElement element)
        {
            if (element.BitLength == 32)
            {
                if (element.Type == "Float" || element.Type == "Float_Delta_Temp" || element.Type == "Float_Temp")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element type is of integer type with 1 byte pressure
        /// </summary>
        /// <param name="element">Element to check the Pressure</param>
        /// <returns></returns>
        public static bool Is1BytePressure(ISectionElement element)
        {
            if (element.BitLength == 8 && element.Type == "Pressure")
                return true;

            return false;
        }
        /// <summary>
        /// Method Gets called to check whether the file element type is of special float type
        /// </summary>
        /// <param name="element">Element to check the special float type</param>
        /// <returns></returns>
        public static bool IsFloatSpecial(ISectionElement element)
        {
            if (element.BitLength == 32)
            {
                if (element.Type == "Float_Delta_Temp_Special" || element.Type == "Float_Temp_Special" || element.Type == "Float_Temp_Setpoint_Special")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element type is of float type with 1 byte
        /// </summary>
        /// <param name="element">Element to check the float type</param>
        /// <returns></returns>
        public static bool Is1ByteFloat(ISectionElement element)
        {
            if (element.BitLength == 8 && element.Type == "Float_Delta_Temp")
                return true;
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element type is of string type
        /// </summary>
        /// <param name="element">Element to check the string type</param>
        /// <returns></returns>
        public static bool IsString(ISectionElement element)
        {
            if (element.Type == "System.String")
                return true;
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element type is of 3 byte integer type
        /// </summary>
        /// <param name="element">Element to check the 3 byte integer type</param>
        /// <returns></returns>
        public static bool Is3ByteInteger(ISectionElement element)
        {
            if (element.BitLength == 24)
            {
                if (element.Type == "System.Int32" || element.Type == "Pressure" || element.Type == "Hours")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element type is of 4 byte integer type
        /// </summary>
        /// <param name="element">Element to check the 4 byte integer type</param>
        /// <returns></returns>
        public static bool Is4ByteInteger(ISectionElement element)
        {
            if (element.BitLength == 32 && element.Type == "Hours")
                return true;
            return false;
        }

        /// <summary>
        /// Method Gets called to check whether the file element type is of byte type
        /// </summary>
        /// <param name="element">Element to check the byte type</param>
        /// <returns></returns>
        public static bool IsByte(ISectionElement element)
        {
            // Any 8-bit type other than Float_Delta_Temp counts, so 8-bit strings or pressures
            // also take this branch.
            if (element.BitLength == 8 && element.Type != "Float_Delta_Temp")
                return true;
            return false;
        }

        /// <summary>
        /// Method Gets called to get the collection of elements data
        /// </summary>
        /// <param name="intellisetSections">SectionElement from CommonHelper.Parameters</param>
        /// <param name="ssID">SSId as string</param>
        public static ISectionElement GetElementBySSID(Hashtable intellisetSections, string ssID)
        {
            AuditHandler.Trace("Enter: SettingsUtility.GetElementBySSID");
            
            ISectionElement element = null;
            
            IDictionaryEnumerator intellisetSectionsiterator = intellisetSections.GetEnumerator();
            while (intellisetSectionsiterator.MoveNext())
            {
                ISectionElement[] elementArray = (((ISection)intellisetSectionsiterator.Value).GetSectionElements());
                foreach (ISectionElement obj in elementArray)
                {
                    element = (ISectionElement)obj;
                    if (ssID.Equals(element.Abbrevation))
                    {
                        return element;
                    }
                }
            }
            AuditHandler.Trace("Exit: SettingsUtility.GetElementBySSID");
            
            // When nothing matches, null is returned.
            return null;
        }

        /// <summary>
        /// Method Gets called to get the collection of elements data
        /// </summary>
        /// <param name="intellisetSections">SectionElement from CommonHelper.Parameters</param>
        /// <param name="ssID">SSId as string</param>
        public static ISectionElement[] GetElementsBySSIDS(Hashtable intellisetSections, string ssID)
        {
            AuditHandler.Trace("Enter: SettingsUtility.GetElementsBySSIDS");

            ISectionElement element = null;
            ArrayList al = new ArrayList();

            IDictionaryEnumerator intellisetSectionsiterator = intellisetSections.GetEnumerator();
            while (intellisetSectionsiterator.MoveNext())
            {
                ISectionElement[] elementArray = (((ISection)intellisetSectionsiterator.Value).GetSectionElements());
                if (elementArray != null && elementArray.Length > 0)
                {
                    for (int i = 0; i < elementArray.Length; i++)
                    {
                        element = (ISectionElement)elementArray[i];
                        if (ssID.Equals(element.Abbrevation))
                        {
                          al.Add(element);
                        }
                    }
                }
            }

            int j = 0;
            ISectionElement[] value = new ISectionElement[al.Count];
            foreach (var elem in al)
            {
                value[j] = (ISectionElement)elem;
                j++;
            }            

            AuditHandler.Trace("Exit: SettingsUtility.GetElementsBySSIDS");

            return value;
        }


        /// <summary>
        /// Gets the element by name.
        /// </summary>
        /// <param name="elementCollection">The element collection.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static ISectionElement GetElementByName(ISectionElement[] elementCollection, string name)
        {
            AuditHandler.Trace("Enter: SettingsUtility.GetElementByName");

            ISectionElement element = null;

            // No break, so when names repeat the last match wins.
            for (int i = 0; i < elementCollection.Length; i++)
            {
                if (String.Equals(elementCollection[i].Name, name))
                {
                    element = elementCollection[i];
                }
            }

            AuditHandler.Trace("Exit: SettingsUtility.GetElementByName");

            return element;
        }
    }
}
