/*
 * Builds request byte lists for three intelliset commands and writes the device's replies back
 * into section elements. CreateRequest maps the command type to an IntellisetCommands ID, stores
 * it in CommandID and calls a builder that writes it as byte 0. ProcessResponse dispatches on the
 * reply's first byte. The name parser shares iSections and the currIndex cursor with
 * GetCommandValue, which takes one 20-byte name field per valid element. The status and activate
 * parsers set only the first element of the section.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using static Renritia.Common.Members;
using Renritia.Common;

namespace PriveDor
{
    /// <summary>
    /// All intellisets commands are handled here
    /// </summary>
    class IntellisetsCommand : ICommand
    {
        byte commandID;
        byte typeOfSenOrActuator;
        byte valueType;
        byte validBitMapBits;
        byte intellisetNumber;
        /// <summary>
        /// Status byte of the last status reply parsed.
        /// </summary>
        byte statusIndicator;
        /// <summary>
        /// Maps an enumeration ID to its element for the name reply being parsed; it is rebuilt for
        /// each reply.
        /// </summary>
        Dictionary<int, ISectionElement> iSections = new Dictionary<int, ISectionElement>();
        ArrayList lstCommandData = new ArrayList();
        /// <summary>
        /// Offset of the next 20-byte name field in the name reply.
        /// </summary>
        private int currIndex;
        ArrayList bitMappedList = new ArrayList();

        #region Properties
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
        public byte IntellisetNumber
        {
            get { return intellisetNumber; }
            set { intellisetNumber = value; }
        }
        public byte StatusIndicator
        {
            get { return statusIndicator; }
            set { statusIndicator = value; }
        }

        #endregion Properties        

        #region ICommand Members

        /// <summary>
        /// Command types other than 5, 6 and 7 return -1 and an empty list, with CommandID left at
        /// 0xFF.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList LstMsg)
        {
            int retVal = -1;
            LstMsg = new ArrayList();
            CommandID = 0xFF;
            switch (Command)
            {
                case ZenithCommand.COMMAND_TYPE_5:
                    CommandID = (int)IntellisetCommands.READ_INTELLISET_STATUS;
                    retVal = CreateReadIntellisetStatusRequest(section, out LstMsg);
                    break;

                case ZenithCommand.COMMAND_TYPE_6:
                    CommandID = (int)IntellisetCommands.ACTIVATE_INTELLISET;
                    retVal = CreateActivateIntellisetRequest(section, out LstMsg);
                    break;

                case ZenithCommand.COMMAND_TYPE_7:
                    CommandID = (int)IntellisetCommands.READ_INTELLISET_NAME;
                    retVal = CreateReadIntellisetNameRequest(section, out LstMsg);
                    break;
            }
            return retVal;
        }       

        public int ProcessResponse(byte[] response, ref ISection section)
        {

            int retVal = 0;
            // An unknown first byte returns 0 and leaves section as it was.
            switch (response[0])
            {
                case (int)IntellisetCommands.READ_INTELLISET_STATUS:
                    retVal = ParseReadIntelliseStatusResponse(response, ref section);
                    break;
                case (int)IntellisetCommands.ACTIVATE_INTELLISET:
                    retVal = ParseActivateIntelliseResponse(response, ref section);
                    break;
                case (int)IntellisetCommands.READ_INTELLISET_NAME:
                    retVal = ParseReadIntellisetNameResponse(response, ref section);
                    break;
            }
            return retVal;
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

        /// <summary>
        /// Request methods here
        /// </summary>
        /// <param name="section"></param>
        /// <param name="LstMsg"></param>
        /// <returns></returns>
        private int CreateReadIntellisetStatusRequest(ISection section, out ArrayList LstMsg)
        {
            int retVal = 0;
            LstMsg = new ArrayList();
            LstMsg.Add(commandID);
            return retVal;
        }

        /// <summary>
        /// Sends CommandID and the first element's enumeration ID cast to byte, so an ID above 255
        /// keeps only its low byte. With no elements, the previous IntellisetNumber is sent.
        /// </summary>
        private int CreateActivateIntellisetRequest(ISection section, out ArrayList LstRet)
        {
            int retVal = 0;
            ISectionElement[] element = section.GetSectionElements();
            for (int i = 0; i < element.Length; i++)
            {
                UniqueParameterID UParamID = Utilities.GetParameterType(element[i].UniqueParameterID);
                IntellisetNumber = (byte)UParamID.EnumerationId;
                break;
            }
            LstRet = new ArrayList();
            LstRet.Add(CommandID);
            LstRet.Add(IntellisetNumber);
            return retVal;
        }

        /// <summary>
        /// Sends CommandID, ValidBitMapBits and the bitmap entries in list order, not reversed as
        /// the hour-meter requests send them. ParseReadIntellisetNameResponse likewise reads the
        /// reply maps in received order.
        /// </summary>
        private int CreateReadIntellisetNameRequest(ISection section, out ArrayList LstMsg)
        {
            try
            {
                int retVal = 0;
                Utilities.CreateBitMappedList();
                ISectionElement[] element = section.GetSectionElements();
                for (int i = 0; i < element.Length; i++)
                {
                    Utilities.SetBitMappedList(Utilities.GetParameterType(element[i].UniqueParameterID).EnumerationId);
                }
                BitMappedList = Utilities.GetBitMappedList();
                ValidBitMapBits = Utilities.GetValidBitMapBits();
                LstMsg = new ArrayList();
                LstMsg = GetReadIntellisetCmd();
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private ArrayList GetReadIntellisetCmd()
        {
            ArrayList command = new ArrayList();
            command.Add(CommandID);
            command.Add(ValidBitMapBits);
            for (int i = 0; i < BitMappedList.Count; i++)
            {
                command.Add(byte.Parse(BitMappedList[i].ToString()));
            }
            return command;
        }

        /// <summary>
        /// Response Methods
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        private int ParseReadIntelliseStatusResponse(byte[] response, ref ISection section)
        {
            // A nonzero status at byte 1 is returned at once. On status 0, the name field is up to
            // 20 bytes from offset 6, ending at the first zero byte, and it goes only to the first
            // element's Text.
            int retVal = 0;
            int currentIndex = 0;
            ISectionElement[] elements = section.GetSectionElements();
            StatusIndicator = response[1];
            if (StatusIndicator != 0)
            {
                return StatusIndicator;
            }
            byte index = response[2];
            byte isenLimitStatus = response[3];
            byte isenLimitIndex = response[4];
            byte sensorThreshold = response[5];
            currentIndex = 6;
            for (int i = 0; i < elements.Length; i++)
            {
                Renritia.Common.SectionElement element = (Renritia.Common.SectionElement)elements[i];
                char[] name = new char[20];
                string Name;
                int j = 0;
                for (int i1 = currentIndex; i1 < currentIndex + 20; i1++)
                {
                    char ch = Convert.ToChar(response[i1]);
                    if (ch == 0) break;
                    name[j] = ch;

                    j++;
                }
                // The string always holds 20 chars, so a short name is followed by zero
                // characters, which Trim keeps. Text is set to "False" only when the whole field
                // trims to empty.
                Name = new string(name);
                if (Name.Trim() == string.Empty)
                {
                    element.Text = false.ToString();
                }
                else
                {
                    element.Text = Name;
                }
                break;
            }
            
            return retVal;
        }

         /// <summary>
        /// Response Methods
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        private int ParseActivateIntelliseResponse(byte[] response, ref ISection section)
        {
            // Sets the first element's Value to "True" when the status byte is 0 and to "False"
            // otherwise. The status is not passed back, so this always returns 0.
            int retVal = 0;
            ISectionElement[] elements = section.GetSectionElements();            
            byte statusIndicator = response[1];
            for (int i = 0; i < elements.Length; i++)
            {
                Renritia.Common.SectionElement element = (Renritia.Common.SectionElement)elements[i];                
                if (statusIndicator == 0)
                {
                    element.Value = true.ToString();
                }
                else
                {
                    element.Value = false.ToString();
                }
                break;
            }

            return retVal;
        }


        /// <summary>
        /// Response Methods
        /// </summary>
        /// <param name="response"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        private int ParseReadIntellisetNameResponse(byte[] response, ref ISection section)
        {
            // The status is at 1 and the element count at 2. Default and validity maps follow,
            // each count/8 bytes rounded up and taken in received order, then one 20-byte name per
            // flagged valid element. Example: a count of 3 gives 1-byte maps at 3 and 4, with
            // names from 5. Default 05 with validity 01 reads ID 0's name from bytes 5-24 and
            // marks ID 2 invalid.
            try
            {
                int retVal = 0;
                currIndex = 0;
                byte status = response[1];
                int i = 0;
                if (status != 0)
                {
                    return status;
                }
                ISectionElement[] elements = section.GetSectionElements();
                byte noOfBytes = response[2];
                byte bitMapLength = Convert.ToByte((noOfBytes) / 8);
                if (noOfBytes % 8 > 0)
                    bitMapLength++;
                currIndex += 3;

                byte[] defaultBitMap = new byte[bitMapLength];
                for (i = 0; i < bitMapLength; i++)
                {
                    defaultBitMap[i] = response[currIndex + i];
                }
                currIndex += bitMapLength;
                byte[] isValidBitMap = new byte[bitMapLength];
                for (i = 0; i < bitMapLength; i++)
                {
                    isValidBitMap[i] = response[currIndex + i];
                }
                currIndex += bitMapLength;
                // Elements are updated in place, so section itself is not replaced here.
                PopulateISectionDictionary(section);
                BitArray isValid = new BitArray(isValidBitMap);
                BitArray defaultDevice = new BitArray(defaultBitMap);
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
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the hour-meter version, this does not skip elements without a UniqueParameterID.
        /// Duplicate enumeration IDs make Add throw.
        /// </summary>
        private void PopulateISectionDictionary(ISection section)
        {
            iSections.Clear();
            foreach (SectionElement element in section.GetSectionElements())
            {
                UniqueParameterID UParamID = Utilities.GetParameterType(element.UniqueParameterID);
                iSections.Add(UParamID.EnumerationId, element as ISectionElement);
            }
        }

        /// <summary>
        /// Any exception from GetCommandValue, such as a reply too short for a 20-byte field, is
        /// discarded, and the element keeps its old Value.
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
        /// Reads up to 20 chars from currIndex, each byte becoming the char with the same code
        /// (0-255), and stops at a zero byte. currIndex then advances by the full 20, so the next
        /// name starts at the next field whatever this name's length. An ID not in iSections
        /// returns null without moving the cursor.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] response)
        {
            string value = null;
            if (iSections.ContainsKey(enumerationID))
            {
                if (iSections[enumerationID] != null)
                {
                    char[] chArr = new char[20];
                    int j=0;
                    for (int i = currIndex; i < currIndex + 20; i++)
                    {
                        char ch = Convert.ToChar(response[i]);
                        if (ch == 0) break;
                        chArr[j] = ch;
                        j++;
                    }
                    currIndex += 20;
                    value = new string(chArr);
                }
            }
            return value;
        }

        #endregion Private Methods
    }
}
