/*
 * Turns a section of unit data elements into read and write requests, and decodes the replies back
 * into those elements. Both requests build a bitmap through static Utilities calls in a fixed
 * order: CreateBitMappedList, then SetBitMappedList once per element id, then GetBitMappedList and
 * GetValidBitMapBits. In that bitmap, bit n stands for enumeration id n. A write also sends each
 * element's bytes in ascending id order, gathered through unitDataDict and PopulateCommandData.
 * Replies are read with the shared cursor currentIndex: the read parser maps ids to elements
 * through SectElementsdic, and GetCommandValue moves the cursor forward one field at a time.
 */
namespace PriveDor
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Renritia.Common;
	using static Renritia.Common.Members;

	/// <summary>
	/// Implements command to write and read UnitData
	/// </summary>
    internal class UnitDataCommand : ICommand
    {
        /// <summary>
        /// Bitmap bytes from Utilities, lowest ids first: BitMappedList[0] holds ids 0 to 7, which
        /// is how PopulateCommandData reads it.
        /// </summary>
        private ArrayList bitMappedList;
		/// <summary>
		/// Maps an enumeration id to the section element that a read reply fills.
		/// PopulateISectionDictionary rebuilds it on each read parse.
		/// </summary>
		private Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
		private byte validBitMapBits;
        private byte commandID;
		private byte typeOfSenOrActuator;
        /// <summary>
        /// Cursor into the reply being parsed. Each parser resets it to 0, and GetCommandValue
        /// moves it forward as fields are used up.
        /// </summary>
        private int currentIndex = 0;
        private const byte READ_UNIT_DATA_COMMAND = 0x00;
        private const byte WRITE_UNIT_DATA_COMMAND = 0x01;
		private ArrayList lstCommandData = new ArrayList();
		/// <summary>
		/// Payload bytes per id for the write being built. It is cleared at the start of each
		/// CreateWriteDataRequest.
		/// </summary>
		private Dictionary<int, ArrayList> unitDataDict = new Dictionary<int, ArrayList>();

        #region ICommand Members

		/// <summary>
		/// Type Of SenOrActuator
		/// </summary>
        public byte TypeOfSenOrActuator
        {
            get { return typeOfSenOrActuator; }
            set { typeOfSenOrActuator = value; }
        }

		/// <summary>
		/// CommandID
		/// </summary>
		public byte CommandID
		{
			get { return commandID; }
			set { commandID = value; }
		}

		/// <summary>
		/// ValidBitMapBits
		/// </summary>
        public byte ValidBitMapBits
        {
            get { return validBitMapBits; }
            set { validBitMapBits = value; }
        }

		/// <summary>
		/// Bitmapped List
		/// </summary>
        public System.Collections.ArrayList BitMappedList
        {
            get { return bitMappedList; }
            set { bitMappedList = value; }
        }

		/// <summary>
		/// Function to Create a Read data command request
		/// </summary>
		/// <param name="section">ISection which contains a collection of parameters</param>
		/// <param name="message">retMessage</param>
		///	<returns> command request status</returns>
        private int CreateReadDataRequest(ISection section, out ArrayList message)
        {
            int ret = 0;
			message = new ArrayList();

            ISectionElement[] sectElements = section.GetSectionElements();

            Utilities.CreateBitMappedList();

            foreach (SectionElement sectElement in sectElements)
            {
                // An element without a parameter id sets no bit and is left out of the request.
                if(!string.IsNullOrEmpty(sectElement.UniqueParameterID))
                    Utilities.SetBitMappedList(Utilities.GetParameterType(sectElement.UniqueParameterID).EnumerationId);
            }

            this.BitMappedList = Utilities.GetBitMappedList();
            this.ValidBitMapBits = Utilities.GetValidBitMapBits();

            // Request layout: code 0x00, the valid-bit count, then the bitmap bytes from last to
            // first, so the byte with the highest ids goes out first. Example: ids 0 and 9 give
            // the list [0x01, 0x02], which is sent as 02 01.
            message.Add(READ_UNIT_DATA_COMMAND);
            message.Add(validBitMapBits);
            for (int i = BitMappedList.Count - 1; i >= 0; i--)
                message.Add((byte)BitMappedList[i]);

            return ret;
        }

		/// <summary>
		/// Function to read the response of read unit data command
		/// </summary>
		/// <param name="response">Command Response</param>
		/// <param name="section">ISection</param>
		/// <returns>Status</returns>
        private int ParseReadDataResponse(byte[] response, ref ISection section)
        {
            // Reply layout: byte 0 is the code, 1 the status, 2 the valid-bit count. From index 3
            // come the reply bitmap and the valid bitmap, N bytes each, where N comes from
            // GetTotalBitMapBytes. Field data starts at 3 + 2N. The three increments below bring
            // currentIndex to 3.
            currentIndex = 0;

            byte status = response[1]; //status
            currentIndex++;

            // A status other than success becomes the result, and nothing more is read.
            if (status != (byte)ErrorCode.SUCCESS)
                return Convert.ToInt32(status);

            byte valBitMapBits = response[2]; //ValidBitMapBits field
            currentIndex++;

            byte validbitMapBytes = Utilities.GetTotalBitMapBytes(valBitMapBits);
            currentIndex++;

            #region get Response BitMapped adrray
            // Forming the ResBitMapByteArray
            byte[] ResBitMapByteArray = new byte[validbitMapBytes];
            for (int i = 0; i < validbitMapBytes; i++)
            {
                // Bitmap bytes arrive highest first and are stored reversed, so BitArray bit n
                // matches id n. Example with N = 2: wire bytes 01 80 become [80, 01], which sets
                // bits 7 and 8.
                ResBitMapByteArray[(validbitMapBytes - 1) - i] = response[currentIndex + i];
            }
            currentIndex += validbitMapBytes;
            #endregion

            #region get Valid Bit Mapped Array
            // Forming the valid bitMapArray
            byte[] validBitMapByteArray = new byte[validbitMapBytes];
            for (int i = 0; i < validbitMapBytes; i++)
            {
                validBitMapByteArray[(validbitMapBytes - 1) - i] = response[currentIndex + i];
            }
            currentIndex += validbitMapBytes;
            #endregion

			//Collect all Elements into a Single ISection
			PopulateISectionDictionary(section);

            //Get the individual bit array portion from the aggregated ISection

            BitArray RawBitMapArray = new BitArray(ResBitMapByteArray);
            BitArray ValidBitMapArray = new BitArray(validBitMapByteArray);

            // Ids are visited in ascending order, and each valid one uses up its field at the
            // cursor, so field data must come in that same order. An id set in the reply bitmap
            // but clear in the valid bitmap uses up no bytes and receives the fixed text. Ids not
            // set in the reply bitmap are left as they were.
            for (int bitMapCounter = 0; bitMapCounter < valBitMapBits; bitMapCounter++)
            {
                if (RawBitMapArray.Get(bitMapCounter))
                {
                    if (ValidBitMapArray.Get(bitMapCounter))
                    {
                        SetSectionElement(bitMapCounter, response);
                    }
                    else
                    {
                        // Invalid values will be sent as the string "Invalid Element Read" 
                        SetSectionElement(bitMapCounter, "Invalid Element Read");
                    }
                }
            }

			ArrayList retList = new ArrayList();
			IDictionaryEnumerator enumerator = SectElementsdic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				retList.Add(enumerator.Value);
			}

            ISection nsection = new Section();
			nsection.SetSectionElements(retList);

            // After the loop the result is SUCCESS, whatever the individual fields held.
            return SWConstants.SUCCESS;
        }

        private int CreateWriteDataRequest(ISection section, out ArrayList message)
        {
            int ret = 0;
			message = new ArrayList();

            ISectionElement[] sectElements = ((ISection)section).GetSectionElements();
            Utilities.CreateBitMappedList();

			unitDataDict.Clear();
			bool modelNoBlank = false;
            //Create Request
            foreach (SectionElement sectElement in sectElements)
            {
				// A UnitModelNo element holding the marker "BLANKMODEL" is rewritten in place to
				// twelve spaces. The flag set here makes the valid-bit count sent 4 instead of the
				// value from Utilities.
				if (sectElement.Name == UniqueParameterEnum.UnitModelNo.ToString() && sectElement.Value == "BLANKMODEL")
				{
					sectElement.Value = "            ";
					modelNoBlank = true;
				}

				// Unlike the read path, there is no empty-id check here: every element must carry
				// a parameter id that GetParameterType accepts.
				UniqueParameterID parameterid = Utilities.GetParameterType(sectElement.UniqueParameterID);
                Utilities.SetBitMappedList(parameterid.EnumerationId);
                ArrayList val = GetElementData(sectElement);
				// Add throws if two elements map to the same enumeration id.
				unitDataDict.Add(parameterid.EnumerationId, val);
                
            }

            this.BitMappedList = Utilities.GetBitMappedList();
			this.ValidBitMapBits = (byte)(modelNoBlank ? 4 : Utilities.GetValidBitMapBits());

            // Write layout: code 0x01, the valid-bit count, the bitmap bytes from last to first as
            // in the read request, then the payload of all set ids in ascending order.
            message.Add(WRITE_UNIT_DATA_COMMAND);
            message.Add(validBitMapBits);

            for (int i = BitMappedList.Count - 1 ; i >=0; i--)
                message.Add(byte.Parse(BitMappedList[i].ToString()));

			// This must follow the BitMappedList assignment above, because PopulateCommandData
			// walks that list.
			PopulateCommandData();
            for (int ctr = 0; ctr < lstCommandData.Count; ctr++)
            {
                message.Add((byte)lstCommandData[ctr]);
            }

            return ret;
        }

        /// <summary>
        /// Function to parse the response of write unit data command
        /// </summary>
        /// <param name="response">Command Response</param>
        /// <param name="section">ISection</param>
        private int ParseWriteDataResponse(byte[] response, ref ISection section)
        {
            currentIndex = 0;

            // Same header as the read reply: status at 1, valid-bit count at 2, then two bitmaps
            // of N bytes from index 3, each reversed so bit n matches id n.
            byte status = response[1]; //status
            currentIndex++;

            if (status != (byte)ErrorCode.SUCCESS)
                return status;

            byte resValidBitMapBits = response[2]; //ValidBitMapBits field
            currentIndex++;

            byte validbitMapBytes = Utilities.GetTotalBitMapBytes(resValidBitMapBits);
            currentIndex++;

            #region get Response BitMapped adrray
            // Forming the ResBitMapByteArray
            byte[] ResBitMapByteArray = new byte[validbitMapBytes];
            for (int i = 0; i < validbitMapBytes; i++)
            {
                ResBitMapByteArray[(validbitMapBytes - 1) - i] = response[currentIndex + i];
            }
            currentIndex += validbitMapBytes;
            #endregion

            #region get Valid Bit Mapped Array
            // Forming the valid bitMapArray
            byte[] validBitMapByteArray = new byte[validbitMapBytes];
            for (int i = 0; i < validbitMapBytes; i++)
            {
                validBitMapByteArray[(validbitMapBytes - 1) - i] = response[currentIndex + i];
            }
            currentIndex += validbitMapBytes;
            #endregion

            BitArray ValidBitMapArray = new BitArray(validBitMapByteArray);
            BitArray ResBitMapByteArray2 = new BitArray(ResBitMapByteArray);

            // Each bit below the count must match between the two bitmaps; the first mismatch
            // returns 2. SUCCESS means they agreed on every one of those bits.
            if (ValidBitMapArray.Count == ResBitMapByteArray2.Count)
            {
                for (int i = 0; i < resValidBitMapBits; i++)
                {
                    if (ValidBitMapArray.Get(i) != ResBitMapByteArray2.Get(i))
                        return 2;
                }
            }
            else
                return 112;

            return SWConstants.SUCCESS;
        }

		/// <summary>
		/// Function to populate the command data according to the bitmap list
		/// </summary>
		private void PopulateCommandData()
		{
			lstCommandData.Clear();
			// The bytes are rebuilt in list order, so BitArray bit i is enumeration id i: byte 0
			// holds ids 0–7, byte 1 holds ids 8–15.
			byte[] bitMapBytes = new byte[BitMappedList.Count];

			for (int ctr = 0; ctr < BitMappedList.Count; ctr++)
				bitMapBytes[ctr] = (byte)BitMappedList[ctr];

			BitArray bitArray = new BitArray(bitMapBytes);

			// Example: bits 1 and 3 set, with entries [41 42] and [43], give the payload 41 42 43.
			for (int i = 0; i < bitArray.Count; i++)
			{
				if (bitArray.Get(i) == true)
				{
					// Every set bit needs an entry in unitDataDict, or the indexer throws
					// KeyNotFoundException. CreateWriteDataRequest adds an entry for each id whose
					// bit it sets.
					if (unitDataDict[i] != null)
					{
						ArrayList data = unitDataDict[i];
						for (int n = 0; n < data.Count; n++)
						{
							lstCommandData.Add((byte)data[n]);
						}
					}
				}
			}
		}

        /// <summary>
        ///  Get Element Value
        /// </summary>
        /// <param name="element"> SectionElement</param>
        /// <returns>value</returns>
        private byte[] GetElementValue(ISectionElement element)
        {
            byte[] val = null;
            string type = element.Type;
            string value = element.Value;
            // Field width in bytes: a BitLength of 96 gives 12.
            int bitlength = (element.BitLength / 8);

            // Strings are fitted to the width exactly. With width 4, "AB" becomes "AB  " and
            // "ABCDEF" becomes "ABCD".
            if (type == SectionElement.DATATYPESTRING)
            {
                byte[] dataarray = Utilities.StrToByteArray(value);
                if (dataarray.Length < bitlength)
                {
                    int fieldsize = bitlength;
					value = value.PadRight(fieldsize, ' ');
                }
                else if (dataarray.Length > bitlength)
                {
                    int fieldsize = bitlength;
                    value = value.Remove(fieldsize);
                }

                val = Utilities.StrToByteArray(value);
            }
            else if (type == SectionElement.DATATYPECHAR)
            {
                // Char fields always give 13 bytes: the fitted text is copied to the start, and
                // any bytes after it stay zero. Width 12 gives 12 text bytes and one zero byte.
                val = new byte[13];

                byte[] dataarray = Utilities.StrToByteArray(value);
                if (dataarray.Length < bitlength)
                {
                    int fieldsize = bitlength;
					value = value.PadRight(fieldsize, ' ');
                }
                else if (dataarray.Length > bitlength)
                {
                    int fieldsize = bitlength;
                    value = value.Remove(fieldsize);
                }

                byte[] databytes = Utilities.StrToByteArray(value);

                databytes.CopyTo(val, 0);
            }

            // Types other than the two string kinds give null.
            return val;
        }

        /// <summary>
        /// Copies the encoded value into an ArrayList of boxed bytes. This is the form unitDataDict
        /// stores and PopulateCommandData unboxes with a byte cast.
        /// </summary>
        private ArrayList GetElementData(ISectionElement element)
        {
            ArrayList lstElementData = new ArrayList();
            byte[] elementValue = GetElementValue(element);

            foreach (byte bElement in elementValue)
            {
                lstElementData.Add(bElement);
            }

            return lstElementData;
        }

        /// <summary>
        /// Create Request
        /// </summary>
        /// <param name="section">ISection</param>
        /// <param name="Command">Command</param>
        /// <param name="retMessage">RetMessage</param>
        /// <returns>Status</returns>
		public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList retMessage)
        {
            int ret = -1;
            retMessage = null;

            // Read and Write go to their builders. Any other command leaves retMessage null and
            // returns -1.
            if (Command == ZenithCommand.Read)
            {
                ret = CreateReadDataRequest(section, out retMessage); 
            }
            else if (Command == ZenithCommand.Write)
            {
                ret = CreateWriteDataRequest(section, out retMessage);
            }

            return ret;
        }

        /// <summary>
        /// Process Response
        /// </summary>
        /// <param name="response">Response</param>
        /// <param name="section">Section</param>
        /// <returns>Process Status</returns>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            // Byte 0 echoes the request code and selects the parser. An unknown code returns
            // SUCCESS without any parsing.
            int commandId = response[0];
            int responseStatus = SWConstants.SUCCESS;

            switch (commandId)
            {
                case READ_UNIT_DATA_COMMAND:
                    responseStatus = ParseReadDataResponse(response, ref section);
                    break;

                case WRITE_UNIT_DATA_COMMAND:
                    responseStatus = ParseWriteDataResponse(response, ref section);
                    break;
            }
            return responseStatus;
        }

		/// <summary>
		/// Set element 
		/// </summary>
		public void SetElement()
		{
		}

		/// <summary>
		/// Get Element
		/// </summary>
		public void GetElement()
		{
		}

        #endregion

		private void PopulateISectionDictionary(ISection section)
		{
			// The dictionary is cleared first so ids from an earlier reply do not remain. Elements
			// without an id are skipped, and Add throws if two elements resolve to the same
			// enumeration id.
			SectElementsdic.Clear();
			ISectionElement[] element = section.GetSectionElements();
			foreach (SectionElement sectelement in element)
			{
				if (!string.IsNullOrEmpty(sectelement.UniqueParameterID))
				{
					UniqueParameterID uniqueParaID = Utilities.GetParameterType(sectelement.UniqueParameterID);
					SectElementsdic.Add(uniqueParaID.EnumerationId, sectelement);
				}
			}
		}

		/// <summary>
		/// Puts the text into the element for this id, if one is mapped. No reply bytes are used
		/// up.
		/// </summary>
		private void SetSectionElement(int enumerationID, string errorMessage)
		{
			if (SectElementsdic.ContainsKey(enumerationID) == true)
			{
				if (SectElementsdic[enumerationID] != null)
				{
					((SectionElement)SectElementsdic[enumerationID]).Value = errorMessage;
				}
			}
		}
        /// <summary>
        /// Decodes one field at currentIndex according to the element's type and moves the cursor
        /// past it. It returns null, without moving the cursor, when the id has no element or the
        /// type is not handled.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] ipdata)
		{
            byte[] retBytes = null;
			string retString = null;
			if (SectElementsdic.ContainsKey(enumerationID) == true)
			{
				if (SectElementsdic[enumerationID] != null)
				{
					ISectionElement element = SectElementsdic[enumerationID];
					int bitlength = element.BitLength / 8;

                    if (element.Type == SectionElement.DATATYPESTRING)
                    {
                        retBytes = new byte[bitlength];
						Array.Copy(ipdata, this.currentIndex, retBytes, 0, bitlength);
                        retString = Utilities.ByteToString(retBytes);

                        //increment currentIndex by Actual size of the bytes
                        this.currentIndex += (bitlength);
                    }
                    else if (element.Type == SectionElement.DATATYPECHAR)
                    {
                        retBytes = new byte[bitlength];
						Array.Copy(ipdata, this.currentIndex, retBytes, 0, bitlength);
                        retString = Utilities.ByteToString(retBytes);

                        // Char fields are read at their width but the cursor steps one byte
                        // further, passing one byte after the text.
                        this.currentIndex += (bitlength + 1);
                    }
                    else if (element.Type == "System.Int")
                    {
                        // The first byte is a group count, and the field is count × 4 + 1 bytes
                        // long, including that byte. Example: bytes 01 20 02 05 07 form a 5-byte
                        // field; byte 32 is found at index 1, so the value becomes "2.5.7". A
                        // count of 0 steps over the single byte and returns null.
                        int intlength = (int)ipdata[this.currentIndex];

                        if (intlength > 0)
                        {
                            bitlength = (intlength * 4) + 1;
                            retBytes = new byte[bitlength];
							Array.Copy(ipdata, this.currentIndex, retBytes, 0, bitlength);
                            this.currentIndex += (retBytes.Length);
                            for (int i = 0; i < retBytes.Length; i++)
                            {
                                if (retBytes[i] == 32)
                                {
                                    retString = retBytes[i + 1] + "." + retBytes[i + 2] + "." + retBytes[i + 3];
                                    break;
                                }
                            }
                        }
                        else
                            this.currentIndex += 1;
                    }
                    else if (element.Type == "System.Byte")
                    {
                        retBytes = new byte[(bitlength)];
						Array.Copy(ipdata, this.currentIndex, retBytes, 0, bitlength);
                        this.currentIndex += retBytes.Length;
                        // Bytes 2, 3 and 4 of the field are joined with dots, so the field 00 00
                        // 01 04 09 reads as "1.4.9".
                        retString = "" + retBytes[2] + '.' + retBytes[3] + '.' + retBytes[4];
                    }


				}
			}
            return retString;
		}

		/// <summary>
		/// Only ids mapped to an element are decoded; an unmapped id uses up no reply bytes.
		/// </summary>
		private void SetSectionElement(int enumerationID, byte[] ipData)
		{
			if (SectElementsdic.ContainsKey(enumerationID) == true)
			{
                string elementValue = null;
				// A failed decode leaves the element unchanged; a field whose bytes were copied
				// has already been stepped over, so the following fields keep their offsets.
				try
				{
                    elementValue = GetCommandValue(enumerationID, ipData);
				}
				catch
				{
				}
                if (elementValue != null)
                    if (SectElementsdic[enumerationID] != null)
                        ((SectionElement)SectElementsdic[enumerationID]).Value = elementValue;
			}
		}
    }
}
