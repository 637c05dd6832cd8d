/*
 * Decodes a binary DCX event log one record at a time into Field objects, gives each record a
 * virtual timestamp, and inserts the results through DCXEventsDA while filling the CData date
 * lists. InitDCXFile must run first; it stores the stream and the field definitions and resets the
 * clocks. ConvertDCXtoXMLDCX checks the file marker and calls SetModelNumber, which finds the
 * first power-up record and reloads the definitions for that model. It then loops: ReadDCXHeader
 * reads a record header, ProcessField and ProcessFieldElement read and convert the record body,
 * and CalculateVirtualDateTime places the record on the virtual timeline. Instance fields carry
 * configuration from one record to later ones, such as door and remote switch modes, combined
 * set-point mode and fuel bits, so the order of records in the file affects how later records are
 * decoded. The static filters SensorFilter, SetPointFilter and EventFilter and the static
 * hashCompMode are also updated along the way.
 */
namespace Renritia.Document
{
    using Renritia.Common;
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using IDCXConverter = global::Document.IDCXConverter;
	using DCXError = global::Document.DCXError;
	using LanguageReportText = global::Document.LanguageReportText;
	using MessageResource = Renritia.Common.Resources.MessageResource;

	/// <summary>
	/// Implements IDCXConverter. One instance holds the parse state for the file being converted.
	/// Some fields are reset by InitDCXFile or ConvertDCXtoXMLDCX; the configuration flags below
	/// are not, so they carry over when one instance converts a second file.
	/// </summary>
	public class AdvancedDCXConverter : IDCXConverter
	{
		/// <summary>
		/// Set from ProductShieldFreshInst in events 88 and 41. While it is true,
		/// ProductShieldFreshTemp and ProductShieldFreshProtect are hidden, so the Inst element has
		/// to be decoded before the other two.
		/// </summary>
		private bool isPSFreshOff = false;
		/// <summary>
		/// True when WarmProduceMode reads "Off". WarmProduceMinTemp in the same event 54 record is
		/// then hidden, which depends on the mode element coming first.
		/// </summary>
		private bool Warmmode = false;
		/// <summary>
		/// Written by CheckDoorSwitch when it handles "Unit Shutdown Below", and read when it
		/// handles "Engine Speed" to decide whether that line is shown.
		/// </summary>
		private bool isUnitOperationOn = false;
		/// <summary>
		/// Holds the last UnitModelNumber value seen. A trailing "2" or "3" turns on the
		/// compartment-mode snapshots in ConvertDCXtoXMLDCX and decides which compartment keys they
		/// include.
		/// </summary>
		private string serialNo = string.Empty;
		/// <summary>
		/// Latest value of each enabled compartment mode element from event 48, keyed by element
		/// name. It is copied into hashCompMode each time the virtual time moves, and cleared when
		/// the model number does not end in 2 or 3.
		/// </summary>
		private Hashtable hashPrevState = new Hashtable();
		/// <summary>
		/// Text of DoorSwitchInstalled from events 35 and 36. A value containing "Not Installed"
		/// makes CheckDoorSwitch hide the shutdown and speed settings.
		/// </summary>
		private string strDoorSwitch = "";
		/// <summary>
		/// Door switch mode chosen by CreateDoorSwitchElement ("Unit Shutdown", "Low Speed" and so
		/// on). It is empty after an unrecognised bit pattern, and CheckDoorSwitch tests it.
		/// </summary>
		private string strDoorSwitch2 = "";
		/// <summary>
		/// Dotted revision in the form aa.bb.cc. Event 142 replaces it when that event carries an
		/// 8-character value, and event 29 compares it against 20200 to decide whether door events
		/// are dropped.
		/// </summary>
		private string m_softwareRevision = "02.02.00";
		/// <summary>
		/// These three flags start true and are recomputed by each CreateDoorSwitchElement call.
		/// When one is false, ProcessField hides the matching Override...Shutdown element in event
		/// 37.
		/// </summary>
		private bool bIsDoorSwConfiguredUnitShutdown = true;
		private bool bIsRems1ConfiguredUnitShutdown = true;
		private bool bIsRems2ConfiguredUnitShutdown = true;
		/// <summary>
		/// Source of all record bytes. Every read advances it, so each decode step must consume
		/// exactly the bytes that belong to its record.
		/// </summary>
		private DCXStream ObjdcxStream;
		/// <summary>
		/// Field definitions looked up by event ID. They are reloaded whenever a model number
		/// selects a different definition file.
		/// </summary>
		private DCXFields objDCXField;
		/// <summary>
		/// Fallback model name used when the model read from the file is blank or is rejected by
		/// DCXModel.SetDCXFileName.
		/// </summary>
		private string currModelName = string.Empty;
		/// <summary>
		/// False until SetModelNumber has run once after InitDCXFile. ProcessFieldElement also
		/// checks it so that the set-point filters are only changed by power-up records read in the
		/// main pass.
		/// </summary>
		private bool nDCXFileNameSet = false;
		/// <summary>
		/// Substituted for a UnitModelNumber string that is empty or only whitespace.
		/// </summary>
		private string prevModelNumber = "NDP33LN6FBZ";
		/// <summary>
		/// Maps a virtual timestamp to a "|"-joined string of compartment mode values. It is
		/// static, so it is shared by all instances, and it is cleared at the start of each
		/// conversion.
		/// </summary>
		public static Hashtable hashCompMode = new Hashtable();
		/// <summary>
		/// Previous record's actual and virtual times, the current virtual time, the logging
		/// interval and a one-second step. CalculateVirtualDateTime keeps these from one record to
		/// the next.
		/// </summary>
		private DateTime m_PrevActDateTime = new DateTime();
		private DateTime m_PrevVirtDateTime = new DateTime();
		private DateTime m_CurVirtualTime = new DateTime();
		private TimeSpan m_timeSpan= new TimeSpan();
		private TimeSpan m_tsOneSecond = new TimeSpan();
		/// <summary>
		/// Start minute of the last defrost that had no completion. assignAppropriateDefrostText
		/// measures durations from it, and the default DateTime means no start has been seen.
		/// </summary>
		private DateTime prevDefrostDateTime  = new DateTime();
		/// <summary>
		/// Reset for every generic record in ProcessField and set by ProcessFieldElement when
		/// ReasonForUnitStarting decodes as "1". When set, a later ValueTriggerForReasonCode in the
		/// same event 81 record is divided by 12000.
		/// </summary>
		private bool bIsEvent81ElmntInMins = false;
		/// <summary>
		/// Enumeration keys from RemoteSwitch1Installed and RemoteSwitch2Installed (events 35 and
		/// 36). Keys 1 to 4 choose how event 52 switch states are worded; 0 or any other key hides
		/// the state.
		/// </summary>
		private int m_RemoteSwitch1InstalledValue = 0;
		private int m_RemoteSwitch2InstalledValue = 0;
		/// <summary>
		/// Set by CreateDoorSwitchElement when a remote switch is configured for low speed. Event
		/// 52 then appends " Low Speed" to that switch's status text.
		/// </summary>
		private bool bIsRems1ConfiguredLowSpeed = false;
		private bool bIsRems2ConfiguredLowSpeed=false;
		/// <summary>
		/// Last FuelSensorBit0 and FuelSensorBit1 values. The default branch of ProcessFieldElement
		/// combines them when it decodes the FuelSensorByte element that follows them.
		/// </summary>
		private int fuelbit0;
        private int fuelbit1;
		/// <summary>
		/// True when SSParameters reads "Together". Perishable text then drops its "Perishable "
		/// prefix and most Frozen elements are hidden in events 35, 36, 37, 41 and 64.
		/// </summary>
		private bool bIsSSParamTogether = false;
		/// <summary>
		/// Set at the end of CalculateVirtualDateTime to whether the record just timed was event
		/// 142. The next call then resets both clocks to that record's actual time, and the caller
		/// skips start and end date updates for the 142 record itself.
		/// </summary>
		private bool bPrevFieldIs142=false;

		/// <summary>
		/// Display order entries for sensor elements, loaded by InitDCXFile and matched by element
		/// name in ProcessFieldElement. When it is null, OrderNumber is left unchanged.
		/// </summary>
		List<ChildElement>sensorDisplayorderColl=null;
        
        /// <summary>
        /// Win32 user32 imports. FindWindow returns 0 when no window has the given title, and the
        /// caller only posts progress messages when the handle is positive.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern int PostMessage(int hWnd, uint Msg, int wParam, int lParam);
    
    
		/// <summary>
		/// Binds the stream and the field definitions, resets the time state and clears
		/// nDCXFileNameSet so that the next conversion scans for the model again. Returns 0 in
		/// every case.
		/// </summary>
		public int InitDCXFile(DCXStream _ObjdcxStream,DCXFields _objDCXField)
		{
			ObjdcxStream = _ObjdcxStream;
			objDCXField = _objDCXField;
			DCXModel.Initialize();

			this.m_PrevActDateTime = new DateTime();
			this.m_PrevVirtDateTime = new DateTime();
			this.m_CurVirtualTime = new DateTime();
			this.m_timeSpan= new TimeSpan();
			this.m_tsOneSecond= new System.TimeSpan();
			// One second is the gap used to place the Break Start and Break End markers just
			// inside a time gap.
			this.m_tsOneSecond = TimeSpan.Parse("0:0:1");
			this.nDCXFileNameSet = false;
			sensorDisplayorderColl = MasterXMLReader.GetDependencyParametersWithDisplayOrder("AdvanceSensorDisplayOrderReports");
			return 0;
		}

		/// <summary>
		/// Closes the stream and clears the field definitions, skipping either one that was never
		/// set.
		/// </summary>
		public void CloseDCXFile()
		{
			if (ObjdcxStream != null)
			{
				ObjdcxStream.Close();
			}
			if (objDCXField != null)
			{
				objDCXField.ClearFields();
			}
		}

