/*
 * Turns read and write requests for real-time-control parameters into byte messages and writes the
 * values from read replies back onto section elements. A read request is the single
 * READ_RTC_COMMAND byte. A write request is WRITE_RTC_COMMAND followed by one byte per element;
 * these bytes are collected in RTCDataDict by parameter enumeration ID and flattened in ID order
 * by PopulateCommandData. In a reply, byte 0 selects the parser and byte 1 is the status. A read
 * reply's values start at byte 2 and are consumed through currentIndex, a cursor shared by
 * ParseReadDataResponse and GetCommandValue. The dictionaries and lstCommandData are reused across
 * calls and cleared at the start of the method that fills each one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using static Renritia.Common.Members;

namespace PriveDor
{
    internal class RealTimeControlCommand : ICommand 
    {
        private const byte READ_RTC_COMMAND = 0x00;
        private const byte WRITE_RTC_COMMAND = 0X01;

        /// <summary>
        /// Flattened value bytes of the last write, rebuilt by PopulateCommandData.
        /// </summary>
        private ArrayList lstCommandData = new ArrayList();
        /// <summary>
        /// Elements of the section being parsed, keyed by parameter enumeration ID.
        /// </summary>
        Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
        /// <summary>
        /// Value bytes per parameter enumeration ID for the write being built.
        /// </summary>
        Dictionary<int, ArrayList> RTCDataDict = new Dictionary<int, ArrayList>();
        private ArrayList bitMappedList; 
        private byte validBitMapBits;
        private byte commandID;
        /// <summary>
        /// Read position in the reply being parsed; GetCommandValue advances it by each element's
        /// byte length.
        /// </summary>
        private int currentIndex;


        #region ICommand Members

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

        private int CreateReadDataRequest(ISection section, out ArrayList message)
        {
            int response = ErrorCodes.ErrorCode.APPL_NO_ERROR;
            message = new ArrayList();
            message.Add(READ_RTC_COMMAND);
            return response;
        }

        /// <summary>
        /// Reads values for enumeration IDs 0 up to the element count minus one, so the section's
        /// IDs must run contiguously from 0. With IDs 0 and 2, the second pass asks for ID 1 and
        /// SetSectionElement throws. Example: two System.Byte elements with BitLength 8 and IDs 0
        /// and 1 take their values from response[2] and response[3].
        /// </summary>
        private int ParseReadDataResponse(byte[] response, ref ISection section)
        {
            currentIndex = 0;
            int retValue = response[1];
            currentIndex++;

            if (retValue != ErrorCodes.ErrorCode.APPL_NO_ERROR)
            {
                return Convert.ToInt32(retValue);
            }

            PopulateISectionDictionary(section);

            // Moves the cursor from 1 to 2, past the status byte, to where the first value sits.
            currentIndex++;

            for (int i = 0; i < SectElementsdic.Count; i++)
            {
                this.SetSectionElement(i, response);
            }

            ArrayList tmpSectList = new ArrayList();
            IDictionaryEnumerator enumSectElemendDic = (IDictionaryEnumerator)SectElementsdic.GetEnumerator();
            while (enumSectElemendDic.MoveNext())
                tmpSectList.Add(enumSectElemendDic.Value);

             ISection temp = new Section();
             temp.SetSectionElements(tmpSectList);

            return ErrorCodes.ErrorCode.APPL_NO_ERROR;
        }
        /// <summary>
        /// Each element must be a SectionElement, and two elements with the same enumeration ID
        /// make Dictionary.Add throw.
        /// </summary>
        private void PopulateISectionDictionary(ISection section)
        {
            SectElementsdic.Clear();
            foreach (SectionElement sectionElement in section.GetSectionElements())
            {
                UniqueParameterID uniqueParameterID = Utilities.GetParameterType(sectionElement.UniqueParameterID);
                SectElementsdic.Add(uniqueParameterID.EnumerationId, sectionElement);
            }
        }
        /// <summary>
        /// RTCDataDict is cleared here, so a second write on the same instance starts from an
        /// empty dictionary.
        /// </summary>
        private int CreateWriteDataRequest(ISection section, out ArrayList message)
        {
            int response = ErrorCodes.ErrorCode.APPL_NO_ERROR;
            message = new ArrayList();
            RTCDataDict.Clear();

            foreach (SectionElement sectionElement in section.GetSectionElements())
            {
                UniqueParameterID uniqueParameterID = Utilities.GetParameterType(sectionElement.UniqueParameterID);
                ArrayList SetPointDataList = GetElementData(sectionElement);
                RTCDataDict.Add(uniqueParameterID.EnumerationId, SetPointDataList);
            }

            message.Add(WRITE_RTC_COMMAND);
            PopulateCommandData();
            for (int index = 0; index < lstCommandData.Count; index++)
            {
                message.Add((byte)lstCommandData[index]);
            }

            return response;
        }

        /// <summary>
        /// Any status other than APPL_NO_ERROR is reported as 1, not as the reply's own status
        /// byte.
        /// </summary>
        private int ParseWriteDataResponse(byte[] response, ref ISection section)
        {
            currentIndex = 0;
            int retValue = response[1];
            currentIndex++;

            if (retValue != ErrorCodes.ErrorCode.APPL_NO_ERROR)
            {
                return 1;
            }
            return ErrorCodes.ErrorCode.APPL_NO_ERROR;
        }

        private ArrayList GetElementData(ISectionElement element)
        {
            ArrayList arList = new ArrayList();
            byte[] Data = this.GetElementValue(element);
            foreach (byte b in Data)
            {
                arList.Add(b);
            }
            return arList;
        }

        /// <summary>
        /// Keys are looked up by counting from 0 to Count minus one, so they must be exactly 0..n-1
        /// or the indexer throws KeyNotFoundException. Example: elements with IDs 1 and 0 holding
        /// "5" and "7" produce data bytes 7 then 5, giving the message [0x01, 0x07, 0x05].
        /// </summary>
        private void PopulateCommandData()
        {
            lstCommandData.Clear();
            for (int EnumIndex = 0; EnumIndex < RTCDataDict.Count; EnumIndex++)
            {
                if (RTCDataDict[EnumIndex] != null)
                {
                    ArrayList lstData = RTCDataDict[EnumIndex];
                    for (int Index = 0; Index < lstData.Count; Index++)
                    {
                        lstCommandData.Add((byte)lstData[Index]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Any exception from GetCommandValue, such as Array.Copy running past the end of the
        /// reply, is swallowed and leaves the element unchanged. Only a missing key is reported, by
        /// the exception below.
        /// </summary>
        private void SetSectionElement(int enumerationID, byte[] ipData)
        {
            string value = null;
            try
            {
                value = GetCommandValue(enumerationID, ipData);
            }
            catch
            {
            }

            if (SectElementsdic.ContainsKey(enumerationID))
            {
                if (value != null && SectElementsdic[enumerationID] != null)
                    ((SectionElement)SectElementsdic[enumerationID]).Value = value;
            }
            else
            {
                throw new Exception("The element is not present in section");
            }
        }

        /// <summary>
        /// Method to convert value to byte array
        /// </summary>
        /// <param name="element">SectionElement</param>
        /// <returns>Byte Array</returns>
        private byte[] GetElementValue(ISectionElement element)
        {
            // Only System.Byte elements with a non-null value produce bytes. "200" parses to 200
            // and widens to short; on a little-endian machine temp[0] is then the low byte, 0xC8.
            // Any other type gives null, and the foreach in GetElementData then throws
            // NullReferenceException.
            byte[] abValues = null;
            byte[] temp = null;

            if (element.Type == "System.Byte")
            {
                if (element.Value != null)
                {
                    temp = BitConverter.GetBytes((short)byte.Parse(element.Value));
                    abValues = new byte[1];
                    abValues[0] = temp[0];
                }
            }
            return abValues;
        }
        /// <summary>
        /// Only System.Byte is decoded: BitLength / 8 bytes are copied from the cursor and the
        /// first is returned as decimal text, so BitLength 8 with byte 0x2A gives "42". Other types
        /// return null and leave the cursor where it was.
        /// </summary>
        private string GetCommandValue(int enumerationID, byte[] ipdata)
        {
            byte[] rawData = null;
            string data = null;

            if (SectElementsdic[enumerationID] != null)
            {
                ISectionElement element = SectElementsdic[enumerationID];
                int arraySize = element.BitLength / 8;

                switch (element.Type)
                {
                    case "System.Byte":
                        rawData = new byte[arraySize];
                        Array.Copy(ipdata, currentIndex, rawData, 0, arraySize);
                        currentIndex += rawData.Length;
                        data = (rawData[0]).ToString();
                        break;
                }
            }
            return data;
        }
        #endregion


        #region ICommand Members

        /// <summary>
        /// Unlike the other paths, CommandID is not touched here. A command other than read or
        /// write returns -1 with retMessage null.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList retMessage)
        {
            int resp = -1;
            retMessage = null;
            if (Command == ZenithCommand.ReadZenithCommand)
            {
                resp = CreateReadDataRequest(section, out retMessage);
            }
            else if (Command == ZenithCommand.WriteZenithCommand)
            {
                resp = CreateWriteDataRequest(section, out retMessage);
            }
            return resp;
        }

        /// <summary>
        /// An unrecognised command byte returns 0 without reading the rest of the reply.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            int responseCommandId = response[0];
            int resp = 0;

            switch (responseCommandId)
            {
                case READ_RTC_COMMAND:
                    resp = ParseReadDataResponse(response, ref section);
                    break;
                case WRITE_RTC_COMMAND:
                    resp = ParseWriteDataResponse(response, ref section);
                    break;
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
    }
}
