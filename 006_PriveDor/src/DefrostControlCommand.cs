/*
 * Handles defrost control messages that carry no parameter data: each request is a single command
 * byte (0x00 to read, 0x01 to write), and each reply is reduced to its status byte. CreateRequest
 * sets CommandID to 255 and then builds the message. ProcessResponse stores the reply's first byte
 * in CommandID and picks the parser from it. Each parser keeps the status in the public Status
 * property, which still holds the last reply's status after the call.
 */
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;

namespace PriveDor
{
    internal class DefrostControlCommand : ICommand
    {
        #region USBCommands

        #region ReadDefrostSchedule (0)
        private int CreateReadDataRequest(ISection section, out ArrayList MessageList)
        {
            // The section is not read; the message is the read command byte alone.
            MessageList = new ArrayList();
            MessageList.Add((byte)READ_UNIT_DATA_COMMAND);
            return 0;
        }

        private int CreateWriteDataRequest(ISection section,out ArrayList MessageList)
        {
            MessageList = new ArrayList();
            // The write message is also the command byte alone; no element values are sent.
            MessageList.Add((byte)WRITE_UNIT_DATA_COMMAND);
            return 0;
        }

        private int ParseReadResponse(byte[] response,ref ISection section)
        {
            CurrentIndex = 0;
            Status = response[CurrentIndex + 1];
            ++CurrentIndex;

            // On success only the first element is checked and written: its parameter must belong
            // to command set "09", or 108 is returned, and the break ends the loop after that one
            // element. An empty element array skips the loop and returns 0.
            if (Status == 0) //pharse if status is success
            {
                ISectionElement[] sectionElements = section.GetSectionElements();
                for (int iLoop = 0; iLoop < sectionElements.Length; ++iLoop)
                {
                    SectionElement sectElement = (SectionElement)sectionElements[iLoop];
                    if (Utilities.GetParameterType(sectElement.UniqueParameterID).CommandSet != DEFROST_CONTROL_COMMAND)
                        return 108;
                    // Status is 0 here, so the element receives the text "0".
                    sectElement.Value = Status.ToString();
                    break;
                }
            }
            else  //return the error code if command processing was a failure
            {
                return Status;
            }

            return Status;
        }

        private int ParseWriteResponse(byte[] response, ref ISection section)
        {
            // Only the status byte response[1] matters; a nonzero value is returned unchanged.
            CurrentIndex = 0;
            Status = response[CurrentIndex + 1];
            ++CurrentIndex;
          
            if (Status == 0)
            {
                return 0;
            }
            else
            {
        
                return Status;
            }
        }

        
        #endregion

        public int CreateRequest(ISection section, Members.ZenithCommand Command, out ArrayList MessageList)
        {
            int retvalue = -1;
            // An unrecognised command returns -1 with this empty list rather than null.
            MessageList = new ArrayList();
            CommandID = 255;//command id

            switch (Command)
            {
                case Members.ZenithCommand.READ_UNIT_CONFIG:
                    retvalue = CreateReadDataRequest(section, out MessageList);
                    break;
                case Members.ZenithCommand.WRITE_UNIT_CONFIG:
                    retvalue = CreateWriteDataRequest(section, out MessageList);
                    break;
            }

            return retvalue;
        }

        public int ProcessResponse(byte[] response, ref ISection section)
        {
            // Overwrites the 255 set by CreateRequest with the reply's command byte; an empty
            // reply throws IndexOutOfRangeException.
            CommandID = response[0];

            int val = 0;

            switch (CommandID)
            {
                case READ_UNIT_DATA_COMMAND:
                    val = ParseReadResponse(response, ref section);
                    break;
                case WRITE_UNIT_DATA_COMMAND:
                    val = ParseWriteResponse(response,ref section);
                    break;
            }
            return val;

        }
        #endregion

        #region Private Variables

        private Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
        private Dictionary<int, ArrayList> USBDataDict = new Dictionary<int, ArrayList>();
        ArrayList lstCommandData = new ArrayList();
        ArrayList bitMappedList;
 
        const byte READ_UNIT_DATA_COMMAND = 0x00;
        const byte WRITE_UNIT_DATA_COMMAND = 0x01;
        /// <summary>
        /// Compared with the CommandSet text of the first element's parameter in ParseReadResponse.
        /// </summary>
        const string DEFROST_CONTROL_COMMAND = "09";

        byte commandID;
        byte validBitMapBits;
        byte status = 0;
        int CurrentIndex;

        #endregion Private Variables
        
        #region ICommand Members

        #region Public Methods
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


        /// <summary>
        /// Holds the status byte of the most recent reply; both parsers set it.
        /// </summary>
        public byte Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
        
        
        #endregion
        #endregion

        #region Functions

        #region Set and Get Methods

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
        #endregion
    }
}