		/// <summary>
		/// Returns 1 when the file starts with the five-character marker checked in CheckDCXFormat,
		/// -1 when nothing was collected, and 0 after committing the inserted rows. Records that
		/// fail to decode are logged and skipped, and the loop goes on with the next header.
		/// </summary>
		public int ConvertDCXtoXMLDCX(ref XDCXData xdcxdata)
		{
			// Clears ZAXConverter's extraction source and type strings when they hold text.
			if (ZAXConverter.ExtractionSource != null && ZAXConverter.ExtractionSource.Length > 0)
			{
				ZAXConverter.ExtractionSource = "";
			}
			if (ZAXConverter.ExtractionType != null && ZAXConverter.ExtractionType.Length > 0)
			{
				ZAXConverter.ExtractionType = "";
			}
			
			int length;
			int Offset = 0;
			// True until the first timed record that is not event 142. It is passed to
			// CalculateVirtualDateTime as the first-record flag and makes that record set the
			// start dates.
			bool volatile_26_8 = true;
			// Resets the event store, the compartment-mode snapshots and the set-point mode list,
			// so rows and snapshots from an earlier file do not mix with this one.
			DCXEventsDA.IntializeDCXDA();
			DCXEventsDA.DeleteData();
			DCXEventsDA.IntializeDCXEventsInsertion();
			hashCompMode.Clear();
			hashPrevState.Clear();
	    	SetPointFilter.CompModeDict.Clear();
			DateTime v_actualDate = new DateTime();
			DateTime virtual_datetime = new DateTime();
			DateTime previous_virtualdate = new DateTime();
			DateTime previousactualdate = new DateTime();
			DateTime virDate = new DateTime();

 			// On a marker match the stream is left just after the five marker bytes and nothing
 			// else is read.
 			if (CheckDCXFormat() == 1)
			{
				return 1;
			}
			xdcxdata.FileName = ObjdcxStream.GetFileName();
			// Must run before the loop because it picks the definition file that
			// objDCXField.GetField uses. It restores the stream offset afterwards, so the loop
			// still starts at the first record.
			SetModelNumber();
			DCXHeader dcxheader;
			FileInfo objFileInfo=new FileInfo(xdcxdata.FileName);
           //number of bytes read between two progress updates
            int n_numberOfBytesEnablePG = (int)(objFileInfo.Length*0.01);    
            long lPrevOffsetValue = 0;   
            // Handle of the progress window found by its title "File Loading"; 0 when no such
            // window is open.
            int window = FindWindow(null, "File Loading");
			EventFilter.bFileLoaded = false;
			SensorFilter.bFileLoaded = false;

			// DoorSwitchInstalled text from the latest event 36. It is local to this call and
			// decides how event 17 door states are worded.
			String doorSwitch = "Not Installed";

			while (!ObjdcxStream.EndOfStream)
			{
				try
				{
					// Offset stays 0 for event 254, whose length varies, so the length check below
					// does not apply to it.
					Offset = 0;
					// A short read while reading a header ends the loop; any bytes left after it
					// are ignored.
					if (ReadDCXHeader(out dcxheader) == -1)
					{
						break;
					}
					// An ID with no definition is logged, and its body is read into a throwaway
					// buffer so that the next header is read at the right position.
					Field objField = objDCXField.GetField(dcxheader.FieldID);
					if (objField == null)
					{
						DCXError.LogDCXError(MessageResource.InvalidEventIDFound, dcxheader.FieldID, this.m_PrevVirtDateTime,this.m_PrevActDateTime);
						byte[] tmp = new byte[dcxheader.Length];
                        ObjdcxStream.ReadByteFromStream(0, dcxheader.Length, ref tmp);
						continue;
					}

					bool isValidEvent = false;
					bool isErrorevent = false;
					if (dcxheader.FieldID != 254)//for proper length calculation
					{
						// The mismatch is the header length minus the defined length. A 12-byte
						// body with a 10-byte definition gives +2 (too long); an 8-byte body gives
						// -2, which becomes 2 with the "less than" message.
						length = int.Parse(objField.Length);
						Offset = dcxheader.Length - length;
					}
					
					// The body has already been consumed into tmp. In engineering mode the field's
					// elements are replaced by one zero-bit "Dummy" element that holds the message
					// and a hex dump. ProcessFieldElement reads no bytes for a zero-bit element,
					// and the record is inserted by the isErrorevent branch without a virtual
					// time. Outside engineering mode the record is dropped.
					if (Offset < 0)
					{
						Offset = System.Math.Abs(Offset);
						isErrorevent = true;
						string evenLogmsg = string.Format("{0}.{1} {2}{3}", 
							MessageResource.InvalidDatafound,MessageResource.LengthofEventislessthanthedefinitionby, Offset.ToString(), MessageResource.bytes);

						DCXError.LogDCXError(evenLogmsg, dcxheader.FieldID, this.m_PrevVirtDateTime,this.m_PrevActDateTime);
						byte[] tmp = new byte[dcxheader.Length];
						ObjdcxStream.ReadByteFromStream(0, dcxheader.Length, ref tmp);
						if (Renritia.Common.Utilities.blnIsEngineeringMode)
						{
							evenLogmsg = string.Format(evenLogmsg + " :  {3}-{0}, {4}-{1}, {5}: {2}",
												  dcxheader.FieldID, dcxheader.Length
												  , BitConverter.ToString(tmp, 0),MessageResource.EventID,MessageResource.Length,MessageResource.Data);
							objField.ActualDateTime = dcxheader.Time.ToString();
							FieldElement obFieldElement = objField.GetCloneFieldElement(0);
							obFieldElement.BitLength = 0;
							obFieldElement.Enable = true;
							obFieldElement.Name = "Dummy";
							obFieldElement.Text = evenLogmsg;
							obFieldElement.Value = string.Empty;
							ArrayList objFieldElementCollection = new ArrayList(1);
							objFieldElementCollection.Add(obFieldElement);
							objField.SetFieldElements(objFieldElementCollection);
							isValidEvent = false;
							isErrorevent = true;
						}
						else
						{
							continue;
						}
					}
					else if (Offset > 0)
					{
						isErrorevent = true;
						string evenLogmsg = string.Format("{0}.{1} ,{2}{3}", 
							MessageResource.InvalidDatafound,MessageResource.LengthofEventexceededthedefinitionby, Offset.ToString(), MessageResource.bytes);

						DCXError.LogDCXError(evenLogmsg, dcxheader.FieldID, this.m_PrevVirtDateTime,this.m_PrevActDateTime);
						byte[] tmp = new byte[dcxheader.Length];
						ObjdcxStream.ReadByteFromStream(0, dcxheader.Length, ref tmp);
						if (Renritia.Common.Utilities.blnIsEngineeringMode)
						{
							evenLogmsg = string.Format(evenLogmsg + "  :  {3}-{0}, {4}-{1}, {5}: {2}",
												  dcxheader.FieldID, dcxheader.Length
												  , BitConverter.ToString(tmp, 0),MessageResource.EventID,MessageResource.Length,MessageResource.Data);
							objField.ActualDateTime = dcxheader.Time.ToString();
							FieldElement obFieldElement = objField.GetCloneFieldElement(0);
							obFieldElement.BitLength = 0;
							obFieldElement.Enable = true;
							obFieldElement.Name = "Dummy";
							obFieldElement.Text = evenLogmsg;
							obFieldElement.Value = string.Empty;
							ArrayList objFieldElementCollection = new ArrayList(1);
							objFieldElementCollection.Add(obFieldElement);
							objField.SetFieldElements(objFieldElementCollection);
							isValidEvent = false;
							isErrorevent = true;
						}
						else
						{
							continue;
						}
					}

					//Diagnosis events are removed from the events list.
					if (Renritia.Common.Utilities.blnIsDiagMode == false)
					{
						// Outside diagnosis mode these IDs are dropped and disabled in
						// EventFilter. For an error record the body was already read above, so it
						// is not read a second time.
						if (dcxheader.FieldID == 75 || dcxheader.FieldID == 77 || dcxheader.FieldID == 78 || dcxheader.FieldID == 80 ||
						   dcxheader.FieldID == 85 || dcxheader.FieldID == 86 || dcxheader.FieldID == 63 || dcxheader.FieldID == 74	)
						{
							byte[] tmp = new byte[dcxheader.Length];
							if (!isErrorevent) ObjdcxStream.ReadByteFromStream(0, dcxheader.Length, ref tmp);
							EventFilter.SetEventEnabled(dcxheader.FieldID, false);     
							continue;
						}
					}                    

					// Reads and decodes the record body from the stream. For events 90, 79 and 53
					// this can replace objField with the event 254 sensor field.
					isValidEvent = ProcessField(ref objField, dcxheader);//populates events from XMLFile
					// Remembers how the door switch is wired. It is read by the event 17 block for
					// later records only, not for records earlier in the file.
					if(objField.ID=="36")
					{
						foreach (FieldElement element in objField.GetFieldElements())
						{
							if(element.Name=="DoorSwitchInstalled")
							{
								doorSwitch = element.Value;
								break;
							}
						}
					}
					// Rewords the door state using the latest event 36 wiring. With "Door Open
					// Switch Closed" the decoded state is inverted: "Door Open" becomes "Door
					// Closed" with abbreviation DC. With "Door Open Switch Open" the text is kept
					// and the abbreviation is set to match it. With any other wiring text the
					// record is left as decoded.
					if(objField.ID=="17")
					{
						foreach (FieldElement element in objField.GetFieldElements())
						{
							if(element.Name=="DoorStatus")
							{
								if (doorSwitch=="Door Open Switch Open" && element.Value=="Door Open" )
								{
									element.Value="Door Open";
									objField.Abbreviation="DO";
									break;
								}
								else if (doorSwitch=="Door Open Switch Open" && element.Value=="Door Closed" )
								{
									element.Value="Door Closed";
									objField.Abbreviation="DC";
									break;
								}
								else if (doorSwitch=="Door Open Switch Closed" && element.Value=="Door Open" )
								{
									element.Value="Door Closed";
									objField.Abbreviation="DC";
									break;
								}
								else if(doorSwitch=="Door Open Switch Closed" && element.Value=="Door Closed")
								{
									element.Value="Door Open";
									objField.Abbreviation="DO";
									break;
								}
								break;
							}
						}
					}
					// Error records are inserted only if ProcessField returned true, and they skip
					// the virtual-time and date-list steps.
					if (isErrorevent)
					{
						if (isValidEvent)
						{
							DCXEventsDA.InsertFieldToTable(objField);
						}
						continue;
					}

					try
					{
						// A -1 result drops the record. The previous actual time still moves to
						// the header time, so the next record measures its gap from this one.
						if (CalculateVirtualDateTime(ref objField, volatile_26_8, ref xdcxdata) == -1)
						{
							m_PrevActDateTime = dcxheader.Time;
							continue;
						}
					}
					catch (Exception e )
					{
						CANLogger.WriteLog(e.StackTrace);
						m_PrevActDateTime = dcxheader.Time;						
						continue;
					}
					
					// When the field has no time text, the value from the previous record stays in
					// virtual_datetime and v_actualDate.
					if (objField.VirtualDateTime != null)
					{
						virtual_datetime = DateTime.Parse(objField.VirtualDateTime);
					}
					if (objField.ActualDateTime != null)
					{
						v_actualDate = DateTime.Parse(objField.ActualDateTime);
					}

					try
					{
						// Runs only when the virtual time has moved and the model ends in 2 or 3.
						// A model ending in 3 includes every stored compartment value; one ending
						// in 2 leaves out keys ending in "3". Values are joined with "|" in
						// Hashtable enumeration order, and only the first snapshot for a given
						// virtual time is kept.
						if (virtual_datetime != previous_virtualdate)
						{
							if (serialNo.EndsWith("2") || serialNo.EndsWith("3"))
							{
								if (hashPrevState.Count > 0)
								{
									string statestring =string.Empty;
									foreach (object val in hashPrevState.Keys)
									{
										if (serialNo.EndsWith("3") || (serialNo.EndsWith("2") && !(val.ToString().EndsWith("3"))))
										{
											statestring = statestring + hashPrevState[val].ToString() + "|";
										}
									}
									if (!hashCompMode.ContainsKey(virtual_datetime))
									{
										hashCompMode.Add(virtual_datetime, statestring);
									}
								}
							}
						}
					}
					catch (Exception e)
					{
						CANLogger.WriteLog(e.StackTrace);
					}

                    // Only the hour, minute and second parts are compared, so a difference of
                    // whole days is ignored. For example, actual +1 day 0:05 against virtual +0:05
                    // adds nothing, while actual +0:40 against virtual +0:05 adds a pair.
                    TimeSpan actualDIff = v_actualDate.Subtract(previousactualdate);
                    TimeSpan virtualDIff = virtual_datetime.Subtract(previous_virtualdate);

					if (actualDIff.Hours != virtualDIff.Hours || actualDIff.Minutes != virtualDIff.Minutes || actualDIff.Seconds != virtualDIff.Seconds)
					{
						CData.AddToVADateList(virtual_datetime, v_actualDate);
					}

					// Event 25 is the defrost event, and its text depends on the previous defrost
					// start.
					if (objField.ID == "25")//Defrost event
					{
						assignAppropriateDefrostText(ref objField);
					}
		
					// The end date only moves forward, and an event 142 record does not move it.
					if(isValidEvent)
					{
						DCXEventsDA.InsertFieldToTable(objField);

						if (!bPrevFieldIs142)
						{
						    if ((CData.EndDate == null) || (CData.EndDate <= virtual_datetime))
						        CData.EndDate = virtual_datetime;
						}
					}					
					CData.ActualEndDate = v_actualDate;
					// Only one actual/virtual pair is added per calendar day, and none is added
					// before the start record, which the block below takes; its day begins with it.
					if (virDate.Day != v_actualDate.Day || virDate.Year != v_actualDate.Year || virDate.Month != v_actualDate.Month)
					{
						if (!volatile_26_8 || !bPrevFieldIs142)
						{
							CData.ActualDateList.Add(v_actualDate);
							CData.VirtDateList.Add(virtual_datetime);
							virDate = v_actualDate;
						}
					}

					// An event 142 record seen while volatile_26_8 is still true sets no start
					// dates, so the next record is treated as the first one again.
					if (!bPrevFieldIs142)
						if (volatile_26_8)
						{
							CData.ActualStartDate = v_actualDate;
							CData.StartDate = virtual_datetime;
                            CData.AddToVADateList(virtual_datetime, v_actualDate);
							volatile_26_8 = false;
						}
					previous_virtualdate = virtual_datetime;
					previousactualdate = v_actualDate;

					// The progress message carries the current byte offset and the file length,
					// both cast to int.
					long offset=ObjdcxStream.GetCurrentOffset();
                    if (offset - lPrevOffsetValue >= n_numberOfBytesEnablePG)
                    {
                        if (window > 0)
                        {
                            PostMessage(window, 0x0400 + 16, (int)offset, (int)objFileInfo.Length);
                        }
                        lPrevOffsetValue = offset;
                    }
				}

				catch (Exception e)
				{
					// Any exception inside a record is logged and the loop goes on from wherever
					// the stream stopped, which may be part-way through that record.
					CANLogger.WriteLog(e.StackTrace);
				}
				

			}
			

			// Adds the last actual/virtual pair so that the list ends at the final record.
			CData.AddToVADateList(virtual_datetime, v_actualDate);
			// Nothing is committed when no dates and no XDCX fields were collected.
			if (CData.ActualDateList.Count == 0 && CData.VirtDateList.Count == 0 && xdcxdata.XDCXFieldslist.Count == 0)
			{
				return -1;
			}
            //file loaded: set the progress window to 100% and close it
            if (window > 0)
            {
                PostMessage(window, 0x0400 + 16, (int)objFileInfo.Length, (int)objFileInfo.Length);
                PostMessage(window, 0x0400 + 16, -1, 0);
            }

			// Commits the rows queued since IntializeDCXEventsInsertion, then marks the event and
			// sensor filters as loaded.
			DCXEventsDA.CommitInsertRows();
			EventFilter.bFileLoaded = true;
			SensorFilter.bFileLoaded = true;
			return 0;
		}

