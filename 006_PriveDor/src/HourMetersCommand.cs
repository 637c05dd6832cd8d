/*
 * Turns hour-meter section requests into command byte lists and decodes the device's byte replies
 * back into section element values. CreateRequest picks a command ID from the click command and
 * the first element's parameter type, stores it in CommandID, and then a request builder writes
 * that ID as byte 0. ProcessResponse dispatches on the echoed first byte of a reply to a parser.
 * Builders and parsers share instance state: the bitmap fields filled through Utilities,
 * USBDataDict and lstCommandData for write payloads, and iSections with the currIndex read cursor
 * for replies. Because of that, calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Renritia.Common.Members;
using Renritia.Common;
using System.Collections;

namespace PriveDor
{
    class HourMetersCommand:ICommand
    {
        /// <summary>
        /// Command byte chosen by CreateRequest. Every request builder writes it as byte 0, so it
        /// must be set before the builder runs.
        /// </summary>
        private byte commandID;
        /// <summary>
        /// Value taken from Utilities.GetValidBitMapBits for the current request. It is sent right
        /// after the command byte, or after the unit type byte where there is one.
        /// </summary>
        private byte validBitMapBits;
        /// <summary>
        /// Bitmap bytes from Utilities for the current request, one bit per enumeration ID.
        /// PopulateCommandData reads entry 0 as IDs 0-7, and requests send the entries last to
        /// first.
        /// </summary>
        private ArrayList bitMappedList = new ArrayList();
        private byte meterType;

        public byte CommandID
        {
            get { return commandID; }
            set { commandID = value; }
        }
        public byte MeterType
        {
            get { return meterType; }
            set { meterType = value; }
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

       
        /// <summary>
        /// Maps an enumeration ID to its section element. It is rebuilt from the section for each
        /// parsed reply, and GetCommandValue only decodes IDs found here.
        /// </summary>
        Dictionary<int, ISectionElement> iSections = new Dictionary<int, ISectionElement>();
        /// <summary>
        /// Maps an enumeration ID to its encoded value bytes for write requests. Entries are
        /// overwritten per ID but never removed, so PopulateCommandData relies on the current
        /// bitmap to pick only this request's IDs.
        /// </summary>
        Dictionary<int, ArrayList> USBDataDict = new Dictionary<int, ArrayList>();
        /// <summary>
        /// Payload bytes of the current write request, cleared and refilled by PopulateCommandData.
        /// </summary>
        ArrayList lstCommandData = new ArrayList();
        /// <summary>
        /// Read cursor into the reply array. The parsers set it to the first value byte, and
        /// GetCommandValue moves it past each value it decodes.
        /// </summary>
        private int currIndex=0;
       
        #region ICommand Members

        /// <summary>
        /// Returns -1 with an empty response when Command is neither click read nor click write or
        /// the parameter type has no case; CommandID is then left at 0xFF. Only element 0's
        /// parameter type chooses the case, so the section needs at least one element, and the
        /// other elements' types are not looked at here.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList response)
        {
            int ret = -1;
            response = new ArrayList();
            CommandID = 0xFF;
            UniqueParameterID UParamID = Utilities.GetParameterType(section.GetSectionElements()[0].UniqueParameterID);
            switch (Command)
            {
                case ZenithCommand.CLICK_READ:
                    // ReadHourMeterValueRequest, ReadHrMtrMaintTrgersRequest and
                    // ReadHrMtrMaintTrgersExtnRequest all call GetReadRequestCommand. Across those
                    // cases the bytes therefore differ only in CommandID and in the unit type
                    // derived from the same parameter type. Association ("03") and timer status
                    // ("05") use their own layouts.
                    switch (UParamID.ParameterType)
                    {
                            case "00":
                            CommandID = (int)HourMeterCommands.READ_HOUR_METER_VALUE;
                            ret = ReadHourMeterValueRequest(section, out response);
                            break;
                            case "01":
                            CommandID = (int)HourMeterCommands.READ_HOUR_METER_VALUE;
                            ret = ReadHourMeterValueRequest(section, out response);
                            break;
                            case "02":
                            CommandID = (int)HourMeterCommands.READ_HRMTR_MAINTTRGR_EXTN;
                            ret = ReadHourMeterValueRequest(section, out response);
                            break;
                            case "03":
                            CommandID = (int)HourMeterCommands.READ_HRMTR_ASSOC;
                            ret = ReadAssociationRequest(section, out response);
                            break;
                            case "04":
                            CommandID = (int)HourMeterCommands.READ_HRMTR_MAINTTRGR_EXTN;
                            ret = ReadHrMtrMaintTrgersExtnRequest(section, out response);
                            break;
                            case "05":
                            CommandID = (int)HourMeterCommands.READ_HRMTRTRGR_TMR_STS;
                            // The timer status request is the command byte alone.
                            ret = ReadHrMtrTmrStatusRequest(section, out response);
                            break;
                            case "06":
                            CommandID = (int)HourMeterCommands.READ_HRMTR_MAINTTRGR;
                            ret = ReadHrMtrMaintTrgersRequest(section, out response);
                            break;
                            case "07":
                            CommandID = (int)HourMeterCommands.READ_HRMTR_MAINTTRGR;
                            ret = ReadHourMeterValueRequest(section, out response);
                            break;
                            case "08":
                            CommandID = (int)HourMeterCommands.READ_HOUR_METER_VALUE;
                            ret = ReadHrMtrMaintTrgersExtnRequest(section, out response);
                            break;
                            case "09":
                            CommandID = (int)HourMeterCommands.READ_HRMTR_MAINTTRGR;
                            ret = ReadHrMtrMaintTrgersExtnRequest(section, out response);
                            break;
                            case "10":
                            CommandID = (int)HourMeterCommands.READ_HOUR_METER_VALUE;
                            ret = ReadHrMtrMaintTrgersExtnRequest(section, out response);
                            break;
                    }
                    break;
                case ZenithCommand.CLICK_WRITE:
                    // Write cases "00", "01", "02" and "04" all reach GetWriteRequestCommand,
                    // while "03" builds the association layout with no unit type byte. Any other
                    // type leaves ret at -1.
                    switch (UParamID.ParameterType)
                    {
                        case "00":
                            CommandID = (int)HourMeterCommands.WRITE_HOUR_METER_VALUE;
                            ret = WriteHourMeterValueRequest(section, out response);
                            break;
                        case "01":
                            CommandID = (int)HourMeterCommands.WRITE_HOUR_METER_VALUE;
                            ret = WriteHourMeterValueRequest(section, out response);
                            break;
                        case "02":
                            CommandID = (int)HourMeterCommands.WRITE_HRMTR_MAINTTRGR_EXTN;
                            ret = WriteHourMeterValueRequest(section, out response);
                            break;
                        case "03":
                            CommandID = (int)HourMeterCommands.WRITE_HRMTR_ASSOC;
                            ret = WriteAssociationRequest(section, out response);
                            break;
                        case "04":
                            CommandID = (int)HourMeterCommands.WRITE_HRMTR_MAINTTRGR_EXTN;
                            ret = WriteHrMtrMaintTrgersRequest(section, out response);
                            break;
                       
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Byte 0 of the reply must echo one of the HourMeterCommands values; any other value
        /// returns 0 and leaves section untouched. section is passed by ref because the read
        /// parsers replace it with a new Section object.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            int ret=0;
            switch (response[0])
            {
                case (int)HourMeterCommands.READ_HOUR_METER_VALUE:
                    ret = ReadHourMeterValueResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.WRITE_HOUR_METER_VALUE:
                    ret = WriteHourMeterValueResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.READ_HRMTR_MAINTTRGR:
                    ret = ReadHrMtrMaintTrgersResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.WRITE_HRMTR_MAINTTRGR:
                    ret = WriteHrMtrMaintTrgersResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.READ_HRMTR_MAINTTRGR_EXTN:
                    ret = ReadHrMtrMaintTrgersExtnResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.WRITE_HRMTR_MAINTTRGR_EXTN:
                    ret = WriteHrMtrMaintTrgersExtnResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.READ_HRMTR_ASSOC:
                    ret = ReadHrMtrAssocResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.WRITE_HRMTR_ASSOC:
                    ret = WriteHrMtrAssocResponse(response, ref section);
                    break;
                case (int)HourMeterCommands.READ_HRMTRTRGR_TMR_STS:
                    ret = ReadHrMtrTmrStatusResponse(response, ref section);
                    break;
            }
            return ret;
        }       

        #region Common for the intellisets commands

        public void SetElement()
        {

        }       

        public void GetElement()
        {
        }

        #endregion Common for the intellisets commands        
        #endregion ICommand Members

        #region Private Methods

        #region Request Methods

        /// <summary>
        /// Sends CommandID, ValidBitMapBits and then the bitmap entries last to first, with no unit
        /// type byte and no values. The Utilities calls run in a fixed order: create, set one bit
        /// per element's enumeration ID, then read back the list and the valid-bit value.
        /// </summary>
        private int ReadAssociationRequest(ISection section, out ArrayList LstMsg)
        {
            LstMsg = new ArrayList();
            int retVal = 0;
            Utilities.CreateBitMappedList();
            foreach (SectionElement element in section.GetSectionElements())
            {
                UniqueParameterID UParamID = Utilities.GetParameterType(element.UniqueParameterID);
                Utilities.SetBitMappedList(UParamID.EnumerationId);
            }
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();            
            LstMsg.Add(CommandID);
            LstMsg.Add(ValidBitMapBits);
            for (int i = BitMappedList.Count - 1; i >= 0; i--)
            {
                // byte.Parse of the entry's text accepts whatever numeric type the list holds, and
                // it throws for a value above 255.
                LstMsg.Add(byte.Parse(BitMappedList[i].ToString()));
            }
            return retVal;
        }

        private int ReadHourMeterValueRequest(ISection section, out ArrayList LstMsg)
        {
            return GetReadRequestCommand(section, out LstMsg);
        }

        private int ReadHourMeterValueResponse(byte[] response, ref ISection section)
        {

            return ParseReadResponse(response, ref section);
        }

        private int WriteHourMeterValueRequest(ISection section, out ArrayList LstMsg)
        {
            return GetWriteRequestCommand(section, out LstMsg);
        }

        /// <summary>
        /// Write replies here are not inspected: 0 is returned whatever the status byte says, as in
        /// the other write-response methods except the association one.
        /// </summary>
        private int WriteHourMeterValueResponse(byte[] response, ref ISection section)
        {
            return 0;
        }

        /// <summary>
        /// Uses the same header as ReadAssociationRequest, followed by the encoded values of the
        /// flagged elements. The values follow ascending enumeration ID order, not section order:
        /// elements with IDs 5 then 1 send ID 1's bytes before ID 5's.
        /// </summary>
        private int WriteAssociationRequest(ISection section, out ArrayList LstMsg)
        {

            int iRetVal = 0;
            LstMsg = new ArrayList();
            ISectionElement[] element = section.GetSectionElements();
            Utilities.CreateBitMappedList();
            foreach (SectionElement e in element)
            {
                UniqueParameterID UParamID = Utilities.GetParameterType(e.UniqueParameterID);
                Utilities.SetBitMappedList(UParamID.EnumerationId);
                ArrayList dataList = GetElementData(e);
                // The indexer replaces an earlier entry for the same ID instead of throwing.
                USBDataDict[UParamID.EnumerationId] = dataList;
            }
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();
            LstMsg.Add(CommandID);
            LstMsg.Add(ValidBitMapBits);
            for (int i = BitMappedList.Count-1; i >=0; i--)
            {
                LstMsg.Add(byte.Parse(BitMappedList[i].ToString()));
            }
            // Must run after BitMappedList is refreshed, since it picks payload entries by those
            // bits.
            PopulateCommandData();
            for (int i = 0; i < lstCommandData.Count; i++)
            {
                LstMsg.Add((byte)lstCommandData[i]);
            }
            return iRetVal;
        }

        private int ReadHrMtrMaintTrgersRequest(ISection section, out ArrayList LstMsg)
        {
            return GetReadRequestCommand(section, out LstMsg);
        }

        private int ReadHrMtrMaintTrgersResponse(byte[] response, ref ISection section)
        {
            return ParseReadResponse(response, ref section);
        }

        private int WriteHrMtrMaintTrgersRequest(ISection section, out ArrayList LstMsg)
        {
            return GetWriteRequestCommand(section, out LstMsg);
        }

        private int WriteHrMtrMaintTrgersResponse(byte[] response, ref ISection section)
        {
            return 0;
        }

        private int ReadHrMtrMaintTrgersExtnRequest(ISection section, out ArrayList LstMsg)
        {
            return GetReadRequestCommand(section, out LstMsg);
        }
        private int ReadHrMtrMaintTrgersExtnResponse(byte[] response, ref ISection section)
        {
            return ParseReadResponse(response, ref section);
        }
        private int WriteHrMtrMaintTrgersExtnRequest(ISection section, out ArrayList LstMsg)
        {
            return GetWriteRequestCommand(section, out LstMsg);
        }
        private int WriteHrMtrMaintTrgersExtnResponse(byte[] response, ref ISection section)
        {
            return 0;
        }

        private int ReadHrMtrAssocRequest(ISection section, out ArrayList LstMsg)
        {
            return GetReadRequestCommand(section, out LstMsg);
        }

        /// <summary>
        /// Uses the same layout as ParseReadResponse without the unit type byte. The status is at
        /// byte 1, the element count at byte 2, and the default bitmap, validity bitmap and values
        /// follow from byte 3. A nonzero status is returned as is and section is left unchanged.
        /// </summary>
        private int ReadHrMtrAssocResponse(byte[] response, ref ISection section)
        {
            int retVal = 0;
            int i = 0;
            byte status = response[1];
          
            if (status != 0)
            {
                return status;
            }
            byte noOfBytes = response[2];            
            // Each map's length is the count divided by 8, rounded up: a count of 10 gives 1 + 1 =
            // 2 bytes.
            byte bitMapLength = Convert.ToByte((noOfBytes) / 8);          
            if (noOfBytes % 8 > 0)
                bitMapLength++;
            byte[] defaultMap = new byte[bitMapLength];
            byte[] validBitMap = new byte[bitMapLength];
            currIndex = 3;
            byte[] defaultBitMap = new byte[bitMapLength];
            for (i = 0; i < bitMapLength; i++)
            {
                // The map arrives last entry first, the same order in which requests send
                // BitMappedList. Reversing it puts IDs 0-7 in index 0, which is where BitArray
                // takes bits 0-7 from.
                defaultBitMap[bitMapLength - i - 1] = response[currIndex + i];
            }
            currIndex += bitMapLength;
            byte[] isValidBitMap = new byte[bitMapLength];
            for (i = 0; i < bitMapLength; i++)
            {
                isValidBitMap[bitMapLength - i - 1] = response[currIndex + i];
            }
            currIndex += bitMapLength;
            int length = response.Length;
            //set isection element in the dictionary
            PopulateISectionDictionary(section);

            BitArray isValid = new BitArray(isValidBitMap);
            BitArray defaultDevice = new BitArray(defaultBitMap);
            // Only IDs flagged in the default map are touched. Flagged valid ones take value bytes
            // in ascending ID order; flagged invalid ones get the message text and take no bytes.
            for (i = 0; i < noOfBytes; i++)
            {
                if (defaultDevice.Get(i))
                {
                    if (isValid.Get(i))
                    {
                        SetSectionElement(i, response);
                    }
                    else
                    {
                        //add data to isection for invalid element read
                        SetSectionElement(i, "Invalid Element Read");
                    }
                }
            }
            ArrayList sectionColl = new ArrayList();
            IDictionaryEnumerator dictEnumerator = iSections.GetEnumerator();
            while (dictEnumerator.MoveNext())
            {
                sectionColl.Add(dictEnumerator.Value);
            }
            // The returned section is a new object built from iSections in dictionary enumeration
            // order, and elements without a UniqueParameterID are left out of it.
            section = new Section();
            section.SetSectionElements(sectionColl);
            return retVal;
        }

        private int WriteHrMtrAssocRequest(ISection section, out ArrayList LstMsg)
        {
            return GetWriteRequestCommand(section, out LstMsg);
        }

        private int WriteHrMtrAssocResponse(byte[] response, ref ISection section)
        {
            // Any nonzero status collapses to 1.
            if (response[1] == 0)
                return 0;
            else return 1;

        }

        private int ReadHrMtrTmrStatusRequest(ISection section, out ArrayList LstMsg)
        {
            int retVal =0;
            LstMsg = new ArrayList();
            LstMsg.Add(CommandID);
            return retVal;
        }
        
        #endregion

        #region Response Methods

        /// <summary>
        /// Only the first element is set, from bit 0 of byte 2, to "True" or "False": the inner
        /// loop runs once and the outer loop stops after one pass. Byte 1 is not checked, 0 is
        /// always returned, and an empty section changes nothing.
        /// </summary>
        private int ReadHrMtrTmrStatusResponse(byte[] response, ref ISection section)
        {
            int retVal = 0;
            ISectionElement[] isections = section.GetSectionElements();

            for (int j = 0; j < isections.Length; j++)
            {
                ISectionElement isection = isections[j];
                BitArray bits = new BitArray(new byte[] { response[2] });
                for (int i = 0; i < 1; i++)
                {
                    if (bits.Get(i))
                    {
                        isection.Value = true.ToString();
                    }
                    else
                    {
                        isection.Value = false.ToString();

                    }
                }
                break;
               
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Decodes one value at currIndex according to the element's Type and advances currIndex by
        /// the bytes read. It returns null and leaves the cursor where it was if the ID is not in
        /// iSections or the Type is none of the three. In that case the next value is read from the
        /// same offset.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] data)
        {
            string value = null;
            byte[] temp = null;
            if (iSections.ContainsKey(enumerationID))
            {
                if (iSections[enumerationID] != null)
                {

                    ISectionElement element = iSections[enumerationID];
                    int glength = element.BitLength / 8;
                    switch (element.Type)
                    {
                        case "System.Int32":
                            temp = new byte[glength];
                            Buffer.BlockCopy(data, currIndex, temp, 0, glength);
                            // ToInt32 needs at least 4 bytes, so a System.Int32 element with
                            // BitLength under 32 throws here. SetSectionElement passes the
                            // exception on to the caller.
                            int val = BitConverter.ToInt32(temp, 0);
                            value = val.ToString();
                            currIndex += glength;
                            break;
                        case "System.Int8":
                            temp = new byte[glength];
                            Buffer.BlockCopy(data, currIndex, temp, 0, glength);
                            // The first byte is read unsigned, 0-255. Any further bytes of
                            // BitLength are skipped by the cursor but not used.
                            int n = temp[0];
                            value = n.ToString();
                            currIndex += glength;
                            break;
                        // Always reads three bytes, whatever BitLength says, widened into a zeroed
                        // four-byte buffer. Bytes 10 27 00 give 0x002710 = 10000 on a
                        // little-endian host.
                        case "Hours":
                            temp = new byte[4];
                            glength = 3;
                            Buffer.BlockCopy(data, currIndex, temp, 0, glength);
                            int num = BitConverter.ToInt32(temp, 0);
                            value = num.ToString();
                            currIndex += glength;
                            break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Copies the encoded bytes into an ArrayList of boxed bytes, the form that
        /// PopulateCommandData unboxes with a (byte) cast.
        /// </summary>
        private ArrayList GetElementData(ISectionElement element)
        {
            ArrayList dataColl = new ArrayList();
            byte[] sectionData = GetElementValue(element);
            foreach (byte val in sectionData)
            {
                dataColl.Add(val);
            }
            return dataColl;
        }

        /// <summary>
        /// Get the actual data to be send through the USB, against the element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private byte[] GetElementValue(ISectionElement element)
        {
            // Parses element.Value as an int and keeps the low BitLength/8 bytes of BitConverter's
            // output. Any other Type returns null, so GetElementData needs one of these three
            // Types. A "System.Int32" with BitLength above 32 asks BlockCopy for more than the
            // four bytes that exist.
            byte[] val = null;
            int num;
            string Type = element.Type;
            int glength = element.BitLength / 8;
            switch (Type)
            {
                case "System.Int32":
                    val = new byte[glength];
                    num = int.Parse(element.Value);
                    Buffer.BlockCopy(BitConverter.GetBytes(num), 0, val, 0, glength);
                    break;
                case "System.Int8":
                    val = new byte[glength];
                    num = int.Parse(element.Value);
                    // Values outside 0-255 wrap: 300 is stored as 44.
                    val[0] = (byte)num;
                    break;
                // "Hours" with BitLength 24 and value "1000" gives E8 03 00 on a little-endian
                // host.
                case "Hours":
                    val = new byte[glength];
                    num = int.Parse(element.Value);
                    Buffer.BlockCopy(BitConverter.GetBytes(num), 0, val, 0, glength);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Populate Command data against bitMophedList
        /// </summary>
        private void PopulateCommandData()
        {
            // Walks every bit of the current bitmap from 0 upward and appends the stored bytes of
            // each set ID, so the payload follows enumeration ID order. Each set bit needs an
            // entry in USBDataDict, because the Dictionary indexer throws for a missing key.
            lstCommandData.Clear();
            byte[] bitMapArr = new byte[BitMappedList.Count];
            for (int i = 0; i < BitMappedList.Count; i++)
            {
                // This unboxing cast needs the entries to be stored as bytes, whereas the request
                // loops use byte.Parse on the text.
                bitMapArr[i] = (byte)BitMappedList[i];
            }
            BitArray commandData = new BitArray(bitMapArr);
            for (int i = 0; i < commandData.Count; i++)
            {
                if (commandData.Get(i))
                {
                    if (USBDataDict[i] != null)
                    {
                        ArrayList data = USBDataDict[i];
                        for (int j = 0; j < data.Count; j++)
                        {
                            lstCommandData.Add((byte)data[j]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the decoded text only when GetCommandValue returns a value. Decoding exceptions
        /// are rethrown to the parser.
        /// </summary>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            string Value = null;
            try
            {
                Value = GetCommandValue(enumerationID, ipData);
            }
            catch
            {
                throw;
            }
            if (Value != null)
            {
                if (iSections.ContainsKey(enumerationID))
                {
                    if (iSections[enumerationID] != null)
                    {
                        (iSections[enumerationID] as SectionElement).Value = Value;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the message as the element's Value without moving currIndex, so an invalid
        /// element takes no room in the value area.
        /// </summary>
        private void SetSectionElement(int enumerationID, string errorMessage)
        {
            if (iSections.ContainsKey(enumerationID))
            {
                if (iSections[enumerationID] != null)
                {
                    (iSections[enumerationID] as SectionElement).Value = errorMessage;
                }
            }
        }

        /// <summary>
        /// Clears and refills iSections. Elements with a null UniqueParameterID are left out, and
        /// two elements with the same enumeration ID make Dictionary.Add throw.
        /// </summary>
        private void PopulateISectionDictionary(ISection section)
        {
            iSections.Clear();
            foreach (SectionElement element in section.GetSectionElements())
            {
                if (element.UniqueParameterID != null)
                {
                    UniqueParameterID UParamID = Utilities.GetParameterType(element.UniqueParameterID);
                    iSections.Add(UParamID.EnumerationId, element as ISectionElement);
                }
            }
        }

        /// <summary>
        /// Get Write Command based on isection elements
        /// </summary>
        /// <param name="section"></param>
        /// <param name="LstMsg"></param>
        /// <returns></returns>
        private int GetWriteRequestCommand(ISection section, out ArrayList LstMsg)
        {
            // Layout: CommandID, unit type, ValidBitMapBits, the bitmap entries last to first,
            // then the values of the flagged IDs in ascending order.
            int retVal = 0;
            LstMsg = new ArrayList();
            ISectionElement[] element = section.GetSectionElements();
            byte unitType = 0;
            // Only element 0's parameter type sets the unit type. "00" gives 0, "01" and "04" give
            // 1, "02" gives 2, and any other type keeps 0.
            foreach (ISectionElement ele in element)
            {
                SectionElement e = ele as SectionElement;
                UniqueParameterID UParamID = Utilities.GetParameterType(e.UniqueParameterID);
                switch (UParamID.ParameterType)
                {
                    case "00":
                        unitType = 0;
                        break;
                    case "01":
                        unitType = 1;
                        break;
                    case "02":
                        unitType = 2; break;
                    case "04":
                        unitType = 1;
                        break;
                }
                break;
            }
            Utilities.CreateBitMappedList();
            // Elements without a UniqueParameterID add neither a bit nor data.
            foreach (SectionElement e in element)
            {
                if (e.UniqueParameterID != null)
                {
                    UniqueParameterID UParamID = Utilities.GetParameterType(e.UniqueParameterID);
                    Utilities.SetBitMappedList(UParamID.EnumerationId);
                    ArrayList dataList = GetElementData(e);
                    USBDataDict[UParamID.EnumerationId] = dataList;
                }
            }
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();
            LstMsg.Add(CommandID);
            LstMsg.Add(unitType);
            LstMsg.Add(ValidBitMapBits);
            for (int i = BitMappedList.Count-1; i >=0; i--)
            {
                LstMsg.Add(byte.Parse(BitMappedList[i].ToString()));
            }
            PopulateCommandData();
            for (int i = 0; i < lstCommandData.Count; i++)
            {
                LstMsg.Add((byte)lstCommandData[i]);
            }
            return retVal;

        }

        /// <summary>
        /// Builds the same header as GetWriteRequestCommand but no values. The unit type table adds
        /// "06", "07" and "08" as 2 and "09" and "10" as 1, while "03" and "05" keep 0.
        /// </summary>
        private int GetReadRequestCommand(ISection section, out ArrayList LstMsg)
        {

            int retVal = 0;
            LstMsg = new ArrayList();
            byte unitType = 0;
            ISectionElement[] element = section.GetSectionElements();
            foreach (ISectionElement ele in element)
            {
                SectionElement e = ele as SectionElement;
                UniqueParameterID UParamID = Utilities.GetParameterType(e.UniqueParameterID);
                switch (UParamID.ParameterType)
                {
                    case "00":
                        unitType = 0;
                        break;
                    case "01":
                        unitType = 1;
                        break;
                    case "02":
                        unitType = 2; break;
                    case "04":
                        unitType = 1;
                        break;
                    case "06":
                        unitType = 2;
                        break;
                    case "07":
                        unitType = 2;
                        break;
                    case "08":
                        unitType = 2;
                        break;
                    case "09":
                        unitType = 1;
                        break;
                    case "10":
                        unitType = 1;
                        break;
                }
                break;
            }
            Utilities.CreateBitMappedList();
            foreach (SectionElement e in element)
            {
                if (e.UniqueParameterID != null)
                {
                    UniqueParameterID UParamID = Utilities.GetParameterType(e.UniqueParameterID);
                    Utilities.SetBitMappedList(UParamID.EnumerationId);
                }
            }
            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();
            LstMsg.Add(CommandID);
            LstMsg.Add(unitType);
            LstMsg.Add(ValidBitMapBits);
            for (int i = BitMappedList.Count - 1; i >= 0; i--)
            {
                LstMsg.Add(byte.Parse(BitMappedList[i].ToString()));
            }
            return retVal;
        }

        /// <summary>
        /// Reply layout: the echoed command at 0, status at 1, unit type at 2, element count at 3,
        /// then the default bitmap, validity bitmap and values. A nonzero status is returned at
        /// once. Example: a count of 10 gives 2-byte maps at 4-5 and 6-7, with values from 8;
        /// received default bytes 02 05 are reversed to 05 02, which flags IDs 0, 2 and 9.
        /// </summary>
        private int ParseReadResponse(byte[] response, ref ISection section)
        {
            int retVal = 0;
            int i = 0;            
            byte status = response[1];
            if (status != 0)
            {
                return status;
            }
            byte unitType = response[2];          
            byte noOfBytes = response[3];            
            byte bitMapLength = Convert.ToByte((noOfBytes) / 8);          
            if (noOfBytes % 8 > 0)
                bitMapLength++;
            byte[] defaultMap = new byte[bitMapLength];
            byte[] validBitMap = new byte[bitMapLength];
            currIndex = 4;
            byte[] defaultBitMap = new byte[bitMapLength];
            for (i = 0; i < bitMapLength; i++)
            {
                defaultBitMap[bitMapLength - i - 1] = response[currIndex + i];
            }
            currIndex += bitMapLength;
            byte[] isValidBitMap = new byte[bitMapLength];
            for (i = 0; i < bitMapLength; i++)
            {
                isValidBitMap[bitMapLength - i - 1] = response[currIndex + i];
            }
            currIndex += bitMapLength;
            int length = response.Length;
            PopulateISectionDictionary(section);
            BitArray isValid = new BitArray(isValidBitMap);
            BitArray defaultDevice = new BitArray(defaultBitMap);
            // The loop bound is the count from byte 3, so an ID at or above it is not read even if
            // its bit is set.
            for (i = 0; i < noOfBytes; i++)
            {
                if (defaultDevice.Get(i))
                {
                    if (isValid.Get(i))
                    {
                        SetSectionElement(i, response);
                    }
                    else
                    {
                        SetSectionElement(i, "Invalid Element Read");
                    }
                }
            }
            ArrayList sectionColl = new ArrayList();
            IDictionaryEnumerator dictEnumerator = iSections.GetEnumerator();
            while (dictEnumerator.MoveNext())
            {
                sectionColl.Add(dictEnumerator.Value);
            }
            section = new Section();
            section.SetSectionElements(sectionColl);
            return retVal;
        }
        #endregion Private Methods
    }
}
