/*
 * Builds the write request for a trip start or a trip comment, and reads back the status of the
 * reply. For a Write, CreateRequest looks only at the first element of the section. A start sends
 * just its one-byte code; a comment sends its code followed by the element's text, cut to the
 * field width and closed with a null byte. A Read produces no message and the status 114.
 * ProcessResponse passes replies that begin with either code to one parser, which returns the
 * status byte at index 1.
 */
using System;
using System.Collections;
using Renritia.Common;
using static Renritia.Common.Members;
using System.Collections.Generic;

namespace PriveDor
{
	/// <summary>
	/// Implements Trip Start Command (Read/Write)
	/// </summary>
	internal class TripStartCommand : ICommand
	{
		private ArrayList lstCommandData = new ArrayList();
		private Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
		private Dictionary<int, ArrayList> dataRecorderDict = new Dictionary<int, ArrayList>();
		private ArrayList bitMappedList;
		private byte validBitMapBits;
		private byte commandID;
		private byte typeOfSenOrActuator;
		private int currentIndex = 0;
		private const byte TRIP_START_COMMAND = 0x00;
		private const byte TRIP_COMMENT_COMMAND = 0x01;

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
		public ArrayList BitMappedList
		{
			get { return bitMappedList; }
			set { bitMappedList = value; }
		}

		/// <summary>
		/// Creates a TripStart WriteData Request
		/// </summary>
		/// <param name="section">Section</param>
		/// <param name="message">Message</param>
		/// <returns>Request Status</returns>
		private int CreateWriteDataRequest(ISection section, out ArrayList message)
		{
			// The list is created before any check, so a null section or a null element array
			// gives an empty message together with SUCCESS.
			message = new ArrayList();
			if (section != null)
			{
				ISectionElement[] sectElements = section.GetSectionElements();
				if (sectElements != null)
				{
					SectionElement sectElement;
					// Only the first element is encoded, and an empty element array throws here.
					sectElement = (SectionElement)sectElements[0];
					int enumerationid = Utilities.GetParameterType(sectElement.UniqueParameterID).EnumerationId;
					switch (enumerationid)
					{
						case (int)UniqueParameterEnum.TRIPSTART:
							message.Add(TRIP_START_COMMAND);
							break;
						case (int)UniqueParameterEnum.TRIPCOMMENT:
							message.Add(TRIP_COMMENT_COMMAND);

							byte[] val = GetElementValue(sectElement);
							foreach(byte b in val)
							{
								message.Add(b);
							}
							break;
						default: break;
					}
				}
			}
			return SWConstants.SUCCESS;
		}

		/// <summary>
		/// Parses a TripStart WriteData Response
		/// </summary>
		/// <param name="response">Response</param>
		/// <param name="section">Section</param>
		/// <returns>Status</returns>
		private int ParseWriteDataResponse(byte[] response, ref ISection section)
		{
			currentIndex = 0;

			int status;
			// The status sits right after the echoed command code and is returned unchanged,
			// whether it is SUCCESS or an error.
			status = response[1];
			currentIndex++;
			if (status != SWConstants.SUCCESS)
			{
				return status;
			}

			return SWConstants.SUCCESS;
		}

		/// <summary>
		/// Get Element Value
		/// </summary>
		/// <param name="element"> SectionElement</param>
		/// <returns>value</returns>
		private byte[] GetElementValue(ISectionElement element)
		{
			byte[] val = null;
			string type = element.Type;
			string value = element.Value;
			// Field width in bytes: a BitLength of 80 gives 10.
			int bitlength = element.BitLength / 8;

			if (type == SectionElement.DATATYPESTRING)
			{
				// Example: width 10 and the value "Trip to site A" keep the first 10 characters,
				// "Trip to si"; the added null makes 11 bytes. Non-string types leave val null.
				if(Utilities.StrToByteArray(value).Length > bitlength)
				{
					int fieldsize = bitlength;
					value = value.Remove(fieldsize);
				}
				value = value + "\0";
				val = Utilities.StrToByteArray(value);
				
			}
			return val;
		}

		/// <summary>
		/// Create Request
		/// </summary>
		/// <param name="section"> ISection</param>
		/// <param name="Command"> Command</param>
		/// <param name="retMessage">RetMessage</param>
		/// <returns>Request Creation Status</returns>
		public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList retMessage)
		{
			// -1 is returned for any command other than Read or Write.
			int ret = -1;
			// CommandID is set to 0xFF on every call, before the kind of command is checked.
			CommandID = 0xFF;
			retMessage = null;

			if (Command == ZenithCommand.Read)
			{
				// A Read builds no request: retMessage stays null and the result is 114.
				ret = 114;
			}
			if (Command == ZenithCommand.Write)
			{
				ret = CreateWriteDataRequest(section, out retMessage);
			}
			return ret;
		}

		/// <summary>
		/// Process Response
		/// </summary>
		/// <param name="response">Response</param>
		/// <param name="section">Element section</param>
		/// <returns>Process Status</returns>
		public int ProcessResponse(byte[] response, ref ISection section)
		{
			// Byte 0 echoes the request code, and both codes share one parser. Any other code
			// returns SUCCESS without reading further.
			int commandId = response[0];
			int responseStatus = SWConstants.SUCCESS;

			switch (commandId)
			{
				case 0x00:
					responseStatus = ParseWriteDataResponse(response, ref section);
					break;
				case 0x01:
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
	}
}
