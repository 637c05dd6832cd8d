using System;
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;
using static Renritia.Common.Members;

namespace PriveDor
{
	/// <summary>
	/// Builds the single-byte read-alarms request and the two-byte reset request, and turns a
	/// bitmap reply into one Active element per set bit.
	/// </summary>
	internal class AlarmsCommand : ICommand
	{
		#region ICommand Members
		private ArrayList bitMappedList;
		private byte validBitMapBits;
		private byte commandID;
		private byte typeOfSenOrActuator;

		private ArrayList lstCommandData = new ArrayList();

		// Create local element dictionary from ISection
		private Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();

		// Dictionary of byte arrays with the key being the BitMappedList's value
		private Dictionary<int, ArrayList> alarmDataDict = new Dictionary<int, ArrayList>();

		#region AlarmTable
		/// <summary>
		/// Static, so the number-to-name table is filled once from the first section parsed and
		/// then shared by every instance; later sections with other enumerations do not refresh it.
		/// </summary>
		private static Hashtable Alarmsdict = new Hashtable();
		#endregion AlarmTable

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
			get
			{
				return bitMappedList;
			}
			set
			{
				bitMappedList = value;
			}
		}

		const byte READ_ALARMS_COMMAND = 0x00;

		const byte RESET_ALARM_QUEUE_COMMAND = 0x02;

		/*
		 int CreateReadDataRequest(ISection section, out ArrayList message)

		Description : Function to create the formatted request for sending. 

		Parameters        :

		section - Section which contains the list of elements
		to be processed. This item contains all the methods
		and proeprties of an ISection

		message   - Under no circumstances should this parameter
		contain data. ArrayList which is populated with the formated messsage

		Return Values   : status as int
            SUCCESSFUL       0
            BADPARAMETER     1
		Example:

		*/
		private int CreateReadDataRequest(ISection section, out ArrayList message)
		{
			int retVal = 0;
			message = new ArrayList();
			// The request is this one command byte; the section is not read.
			message.Add(READ_ALARMS_COMMAND);
			return retVal;
		}

		/*
		 int ParseReadDataResponse(byte[] response, ref ISection section)

		Description : Function to parse the response from the selected actuator.

		Parameters        :

		response - Array of characters containing the raw data
		returned via serial port.

		section - Can only modify the values of the Value property.
		Cannot add, update or remove items from the ISection
		object

		Return Values   : status as int
		SUCCESSFUL       0
		BADPARAMETER     1

		Example:

		*/
		private int ParseReadDataResponse(byte[] response, ref ISection section)
		{
			ArrayList bitmappedList = new ArrayList();

			// message[0] is the message ID which can be disregarded.
			byte result = response[1];
			// A nonzero status byte from the device is passed straight back as the return value,
			// and the section is left untouched.
			if (result != 0)
				return result;

			// Process the output

			// Convert response (byte[]) to ArrayList
			for (int i = 2; i < response.Length; i++)
			{
				// The bitmap is copied from byte 2 onward, so a reply of only two bytes leaves
				// this list empty and the loop below fails on its first index.
				bitmappedList.Add(response[i]);
			}


			// Filled only when empty, so a key repeated within one enumeration set throws on Add.
			if (Alarmsdict.Count == 0)
			{
				ISectionElement[] sectelems = section.GetSectionElements();
				if (sectelems != null)
				{
					foreach (ISectionElementEnumeration en in sectelems[0].GetEnumerations())
					{
						Alarmsdict.Add(en.Key, en.Value);
					}
				}
			}

			ArrayList alarmList = new ArrayList();

			// A hidden, disabled placeholder always leads the list, so the section is never left
			// empty even when no bit is set.
			SectionElement tempAlarm = new SectionElement();
			tempAlarm.Name = "Temp Alarm";
			tempAlarm.Text = "Temp Alarm";
			tempAlarm.Value = "Active";
			tempAlarm.ReadOnly = false;
			tempAlarm.SubSection = "MicroprocessorMonitorAlarms";
			tempAlarm.UniqueParameterID = "0802000";
			tempAlarm.Visible = false;
			tempAlarm.Enable = false;
			tempAlarm.Abbrevation = "TMPALARM";
			alarmList.Add(tempAlarm);

			// Bits 0 to 254 are scanned; a byte loop written as i <= 0xFF would wrap to 0 and
			// never end.
			for (byte i = 0; i <= 0xFE; i++)
			{
				byte alarmitemNo = (byte)(i/8);
				byte bitLoc = (byte)(i%8);
				// The bitmap is read from its last byte backwards, so alarm 0 is bit 0 of the
				// final byte. For alarm 10, alarmitemNo is 1 and bitLoc is 2, giving bit 2 of the
				// second-to-last byte. The reply must carry 32 bitmap bytes or this index goes
				// negative.
				byte rlt = Utilities.GetBitFromByte(Convert.ToByte(bitmappedList[bitmappedList.Count - alarmitemNo - 1]), bitLoc, 1);
				if (rlt == 1)
				{
					if (Alarmsdict.ContainsKey(Convert.ToInt32(i)))
					{
						string alarmName = (string)Alarmsdict[Convert.ToInt32(i)];
						SectionElement alarmelem = new SectionElement();
						alarmelem.Name = alarmName + " Alarm";
						alarmelem.Text = alarmName;
						alarmelem.Value = "Active";
						alarmelem.ReadOnly = true;
						alarmelem.SubSection = "MicroprocessorMonitorAlarms";
						alarmelem.UniqueParameterID = "0802000";
						alarmelem.Visible = true;
						// The abbreviation uses the alarm's bit number, so it stays unique even
						// when no name is known.
						alarmelem.Abbrevation = "AL" + i.ToString();
						alarmList.Add(alarmelem);
					}
					else
					{
						SectionElement alarmelem = new SectionElement();
						alarmelem.Name = "No Alarm Name";
						alarmelem.Text = "No Alarm Name";
						alarmelem.Value = "Active";
						alarmelem.SubSection = "MicroprocessorMonitorAlarms";
						alarmelem.UniqueParameterID = "0802000";
						alarmelem.Visible = true;
						alarmelem.Abbrevation = "AL" + i.ToString();
						alarmList.Add(alarmelem);
					}
				}
			}

			// The parsed list replaces the section's elements rather than updating their values.
			section.SetSectionElements(alarmList);
			return 0;
		}

