/*
 * Reads and writes sleep and wake-up parameters as byte, int and float values addressed through a
 * parameter bitmap. A request is the command byte, the bit count from ValidBitMapBits and the
 * BitMappedList bytes last first; a write appends each element's value bytes from USBDataDict in
 * ascending parameter ID. The bitmap is built through Utilities calls, so each request resets it,
 * marks one bit per element with a non-empty UniqueParameterID, and then reads it back, in that
 * order. A reply holds the status, the bit count and two bitmaps, implemented and valid. Read
 * replies write decoded values onto the section's elements through the shared CurrentIndex cursor,
 * while write replies only check that the two bitmaps agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using static Renritia.Common.Members;

namespace PriveDor
{
    internal class SleepWakeUpParmsCommand : ICommand
    {
        private const byte READ_UNIT_DATA_COMMAND = 0x00;
        private const byte WRITE_UNIT_DATA_COMMAND = 0x01;
        
        /// <summary>
        /// Flattened value bytes of the last write, rebuilt by PopulateCommandData.
        /// </summary>
        private ArrayList lstCommandData = new ArrayList();
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
        /// <summary>
        /// Value bytes per parameter enumeration ID for the write being built.
        /// </summary>
        Dictionary<int, ArrayList> USBDataDict = new Dictionary<int, ArrayList>();
        private ArrayList bitMappedList; 
        private byte validBitMapBits;
        private byte commandID;
        /// <summary>
        /// Status of the last reply; ParseReadResponse sets it to 112 when a requested parameter
        /// comes back invalid.
        /// </summary>
        private byte status;

        /// <summary>
        /// Read position in the reply, shared by both parsers and GetCommandValue.
        /// </summary>
        private int CurrentIndex;


        #region ICommand Members

        public byte CommandID
        {
            get
            {
                return commandID;
            }
            set
            {
                commandID = value;
            }
        }

        public byte ValidBitMapBits
        {
            get
            {
                return validBitMapBits;
            }
            set
            {
                validBitMapBits = value;
            }
        }
        public ArrayList BitMappedList
        {
            get { return bitMappedList; }
            set { bitMappedList = value; }
        }

        public byte Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// Elements with an empty UniqueParameterID are skipped; every element must be a
        /// SectionElement for the foreach cast. The message is READ_UNIT_DATA_COMMAND, the bit
        /// count, then the bitmap bytes from last to first.
        /// </summary>
        private int CreateReadDataRequest(ISection section, out ArrayList MessageList)
        {
            ISectionElement[] ParametersList = section.GetSectionElements();

            Utilities.CreateBitMappedList();

            foreach (SectionElement sectionElement in ParametersList)
            {
                if (!String.IsNullOrEmpty(sectionElement.UniqueParameterID))
                {
                    UniqueParameterID uniqueParameterID = Utilities.GetParameterType(sectionElement.UniqueParameterID);
                    Utilities.SetBitMappedList(uniqueParameterID.EnumerationId);
                }
            }
           
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();

            MessageList = new ArrayList();
            MessageList.Add(READ_UNIT_DATA_COMMAND);
            MessageList.Add(validBitMapBits);

            for (int Index = BitMappedList.Count - 1; Index >= 0; Index--)
            {
                MessageList.Add(Byte.Parse(BitMappedList[Index].ToString()));
            }

            return ErrorCodes.ErrorCode.APPL_NO_ERROR;
        }

        /// <summary>
        /// Uses the same header as the read request, with WRITE_UNIT_DATA_COMMAND, followed by the
        /// data bytes. Example: ID 0 = "5" (System.Byte) and ID 1 = "2.5" (System.Float) append
        /// 0x05 and then the four bytes of 2.5. A repeated ID within one section makes
        /// Dictionary.Add throw.
        /// </summary>
        private int CreateWriteDataRequest(ISection section, out ArrayList MessageList)
        {
            ISectionElement[] ParametersList = section.GetSectionElements();
            USBDataDict.Clear();

            Utilities.CreateBitMappedList();

            foreach (SectionElement sectionElement in ParametersList)
            {
                if (!String.IsNullOrEmpty(sectionElement.UniqueParameterID))
                {
                    UniqueParameterID uniqueParameterID = Utilities.GetParameterType(sectionElement.UniqueParameterID);
                    Utilities.SetBitMappedList(uniqueParameterID.EnumerationId);

                    ArrayList SetPointDataList = GetElementData(sectionElement);
                    USBDataDict.Add(uniqueParameterID.EnumerationId, SetPointDataList);
                }
            }

            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();

            MessageList = new ArrayList();
            MessageList.Add(WRITE_UNIT_DATA_COMMAND);
            MessageList.Add(validBitMapBits);

            for (int Index = BitMappedList.Count - 1; Index >= 0; Index--)
            {
                MessageList.Add(Byte.Parse(BitMappedList[Index].ToString()));
            }

            PopulateCommandData();
            
            for (int Index = 0; Index < lstCommandData.Count; Index++)
            {
                MessageList.Add((byte)lstCommandData[Index]);
            }

            return ErrorCodes.ErrorCode.APPL_NO_ERROR;
        }


        /// <summary>
        /// Method to convert value to byte array
        /// </summary>
        /// <param name="element">SectionElement</param>
        /// <returns>Byte Array</returns>
        private byte[] GetElementValue(ISectionElement element)
        {
            byte[] abValues = null;
            byte[] temp = null;
            switch (element.Type)
            {
                case "System.Byte":
                    if (element.Value != null)
                    {
                        temp = BitConverter.GetBytes((short)byte.Parse(element.Value));
                        abValues = new byte[1];
                        abValues[0] = temp[0];
                    }
                    break;
                case "System.Int32":
                    if (element.Value != null)
                    {
                        temp = BitConverter.GetBytes((short)byte.Parse(element.Value));
                        abValues = new byte[1];
                        abValues[0] = temp[0];
                    }
                    break;
                case "System.Float":
                    if (element.Value != null)
                    {
                        abValues = BitConverter.GetBytes(Single.Parse(element.Value));
                    }
                    break;
            }
            return abValues;
        }

        private ArrayList GetElementData(ISectionElement element)
        {
            ArrayList arList = new ArrayList();
            byte[] Data = this.GetElementValue(element);
            foreach (byte b in Data)
            {
                arList.Add(b);
            }
            return arList;
        }

        /// <summary>
        /// Reply layout: response[1] is the status, response[2] the bit count, then the two bitmaps
        /// from response[3], then the values.
        /// </summary>
        private int ParseReadResponse(byte[] response, ref ISection section)
        {
            CurrentIndex = 0;
            Status = response[1];
            CurrentIndex++;

            if (Status != ErrorCodes.ErrorCode.APPL_NO_ERROR)
            {
                return Status;
            }

            ValidBitMapBits = response[2];
            CurrentIndex++;

            // The bitmap length is worked out here rather than through
            // Utilities.GetTotalBitMapBytes: 7 bits gives 1 byte, 8 gives 2 and 16 gives 3.
            // Because the result always exceeds the bit count by at least one bit, every bit index
            // below validBitMapBits stays inside the BitArray.
            byte ValidBytes = (byte)((ValidBitMapBits / 8) + 1);
            // Skips past the bit count, moving the cursor from 2 to 3, the first bitmap byte.
            CurrentIndex++;

            byte[] ImplementedBitMappedParameters = new byte[ValidBytes];
            for (int Index = 0; Index < ValidBytes; Index++)
            {
                // Stored last to first so that bit 0 of the final bitmap byte in the reply becomes
                // BitArray bit 0, which is parameter ID 0.
                ImplementedBitMappedParameters[ValidBytes - Index - 1] = Convert.ToByte(response[CurrentIndex + Index]);
            }

            CurrentIndex += ValidBytes;
            byte[] ValidBitMappedParameters = new byte[ValidBytes];
            for (int Index = 0; Index < ValidBytes; Index++)
            {
                ValidBitMappedParameters[ValidBytes - Index - 1] = Convert.ToByte(response[CurrentIndex + Index]);
            }

            CurrentIndex += ValidBytes;

            PopulateISectionDictionary(section);
            BitArray bitArrayImplementedParameters = new BitArray(ImplementedBitMappedParameters);
            BitArray bitArrayValidParameters = new BitArray(ValidBitMappedParameters);

            // Only the first validBitMapBits bits are checked. Values are read in ascending ID for
            // bits set in both bitmaps. A parameter that is implemented but not valid consumes no
            // reply bytes, gets the text "Invalid Element Read" and sets Status to 112, while
            // later parameters are still read.
            for (int Index = 0; Index < validBitMapBits; Index++)
            {
                if (bitArrayImplementedParameters.Get(Index))
                {
                    if (bitArrayValidParameters.Get(Index))
                    {
                        this.SetSectionElement(Index, response);
                    }
                    else
                    {
                        SetSectionElement(Index, "Invalid Element Read");
                        Status = 112;
                    }
                }
            }

            ArrayList sectionList = new ArrayList();
            IDictionaryEnumerator idictionaryEnumerator = (IDictionaryEnumerator)SectElementsdic.GetEnumerator();
            while (idictionaryEnumerator.MoveNext())
                sectionList.Add(idictionaryEnumerator.Value);


            // The caller's section is replaced by a new one holding the dictionary's elements.
            section = new Renritia.Common.Section();
            section.SetSectionElements(sectionList);

            return Status;
        }

        /// <summary>
        /// Any status other than APPL_NO_ERROR is returned unchanged; otherwise the result depends
        /// only on whether the two bitmaps match.
        /// </summary>
        private int ParseWriteResponse(byte[] response, ref ISection section)
        {
            CurrentIndex = 0;
            Status = response[1];
            CurrentIndex++;

            if (Status != ErrorCodes.ErrorCode.APPL_NO_ERROR)
            {
                return Status;          
            }

            ValidBitMapBits = response[2];
            CurrentIndex++;
            // Unlike the read path, the bitmap length here comes from
            // Utilities.GetTotalBitMapBytes.
            byte ValidBytes = Utilities.GetTotalBitMapBytes(ValidBitMapBits);

            CurrentIndex++;

            byte[] ImplementedBitMappedParameters = new byte[ValidBytes];
            for (int Index = 0; Index < ValidBytes; Index++)
            {
                ImplementedBitMappedParameters[ValidBytes - Index - 1] = Convert.ToByte(response[CurrentIndex + Index]);
            }

            CurrentIndex += ValidBytes;
            byte[] ValidBitMappedParameters = new byte[ValidBytes];
            for (int Index = 0; Index < ValidBytes; Index++)
            {
                ValidBitMappedParameters[ValidBytes - Index - 1] = Convert.ToByte(response[CurrentIndex + Index]);
            }

            CurrentIndex += ValidBytes;

            BitArray bitArrayImplementedParameters = new BitArray(ValidBitMappedParameters);
            BitArray bitArrayValidParameters = new BitArray(ImplementedBitMappedParameters);

            if (bitArrayImplementedParameters.Count == bitArrayValidParameters.Count)
            {
                // Compares the two bitmaps over the first validBitMapBits bits, and the first
                // mismatch returns 112. Because the test is a plain inequality, which array feeds
                // which BitArray does not affect the result.
                for (int Index = 0; Index < validBitMapBits; Index++)
                {
                    if (bitArrayImplementedParameters.Get(Index) != bitArrayValidParameters.Get(Index))
                    {
                        return 112;
                    }
                }
            }
            else
            {
                return 112;
            }

            return ErrorCodes.ErrorCode.APPL_NO_ERROR;
        }

        /// <summary>
        /// Elements with an empty UniqueParameterID are left out, and a repeated ID makes Add
        /// throw.
        /// </summary>
        private void PopulateISectionDictionary(ISection section)
        {
            SectElementsdic.Clear();
            foreach (SectionElement sectionElement in section.GetSectionElements())
            {
                if (!String.IsNullOrEmpty(sectionElement.UniqueParameterID))
                {
                    UniqueParameterID uniqueParameterID = Utilities.GetParameterType(sectionElement.UniqueParameterID);
                    SectElementsdic.Add(uniqueParameterID.EnumerationId, sectionElement);
                }
            }
        }

        /// <summary>
        /// Errors inside GetCommandValue, such as reading past the end of the reply, are swallowed
        /// and leave the element unchanged. An ID with no element in the section throws instead.
        /// </summary>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            string value = null;
            try
            {
                value = GetCommandValue(enumerationID, ipData);
            }
            catch
            {
            }

            if (SectElementsdic.ContainsKey(enumerationID))
            {
                if (value != null && SectElementsdic[enumerationID] != null)
                    ((SectionElement)SectElementsdic[enumerationID]).Value = value;
            }
            else
            {
                throw new Exception("The element is not present in section");
            }
        }

        /// <summary>
        /// Each handled type copies BitLength / 8 bytes from the cursor and advances it by that
        /// amount; unhandled types return null without moving it. System.Byte and System.Int32 both
        /// return only the first copied byte as decimal text, so a 32-bit element with bytes 2C 01
        /// 00 00 gives "44" and the cursor still moves by 4. System.Float converts four bytes using
        /// the current culture.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] data)
        {
            string value = null;
            byte[] rawdata = null;

            if (SectElementsdic.ContainsKey(enumerationID) && SectElementsdic[enumerationID] != null)
            {
                ISectionElement element = SectElementsdic[enumerationID];
                int arraySize = element.BitLength / 8;

                switch (element.Type)
                {
                    case "System.Byte":
                        rawdata = new byte[arraySize];
                        Array.Copy(data, CurrentIndex, rawdata, 0, arraySize);
                        CurrentIndex += rawdata.Length;
                        value = (rawdata[0]).ToString();
                        break;
                    case "System.Int32":
                        rawdata = new byte[arraySize];
                        Array.Copy(data, CurrentIndex, rawdata, 0, arraySize);
                        CurrentIndex += rawdata.Length;
                        value = (rawdata[0]).ToString();
                        break;
                    case "System.Float":
                        rawdata = new byte[arraySize];
                        Array.Copy(data, CurrentIndex, rawdata, 0, arraySize);
                        CurrentIndex += rawdata.Length;
                        value = (BitConverter.ToSingle(rawdata, 0)).ToString();
                        break;
                }
            }
            return value;
        }
        /// <summary>
        /// The ID must be present in SectElementsdic, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void SetSectionElement(int enumerationID, string errorMessage)
        {
            if (SectElementsdic[enumerationID] != null)
                ((SectionElement)SectElementsdic[enumerationID]).Value = errorMessage;
        }
        /// <summary>
        /// BitMappedList is read in stored order, so BitArray bit i is parameter ID i and data
        /// bytes are appended in ascending ID. A set bit with no entry in USBDataDict makes the
        /// indexer throw.
        /// </summary>
        private void PopulateCommandData()
        {
            lstCommandData.Clear();

            byte[] TempArray = new byte[BitMappedList.Count];
            for (int Index = 0; Index < BitMappedList.Count; Index++)
            {
                TempArray[Index] = (byte)BitMappedList[Index];
            }

            BitArray bitArray = new BitArray(TempArray);
            for (int EnumIndex = 0; EnumIndex < bitArray.Count; EnumIndex++)
            {
                if (bitArray.Get(EnumIndex))
                {
                    if (USBDataDict[EnumIndex] != null)
                    {
                        ArrayList lstData = USBDataDict[EnumIndex];
                        for (int Index = 0; Index < lstData.Count; Index++)
                        {
                            lstCommandData.Add((byte)lstData[Index]);
                        }
                    }
                }
            }
        }
        #endregion


        #region ICommand Members

        /// <summary>
        /// CommandID is reset to 0xFF here and overwritten only by ProcessResponse. A command other
        /// than read or write returns -1 with an empty list.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList MessageList)
        {
            int resp = -1;
            MessageList = new ArrayList();
            CommandID = 0xFF;
            switch(Command)
            {
                case ZenithCommand.ReadZenithCommand:
                    resp = CreateReadDataRequest(section, out MessageList);
                    break;
                case ZenithCommand.WriteZenithCommand:
                    resp = CreateWriteDataRequest(section, out MessageList);
                    break;
            }
            return resp;
        }

        /// <summary>
        /// An unrecognised command byte returns 0 without reading further.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            CommandID = response[0];
            int resp = 0;
            switch(CommandID)
            {
                case READ_UNIT_DATA_COMMAND:
                    resp = ParseReadResponse(response, ref section);
                    break;
                case WRITE_UNIT_DATA_COMMAND:
                    resp = ParseWriteResponse(response, ref section);
                    break;
            }
            return resp;
        }

        public void SetElement()
        {
        }

        public void GetElement()
        {
           
        }
        #endregion
    }
}
