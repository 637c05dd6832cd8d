/*
 * Builds the read (0x00) and write (0x01) unit configuration messages for a controller from a
 * section of parameters, and writes the controller's replies back into that section. Each element
 * is addressed by the EnumerationId of its parameter, which becomes its bit in a bitmap. The
 * bitmap is assembled through the Utilities bit map helpers and kept in BitMappedList and
 * ValidBitMapBits. A write appends the value bytes of each mapped element, gathered in
 * controlConfigDict, in ascending id order after the bitmap. ProcessResponse picks the parser from
 * the reply's first byte. The read parser indexes the section's elements by id in SectElementsdic
 * and advances the currentIndex cursor through the value bytes as it decodes each one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;

namespace PriveDor
{

    /// <summary>
    /// Each request or parse resets the fields it relies on at its start: controlConfigDict,
    /// SectElementsdic, lstCommandData and currentIndex. BitMappedList and ValidBitMapBits keep the
    /// values of the last request built.
    /// </summary>
    internal class ControllerConfigCommand : ICommand
    {
        #region USBCommands

        #region ReadUnitConfig (0)
        /// <summary>
        /// The message is the command byte, the valid bit count, then the bitmap bytes from the
        /// last list entry down to the first. No element values are sent, and an element with an
        /// empty UniqueParameterID gets no bit. The foreach casts each element to SectionElement,
        /// so any other ISectionElement implementation throws InvalidCastException.
        /// </summary>
        private int CreateReadDataRequest(ISection section, out ArrayList message)
        {
            int iErrorCode = 0;
            message = new ArrayList();
            ISectionElement[] sectionElements = section.GetSectionElements();

            // Called before SetBitMappedList, and read back with GetBitMappedList after the loop;
            // every request builder here follows this create, set, get order.
            Utilities.CreateBitMappedList();
            foreach (SectionElement sectElement in sectionElements)
            {
                if ((string.IsNullOrEmpty(sectElement.UniqueParameterID) == false))
                {
                    Utilities.SetBitMappedList(Utilities.GetParameterType(sectElement.UniqueParameterID).EnumerationId);
                }
            }
            // Stored in the public properties and also used below, so callers can read the bitmap
            // of the last request built.
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();


            message.Add((byte)READ_UNIT_DATA_COMMAND);
            message.Add(validBitMapBits);

            for (int i = BitMappedList.Count - 1; i >= 0; i--)
            {
                // The (byte) cast unboxes, so it works only when the list entries are boxed bytes;
                // the write builder converts through byte.Parse instead.
                message.Add((byte)BitMappedList[i]);
            }

            return iErrorCode;
        }

        /// <summary>
        /// Expected reply layout is the command byte, a status byte (a nonzero status is returned
        /// as is), a byte holding the bit count, then the valid-bits bitmap and the data-present
        /// bitmap, each with its highest byte first, then the element values in ascending id
        /// order. Values are written into the elements of the section passed in, not into a new
        /// section.
        /// </summary>
        private int ParseReadDataResponse(byte[] response, ref ISection section)
        {
            // currentIndex is the read cursor shared with GetCommandValue. The steps below pass
            // response[1] (status) and response[2] (bit count); response[0], the command byte, was
            // already read by ProcessResponse.
            currentIndex = 0;
            // This is response[1], the status byte; a nonzero value returns before any element is
            // touched.
            byte bCommandID = response[currentIndex + 1];
            currentIndex++;
            if (bCommandID != 0)
            {
                return Convert.ToInt32(bCommandID);
            }
            byte bBitMapBits = response[currentIndex + 1];
            currentIndex++;
            // Size in bytes of each of the two bitmaps, for the bit count held in response[2].
            byte bBitMapBytes = Utilities.GetTotalBitMapBytes(bBitMapBits);
            // Moves past the bit count byte, so the valid bitmap starts at index 3. With two
            // bitmap bytes it spans 3–4, the data-present bitmap spans 5–6, and the first value
            // starts at 7.
            currentIndex++;
            byte[] bValidBitMap = new byte[bBitMapBytes];

            for (int iLoop = 0; iLoop < bBitMapBytes; iLoop++)
            {
                // Reversing puts the first received byte at the highest array index, so bit n of
                // the BitArray below is id n. For example, received {0x01, 0x04} is stored as
                // {0x04, 0x01}, which sets bits 2 and 8.
                bValidBitMap[bBitMapBytes - iLoop - 1] = response[currentIndex + iLoop];
            }
            currentIndex += bBitMapBytes;
            byte[] bBitMapData = new byte[bBitMapBytes];
            for (int iLoop = 0; iLoop < bBitMapBytes; iLoop++)
            {
                bBitMapData[bBitMapBytes - iLoop - 1] = response[currentIndex + iLoop];
            }
            currentIndex += bBitMapBytes;
            // Must run before the loop, because SetSectionElement looks each id up in the
            // dictionary built here.
            PopulateISectionDictionary(section);

            BitArray bitArray = new BitArray(bValidBitMap);
            BitArray bitBitMap = new BitArray(bBitMapData);
            // Walks every bit of the whole bitmap bytes (8 per byte) in ascending id order. This
            // order has to match the order of the values in the reply, because each decoded value
            // advances currentIndex.
            for (int iLoop = 0; iLoop < bitArray.Count; iLoop++)
            {
                if (bitArray.Get(iLoop))
                {
                    if (bitBitMap.Get(iLoop))
                    {
                        // Decodes the value at currentIndex and advances the cursor. An id with no
                        // element in SectElementsdic makes GetCommandValue throw, which
                        // SetSectionElement catches, so that id consumes no value bytes.
                        SetSectionElement(iLoop, response);
                    }
                    else
                    {
                        // A valid bit without a data bit gets this text as the element's value;
                        // ids whose valid bit is clear leave their elements unchanged.
                        SetSectionElement(iLoop, "Invalid Element Read");
                    }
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
            // Returns 0 whenever the status was zero, even if some values were too short or failed
            // to decode.
            return 0;
        }
        #endregion

        #region WriteUnitConfig(1)
        /// <summary>
        /// Message layout is the command byte, the valid bit count, the bitmap with its highest
        /// byte first, then each element's value bytes in ascending id order. An element without
        /// a value is left out, bit and bytes.
        /// </summary>
        private int CreateWriteDataRequest(ISection section, out ArrayList message)
        {
            int iErrorCode = 0;
            message = new ArrayList();
            ISectionElement[] sectionElements = section.GetSectionElements();
            Utilities.CreateBitMappedList();
            // Cleared here so that ids from an earlier write cannot feed PopulateCommandData.
            controlConfigDict.Clear();
            foreach (SectionElement sectElement in sectionElements)
            {
                if ((string.IsNullOrEmpty(sectElement.UniqueParameterID) == false) && sectElement.Value != null)
                {
                    UniqueParameterID UniqueParamID = Utilities.GetParameterType(sectElement.UniqueParameterID);
                    Utilities.SetBitMappedList(UniqueParamID.EnumerationId);
                    // The bit is already set above, so an element whose type or width yields no
                    // bytes still appears in the bitmap but adds no value bytes.
                    ArrayList sectElementData = GetElementData(sectElement);
                    // For a duplicate id only the first element's value is kept, and
                    // controlConfigDict is cleared at the start of each write.
                    if (controlConfigDict.ContainsKey(UniqueParamID.EnumerationId) == false)
                    {
                        controlConfigDict.Add(UniqueParamID.EnumerationId, sectElementData);
                    }
                }
            }
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();


            message.Add((byte)WRITE_UNIT_DATA_COMMAND);
            message.Add(validBitMapBits);

            for (int i = BitMappedList.Count - 1; i >= 0; i--)
            {
                // byte.Parse on the text form accepts entries of any boxed numeric type, as long
                // as each one is in the range 0–255.
                message.Add(byte.Parse(BitMappedList[i].ToString()));
            }

            // Must run after BitMappedList is set above, because it reads that bitmap to choose
            // which entries of controlConfigDict to send and in what order.
            PopulateCommandData();

            for (int i = 0; i < lstCommandData.Count; i++)
            {

                message.Add(byte.Parse(lstCommandData[i].ToString()));
            }

            return iErrorCode;
        }
        
        /// <summary>
        /// The reply holds the command, the status, the bit count, then the valid bitmap and the
        /// written bitmap. The result is 0 when the two maps agree bit for bit and 2 on the first
        /// difference; a nonzero status is passed on unchanged.
        /// </summary>
        private int ParseWriteDataResponse(byte[] response, ref ISection section)
        {
            currentIndex = 0;
            byte status = response[currentIndex + 1];
            currentIndex++;
            if (status == 0)
            {
                // This is response[2], the bit count, used only to size the two bitmaps.
                byte bCommandID = response[currentIndex + 1];
                currentIndex++;
                byte bBitMapBytes = Utilities.GetTotalBitMapBytes(bCommandID);
                // The bitmaps start at index 3, as in the read reply.
                currentIndex++;
                byte[] bValidBitMap = new byte[bBitMapBytes];
                for (int iLoop = 0; iLoop < bBitMapBytes; iLoop++)
                {
                    // Kept in received order, unlike the read parser. Both maps are stored the
                    // same way, so the bit comparison below gives the same answer either way.
                    bValidBitMap[iLoop] = response[currentIndex + iLoop];
                }
                currentIndex += bBitMapBytes;
                byte[] bBitMapData = new byte[bBitMapBytes];
                for (int iLoop = 0; iLoop < bBitMapBytes; iLoop++)
                {
                    bBitMapData[iLoop] = response[currentIndex + iLoop];
                }
                currentIndex += bBitMapBytes;
                BitArray bitWrittenData = new BitArray(bBitMapData);
                BitArray bitArray = new BitArray(bValidBitMap);
                if (bitWrittenData.Count == bitArray.Count)
                {
                    for (int iLoop = 0; iLoop < bitWrittenData.Count; iLoop++)
                    {
                        if (bitWrittenData.Get(iLoop) != bitArray.Get(iLoop))
                        {
                            return 2;
                        }
                    }
                }
                else
                {
                    return 112;
                }
                return 0;
            }
            else
            {
                return status;
            }
        }
        #region private methods
        /// <summary>
        /// Refills lstCommandData with the value bytes of every set bit in BitMappedList, lowest id
        /// first, taking the list's entries lowest byte first. If the list holds {0x08, 0x02}, bits
        /// 3 and 9 are set, so the bytes for id 3 go out before those for id 9. Every set bit needs
        /// an entry in controlConfigDict, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void PopulateCommandData()
        {
            lstCommandData.Clear();
            byte[] bTempCommandData = new byte[BitMappedList.Count];
            for (int iCount = 0; iCount < BitMappedList.Count; iCount++)
            {
                bTempCommandData[iCount] = (byte)BitMappedList[iCount];
            }
            BitArray bitTempBitArray = new BitArray(bTempCommandData);
            for (int iCount = 0; iCount < bitTempBitArray.Count; iCount++)
            {
                if (bitTempBitArray.Get(iCount))
                {
                    if (controlConfigDict[iCount] != null)
                    {
                        ArrayList lstDataControlConfigData = controlConfigDict[iCount] as ArrayList;
                        for (int jCount = 0; jCount < lstDataControlConfigData.Count; jCount++)
                        {
                            lstCommandData.Add(byte.Parse(lstDataControlConfigData[jCount].ToString()));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns an element's text value into the bytes sent for it, chosen by Type; BitLength sets
        /// the width only in the default case. Returns null when Value is null for a named type, or
        /// when the default width is neither 1 nor 4 bytes. Parsing uses the current culture, as
        /// does the ToString in GetCommandValue.
        /// </summary>
        private byte[] GetElementValue(ISectionElement element)
        {
            byte[] bData = null;
            byte[] bTempData = null;
            int bytes = element.BitLength / 8;
            switch (element.Type)
            {
                case "System.Byte":
                    {

                        if (element.Value != null)
                        {

                            // byte.Parse rejects text outside 0–255 with OverflowException.
                            // Widening to Int16 gives two bytes in machine order; on a
                            // little-endian machine index 0 is the low byte, which equals the
                            // value, so "200" gives {200, 0} and then {200}.
                            bTempData = BitConverter.GetBytes((Int16)byte.Parse(element.Value));
                            {
                                bData = new byte[1];
                                bData[0] = bTempData[0];
                            }
                        }
                        break;
                    }
                case "System.Float":
                    {
                        if (element.Value != null)
                        {
                            // Four bytes in machine order; the read side decodes them with
                            // BitConverter.ToSingle in the same order.
                            bData = BitConverter.GetBytes(float.Parse(element.Value));
                        }
                        break;
                    }
                case "Float_Temp":
                    {
                        if (element.Value != null)
                        {
                            // For this element only, the text "Not Applicable" is replaced by
                            // MinValue on the element itself, so the section holds MinValue after
                            // the request is built.
                            if (element.Name == "CompressorRestartOffset")
                            {
                                if (element.Value == "Not Applicable")
                                {
                                    element.Value = element.MinValue;
                                }
                            }
                            try
                            {
                                // A value that fails to parse aborts the request, as for
                                // System.Float.
                                bData = BitConverter.GetBytes(float.Parse(element.Value));
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                        break;
                    }
                case "Float_Temp_Setpoint_Special":
                    {
                        if (element.Value != null)
                        {
                            // Truncates toward zero before sending: "21.7" goes out as 21.0 and
                            // "-3.9" as -3.0. The read side rounds instead, with Convert.ToInt32.
                            bData = BitConverter.GetBytes((float)(int)float.Parse(element.Value));
                        }
                        break;
                    }
                default:
                    // Falls back on BitLength: 8 bits are sent as one byte and 32 bits as a float.
                    // Value is not null-checked here; CreateWriteDataRequest passes only elements
                    // whose Value is set.
                    if (bytes == 1)
                    {
                        bTempData = BitConverter.GetBytes((Int16)byte.Parse(element.Value));
                        {
                            bData = new byte[1];
                            bData[0] = bTempData[0];
                        }
                    }
                    else
                    {
                        if (bytes == 4)
                        {
                            bData = BitConverter.GetBytes(float.Parse(element.Value));
                        }
                    }
                    break;
            }
            return bData;
        }

        /// <summary>
        /// Boxes each byte into an ArrayList. A null result from GetElementValue gives an empty
        /// list, so the element adds no value bytes even though the caller still sets its bit.
        /// </summary>
        private ArrayList GetElementData(ISectionElement element)
        {
            ArrayList dataArray = new ArrayList();
            byte[] rawdata = GetElementValue(element);
            if (rawdata != null)
            {
                foreach (byte b in rawdata)
                {
                    dataArray.Add(b);
                }
            }

            return dataArray;
        }
        #endregion
        #endregion

        #region Private Methods
        /// <summary>
        /// For a repeated EnumerationId the first element wins. Elements with an empty
        /// UniqueParameterID are skipped, so a reply can never give them a value.
        /// </summary>
        private void PopulateISectionDictionary(ISection section)
        {
            SectElementsdic.Clear();
            ISectionElement[] sectionElements = section.GetSectionElements();
            foreach (SectionElement sectElement in sectionElements)
            {
                if (string.IsNullOrEmpty(sectElement.UniqueParameterID) == false)
                {
                    UniqueParameterID UniqueParamID = Utilities.GetParameterType(sectElement.UniqueParameterID);
                    if (SectElementsdic.ContainsKey(UniqueParamID.EnumerationId) == false)
                    {
                        SectElementsdic.Add(UniqueParamID.EnumerationId, (ISectionElement)sectElement);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the text only when the id maps to a non-null element; an unmapped id is ignored.
        /// </summary>
        private void SetSectionElement(int enumerationID, string errorMessage)
        {
            if (SectElementsdic.ContainsKey(enumerationID) && (SectElementsdic[enumerationID] != null))
            {
                SectionElement sectElem = (SectionElement)SectElementsdic[enumerationID];
                sectElem.Value = errorMessage;
            }
        }
        /// <summary>
        /// Any exception from decoding, such as an unknown id or a width too short for
        /// BitConverter.ToSingle, becomes null and leaves the element as it was.
        /// </summary>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            string controlConfigValue = null;
            try
            {
                controlConfigValue = GetCommandValue(enumerationID, ipData);
            }
            catch
            {
                controlConfigValue = null;
            }
            if (controlConfigValue != null)
            {
                if (SectElementsdic[enumerationID] != null)
                {
                    SectionElement sectElem = (SectionElement)SectElementsdic[enumerationID];

                    sectElem.Value = controlConfigValue;
                    // Reading the element named Decimal also sets the shared flag
                    // glblnIsDecimalDisplayed: true only for the value "1", false for anything
                    // else.
                    if (sectElem.Name == "Decimal")
                    {
                        if (sectElem.Value == "1")//DECIMALTYPE
                        {
                            Renritia.Common.Utilities.glblnIsDecimalDisplayed = true;
                        }
                        else
                        {
                            Renritia.Common.Utilities.glblnIsDecimalDisplayed = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads BitLength/8 bytes at currentIndex, advances the cursor past them and returns the
        /// value as text. It returns null without moving the cursor when the reply is too short. It
        /// returns an empty string, also without moving, when the default case meets a width other
        /// than 1 or 4 bytes.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] data)
        {
            byte[] bytes = null;
            string returnValue = string.Empty;
            if (SectElementsdic[enumerationID] != null)
            {
                ISectionElement[] sectionElements = new ISectionElement[1];
                sectionElements[0] = SectElementsdic[enumerationID];
                int byteLength = sectionElements[0].BitLength / 8;
                // Example: with currentIndex 7 and a 32-bit element, the reply must be at least 11
                // bytes long to cover indexes 7–10.
                if (data.Length < (int)(currentIndex + byteLength))
                {
                    return null;
                }
                switch (sectionElements[0].Type)
                {
                    case "System.Byte":
                        {
                            bytes = new byte[byteLength];
                            Array.Copy(data, currentIndex, bytes, 0, byteLength);
                            currentIndex += bytes.Length;

                            // Only the first byte is used, but the cursor still moves by the full
                            // width.
                            returnValue = bytes[0].ToString();
                            break;
                        }
                    case "System.Float":
                        {
                            bytes = new byte[byteLength];
                            Array.Copy(data, currentIndex, bytes, 0, byteLength);
                            currentIndex += bytes.Length;
                            // ToSingle needs four bytes, so a float element narrower than 32 bits
                            // throws ArgumentException, which SetSectionElement catches.
                            returnValue = BitConverter.ToSingle(bytes, 0).ToString();
                            break;
                        }
                    case "Float_Temp_Setpoint_Special":
                        {
                            bytes = new byte[byteLength];
                            Array.Copy(data, currentIndex, bytes, 0, byteLength);
                            currentIndex += bytes.Length;
                            // Convert.ToInt32 rounds half to even: 22.5 gives "22" and 23.5 gives
                            // "24".
                            int intTemp = Convert.ToInt32(BitConverter.ToSingle(bytes, 0));
                            returnValue = intTemp.ToString();
                            break;
                        }
                    case "Float_Temp":
                        {
                            bytes = new byte[byteLength];
                            Array.Copy(data, currentIndex, bytes, 0, byteLength);
                            currentIndex += bytes.Length;
                            returnValue = BitConverter.ToSingle(bytes, 0).ToString();
                            break;
                        }
                    default:
                        if (byteLength == 1)
                        {
                            bytes = new byte[byteLength];
                            Array.Copy(data, currentIndex, bytes, 0, byteLength);
                            currentIndex += bytes.Length;
                            returnValue = bytes[0].ToString();
                        }
                        else
                        {
                            if (byteLength == 4)
                            {
                                bytes = new byte[byteLength];
                                Array.Copy(data, currentIndex, bytes, 0, byteLength);
                                currentIndex += bytes.Length;
                                returnValue = BitConverter.ToSingle(bytes, 0).ToString();
                            }
                        }

                        break;
                }
            }
            return returnValue;
        }
        #endregion
        #endregion

        #region Routers
        /// <summary>
        /// Create a message to be sent to Controller to read/write unit configuration
        /// </summary>
        /// <param name="section">the section containing Unit Parameters</param>
        /// <param name="Command">the corresponding enum to determine Command</param>
        /// <param name="retMessage">the message to be sent to Controller</param>
        /// <returns>error code</returns>
        public int CreateRequest(ISection section, Members.ZenithCommand Command, out ArrayList retMessage)
        {
            // Any command other than the two unit config commands returns -1 with a null message.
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
        /// Parses a response from Controller for a Read/Write Unit Configuration and returns the error code
        /// </summary>
        /// <param name="response">The response sent by Controller</param>
        /// <param name="section">the section into which the response data is loaded</param>
        /// <returns>corresponding error code for the process</returns>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            // An empty response throws IndexOutOfRangeException here. A first byte other than 0 or
            // 1 returns 0 without touching the section.
            byte commandID = response[0];
            int error = 0;
            switch (commandID)
            {
                case 0:
                    error = ParseReadDataResponse(response, ref section);
                    break;
                case 1:
                    error = ParseWriteDataResponse(response, ref section);
                    break;
                default:
                    break;
            }
            return error;
        }
        #endregion
        #region ICommand Members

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
        #region private members

        /// <summary>
        /// ProcessResponse's case 0 and case 1 match these two values.
        /// </summary>
        const byte READ_UNIT_DATA_COMMAND = 0x00;
        const byte WRITE_UNIT_DATA_COMMAND = 0x01;
        /// <summary>
        /// Value bytes of the write message in ascending id order, rebuilt by PopulateCommandData.
        /// </summary>
        ArrayList lstCommandData = new ArrayList();
        /// <summary>
        /// Maps each EnumerationId to the section element that a read reply writes into; rebuilt by
        /// PopulateISectionDictionary on each read.
        /// </summary>
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
        /// <summary>
        /// Value bytes per EnumerationId for the write being built, filled by
        /// CreateWriteDataRequest and read by PopulateCommandData.
        /// </summary>
        Dictionary<int, ArrayList> controlConfigDict = new Dictionary<int, ArrayList>();

        ArrayList bitMappedList;
        byte validBitMapBits;
        byte commandID;
        byte typeOfSenOrActuator;
        /// <summary>
        /// Read cursor into the reply. Each parse resets it to 0 and GetCommandValue advances it.
        /// </summary>
        int currentIndex = 0;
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
