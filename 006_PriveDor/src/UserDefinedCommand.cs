/*
 * Encodes user defined message texts as fixed-width 16-bit Unicode fields for read and write
 * requests, and decodes the replies. Requests use the same sequence of Utilities bitmap calls as
 * the unit data command, with bit n standing for enumeration id n. A write also sends a language
 * byte and each element's UTF-16 bytes in ascending id order, gathered through userDefinedCmdDict
 * and PopulateCommandData. Replies carry one extra byte before the valid-bit count, so their
 * bitmaps start at index 4. The read parser fills the elements found in SectElementsdic as it
 * moves currentIndex forward, then returns a new Section to the caller through the ref parameter.
 */
using System;
using System.Collections;
using Renritia.Common;
using static Renritia.Common.Members;
using System.Collections.Generic;

namespace PriveDor
{
	/// <summary>
	/// Implements User Defined Messages Command (Read/Write)
	/// </summary>
    internal class UserDefinedCommand : ICommand
    {
        private ArrayList lstCommandData = new ArrayList();
		/// <summary>
		/// Maps an enumeration id to the element that a read reply fills. It is rebuilt on each
		/// read parse.
		/// </summary>
		private Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
		/// <summary>
		/// UTF-16 payload per id for the write being built. It is cleared at the start of each
		/// write request.
		/// </summary>
		private Dictionary<int, ArrayList> userDefinedCmdDict = new Dictionary<int, ArrayList>();
		private ArrayList bitMappedList;
        private byte validBitMapBits;
        private byte commandID;
        /// <summary>
        /// Cursor into the reply being parsed. Each parser resets it to 0, and GetCommandValue
        /// moves it forward by one field width per decoded message.
        /// </summary>
        private int currentIndex = 0;
        private const byte READ_USER_DEFINED_MSGS_COMMAND = 0x00;
        private const byte WRITE_USER_DEFINED_MSGS_COMMAND = 0x01;
        /// <summary>
        /// Sent as the second byte of every write request, between the code and the valid-bit
        /// count.
        /// </summary>
        private const byte LANGUAGE = 9;

        #region ICommand Members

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
            ISectionElement[] sectElements = ((ISection)section).GetSectionElements();

            Utilities.CreateBitMappedList();

            foreach (SectionElement sectElement in sectElements)
            {
                // An element without a parameter id sets no bit and is left out of the request.
                if (!string.IsNullOrEmpty(sectElement.UniqueParameterID))
                    Utilities.SetBitMappedList(Utilities.GetParameterType(sectElement.UniqueParameterID).EnumerationId);
            }

            this.BitMappedList = Utilities.GetBitMappedList();
            this.ValidBitMapBits = Utilities.GetValidBitMapBits();

            // Request layout: code 0x00, the valid-bit count, then the bitmap bytes from last to
            // first, so the byte holding the highest ids goes out first.
            message.Add(READ_USER_DEFINED_MSGS_COMMAND);
            message.Add(validBitMapBits);
            for (int i = BitMappedList.Count - 1; i >= 0; i--)
                message.Add((byte)BitMappedList[i]);

            return ret;
        }

