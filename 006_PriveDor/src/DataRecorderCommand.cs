/*
 * Builds and parses data recorder messages for two kinds of parameters: an interval carried as a
 * single byte, and analog input sensor settings carried as one bit per element. The parameter type
 * of the section's first element picks the layout, "01" for the interval and "00" for sensor bits.
 * The shared flag Members.isSensorConfig picks the config or the capability command code. Requests
 * gather a bitmap through the Utilities bit map helpers into BitMappedList and ValidBitMapBits,
 * and the sensor write packs each element's value into lstCommandData. ProcessResponse dispatches
 * on the reply's first byte; sensor reads index the section by EnumerationId in SectElementsdic
 * and take each bit from the tail of the reply.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Renritia.Common;
namespace PriveDor
{
    /// <summary>
    /// class to formulate read or write data recorder configuration messages
    /// Concretely implements ICommand
    /// </summary> 
    internal class DataRecorderCommand : ICommand
    {

        #region Private Variables

        /// <summary>
        /// Sent as the first message byte; ProcessResponse matches the reply's first byte against
        /// the same values.
        /// </summary>
        const byte READ_INTERVAL = 0x00;
        const byte WRITE_INTERVAL = 0x01;
        const byte READ_ANALOG_INPUT_SENSOR_CONFIG = 0x02;
        const byte WRITE_ANALOG_INPUT_SENSOR_CONFIG = 0x03;
        const byte READ_ANALOG_INPUT_SENSOR_CAPABILITY = 0x04;
        const byte WRITE_ANALOG_INPUT_SENSOR_CAPABILITY = 0x05;


        /// <summary>
        /// Packed sensor bits for the write being built. Byte n holds ids 8n to 8n+7 until
        /// CreateWriteDataRequest reverses the list to put the highest byte first.
        /// </summary>
        ArrayList lstCommandData = new ArrayList();
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
        Dictionary<int, ArrayList> dataRecorderDict = new Dictionary<int, ArrayList>();

        ArrayList bitMappedList;
        byte validBitMapBits;
        byte commandID;
        byte typeOfSenOrActuator;
        int currentIndex = 0;

        #endregion Private Variables

        #region USBCommands
        #region ReadDataRecorderConfig(0)
        /// <summary>
        /// create the sectionlist into byte array message to be sent out
        /// </summary>
        /// <param name="section"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private int CreateReadDataRequest(ISection section, out ArrayList message)
        {
            // The layout is taken from sectionElement[0] alone, so the section must have at least
            // one element, and every element is sent under the first one's parameter type.
            ISectionElement[] sectionElement = section.GetSectionElements();

            UniqueParameterID UniqueParamID = Utilities.GetParameterType(sectionElement[0].UniqueParameterID);

            int errorCode = 0;

            Utilities.CreateBitMappedList();
            foreach (SectionElement sectElement in sectionElement)
            {
                UniqueParameterID UniqueParamID1 = Utilities.GetParameterType(sectElement.UniqueParameterID);

                // Elements whose id GetParameterType resolves to null get no bit.
                if (UniqueParamID1 != null)
                {
                    Utilities.SetBitMappedList(UniqueParamID1.EnumerationId);//The element bits are set in accordance to their corresponding location index

                }
            }
            BitMappedList = Utilities.GetBitMappedList();//get bitmapped list to obatin command data,which has subofset of 2 bytes and rest based on valid length
            ValidBitMapBits = Utilities.GetValidBitMapBits();

            message = new ArrayList();
            //to fill up command id values 
            if (UniqueParamID.ParameterType == "01")
            {
                // An interval read is the command byte alone; the bitmap computed above is not
                // sent.
                message.Add((byte)READ_INTERVAL);
            }
            else if (UniqueParamID.ParameterType == "00")
            {
                // Members.isSensorConfig is shared, so it must hold the intended choice before
                // this call. A parameter type other than "00" or "01" yields an empty message, and
                // the method returns 0.
                if (Members.isSensorConfig == true)
                {
                    message.Add(READ_ANALOG_INPUT_SENSOR_CONFIG);
                }
                else
                {
                    message.Add(READ_ANALOG_INPUT_SENSOR_CAPABILITY);
                }
                message.Add(validBitMapBits);
                for (int iLoop = BitMappedList.Count - 1; iLoop >= 0; iLoop--)
                {
                    message.Add((byte)BitMappedList[iLoop]);//valid bitmap bits
                }

            }

            return errorCode;

        }
        /// <summary>
        /// parses the read data from controller
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>

        private int ParseReadDataResponse(byte[] response, ref ISection section)
        {

            currentIndex = 0;
            // The status is response[1]; a nonzero status returns before the section is changed.
            byte status = response[currentIndex + 1];
            currentIndex++;
            if (status != 0)
            {
                return Convert.ToInt32(status);
            }

            ISectionElement[] sectionElements = section.GetSectionElements();
            if (sectionElements != null)
            {
                // On success only the third byte is used, stored as decimal text in the first
                // element: 0x0F gives "15".
                string strResponse = response[2].ToString();
                sectionElements[0].Value = strResponse;
            }
            return 0;
        }
        #endregion

        #region WriteDataRecorderConfig(1)
        /// <summary>
        /// create the sectionlist into byte array message to be sent out
        /// </summary>
        /// <param name="section"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private int CreateWriteDataRequest(ISection section, out ArrayList message)
        {
            message = new ArrayList();
            int errorCode = 0;
            ISectionElement[] sectionElement = section.GetSectionElements();


            UniqueParameterID UniqueParamID = null;
            if (sectionElement != null)
            {
                UniqueParamID = Utilities.GetParameterType(sectionElement[0].UniqueParameterID);
            }

            // A null element array leaves UniqueParamID null, so this check throws
            // NullReferenceException.
            if (UniqueParamID.ParameterType == "01")
            {
                //load command byte
                message.Add(WRITE_INTERVAL);
                byte tempVariable;

                // The interval is the first element's text as one byte: "15" sends 0x0F, and text
                // above 255 throws OverflowException.
                tempVariable = byte.Parse((sectionElement[0].Value));
                message.Add((byte)tempVariable);

            }
            else if (UniqueParamID.ParameterType == "00")
            {
                Utilities.CreateBitMappedList();
                lstCommandData.Clear();
                foreach (SectionElement sectElement in sectionElement)
                {

                    UniqueParamID = Utilities.GetParameterType(sectElement.UniqueParameterID);
                    Utilities.SetBitMappedList(UniqueParamID.EnumerationId);
                    // Example: EnumerationId 22 gives byte 2, bit 6; EnumerationId 3 gives byte 0,
                    // bit 3.
                    byte bytePosition = (byte)(UniqueParamID.EnumerationId / 8);
                    byte bitPosition = (byte)(UniqueParamID.EnumerationId % 8);
                    // Pads lstCommandData with zero bytes so that index bytePosition exists before
                    // it is read.
                    CheckListContent(ref lstCommandData, bytePosition);
                    byte tempValue = byte.Parse(lstCommandData[bytePosition].ToString());
                    BitArray bitTemp1 = new BitArray(new byte[] { tempValue });

                    // Both branches set the bit the same way: only the text "1" sets it, and
                    // anything else, null included, clears it.
                    if (Members.isSensorConfig == true)
                    {
                        if ((sectElement).Value == "1")
                        {
                            bitTemp1.Set(bitPosition, true);
                        }
                        else
                        {
                            bitTemp1.Set(bitPosition, false);
                        }
                    }
                    else
                    {
                        if (sectElement.Value == "1")
                        {
                            bitTemp1.Set(bitPosition, true);
                        }
                        else
                        {
                            bitTemp1.Set(bitPosition, false);
                        }
                    }


                    byte bitTempValue = 0;
                    // Rebuilds the byte from the BitArray with bit 0 as least significant: bits 0
                    // and 3 set give 0x09.
                    for (byte bitCounter = 0; bitCounter < bitTemp1.Count; bitCounter++)
                    {
                        if (bitTemp1[bitCounter] == true)
                        {
                            bitTempValue |= (byte)(1 << bitCounter);

                        }
                        else
                        {
                            bitTempValue |= 0;
                        }
                    }
                    lstCommandData[bytePosition] = bitTempValue;
                }
                ArrayList ReverseTempBitLst = new ArrayList();
                // Reverses the packed bytes so the highest byte goes first. Ids 3 ("1") and 10
                // ("0") give {0x08, 0x00}, which is sent as {0x00, 0x08}.
                for (int iLoop = 0, jLoop = lstCommandData.Count - 1; iLoop < lstCommandData.Count; iLoop++, jLoop--)
                {
                    ReverseTempBitLst.Add((byte)lstCommandData[jLoop]);
                }
                lstCommandData = ReverseTempBitLst;
                // Read back after the loop, keeping the create, set, get order of the bit map
                // helpers.
                BitMappedList = Utilities.GetBitMappedList();
                ValidBitMapBits = Utilities.GetValidBitMapBits();
                if (Members.isSensorConfig == true)
                {
                    message.Add(WRITE_ANALOG_INPUT_SENSOR_CONFIG);
                }
                else
                {
                    message.Add(WRITE_ANALOG_INPUT_SENSOR_CAPABILITY);
                }
                message.Add(validBitMapBits);                              /*******插入有效旁路数据个数*****/
                // Only the sensor config write carries the bitmap; the capability write goes
                // straight from the bit count to the packed data bytes.
                if (Members.isSensorConfig == true)
                {
                    for (int iLoop = BitMappedList.Count - 1; iLoop >= 0; iLoop--)
                    {
                        message.Add(byte.Parse(BitMappedList[iLoop].ToString()));
                    }
                }
                for (int iLoop = 0; iLoop < lstCommandData.Count; iLoop++)
                {
                    message.Add((byte)lstCommandData[iLoop]);   /*******插入旁路数据*****/
                }
            }
            return errorCode;
        }
        /// <summary>
        /// Grows the lstCommandData field, which its only caller also passes as aLstData, with zero
        /// bytes until it has bytePosition + 1 entries. With a count of 1 and position 2, two zeros
        /// are added.
        /// </summary>
        private void CheckListContent(ref ArrayList aLstData, byte bytePosition)
        {
            if (lstCommandData.Count <= bytePosition)
            {
                int Loopcount = bytePosition - lstCommandData.Count + 1;

                for (int iCount = 0; iCount < Loopcount; iCount++)
                {
                    byte temp = 0;
                    lstCommandData.Add(temp);
                }

            }
        }
        /// <summary>
        /// parses the response from controller for writing data recorder config
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>

        private int ParseWriteDataResponse(byte[] response, ref ISection section)
        {
            // Only the status byte response[1] is checked; no values are read back.
            currentIndex = 0;
            byte status = response[currentIndex + 1];
            currentIndex++;
            if (status != 0)
            {
                return status;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region ReadSensorConfigCommand(2)
        /// <summary>
        /// 
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        private int ParseReadSensorConfig(byte[] response, ref ISection section)
        {
            // Status is at response[1] and the bit count at response[2], then the two bitmaps
            // start at index 3. Each bitmap is reversed so that bit n of its BitArray is id n.
            currentIndex = 0;
            byte bCommandID = response[currentIndex + 1];
            currentIndex++;
            if (bCommandID != 0)
            {
                return Convert.ToInt32(bCommandID);
            }
            byte bBitMapBits = response[currentIndex + 1];
            currentIndex++;
            byte bBitMapBytes = Utilities.GetTotalBitMapBytes(bBitMapBits);
            currentIndex++;
            byte[] bValidBitMap = new byte[bBitMapBytes];

            for (int iLoop = 0; iLoop < bBitMapBytes; iLoop++)
            {
                bValidBitMap[bBitMapBytes - iLoop - 1] = response[currentIndex + iLoop];
            }
            currentIndex += bBitMapBytes;
            byte[] bBitMapData = new byte[bBitMapBytes];
            for (int iLoop = 0; iLoop < bBitMapBytes; iLoop++)
            {
                bBitMapData[bBitMapBytes - iLoop - 1] = response[currentIndex + iLoop];
            }
            currentIndex += bBitMapBytes;
            // Throws ArgumentException if two elements share an EnumerationId, because the
            // dictionary is filled with Add.
            PopulateISectionDictionary(section);

            BitArray bitArray = new BitArray(bValidBitMap);
            BitArray bitBitMap = new BitArray(bBitMapData);
            // Only the first bBitMapBits bits are visited, and an id needs both its valid bit and
            // its data bit; all other ids keep their current values.
            for (int iLoop = 0; iLoop < bBitMapBits; iLoop++)
            {
                if ((bitArray.Get(iLoop) == true) && (bitBitMap.Get(iLoop) == true))
                {
                    // SetSectionElement throws when the id has no element, and nothing here
                    // catches it, so the exception reaches the caller of ProcessResponse.
                    SetSectionElement(iLoop, response);
                }
            }
            ArrayList tempSectionElement = new ArrayList();
            System.Collections.IDictionaryEnumerator sectionElements = SectElementsdic.GetEnumerator();
            while (sectionElements.MoveNext())
            {
                tempSectionElement.Add(sectionElements.Value);
            }
            ISection tempSection = new Section();
            tempSection.SetSectionElements(tempSectionElement);
            return 0;
        }
        #endregion

        #region WriteSensorConfig(3)
        /// <summary>
        /// 
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        private int ParseWriteSensorConfig(byte[] response, ref ISection section)
        {
            // The status is response[1]; a nonzero status is returned as is.
            int status = response[1];

            if (status != 0)
            {
                return status;
            }
            return 0;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Walks the set bits of BitMappedList in ascending id order and appends the bytes stored
        /// in dataRecorderDict for each one. Each set bit needs an entry there or the indexer
        /// throws, and every entry's items must be boxed bytes for the casts.
        /// </summary>
        private void PopulateCommandData()
        {
            lstCommandData.Clear();
            byte[] bTempCommandData = new byte[BitMappedList.Count];
            for (int iCount = 0; iCount < BitMappedList.Count; iCount++)
            {
                bTempCommandData[iCount] = (byte)BitMappedList[iCount];//copy and change to bitarray
            }
            BitArray bitTempBitArray = new BitArray(bTempCommandData);
            for (int iCount = 0; iCount < bitTempBitArray.Count; iCount++)
            {
                if (bitTempBitArray.Get(iCount))
                {
                    if (dataRecorderDict[iCount] != null)
                    {
                        ArrayList lstDataRecorderData = dataRecorderDict[iCount];
                        for (int jCount = 0; jCount < lstDataRecorderData.Count; jCount++)
                        {
                            lstCommandData.Add((byte)lstDataRecorderData[jCount]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only System.String and System.Byte are handled; any other type returns null.
        /// </summary>
        private byte[] GetElementValue(ISectionElement element)
        {
            byte[] bData = null;
            string eleType = element.Type;
            string strElementValue = element.Value;
            int bytes = element.BitLength / 8;
            byte[] bValue = null;

            switch (eleType)
            {
                case "System.String":
                    {
                        bValue = Utilities.StrToByteArray(strElementValue);
                        // Fits the text to BitLength/8: shorter text is padded with spaces to that
                        // many characters, and longer text is cut to that many.
                        if (bValue.Length < bytes)
                        {
                            strElementValue = strElementValue.PadRight(bytes, ' ');
                        }
                        else if (bValue.Length > bytes)
                        {
                            strElementValue = strElementValue.Remove(bytes);
                        }
                        bData = Utilities.StrToByteArray(strElementValue);
                        break;
                    }
                case "System.Byte":
                    {
                        byte[] temp = null;
                        if (element.Value != null)
                        {
                            // Text outside 0–255 throws OverflowException. On a little-endian
                            // machine, index 0 of the Int16 bytes is the value itself.
                            temp = BitConverter.GetBytes((Int16)byte.Parse(element.Value));
                            {
                                bData = new byte[1];
                                bData[0] = temp[0];
                            }
                        }
                        break;
                    }
            }
            return bData;
        }

        private ArrayList GetElementData(ISectionElement element)
        {
            ArrayList dataArray = new ArrayList();
            // GetElementValue returns null for unhandled types, and enumerating null throws
            // NullReferenceException.
            foreach (byte b in GetElementValue(element))
            {
                dataArray.Add(b);
            }
            return dataArray;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Every element is added. A null result from GetParameterType throws
        /// NullReferenceException, and a repeated id throws ArgumentException.
        /// </summary>
        private void PopulateISectionDictionary(ISection section)
        {
            SectElementsdic.Clear();
            ISectionElement[] sectionElements = section.GetSectionElements();
            foreach (SectionElement sectElement in sectionElements)
            {
                UniqueParameterID UniqueParamID = Utilities.GetParameterType(sectElement.UniqueParameterID);
                SectElementsdic.Add(UniqueParamID.EnumerationId, (ISectionElement)sectElement);

            }
        }
        private void SetSectionElement(int enumerationID, string errorMessage)
        {
            if (SectElementsdic.ContainsKey(enumerationID) && (SectElementsdic[enumerationID] != null))
            {
                SectionElement sectElem = (SectionElement)SectElementsdic[enumerationID];
                sectElem.Value = errorMessage;
            }
        }
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            string dataRecord = null;
            try
            {
                dataRecord = GetCommandValue(enumerationID, ipData);
            }
            catch
            {
                dataRecord = null;
            }
            // An id missing from the dictionary ends up here as an exception, after
            // GetCommandValue's own failure for it was caught above.
            if (SectElementsdic.ContainsKey(enumerationID))
            {

                if (dataRecord != null)
                {
                    if (SectElementsdic[enumerationID] != null)
                    {
                        SectionElement sectElem = (SectionElement)SectElementsdic[enumerationID];
                        sectElem.Value = dataRecord;
                    }
                }
            }
            else
            {
                throw (new Exception("The element is not present in section"));
            }
        }
        /// <summary>
        /// Returns "0" or "1" for the element's bit, or null when the id maps to a null element.
        /// The cursor is not used, so bits can be read in any order. Bytes are counted from the end
        /// of the reply, the last byte holding ids 0–7: id 9 gives bytePos 1 and bitPos 1, which is
        /// bit 1 of the second-to-last byte.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] ipdata)
        {

            /*by default it supports boolean values which are in bitfieldstruct where only bits are there*/
            string returnValue = null;
            if (SectElementsdic[enumerationID] != null)
            {
                int bytePos = enumerationID / 8;  //byte pos
                int bitPos = (byte)enumerationID % 8; //bit pos (0~7)

                returnValue = GetBitFromByte(ipdata[ipdata.Length - bytePos - 1], Convert.ToByte(bitPos), 1).ToString();//e.g.BITS_AT_RISK[22/8=2,22%8=6]


            }
            return returnValue;
        }


        /// <summary>
        /// The mask is (1 &lt;&lt; BitLength) − 1 shifted up by BitOffset. For BitLength 1, offset
        /// 6 and Value 0x5A, the mask is 0x40; 0x5A &amp; 0x40 is 0x40, which shifts down to 1. In
        /// the default unchecked context, BitLength 8 wraps the byte to 0 and then to 0xFF,
        /// selecting all bits.
        /// </summary>
        private byte GetBitFromByte(byte Value, byte BitOffset, byte BitLength)
        {
            // Offset starts from 0 index, LSB is 0 and extend upto 7
            byte mask = 0x01;
            mask <<= BitLength;
            mask--;

            mask <<= BitOffset;
            Value &= mask;
            Value >>= BitOffset;
            return Value;
        }
        #endregion
        #endregion

        #region Routers
        /// <summary>
        /// Obtains a message to be sent to the Controller to read/write data recorder configuration
        /// </summary>
        /// <param name="section">the section corresponding to a data recorder element</param>
        /// <param name="Command">the corresponding enum to determine command</param>
        /// <param name="retMessage">the message to be sent to controller</param>
        /// <returns>error code</returns>
        public int CreateRequest(ISection section, Members.ZenithCommand Command, out ArrayList retMessage)
        {
            // READ_UNIT_CONFIG and WRITE_UNIT_CONFIG select read and write here as well; any other
            // command returns -1 and a null message.
            int retvalue = -1;
            retMessage = null;

            if (Command == Members.ZenithCommand.READ_UNIT_CONFIG)
            {
                retvalue = CreateReadDataRequest(section, out retMessage);
            }
            else if (Command == Members.ZenithCommand.WRITE_UNIT_CONFIG)
            {
                retvalue = CreateWriteDataRequest(section, out retMessage);
            }

            return retvalue;
        }

        /// <summary>
        /// Parses a response from Controller for a Read/Write DataRecorder Configuration and returns the error code
        /// </summary>
        /// <param name="response">The response sent by Controller</param>
        /// <param name="section">the section into which the response data is loaded</param>
        /// <returns>corresponding error code for the process</returns>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            // An empty reply throws here; an unknown first byte returns 0 and leaves the section
            // unchanged.
            byte commandID = response[0];
            int error = 0;
            switch (commandID)
            {
                case READ_INTERVAL:
                    error = ParseReadDataResponse(response, ref section);
                    break;
                case WRITE_INTERVAL:
                    error = ParseWriteDataResponse(response, ref section);
                    break;
                // Config and capability replies share one parser, and so do their write replies
                // below.
                case READ_ANALOG_INPUT_SENSOR_CONFIG:
                case READ_ANALOG_INPUT_SENSOR_CAPABILITY:
                    error = ParseReadSensorConfig(response, ref section);
                    break;
                case WRITE_ANALOG_INPUT_SENSOR_CONFIG:
                case WRITE_ANALOG_INPUT_SENSOR_CAPABILITY:
                    error = ParseWriteSensorConfig(response, ref section);
                    break;
                default:
                    break;
            }
            return error;
        }
        #endregion
        #region ICommand Members
        /// <summary>
        /// gets the command id that is to be sent to controller
        /// </summary>
        public byte CommandID
        {
            get
            {
                return this.commandID;
            }
            set
            {
                this.commandID = value;
            }
        }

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
        /// <summary>
        /// gets the total valid bits in all the instruction messages obtained from bitmappedlist.
        /// used in stuffing and de-stuffing of bits from payload.
        /// </summary>
        public byte ValidBitMapBits
        {
            get
            {
                return this.validBitMapBits;
            }
            set
            {
                this.validBitMapBits = value;
            }
        }


        /// <summary>
        /// returns the list of instruction messages corresponding to the bit packet map.
        /// each member of this list represents the byte to be sent to controller in stuffed message.
        /// </summary>
        public ArrayList BitMappedList
        {
            get
            {
                return this.bitMappedList;
            }
            set
            {
                this.bitMappedList = value;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Empty body; calling it has no effect.
        /// </summary>
        public void SetElement()
        {

        }

        public void GetElement()
        {

        }

        #endregion
    }
}
