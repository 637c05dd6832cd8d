/*
 * Builds the single request that starts a pre-trip and reads the status byte of its reply.
 * CreateRequest handles only the write command and produces the INIT_PRETRIP_COMMAND byte,
 * optionally followed by one parameter byte taken from the section's first element.
 * ProcessResponse checks the echoed command byte in response[0] and, for that same command,
 * returns the status in response[1]. CommandID is shared by both paths: CreateRequest sets it to
 * 0xFF and ProcessResponse overwrites it with the reply's first byte.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using static Renritia.Common.Members;

namespace PriveDor
{
    class PreTripControlCommand : ICommand 
    {
        private const byte READ_RTC_COMMAND = 0x00;
        private const byte WRITE_RTC_COMMAND = 0X01;

        private ArrayList lstCommandData = new ArrayList();
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
        Dictionary<int, ArrayList> RTCDataDict = new Dictionary<int, ArrayList>();

        private const byte READ_PRETRIP_STATE_COMMAND = 0x00;
        private const byte INIT_PRETRIP_COMMAND = 0x01;
        private const byte READ_PRETRIPSTATUS_COMMAND = 0x02;
        private const byte READ_PRETRIP_OVERALL_STATUS_COMMAND = 0x03;


        private ArrayList bitMappedList; 
        private byte validBitMapBits;
        private byte commandID;
        
        /// <summary>
        /// Cursor into the reply; ParseInitiatePretrip resets it to 0 and then moves it past the
        /// status byte.
        /// </summary>
        private int CurrentIndex;

        #region ICommand Members

        /// <summary>
        /// Both accessors throw, so any code that reads or assigns this property through ICommand
        /// gets an exception.
        /// </summary>
        public byte TypeOfSenOrActuator {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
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
            get { return bitMappedList; }
            set { bitMappedList = value; }
        }

        /// <summary>
        /// Only WriteZenithCommand builds a message; any other command leaves retMessage null and
        /// returns -1.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList retMessage)
        {
            int resp = -1;
            CommandID = 0xFF;
            retMessage = null;
            if (Command == ZenithCommand.WriteZenithCommand)
            {
                resp = CreateWriteDataRequest(section, out retMessage);
            }
            return resp;
        }

        /// <summary>
        /// A reply whose first byte is not INIT_PRETRIP_COMMAND is not parsed further and returns
        /// 0. The init path needs a reply of at least two bytes.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            CommandID = response[0];
            int resp = 0;
            
            if (CommandID == INIT_PRETRIP_COMMAND)
            {
                resp = ParseInitiatePretrip(response, ref section);
            }

            
            return resp;
        }

        public void SetElement()
        {
        }

        public void GetElement()
        {
           
        }
        #endregion

        /// <summary>
        /// A null section, or one with no elements, still yields the one-byte message [0x01] and
        /// APPL_NO_ERROR. Otherwise the first element's value must parse as a byte from 0 to 255.
        /// "3" gives [0x01, 0x03], while "300" or "abc" returns 113 with the message holding only
        /// the command byte. Elements after the first are ignored.
        /// </summary>
        private int CreateWriteDataRequest(ISection section, out ArrayList MessageList)
        {
            MessageList = new ArrayList();
            MessageList.Add(INIT_PRETRIP_COMMAND);

            if (section !=null)
            {
                ISectionElement[] ParametersList = section.GetSectionElements();
                if (ParametersList != null && ParametersList.Length > 0)
                {
                    //IOChangeSets for IO can have one or more parameters, but for Pretrip it should be having only one parameter
                    byte ret;
                    // The cast requires the element to be a SectionElement; any other
                    // ISectionElement type throws InvalidCastException.
                    if(byte.TryParse(((SectionElement)ParametersList[0]).Value, out ret))
                    {
                        MessageList.Add(ret);
                    }
                    else
                    {
                        //Data not in range
                        return 113;
                    }
                  
                }
            }
            return ErrorCodes.ErrorCode.APPL_NO_ERROR;
        }

        /// <summary>
        /// Method to parse initiate pretrip response data from SCC for Write request
        /// </summary>
        /// <param name="response">Response from the SCC</param>
        /// <param name="section">Tripobjects</param>
        /// <returns></returns>
        private int ParseInitiatePretrip(byte[] response, ref ISection section)
        {
            CurrentIndex = 0;
            // Both returns yield the status byte from response[1], because the second return is
            // reached only when that byte equals APPL_NO_ERROR.
            int retValue = response[1];
            CurrentIndex++;

            if (retValue != ErrorCodes.ErrorCode.APPL_NO_ERROR)
            {
                return retValue;
            }

            return ErrorCodes.ErrorCode.APPL_NO_ERROR;
        }
    }
}
