/*
 * Builds byte messages that read or write a section's functional parameters, and decodes the
 * device's replies back into the section's elements. CreateRequest resolves each element's
 * parameter id to an enumeration id and marks that id in a bitmap kept by Utilities. It then emits
 * a command byte, the bit count, the bitmap bytes highest first and, for writes, the encoded
 * values. ProcessResponse picks a parser from the reply's first byte, reads the same header back,
 * and decodes values through a shared read cursor into elements looked up by enumeration id. The
 * parameterType set by the latest CreateRequest on this instance also steers how a reply is
 * parsed, so both calls share state through the fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Renritia.Common;
using static Renritia.Common.Members;
using Renritia.Common.Resources;


namespace PriveDor
{  
    /// <summary>
    /// Instance fields carry state from one call to the next: the request sets parameterType and
    /// the write data, and each parse rebuilds the element lookup and moves CurrentIndex.
    /// </summary>
    class FunctionalParametersCommand : ICommand
    {
        /// <summary>
        /// Maps enumeration id to section element; PopulateISectionDictionary rebuilds it at the
        /// start of each read parse, and SetSectionElement writes decoded values through it.
        /// </summary>
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
        /// <summary>
        /// Maps enumeration id to the encoded value bytes for a write request; only ids whose
        /// element produced data get an entry, and PopulateCommandData reads the entries in
        /// ascending id order.
        /// </summary>
        Dictionary<int, ArrayList> USBDataDict = new Dictionary<int, ArrayList>();
        /// <summary>
        /// Bitmap bytes copied from Utilities; PopulateCommandData reads byte k as ids 8k to 8k+7,
        /// lowest bit first, while the message loops send the bytes last to first.
        /// </summary>
        ArrayList bitMappedList;
        /// <summary>
        /// Count of meaningful bitmap bits; sent right after the command byte and read back from
        /// byte 2 of a reply.
        /// </summary>
        byte validBitMapBits;
        byte commandID;
        byte status;
        /// <summary>
        /// Read cursor into the reply, shared by the Parse methods and GetCommandValue; each
        /// byte-wise decode advances it by the bytes it consumed.
        /// </summary>
        int CurrentIndex;
        /// <summary>
        /// Encoded write data appended after the bitmap; PopulateCommandData clears and refills it.
        /// </summary>
        ArrayList lstCommandData = new ArrayList();
        /// <summary>
        /// Outgoing codes are chosen from parameterType, and ProcessResponse matches the reply's
        /// first byte against codes 0x00 to 0x02.
        /// </summary>
        const byte READ_UNIT_DATA_COMMAND = 0x00;
        const byte WRITE_UNIT_DATA_COMMAND = 0x01;
        const byte READ_UNIT_DATA_LOCKOUT_COMMAND = 0x02;
        const byte WRITE_UNIT_DATA_LOCKOUT_COMMAND = 0x03;
        /// <summary>
        /// Taken from the first element whose id resolves: 0 selects the plain unit-data codes, 1
        /// the lockout codes, and any other value leaves the message without a command byte. It is
        /// not reset, so a section with no resolvable element keeps the previous value (0 on a new
        /// instance).
        /// </summary>
        byte parameterType;

        public byte CommandID
        {
            get { return commandID; }
            set { commandID = value; }
        }

        public byte ValidBitMapBits
        {
            get { return validBitMapBits; }
            set { validBitMapBits = value; }
        }

        public ArrayList BitMappedList
        {
            get { return bitMappedList; }
            set { bitMappedList = value; } 
        }
        public byte Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Layout: command byte, bit count, then bitmap bytes last to first. Example: bitmap {0x05,
        /// 0x01} with parameterType 0 gives 0x00, count, 0x01, 0x05. Always returns 0.
        /// </summary>
        private int CreateReadDataRequest(ISection section, out ArrayList MessageList)
        {
            ISectionElement[] elementList = section.GetSectionElements();
            Boolean isParameterTypeStored = false;

            // Starts a fresh bitmap in Utilities; the Set calls in the loop and the Get calls
            // after it work on that shared state, so this order must hold.
            Utilities.CreateBitMappedList();
            foreach (SectionElement element in elementList)
            {
                if (String.IsNullOrEmpty(element.UniqueParameterID) == false)
                {
                    UniqueParameterID ParamType = Utilities.GetParameterType(element.UniqueParameterID);
                    if (ParamType != null)
                    {
                        // Only the first resolved element decides the command; later elements of
                        // another type are still marked and sent under that command.
                        if (isParameterTypeStored == false)
                        {
                            this.parameterType = byte.Parse(ParamType.ParameterType);
                            isParameterTypeStored = true;
                        }
                        Utilities.SetBitMappedList(ParamType.EnumerationId);
                    }
                }          
            }
            this.BitMappedList = Utilities.GetBitMappedList();
            this.ValidBitMapBits = Utilities.GetValidBitMapBits();
            MessageList = new ArrayList();

            // parameterType 1 sends the lockout read code 0x02, whose reply ProcessResponse routes
            // to ParseReadLockouts.
            if (this.parameterType == READ_UNIT_DATA_COMMAND)
            {
                MessageList.Add(READ_UNIT_DATA_COMMAND);
            }
            else if(this.parameterType == WRITE_UNIT_DATA_COMMAND)
            {
                MessageList.Add(READ_UNIT_DATA_LOCKOUT_COMMAND);
            }

            MessageList.Add(this.validBitMapBits);
            // Highest bitmap byte goes first; byte.Parse of ToString accepts any numeric entry
            // type.
            for (int i = BitMappedList.Count -1; i>=0; i--)
            {
                MessageList.Add(byte.Parse(BitMappedList[i].ToString()));
            }
            return 0;
        }
        /// <summary>
        /// Elements are encoded before marking, so an id appears in the bitmap only when it has
        /// bytes to send.
        /// </summary>
        private int CreateWriteDataRequest(ISection section, out ArrayList MessageList)
        {
            Boolean isParameterTypeStored = false;
            ISectionElement[] elementList = section.GetSectionElements();

            Utilities.CreateBitMappedList();
            // Drops entries from the previous request, since Add below throws on an id already
            // present.
            this.USBDataDict.Clear();
            foreach (SectionElement element in elementList)
            {
                if (String.IsNullOrEmpty(element.UniqueParameterID) == false)
                {
                    UniqueParameterID ParamType = Utilities.GetParameterType(element.UniqueParameterID);
                    if (ParamType != null)
                    {
                        if (isParameterTypeStored == false)
                        {
                            this.parameterType = byte.Parse(ParamType.ParameterType);
                            isParameterTypeStored = true;
                        }
                        ArrayList elementData = GetElementData(element);
                        // An element that gives no data is left out, bit and bytes. Dictionary.Add
                        // throws if the same enumeration id is already stored in USBDataDict.
                        if (elementData != null)
                        {
                            Utilities.SetBitMappedList(ParamType.EnumerationId);
                            this.USBDataDict.Add(ParamType.EnumerationId, elementData);
                        }
                    }
                }
            }
            this.BitMappedList = Utilities.GetBitMappedList();
            this.ValidBitMapBits = Utilities.GetValidBitMapBits();
            MessageList = new ArrayList();
            
            // parameterType 0: header as in the read request under code 0x01, then each marked
            // element's bytes in ascending id order.
            if (this.parameterType == READ_UNIT_DATA_COMMAND)
            {
                MessageList.Add(WRITE_UNIT_DATA_COMMAND);
                MessageList.Add(this.validBitMapBits);
                for (int i = BitMappedList.Count - 1; i >= 0; i--)
                {
                    MessageList.Add(byte.Parse(BitMappedList[i].ToString()));
                }
                PopulateCommandData();
                for (int i = 0; i < lstCommandData.Count; i++)
                {
                    MessageList.Add((byte) lstCommandData[i]);
                }
            }
            else if(this.parameterType == WRITE_UNIT_DATA_COMMAND)
            {
                // parameterType 1: header under code 0x03, then one bit per id instead of the
                // value bytes.
                MessageList.Add(WRITE_UNIT_DATA_LOCKOUT_COMMAND);
                MessageList.Add(this.validBitMapBits);
                for (int i = BitMappedList.Count - 1; i >= 0; i--)
                {
                    MessageList.Add(byte.Parse(BitMappedList[i].ToString()));
                }
                // Every id from 0 to totalBytes*8-1 adds to the list: stored bytes if present,
                // otherwise a single 0x00.
                int totalBytes = Utilities.GetTotalBitMapBytes(this.validBitMapBits);
                BitArray bitArray = new BitArray((totalBytes * 8));
                ArrayList dataForCommandData = new ArrayList();
                dataForCommandData.Clear();
                for (int i = 0; i < (totalBytes * 8); i++)
                {
                    if (this.USBDataDict.ContainsKey(i))
                    {
                        if (this.USBDataDict[i] != null)
                        {
                            ArrayList messageList = this.USBDataDict[i];
                            for (int j = 0; j < messageList.Count; j++)
                            {
                                dataForCommandData.Add((byte) messageList[j]);
                            }
                        }
                    }
                    else
                    {
                        dataForCommandData.Add((byte)0x00);
                    }
                    // Bit i is read from position i of the collected list, which is id i's byte
                    // when each present element gave exactly one byte; any non-zero byte sets the
                    // bit.
                    if ((byte)dataForCommandData[i] == 0)
                    {
                        bitArray.Set(i, false);
                    }
                    else
                    {
                        bitArray.Set(i, true);
                    }
                }
                // Packs lowest bit first: bitArray[i*8+j] becomes bit j of byte i. Example: ids 0
                // and 2 non-zero and id 1 zero give 0x05.
                for (int i = 0; i < totalBytes; i++)
                {
                    byte bits = 0x0;
                    for (int j = 0; j < 8; j++)
                    {
                        if (bitArray[(i * 8) + j])
                        {
                            bits |= (byte)(1 << j);
                        }
                        else
                        {
                            bits |= 0x00;
                        }
                    }

                    this.lstCommandData.Add(bits);
                }
                // Packed bytes go out highest byte first, like the bitmap.
                for (int i = lstCommandData.Count - 1; i >= 0; i--)
                {
                    MessageList.Add((byte)lstCommandData[i]);
                }
            }
            return 0;
        } 
        /// <summary>
        /// Reply layout: byte 0 command, byte 1 status, byte 2 bit count, then two bitmaps of
        /// GetTotalBitMapBytes bytes each, then the values; the cursor ends at 3 plus twice that
        /// byte count.
        /// </summary>
        private int ParseReadResponse(byte[] response, ref ISection section)
        {
            // Three increments bring the cursor to 3, the first bitmap byte.
            CurrentIndex = 0;
            this.Status = response[1];
            CurrentIndex++;
            this.ValidBitMapBits = response[2];
            CurrentIndex++;
            byte TotalBitMapBytes = Utilities.GetTotalBitMapBytes(this.ValidBitMapBits);
            CurrentIndex++;
            byte[] validBitMaps = new byte[TotalBitMapBytes];
            for (int index = 0; index < TotalBitMapBytes; index++)
            {
                // The wire carries the highest bitmap byte first; storing it reversed puts ids 0
                // to 7 at index 0 for BitArray. Example: wire 0x01, 0x80 gives {0x80, 0x01}, so
                // ids 7 and 8 are set.
                validBitMaps[TotalBitMapBytes - index-1] = response[CurrentIndex + index];
            }
            CurrentIndex += TotalBitMapBytes;
            // A bit set in this second map means a value for that id follows in the data.
            byte[] notSetValues = new byte[TotalBitMapBytes];
            for (int index = 0; index < TotalBitMapBytes; index++)
            {
                notSetValues[TotalBitMapBytes - index -1] = response[CurrentIndex + index];
            }
            CurrentIndex += TotalBitMapBytes;
            // Lockout-type parameters are not decoded from this reply; only the status is
            // returned.
            if(this.parameterType == WRITE_UNIT_DATA_COMMAND)
            {
                return this.status;
            }
            PopulateISectionDictionary(section);
            BitArray validBitMapValue= new BitArray(validBitMaps);
            BitArray notSetBitMapValue = new BitArray(notSetValues);
            // Ids are walked in ascending order, so values must appear in the data in ascending id
            // order, each decode moving the cursor on.
            for (int i = 0; i < this.ValidBitMapBits; i++)
            {
                if (validBitMapValue.Get(i))
                {
                    if (notSetBitMapValue.Get(i))
                    {
                        SetSectionElement(i, response);
                    }
                    else
                    {
                        // An id flagged in the first map but not the second gets a marker text,
                        // and the returned status becomes 0x70.
                        SetSectionElement(i, "Invalid Element Read");
                        this.status = 0x70;
                    }
                }
            }
            // Replaces the caller's section with a new one holding the dictionary's elements;
            // elements whose id did not resolve are not carried over.
            ArrayList mySectionElements = new ArrayList();
            IDictionaryEnumerator myEnumerator = (IDictionaryEnumerator)this.SectElementsdic.GetEnumerator();
            while (myEnumerator.MoveNext())
                mySectionElements.Add(myEnumerator.Value);
            section = new Section();
            section.SetSectionElements(mySectionElements);
            return this.status;
        }
        /// <summary>
        /// Same header as a read reply, but a non-zero status returns before anything else is read.
        /// </summary>
        private int ParseReadLockouts(byte[] response, ref ISection section)
        {
            CurrentIndex = 0;
            this.Status = response[1];
            CurrentIndex++;
            if (this.status != 0)
            {
                return this.status;
            }
            this.ValidBitMapBits = response[2];
            CurrentIndex++;
            byte TotalBitMapBytes = Utilities.GetTotalBitMapBytes(this.ValidBitMapBits);
            CurrentIndex++;
            byte[] validBitMaps = new byte[TotalBitMapBytes];
            for (int index = 0; index < TotalBitMapBytes; index++)
            {
                validBitMaps[TotalBitMapBytes - index-1] = response[CurrentIndex + index];
            }
            CurrentIndex += TotalBitMapBytes;
            byte[] notsetValues = new byte[TotalBitMapBytes];
            for (int index = 0; index < TotalBitMapBytes; index++)
            {
                notsetValues[TotalBitMapBytes - index - 1] = response[CurrentIndex + index];
            }
            CurrentIndex += TotalBitMapBytes;

            // Reverses the data tail in place from a copy, so tail A, B, C becomes C, B, A in the
            // caller's array. With the descending walk below, the last bytes on the wire go to the
            // highest ids, and a multi-byte value is read in reverse wire order.
            byte byteResponseLength = (byte)response.Length;
            byte[] tempResponse = new byte[byteResponseLength];
            tempResponse = (byte[])response.Clone();

            int tempResponseIndex = byteResponseLength - 1;
            for (int j = this.CurrentIndex; j < byteResponseLength; j++)
			{
                response[j] = tempResponse[tempResponseIndex];
                tempResponseIndex--;
			}

            PopulateISectionDictionary(section);            
            BitArray validBitMapValue = new BitArray(validBitMaps);
            BitArray setBitMapValue = new BitArray(notsetValues);
            // Ids flagged in the first map but not the second are left untouched here, with no
            // marker and no status change.
            for (int i = this.ValidBitMapBits-1; i >= 0; i--)
            {
                if (validBitMapValue.Get(i) == true)
                {
                    if (setBitMapValue.Get(i) == true)
                    {
                       SetSectionElement(i, response);
                    }
                }
            }
            ArrayList mySectionElements = new ArrayList();
            IDictionaryEnumerator myEnumerator = (IDictionaryEnumerator)this.SectElementsdic.GetEnumerator();
            while (myEnumerator.MoveNext())
                mySectionElements.Add(myEnumerator.Value);
            Section tempSection = new Section();
            tempSection.SetSectionElements(mySectionElements);
            return 0;
        }
        /// <summary>
        /// Success needs the second bitmap to match the first on every one of the first
        /// ValidBitMapBits bits; any difference returns 0x70, and a non-zero status is passed
        /// straight back.
        /// </summary>
        private int ParseWriteResponse(byte[] response, ref ISection section)
        {
            CurrentIndex = 0;
            this.Status = response[1];
            CurrentIndex++;
            if (this.Status != 0)
            {
                return this.Status;
            }
            this.ValidBitMapBits = response[2];
            CurrentIndex++;
            byte TotalBitMapBytes = Utilities.GetTotalBitMapBytes(this.ValidBitMapBits);
            CurrentIndex++;
            byte[] validBitMaps = new byte[TotalBitMapBytes];
            for (int index = 0; index < TotalBitMapBytes; index++)
            {
                validBitMaps[TotalBitMapBytes - index - 1] = response[CurrentIndex + index];
            }
            CurrentIndex += TotalBitMapBytes;
            byte[] notsetValues = new byte[TotalBitMapBytes];
            for (int index = 0; index < TotalBitMapBytes; index++)
            {
                notsetValues[TotalBitMapBytes - index - 1] = response[CurrentIndex + index];
            }
            CurrentIndex += TotalBitMapBytes;
            
            BitArray notSetBitArray = new BitArray(notsetValues);
            BitArray validBitArray = new BitArray(validBitMaps);

            if(notSetBitArray.Count == validBitArray.Count)
            {
                for (int i = 0; i < this.ValidBitMapBits; i++)
                {
                    if (notSetBitArray.Get(i) != validBitArray.Get(i))
                    {
                        return 0x70;
                    }
                }
            }
            else
            {
                return 0x70;
            }
            return 0;
        }
        /// <summary>
        /// Checks only for null, so an empty id still reaches GetParameterType, unlike in the
        /// request builders.
        /// </summary>
        private void PopulateISectionDictionary(ISection section)
        {
            this.SectElementsdic.Clear();

            ISectionElement[] sectionElements = section.GetSectionElements();
            foreach (SectionElement element in sectionElements)
            {
                if (element.UniqueParameterID != null)
                {
                    UniqueParameterID paramType = Utilities.GetParameterType(element.UniqueParameterID);
                    // Ids that GetParameterType does not resolve are skipped. A duplicate
                    // enumeration id makes Add throw.
                    if (paramType != null)
                        this.SectElementsdic.Add(paramType.EnumerationId, element);
                }
            }
        }
        /// <summary>
        /// Any exception while decoding is swallowed and the element keeps its value; the cursor
        /// stays wherever the failing step left it.
        /// </summary>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            string response = null;
            try
            {
                response = GetCommandValue(enumerationID, ipData);
            }
            catch { }
            
            // GetCommandValue returns non-null only for ids in the dictionary, so this indexer
            // cannot throw.
            if (response != null && this.SectElementsdic[enumerationID] != null)
            {
                SectionElement sectionElement = (SectionElement)this.SectElementsdic[enumerationID];
                // A decoded value above MaxValue is replaced by it; e.g. MaxValue "10" and decoded
                // "12" store "10".
                if (sectionElement.Name == "FrozenShutdownOffset")
                {
                    double maxValue = double.Parse(sectionElement.MaxValue, Renritia.Common.Utilities.culture);
                    if (double.Parse(response, Renritia.Common.Utilities.culture) > maxValue)
                    {
                        response = maxValue.ToString();
                    }
                }
                sectionElement.Value = response;
            }
        }
        /// <summary>
        /// Decodes by element.Type from BitLength/8 bytes at the cursor. It returns null without
        /// moving the cursor when the id has no element or no rule matches, so that id's bytes are
        /// then read as the next flagged id's value.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] data)
        {
            string response = null;
            byte[] value = null;
            if (this.SectElementsdic.ContainsKey(enumerationID) == true && this.SectElementsdic[enumerationID] != null)
            {
                ISectionElement element = this.SectElementsdic[enumerationID];
                int sizeInBytes = element.BitLength / 8;
                switch (element.Type)
                {
                    case "System.Byte":
                        value = new byte[sizeInBytes];
                        Array.Copy(data, CurrentIndex, value, 0, sizeInBytes);
                        CurrentIndex += value.Length;
                        // Only the first byte becomes the text, even when more were consumed.
                        response = value[0].ToString();
                        break;
                    case "System.Int32":
                        // A one-bit value reads bit id%8 of the byte at cursor plus id/8 and
                        // leaves the cursor in place; e.g. id 11 uses cursor+1, position 3.
                        if (sizeInBytes == 0 && element.BitLength == 1)
                        {
                            int row = enumerationID / 8;
                            int pos = enumerationID % 8;
                            byte bitValue = Utilities.GetBitFromByte(data[CurrentIndex + row], System.Convert.ToByte(pos), 1);
                            response = bitValue.ToString();
                        }
                        else
                        {
                            value = new byte[sizeInBytes];
                            Array.Copy(data, CurrentIndex, value, 0, sizeInBytes);
                            CurrentIndex += value.Length;
                            response = value[0].ToString();
                        }
                        break;
                    case "Float_Delta_Temp":
                        value = new byte[sizeInBytes];
                        Array.Copy(data, CurrentIndex, value, 0, sizeInBytes);
                        CurrentIndex += value.Length;
                        // The byte holds eighteenths: 45 decodes to 2.5.
                        response = ((float)value[0] / 18).ToString();
                        break;
                    case "Float_Range_Temp":
                        value = new byte[sizeInBytes];
                        Array.Copy(data, CurrentIndex, value, 0, sizeInBytes);
                        CurrentIndex += value.Length;
                        // Inverse of the write encoding v*3+120.5: byte 150 gives (150-120.5)/3 =
                        // 9.83, rounded to 10.
                        decimal temp = Math.Round((value[0] - (decimal)1205 / 10) / 3, 0);
                        response = temp.ToString();
                        break;
                    case "Float_Temp_Special":
                        value = new byte[sizeInBytes];
                        Array.Copy(data, CurrentIndex, value, 0, sizeInBytes);
                        CurrentIndex += value.Length;
                        // Needs 4 bytes; BitConverter uses the machine's byte order.
                        response = BitConverter.ToSingle(value, 0).ToString();
                        break;
                    case "Functional_Long":
                        value = new byte[sizeInBytes];
                        Array.Copy(data, CurrentIndex, value, 0, sizeInBytes);
                        CurrentIndex += value.Length;
                        // Reads 4 bytes as an unsigned 32-bit number in machine byte order.
                        response = BitConverter.ToUInt32(value, 0).ToString();
                        break;
                    default:
                         if (sizeInBytes == 1)
                        {
                            // If the size is just 1 byte - e.g 8 bits
                            value = new byte[sizeInBytes];
                            Array.Copy(data, CurrentIndex, value, 0, sizeInBytes);
                            CurrentIndex += value.Length;
                            response = value[0].ToString();
                        }
                        else
                        {
                            if (sizeInBytes == 0 && element.BitLength == 1)
                            {
                                // Actually from the UnitData, the outgoing data is a packed byte with each bit representing each element
                                int row = enumerationID / 8;
                                int pos = enumerationID % 8;
                                // Packed bits are counted from the end of the data: id 11 reads
                                // bit 3 of data[length-2]. The cursor does not move.
                                byte bitValue = Utilities.GetBitFromByte(data[data.Length - row - 1], System.Convert.ToByte(pos), 1);
                                response = bitValue.ToString();
                            }
                        }
                        break;
                }
            }
            return response;
        }
        /// <summary>
        /// Returns null when the value is null, for most types, and for types no case handles, so
        /// the element is left out of a write. byte.Parse throws on non-numbers and on values
        /// outside 0 to 255.
        /// </summary>
        private byte[] GetElementValue(ISectionElement element)
        {
            byte[] value = null;

            String type = element.Type;
            int sizeInBytes = element.BitLength / 8;
            switch (type)
            {
                //  no changes for these cases 
                case "System.String":
                    if (element.Value == null)
                        break;
                    value = Utilities.StrToByteArray(element.Value);
                    break;
                case "System.Byte":
                    if (element.Value == null)
                        break;
                    value = new byte[1];
                    value[0] = byte.Parse(element.Value);
                    break;
                case "Float_Delta_Temp":
                    if (element.Value == null)
                        break;
                    value = new byte[1];
                    // The not-applicable text encodes as 0.
                    decimal decValue = element.Value == ControlResource.NotApplicable ? 0m : decimal.Parse(element.Value);

                    // For these four names at 8 bits with ActualValue set, ActualValue is sent
                    // instead of Value, raised to MinValue when below it. The two restart names
                    // also rewrite Value and ActualValue to "0" when not applicable, changing the
                    // element itself.
                    if ((element.Name == "PerishRestartTemp"
                        || element.Name == "PerishOverrideTemp"
                        || element.Name == "FrozenRestartTemp"
                        || element.Name == "FrozenOverrideTemp") &&
                        element.BitLength == 8 &&
                        !String.IsNullOrEmpty(element.ActualValue))
                    {
                        if (element.Name == "PerishRestartTemp"
                            || element.Name == "FrozenRestartTemp")
                        {
                            if (element.Value == ControlResource.NotApplicable)
                            {
                                element.Value = "0";
                                element.ActualValue = "0";
                            }
                        }
                        float minValueForRestartTemperature = float.Parse(element.MinValue);
                        if (float.Parse(element.ActualValue) < minValueForRestartTemperature)
                        {
                            element.ActualValue = element.MinValue;
                        }
                        decValue = decimal.Parse(element.ActualValue);
                    }

                    // Scales to eighteenths and rounds halves to even, so 2.5 gives 45; the
                    // decimal-to-byte cast throws OverflowException outside 0 to 255, so negative
                    // results fail here.
                    decValue = decValue * 18;
                    decValue = Math.Round(decValue);
                    value[0] = (byte)decValue;
                    break;
                case "Int32_Off_Time_Special":
                    if (element.Value == null)
                        break;
                    value = new byte[1];
                    // "Off" is written back into the element as "0" before parsing.
                    if (element.Value == "Off")
                        element.Value = "0";
                    value[0] = byte.Parse(element.Value);
                    break;
                case "System.Int32":
                    if (element.Value == null)
                        break;
                    // Only one byte is produced, so values above 255 throw.
                    value = new byte[1]; 
                    value[0] = byte.Parse(element.Value);
                    break;
                case "Float_Range_Temp":
                    if (element.Value == null)
                        break;
                    value = new byte[1];
                    // Example: 10 gives 150.5, which the cast truncates to 150; results outside 0
                    // to 255 throw OverflowException.
                    value[0] = (byte)(decimal.Parse(element.Value) * 3 + 120.5m);
                    break;
                case "Float_Temp_Special":
                    if (element.Value == null)
                        break;
                    // Four bytes in the machine's byte order.
                    value = BitConverter.GetBytes(float.Parse(element.Value));
                    break;
                case "Functional_Long":
                    // No null exit here: an empty value falls back to DefaultValue, then "0".
                    string functionalLongValue = element.Value;
                    if (String.IsNullOrEmpty(functionalLongValue))
                    {
                        functionalLongValue = String.IsNullOrEmpty(element.DefaultValue)
                                                ? "0"
                                                : element.DefaultValue;
                    }
                    // For these two names, a clock text containing ':' is converted to seconds;
                    // only the original Value is checked, so a defaulted value is not converted.
                    if ((element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV")))
                    {
                        if (element.Value != null && element.Value.Contains(":"))
                        {
                            functionalLongValue = Renritia.Common.Utilities.ConvertTimeToSeconds(element.Value).ToString();
                        }
                    }
                    // Always 8 bytes, in the machine's byte order.
                    value = BitConverter.GetBytes(long.Parse(functionalLongValue));
                    break;
                default:
                    // Other types are encoded only when they are one byte or one bit wide, as a
                    // single byte; anything else gives null.
                    if (sizeInBytes == 1 || (sizeInBytes == 0 && element.BitLength == 1))
                    {
                        if (element.Value != null)
                        {
                            value = new byte[1];

                            value[0] = byte.Parse(element.Value);
                        }
                    }
                    break;
            }
            return value;
        }
        /// <summary>
        /// Boxes each encoded byte into the list the write dictionary stores; null means the
        /// element has nothing to send.
        /// </summary>
        private ArrayList GetElementData(ISectionElement element)
        {
            ArrayList messageList = new ArrayList();
            byte[] value = GetElementValue(element);

            // GetElementValue returns null for types it does not handle or for null values; the
            // element then has no data.
            if (value == null)
                return null;
            foreach (byte byteMsg in value)
            {
                messageList.Add(byteMsg);
            }
            return messageList;
        }
        /// <summary>
        /// The indexer throws KeyNotFoundException when the id is not in the dictionary.
        /// </summary>
        private void SetSectionElement(int enumerationID, string errorMessage)
        {
            if (this.SectElementsdic[enumerationID] != null)
            {
                SectionElement data = (SectionElement)this.SectElementsdic[enumerationID];
                data.Value = errorMessage;
            }
        }
        /// <summary>
        /// Concatenates the value bytes of every marked id in ascending id order. Each set bit
        /// needs an entry in USBDataDict or the indexer throws; CreateWriteDataRequest marks and
        /// adds together to keep them aligned. The bitmap entries are unboxed as byte here.
        /// </summary>
        private void PopulateCommandData()
        {
            lstCommandData.Clear();
            byte[] lstdata = new byte[BitMappedList.Count];
            for (int i = 0; i < BitMappedList.Count; i++)
            {
                lstdata[i] = (byte)BitMappedList[i];
            }
            // BitArray bit i is bit i%8 of byte i/8, so bit i lines up with enumeration id i.
            BitArray Bitvalue = new BitArray(lstdata);
            for (int i = 0; i < Bitvalue.Count; i++)
            {
                if (Bitvalue.Get(i) == true && USBDataDict[i] != null)
                {
                    // store data for this element into the command data array
                    ArrayList dataContainer = this.USBDataDict[i];
                    for (int j = 0; j < dataContainer.Count; j++)
                    {
                        this.lstCommandData.Add((byte)dataContainer[j]);
                    }
                }
            }
        }
        /// <summary>
        /// Commands other than the two handled return -1 with an empty list; CommandID stays 0xff
        /// until a reply sets it.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList MessageList)
        {
            int returnValue = -1;
            MessageList = new ArrayList();
            this.CommandID = 0xff;
            switch (Command)
            {
                case ZenithCommand.ReadUnitData:
                    returnValue = CreateReadDataRequest(section, out MessageList);
                    break;
                case ZenithCommand.SendUnitData:
                    returnValue = CreateWriteDataRequest(section, out MessageList);
                    break;
            }
            return returnValue;
        }
        /// <summary>
        /// Reply codes other than 0x00 to 0x02, including 0x03, return 0 without parsing; otherwise
        /// the parser's status or 0x70 is returned.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            this.CommandID = response[0];
            int errorcode = 0;
            switch (this.CommandID)
            {
                case READ_UNIT_DATA_COMMAND:
                    errorcode = ParseReadResponse(response, ref section);
                    break;
                case WRITE_UNIT_DATA_COMMAND:
                    errorcode = ParseWriteResponse(response, ref section);
                    break;
                case READ_UNIT_DATA_LOCKOUT_COMMAND:
                    errorcode = ParseReadLockouts(response, ref section);
                    break;
            }
            return errorcode;
        }

        public void SetElement()
        {
        }
        public void GetElement()
        {
        }
    }
}