		/// <summary>
		/// Searches CData.ActualDateList for an entry on the same calendar day by comparing short
		/// date strings, which follow the current culture's format. Returns false when the list is
		/// null.
		/// </summary>
		private bool CheckWhetherActualDatePresent(DateTime newActualDate)
		{
			if (CData.ActualDateList != null)
			{
				int lengthOfList = CData.ActualDateList.Count;
				string newActualDateInShortString = newActualDate.ToShortDateString();
				for (int index = 0; index < lengthOfList; index++)
				{
					if (CData.ActualDateList[index].ToShortDateString() == newActualDateInShortString)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Reads five bytes. If they spell "QQQZZ" it returns 1 and leaves the stream after them;
		/// otherwise it rewinds to where it started and returns 0.
		/// </summary>
		private int CheckDCXFormat()
		{
			byte[] strheader = new byte[5];
            long currOffset = ObjdcxStream.GetCurrentOffset();
            ObjdcxStream.ReadByteFromStream(0, 5, ref strheader);
			if (Utilities.ByteToString(strheader)  == "QQQZZ")
			{
				return 1;
			}

			ObjdcxStream.SetCurrentOffset(currOffset);
			return 0;

		}

		/// <summary>
		/// Maps a record's actual time onto a virtual timeline. Gaps up to twice the logging
		/// interval pass through unchanged, longer gaps and backward clock jumps are shortened, and
		/// each break gets Break Start and Break End marker rows. The result is written into
		/// objField.VirtualDateTime. Returns 0, or -1 when a date calculation fails.
		/// </summary>
		private int CalculateVirtualDateTime(ref Field objField, bool bFirstRecord, ref XDCXData xdaxdata)
		{
			int CalculateVirtualDateTime = -1;
			DateTime currentactualdate = new DateTime();
			string loggInt = "";
			IFieldElement[] fieldElements;
			// Power-up records (events 0 and 28) carry the logging interval. An unrecognised text
			// leaves the previous interval in place; before any power-up record the interval is
			// zero, so any forward gap counts as a break.
			if (objField.ID == "0" || objField.ID == "28")//power up info
			{
				loggInt = "";
				fieldElements = objField.GetFieldElements();
				for (int ctr = 0; ctr < fieldElements.Length; ctr++)
				{
					FieldElement fieldeleme = (FieldElement)fieldElements[ctr];
					if (fieldeleme.Name == "LoggingInterval")
					{
						loggInt = fieldeleme.Value;
						break;
					}
				}

				if (!string.IsNullOrEmpty(loggInt))
				{
					switch (loggInt)
					{
						case "2 minutes":
							this.m_timeSpan = TimeSpan.Parse("0:2:0");
							break;
						case "5 minutes":
							this.m_timeSpan = TimeSpan.Parse("0:5:0");
							break;
						case "10 minutes":
							this.m_timeSpan = TimeSpan.Parse("0:10:0");
							break;
						case "15 minutes":
							this.m_timeSpan = TimeSpan.Parse("0:15:0");
							break;
						case "30 minutes":
							this.m_timeSpan = TimeSpan.Parse("0:30:0");
							break;
						case "1 hour":
							this.m_timeSpan = TimeSpan.Parse("1:0:0");
							break;
						case "2 hours":
							this.m_timeSpan = TimeSpan.Parse("2:0:0");
							break;
						case "4 hours":
							this.m_timeSpan = TimeSpan.Parse("4:0:0");
							break;
					}
					this.m_timeSpan.Add(this.m_timeSpan);
				}
			}
			// ActualDateTime was set from the record header by ProcessField.
			currentactualdate = DateTime.Parse(objField.ActualDateTime);
			
			// On the first record, or after an event 142 record, both clocks start from this
			// record's actual time, so its virtual time equals its actual time.
			if (bFirstRecord || bPrevFieldIs142)
			{
				this.m_PrevActDateTime = currentactualdate;
				this.m_PrevVirtDateTime = currentactualdate;
			}
			
			if (currentactualdate > this.m_PrevActDateTime)
			{
				TimeSpan actualTimeDifference = currentactualdate.Subtract(this.m_PrevActDateTime);
				// With a 5-minute interval, any gap over 10 minutes is treated as a break.
				if (actualTimeDifference > this.m_timeSpan + this.m_timeSpan)
				{
					bool bDaysPresent = false;
					if (actualTimeDifference.Days > 0)
					{
						bDaysPresent = true;
					}
					// Whole days are taken out of the gap. If there were any, the gap becomes 24
					// hours minus the remaining hours. For a gap of 3 days 5:20, that gives 5:20
					// and then 19:00; a 40-minute gap with no days stays 40 minutes.
					actualTimeDifference = actualTimeDifference - new TimeSpan(actualTimeDifference.Days, 0, 0, 0);

					if (bDaysPresent)
					{
						actualTimeDifference = TimeSpan.Parse("1.00:00:0") - new TimeSpan(actualTimeDifference.Hours, 0, 0);
					}
					this.m_CurVirtualTime = this.m_PrevVirtDateTime.Add(actualTimeDifference);

					// Moves the virtual time so its minutes and seconds match the actual time. A
					// virtual 10:07:30 with an actual :12:45 becomes 10:12:45; with an actual
					// :02:10 it becomes 10:02:10.
					TimeSpan actualTime = new TimeSpan(0, currentactualdate.Minute, currentactualdate.Second);
					TimeSpan virtualTime = new TimeSpan(0, this.m_CurVirtualTime.Minute, this.m_CurVirtualTime.Second);

					TimeSpan nMinute;
					if (actualTime > virtualTime)
					{
						nMinute = actualTime - virtualTime;
						m_CurVirtualTime = m_CurVirtualTime.Add(nMinute);
					}
					else
					{
						nMinute = virtualTime - actualTime;
						m_CurVirtualTime = m_CurVirtualTime.Add(-nMinute);
					}

					// The markers sit one second after the previous record and one second before
					// this one, on both clocks. They are inserted before the caller inserts the
					// current record.
					Field objField_break = new Field();
					Field ObjField_break = new Field();                    

					objField_break.ActualDateTime = this.m_PrevActDateTime.Add(m_tsOneSecond).ToString();
					objField_break.VirtualDateTime = this.m_PrevVirtDateTime.Add(m_tsOneSecond).ToString();
					objField_break.ID = null;
					objField_break.Name = "Break Start";
					objField_break.Type = "Break";
					

					ObjField_break.ActualDateTime = currentactualdate.Subtract(m_tsOneSecond).ToString();
					ObjField_break.VirtualDateTime = this.m_CurVirtualTime.Subtract(m_tsOneSecond).ToString();
					ObjField_break.ID = null;
					ObjField_break.Name = "Break End";
					ObjField_break.Type = "Break";
					DCXEventsDA.InsertFieldToTable(objField_break);
					DCXEventsDA.InsertFieldToTable(ObjField_break);

				}
				else
				{
					
					// Within the threshold, the virtual clock advances by exactly the actual
					// elapsed time.
					this.m_CurVirtualTime = this.m_PrevVirtDateTime.Add(actualTimeDifference);
				}

				this.m_PrevVirtDateTime = this.m_CurVirtualTime;
				this.m_PrevActDateTime = currentactualdate;
				objField.VirtualDateTime = this.m_CurVirtualTime.ToString();
			}
			else if (currentactualdate < this.m_PrevActDateTime)
			{		
				TimeSpan actualTimeDifference = new TimeSpan();
				// Rejects the extreme DateTime values before subtracting; such a record returns
				// -1.
				if(DateTime.MinValue < currentactualdate && currentactualdate < DateTime.MaxValue)	
				{
					try
					{
						actualTimeDifference = this.m_PrevActDateTime.Subtract(currentactualdate);
					}
					catch (Exception e)
					{
						CANLogger.WriteLog(e.StackTrace);
						return CalculateVirtualDateTime;
					}	
				}
				else
				{
					return CalculateVirtualDateTime;
				}
				
								
				// For a backward jump of more than one day, the virtual clock moves forward by the
				// same distance. A clock set back 3 days moves the virtual clock 3 days forward.
				if (actualTimeDifference.Days > 1)
				{
					if(DateTime.MinValue < this.m_PrevVirtDateTime && this.m_PrevVirtDateTime < DateTime.MaxValue)	
					{
						try
						{
							this.m_CurVirtualTime = this.m_PrevVirtDateTime.Add(actualTimeDifference);
						}
						catch (Exception e)
						{
							CANLogger.WriteLog(e.StackTrace);
							return CalculateVirtualDateTime;
						}
					}
					else
					{
						return CalculateVirtualDateTime;
					}
				}
				else
				{
					// For a smaller backward jump, the virtual clock advances by the time from the
					// previous actual time to 23:00 that day and is then aligned to the actual
					// minutes and seconds. A previous actual time of 18:20 gives 4:40 before
					// alignment.
					DateTime endOfDay = new DateTime(this.m_PrevActDateTime.Year, this.m_PrevActDateTime.Month, this.m_PrevActDateTime.Day, 23, 0, 0);
					TimeSpan diff = new TimeSpan();
					try
					{
						diff = endOfDay.Subtract(this.m_PrevActDateTime);
					}
					catch (Exception e)
					{
						CANLogger.WriteLog(e.StackTrace);
						return CalculateVirtualDateTime;
					}

					bool bDaysPresent = false;
					if (diff.Days > 0)
					{
						bDaysPresent = true;
					}
					diff = diff - new TimeSpan(diff.Days, 0, 0, 0);

					if (bDaysPresent)
					{
						diff = TimeSpan.Parse("1.00:00:0") - new TimeSpan(diff.Hours, 0, 0);
					}
					this.m_CurVirtualTime = this.m_PrevVirtDateTime.Add(diff);

					TimeSpan actualTime = new TimeSpan(0, currentactualdate.Minute, currentactualdate.Second);
					TimeSpan virtualTime = new TimeSpan(0, this.m_CurVirtualTime.Minute, this.m_CurVirtualTime.Second);

					TimeSpan nMinute;
					if (actualTime > virtualTime)
					{
						nMinute = actualTime - virtualTime;
						m_CurVirtualTime = m_CurVirtualTime.Add(nMinute);
					}
					else
					{
						nMinute = virtualTime - actualTime;
						m_CurVirtualTime = m_CurVirtualTime.Add(-nMinute);
					}
				}
				// Unlike the forward case, Break End here uses the current virtual time itself
				// rather than one second before it.
				Field objField_Break = new Field();
				Field ObjField_Break = new Field();
				objField_Break.ActualDateTime = this.m_PrevActDateTime.Add(m_tsOneSecond).ToString();
                objField_Break.VirtualDateTime = this.m_PrevVirtDateTime.Add(m_tsOneSecond).ToString();
                objField_Break.ID = null;
				objField_Break.Name = "Break Start";
				objField_Break.Type = "Break";

				ObjField_Break.ActualDateTime = currentactualdate.Subtract(m_tsOneSecond).ToString();
                ObjField_Break.VirtualDateTime = this.m_CurVirtualTime.ToString();
                ObjField_Break.ID = null;
				ObjField_Break.Name = "Break End";
				ObjField_Break.Type = "Break";
												
				DCXEventsDA.InsertFieldToTable(objField_Break);
				DCXEventsDA.InsertFieldToTable(ObjField_Break);
				objField.VirtualDateTime = this.m_CurVirtualTime.ToString();
				this.m_PrevVirtDateTime = this.m_CurVirtualTime;
				this.m_PrevActDateTime = currentactualdate;
			}
			else 
			{				                
				// Equal actual times reuse the previous virtual time unchanged.
				objField.VirtualDateTime = this.m_PrevVirtDateTime.ToString();
			}
			CalculateVirtualDateTime = 0;
			// Read by the next call and by ConvertDCXtoXMLDCX, which runs right after this
			// returns.
			if(objField.ID == "142")
			{
				bPrevFieldIs142 = true;			
			}
			else
			{
				bPrevFieldIs142 = false;
			}
			return CalculateVirtualDateTime;
		}

		/// <summary>
		/// Adds the count of seconds to the Unix epoch without any time-zone conversion. For
		/// example, 86400 gives the day after the epoch.
		/// </summary>
		public static DateTime ManagedDateTimeConvertor(uint time)
		{
			return new System.DateTime(1970, 1, 1).AddSeconds(time);
		}

		/// <summary>
		/// Runs once per InitDCXFile. It skips records until the first event 0 header and decodes
		/// that record's elements in order up to UnitModelNumber. It then selects and loads the
		/// matching definition file and rewinds the stream to where it started.
		/// </summary>
		private void SetModelNumber()
		{
			if (this.nDCXFileNameSet == false)
			{
				string tempstr;
				DCXHeader dcxheader;
                long currOffsetValue = ObjdcxStream.GetCurrentOffset();
				do
				{
					// ReadDCXHeader creates a new header before reading, so a failure on the first
					// byte leaves FieldID at 0, and the code below then takes the decode branch.
					if ((ReadDCXHeader(out dcxheader) == -1) )
					{
						break;
					}

					byte[] tmp = new byte[dcxheader.Length];
					if(dcxheader.FieldID==0)
					{
						break;
					}
                    ObjdcxStream.ReadByteFromStream(0, dcxheader.Length, ref tmp);
				} while (dcxheader.FieldID!=0);

				if (dcxheader.FieldID == 0)
				{
					Field objField = objDCXField.GetField(dcxheader.FieldID);
					int Length = objField.GetFieldElements().Length;
					// Set before the elements are decoded, so a blank or rejected model falls back
					// to this name.
					this.currModelName = "NDP33LN6FBZ";
					for (int ctr = 0; ctr < Length; ctr++)
					{
						FieldElement objFieldElement = objField.GetFieldElements()[ctr] as FieldElement;
						// Each element is read from the stream in order, so every element before
						// UnitModelNumber is consumed to reach it. nDCXFileNameSet is still false
						// here, so the set-point filters are not changed.
						this.ProcessFieldElement(ref objFieldElement, ref objField);
						if (objFieldElement.Name== "UnitModelNumber")
						{
                            tempstr = objFieldElement.Value;
                            if (!string.IsNullOrEmpty(tempstr))
                            {
                                tempstr = tempstr.TrimEnd();
                            }

                            if (string.IsNullOrEmpty(tempstr))
                            {
                                tempstr = currModelName;
                            }
                            try
                            {
                                // An unknown model throws; the fallback name is then used instead.
                                DCXModel.SetDCXFileName(tempstr);
                            }
                            catch
                            {
                                tempstr = currModelName;
                                DCXModel.SetDCXFileName(tempstr);
                            }
                            // Loads the definitions from the Database folder beside the
                            // application executable. Records decoded after this use the new
                            // definitions.
                            objDCXField.Initialize(System.Windows.Forms.Application.StartupPath + @"\Database\" + DCXModel.DCXFileName);
                            currModelName = tempstr;
							
							if (currModelName.EndsWith("2") || currModelName.EndsWith("3"))
							{
								Members.IsMultiTempDownload = true;
							}
                            break;
						}
					}
				}
				else
				{
					// Reached when the scan ends on a header whose FieldID is not 0, for example
					// when a body read fails after a non-zero ID byte.
					throw new Exception("Invalid Data File");
				}
				// Rewinds so the main loop starts again from the first record, including the
				// power-up record decoded here.
				ObjdcxStream.SetCurrentOffset(currOffsetValue);
				this.nDCXFileNameSet = true;
			}
		}


		/// <summary>
		/// A header is 6 bytes: a 1-byte ID, a 4-byte seconds count read with BitConverter in
		/// machine byte order, and a 1-byte body length, so a body is at most 255 bytes. Returns -1
		/// on any short read, and dh may then be only partly filled.
		/// </summary>
		private int ReadDCXHeader(out DCXHeader dh)
		{
			byte[] objByteHeader = new byte[5];
			dh = new DCXHeader();
            if (ObjdcxStream.ReadByteFromStream(0, 1, ref objByteHeader) == -1)
			{
				return -1;
			}
			dh.FieldID = objByteHeader[0];
            if (ObjdcxStream.ReadByteFromStream(0, 4, ref objByteHeader) == -1)
			{
				return -1;
			}

			uint timer = BitConverter.ToUInt32(objByteHeader, 0);
			dh.Time = ManagedDateTimeConvertor(timer);
            if (ObjdcxStream.ReadByteFromStream(0, 1, ref objByteHeader) == -1)
			{
				return -1;
			}
			dh.Length = objByteHeader[0];
			return 0;
		}

		/// <summary>
		/// ID, decoded time and body length of one record.
		/// </summary>
		public struct DCXHeader
		{
			public byte FieldID;
			public DateTime Time;
			public byte Length;

		}

	    /// <summary>
	    /// Decodes the record body into field. It returns false when no element stays enabled, and
	    /// the caller then skips the insert. The ref parameter lets events 90, 79 and 53 hand back
	    /// the event 254 field instead.
	    /// </summary>
	    private bool ProcessField(ref Field field, DCXHeader dcxheader)
	    {
            field.ActualDateTime = dcxheader.Time.ToString();
            // Event 8 reports a model change in the middle of the file. It reloads the
            // definitions, flags multi-temperature downloads and enables set points 2 or 2 and 3
            // from the model's last character.
            if (field.ID == "8")//model number
            {
                ArrayList FieldElementCollection = new ArrayList();
                string tempstr = "";
                FieldElement fe = (FieldElement)field.GetCloneFieldElement(0);
                this.ProcessFieldElement(ref fe, ref field);
                // With no decoded value, the field keeps its definition elements and is still
                // inserted.
                if (fe.Value == null)
                {
                    return true;
                }
                
                tempstr = fe.Value.ToString();
                tempstr = tempstr.Trim();
                
                try
                {
                    DCXModel.SetDCXFileName(tempstr);
                }
                catch (BRIRORENViewInvalidModelException)
                {
                    //Invalid model number came in the file, set previous file load values.
                    tempstr = currModelName;
                    DCXModel.SetDCXFileName(tempstr);
                }
                this.currModelName = tempstr;
                
                if (currModelName.EndsWith("2") || currModelName.EndsWith("3"))
                {
                    Members.IsMultiTempDownload = true;
                }
                
                objDCXField.Initialize(System.Windows.Forms.Application.StartupPath + @"\Database\" + DCXModel.DCXFileName);
                FieldElementCollection.Add(fe);
                field.SetFieldElements(FieldElementCollection);
                if (fe.Name == "UnitModelNumber")
                {
                    this.serialNo = fe.Value;
                    if (!this.serialNo.EndsWith("2") && !this.serialNo.EndsWith("3"))
                    {
                        this.hashPrevState.Clear();
                    }
                    if (this.serialNo.EndsWith("2"))
                    {
                        SetPointFilter.EnableSetPoint(2, true);
                    }
                    else if (this.serialNo.EndsWith("3"))
                    {
                        SetPointFilter.EnableSetPoint(2, true);
                        SetPointFilter.EnableSetPoint(3, true);
                    }
                }
                return true;
            }
	        ArrayList fieldElements = new ArrayList();
	        // Event 254 is a list of sensor readings. The loop steps 3 bytes at a time: one ID
	        // byte read here plus the data read by ProcessFieldElement, and an unknown ID skips 2
	        // data bytes. For a body of 10 bytes, triplets start at 0, 3 and 6; at 9 the check
	        // fails, and the leftover byte is read after the loop.
	        if (field.ID == "254")// Engine Sensors
	        {
	            for (int Offset = 0; Offset < dcxheader.Length; Offset =Offset+3)
	            {
	                if (Offset+3>dcxheader.Length)
	                {
	                    continue; // Length of data falls within the min length requirement
	                }
                    byte[] dataByte = new byte[1];
	                ObjdcxStream.ReadByteFromStream(0, 1, ref dataByte);
	                byte sensorId = dataByte[0];
	                var sensorElement = objDCXField.GetSensorElement(sensorId);
	                float sensordefaultvalue;
	                if (sensorElement == null)
	                {
	                    DCXError.LogDCXError(string.Format("{0} {1}", MessageResource.InvalidSensorID, sensorId), 254, this.m_PrevVirtDateTime, this.m_PrevActDateTime);
						byte[] tmp = new byte[2];
						ObjdcxStream.ReadByteFromStream(0, 2, ref tmp);
						continue;
	                }
	                sensorElement.Enable = true;
	                this.ProcessFieldElement(ref sensorElement, ref field);

					// A raw value of 4095 or more on sensor 32 is replaced by "1024.0", so the
					// range check below marks it Out of Range High.
					if (sensorElement.SensorId == "32")
					{
						float daqvalue = 0;
						// TryParse sets 0 when the text does not parse, so text that is not a
						// number is treated as 0.
						if (float.TryParse(sensorElement.Value, NumberStyles.Number, Renritia.Common.Utilities.culture,
									   out daqvalue))
						{
							daqvalue = float.Parse(sensorElement.Value, Renritia.Common.Utilities.culture);
						}

						if (daqvalue >= 4095)
						{
							sensorElement.Value = "1024.0";
						}
					}

	                sensordefaultvalue = 0;

	                if (float.TryParse(sensorElement.Value, NumberStyles.Number, Renritia.Common.Utilities.culture,
	                                   out sensordefaultvalue))
	                {
	                    sensordefaultvalue = float.Parse(sensorElement.Value, Renritia.Common.Utilities.culture);
	                }

	                // Values of 1023 and up, or -1023 and down, become out-of-range text. Engine
	                // RPM is exempt from the high limit at 1023 and is instead high when it is
	                // exactly 1024 or over 3000, so an RPM of 2500 stays numeric and 3100 does
	                // not.
	                if (sensordefaultvalue >= 1023 && !sensorElement.Name.Contains("Engine RPM"))
	                {
	                    sensorElement.Value = "Out of Range High";
	                }
                    else if (sensordefaultvalue <= -1023)
                    {
                        sensorElement.Value = "Out of Range Low";
                    }
                    else if (sensorElement.Name.Contains("Engine RPM")) 
                    {
                        if ((sensordefaultvalue == 1024) || (sensordefaultvalue > 3000))
                        {
                            sensorElement.Value = "Out of Range High";
                    }
                    }
	                    
	                
	                if (sensorElement.Enable)
	                {
	                    fieldElements.Add(sensorElement);                        
	                }                    
	            }

				// Reads the leftover bytes that do not make a full triplet, so the next header is
				// read at the right position.
				if ((dcxheader.Length % 3) != 0)
				{
					byte[] tmp = new byte[(dcxheader.Length % 3)];
					ObjdcxStream.ReadByteFromStream(0, (dcxheader.Length % 3), ref tmp);
				}

	            field.SetFieldElements(fieldElements);
	            return true;
	        }
	        else if (field.ID == "90" || field.ID == "79") // Sensors part of Alarms
	        {
	            try
	            {
	                byte fieldId = Convert.ToByte(254);
	                if (field.Element.Length >= 1)
	                {
	                    var curSensElem = objDCXField.GetSensorElement(93);
	                    var curfieldElem = field.GetCloneFieldElement(0);
                        this.ProcessFieldElement(ref curfieldElem, ref field);
	                    curSensElem.Value = curfieldElem.Value;
	                    if (curfieldElem.Value != null)
	                    {
                            fieldElements.Add(curSensElem);
							strSensors sEnsor;
							sEnsor = SensorFilter.SensorDic[curfieldElem.Name];
							sEnsor.bAvailable = true;
							sEnsor.bEnable = true;
							SensorFilter.SensorDic[curfieldElem.Name] = sEnsor;
	                    }

	                    if (field.Element.Length >= 2)
	                    {

	                        curSensElem = objDCXField.GetSensorElement(94);
	                        curfieldElem = field.GetCloneFieldElement(1);
                            this.ProcessFieldElement(ref curfieldElem, ref field);
	                        curSensElem.Value = curfieldElem.Value;
	                        if (curfieldElem.Value != null)
	                        {
                                fieldElements.Add(curSensElem);
								strSensors sEnsor;
								sEnsor = SensorFilter.SensorDic[curfieldElem.Name];
								sEnsor.bAvailable = true;
								sEnsor.bEnable = true;
								SensorFilter.SensorDic[curfieldElem.Name] = sEnsor;
	                        }
	                    }
	                }

	                // When neither value decoded, the original field and its definition elements
	                // are kept.
	                if (fieldElements.Count > 0)
	                {
	                    var modifiedField = objDCXField.GetField(fieldId);
	                    modifiedField.VirtualDateTime = field.VirtualDateTime;
	                    modifiedField.ActualDateTime = field.ActualDateTime;
	                    field = modifiedField;
	                    field.SetFieldElements(fieldElements);
	                }
	            }
	            catch (Exception)
	            {
	                // Do nothing
	            }
	            return true;
	        }
	        else if (field.ID == "53")// Alarm
	        {
	            try
	            {
	                byte fieldId = Convert.ToByte(254);
	                if (field.Element.Length >= 1)
	                {
	                    var curSensElem = objDCXField.GetSensorElement(95);
	                    var curfieldElem = field.GetCloneFieldElement(0);
                        this.ProcessFieldElement(ref curfieldElem, ref field);

	                    if (curfieldElem.Value != null)
	                    {
	                        curSensElem.Value = curfieldElem.Value;
	                        fieldElements.Add(curSensElem);
							strSensors sEnsor;
							sEnsor = SensorFilter.SensorDic[curfieldElem.Name];
							sEnsor.bAvailable = true;
							sEnsor.bEnable = true;
							SensorFilter.SensorDic[curfieldElem.Name] = sEnsor;
	                    }
	                    if (field.Element.Length >= 2)
	                    {
	                        curSensElem = objDCXField.GetSensorElement(96);
	                        curfieldElem = field.GetCloneFieldElement(1);
                            this.ProcessFieldElement(ref curfieldElem, ref field);
	                        if (curfieldElem.Value != null)
	                        {
	                            curSensElem.Value = curfieldElem.Value;
	                            fieldElements.Add(curSensElem);
								strSensors sEnsor;
								sEnsor = SensorFilter.SensorDic[curfieldElem.Name];
								sEnsor.bAvailable = true;
								sEnsor.bEnable = true;
								SensorFilter.SensorDic[curfieldElem.Name] = sEnsor;
	                        }
	                    }
	                }

	                if (fieldElements.Count > 0)
	                {
	                    var modifiedField = objDCXField.GetField(fieldId);
	                    modifiedField.VirtualDateTime = field.VirtualDateTime;
	                    modifiedField.ActualDateTime = field.ActualDateTime;
	                    field = modifiedField;
	                    field.SetFieldElements(fieldElements);
	                }
	            }
	            catch (Exception)
	            {
	                // Do nothing
	            }
	            return true;
	        }

		    string strTemp = string.Empty;
		    int nelementsCount = field.GetFieldElements().Length;
		    var ElementList = new System.Collections.ArrayList(nelementsCount);

		   
		    // Event 56 builds a single summary line from all its elements, so it goes through
		    // DefrostEvent instead of the loop below.
		    if (field.ID == "56")//Defrost completed, defrost started
		    {
                DefrostEvent(ref field, ref ElementList, nelementsCount);
                return true;
            }

            string testCompStat = " ";
	        // Reset for each record, so only a ReasonForUnitStarting element earlier in the same
	        // record can turn on the divide-by-12000 step.
	        bIsEvent81ElmntInMins = false;
		    // Elements are cloned and decoded in definition order. Several rules below depend on
		    // an earlier element of the same record, such as EngineGlowTime before its Bit6
		    // element.
		    for (int data_index = 0; data_index < nelementsCount; data_index++)
		    {
		        FieldElement objField = field.GetCloneFieldElement(data_index);
		        ProcessFieldElement(ref objField, ref field);
		        if (objField.Name == "UnitModelNumber")
				{
					this.serialNo = objField.Value ;
					if(!this.serialNo.EndsWith("2") && !this.serialNo.EndsWith("3"))
					{
						this.hashPrevState.Clear();
					}
				}

				// Sensor-installed flags in events 0 and 30. By this point ProcessFieldElement has
				// turned the raw key into enumeration text, so the value is matched back to its
				// key. Key 0, or no match, disables the sensor in SensorFilter and hides the
				// element.
				if (field.ID=="0" || field.ID=="30")//The unit had been equipped with or without ethylene sensor(s).Ethylene sensor
				{
					if (objField.Enable && !string.IsNullOrEmpty(objField.SensorId))
					{
						int nKey = 0;

						IFieldElementEnumeration []objFE=objField.GetEnumerations();
						if (objFE != null)
						{
							foreach (FieldElementEnumeration fee in objFE)
							{
								if (objField.Value == fee.Value.ToString())
								{
									nKey = fee.Key;
									break;
								}
							}
						}

						if (nKey != 0)
						{
							SensorFilter.SetSensorEnabled(objField.Name, true);
						}
						else
						{
							SensorFilter.SetSensorEnabled(objField.Name, false);
							objField.Enable = false;
						}
					}
				}

				// Bit 6 is read using the glow time decoded just before it: glow time "0" with bit
				// "1" gives "Intake Heater", "0" with any other bit gives "Short", and a non-zero
				// glow time gives "Long".
				if (field.ID == "0" || field.ID == "31")//Engine Glow Time
				{
					if (objField.Name == "EngineGlowTime")
					{
						strTemp = objField.Value;
					}
					if (objField.Name == "EngineGlowTimeBit6")
					{
						if (strTemp == "0")
						{
							if (objField.Value == "1")
							{
								objField.Value = "Intake Heater";
							}
							else
							{
								objField.Value = "Short";
							}
						}
						else
						{
							objField.Value = "Long";
						}
					}
				}

				// The Heading element of event 24 shows the record's own actual date in the form
				// MM/dd/yyyy.
				if (field.ID == "24")
				{
					DateTime eventdatetimedata = new DateTime();
					string strdate = string.Empty;
					if (objField.Name == "Heading")
					{
						eventdatetimedata = System.DateTime.Parse(field.ActualDateTime);
						strdate = eventdatetimedata.ToString("MM/dd/yyyy");
						objField.Value = strdate;
						objField.Unit = "MM/dd/yyyy";
						objField.Text = objField.Text + " : %Value%";
					}

				}

				if ((field.ID == "7") && (objField.Name == "UnitSerialNumber") && (!string.IsNullOrEmpty(objField.Value)))
				{
					objField.Value = objField.Value.ToUpper();
				}

				if ((field.ID == "35" || field.ID == "36"))
				{
					if (objField.Name == "DoorSwitchInstalled")
					{
						if (objField.Value == null)
						{
							strDoorSwitch = "Door Switch Not Installed";
						}
						else
						{
							strDoorSwitch = objField.Value.ToString();
						}
					}

					//Extract hour meter settings, but just get the one that is being configured, eg
					//PMHourMeter100HourConfig - will set to hours unit
					if (objField.Name.Contains("PMHourMeter") && objField.Name.Contains("Config"))
					{
						if (objField.Value.Contains("Hours")) { testCompStat = "Hours"; }
						else if (objField.Value.Contains("Cycles")) { testCompStat = "Cycles"; }
						else if (objField.Value.Contains("Days")) { testCompStat = "Days"; }
						else { testCompStat = " "; }

						//Get the reset element, if it is false , it won't be added
						FieldElement objNextField = field.GetCloneFieldElement(data_index + 1);
						// The reset element is decoded in the same pass with the unit applied, and
						// data_index is advanced so the loop does not decode it again. The config
						// element is added here; the reset element is added by the check at the
						// end of the loop body.
						if (objNextField.Name.Contains("PMHourMeter") && objNextField.Name.Contains("Reset"))
						{
							if (objField.Enable)
							{
								ElementList.Add(objField);		
							}
							data_index++;
							//Set units & process the boolean value before adding
							objNextField.Unit = testCompStat;
							ProcessFieldElement(ref objNextField, ref field);
							if (testCompStat == " ")
							{
								objNextField.Enable = false;
							}
						    // From here on the loop body works on the reset element, so the
						    // remaining checks and the final add apply to it.
						    objField = objNextField;
						}
					}
					// Turns the installed-switch text back into its enumeration key; with no match
					// the key stays 1. The key is stored for event 52 records that come later.
					if (objField.Name == "RemoteSwitch1Installed" ||  objField.Name == "RemoteSwitch2Installed")
					{
						int nKey = 1;

						IFieldElementEnumeration[] objFE = objField.GetEnumerations();
						if (objFE != null)
						{
							foreach (FieldElementEnumeration fee in objFE)
							{
								if (objField.Value == fee.Value.ToString())
								{
									nKey = fee.Key;
									break;
								}
							}
						}

						if (objField.Name == "RemoteSwitch1Installed")
						{
							this.m_RemoteSwitch1InstalledValue = nKey;
						}
						else
						{
							this.m_RemoteSwitch2InstalledValue = nKey;
						}
					}

					if (objField.Name == "SSParameters")
					{
						if (objField.Value == "Together")
						{
							this.bIsSSParamTogether = true;
						}
						else
						{
							this.bIsSSParamTogether = false;
						}
					}
				}

				if ((field.ID == "35" || field.ID == "37"))
				{
					if (objField.Name == "AFAXControl")
					{
						// When AutoFresh control is not Off, its text is replaced with a line
						// showing the value in cfm plus the lockout setting.
						if (objField.Value != "Off")
						{
							objField.Text = "\\tAutoFresh Control:\\C %Value% cfm \\t%AFAXControlLockout%";
						}
					}
				}

				//If sensor becomes perishable then displaying the event under perishable
				if (field.ID == "37")
				{
					// In combined mode, perishable lines lose their "Perishable " prefix and
					// Frozen lines other than FrozenShutdownOffset are hidden. Override lines are
					// hidden when the last door or remote switch configuration was not Unit
					// Shutdown.
					if (objField.Name.Contains("Perish") && this.bIsSSParamTogether)
					{
						if (!string.IsNullOrEmpty(objField.Text))
						{
							objField.Text = objField.Text.Replace("Perishable ", string.Empty);
						}				
					}
					else if (objField.Name.Contains("Frozen") && this.bIsSSParamTogether && !objField.Name.Contains("FrozenShutdownOffset"))
					{
						objField.Enable = false;					
					}
					else if (objField.Name == "OverrideDoorSwitchShutdown" && this.bIsDoorSwConfiguredUnitShutdown == false)
					{
						objField.Enable = false;
					}
					else if (objField.Name == "OverrideRemoteSwitch1Shutdown" && this.bIsRems1ConfiguredUnitShutdown == false)
					{
						objField.Enable = false;
					}
					else if (objField.Name == "OverrideRemoteSwitch2Shutdown" && this.bIsRems2ConfiguredUnitShutdown == false)
					{
						objField.Enable = false;
					}
				}


				// Events 64 and 41 apply the same combined-mode rule to the restart temperatures.
				if ( field.ID == "64" || field.ID == "41")
				{
					if (objField.Name.Contains("PerishRestartTemp") && this.bIsSSParamTogether)
					{
						if (!string.IsNullOrEmpty(objField.Text))
						{
							objField.Text = objField.Text.Replace("Perishable ", string.Empty);
						}						
					}
					else if (objField.Name.Contains("FrozenRestartTemp") && this.bIsSSParamTogether)
					{
						objField.Enable = false;					
					}

				}
				// Remote switch states depend on the installed key. Key 1 gives 0 = Open, key 2
				// gives 0 = Closed, key 3 gives 0 = On, key 4 gives 0 = Off, and 1 gives the
				// opposite in each case; any other key hides the line. For example, key 2 with a
				// raw "1" gives "Open" and REMS1OP. The low-speed suffix is appended even when the
				// line is hidden.
				if (field.ID == "52")
				{
					if (objField.Name == "RemSwitch1Status")
					{
						if (this.m_RemoteSwitch1InstalledValue == 1)
						{
							if (objField.Value == "0")
							{
								objField.Value = "Open";
								field.Abbreviation = "REMS1OP";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "Closed";
								field.Abbreviation = "REMS1CL";
							}
							else
							{
								objField.Value = "Bad Value";
								field.Abbreviation = "REMS1";
							}
						}
						else if (this.m_RemoteSwitch1InstalledValue == 2)
						{

							if (objField.Value == "0")
							{
								objField.Value = "Closed";
								field.Abbreviation = "REMS1CL";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "Open";
								field.Abbreviation = "REMS1OP";
							}
							else
							{
                                objField.Value = "Value";
								field.Abbreviation = "REMS1";
							}
						}
						else if (this.m_RemoteSwitch1InstalledValue == 3)
						{
							if (objField.Value == "0")
							{
								objField.Value = "On";
								field.Abbreviation = "REMS1ON";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "Off";
								field.Abbreviation = "REMS1OFF";
							}
							else
							{
								objField.Value = "Bad Value";
								field.Abbreviation = "REMS1";
							}
						}
						else if (this.m_RemoteSwitch1InstalledValue == 4)
						{
							if (objField.Value == "0")
							{
								objField.Value = "Off";
								field.Abbreviation = "REMS1OFF";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "On";
								field.Abbreviation = "REMS1ON";
							}
							else
							{
								objField.Value = "Bad Value";
								field.Abbreviation = "REMS1";
							}
						}
						else
						{
							objField.Enable = false;
						}
						if (this.bIsRems1ConfiguredLowSpeed == true)
						{
							objField.Value = objField.Value + " Low Speed";
						}
					}
					else if (objField.Name == "RemSwitch2Status")
					{
						if (this.m_RemoteSwitch2InstalledValue == 1)
						{
							if (objField.Value == "0")
							{
								objField.Value = "Open";
								field.Abbreviation = "REMS2OP";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "Closed";
								field.Abbreviation = "REMS2CL";
							}
							else
							{
								objField.Value = "Value";
								field.Abbreviation = "REMS2";
							}
						}
						else if (this.m_RemoteSwitch2InstalledValue == 2)
						{

							if (objField.Value == "0")
							{
								objField.Value = "Closed";
								field.Abbreviation = "REMS2CL";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "Open";
								field.Abbreviation = "REMS2OP";
							}
							else
							{
								objField.Value = "Value";
								field.Abbreviation = "REMS2";
							}
						}
						else if (this.m_RemoteSwitch2InstalledValue == 3)
						{
							if (objField.Value == "0")
							{
								objField.Value = "On";
								field.Abbreviation = "REMS2ON";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "Off";
								field.Abbreviation = "REMS2OFF";
							}
							else
							{
								objField.Value = "Value";
								field.Abbreviation = "REMS2";
							}
						}
						else if (this.m_RemoteSwitch2InstalledValue == 4)
						{
							if (objField.Value == "0")
							{
								objField.Value = "Off";
								field.Abbreviation = "REMS2OFF";
							}
							else if (objField.Value == "1")
							{
								objField.Value = "On";
								field.Abbreviation = "REMS2ON";
							}
							else
							{
								objField.Value = "Bad Value";
								field.Abbreviation = "REMS2";
							}
						}
						else
						{
							objField.Enable = false;
						}
						if (this.bIsRems2ConfiguredLowSpeed == true)
						{
							objField.Value = objField.Value + " Low Speed";
						}
					}


				}

				// Keeps the latest value of each compartment mode element for the snapshots.
				// SetPointFilter.CompModeDict keeps the first element object seen for each name.
				if ((field.ID == "48") && (objField.Name.ToLower().Contains("compartment")) && (objField.Name.ToLower().Contains("mode")) && (objField.Enable == true))
				{
					if (hashPrevState.Contains(objField.Name))
					{
						hashPrevState[objField.Name] = objField.Value;
					}
					else
					{
						hashPrevState.Add(objField.Name, objField.Value);
					}
					//Collect all test component parameters
					if (!SetPointFilter.CompModeDict.ContainsKey(objField.Name))
					{
						SetPointFilter.CompModeDict.Add(objField.Name, objField);
					}
				}
				//mutually exclusive parameters
				if (field.ID == "54")
				{
					// The mode element has to come before WarmProduceMinTemp in the record for the
					// hiding to apply.
					if (objField.Name == "WarmProduceMode")
					{
						if (objField.Value == "Off")
						{
							Warmmode = true;
						}
						else
						{
							Warmmode = false;
						}
					}

					if (objField.Name == "WarmProduceMinTemp" && Warmmode == true)
					{
						objField.Enable = false;
					}
				}
				// When the trigger follows ReasonForUnitStarting "1", its value is divided by
				// 12000, so 24000 becomes 2. Text that does not parse is cut at its first '.' and
				// the part before it is parsed.
				if (field.ID == "81")
				{
					if (objField.Name == "ValueTriggerForReasonCode")
					{
						if(bIsEvent81ElmntInMins)
						{
							float temp_float1 = 0;
							if (float.TryParse(objField.Value, NumberStyles.Number, Renritia.Common.Utilities.culture, out temp_float1))
							{
								temp_float1 = float.Parse(objField.Value, Renritia.Common.Utilities.culture);
							}
							else
							{
								if (!string.IsNullOrEmpty(objField.Value))
								{
									objField.Value = objField.Value.Substring(0, objField.Value.IndexOf('.'));
								}
								temp_float1 = float.Parse(objField.Value, Renritia.Common.Utilities.culture);

							}
							temp_float1 = ((float) temp_float1/12000f);
							
							objField.Value = temp_float1.ToString();
						}
					}
				}

				if ((field.ID == "88") || (field.ID == "41"))
				{			
					// A value that reads exactly "49.4" is shown as "Off". The comparison is on
					// text, so it depends on the one-decimal formatting.
					if (objField.Name == "Unit Shutdown Below" || objField.Name == "Run Low Speed Below")
					{
						if (objField.Value == "49.4")
						{
							objField.Value = "Off";
						}
					}
					// Applies the door switch rules to the shutdown and speed lines.
					CheckDoorSwitch(ref objField);

					if (objField.Name == "ProductShieldFreshInst")
					{
						if (objField.Value == "Off")
						{
							isPSFreshOff = true;
						}
						else
						{
							isPSFreshOff = false;
						}
					}

					if (objField.Name == "ProductShieldFreshTemp" || objField.Name == "ProductShieldFreshProtect")
					{
						if (isPSFreshOff == true)
						{
							objField.Enable = false;
						}
					}
				}
				// A value of exactly "-31.0" is shown as "Off".
				if (field.ID == "102" && objField.Name == "CPCActivationTemp")
				{
					if (objField.Value == "-31.0")
					{
						objField.Value = "Off";
					}

				}
				//Disabling event params that are Off
				if ((field.ID == "70") ||(field.ID == "41"))
				{
					// The comparison is on the formatted text, so only exact strings such as
					// "1.5", "48.9" or "0.5" become "Off".
					if (objField.Name == "EconoDelta" || objField.Name == "HighAirDeltaT"
						|| objField.Name == "PerishableOverrideTemp")
					{
						if (objField.Value == "1.5")
						{
							objField.Value = "Off";
						}
					}

					if (objField.Name == "EconoMinTemp" || objField.Name == "EconoMaxTemp"
						|| objField.Name == "HighAirMinTemp" || objField.Name == "HighAirMaxTemp")
					{
						if (objField.Value == "48.9")
						{
							objField.Value = "Off";
						}
					}

					if (objField.Name == "Winter")
					{
						if (objField.Value == "0.5")
						{
							objField.Value = "Off";
						}
					}
				}

				// In event 100, any element whose value is "0" is hidden.
				if (field.ID == "100")
				{
					if (objField.Value == "0") { objField.Enable = false; }
				}

				if (objField.Enable && field.ID != "90")
				{
					ElementList.Add(objField);
				}



		    }

            /***************************** Text appearance after performing test *****************************/
            if (field.ID == "3")
            {
                string pass = "";
                string fail = "";
                string aborted = "";
                string notPerformed = "";

                int status;                    
                int lastIndex = ElementList.Count - 1;
                for (int index = 1; index <= 15 && index + 2 <= lastIndex; index++)
                {
                    int.TryParse((((ElementList[index + 2] as FieldElement)).Value), out status);

                    switch (status)	// Test Status
                    {
                        case 0:
                            if (fail.Length == 0) fail += index;
                            else fail = fail + ", " + index;
                            break;

                        case 1:
                            if (pass.Length == 0) pass += index;
                            else pass = pass + ", " + index;
                            break;

                        case 2:
                            if (aborted.Length == 0) aborted += index;
                            else aborted = aborted + ", " + index;
                            break;

                        case 3:
                            if (notPerformed.Length == 0) notPerformed += index;
                            else notPerformed = notPerformed + ", " + index;
                            break;
                    }
                }

                if (string.IsNullOrEmpty(pass) == false)
                {
                    FieldElement feFieldElement = new FieldElement();
                    feFieldElement.Name = "HeadingPass";
                    feFieldElement.Enable = true;
					feFieldElement.Text = string.Format("{0}{1}{2} {3}", "\\t", LanguageReportText.GetOtherLanguageText("Pass: Test(s)"), "", pass );
                    ElementList.Add(feFieldElement);
                }
                if (string.IsNullOrEmpty(fail) == false)
                {
                    FieldElement feFieldElement = new FieldElement();
                    feFieldElement.Name = "HeadingFail";
                    feFieldElement.Enable = true;
					feFieldElement.Text = string.Format("{0}{1}{2} {3}", "\\t", LanguageReportText.GetOtherLanguageText("Fail: Test(s)"), "", fail );
                    ElementList.Add(feFieldElement);
                }
                if (string.IsNullOrEmpty(aborted) == false)
                {
                    FieldElement feFieldElement = new FieldElement();
                    feFieldElement.Name = "HeadingAborted";
                    feFieldElement.Enable = true;
                    feFieldElement.Text = string.Format("{0}{1}{2} {3}", "\\t", LanguageReportText.GetOtherLanguageText("Aborted: Test(s)"), "", aborted);
                    ElementList.Add(feFieldElement);
                }
                if (string.IsNullOrEmpty(notPerformed) == false)
                {
                    FieldElement feFieldElement = new FieldElement();
                    feFieldElement.Name = "HeadingTestsNotPerformed";
                    feFieldElement.Enable = true;
                    feFieldElement.Text = string.Format("{0}{1}{2} {3}", "\\t", LanguageReportText.GetOtherLanguageText("Not Performed: Test(s)"), "", notPerformed);
                    ElementList.Add(feFieldElement);
                }
            }

            /***************************** For removing unnecessary events appearing in reports *****************************/
            if (field.ID == "29")
            {
                // The revision is packed as aa*10000 + bb*100 + cc. The starting value "02.02.00"
                // gives 20200, which is not above 20200, so door events are kept until an event
                // 142 stores a higher revision.
                string[] version = m_softwareRevision.Split('.');
                bool isSupportNewVersion = false;

                int aa = int.Parse(version[0]);
                int ab = int.Parse(version[1]);
                int ac = int.Parse(version[2]);
                if (((((aa) * 10000) + ((ab) * 100) + (ac))) > (20200))
                        {
                            isSupportNewVersion = true;
                        }
                        else
                        {
                            isSupportNewVersion = false;
                        }

                for (int i = 0; i < ElementList.Count; i++)
                {
                    FieldElement curfieldElem = ((FieldElement)ElementList[i]);
                    if (curfieldElem.Name == "DoorOpenedClosed" || curfieldElem.Name == "UnitModelNumberChanged")
                    {
                        //Units with software version above 2.2 do not report door events.
                        if (isSupportNewVersion == true)
                        {
                            // Steps the index back after a removal so the element that moved into
                            // this position is checked too.
                            ElementList.RemoveAt(i);
                            i--;
                        }
                    }                  
                }
            }
			/***************************** Removes disabled lines and adds the door switch and remote switch lines ***/

			if (field.ID == "36" || field.ID == "35")
			{
				// In combined mode this makes a second pass over the collected list: it strips
				// perishable prefixes and drops Frozen elements, except Lockout and
				// FrozenShutdownOffset ones. The door and remote switch lines are then appended.
				if (bIsSSParamTogether == true)
				{			
					ArrayList tArray = new ArrayList();
					foreach (FieldElement elem in ElementList)
					{
						if (elem.Name.Contains("Perish"))
						{
							if (!string.IsNullOrEmpty(elem.Text))
							{
								elem.Text = elem.Text.Replace("Perishable ", "");
							}
						}
						else  if (elem.Name.Contains("Frozen") && !elem.Name.Contains("Lockout") && !elem.Name.Contains("FrozenShutdownOffset"))
						{
							elem.Enable = false;						
						}

						if (elem.Enable)
						{
							tArray.Add(elem);
						}
					}
					ElementList = tArray;
				}

				CreateDoorSwitchElement(ref field, ref ElementList);
			}
			/***************************************************************************************************************/
	        if (ElementList.Count > 0)
	        {
	            // With nothing left, the definition elements stay on the field and false tells the
	            // caller to skip the insert.
	            field.SetFieldElements(ElementList);
	        }
	        else
	        {
                return false;
	        }

		    if (field.ID == "4")
		    {
		        // Records the first element's value, the alarm number, in CData's alarm list.
		        CData.AddAlarm(((FieldElement[])field.GetFieldElements())[0].Value);
		    }

		    if (field.ID == "82") //The event 82 used to appear only when Full Download is performed from PC card. 
		    {
		        foreach (FieldElement element in ElementList)
		        {
		            if (element.Name == "Event82Source")
		            {
		                // When the source is not "PC Card", the first element is removed and
		                // Utilities.gblnEvent82Search is cleared. The record still returns true.
		                if (element.Value != "PC Card")
		                {
		                    Utilities.gblnEvent82Search = false;
		                    ElementList.RemoveAt(0);
		                    field.SetFieldElements(ElementList);
		                }
		                return true;
					}

		        }
		    }
		    
			if (field.ID == "142")
			{

				FieldElement fltemporary = (FieldElement)ElementList[0] as FieldElement;
				if (fltemporary.Value != null)
				{
					if (fltemporary.Name == "DatamanVersion")
					{
                        ElementList[0] = fltemporary;
					}
				}
				// An 8-character second element is stored as the revision that later event 29
				// records compare against.
				FieldElement trcksoft = (FieldElement)ElementList[1] as FieldElement;
				if (trcksoft.Value.Length == 8)
				{
					this.m_softwareRevision = trcksoft.Value;
				}
			}
		    return true;
	    }

		/// <summary>
		/// Reads the element's bytes from the stream and converts them by the element's Type. It
		/// then sets the field's abbreviation for known event IDs and, when a definition
		/// enumeration matches, replaces the raw value with its text. Elements up to 8 bits read 1
		/// byte; longer ones read bits/8 bytes, so 24 bits read 3 and 32 bits read 4. A zero bit
		/// length reads nothing.
		/// </summary>
		private void ProcessFieldElement(ref FieldElement element, ref Field field)
		{
			int ByteLength;
			var Length = element.BitLength;
			if (Length == 0)
			{
				return;
			}
			if (Length <= 8)
			{
				ByteLength = 1;
			}
			else
			{
				ByteLength = (Length / 8);
			}


			byte[] tempDataStream = new byte[ByteLength];


			// Pad10a in power-up records is skipped without reading any bytes.
			if ((field.ID == "0") && (element.Name == "Pad10a"))// Firmware 2.8 Post streaming
			{
				return;
			}
            int nReturnValue = ObjdcxStream.ReadByteFromStream(element.ByteOffset, ByteLength, ref tempDataStream);

			//For: Firmware 2.8 Post streaming dcx format for PowerUp
			if ((field.ID == "0") && (element.Name == "FunctParam1EventType.Pad6"))
			{
				byte[] temp = new byte[1];
                ObjdcxStream.ReadByteFromStream(0, 1, ref temp);
			}

			// For events 30, 0 and 254, the TASC application type shows every sensor element
			// except sensor 17. The display order is taken from the order list by element name.
			if (field.ID=="30" || field.ID=="0" || field.ID=="254")
			{
				//This process element is also executed for field id 254 which explains the sensor readings
				if (Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.TASC)
				{
					if (!string.IsNullOrEmpty(element.SensorId))
					{
						if (element.SensorId != "17")
						{
							element.Enable = true;
						}
					}
				}

				if(sensorDisplayorderColl!=null)
				{
					FieldElement fElement = element;
		    		ChildElement targetElement = null;		
		    		targetElement = sensorDisplayorderColl.Find(
                                      delegate(ChildElement c)
                                      { return c.Name == fElement.Name; });
      			
		    		if(targetElement!=null) 
					{
						element.OrderNumber = Convert.ToInt32(targetElement.DisplayOrder);
					}					
				}
			}

			// The bytes were read above even for disabled elements, so the stream stays aligned;
			// only the conversion is skipped.
			if (!element.Enable)
			{
				return;
			}
			// A failed read leaves Value as it was.
			if (nReturnValue == -1)
			{
				return;
			}
            // Set points are only enabled from power-up records after the model scan, so
            // SetModelNumber's own decoding does not change the filters.
            if (nDCXFileNameSet && (field.ID == "0"))
            {
                if (element.Name == "Compartment1SetPointTemp")
                {
                    SetPointFilter.EnableSetPoint(1, element.Enable);
                }
                else if (element.Name == "Compartment2SetPointTemp")
                {
                    SetPointFilter.EnableSetPoint(2, element.Enable);
                }
                else if (element.Name == "Compartment3SetPointTemp")
                {
                    SetPointFilter.EnableSetPoint(3, element.Enable);
                }
                else if (element.Name == "Compartment4SetPointTemp")
                {
                    SetPointFilter.EnableSetPoint(4, element.Enable);
                }
                else if (element.Name == "Compartment5SetPointTemp")
                {
                    SetPointFilter.EnableSetPoint(5, element.Enable);
                }
				else if (element.Name == "Compartment6SetPointTemp")
				{
					SetPointFilter.EnableSetPoint(6, element.Enable);
				}
            }
			string fieldType = element.Type;
			switch (fieldType)
			{
			// 32-bit values are floats: the listed limits get ten decimals and all others one. A
			// shorter value is a single byte divided by 18, so 27 becomes 1.5.
			case "Float_Delta_Temp":
				{
					if (element.BitLength == 32)
					{
						if (element.Name == "PerishRestartTemp" || element.Name == "PerishOverrideTemp" ||
							element.Name == "FrozenRestartTemp" || element.Name == "FrozenOverrideTemp" ||
							element.Name == "FrozenShutdownOffset" || element.Name == "Supply Air Limit for Start/Stop" ||
							element.Name == "Supply Air Limit for Continuous" || element.Name == "SupplyAirLimitSS" ||
							element.Name == "SupplyAirLimitCont" || element.Name == "C2 Supply Air Limit for Start/Stop" ||
							element.Name == "C2 Supply Air Limit for Continuous")
						{
							double tempvalue = BitConverter.ToSingle(tempDataStream, 0);
							element.Value = string.Format(Renritia.Common.Utilities.culture, "{0:0.0000000000}", tempvalue);
						}
						else
						{
							element.Value = string.Format(Renritia.Common.Utilities.culture, "{0:0.0}", BitConverter.ToSingle(tempDataStream, 0));
						}
					}
					else
					{
						byte temp = tempDataStream[0];
						element.Value = temp.ToString();
						double dtemp = 0;
						if (double.TryParse(element.Value, NumberStyles.Number, Renritia.Common.Utilities.culture,
									  out dtemp))
						{
							dtemp = System.Convert.ToDouble(element.Value, Renritia.Common.Utilities.culture);
						}
						
						float completected = (float)dtemp;
						completected = (float)(completected / 18);

						element.Value = completected.ToString(Renritia.Common.Utilities.culture);
					}
					break;
				}
			// Extracts this element's bits with GetBitFromByte, then builds a BitVector32 from its
			// own value and the FuelSensorBit1 and FuelSensorBit0 definition elements as bits 0, 1
			// and 2.
			case "FuelSensorByte":
				{
					int byteOffset =  element.BitOffset;
					byte bitOffset = byte.Parse(byteOffset.ToString());
					int bitlength = element.BitLength;
					byte bitLength = byte.Parse(bitlength.ToString());

					element.Value = GetBitFromByte(tempDataStream[0], bitOffset, bitLength).ToString();
					FieldElement objFieldElement = GetFieldElement(field, "FuelSensorBit0");
					FieldElement objFieldElement1 = GetFieldElement(field, "FuelSensorBit1");
                    System.Collections.Specialized.BitVector32 bitVal = new System.Collections.Specialized.BitVector32();

                    // Create three bit masks.
                    int bit0Mask = System.Collections.Specialized.BitVector32.CreateMask();
                    int bit1Mask = System.Collections.Specialized.BitVector32.CreateMask(bit0Mask);
                    int bit2Mask = System.Collections.Specialized.BitVector32.CreateMask(bit1Mask);

					if (element.Value == "0")
					{
						bitVal[bit0Mask] = false;
					}
					else
					{
						bitVal[bit0Mask] = true;
					}


					if (objFieldElement1.Value == "0")
					{
						bitVal[bit1Mask] = false;
					}
					else
					{
						bitVal[bit1Mask] = true;
					}

					if (objFieldElement.Value == "0")
					{
						bitVal[bit2Mask] = false;
					}
					else
					{
						bitVal[bit2Mask] = true;
					}
				}
               
				break;

				// Trailing NUL characters are removed. A string that still starts with NUL leaves
				// Value unchanged, and a blank UnitModelNumber is replaced by prevModelNumber.
				case "System.String":
				{
					string tempVal = Utilities.ByteToString(tempDataStream);
					tempVal = tempVal.TrimEnd(new char[] { '\0' });
					if (!tempVal.StartsWith("\0", StringComparison.Ordinal))
					{
					element.Value = tempVal;               
					}
                    if (element.Name == "UnitModelNumber")
                    {
						if (!string.IsNullOrEmpty(element.Value))
						{
							element.Value = element.Value.Trim();
							if (string.IsNullOrEmpty(element.Value))
							{
								element.Value = this.prevModelNumber.Trim();
							}
						}
						else
						{
							element.Value = this.prevModelNumber.Trim();
						}						
					}
					break;
				}
				// 32-bit values are signed ints and 24-bit values go through ThreeByteConvert; any
				// other length leaves Value unchanged.
				case "System.Int32":
				case "Pressure":
				{
					if (element.BitLength == 32)
					{
						int num3 = BitConverter.ToInt32(tempDataStream, 0);
						element.Value = num3.ToString();
					}
					else
					{
						if (element.BitLength == 24)
						{
							int value=ThreeByteConvert(tempDataStream,0);					
							element.Value = value.ToString();
						}
					}
					break;
				}
				case "Float":
				case "Float_Temp":
				{
					element.Value = string.Format(Renritia.Common.Utilities.culture, "{0:0.0}", BitConverter.ToSingle(tempDataStream, 0));
					break;
				}
				// A signed 16-bit value divided by 32 and rounded to one decimal: 80 gives 2.5 and
				// 100 gives 3.125, shown as 3.1.
				case "System.Float_Two":
				{
					float ResultValue = 32f;
					ResultValue = BitConverter.ToInt16(tempDataStream, 0) / ResultValue;
					ResultValue = (float)System.Math.Round(ResultValue, 1);
					element.Value = string.Format(Renritia.Common.Utilities.culture,"{0:0.0}", ResultValue);
					break;
				}
				// The raw value is divided by 8 and Convert.ToInt16 rounds half to even, so 12004
				// (1500.5) gives 1500 and 12012 (1501.5) gives 1502.
				case "System.RPM":
				{
					int nComp = (int)System.Math.Round((decimal)(Convert.ToInt16(BitConverter.ToInt16(tempDataStream, 0) / (float)8)));
					element.Value = string.Format(Renritia.Common.Utilities.culture, "{0:0}", nComp);
					break;
				}
				// Seconds since the Unix epoch, formatted with the culture from Utilities.
				// OldRTCValue is shown without seconds.
				case "UInt_Date":
				{
					uint timer = BitConverter.ToUInt32(tempDataStream, 0);
					if (element.Name == "OldRTCValue")
					{
						element.Unit = "MM/dd/yyyy HH:mm";
					}
					else
					{
						element.Unit = "MM/dd/yyyy HH:mm:ss";
					}
					element.Value = ManagedDateTimeConvertor(timer).ToString(element.Unit, Renritia.Common.Utilities.culture);
					break;
				}
				case "System.UInt16":
				{
					ushort num7 = BitConverter.ToUInt16(tempDataStream, 0);
					element.Value = num7.ToString();
					break;
				}
				case "Hours":
				{
					// A 24-bit count is converted by the element's unit: Hours divides by 60 and
					// Days by 1440, and under 1440 shows "Off". So 3000 is 50 hours and 2880 is 2
					// days.
					if (element.BitLength == 24)
					{
						
						int value = BitConverter.ToInt32(new byte[] { tempDataStream[0], tempDataStream[1], tempDataStream[2], 0 }, 0);
						if (element.Unit == "Hours")
						{
							value = value / 60; element.Value = value.ToString(Renritia.Common.Utilities.culture);
						}
						else if (element.Unit == "Days")
						{
							value = value / 1440;
							if (value == 0)
							{
								element.Value = "Off";
							}
							else
							{
								element.Value = value.ToString(Renritia.Common.Utilities.culture);
							}
						}
						else
						{
							element.Value = value.ToString(Renritia.Common.Utilities.culture);
						}

					}
					else
					{
						// A 4-byte count divided by 60. Event 24 rounds to one decimal and others
						// round down, so 150 gives 2.5 or 2.
						int getValue = BitConverter.ToInt32(tempDataStream, 0);
						element.Value = getValue.ToString();

						var value = 0.0f;
						if (float.TryParse(element.Value, NumberStyles.Number, Renritia.Common.Utilities.culture,
									   out value))
						{
							value = float.Parse(element.Value, Renritia.Common.Utilities.culture);
						}

						if (field.ID == "24")// Battery Voltages
						{
							value = (float)System.Math.Round((value / 60), 1);
						}
						else
						{
							value = (float)System.Math.Floor((value / 60));
						}

						element.Value = value.ToString(Renritia.Common.Utilities.culture);
					}
					break;
				}
				default:
				{
					// Values shorter than a byte are bit fields. FuelSensorBit0 and FuelSensorBit1
					// are remembered and combined when FuelSensorByte is decoded: bits 0,0 give 0,
					// 1,0 give 1, 0,1 give 2 and 1,1 give 3 when the byte bit is 0, and 0,0 with a
					// byte bit of 1 gives 4. This needs both bit elements to come before the byte.
					if (element.BitLength < 8)
					{
					    int byteOffset = element.BitOffset;
					    byte bitOffset = byte.Parse(byteOffset.ToString());
					    int bitlength = element.BitLength;
					    byte bitLength = byte.Parse(bitlength.ToString());
						element.Value = GetBitFromByte(tempDataStream[0], bitOffset, bitLength).ToString();
                        if (element.Name == "FuelSensorBit0")
                        {
                            fuelbit0 = int.Parse(element.Value, Renritia.Common.Utilities.culture);
                        }
                        else if (element.Name == "FuelSensorBit1")
                        {
                            fuelbit1 = int.Parse(element.Value, Renritia.Common.Utilities.culture);
                        }
                        else if (element.Name == "FuelSensorByte")
                        {
                            if (fuelbit0 == 0 && fuelbit1 == 0 && element.Value == "0")
                            {
                                element.Value = "0";
                            }

                            if (fuelbit0 == 1 && fuelbit1 == 0 && element.Value == "0")
                            {
                                element.Value = "1";
                            }
                            else if (fuelbit0 == 0 && fuelbit1 == 1 && element.Value == "0")
                            {
                                element.Value = "2";
                            }
                            else if (fuelbit0 == 1 && fuelbit1 == 1 && element.Value == "0")
                            {
                                element.Value = "3";
                            }
                            else if (fuelbit0 == 0 && fuelbit1 == 0 && element.Value == "1")
                            {
                                element.Value = "4";
                            }
                        }
					}
					else
					{
						// Only the first byte is used. Version parts are padded to two digits, so
						// 3 becomes "03".
						byte tmp = tempDataStream[0];
						element.Value = tmp.ToString();

						if (element.Name == "TestRel" || element.Name == "MajorRel" || element.Name == "MinorRel"
							|| element.Name == "TestRelease")
						{
							if (!string.IsNullOrEmpty(element.Value))
							{
								float temp_out = 0;
								if (float.TryParse(element.Value, NumberStyles.Number, Renritia.Common.Utilities.culture,
											   out temp_out))
								{
									temp_out = float.Parse(element.Value, Renritia.Common.Utilities.culture);
								}
								element.Value = (temp_out).ToString("00", Renritia.Common.Utilities.culture);		
							}
						}
					}
					break;
				}
			}
		
            // Abbreviations are set from the raw numeric values, before the enumeration text
            // replaces them at the end of this method. That is why int.Parse works on Value here.
            int fieldId = int.Parse(field.ID);
            switch (fieldId)
			{
				case 1://sensors and status
					{
                       if (element.Name == "Compartment1SetPointTemp")
					   {
						   field.Abbreviation = "SP" + (element.Value).ToString(Renritia.Common.Utilities.culture);
					   }
					   break;
					}
				case 4://Alarms
					{
						if (element.Name == "AlarmNum")
						{
							field.Abbreviation = element.Value.ToString(Renritia.Common.Utilities.culture);
						}
						if (element.Name == "AlarmStat")
						{
							if (element.Value == "0")
							{
								field.Abbreviation = "I" + field.Abbreviation;
							}
							else if (element.Value == "1")
							{
								field.Abbreviation = "A" + field.Abbreviation;
							}
						}

						break;
					}
				case 12:
					{
						if (element.Name == "CurrentSysMode")
						{
						    int value = int.Parse(element.Value);
							switch (value)
							{
								case 0:
									{
										field.Abbreviation = "SWOFF";
										break;
									}
								case 1:
									{
										field.Abbreviation = "ENGOFCY";
										break;
									}
								case 2:
									{
										field.Abbreviation = "ENGONCY";
										break;
									}
								case 3:
									{
										field.Abbreviation = "ENGONCR";
										break;
									}
								case 4:
									{
										field.Abbreviation = "ELEOFCY";
										break;
									}
								case 5:
									{
										field.Abbreviation = "ELEONCY";
										break;
									}
								case 6:
									{
										field.Abbreviation = "ELEONCR";
										break;
									}
								case 7:
									{
										field.Abbreviation = "ALSD";
										break;
									}
								case 8:
									{
										field.Abbreviation = "CNFMD";
										break;
									}
								case 9:
									{
										field.Abbreviation = "REOFF";
										break;
									}
								case 10:
									{
										field.Abbreviation = "DIAG";
										break;
									}
								case 11:
									{
										field.Abbreviation = "CTST";
										break;
									}
								case 12:
									{
										field.Abbreviation = "ENGOFCYPSE";
										break;
									}
							}
							
						}
						break;
					}
				case 13:
					{
						if (element.Name == "ControlMode")
						{
						    int value = int.Parse(element.Value);
							switch (value)
							{
								case 0:
									{
										field.Abbreviation = "OFF";
										break;
									}
								case 1:
									{
										field.Abbreviation = "LSC2";
										break;
									}
								case 2:
									{
										field.Abbreviation = "LSC4";
										break;
									}
								case 3:
									{
										field.Abbreviation = "LSC6";
										break;
									}
								case 4:
									{
										field.Abbreviation = "HSC2";
										break;
									}
								case 5:
									{
										field.Abbreviation = "HSC4";
										break;
									}
								case 6:
									{
										field.Abbreviation = "HSC6";
										break;
									}
								case 7:
									{
										field.Abbreviation = "Null";
										break;
									}
								case 8:
									{
										field.Abbreviation = "LSH2";
										break;
									}
								case 9:
									{
										field.Abbreviation = "LSH4";
										break;
									}
								case 10:
									{
										field.Abbreviation = "LSH6";
										break;
									}
								case 11:
									{
										field.Abbreviation = "HSH2";
										break;
									}
								case 12:
									{
										field.Abbreviation = "HSH4";
										break;
									}
								case 13:
									{
										field.Abbreviation = "HSH6";
										break;
									}
								case 14:
									{
										field.Abbreviation = "NSV4P2";
										break;
									}
								case 15:
									{
										field.Abbreviation = "NSV4P4";
										break;
									}
								case 16:
									{
										field.Abbreviation = "NSMV6";
										break;
									}
								case 17:
									{
										field.Abbreviation = "NSMV2";
										break;
									}
								case 18:
									{
										field.Abbreviation = "NSMV4";
										break;
									}
								// Control modes with no entry in the table are shown as "TCM"
								// followed by the raw value.
								default:
									{
										field.Abbreviation = "TCM" + element.Value.ToString(Renritia.Common.Utilities.culture);
										break;
									}
							}
						}
						break;
					}
				case 17:
					{
						if (element.Name == "DoorStatus")
						{
							// The raw 0 gives DO and any other value DC. ConvertDCXtoXMLDCX may
							// reword this afterwards using the door switch wiring from event 36.
							if (element.Value == "0")
							{
								field.Abbreviation = "DO";
							}
							else
							{
								field.Abbreviation = "DC";
							}
						}
						break;
					}
				case 19:
					{
						if (element.Name == "Compartment2SetPointTemp")
					    {
						   // The set-point abbreviations add the value after a prefix, so
						   // compartment 2 at -18.0 gives "SP2-18.0".
						   field.Abbreviation = "SP2" + (element.Value).ToString(Renritia.Common.Utilities.culture);
					    }
						break;
					}
				case 20:
					{
						if (element.Name == "Compartment3SetPointTemp")
					    {
						   field.Abbreviation = "SP3" + (element.Value).ToString(Renritia.Common.Utilities.culture);
					    }
						break;
					}
				case 21:
					{
						if (element.Name == "Compartment4SetPointTemp")
					    {
						   field.Abbreviation = "SP4" + (element.Value).ToString(Renritia.Common.Utilities.culture);
					    }
						break;
					}
				case 22:
					{
						if (element.Name == "Compartment5SetPointTemp")
					    {
						   field.Abbreviation = "SP5" + (element.Value).ToString(Renritia.Common.Utilities.culture);
					    }
						break;
					}
				case 23:
					{
						if (element.Name == "Compartment6SetPointTemp")
					    {
						   field.Abbreviation = "SP6" + (element.Value).ToString(Renritia.Common.Utilities.culture);
					    }
						break;
					}
				case 27:
					{
						if (element.Name == "ControllerOverrideStatus")
						{
							if (element.Value == "0")
							{
								field.Abbreviation = "PCE";
							}
							else
							{
								field.Abbreviation = "PCS";
							}
						}
						break;
					}
				case 28:
					{
						if (element.Name == "DiagnosticTest")
						{
						    int value = int.Parse(element.Value);
							switch (value)
							{
								case 0:
									{
										field.Abbreviation = "DMHSC2";
										break;
									}
								case 1:
									{
										field.Abbreviation = "DMHSH4";
										break;
									}
								case 2:
									{
										field.Abbreviation = "DEDEFR";
										break;
									}
								case 3:
									{
										field.Abbreviation = "DMLSCP";
										break;
									}
								case 4:
									{
										field.Abbreviation = "DMLSHP";
										break;
									}
								default:
									{
										field.Abbreviation = "DIAG" + element.Value.ToString(Renritia.Common.Utilities.culture);
										break;
									}
							}
						}
						break;
					}
				case 39:
					{
						if (element.Name == "ComponentTested")
						{
                            int value = int.Parse(element.Value);
							switch (value)
							{
								case 0:
									{
										field.Abbreviation = "CTCL";
										break;
									}
								case 1:
									{
										field.Abbreviation = "CTHL";
										break;
									}
								case 2:
									{
										field.Abbreviation = "CTDL";
										break;
									}
								case 3:
									{
										field.Abbreviation = "CTARL";
										break;
									}
								case 4:
									{
										field.Abbreviation = "CTORL";
										break;
									}
								case 5:
									{
										field.Abbreviation = "CTFL";
										break;
									}
								case 6:
									{
										field.Abbreviation = "CTUL1";
										break;
									}
								case 7:
									{
										field.Abbreviation = "CTUL2";
										break;
									}
								case 8:
									{
										field.Abbreviation = "CTSV1";
										break;
									}
								case 9:
									{
										field.Abbreviation = "CTSV2";
										break;
									}
								case 10:
									{
										field.Abbreviation = "CTSV3";
										break;
									}
								case 11:
									{
										field.Abbreviation = "CTSV4";
										break;
									}
								case 12:
									{
										field.Abbreviation = "CTCLHR";
										break;
									}
								case 13:
									{
										field.Abbreviation = "CTSR";
										break;
									}
								case 14:
									{
										field.Abbreviation = "CTRR";
										break;
									}
								case 15:
									{
										field.Abbreviation = "CTBZ";
										break;
									}
								case 16:
									{
										field.Abbreviation = "CTGPR";
										break;
									}
								case 17:
									{
										field.Abbreviation = "CTHC1";
										break;
									}
								case 18:
									{
										field.Abbreviation = "CTHC2";
										break;
									}
								case 19:
									{
										field.Abbreviation = "CTTEMC1";
										break;
									}
								case 20:
									{
										field.Abbreviation = "CTPSC";
										break;
									}
								case 21:
									{
										field.Abbreviation = "CTCMC1";
										break;
									}
								case 22:
									{
										field.Abbreviation = "CTCDMC1";
										break;
									}
								case 23:
									{
										field.Abbreviation = "CTGC";
										break;
									}
								case 24:
									{
										field.Abbreviation = "CT2HC1";
										break;
									}
								case 25:
									{
										field.Abbreviation = "CT2HC2";
										break;
									}
								case 26:
									{
										field.Abbreviation = "CT3HC1";
										break;
									}
								case 27:
									{
										field.Abbreviation = "CT3HC2";
										break;
									}
								case 28:
									{
										field.Abbreviation = "CT2EC";
										break;
									}
								case 29:
									{
										field.Abbreviation = "CT3EC";
										break;
									}
								case 30:
									{
										field.Abbreviation = "CT2LSV";
										break;
									}
								case 31:
									{
										field.Abbreviation = "CT3LSV";
										break;
									}
								default:
									{
										field.Abbreviation = "CTunk";
										break;
									}
							}
						}
						break;
					}
				case 40:
				case 41:
					{
					    // Option flags with the value "0" are hidden, and the break skips the
					    // padding below.
					    if (element.Name == "Arinc" || element.Name == "SmartSet" || element.Name == "DataTrakAdvanced")
						{
							if (element.Value == "0")
							{
								element.Enable = false;
								break;
							}
						}
						//Adding leading zeros to display version No. Ex might come as 0.0.3 then it will display as 00.00.03
						if (element.Name == "TestRel" || element.Name == "MajorRel" || element.Name == "MinorRel")
						{
							// Pads version parts to two digits, as in "00.00.03".
							element.Value = element.Value.PadLeft(2, '0'); //Adding Padding only for maximum 2 digits
						}

						break;
					}
				case 48:
					{
						if (element.Name == "SpeedCylinders")
						{
						    int value = int.Parse(element.Value);
							switch (value)
							{
								case 0:
									{
										field.Abbreviation = "OFF";
										break;
									}
								case 1:
									{
										field.Abbreviation = "LS2";
										break;
									}
								case 2:
									{
										field.Abbreviation = "LS4";
										break;
									}
								case 3:
									{
										field.Abbreviation = "LS6";
										break;
									}
								case 4:
									{
										field.Abbreviation = "HS2";
										break;
									}
								case 5:
									{
										field.Abbreviation = "HS4";
										break;
									}
								case 6:
									{
										field.Abbreviation = "HS6";
										break;
									}
							}
						}
						break;
					}
				case 56:
					{
						// NormalPumpdownEvap sets DEF or EDF and LowHighSpeed then adds LS or HS
						// in front, giving for example "HSEDF". This depends on the evaporator
						// element being decoded first.
						if (element.Name == "NormalPumpdownEvap")
						{
							if (element.Value == "0")
							{
								field.Abbreviation = "DEF";
							}
							else
							{
								field.Abbreviation = "EDF";
							}
						}
						if (element.Name == "LowHighSpeed")
						{
							if (element.Value == "0")
							{
								field.Abbreviation = "LS" + field.Abbreviation;
							}
							else
							{
								field.Abbreviation = "HS" + field.Abbreviation;
							}
						}
						break;
					}
				case 68:
					{
						if (element.Name == "State")
						{
							if (element.Value == "0")
							{
								field.Abbreviation = "PSHAOFF";
							}
							else if (element.Value == "1")
							{
								field.Abbreviation = "PSHAON";
							}
						}
						break;
					}
				case 69:
					{
						if (element.Name == "State")
						{
							if (element.Value == "0")
							{
								field.Abbreviation = "PSWOFF";
							}
							else if (element.Value == "1")
							{
								field.Abbreviation = "PSWON";
							}
						}
						break;
					}
				default:
					{
						break;
					}
			}
			// Marks the rest of this event 81 record so that ProcessField divides
			// ValueTriggerForReasonCode by 12000.
			if(field.ID == "81" && element.Value == "1")
			{
				if(element.Name == "ReasonForUnitStarting")
				{
					bIsEvent81ElmntInMins = true;
				}			
			}

			if ((field.ID == "54") && (element.Value == "-1.0") && (element.Name == "AFAXDelayToOpen"))
			{
				element.Value = "-1";
			}

			IFieldElementEnumeration[] enumTypes = element.GetEnumerations();
			if (enumTypes != null)
			{
				foreach (FieldElementEnumeration tempEnumeration in enumTypes)
				{
                    // The raw value is matched against each key's text and replaced by the first
                    // match. An unmatched DownloadType shows "..."; other unmatched values keep
                    // their raw text.
                    if (element.Value == tempEnumeration.Key.ToString())
				    {
				        element.Value = tempEnumeration.Value;
				        return;
				    }
				}
                if ((enumTypes.Length != 0) && (element.Name == "DownloadType"))
				{
					element.Value = "...";
                }               
			}
		}

		/// <summary>
		/// Returns the first element with that name from the field's current element list, or null
		/// when there is none.
		/// </summary>
		private FieldElement GetFieldElement(Field field, string fieldElementName)
		{
			foreach (FieldElement element in field.GetFieldElements())
			{
				if (element.Name == fieldElementName)
				{
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Extracts bitLength bits counting from the most significant bit of byte bitOffset/8. With
		/// bitOffset 2 and bitLength 3, the byte is shifted right by 3 and masked with 0x07.
		/// bitLength must be below 8, the size of the mask table.
		/// </summary>
		private void FillBitValue(byte[] dataStream, FieldElement field, int bitOffset, int bitLength)
		{
            byte[] bitArray = { 0X00, 0X01, 0X03, 0X07, 0X0F, 0X1F, 0X3F, 0X7F };
			int offset = bitOffset / 8;

			int rShiftbits = bitOffset % 8 + bitLength;

			int lShiftbits = 8 - (rShiftbits);

            byte value = (byte)(dataStream[offset] >> (lShiftbits));
			value = (byte)(value & (bitArray[bitLength]));

			field.Value = value.ToString();
		}

		/// <summary>
		/// Extracts bits counting from the least significant bit: mask ((1 &lt;&lt; length) - 1)
		/// &lt;&lt; offset, then shift back. For 0b10110100 with offset 2 and length 3, the mask is
		/// 0b00011100 and the result is 0b101, which is 5.
		/// </summary>
		private byte GetBitFromByte(byte Value, byte BitOffset, byte BitLength)
		{
			byte dst = 0x01;
			dst <<= BitLength;
			dst--;
			dst <<= BitOffset;
			Value &= dst;
			Value >>= BitOffset;
			return Value;
		}

		/// <summary>
		/// Pairs defrost starts with completions. A "Completed" value after a recorded start gets
		/// the minutes since the start minute added, with abbreviation DE=Nmin. Any other value
		/// records a new start minute with abbreviation DS. A start at 10:05:40 is stored as 10:05,
		/// so a completion at 10:47:10 reports 42 minutes.
		/// </summary>
		private void assignAppropriateDefrostText(ref Field field)
		{
			DateTime time1 = new DateTime();
			DateTime currDefrostTime = System.DateTime.Parse(field.VirtualDateTime);
			FieldElement fe = ((FieldElement[])field.GetFieldElements())[0];


            // The default DateTime means no start has been recorded yet, so a completion seen
            // first is treated as a start.
            if (fe.Value != null && fe.Value.Contains("Completed") && prevDefrostDateTime != time1)
            {
                time1 = new DateTime(currDefrostTime.Year, currDefrostTime.Month, currDefrostTime.Day, currDefrostTime.Hour, currDefrostTime.Minute, 0);

                TimeSpan dts = time1 - prevDefrostDateTime;
                int min = ((int)dts.TotalSeconds) / 60;

                fe.Value = string.Format("{0} {1} {2} {3}", LanguageReportText.GetOtherLanguageText(fe.Value),
                    LanguageReportText.GetOtherLanguageText("in"), min, LanguageReportText.GetOtherLanguageText("minutes"));
                field.Abbreviation = "DE=" + min.ToString()+"min";
            }
            else
            {
                prevDefrostDateTime = new DateTime(currDefrostTime.Year, currDefrostTime.Month, currDefrostTime.Day, currDefrostTime.Hour, currDefrostTime.Minute, 0);
                field.Abbreviation = "DS";
            }

            //text translation
            field.UpdateFieldElement(fe.Name, fe.Value);
		}

	    /// <summary>
	    /// Applies the door switch setup to the shutdown and speed lines. strDoorSwitch comes from
	    /// events 35/36 and strDoorSwitch2 from an earlier CreateDoorSwitchElement call. All three
	    /// lines are hidden when no door switch is installed. Before any 35/36 record the text is
	    /// empty, so these lines are not hidden by this check.
	    /// </summary>
	    private void CheckDoorSwitch(ref FieldElement element)
		{
			if ((element.Name == "Unit Shutdown Below" || element.Name == "Engine Speed" || element.Name ==  "Run Low Speed Below"))
			{
				if (strDoorSwitch.Contains("Not Installed"))
				{
					element.Enable = false;
					return ;
				}
			}

			if (element.Name == "Unit Shutdown Below")
			{
				// The line is only forced on here; with any other door switch mode it keeps its
				// current Enable. Its value decides whether a later Engine Speed line is shown.
				if (!strDoorSwitch.Contains("Not Installed") && strDoorSwitch2=="Unit Shutdown")
				{
					element.Enable = true;
					if (element.Value !="Off")
					{
						isUnitOperationOn = true;
					}
					else
					{
						isUnitOperationOn = false;
					}
				}
				
			}
			else if (element.Name == "Engine Speed")
			{
				if (!strDoorSwitch.Contains("Not Installed"))
				{
					if (isUnitOperationOn)
					{
						element.Enable=true;
					}
					else
					{
						element.Enable=false;
					}
				}
			}
			else if (element.Name == "Run Low Speed Below" )
			{
				if (!strDoorSwitch.Contains("Not Installed"))
				{
					if (strDoorSwitch2 == "Low Speed")
					{
						element.Enable=true;
					}
					else
					{
						element.Enable=false;
					}

				}
			}
			
		}

		/// <summary>
		/// Creates door switch,remote switch1 and remote switch2 elements from 12 bit fields and add to existing element list.
		/// </summary>
		/// <param name="field"></param>
		/// <param name="ElementsList"></param>
		private void CreateDoorSwitchElement(ref Field field,ref ArrayList ElementsList)
		{
			string doorSwitchBit1 = string.Empty;
			string doorSwitchBit2 = string.Empty;
			string doorSwitchBit3 = string.Empty;
			string remsw1Type1=string.Empty;
			string remsw1Type2=string.Empty;
			string remsw1Type3=string.Empty;

			string remsw2Type1=string.Empty;
			string remsw2Type2=string.Empty;
			string remsw2Type3=string.Empty;


			string downladString = string.Empty;
			string remString = string.Empty;
			string rem2String = string.Empty;

			foreach (FieldElement element in ElementsList)
			{
				if (element.Name == "DoorSwitchShutdownbit1")//0
				{
					doorSwitchBit1 = element.Value;
				}
				else if (element.Name == "DoorSwitchShutdownbit2")//2
				{
					doorSwitchBit2 = element.Value;
				}
				else if (element.Name == "DoorSwitchShutdownbit3")//6
				{
					doorSwitchBit3 = element.Value;
				}
				else if (element.Name == "RemoteSwitch1Shutdown")//0
				{
					remsw1Type1 = element.Value;
				}
				else if (element.Name == "RemSw1ShutCfgbit1")//2
				{
					remsw1Type2 = element.Value;
				}
				else if (element.Name == "RemSw1ShutCfgbit2")// 4
				{
					remsw1Type3 = element.Value;
				}
				else if (element.Name == "RemoteSwitch2Shutdown")//0
				{
					remsw2Type1 = element.Value;
				}
				else if (element.Name == "RemSw2ShutCfgbit1")//2
				{
					remsw2Type2 = element.Value;
				}
				else if (element.Name == "RemSw2ShutCfgbit2")// 4
				{
					remsw2Type3 = element.Value;
				}
			}

			if (!string.IsNullOrEmpty(doorSwitchBit1) && !string.IsNullOrEmpty(doorSwitchBit2) && !string.IsNullOrEmpty(doorSwitchBit3))
			{
				downladString = doorSwitchBit1 + doorSwitchBit2 + doorSwitchBit3;
			}

			if (!string.IsNullOrEmpty(remsw1Type1) && !string.IsNullOrEmpty(remsw1Type2) && !string.IsNullOrEmpty(remsw1Type3))
			{
				remString = remsw1Type1 + remsw1Type2 + remsw1Type3;
			}

			if (!string.IsNullOrEmpty(remsw2Type1) && !string.IsNullOrEmpty(remsw2Type2) && !string.IsNullOrEmpty(remsw2Type3))
			{
				rem2String = remsw2Type1 + remsw2Type2 + remsw2Type3;
			}

			// Add Door Switch
			FieldElement doorSwElement = new FieldElement();
			doorSwElement.Name = "doorSwitchShutDown";
			doorSwElement.Enable = true;
			// Record 35 gets its own order numbers and config numbers for the added lines.
			doorSwElement.OrderNumber = 66;
			
			if (field.ID == "35")
			{
				doorSwElement.CurrentConfigNumber = 153;
				doorSwElement.OrderNumber = 103;
			}
			// Reset before each decode so that only the 100 pattern hides nothing among the event
			// 37 override lines.
			this.bIsDoorSwConfiguredUnitShutdown=false;
			int count;
			if (!int.TryParse(downladString,out count))
			{
				count=1000;
			}
			// Door switch patterns: 100 is Unit Shutdown, 0 Alarm Only, 10 Data Recorder Only and
			// 1 Low Speed.
			switch (count)
			{
                case 100:
                    doorSwElement.Text = "\\tDoor Switch Unit Shutdown";
                    strDoorSwitch2 = "Unit Shutdown";
					this.bIsDoorSwConfiguredUnitShutdown=true;
                    break;
                case 0:
                    doorSwElement.Text = "\\tDoor Switch Alarm Only";
                    strDoorSwitch2 = "Alarm Only";
                    break;
                case 10:
                    doorSwElement.Text = "\\tDoor Switch Data Recorder Only";
                    strDoorSwitch2 = "Data Recorder Only";
                    break;
                case 1:
                    doorSwElement.Text = "\\tDoor Switch Low Speed";
                    strDoorSwitch2 = "Low Speed";
                    break;
				default:
					{
						doorSwElement.Text = "\\tError processing door switch";
						doorSwElement.Enable = false;
                        strDoorSwitch2 = "";
						break;
					}
			}

			if (doorSwElement.Enable == true)
			{
				ElementsList.Add(doorSwElement);
			}

			// fill Remote Switch 
			FieldElement rem1SwElement = new FieldElement();
			rem1SwElement.Name = "RemoteSwitch1Shutdown";
			rem1SwElement.Enable = true;
			this.bIsRems1ConfiguredLowSpeed=false;
			rem1SwElement.OrderNumber = 71;
			
			if (field.ID == "35")
			{
				rem1SwElement.CurrentConfigNumber = 155;
				rem1SwElement.OrderNumber = 105;
			}
			this.bIsRems1ConfiguredUnitShutdown=false;
			if (!int.TryParse(remString, out count))
			{
				count = 1000;
			}
			// For the remote switches, 10 means Low Speed and 1 means Data Recorder Only, the
			// reverse of the door switch patterns.
			switch (count)
			{
			    case 100:
					rem1SwElement.Text = string.Format("\\t{0}:                               {1}" , LanguageReportText.GetOtherLanguageText("Rems1"),LanguageReportText.GetOtherLanguageText("Unit Shutdown"));
					this.bIsRems1ConfiguredUnitShutdown=true;
			        break;
			    case 0:
					rem1SwElement.Text = string.Format("\\t{0}:                               {1}", LanguageReportText.GetOtherLanguageText("Rems1"), LanguageReportText.GetOtherLanguageText("Alarm Only"));
			        break;
			    case 10:
					rem1SwElement.Text = string.Format("\\t{0}:                               {1}", LanguageReportText.GetOtherLanguageText("Rems1"), LanguageReportText.GetOtherLanguageText("Low Speed"));
					this.bIsRems1ConfiguredLowSpeed=true;
			        break;
			    case 1:
					rem1SwElement.Text = string.Format("\\t{0}:                               {1}", LanguageReportText.GetOtherLanguageText("Rems1"), LanguageReportText.GetOtherLanguageText("Data Recorder Only"));
			        break;
			    default:
			        {
			            rem1SwElement.Enable = false;
                        rem1SwElement.Text = "\\tError processing Rems1";
			        }
			        break;
			}
			if (rem1SwElement.Enable == true)
			{
				ElementsList.Add(rem1SwElement);
			}

			//Add Remote Switch2			

			FieldElement rem2SwElement = new FieldElement();
			rem2SwElement.Name = "RemoteSwitch2Shutdown";
			rem2SwElement.Enable = true;
			this.bIsRems2ConfiguredLowSpeed=false;
			rem2SwElement.OrderNumber = 73;
			
			if (field.ID == "35")
			{
				rem2SwElement.OrderNumber = 107;
				rem2SwElement.CurrentConfigNumber = 157;
			}
			this.bIsRems2ConfiguredUnitShutdown=false;
			if (!int.TryParse(rem2String, out count))
			{
				count = 1000;
			}
			// Remote switch 2 uses the same patterns as remote switch 1 and sets its own shutdown
			// and low-speed flags.
			switch (count)
			{
                case 100:
					rem2SwElement.Text ="\\t"+ string.Format("{0}:                              {1}",LanguageReportText.GetOtherLanguageText("Rems2"),LanguageReportText.GetOtherLanguageText("Unit Shutdown"));
                    this.bIsRems2ConfiguredUnitShutdown = true;
                    break;
                case 0:
					rem2SwElement.Text = "\\t" + string.Format("{0}:                               {1}", LanguageReportText.GetOtherLanguageText("Rems2"), LanguageReportText.GetOtherLanguageText("Alarm Only"));
                    break;
                case 10:
					rem2SwElement.Text = "\\t" + string.Format("{0}:                               {1}", LanguageReportText.GetOtherLanguageText("Rems2"), LanguageReportText.GetOtherLanguageText("Low Speed"));
                    this.bIsRems2ConfiguredLowSpeed = true;
                    break;
                case 1:
					rem2SwElement.Text = "\\t" + string.Format("{0}:                               {1}", LanguageReportText.GetOtherLanguageText("Rems2"), LanguageReportText.GetOtherLanguageText("Data Recorder Only"));
                    break;
                default:
                    {
                        rem2SwElement.Text = "\\tError processing Rems1";
                        rem2SwElement.Enable = false;
                    }
                    break;
			}
			if (rem2SwElement.Enable == true)
			{
				ElementsList.Add(rem2SwElement);
			}
		}


		/// <summary>
		/// Decodes every element of a defrost record but keeps only the LowHighSpeed element, whose
		/// text becomes a summary of speed, cylinder count and mode. If that element is missing,
		/// the field keeps its definition elements.
		/// </summary>
		private void DefrostEvent(ref Field field, ref ArrayList ElementsList,int nelementsCount)
		{
			string normalpumpEvap="";
			string cylinder = "";
			string sv_open = "";
			string sv_close = "";
			FieldElement fspeed= null;
			for (int data_index = 0; data_index < nelementsCount; data_index++)
			{
				FieldElement objField = field.GetCloneFieldElement(data_index);
				ProcessFieldElement(ref objField, ref field);
				if (objField.Name == "NormalPumpdownEvap")
				{
					normalpumpEvap = objField.Value;
				}
				else if (objField.Name == "LowHighSpeed")
				{
					fspeed = objField;
				}
				else if (objField.Name == "Unloader1")
				{
					cylinder = objField.Value;
				}
				else if (objField.Name == "Unloader2")
				{
					// Unloader2's value goes in front of Unloader1's, so Unloader1 "1" and
					// Unloader2 "0" give "01", which is 4 cylinders.
					cylinder = objField.Value + cylinder;
				}
				else if (objField.Name.Contains("SV"))
				{
					if (objField.Value == "Open") 
					{
						sv_open += objField.Name.Replace("SV","") + ",";
					}
					else
					{
						sv_close += objField.Name.Replace("SV","") + ",";
					}
				}
			}

			if (fspeed != null)
			{
				string cylinderString = "";
				if (cylinder == "00")
				{
					cylinderString = "6-Cylinders";
				}
				else if (cylinder == "01" || cylinder == "10")
				{
					cylinderString = "4-Cylinders";
				}
				else if (cylinder == "11")
				{
					cylinderString = "2-Cylinders";
				}
				fspeed.Text = LanguageReportText.GetOtherLanguageText(fspeed.Value )+ " " + LanguageReportText.GetOtherLanguageText(cylinderString )  + " " + LanguageReportText.GetOtherLanguageText(normalpumpEvap)  + ",";
				if (normalpumpEvap == "Defrost") 
				{
					// The last comma becomes "&". With SV1 and SV3 open and SV2 closed, the text
					// ends in "  SV1&3 Open  SV2 Closed". Valves are listed only when the mode
					// text is "Defrost".
					if(sv_open != "")
					{
						int p= sv_open.Trim(new char[]{','}).LastIndexOf(',');
						if(p !=-1)
						{
							sv_open= sv_open.Trim(new char[]{','}).Remove(p,1).Insert(p,"&");
						}
                        fspeed.Text = fspeed.Text + "  SV" + sv_open.Trim(new char[] { ',' }) + " Open";

					}
					if(sv_close!="")
					{
						int p= sv_close.Trim(new char[]{','}).LastIndexOf(',');
						if(p !=-1)
						{
							sv_close= sv_close.Trim(new char[]{','}).Remove(p,1).Insert(p,"&");
						}
                        fspeed.Text = fspeed.Text + "  SV" + sv_close.Trim(new char[] { ',' }) + " Closed";
					}

				}
				fspeed.Text = fspeed.Text.Trim(new char[]{','});
				if (fspeed.Enable)
				{
					ElementsList.Add(fspeed);
				}
			}

			if (ElementsList.Count > 0)
			{
				field.SetFieldElements(ElementsList);
			}
		}

		/// <summary>
		/// converts 3 byte Hex number to Integer value 
		/// </summary>
		/// <param name="dataStream"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		private int ThreeByteConvert(byte[] dataStream, int offset)
		{
            // The three bytes are read in stream order as hex digits, and "00" is appended as the
            // low byte. For example, 01 02 03 becomes "01020300". A first byte of 0x80 or more
            // gives a negative result, because HexNumber parsing treats the string as a
            // two's-complement int.
            byte[] tmpHex = new byte[4];
			Buffer.BlockCopy(dataStream, offset, tmpHex, 0, 3);
			string hexVal=string.Empty;
			for (int ctr = 0; ctr < tmpHex.Length - 1; ctr++)
			{
				string valHex =tmpHex[ctr].ToString("x");
				if (valHex.Length == 1)
				{
					valHex = "0" +valHex;
				}
				hexVal+=valHex;
			}
			// Appending "00" is a shift left by 8 bits, and the arithmetic shift right undoes it
			// and keeps the sign, so 01 02 03 gives 66051 and FF FF FE gives -2.
			hexVal+="00";
			return int.Parse(hexVal, NumberStyles.HexNumber) >> 8;
		}
	}
}
