/*
 * Builds read requests for an installed-options section and decodes the device reply into the
 * section's elements. CreateRequest turns each element's enumeration ID into a bitmap bit and
 * sends command 0x00 with the bit count and the bitmap bytes. ProcessResponse passes replies that
 * start with 0x00 to ParseReadDataResponse. That method reads two reversed bitmaps, maps
 * enumeration IDs to elements in SectElementsdic, and then takes values from the reply in rising
 * ID order through the currentIndex cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;
using static Renritia.Common.Members;

namespace PriveDor
{
    class OptionsInstalledCommand : ICommand
    {
        #region Private fields

        /// <summary>
        /// Bitmap bytes of the last request as Utilities returns them; they are sent in reverse
        /// order.
        /// </summary>
        private ArrayList bitMappedList;

        /// <summary>
        /// Bytes gathered by PopulateCommandData for each set bit of BitMappedList.
        /// </summary>
        private ArrayList lstCommandData = new ArrayList();

        //Store the section elements as their associated enumeration types.
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();

        Dictionary<int, ArrayList> opStatusDataDict = new Dictionary<int, ArrayList>();

        /// <summary>
        /// Bit count of the last request, sent as the second message byte.
        /// </summary>
        private byte validBitMapBits;

        private byte commandID, typeOfSenOrActuator;

        /// <summary>
        /// Position in the reply being parsed, shared between ParseReadDataResponse and
        /// GetCommandValue.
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

        private const byte READ_OPTIONS_COMMAND = 0X00;

        #region Private methods

        /// <summary>
        /// Returns 0 in every case. Bytes: 0x00, ValidBitMapBits, then BitMappedList from its last
        /// byte to its first; an element without a UniqueParameterID adds no bit.
        /// </summary>
        private int CreateReadDataRequest(ISection section, out ArrayList message)
        {
            int iRetCode = 0;
            message = new ArrayList();

            ISectionElement[] SectionElements = section.GetSectionElements();
            // This reset must precede the SetBitMappedList calls, because the bitmap is built up
            // across these Utilities calls and then fetched.
            Utilities.CreateBitMappedList();
            foreach (SectionElement element in SectionElements)
            {
                if (!string.IsNullOrEmpty(element.UniqueParameterID))
                    Utilities.SetBitMappedList(Utilities.GetParameterType(element.UniqueParameterID).EnumerationId);
            }
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();
            message.Add(READ_OPTIONS_COMMAND);
            message.Add(ValidBitMapBits);
            // The reversal pairs with the parser, which flips reply bitmaps back so that bit 0 is
            // in the final wire byte.
            for (int i = BitMappedList.Count - 1; i >= 0; i--)
            {
                message.Add((byte)BitMappedList[i]);
            }
            return iRetCode;
        }

        /// <summary>
        /// Returns the status byte when it is nonzero and reads nothing more. Otherwise it reads n
        /// from byte 2, two bitmaps of GetTotalBitMapBytes(n) bytes starting at byte 3, then
        /// element values, and returns 0.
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

            // Moves the cursor from 2 to 3, past the bit-count byte.
            currentIndex++;

            byte[] validBitMapBytes = new byte[noOfBytes];
            for (int i = 0; i < noOfBytes; i++)
            {
                // Filling the array from its end means wire bytes A B become B A, putting bit i of
                // the BitArray at enumeration ID i.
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
                // A bit set in both maps reads a value and advances the cursor. A bit set only in
                // the first map stores the text and consumes nothing. An ID with no element throws
                // from the byte[] overload.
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
        /// Walks BitMappedList as a BitArray and appends the opStatusDataDict bytes for each set
        /// position, lowest position first.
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
                // A set position with no key throws KeyNotFoundException here; null entries are
                // skipped.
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
            // The dictionary is rebuilt per parse. Duplicate enumeration IDs make Add throw
            // ArgumentException, and non-SectionElement items make the foreach cast throw.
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
        /// Unknown or null-mapped IDs leave nothing changed.
        /// </summary>
        private void SetSectionElement(int enumerationID, string errorMessage)
        {
            if (SectElementsdic.ContainsKey(enumerationID) && null != SectElementsdic[enumerationID])
            {
                ((SectionElement)SectElementsdic[enumerationID]).Value = errorMessage;
            }
        }

        /// <summary>
        /// Failures inside GetCommandValue are swallowed, leaving the old value. A missing ID
        /// throws after that call returns.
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
        /// Consumes bitLength / 8 bytes at the cursor but turns only the first into text: 16 bits
        /// with bytes 2C 01 moves the cursor by 2 and yields "44". A bitLength below 8 makes an
        /// empty array, so [0] throws and the caller keeps the old value.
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
                // If too few reply bytes remain, this throws before the cursor is advanced.
                Array.Copy(data, currentIndex, bElementValue, 0, bElementValue.Length);
                currentIndex += bElementValue.Length;
                strElementValue = bElementValue[0].ToString();
            }

            return strElementValue;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Commands other than READ give -1 with a null message.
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
        /// An empty reply returns 0 at once, before response[0] is read.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {   
            int retCode = 0;
            if (response.Length == 0)
                return retCode;
          
             // Replies whose first byte is anything else are ignored and report 0.
             if (response[0] == READ_OPTIONS_COMMAND)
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
