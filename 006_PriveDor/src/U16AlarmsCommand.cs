using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Renritia.Common;
using static Renritia.Common.Members;

namespace PriveDor
{
	/// <summary>
	/// Handles alarms reported as a queue of 16-bit codes, split into an active part and an
	/// inactive part, in plain or verbose form.
	/// </summary>
	internal class U16AlarmsCommand : ICommand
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
		const byte READ_ALARM_QUEUE = 0x01;
		const byte RESET_ALARM_QUEUE_COMMAND = 0x02;
		const byte VERBOSEREAD_ALARM_QUEUE = 0x03;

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
			// The verbose read is chosen only when the first element carries this parameter id, so
			// this assumes the section holds at least one element.
			if ("2003030" == section.GetSectionElements()[0].UniqueParameterID)
			{
				message.Add(VERBOSEREAD_ALARM_QUEUE);
				return retVal;
			}
			
			message.Add(READ_ALARM_QUEUE);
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
			int lenQueue = 1;

			try
			{
				// message[0] is the message ID which can be disregarded.
				byte result = response[1];
				if (result != 0)
					return result;

				// Process the output
				// Convert response (byte[]) to ArrayList
				for (int i = 2; i < response.Length; i++)
				{
					bitmappedList.Add(response[i]);
				}

				// Byte 2 is the number of active entries; each entry is two bytes, little-endian,
				// starting at byte 3.
				lenQueue = Convert.ToInt16(response[2]);

				byte low;
				byte hi;
				int low16;
				int hi16;
				int errCode = 0;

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
				SectionElement tempAlarm = new SectionElement();
				tempAlarm.Name = "Temp U16Alarm";
				tempAlarm.Text = "Temp U16Alarm";
				tempAlarm.Value = "Active";
				tempAlarm.ReadOnly = false;
				tempAlarm.SubSection = "MicroprocessorMonitorU16Alarms";
				tempAlarm.UniqueParameterID = "2002000";
				tempAlarm.Visible = false;
				tempAlarm.Enable = false;
				tempAlarm.Abbrevation = "TMPU16ALARM";
				alarmList.Add(tempAlarm);

				// With lenQueue 2 the active entries sit at bytes 3-4 and 5-6, and the loop stops
				// before index 6.
				for (int i = 3; i < lenQueue * 2 + 2; i += 2)
				{
					low = response[i];
					hi = response[i + 1];
					low16 = Convert.ToInt16(low);
					hi16 = Convert.ToInt16(hi) * 256;
					// Code = low + high * 256, so bytes 0x2C, 0x01 give 300. A zero code is
					// treated as an empty slot and skipped.
					errCode = low16 + hi16;
					if (errCode > 0)
					{

						if (Alarmsdict.ContainsKey(Convert.ToInt32(errCode)))
						{
							string alarmName = (string)Alarmsdict[Convert.ToInt32(errCode)];
							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = alarmName + " Alarm";
							alarmelem.Text = alarmName;
							alarmelem.Value = "Active";
							alarmelem.ReadOnly = true;
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2002000";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
						else
						{
							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = "No Alarm Name";
							alarmelem.Text = "No Alarm Name";
							alarmelem.Value = "Active";
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2002000";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
					}
				}

				// This blank element separates the active entries from the inactive ones that
				// follow it in the list.
				SectionElement myelement = new SectionElement();
				myelement.Name = "";
				myelement.Text = "";
				myelement.Value = "";
				myelement.ReadOnly = true;
				myelement.SubSection = "MicroprocessorMonitorU16Alarms";
				myelement.UniqueParameterID = "2002000";
				myelement.Visible = true;
				myelement.Abbrevation = "MicroprocessorMonitorAlarmsSpace";
				alarmList.Add(myelement);

				// Inactive entries run from just past the active block to the end of the reply,
				// two bytes each; an odd leftover byte throws and is reported as 0x16.
				for (int i = lenQueue * 2 + 3; i < response.Length; i += 2)
				{
					low = response[i];
					hi = response[i + 1];
					low16 = Convert.ToInt16(low);
					hi16 = Convert.ToInt16(hi) * 256;
					errCode = low16 + hi16;
					if (errCode > 0)
					{

						if (Alarmsdict.ContainsKey(Convert.ToInt32(errCode)))
						{
							string alarmName = (string)Alarmsdict[Convert.ToInt32(errCode)];
							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = alarmName + " Alarm";
							alarmelem.Text = alarmName;
							alarmelem.Value = "InActive";
							alarmelem.ReadOnly = true;
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2002000";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
						else
						{
							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = "No Alarm Name";
							alarmelem.Text = "No Alarm Name";
							alarmelem.Value = "InActive";
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2002000";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
					}
				}

				section.SetSectionElements(alarmList);
			}
			catch (Exception)
			{
				// Any exception, such as a short or malformed reply, becomes status 0x16 and
				// leaves the section unchanged.
				return 0x16;
			}

			return 0;
		}

		/*
		 int ParseVerboseReadDataResponse(byte[] response, ref ISection section)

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
		private int ParseVerboseReadDataResponse(byte[] response, ref ISection section)
		{
			ArrayList bitmappedList = new ArrayList();
			int lenQueue = 0;
			byte result;
			byte alarmfilename;
			byte alarmSrcLow;
			string alarmSrc = string.Empty;

			try
			{
				// message[0] is the message ID which can be disregarded.
				result = response[1];
				if (result != 0)
					return result;

				// Process the output
				// Convert response (byte[]) to ArrayList
				for (int i = 3; i < response.Length; i++)
				{
					bitmappedList.Add(response[i]);
				}

				// The queue length is the low byte plus the high byte times 256; the entry count is
				// built by adding the two bytes, not by combining them as high and low; numItems is
				// not used below.
				lenQueue = Convert.ToInt32(response[2] + response[3] * 256);
				short numItems = Convert.ToInt16(response[4] + response[5]);
				byte low;
				byte hi;
				int low16;
				int hi16;
				int errCode = 0;
				byte alarmSecondsLow;
				byte alarmData;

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
				SectionElement tempAlarm = new SectionElement();
				tempAlarm.Name = "Temp U16Alarm";
				tempAlarm.Text = "Temp U16Alarm";
				tempAlarm.Value = "Active";
				tempAlarm.ReadOnly = false;
				tempAlarm.SubSection = "MicroprocessorMonitorU16Alarms";
				tempAlarm.UniqueParameterID = "2003030";
				tempAlarm.Visible = false;
				tempAlarm.Enable = false;
				tempAlarm.Abbrevation = "TMPU16ALARM";
				alarmList.Add(tempAlarm);

				// Verbose entries are five bytes: file, seconds, code low, code high and data.
				// Entries start at byte 6 and stop before lenQueue + 3.
				for (int idx = 6; idx < lenQueue + 3; idx += 5)
				{
					alarmfilename = response[idx];
					alarmSecondsLow = response[idx + 1];
					low = response[idx + 2];
					hi = response[idx + 3];
					low16 = Convert.ToInt16(low);
					hi16 = Convert.ToInt16(hi) * 256;
					errCode = low16 + hi16;
					alarmData = response[idx + 4];

					// When the file byte is 1, six more ASCII bytes follow as the source text, the
					// index skips past them, and 2 is taken off the code before the lookup.
					if (alarmfilename.Equals((byte)1))
					{
						byte[] temparray = new byte[] { response[idx + 5], response[idx + 6], response[idx + 7], response[idx + 8], response[idx + 9], response[idx + 10] };
						// alarmSrc keeps its last value between entries and is appended to the
						// name only when the file byte is 1.
						alarmSrc = new ASCIIEncoding().GetString(temparray);
						idx += 6;
						errCode -= 2;
					}

					if (errCode > 0)
					{


						if (Alarmsdict.ContainsKey(Convert.ToInt32(errCode)))
						{
							string alarmName = string.Empty;
							if (alarmfilename.Equals((byte)1))
								alarmName = (string)Alarmsdict[Convert.ToInt32(errCode)] + alarmSrc;
							else
								alarmName = (string)Alarmsdict[Convert.ToInt32(errCode)];

							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = alarmName + " Alarm";
							alarmelem.Text = alarmName;
							alarmelem.Value = "Active";
							alarmelem.ReadOnly = true;
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2003030";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
						else
						{
							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = "No Alarm Name";
							alarmelem.Text = "No Alarm Name";
							alarmelem.Value = "Active";
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2003030";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
					}
				}

				SectionElement myelement = new SectionElement();
				myelement.Name = "";
				myelement.Text = "";
				myelement.Value = "";
				myelement.ReadOnly = true;
				myelement.SubSection = "MicroprocessorMonitorU16Alarms";
				myelement.UniqueParameterID = "2003030";
				myelement.Visible = true;
				myelement.Abbrevation = "MicroprocessorMonitorAlarmsSpace";
				alarmList.Add(myelement);

				// Inactive verbose entries start at lenQueue + 6 and use the same five-byte layout
				// and source-text rule as above.
				for (int i = lenQueue + 6; i < response.Length; i += 5)
				{
					alarmfilename = response[i];
					alarmSecondsLow = response[i + 1];
					low = response[i + 2];
					hi = response[i + 3];
					low16 = Convert.ToInt16(low);
					hi16 = Convert.ToInt16(hi) * 256;
					errCode = low16 + hi16;
					alarmData = response[i + 4];

					if (alarmfilename.Equals((byte)1))
					{
						byte[] temparray = new byte[] { response[i + 5], response[i + 6], response[i + 7], response[i + 8], response[i + 9], response[i + 10] };
						alarmSrc = new ASCIIEncoding().GetString(temparray);
						i += 6;
						errCode -= 2;
					}

					if (errCode > 0)
					{


						if (Alarmsdict.ContainsKey(Convert.ToInt32(errCode)))
						{
							string alarmName = string.Empty;
							if (alarmfilename.Equals((byte)1))
								alarmName = (string)Alarmsdict[Convert.ToInt32(errCode)] + alarmSrc;
							else
								alarmName = (string)Alarmsdict[Convert.ToInt32(errCode)];

							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = alarmName + " Alarm";
							alarmelem.Text = alarmName;
							alarmelem.Value = "InActive";
							alarmelem.ReadOnly = true;
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2003030";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
						else
						{
							SectionElement alarmelem = new SectionElement();
							alarmelem.Name = "No Alarm Name";
							alarmelem.Text = "No Alarm Name";
							alarmelem.Value = "InActive";
							alarmelem.SubSection = "MicroprocessorMonitorU16Alarms";
							alarmelem.UniqueParameterID = "2003030";
							alarmelem.Visible = true;
							alarmelem.Abbrevation = "AL" + errCode.ToString();
							alarmList.Add(alarmelem);
						}
					}
				}

				section.SetSectionElements(alarmList);
			}
			catch (Exception)
			{
				return 0x16;
			}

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

		Command   - Command Retrieve,Store etc which is defined above.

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
			// An empty reply returns success without touching the section.
			if (response.Length < 1)
				return 0;

			int msgId = response[0];
			int retVal = 0;

			switch (msgId)
			{
				// Code 0x00 has no case here, so a bitmap reply is ignored and returns 0.
				case 0x01:
					retVal = ParseReadDataResponse(response, ref section);
					break;
				case 0x02:
					retVal = ParseWriteDataResponse(response, ref section);
					break;
				case 0x03:
					retVal = ParseVerboseReadDataResponse(response, ref section);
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
