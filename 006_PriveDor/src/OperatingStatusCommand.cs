/*
 * Builds read requests for an operating-status section and writes the device's reply back into
 * that section's elements. CreateRequest marks each element's parameter as one bit in a bitmap and
 * sends command 0x00, the bit count and the bitmap bytes. ProcessResponse checks the command byte
 * and hands the reply to ParseReadDataResponse. Parsing walks the reply with the currentIndex
 * cursor: two bitmaps first, then one value per element in rising enumeration-ID order. Values are
 * matched to elements through SectElementsdic, which is refilled from the section before any value
 * is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;
using static Renritia.Common.Members;

namespace PriveDor
{
    class OperatingStatusCommand : ICommand
    {
        #region Private fields

        /// <summary>
        /// Bitmap bytes from the last request, in the order Utilities returns them;
        /// CreateReadDataRequest sends them in reverse, while PopulateCommandData reads them in
        /// list order with bit 0 of the first byte as position 0.
        /// </summary>
        private ArrayList bitMappedList;

        /// <summary>
        /// Output of PopulateCommandData, cleared and refilled on each call.
        /// </summary>
        private ArrayList lstCommandData = new ArrayList();

        //Store the section elements as their associated enumeration types.
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();

        /// <summary>
        /// Byte lists keyed by bitmap bit position, read by PopulateCommandData.
        /// </summary>
        Dictionary<int, ArrayList> opStatusDataDict = new Dictionary<int, ArrayList>();

        /// <summary>
        /// Bit count from the last request; ParseReadDataResponse uses a local of the same name
        /// taken from the reply instead of this field.
        /// </summary>
        private byte validBitMapBits;

        private byte commandID, typeOfSenOrActuator;

        /// <summary>
        /// Read cursor into the reply array; ParseReadDataResponse resets it to 0 and
        /// GetCommandValue advances it, so element values must be read strictly in order.
        /// </summary>
        private int currentIndex;

        #endregion

        #region Public properties

        public byte TypeOfSenOrActuator
        {
            get
            {
                return typeOfSenOrActuator;
            }
            set
            {
                typeOfSenOrActuator = value;
            }
        }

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
            get
            {
                return bitMappedList;
            }
            set
            {
                bitMappedList = value;
            }
        }
        #endregion

        private const byte READ_OPERATING_STATUS_COMMAND = 0X00;

        #region Private methods

        /// <summary>
        /// Always returns 0. The message is command byte 0x00, the bit count, then the bitmap bytes
        /// from last to first: a list [0x05, 0x01] goes out as 00 n 01 05. Elements with an empty
        /// UniqueParameterID set no bit.
        /// </summary>
        private int CreateReadDataRequest(ISection section, out ArrayList message)
        {
            int iRetCode = 0;
            message = new ArrayList();

            ISectionElement[] SectionElements = section.GetSectionElements();
            // The bitmap is built across the Utilities calls from CreateBitMappedList to
            // GetBitMappedList, so this reset must come before any bit is marked.
            Utilities.CreateBitMappedList();
            // The foreach casts each ISectionElement to SectionElement and throws
            // InvalidCastException for any other implementation.
            foreach (SectionElement element in SectionElements)
            {
                if(!string.IsNullOrEmpty(element.UniqueParameterID))
                    Utilities.SetBitMappedList(Utilities.GetParameterType(element.UniqueParameterID).EnumerationId);
            }
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();
            message.Add(READ_OPERATING_STATUS_COMMAND);
            message.Add(ValidBitMapBits );
            // Sending the list reversed matches ParseReadDataResponse, which reverses the reply
            // bitmaps so that bit 0 sits in the last byte on the wire.
            for (int i=BitMappedList.Count-1; i >= 0; i--)
            {
                message.Add((byte)BitMappedList[i]);
            }
            return iRetCode;
        }

        /// <summary>
        /// The reply layout is [0] command, [1] status, [2] bit count n, then two bitmaps of
        /// GetTotalBitMapBytes(n) bytes each, then the values. A nonzero status is returned as is
        /// before anything else is read; otherwise the result is 0, and values are written onto the
        /// elements held in SectElementsdic.
        /// </summary>
        private int ParseReadDataResponse(byte[] response, ref ISection section)
        {
            currentIndex = 0;
            byte DataStatus = response[1];
            currentIndex++;
            if (DataStatus != 0)
                return Convert.ToInt32(DataStatus);
           
            byte validBitMapBits = response[2]; 
            currentIndex++;
            byte noOfBytes = Utilities.GetTotalBitMapBytes(validBitMapBits);

            // This steps past the bit-count byte, so together with the two increments above the
            // cursor now sits at 3, the first bitmap byte.
            currentIndex++;

            byte[] validBitMapBytes = new byte[noOfBytes];
            for (int i = 0; i < noOfBytes; i++)
            {
                // Bytes are stored reversed: with wire bytes A B the array is B A, so BitArray bit
                // 0 is the lowest bit of B and bit i stands for enumeration ID i.
                validBitMapBytes[noOfBytes - i - 1] = response[currentIndex + i];
            }

            currentIndex += noOfBytes;

            byte[] majorityNAK_BitMapBytes = new byte[noOfBytes];
            for (int i = 0; i < noOfBytes; i++)
            {
                majorityNAK_BitMapBytes[noOfBytes - i - 1] = response[currentIndex + i];
            }

            currentIndex += noOfBytes;

            //Populate the section dictionary with the elements (key = enumeration ID; value = elelment)
            PopulateISectionDictionary(section);

            BitArray validBitmapBits = new BitArray(validBitMapBytes),
                    majorityNAKBitmapBits = new BitArray(majorityNAK_BitMapBytes);

            //Iterate through the first X bits in the valid BitMapBits array. 
            //Here X is the parameter which we get "validBitMapBits " field in the response
            for (int i = 0; i < validBitMapBits; i++)
            {
                // Only IDs whose bit is set in the first map are touched. With the bit set in both
                // maps, the value is read at the cursor. With it set only in the first, the
                // element gets the text and no bytes are consumed. A set bit with no matching
                // element makes the byte[] overload throw, which ends the loop.
                if (validBitmapBits.Get(i))
                {
                    if (majorityNAKBitmapBits.Get(i))
                        SetSectionElement(i, response);
                    else 
                        SetSectionElement(i, "Invalid Element Read");
                }
            }

            //Get an ISectionElement array from the section dictionary
            ArrayList sectionElements = new ArrayList();
            IDictionaryEnumerator itSectEl = (IDictionaryEnumerator)SectElementsdic.GetEnumerator();
            while (itSectEl.MoveNext())
            {
                sectionElements.Add(itSectEl.Value);
            }

            ISection sec = new Section();
            sec.SetSectionElements(sectionElements);

            return 0;
        }

        /// <summary>
        /// For every set bit, in bit order, appends that position's byte list from
        /// opStatusDataDict; for example list [0x05] sets bits 0 and 2, giving the bytes of entry 0
        /// and then of entry 2.
        /// </summary>
        private void PopulateCommandData()
        {
            lstCommandData.Clear();

            byte[] bitmappedValues = new byte[BitMappedList.Count];
            for (int index = 0; index < BitMappedList.Count; index++)
            {
                bitmappedValues[index] = (byte)BitMappedList[index];
            }

            BitArray opStatusParams = new BitArray(bitmappedValues);

            for (int opCounter = 0; opCounter < opStatusParams.Count; opCounter++)
            {
                // For a set bit with no entry, the indexer throws KeyNotFoundException; the null
                // check only skips entries that hold null.
                if (opStatusParams.Get(opCounter) && null != opStatusDataDict[opCounter])
                {
                    ArrayList lstOpStatusData = opStatusDataDict[opCounter];
                    for (int opStatusIndex = 0; opStatusIndex < lstOpStatusData.Count; opStatusIndex++)
                    {
                        lstCommandData.Add((byte)lstOpStatusData[opStatusIndex]);
                    }
                }
            }
        }

        ///<summary>
        ///Method to populate the section dictionary with the section elements (Key = Enumeration ID; Value = Section Element)
        ///</summary>
        ///<param name="section">The ISection object which holds all the section elements</param>
        private void PopulateISectionDictionary(ISection section)
        {
            // Cleared first so that each parse maps only the given section. Add throws
            // ArgumentException if two elements resolve to the same enumeration ID.
            SectElementsdic.Clear();
            foreach (SectionElement element in section.GetSectionElements())
            {
                if (!string.IsNullOrEmpty(element.UniqueParameterID))
                {
                    UniqueParameterID uniqueParameter = Utilities.GetParameterType(element.UniqueParameterID);
                    SectElementsdic.Add(uniqueParameter.EnumerationId, element);
                }
            }
        }

        /// <summary>
        /// Sets the text only when the ID maps to a non-null element; unknown IDs are ignored.
        /// </summary>
        private void SetSectionElement(int enumerationID, string errorMessage)
        {
            if (SectElementsdic.ContainsKey(enumerationID) && null != SectElementsdic[enumerationID])
            {
                ((SectionElement)SectElementsdic[enumerationID]).Value = errorMessage;
            }
        }

        /// <summary>
        /// Any exception from GetCommandValue is swallowed and the element keeps its old value. If
        /// the ID has no element, the lookup fails inside that call and this method then throws.
        /// </summary>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            string strElementValue = null;
            try
            {
                strElementValue = GetCommandValue(enumerationID, ipData);
            }
            catch
            { }

            if (SectElementsdic.ContainsKey(enumerationID))
            {
                if (strElementValue != null && null != SectElementsdic[enumerationID])
                {
                    ((SectionElement)SectElementsdic[enumerationID]).Value = strElementValue;
                }
            }
            else
            {
                throw new Exception("The element is not present in section");
            }
        }

        /// <summary>
        /// Uses up BitLength / 8 bytes and shows them as one unsigned value, low byte first as in
        /// the other replies. For example, 16 bits uses 2 bytes, and 2C 01 shows as 300. A
        /// BitLength under 8 gives an empty array, so indexing [0] throws.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] data)
        {
            byte[] bElementValue = null;
            string strElementValue = null;

            if (null != SectElementsdic[enumerationID])
            {
                int bitLength = SectElementsdic[enumerationID].BitLength;
                int noOfBytes = bitLength / 8;
                bElementValue = new byte[noOfBytes];
                // Array.Copy throws ArgumentException when fewer than noOfBytes bytes remain past
                // the cursor, and the cursor moves only after a copy succeeds.
                Array.Copy(data, currentIndex, bElementValue, 0, bElementValue.Length);
                currentIndex += bElementValue.Length;
                ulong elementValue = bElementValue[0];
                for (int i = 1; i < bElementValue.Length; i++)
                    elementValue |= (ulong)bElementValue[i] << (8 * i);
                strElementValue = elementValue.ToString();
            }

            return strElementValue;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Only READ builds a message; any other command returns -1 and leaves retMessage null.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList retMessage)
        {
            int iRetCode = -1;
            retMessage = null;
            if (Command == ZenithCommand.READ)
            {
                iRetCode = CreateReadDataRequest(section, out retMessage);
            }
            return iRetCode;
        }

        /// <summary>
        /// An empty reply, or one whose first byte is not 0x00, returns 0 without touching the
        /// section.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section )
        {
            if (response.Length == 0)
                return 0;
            // This local shadows the CommandID property, which stays unchanged.
            byte CommandID = response[0];
            int retCode = 0;
            if (CommandID == READ_OPERATING_STATUS_COMMAND)
            {
                retCode = ParseReadDataResponse(response, ref section);
            }
            return retCode;
        }

        public void SetElement() { }
        public void GetElement() { }

        #endregion
    }
}