		/// <summary>
		/// Function to read the response of user defined command
		/// </summary>
		/// <param name="response">Command Response</param>
		/// <param name="section">ISection</param>
		/// <returns>Status</returns>
        private int ParseReadDataResponse(byte[] response, ref ISection section)
        {
            // Reply layout: byte 0 is the code, 1 the status, 2 a byte kept in numerrorcodes, 3
            // the valid-bit count. From index 4 come the reply bitmap and the valid bitmap, N
            // bytes each, and field data starts at 4 + 2N. The four increments below bring the
            // cursor to 4.
            currentIndex = 0;

            byte status = response[1]; //status
            currentIndex++;

            // A status other than success is returned, and nothing more is read.
            if (status != (byte)ErrorCode.SUCCESS)
                return Convert.ToInt32(status);

            byte numerrorcodes = response[2];
            currentIndex++;

            byte valBitMapBits = response[3]; //ValidBitMapBits field
            currentIndex++;

            byte validbitMapBytes = Utilities.GetTotalBitMapBytes(valBitMapBits);
            currentIndex++;

            #region get Response BitMapped adrray
            // Forming the ResBitMapByteArray
            byte[] ResBitMapByteArray = new byte[validbitMapBytes];
            for (int i = 0; i < validbitMapBytes; i++)
            {
                // Bytes arrive highest first and are stored reversed, so BitArray bit n matches id
                // n. Example with N = 2: wire bytes 00 03 become [03, 00], which sets bits 0 and
                // 1.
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
            // cursor, so messages must come in that order. An id that is set but not valid
            // receives the fixed text and uses up no bytes. A valid id with no element in the
            // section makes SetSectionElement throw, which ends the parse.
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

			// The caller's section is replaced through ref. The new Section holds only the
			// dictionary's elements, so elements without a parameter id do not carry over.
			section = new Section();
			section.SetSectionElements(retList);

            return SWConstants.SUCCESS;
        }

        /// <summary>
        /// Function to create Writecommand request
        /// </summary>
        /// <param name="section">ISection which contains a collection of parameters</param>
        /// <param name="message">retMessage</param>
        /// <returns>command request status</returns>
        private int CreateWriteDataRequest(ISection section, out ArrayList message)
        {
            int ret = 0;
            message = new ArrayList();

            ISectionElement[] sectElements = ((ISection)section).GetSectionElements();
            Utilities.CreateBitMappedList();
			userDefinedCmdDict.Clear();

			//Create Request
            foreach (SectionElement sectElement in sectElements)
            {
                // No empty-id check here: every element must have a parameter id that
                // GetParameterType accepts, and Add below throws on a repeated id.
                UniqueParameterID parameterid = Utilities.GetParameterType(sectElement.UniqueParameterID);
                Utilities.SetBitMappedList(parameterid.EnumerationId);
                ArrayList val = GetElementData(sectElement);
				userDefinedCmdDict.Add(parameterid.EnumerationId, val);
                
            }

            this.BitMappedList = Utilities.GetBitMappedList();
            this.ValidBitMapBits = Utilities.GetValidBitMapBits();

            // Write layout: code 0x01, LANGUAGE, the valid-bit count, the bitmap bytes from last
            // to first, then each set id's UTF-16 bytes in ascending id order.
            message.Add(WRITE_USER_DEFINED_MSGS_COMMAND);
            message.Add(LANGUAGE);
            message.Add(validBitMapBits);

            for (int i = BitMappedList.Count - 1; i >= 0; i--)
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
		/// Function to parse command response for write
		/// </summary>
		/// <param name="response">Command Response</param>
		/// <param name="section">ISection</param>
		/// <returns>Status</returns>
        private int ParseWriteDataResponse(byte[] response, ref ISection section)
        {
            currentIndex = 0;

            // Same header as the read reply: status at 1, the extra byte at 2, the count at 3,
            // then two reversed bitmaps of N bytes from index 4.
            byte status = response[1]; //status
            currentIndex++;

            if (status != (byte)ErrorCode.SUCCESS)
                return status;

            byte numerrorcodes = response[2];
            currentIndex++;

            byte resValidBitMapBits = response[3]; //ValidBitMapBits field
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

            // The first count bits of the two bitmaps must match; the first mismatch returns 2.
            // Otherwise the result is 0.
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

            return 0;
        }

		/// <summary>
		/// Function to populate the isection dictionary with elements
		/// </summary>
		/// <param name="section"> The command section</param>
		private void PopulateISectionDictionary(ISection section)
        {
			// The dictionary is cleared so ids from an earlier reply do not remain. Elements
			// without an id are skipped, and a duplicate id makes Add throw.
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
		/// Function to set the section elements values
		/// </summary>
		/// <param name="enumerationID">The enumeration ID</param>
		/// <param name="errorMessage">error message</param>
		private void SetSectionElement(int enumerationID, string errorMessage)
		{
			// Puts the text into the element only when one is mapped for the id. No reply bytes
			// are used up.
			if ((SectElementsdic.ContainsKey(enumerationID) == true)
                && (SectElementsdic[enumerationID] != null))
			{
				((SectionElement)SectElementsdic[enumerationID]).Value = errorMessage;
			}
		}

        /// <summary>
        /// Function to set the section element
        /// </summary>
        /// <param name="enumerationID">The enumeration id</param>
        /// <param name="ipData">The data</param>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
			// GetCommandValue is tried first. For an id missing from the dictionary its indexer
			// throws, the empty catch swallows that, and the check below then throws "The element
			// is not present in section".
			string elementValue = null;
            try
            {
                elementValue = GetCommandValue(enumerationID, ipData);
            }
            catch
            { }

			if (SectElementsdic.ContainsKey(enumerationID) == true)
			{
				if (elementValue != null &&
                    SectElementsdic[enumerationID] != null)
				{
					((SectionElement)SectElementsdic[enumerationID]).Value = elementValue;
				}	
			}
			else
			{
				throw new Exception("The element is not present in section");
			}
		}

		/// <summary>
		/// Function to get command value
		/// </summary>
		/// <param name="enumerationID">The enumeration ID</param>
		/// <param name="ipdata">input data</param>
		/// <returns>string </returns>
		private string GetCommandValue(int enumerationID, byte[] ipdata)
		{
            string retString = null;
			// Only the Unicode string type is decoded. Any other type returns null without moving
			// the cursor.
			if (SectElementsdic[enumerationID] != null)
			{
				ISectionElement element = SectElementsdic[enumerationID];
				int bitlength = element.BitLength / 8;
                if (element.Type == SectionElement.DATATYPEUNICODE16STRING)
                {
                    // Reads the field width in bytes as UTF-16 little-endian, maps it to ASCII
                    // (characters outside ASCII become '?'), and cuts at the first null when the
                    // text ends in one. Example: a BitLength of 160 gives 20 bytes, and "Hi"
                    // followed by eight nulls decodes to "Hi".
                    byte[] retBytes = new byte[bitlength];
					Array.Copy(ipdata, this.currentIndex, retBytes, 0, bitlength);
					System.Text.Encoding srcencoding = System.Text.Encoding.Unicode;
					System.Text.Encoding destencoding = System.Text.Encoding.ASCII;
					byte[] asciiBytes = System.Text.Encoding.Convert(srcencoding, destencoding, retBytes);
					char[] asciiChars = new char[destencoding.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
					destencoding.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
					retString = new string(asciiChars);
					if (retString.EndsWith("\0"))
					{
						retString = retString.Substring(0, retString.IndexOf('\0'));
					}

					// The cursor moves the full field width however short the text is, so the next
					// message starts at the right offset.
					this.currentIndex += (bitlength);
                }
			}
			return retString;
		}
        
        /// <summary>
        /// Function to populate element data
        /// </summary>
        /// <param name="element">Element data</param>
        /// <returns>The string object containing data</returns>
        private ArrayList GetElementData(ISectionElement element)
        {
            // Copies the encoded bytes into an ArrayList of boxed bytes, which PopulateCommandData
            // later unboxes with a byte cast.
            ArrayList lstElementData = new ArrayList();
            byte[] elementValue = GetElementValue(element);

            foreach (byte bElement in elementValue)
            {
                lstElementData.Add(bElement);
            }

            return lstElementData;
        }

        private byte[] GetElementValue(ISectionElement element)
        {
            string type = element.Type;
            string value = element.Value;
            int bitlength = (element.BitLength / 8);

            byte[] retBytes = null;

            if (type == SectionElement.DATATYPEUNICODE16STRING)
            {
                // The field holds bitlength / 2 characters: longer text is cut and shorter text is
                // padded with null characters. Example: a BitLength of 160 gives 10 characters, so
                // "Hello" gains five nulls.
                if (value.Length > bitlength / 2)
                {
                    int fieldsize = bitlength/2;
                    value = value.Remove(fieldsize);
                }

                if (value.Length < bitlength / 2)
                {
                    int size = bitlength / 2;

                    value = value.PadRight(size, '\0');
                }
                //Convert to ASCII
                byte[] srcBytes = System.Text.Encoding.ASCII.GetBytes(value);
                //Convert this to Unicode
                System.Text.Encoding destencoding = System.Text.Encoding.Unicode;
                retBytes = System.Text.Encoding.Convert(System.Text.Encoding.ASCII, destencoding, srcBytes);
            }
            
            // Types other than the Unicode string give null.
            return retBytes;
        }

        /// <summary>
        /// Function to populate command data
        /// </summary>
        private void PopulateCommandData()
		{
			lstCommandData.Clear();
            // The bytes are rebuilt in list order, so BitArray bit i is enumeration id i: byte 0
            // holds ids 0–7.
            byte[] bitMapBytes = new byte[BitMappedList.Count];

			for (int ctr = 0; ctr < BitMappedList.Count; ctr++)
                bitMapBytes[ctr] = (byte)BitMappedList[ctr];

			BitArray bitArray = new BitArray(bitMapBytes);

			for (int i = 0; i < bitArray.Count; i++)
			{
				if (bitArray.Get(i) == true)
				{
					// Every set bit needs an entry in userDefinedCmdDict, or the indexer throws
					// KeyNotFoundException. The write builder adds one for each id whose bit it
					// sets.
					if (userDefinedCmdDict[i] != null)
					{
						ArrayList data = userDefinedCmdDict[i];
						for (int n = 0; n < data.Count; n++)
						{
							lstCommandData.Add((byte)data[n]);
						}
					}
				}
			}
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
                case READ_USER_DEFINED_MSGS_COMMAND:
                    responseStatus = ParseReadDataResponse(response, ref section);
                    break;

                case WRITE_USER_DEFINED_MSGS_COMMAND:
                    responseStatus = ParseWriteDataResponse(response, ref section);
                    break;
            }
			return responseStatus;
        }
		/// <summary>
		/// Function to set the element
		/// </summary>
		public void SetElement()
		{
		}
		/// <summary>
		/// Function to get the element
		/// </summary>
		public void GetElement()
		{
		}
		#endregion
    }
}
