/*
 * Encodes and decodes the I/O control command set. CreateRequest turns a ZenithCommand and an
 * ISection into the command-data bytes of a request, and ProcessResponse routes a reply's command
 * data, by its first byte, to a parser that writes values back into the section's elements.
 * Request builders take the sensor or actuator type from the first element, mark each element's
 * enumeration id in a bitmap kept inside Utilities, and append that bitmap after a short header.
 * Parsers read a status byte, a bit count and two bitmaps of that many bits, then find elements by
 * enumeration id through the iSections dictionary. The lstCommandData list and the currIndex
 * cursor are fields kept across calls, so calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using Renritia.Common;
using System.Collections;
using static Renritia.Common.Members;

namespace PriveDor
{
    class IOControlCommand : ICommand
    {
        /// <summary>
        /// Data bytes that GetCommandMessage appends after the bitmap; only
        /// CreateWriteOverrideDataRequest fills it, and every other path that emits it clears it
        /// first.
        /// </summary>
        ArrayList lstCommandData = new ArrayList();
        Dictionary<int, ArrayList> dictUSBData = new Dictionary<int, ArrayList>();
        /// <summary>
        /// Bitmap bytes copied from Utilities.GetBitMappedList after the elements' enumeration ids
        /// are marked; every message builder emits them from the last entry to the first.
        /// </summary>
        ArrayList bitMappedList = new ArrayList();
        private byte commandID;
        /// <summary>
        /// Parsed as a number from the first section element's ParameterType when a request is
        /// built, and overwritten from byte 2 of a read-data reply.
        /// </summary>
        private byte typeOfSenOrActuator;
        /// <summary>
        /// 0 for a read-data request and 1 for a read-override-data request; both use command ID
        /// 0x02, so this byte is what tells them apart on the wire.
        /// </summary>
        private byte valueType;
        private byte validBitMapBits;
        private byte state;
        /// <summary>
        /// Read cursor into the response array: ParseReadDataResponse sets it to the first value
        /// byte and GetCommandValue moves it past each 8- or 32-bit value it decodes.
        /// </summary>
        private int currIndex ;        
        private static byte[] tBitArray = new byte[1];
        /// <summary>
        /// Elements of the section being parsed, keyed by enumeration id, so a bit index in a reply
        /// bitmap leads straight to its element.
        /// </summary>
        Dictionary<int, ISectionElement> iSections = new Dictionary<int, ISectionElement>();

        #region ICommand Members
        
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

        
        public System.Collections.ArrayList BitMappedList
        {
            get { return bitMappedList; }
            set { bitMappedList = value; }
        }
      
        public byte ValueType
        {
            get { return valueType; }
            set { valueType = value; }
        }

        public byte TypeOfSenOrActuator
        {
            get { return typeOfSenOrActuator; }
            set { typeOfSenOrActuator = value; }
               
        }

        public byte State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// CommandID is set before the builder runs because every builder writes it as the first
        /// byte. A ZenithCommand not handled here leaves CommandID at 0xFF and LstRet empty and
        /// returns -1, which MessageRequest treats as failure; every builder called here returns 0.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList LstRet)
        {
            int retValue = -1;
            LstRet = new System.Collections.ArrayList();
            CommandID = 0xFF;
            switch (Command)
            {
                 case ZenithCommand.OverrideAccessControlRead:
                    CommandID=0x00;
                    retValue= CreateOverrideAccessControlReadRequest(section, out LstRet);
                    break;
                case ZenithCommand.OverrideAccessControlWrite:
                    CommandID = 0x01;
                    retValue= CreateOverrideAccessControlWriteRequest(section, out LstRet);
                    break;
                 case ZenithCommand.ReadData:
                    CommandID = 0x02;
                    retValue= CreateReadDataRequest(section, out LstRet);                    
                    break;
                case ZenithCommand.ReadOverrideData:
                     CommandID = 0x02;
                     retValue = CreateReadOverrideDataRequest(section, out LstRet);                     
                    break;
                case ZenithCommand.WriteOverrideData:
                    CommandID = 0x03;
                    retValue = CreateWriteOverrideDataRequest(section, out LstRet);                    
                     break;
                
                case ZenithCommand.ReadOverrideFlag:
                    CommandID = 0x04;
                    retValue = CreateReadOverrideFlagRequest(section, out LstRet);                    
                    break;
                case ZenithCommand.WriteOverrideFlag:
                    CommandID = 0x05;
                    retValue = CreateWriteOverrideFlagRequest(section, out LstRet);                    
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Dispatches on the command ID echoed in byte 0. A reply shorter than two bytes returns
        /// 107, the same code the parsers use for a truncated reply; an unknown command ID returns
        /// 0 and leaves the section untouched.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            if (response == null || response.Length < 2)
            {
                return 107;
            }
            byte CommandId = response[0];
            int retValue = 0;
            switch(CommandId)
            {
                case 0x00:
                    retValue = ParseOverrideAccessControlReadResponse(response, ref section);
                    break;
                case 0x01:
                    retValue = ParseOverrideAccessControlWriteResponse(response, ref section);
                    break;

                case 0x02:
                    retValue = ParseReadDataResponse(response, ref section);
                    break;
                case 0x03:
                    retValue = ParseWriteOverrideDataResponse(response, ref section);
                break;
                case 0x04:
                    retValue = ParseReadOverrideFlagResponse(response, ref section);
                    break;
                case 0x05:
                    retValue = ParseWriteOverrideFlagResponse(response, ref section);
                    break;
            }
            return retValue;
        }

        public void SetElement()
        {
        }
        public void GetElement()
        {
        }
        #endregion
        #region  Override Access Control Read


        /// <summary>
        /// The request is the single command ID byte; the section is not read.
        /// </summary>
        private int CreateOverrideAccessControlReadRequest(ISection section, out ArrayList LstRet)
        {
            int tcode = 0;            
            ArrayList lstCommandData = new ArrayList();
            lstCommandData.Add(CommandID);           

            LstRet = lstCommandData;
            return tcode;
        }

        /// <summary>
        /// Byte 1 of the reply is stored as a decimal string in the first element only, since the
        /// loop breaks after one pass; a section with no elements is left as it is.
        /// </summary>
        private int ParseOverrideAccessControlReadResponse(byte[] response,ref ISection section)
        {           
            CommandID = response[0];
            ISectionElement[] ses = section.GetSectionElements();
            for (int i = 0; i < ses.Length; i++)
            {
               ((SectionElement)ses[i]).Value = response[1].ToString();
                break;
            }
                
            return 0;
        }
        #endregion
        #region  Override Access Control Write

        /// <summary>
        /// Sends [CommandID, value], where value is the first element's Value parsed as a byte; a
        /// null Value sends 0, and text that is not a number from 0 to 255 makes byte.Parse throw.
        /// </summary>
        private int CreateOverrideAccessControlWriteRequest(ISection section, out ArrayList LstRet)
        {
            int tcode = 0;
            byte value = 0;


            ISectionElement[] ses = section.GetSectionElements();
            for (int i = 0; i < ses.Length; i++)
            {
                SectionElement se = (SectionElement)ses[i];
                if (se.Value == null)
                {
                    break;
                }
                else
                {
                    value = byte.Parse(se.Value);
                    break;
                }
            }
            ArrayList lstCommandData = new ArrayList();
            lstCommandData.Add(CommandID);
            lstCommandData.Add(value);

            LstRet = lstCommandData;
            return tcode;
        }

        /// <summary>
        /// Handled like the read reply: byte 1 becomes the first element's Value.
        /// </summary>
        private int ParseOverrideAccessControlWriteResponse(byte[] response, ref ISection section)
        {
            CommandID = response[0];
            ISectionElement[] ses = section.GetSectionElements();
            for (int i = 0; i < ses.Length; i++)
            {
                ((SectionElement)ses[i]).Value = response[1].ToString();
                break;
            }
            return 0;
        }
       
        #endregion
        #region  Read Data
        
        /// <summary>
        /// Builds [CommandID, type, ValueType 0, ValidBitMapBits, bitmap bytes] through
        /// GetReadCommandMessage. The bitmap is built inside Utilities, so CreateBitMappedList has
        /// to come before the SetBitMappedList calls and the two Get calls after them. Elements
        /// with no UniqueParameterID or no known parameter type are left out of the bitmap.
        /// </summary>
        private int CreateReadDataRequest(ISection section, out ArrayList ips)
        {
            int tcode = 0;
            ISectionElement[] se = section.GetSectionElements();
            for (int i = 0; i < se.Length; i++)
            {
                UniqueParameterID ParamType = Utilities.GetParameterType(((SectionElement)se[i]).UniqueParameterID);
                // Only the first element sets the type, so a section mixing sensor types still
                // sends one type byte.
                TypeOfSenOrActuator = byte.Parse(ParamType.ParameterType);
                break;
            }

            ValueType = 0;
            Utilities.CreateBitMappedList();
            foreach (SectionElement se1 in se)
            {
                if (se1.UniqueParameterID != null)
                {
                    UniqueParameterID ParamType = Utilities.GetParameterType(se1.UniqueParameterID);
                    if (ParamType != null)
                    {
                        Utilities.SetBitMappedList(ParamType.EnumerationId);
                    }
                }
            }

            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();

            ips = GetReadCommandMessage();
            return tcode;
        }

        /// <summary>
        /// Reply layout: [command ID, status, type, value type, bit count N, first bitmap, second
        /// bitmap, values], each bitmap ceil(N/8) bytes. A nonzero status byte is returned as is,
        /// and a reply too short for the header and both bitmaps returns 107. For each bit set in
        /// the first bitmap, a set bit in the second means a value is decoded from the value area,
        /// and a clear bit stores "Invalid Element Read". The caller's section is then replaced by
        /// a new Section holding the dictionary's elements.
        /// </summary>
        private int ParseReadDataResponse(byte[] response, ref ISection section)
        {
            int index = 0;     
            int statuscode = 0;            
            byte CommandID = response[1];
            if (CommandID > 0)
            {
                return CommandID;
            }
            if (response.Length < 5)
            {
                return 107;
            }
            this.TypeOfSenOrActuator = response[2];
            this.ValueType = response[3];
            byte NoBits = response[4];
            // Rounds the bit count up to whole bytes: 10 bits gives 1 byte here, then 2 after the
            // remainder check.
            byte NoBytes = (byte)(NoBits / 8);
            if (NoBits % 8 > 0)
            {
                NoBytes += 1;
            }            
            // Needs the 5 header bytes plus both bitmaps; with N = 10 the reply must be at least 9
            // bytes.
            if (response.Length < 5 + 2 * NoBytes)
            {
                return 107;
            }
             byte[] lstValidBits = new byte[NoBytes];
             byte[] lstInValidBits = new byte[NoBytes];
            currIndex = 5;
            byte[] timeStamp = new byte[NoBytes];
            // Each bitmap block is stored in reverse byte order so that BitArray bit k matches
            // enumeration id k: with 2 bytes, response[5] goes to index 1 and response[6] to index
            // 0, which makes BitArray bit 9 bit 1 of response[5].
            for (index = 0; index < NoBytes; index++)
            {
                timeStamp[NoBytes - index - 1] = response[currIndex + index];
            }
            currIndex = currIndex + NoBytes;
            byte[] statusBits = new byte[NoBytes];
            for (index = 0; index < NoBytes; index++)
            {
                statusBits[NoBytes - index - 1] = response[currIndex + index];
            }
            // currIndex now points past both bitmaps, at the first value byte GetCommandValue will
            // read.
            currIndex = currIndex + NoBytes;
            int initial1 = response.Length;
            int finalLen = response.Length - currIndex;
            byte[] output=new byte[finalLen];
            Array.Copy(response, currIndex, output, 0, finalLen);
            //Populate the Dictionary - iSections;
            PopulateISectionDictionary(section);
            // bitStaus holds the first bitmap block, which picks the ids to report, and
            // bitTimeStamp the second, which marks each reported id valid or invalid.
            BitArray bitTimeStamp = new BitArray(statusBits);
            BitArray bitStaus = new BitArray(timeStamp);
            // Ids are visited in ascending order, so values in the value area must appear in that
            // same order, since GetCommandValue consumes them as it goes; 1-bit values are read by
            // position instead and take no space at currIndex.
            for (index = 0; index < NoBits; index++)
            {
                if (bitStaus.Get(index))
                {
                    if (bitTimeStamp.Get(index))
                    {
                        SetSectionElement(index, response);
                    }
                    else
                    {
                        SetSectionElement(index, "Invalid Element Read");
                    }
                }
            }
            // Collects every element, including those with no bit set, which keep their earlier
            // Value.
            ArrayList ises = new ArrayList();
            System.Collections.IDictionaryEnumerator ienum = (System.Collections.IDictionaryEnumerator)this.iSections.GetEnumerator();
            while (ienum.MoveNext())
            {
                ises.Add(ienum.Value);
            }
            // Replaces the caller's section through the ref parameter with a new Section built
            // from the collected elements.
            section = new Section();
            section.SetSectionElements(ises);
            return statuscode;
        }


        #endregion

        #region  Write Override Data
      
        /// <summary>
        /// Packs each element's Value into a bit array indexed by enumeration id: "1" sets the bit,
        /// anything else clears it. Example: id 10 with "1" is byte 1, bit 2, so lstCommandData
        /// becomes [0x00, 0x04], then reversed to [0x04, 0x00] so the highest byte is sent first.
        /// The message is [CommandID, type, ValidBitMapBits, bitmap, data] from GetCommandMessage.
        /// </summary>
        private int CreateWriteOverrideDataRequest(ISection section, out ArrayList lstRet)
        {
            int rc = 0;
            try
            {
                ISectionElement[] se = section.GetSectionElements();
                for (int i = 0; i < se.Length; i++)
                {
                    UniqueParameterID ParamType = Utilities.GetParameterType(((SectionElement)se[i]).UniqueParameterID);
                    TypeOfSenOrActuator = byte.Parse(ParamType.ParameterType);
                    break;
                }
                Utilities.CreateBitMappedList();
                this.lstCommandData.Clear();

                foreach (SectionElement se1 in se)
                {
                    UniqueParameterID ParamType = Utilities.GetParameterType(se1.UniqueParameterID);
                    Utilities.SetBitMappedList(ParamType.EnumerationId);
                    byte orByte = (byte)(ParamType.EnumerationId / 8);
                    byte shiftBytes = (byte)(ParamType.EnumerationId % 8);
                    // Pads the list with zero bytes so that index orByte exists before it is read.
                    CheckListContent(ref this.lstCommandData, orByte);
                    byte tByte = byte.Parse(this.lstCommandData[orByte].ToString());
                    BitArray tBitArray = new BitArray(new byte[] { tByte });
                    
                    if (se1.Value == "1")
                    {
                        tBitArray.Set(shiftBytes, true);
                    }
                    else
                    {
                        tBitArray.Set(shiftBytes, false);
                    }
                    byte modifiedByte = 0;
                    // Rebuilds the byte from its 8 bits, least significant first, so other ids
                    // sharing this byte keep their bits.
                    for (byte bCount = 0; bCount < tBitArray.Count; bCount++)
                    {
                        if (tBitArray[bCount])
                        {
                            modifiedByte |= (byte)(1 << bCount);
                        }
                        else
                        {
                            modifiedByte |= 0;
                        }
                    }
                    lstCommandData[orByte] = modifiedByte;
                }
                ArrayList lstNewCommandData = new ArrayList();
                int count = 0;
                // Copies the data bytes in reverse into a new list, which then replaces the field.
                int index = lstCommandData.Count - 1;
                while (count < lstCommandData.Count)
                {
                    lstNewCommandData.Add(lstCommandData[index]);
                    count += 1;
                    index -= 1;
                }
                lstCommandData = lstNewCommandData;

                BitMappedList = Utilities.GetBitMappedList();
                ValidBitMapBits = Utilities.GetValidBitMapBits();
                lstRet = GetCommandMessage();
                return rc;
            }
            catch (System.Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Reply layout: [command ID, status, bit count N, first bitmap, second bitmap], each
        /// bitmap ceil(N/8) bytes and stored reversed as in ParseReadDataResponse. A nonzero status
        /// is returned, and a short reply returns 107. For each id set in the first bitmap, the
        /// element's Value becomes "1" or "0" from the second bitmap; elements are changed in place
        /// and the section reference is kept.
        /// </summary>
        private int ParseWriteOverrideDataResponse(byte[] response, ref ISection section)
        {
            int tcode = 0;
            currIndex = 0;
            int status = 0;
            byte CommandID = response[1];
            if (CommandID > 0)
            {
                return CommandID;
            }

            // Length < 3 is tested first so response[2] is read only when it exists; (N + 7) / 8
            // is the same rounding as NoBytes, so with N = 12 the reply needs 3 + 2 * 2 = 7 bytes.
            if (response.Length < 3 || response.Length < 3 + 2 * ((response[2] + 7) / 8))
            {
                return 107;
            }
            byte NoBits = response[2];
            byte NoBytes = (byte)(NoBits / 8);
            if (NoBits % 8 > 0)
            {
                NoBytes += 1;
            }
            byte[] LstValidBits = new byte[NoBytes];
            byte[] LstInValidBits = new byte[NoBytes];
            currIndex += 3;
            byte[] TimeStamp = new byte[NoBytes];
            for (tcode = 0; tcode < NoBytes; tcode++)
            {
                TimeStamp[NoBytes - tcode - 1] = response[currIndex + tcode];
            }
            currIndex = currIndex + NoBytes;
            byte[] StatusStamp = new byte[NoBytes];
            for (tcode = 0; tcode < NoBytes; tcode++)
            {
                StatusStamp[NoBytes - tcode - 1] = response[currIndex + tcode];
            }
            currIndex = currIndex + NoBytes;
            //Populate the Dictionary - iSections;
            PopulateISectionDictionary(section);

            BitArray bit_TimeStamp = new BitArray(StatusStamp);
            BitArray bitStaus = new BitArray(TimeStamp);
            for (tcode = 0; tcode < NoBits; tcode++)
            {
                if (bitStaus.Get(tcode))
                {
                    if (bit_TimeStamp.Get(tcode))
                    {
                        SetSectionElement(tcode, true);
                    }
                    else
                    {
                        SetSectionElement(tcode, false);
                    }
                }
            }
            return status;
        }


        #endregion

        #region  Read Override Flag
        /// <summary>
        /// Creates Read Override Flag Requst
        /// </summary>
        /// <returns></returns>
        private int CreateReadOverrideFlagRequest(ISection section, out ArrayList LstRet)
        {
            // Builds [CommandID 0x04, type, ValidBitMapBits, bitmap bytes] through
            // GetCommandMessage; unlike the read-data requests it carries no ValueType byte.
            int tcode = 0;

            ISectionElement[] se = section.GetSectionElements();
            for (int i = 0; i < se.Length; i++)
            {
                UniqueParameterID ParamType = Utilities.GetParameterType(((SectionElement)se[i]).UniqueParameterID);
                TypeOfSenOrActuator = byte.Parse(ParamType.ParameterType);
                break;
            }
           
            Utilities.CreateBitMappedList();
            foreach (SectionElement secdata in se)
            {
                if (secdata.UniqueParameterID != null)
                {
                    UniqueParameterID ParamType = Utilities.GetParameterType(secdata.UniqueParameterID);
                    if (ParamType != null)
                    {
                        Utilities.SetBitMappedList(ParamType.EnumerationId);
                    }
                }
            }

            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();

            // Data bytes from an earlier write are not part of this request.
            lstCommandData.Clear();
            LstRet = GetCommandMessage();
            return tcode;
        }

        /// <summary>
        /// Parse Read Override Flag Response
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>
        private int ParseReadOverrideFlagResponse(byte[] response, ref ISection section)
        {
            // Same layout, length checks and bit handling as ParseWriteOverrideDataResponse: each
            // id set in the first bitmap gets "1" or "0" from the second.
            int tcode = 0;
            currIndex = 0;
            int statuscode = 0;
             byte CommandID = response[1];
            if (CommandID > 0)
            {
                return CommandID;
            }
            if (response.Length < 3 || response.Length < 3 + 2 * ((response[2] + 7) / 8))
            {
                return 107;
            }
            byte NoBits = response[2];
            byte NoBytes = (byte)(NoBits / 8);
            if (NoBits % 8 > 0)
            {
                NoBytes += 1;
            }
            byte[] LstValidBits = new byte[NoBytes];
            byte[] LstInValidBits = new byte[NoBytes];
            currIndex += 3;
            byte[] TimeStamp = new byte[NoBytes];
            for (tcode = 0; tcode < NoBytes; tcode++)
            {
                TimeStamp[NoBytes - tcode - 1] = response[currIndex + tcode];
            }
            currIndex = currIndex + NoBytes;
            byte[] StatusStamp = new byte[NoBytes];
            for (tcode = 0; tcode < NoBytes; tcode++)
            {
                StatusStamp[NoBytes - tcode - 1] = response[currIndex + tcode];
            }
            currIndex = currIndex + NoBytes;
            //Populate the Dictionary - iSections;
            PopulateISectionDictionary(section);
            BitArray bit_TimeStamp = new BitArray(StatusStamp);
            BitArray bitStaus = new BitArray(TimeStamp);
            for (tcode = 0; tcode < NoBits; tcode++)
            {
                if (bitStaus.Get(tcode))
                {
                    if (bit_TimeStamp.Get(tcode))
                    {
                        SetSectionElement(tcode, true);
                    }
                    else
                    {
                        SetSectionElement(tcode, false);
                    }
                }
            }
            return statuscode;
        }

        #endregion
        #region  Write Override Flag
        /// <summary>
        /// Creates Write Override Flag Requst 
        /// </summary>
        /// <returns></returns>
        private int CreateWriteOverrideFlagRequest(ISection section, out ArrayList LstRet)
        {
            // Sends [CommandID 0x05, type, State 0, ValidBitMapBits, bitmap bytes]; only the
            // elements' ids are used, not their Value.
            int tcode = 0;
            ISectionElement[] se = section.GetSectionElements();
            for (int i = 0; i < se.Length; i++)
            {
                UniqueParameterID ParamType = Utilities.GetParameterType(((SectionElement)se[i]).UniqueParameterID);
                TypeOfSenOrActuator = byte.Parse(ParamType.ParameterType);
                break;
            }
            
            State = 0;
           
            Utilities.CreateBitMappedList();
            foreach (ISectionElement se1 in se)
            {
                Utilities.SetBitMappedList(Utilities.GetParameterType(((SectionElement)se1).UniqueParameterID).EnumerationId);
            }

            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();
            LstRet = GetWriteOverrideFlagReqMsg();
            return tcode;
        }

         /// <summary>
         /// Same layout as GetCommandMessage with the State byte placed before ValidBitMapBits;
         /// because lstCommandData is cleared, the data loop adds nothing.
         /// </summary>
         private ArrayList GetWriteOverrideFlagReqMsg()
        {
            int count = 0;
            ArrayList CmdMsg = new ArrayList();
            CmdMsg.Add(CommandID);
            CmdMsg.Add(TypeOfSenOrActuator);
            CmdMsg.Add(State);
            CmdMsg.Add(ValidBitMapBits);
            count = 0;

            count = BitMappedList.Count - 1;
            for (; count >= 0; count--)
            {
                CmdMsg.Add(byte.Parse(BitMappedList[count].ToString()));
            }
            count = 0;
            // Data bytes from an earlier write are not part of this request.
            lstCommandData.Clear();
            for (; count < lstCommandData.Count; count++)
            {
                CmdMsg.Add(byte.Parse(lstCommandData[count].ToString()));
            }
            return CmdMsg;
        }
        /// <summary>
        /// Parse Write Override Flag Response
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>
        private int ParseWriteOverrideFlagResponse(byte[] response, ref ISection section)
        {
            // Decoded like the other flag replies: a nonzero status byte is returned before any
            // length check, then ids in the first bitmap get "1" or "0" from the second.
            int tcode = 0;
            currIndex = 0;
            int statuscode = 0;
            byte CommandID = response[1];
            if (CommandID > 0)
            {
                return CommandID;
            }

            if (response.Length < 3 || response.Length < 3 + 2 * ((response[2] + 7) / 8))
            {
                return 107;
            }
            byte NoBits = response[2];
            byte NoBytes = (byte)(NoBits / 8);
            if (NoBits % 8 > 0)
            {
                NoBytes += 1;
            }
            byte[] LstValidBits = new byte[NoBytes];
            byte[] LstInValidBits = new byte[NoBytes];
            currIndex += 3;
            byte[] TimeStamp = new byte[NoBytes];
            for (tcode = 0; tcode < NoBytes; tcode++)
            {
                TimeStamp[NoBytes - tcode - 1] = response[currIndex + tcode];
            }
            currIndex = currIndex + NoBytes;
            byte[] StatusStamp = new byte[NoBytes];
            for (tcode = 0; tcode < NoBytes; tcode++)
            {
                StatusStamp[NoBytes - tcode - 1] = response[currIndex + tcode];
            }
            currIndex = currIndex + NoBytes;
            //Populate the Dictionary - iSections;
            PopulateISectionDictionary(section);
            BitArray bit_TimeStamp = new BitArray(StatusStamp);
            BitArray bitStaus = new BitArray(TimeStamp);
            for (tcode = 0; tcode < NoBits; tcode++)
            {
                if (bitStaus.Get(tcode))
                {
                    if (bit_TimeStamp.Get(tcode))
                    {
                        SetSectionElement(tcode, true);
                    }
                    else
                    {
                        SetSectionElement(tcode, false);
                    }
                }
            }
            return statuscode;
        }
        #endregion

        #region  Read Override Data
        /// <summary>
        /// Creates Read Override Data Request Message
        /// </summary>
        /// <returns></returns>
        private int CreateReadOverrideDataRequest(ISection section, out ArrayList ips)
        {
            // Same as CreateReadDataRequest except for ValueType 1, the only byte that separates
            // the two requests since both use command ID 0x02.
            int tcode = 0;            
            //Get the TypeOfSenOrActuator from the section which is getting passed
            ISectionElement[] se = section.GetSectionElements();
            for (int i = 0; i < se.Length; i++)
            {
                UniqueParameterID ParamType = Utilities.GetParameterType(((SectionElement)se[i]).UniqueParameterID);
                TypeOfSenOrActuator = byte.Parse(ParamType.ParameterType);
                break;
            }

            //Value type is always 1 for Override Read Data
            ValueType = 1;
            Utilities.CreateBitMappedList();
            foreach (SectionElement se1 in se)
            {
                if (se1.UniqueParameterID != null)
                {
                    UniqueParameterID ParamType = Utilities.GetParameterType(se1.UniqueParameterID);
                    if (ParamType != null)
                    {
                        Utilities.SetBitMappedList(ParamType.EnumerationId);
                    }
                }
            }

            BitMappedList = Utilities.GetBitMappedList();
            ValidBitMapBits = Utilities.GetValidBitMapBits();

            ips = GetReadCommandMessage();
            return tcode;
        }
        /// <summary>
        /// Checks the count of ArrList and according fills in index
        /// </summary>
        /// <param name="aLstData"></param>
        /// <param name="bytePosition"></param>
        private void CheckListContent(ref ArrayList aLstData, byte bytePosition)
        {
            // Pads the field lstCommandData, which is the list its only caller passes, with zeros
            // until bytePosition is a valid index: Count 0 and position 2 add 3 bytes. A list
            // already long enough is unchanged.
            if (lstCommandData.Count <= bytePosition)
            {
                int diffLoopCount = bytePosition - lstCommandData.Count + 1;
                for (int bCount = 0; bCount < diffLoopCount; bCount++)
                {
                    byte fillByte = 0;
                    lstCommandData.Add(fillByte);
                }
            }
        }
       
        /// <summary>
        /// Create a Dictionary where enum id is the key and section element is the value; copy all the elements form section to the dictionary
        /// </summary>
        /// <param name="section"></param>
        private void PopulateISectionDictionary(ISection section)
        {
            // Clears entries from an earlier response first. Dictionary.Add throws
            // ArgumentException if two elements share an enumeration id, so a section must hold
            // each id once.
            iSections.Clear();
            foreach (SectionElement se in section.GetSectionElements())
            {
                UniqueParameterID ParamType = Utilities.GetParameterType(se.UniqueParameterID);
                iSections.Add(ParamType.EnumerationId, se);
            }
        }

        /// <summary>
        /// Used by the flag and override-data parsers; an id with no element in the section is
        /// ignored.
        /// </summary>
        private void SetSectionElement(int enumerationID, bool bStatus)
        {
            if (iSections.ContainsKey(enumerationID))
            {
                if (iSections[enumerationID] != null)
                {
                    //Get the Section Element, if its not null
                    SectionElement tempSec = iSections[enumerationID] as SectionElement;
                    if (bStatus)
                        tempSec.Value ="1";
                    else
                        tempSec.Value = "0";
                }
            }
        }

        /// <summary>
        /// A value that cannot be decoded, because GetCommandValue throws (for example when
        /// Array.Copy runs out of bytes) or returns null, leaves the element's Value unchanged.
        /// </summary>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            String sValue = null;
            try
            {
                sValue = GetCommandValue(enumerationID, ipData);
            }
            catch (Exception e)
            {
            }
            if (sValue != null)
            {
                if (iSections.ContainsKey(enumerationID))
                {
                    if (iSections[enumerationID] != null)
                    {
                        //Get the Section Element, if its not null
                        SectionElement tempSec = iSections[enumerationID] as SectionElement;
                        tempSec.Value = sValue;
                    }
                }
            }
        }

        /// <summary>
        /// Stores a message instead of a value; ParseReadDataResponse uses it when the second
        /// bitmap marks an id invalid.
        /// </summary>
        private void SetSectionElement(int enumerationID, String errorMessage)
        {
            if (iSections.ContainsKey(enumerationID))
            {
                if (iSections[enumerationID] != null)
                {
                    ((SectionElement)iSections[enumerationID]).Value = errorMessage;
                }
            }
        }

        /// <summary>
        /// Decodes one value by the element's BitLength: 1 reads a bit by position, while 8 and 32
        /// read from currIndex and move it on. Returns null once currIndex reaches the end of data,
        /// for an id not in the section, or for any other BitLength.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] data)
        {
            string sValue = null;
            byte[] ByteArray = null;           
            if (currIndex >= data.Length)
            { return sValue;}
            if (iSections.ContainsKey(enumerationID))
            {
                if (iSections[enumerationID] != null)
                {
                    int tempBitLength = iSections[enumerationID].BitLength;
                    switch(tempBitLength)
                    {
                        case 1:
                            int initial;
                            int afterMod;
                            // A 1-bit value is located from the end of the whole response, not at
                            // currIndex: id 10 in a 20-byte response is bit 2 of data[18].
                            initial = enumerationID / 8;
                            afterMod = enumerationID % 8;
                            sValue = Utilities.GetBitFromByte(data[data.Length - initial - 1], Convert.ToByte(afterMod), 1).ToString();
                            break;
                        case 8:
                            tempBitLength = tempBitLength / 8;
                            ByteArray = new byte[tempBitLength];
                            Array.Copy(data, currIndex, ByteArray, 0, tempBitLength );
                            currIndex += tempBitLength;
                            // The single byte is returned as a decimal string.
                            sValue = ByteArray[0].ToString();
                            break;
                        case 32:					
                            tempBitLength = tempBitLength / 8;
                            ByteArray = new byte[tempBitLength];
                            Array.Copy(data, currIndex, ByteArray, 0, tempBitLength);
                            currIndex += tempBitLength;
                            // Four bytes become a float in the host's byte order and are formatted
                            // with one decimal place using Utilities.culture.
                            sValue = (BitConverter.ToSingle(ByteArray, 0)).ToString("0.0", Renritia.Common.Utilities.culture);
                            break;
                    }                    
                }
            }
            return sValue;
        }

        private void PopulateCommandData()
        {
            lstCommandData.Clear();
            int index = 0;
            byte[] tArBytes = new byte[BitMappedList.Count];
            index = BitMappedList.Count - 1;
            for (; index >= 0; index--)
            {
                tArBytes[index] = byte.Parse(BitMappedList[index].ToString());
            }
            BitArray tBitArray = new BitArray(tArBytes);
            index = 0;
            for (; index < tBitArray.Count; index++)
            {
                if (tBitArray.Get(index))
                {
                    if (dictUSBData[index] != null)
                    {
                        ArrayList list = (ArrayList)dictUSBData[index];
                        for (int count = 0; count < list.Count; count++)
                        {
                            lstCommandData.Add(byte.Parse(list[count].ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Layout [CommandID, type, ValidBitMapBits, bitmap from last entry to first,
        /// lstCommandData in order]; there is no ValueType byte, unlike GetReadCommandMessage.
        /// </summary>
        private ArrayList GetCommandMessage()
        {
            int count = 0;
            ArrayList CmdMsg = new ArrayList();

            CmdMsg.Add(CommandID);
            CmdMsg.Add(TypeOfSenOrActuator);
            CmdMsg.Add(ValidBitMapBits);
            count = 0;

            count = BitMappedList.Count - 1;
            for (; count >= 0; count--)
            {
                CmdMsg.Add(byte.Parse(BitMappedList[count].ToString()));
            }
            count = 0;
            for (; count < lstCommandData.Count; count++)
            {
                CmdMsg.Add(byte.Parse(lstCommandData[count].ToString()));
            }
            return CmdMsg;
        }

        /// <summary>
        /// Layout [CommandID, type, ValueType, ValidBitMapBits, bitmap from last entry to first];
        /// lstCommandData is cleared before the data loop, so read requests carry no data bytes.
        /// </summary>
        private ArrayList GetReadCommandMessage()
        {
            int count = 0;
            ArrayList CmdMsg = new ArrayList();
            CmdMsg.Add(CommandID);
            CmdMsg.Add(TypeOfSenOrActuator);
            CmdMsg.Add(ValueType);
            lstCommandData.Clear();
            CmdMsg.Add(ValidBitMapBits);
            count = 0;
            count = BitMappedList.Count - 1;
            for (; count >= 0; count--)
            {
                CmdMsg.Add(byte.Parse(BitMappedList[count].ToString()));
            }
            count = 0;
            for (; count < lstCommandData.Count; count++)
            {
                CmdMsg.Add(byte.Parse(lstCommandData[count].ToString()));
            }
            return CmdMsg;
        }
    }

        #endregion   
}