		/*
		 void PopulateISectionDictionary(ISection section)

		Description : Function to populate the section block into a property mapped to the unique parameter ID

		Parameters        :

		section - ISection that was used in CreateRequest.

		Return Values   : None

		Example:

		*/
		private void PopulateISectionDictionary(ISection section)
		{
			SectElementsdic.Clear();
			foreach (SectionElement elem in section.GetSectionElements())
			{
				UniqueParameterID pType = Utilities.GetParameterType(elem.UniqueParameterID);
				// Each element is keyed by its enumeration id, so two elements with the same id
				// throw.
				SectElementsdic.Add(pType.EnumerationId, elem);

			}
		}

		/*
		 int CreateWriteDataRequest(ISection section, out ArrayList message)

		Description : Function to create the formatted request for sending. 

		Parameters        :

		section - Section which contains the list of elements
		to be processed. This item contains all the methods
		and proeprties of an ISection

		message   - Under no circumstances should this parameter
		contain data. ArrayList which is populated with the formated messsage

		Return Values   : status as int
            SUCCESSFUL       0
            BADPARAMETER     1
		Example:

		*/
		private int CreateWriteDataRequest(ISection section, out ArrayList message)
		{
			int retVal = 0;
			message = new ArrayList();
			ISectionElement[] se = section.GetSectionElements();
			message.Add(RESET_ALARM_QUEUE_COMMAND);
			// The first element's value must parse as an integer; it is then cut to its low byte,
			// so 258 would be sent as 2.
			int iAlarmID = int.Parse(se[0].Value);
			message.Add((byte)iAlarmID);

			return retVal;
		}

		/*
		 int ParseWriteDataResponse(byte[] response, ref ISection section)

		Description : Function to parse the response from the selected actuator.

		Parameters        :

		response - Array of characters containing the raw data
		returned via serial port.

		section - Can only modify the values of the Value property.
		Cannot add, update or remove items from the ISection
		object

		Return Values   : status as int
		SUCCESSFUL       0
		BADPARAMETER     1

		Example:

		*/
		private int ParseWriteDataResponse(byte[] response, ref ISection section)
		{
			// message[0] is the message ID which can be disregarded.
			if (response[1] == 0)
				return 0;
			else
				return 1;

		}

		/*
		  int CreateRequest(ISection section, ZenithCommand Command, out ArrayList retMessage)

		Description : Function to create the formatted request for sending. 

		Parameters        :

		section - Section which contains the list of elements
					to be processed. This item contains all the methods
					and proeprties of an ISection

		Command   - Command Retr,Store etc which is defined above.

		retMessage   - Under no circumstances should this parameter
					contain data. ArrayList which is populated with the formated messsage

		Return Values   : status as int
			SUCCESSFUL       0
			BADPARAMETER     1
		Example:

		*/
		public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList retMessage)
		{
			int retVal = -1;
			retMessage = null;
			switch (Command)
			{
				case ZenithCommand.Retrieve:
					// Commands other than Retrieve and StoreToActuator leave retMessage null and
					// return -1.
					retVal = CreateReadDataRequest(section, out retMessage);
					break;
				case ZenithCommand.StoreToActuator:
					retVal = CreateWriteDataRequest(section, out retMessage);
					break;

			}
			return retVal;

		}

		/*
		  int ProcessResponse(byte[] response, ref ISection section)

		Description : Function to parse the response from the selected actuator.

		Parameters        :

		response - Array of characters containing the raw data
					returned via serial port.

		section   - Can only modify the values of the Value property.
					Cannot add, update or remove items from the ISection
					object

		Return Values   : status as int
			SUCCESSFUL       0
			BADPARAMETER     1

		Example:

		*/
		public int ProcessResponse(byte[] response, ref ISection section)
		{
			int msgId = response[0];
			int retVal = 0;

			// The reply's first byte echoes the command code, which picks the parser; any other
			// code returns 0 without touching the section.
			switch (msgId)
			{
				case 0:
					retVal = ParseReadDataResponse(response, ref section);
					break;
				case 2:
					retVal = ParseWriteDataResponse(response, ref section);
					break;
			}
			return retVal;

		}

		private void PopulateCommandData()
		{
			// First, clear the ArrayList
			lstCommandData.Clear();

			// Then determine the size of the BitMappedArray
			BitArray bitMappedListBits = new BitArray(new byte[this.BitMappedList.Count]);

			// Loop this.BitMappedList's count and get unique byte array from 
			// dictionary if the bit is set in the BitMappedList
			for (int i = 0; i < bitMappedListBits.Count; i++)
			{
				if (bitMappedListBits.Get(i))
				{
					if (alarmDataDict[i] != null)
					{
						ArrayList tempList = alarmDataDict[i];
						for (int j = 0; j < tempList.Count; j++)
						{
							lstCommandData.Add((byte)tempList[j]);
						}
					}
				}
			}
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
