/*
 * Reads and writes controller settings grouped by table and block numbers over a CCN driver,
 * mapping each section element to a bit or byte range in a 256-byte message payload. A get call
 * filters the section's elements, groups them by a "table$block" key in tbMapper, reads each block
 * once, caches the reply in tbCache and decodes every grouped element from it. A set call groups
 * elements the same way, takes the cached payload for each block (or reads it if absent), patches
 * the element bytes into it and writes the block back, so bytes not owned by any element keep the
 * values last read. Both paths hand off to StandardMessageType when the message type is STANDARD,
 * and touch no device data without an active connection.
 */
namespace Renritia.DataLink
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Windows.Forms;
	using COMCOSVRLib;
	using Common;
	using static Common.Enumerations;
	using static Common.Members;
	using Common.Resources;
	using Driver;
	using Communication;
	
	/// <summary>
	/// Instances hold state between calls: tbCache persists and is filled by reads, so a set after
	/// a get reuses the payloads that get fetched, while tbMapper is rebuilt at the start of each
	/// get or set.
	/// </summary>
	public class TableBlockStrategy:Strategy
	{
		/// <summary>
		/// Groups section elements by "table$block" key; a new dictionary replaces it at the start
		/// of each public get or set, so it only describes the current call.
		/// </summary>
		private Dictionary<string, ArrayList> tbMapper = null;
		/// <summary>
		/// Last payload read per "table$block" key; entries are replaced on each new read and never
		/// removed, and SetSectionInformation patches the payload arrays of these entries in place.
		/// </summary>
		private Dictionary<string, LIIMSG> tbCache = null;

		public TableBlockStrategy()
		{			
			tbCache = new Dictionary<string, LIIMSG>();
		}
        /// <summary>
        /// Loads the section via SectionReader and fills element values from the device; returns
        /// null when there is no active connection, otherwise the section SectionReader returned,
        /// which may itself be null.
        /// </summary>
        public override ISection GetSectionInformation(SectionName sectionName, string fileName, bool bForcedRead)
		{
		    AuditHandler.Trace("Enter: GetSection Information");							
			Section  section = null;						
			// Reset before filtering so keys from an earlier call are not read again.
			tbMapper = new Dictionary<string, ArrayList>();
			if (CommAdapter.ActiveConnection != null)
			{
				section = SectionReader.GetSection(sectionName, fileName, bForcedRead);

				if (section != null)
				{	
					CMessage  message = new CMessage();
					// With STANDARD messages the whole read is delegated and returned early, so
					// none of the table/block handling below runs.
					if(MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
					{
						StandardMessageType tbInterface = new StandardMessageType();
						section = (Section)tbInterface.GetSectionInformation(section, message);
						return section;
					}					
					foreach (SectionElement element in section.Element)
					{
						// Pumps the UI message loop between elements so the window stays
						// responsive while a long section is filtered.
						Application.DoEvents();
						if(element.TargettedControllerVersion != null)
						{
							// Elements whose version rule fails are hidden and disabled and are
							// never read.
							if(!CheckVersionMatch(element.TargettedControllerVersion))
							{
								element.Visible = false;
								element.Enable = false;
								continue;
							}
						}
						//If its microprocessor info and C2Evap/ C3Evap do not read						
                        if (section.Name == "MicroprocessorInformation" && ((element.Name == "C2Evap" && Utilities.glintModelTempControl < 2) || (element.Name == "C3Evap" && Utilities.glintModelTempControl != 3)))
                        {
                            // Skipped elements keep their current value; C2Evap is read only when
                            // the model setting is 2 or more, C3Evap only when it is exactly 3.
                            continue;
                        }
						// True when the element's ShowIn flags include the VEWINDOW bit.
						bool shouldRead = (((Int32)element.ShowInAsEnum & (Int32)EShowIn.VEWINDOW) > 0);
						// A forced read also picks up elements that still have no value even
						// without the VEWINDOW bit; a normal read takes only VEWINDOW elements.
						if (bForcedRead)
						{
							if ((string.IsNullOrEmpty(element.Value)||shouldRead)) 
							{
								AddSectionElementToMapper(element);
							}
						}
						else
						{
							if (shouldRead)
							{
								AddSectionElementToMapper(element);
							}
						}
					}
				}
				foreach (string key in tbMapper.Keys)
				{
					Application.DoEvents();
					// Keys have the form built by AddSectionElementToMapper, e.g. "5$4" splits
					// into table 5 and block 4.
					string[] tokens = key.ToString().Split('$');
					int table = int.Parse(tokens[0]);
					int block = int.Parse(tokens[1]);
					AuditHandler.Trace("Reading CCN Message: Table:" + table.ToString() + "  Block" + block.ToString());
					LIIMSG message = new LIIMSG();
					// A block whose reply has null m_msgData is skipped entirely and its elements
					// keep their old values.
					message = ReadCCNMessage(table,block);
					
					if (message.m_msgData != null)
					{
						// Payload bytes 1 and 2 echo the table and block requested; on a mismatch
						// the block is read one more time and the second reply is used whatever it
						// contains.
						if (message.m_dataLen >= 2)
						{
							//Discard if wrong message is received
							if (table != message.m_msgData[1] || block != message.m_msgData[2])
							{
								message = ReadCCNMessage(table, block);
							}
						}
					}
					if (message.m_msgData != null)
					{
						// Cached so a later SetSectionInformation can patch this payload instead
						// of reading the block again.
						AddToTBCache(table, block, message);					
						ArrayList elements = new ArrayList();				
						if (tbMapper.ContainsKey(key.ToString()))
							elements = tbMapper[key.ToString()];
						
						foreach (SectionElement element in elements)
						{	
							// Null comes back for unknown types or without a connection, and the
							// element's value is then left as it was.
							object data = GetSectionElementData(message,element);

							if (data != null)
							{
								//Correct the double casting issues
								if ((element.Type == DataTypes.Temp.ToString()) ||
								   (element.Type == DataTypes.Pressure.ToString()) ||
								   (element.Type == DataTypes.UInt32.ToString()) ||
								   (element.Type == DataTypes.Double.ToString()) ||
								   (element.Type == DataTypes.Single.ToString()) ||
								   (element.Type == DataTypes.TempDif.ToString())
								   )
								{
									//This elemenet's we have set max as 75 and min as -22
									//so if incoming value is bigger then its max value then setting max value to it
									
									if (element.Name == "FrozenShutdownOffset")
									{
										// Clamps only from above: with MaxValue "75" and an
										// incoming 80.4, data becomes the string from
										// val.ToString(), and since a string argument ignores the
										// 0.00 format below, that text is stored as is.
										double val = double.Parse(element.MaxValue, Utilities.culture);
										double incomingValue = double.Parse(data.ToString(), Utilities.culture);
										if (incomingValue > val)
											data = val.ToString();
									}
									
									// Numeric values are rounded to two decimals in
									// Utilities.culture, e.g. 5.5555 becomes 5.56 with that
									// culture's decimal separator.
									element.Value = string.Format(Utilities.culture, "{0:0.00}", data);
								}
								else
									element.Value = data.ToString();
							}
							// Seeing the element named Decimal sets a global flag whether or not
							// its value was decoded.
							if (element.Name == "Decimal")
							{
								Utilities.glblnIsDecimalDisplayed = true;
							}
						}
					}
				}
			}
			AuditHandler.Trace("Exit:GetSectionInformation");
		    return section;
		}
        /// <summary>
        /// Same read as the SectionName overload but on a section the caller already holds; here a
        /// forced read takes only elements that are both empty and VEWINDOW, there is no re-read on
        /// a table/block mismatch, no UI pumping and no Decimal flag, and the first block that
        /// fails to read makes the whole call return null even though earlier blocks were already
        /// applied to the section.
        /// </summary>
        public override ISection GetSectionInformation(Section section, string fileName, bool bForcedRead)
        {
            AuditHandler.Trace("Enter: GetSection Information");
            tbMapper = new Dictionary<string, ArrayList>();
            if (CommAdapter.ActiveConnection != null)
            {
                if (section!= null)
                {
                    CMessage message = new CMessage();
					if(MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
					{
						StandardMessageType tbInterface = new StandardMessageType();
						section = (Section)tbInterface.GetSectionInformation(section, message);
						return section;
					}					
                    foreach (SectionElement element in section.Element)
                    {
                        // Version-failing elements are hidden and disabled, as in the other
                        // overload.
                        if (element.TargettedControllerVersion != null && !CheckVersionMatch(element.TargettedControllerVersion))
                        {
                            element.Visible = false;
                            element.Enable = false;
                            continue;
                        }
						//If its microprocessor info and C2Evap/ C3Evap do not read
                        if (section.Name == "MicroprocessorInformation" && ((element.Name == "C2Evap" && Utilities.glintModelTempControl < 2) || (element.Name == "C3Evap" && Utilities.glintModelTempControl != 3)))
                        {
                            continue;
                        }
                        bool shouldRead = (((Int32)element.ShowInAsEnum & (Int32)EShowIn.VEWINDOW) > 0);
                        if (bForcedRead)
                        {
                            // A non-short-circuit AND of two booleans, so both conditions must
                            // hold.
                            if ((string.IsNullOrEmpty(element.Value) & shouldRead))
                            {
                                AddSectionElementToMapper(element);
                            }
                        }
                        else
                        {
                            if (shouldRead)
                            {
                                AddSectionElementToMapper(element);
                            }
                        }
                    }
                }
				foreach (string key in tbMapper.Keys)
				{
                    string[] tokens = key.ToString().Split('$');
					int table = int.Parse(tokens[0]);
					int block = int.Parse(tokens[1]);
					
					AuditHandler.Trace("Reading CCN Message: Table:" + table.ToString() + "  Block" + block.ToString());
					LIIMSG message = new LIIMSG();
					message = ReadCCNMessage(table, block);
					// Returning here abandons the remaining blocks; elements of blocks processed
					// earlier keep their new values.
					if (message.m_msgData == null)
						return null;
					AddToTBCache(table, block, message);												
					
					// Indexed directly because every key enumerated came from tbMapper itself.
					ArrayList elements = tbMapper[key.ToString()];
					foreach (SectionElement element in elements)
					{
					    object data = GetSectionElementData(message, element);
                    
					    if (data != null)
					    {
						    //Correct the double casting issues
						    if ((element.Type == DataTypes.Temp.ToString()) ||
							    (element.Type == DataTypes.Pressure.ToString()) ||
							    (element.Type == DataTypes.UInt32.ToString()) ||
							    (element.Type == DataTypes.Double.ToString()) ||
							    (element.Type == DataTypes.Single.ToString()) ||
							    (element.Type == DataTypes.TempDif.ToString())
							    )
						    {
								//This elemenet's we have set max as 75 and min as -22
								//so if incoming value is bigger then its max value then setting max value to it
								if (element.Name == "FrozenShutdownOffset")
								{
									double val = double.Parse(element.MaxValue, Utilities.culture);
									double incomingValue = double.Parse(data.ToString(), Utilities.culture);
									if (incomingValue > val)
										data = val.ToString();
								}
								// Same two-decimal formatting and FrozenShutdownOffset clamp as
								// the other overload.
								element.Value = string.Format(Utilities.culture, "{0:0.00}", data);
						    }
						    else
							    element.Value = data.ToString();
					    }
					}
				}
			}
			AuditHandler.Trace("Exit:GetSectionInformation");
			return section;
		}

		/// <summary>
		/// Writes element values to the device block by block, starting each block from the tbCache
		/// payload when a get filled it and from a fresh read otherwise; a write that fails after
		/// its retries surfaces as CommunicationErrorException from WriteCCNMessage.
		/// </summary>
		public override void SetSectionInformation(ISection  section)
		{
            AuditHandler.Trace("Enter: SetSectionInformation");			
			if (section == null)
				return;			
			Section sectionInfo = section as Section;
			tbMapper = new Dictionary<string, ArrayList>();			
            if (CommAdapter.ActiveConnection != null)
            {
                CMessage cMessage = new CMessage();
				// STANDARD messages are delegated entirely and none of the steps below run.
				if(MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
				{
					StandardMessageType tbInterface = new StandardMessageType();
					section = (Section)tbInterface.SetSectionInformation(section, cMessage);
					return;
				}					
                foreach (SectionElement element in sectionInfo.Element)
                {
					// Unlike the get paths, a failed version check only skips the element and
					// leaves Visible and Enable untouched.
					if (element.TargettedControllerVersion != null)
					{
						if(!CheckVersionMatch(element.TargettedControllerVersion))
						{
							continue;
						}
					}
					//If its C2Evap/ C3Evap do not set
                    if ((element.Name == "C2Evap" && Utilities.glintModelTempControl < 2) || (element.Name == "C3Evap" && Utilities.glintModelTempControl != 3))
                    {
                        // These evaporator elements are skipped in any section, not only
                        // MicroprocessorInformation.
                        continue;
                    }
                   
					// In the Meters section every element whose name contains both HourMeter and
					// Override is forced to "1" before writing, replacing the value it held.
					if (section.Name == "Meters")
					{
						if(element.Name.Contains("HourMeter")
						   &&
						   element.Name.Contains("Override"))
						{
							element.Value = "1";
						}
					}
					// A null Value means nothing is written for the element; an empty string still
					// goes through.
					if (element.Value != null)
					{
						//we need to remove CTPL_RRT and CTPL_RRT configurations for standard comm interface.
						if(!((element.Table == 4 && element.Block == 4) || (element.Table == 4 && element.Block == 6)))//standard ctplrtp and ctplrrt  
						{	
							// Elements in table 4 blocks 4 and 6 are never grouped, so those
							// blocks are never written from here.
							AddSectionElementToMapper(element);
						}
					} 
				}               
                // Blocks are written in the order tbMapper enumerates its keys; table 5 blocks 3,
                // 4 and 14 are excluded here, 5$4 is written after this loop and blocks 3 and 14
                // are not written by this method at all.
                foreach (string table_block in tbMapper.Keys)
                {
                    string[] tokens = table_block.ToString().Split('$');
					int table = int.Parse(tokens[0]);
					int block = int.Parse(tokens[1]);
					if ( (!(table == 5 && (block == 4 || block == 3 || block == 14))))// decimaldisplay / personalization)
					{
						//Check if need to do a read
						LIIMSG message = GetFromTBCache(table, block);
										
						foreach (SectionElement element in tbMapper[table_block.ToString()])
						{
							// Elements are patched only when a payload exists; with null m_msgData
							// nothing is written for the block.
							if (message.m_msgData != null)
								SetSectionElementData(message, element);
							// Setting OperatingMode to "0" writes the block at once, holding only
							// the elements patched so far, and the block is written again after
							// the loop with all of them.
							if (element.Name == "OperatingMode" && element.Value == "0" && message.m_msgData != null)
							{
								//arrive to operate
								WriteCCNMessage(table, block, message);
							}
						}
						AuditHandler.Trace("Writing CCN Message");
						// One write per block carries every grouped element of that block.
						if (message.m_msgData != null)
							WriteCCNMessage(table, block, message);
					}
                  }
					
				// Table 5 block 4 is written last, after all other blocks, with the same
				// take-patch-write steps.
				if (tbMapper.ContainsKey("5$4"))
				{
				    string tableBlock = "5$4";					
					string[] tokens = tableBlock.ToString().Split('$');
					int table = int.Parse(tokens[0]);
					int block = int.Parse(tokens[1]);
					LIIMSG message = GetFromTBCache(table,block);
					foreach (SectionElement element in tbMapper[tableBlock.ToString()])
					{
						if (message.m_msgData != null)
							SetSectionElementData(message, element);
					}
					AuditHandler.Trace("Writing CCN Message");
					if (message.m_msgData != null)
						WriteCCNMessage(table, block, message);
				}
			}
            AuditHandler.Trace("Exit: SetSectionInformation");
        }

        /// <summary>
        /// This strategy has no ZenithCommand handling; callers always get null.
        /// </summary>
        public override ISection GetSectionInformation(SectionName section, string fileName, bool bForcedRead, ZenithCommand zenCommand)
        {
            return null;
        }

        /// <summary>
        /// Does nothing, so ZenithCommand writes through this strategy send no data.
        /// </summary>
        public override void SetSectionInformation(ISection section, ZenithCommand zenCommand)
        {
            
        }

        #region Helper

        /// <summary>
        /// Any earlier entry for the same key is dropped so the cache holds the latest read.
        /// </summary>
        private void AddToTBCache(int table, int block, LIIMSG message)
		{
			string key = GetTBCacheKey(table,block);
			if (tbCache.ContainsKey(key))
				tbCache.Remove(key);						
			tbCache.Add(key,message);
		}

		/// <summary>
		/// A cache miss triggers a device read whose result is not added to the cache.
		/// </summary>
		private LIIMSG GetFromTBCache(int table, int block)
		{
			string key = GetTBCacheKey(table,block);
			LIIMSG message;
			if (tbCache.ContainsKey(key))						
				message = tbCache[key];						
			else
				message = ReadCCNMessage(table,block);
			return message;
		}

		/// <summary>
		/// Builds the same "table$block" form AddSectionElementToMapper uses, e.g. 13 and 5 give
		/// "13$5".
		/// </summary>
		private string GetTBCacheKey(int table, int block)
		{
			return table.ToString()+"$"+block.ToString();
		}
		/// <summary>
		/// Decodes one element from a reply payload according to its Type string; ByteOffset counts
		/// from payload index 3, after the zero byte and the table and block bytes, so offset 0 is
		/// m_msgData[3]. Returns null without a connection or for a type no branch handles.
		/// </summary>
		private object GetSectionElementData(LIIMSG message, SectionElement sectionElement)
		{
			if (CommAdapter.ActiveConnection != null)
			{
				// Type.GetType resolves names such as System.String, System.Int32 or System.Byte;
				// names it cannot resolve give null and fall to the DataTypes branch, while Int
				// and UInt are matched by string before that.
				Type type = Type.GetType(sectionElement.Type);			
				if (type == typeof(System.String))
				{
					string tempBytes = string.Empty;
					// Reads BitLength/8 bytes as characters and stops early at a zero byte, e.g.
					// BitLength 64 at ByteOffset 2 reads at most m_msgData[5] through
					// m_msgData[12].
					for (int i = sectionElement.ByteOffset; i < (sectionElement.BitLength/8)+sectionElement.ByteOffset ; i++)
					{
						// Convert.ToByte throws OverflowException if the offset plus 3 passes 255,
						// the last index of the 256-byte buffer.
						Char data = Convert.ToChar(message.m_msgData[(byte)Convert.ToByte(i +3)]);
						if (data == 0)
							break;
						else
							tempBytes += data.ToString();
					}
					// A blank or whitespace-only string is replaced by the element's DefaultValue.
					if (tempBytes.Trim() == string.Empty)
						tempBytes = sectionElement.DefaultValue;
					return tempBytes;
				}
				else if ((type == typeof(Int32) || 
                    sectionElement.Type == DataTypes.Int.ToString() ||
					sectionElement.Type == DataTypes.UInt.ToString())
					)
				{
					//20.7.2008::Added to handle SHort Enums
					string tempBytes = string.Empty;
					// Only bit lengths 1 and 2 are decoded below a byte; a 2-bit field at an
					// unlisted offset returns the whole byte, and any other length below 8 returns
					// the empty string.
					if (sectionElement.BitLength < 8)
					{
						byte val = (byte)(message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset + 3)]);
						//This is for a two bit element
						if (sectionElement.BitLength == 2)
						{
							// Masks the two bits and shifts them down, e.g. byte 0xB6 at BitOffset
							// 4 gives 0xB6 & 0x30 = 0x30, shifted right 4 = 3.
							switch (sectionElement.BitOffset)
							{
								case 0:
									val &= (0x03);
									break;
								case 2:
									val &= (0x0C);
									val >>= 2;
									break;
								case 4:
									val &= (0x30);
									val >>= 4;
									break;
								case 6:
									val &= (0xC0);
									val >>= 6;
									break;
							}
							tempBytes = val.ToString();
						}
						else if (sectionElement.BitLength == 1)//This is for a one bit element
						{
							// Single bit by offset, e.g. byte 0x05 at BitOffset 2 gives 0x04,
							// shifted right 2 = 1.
							switch (sectionElement.BitOffset)
							{
								case 0:
									val &= (0x01);
									break;
								case 1:
									val &= (0x02);
									val >>= 1;
									break;
								case 2:
									val &= (0x04);
									val >>= 2;
									break;
								case 3:
									val &= (0x08);
									val >>= 3;
									break;
								case 4:
									val &= (0x10);
									val >>= 4;
									break;
								case 5:
									val &= (0x20);
									val >>= 5;
									break;
								case 6:
									val &= (0x40);
									val >>= 6;
									break;
								case 7:
									val &= (0x80);
									val >>= 7;
									break;
							}
							tempBytes = val.ToString();
						}
						return tempBytes;
					}

					// Payload bytes are concatenated as two-digit hex in payload order, padded to
					// eight digits, parsed and byte-reversed, e.g. BitLength 16 with bytes 0x34
					// 0x12 gives "34120000", parsed 0x34120000, reversed to 0x1234 = 4660, so the
					// field is read as little-endian.
					for (int i = sectionElement.ByteOffset; i < (sectionElement.BitLength/8)+sectionElement.ByteOffset ; i++)
					{
						string compareByteValue = message.m_msgData[(byte)Convert.ToByte(i +3)].ToString("x");
						if(compareByteValue.Length == 1)
							compareByteValue = "0" + compareByteValue;
						tempBytes += compareByteValue;
					}
					tempBytes = tempBytes.PadRight(8,'0');
					int intValue = int.Parse(tempBytes,System.Globalization.NumberStyles.HexNumber);
					return ConvertEndian(intValue);
				}
				else if (type == typeof(byte))
					return message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset + 3)];					
				else if (type == null && Enum.IsDefined(typeof(DataTypes), sectionElement.Type))
				{
					DataTypes controlType = (DataTypes)Enum.Parse(typeof(DataTypes), sectionElement.Type);
					switch (controlType)
					{
						case DataTypes.Single:
						case DataTypes.TempDif:
						case DataTypes.TimeFrame:
							// Up to four bytes are copied into a zeroed array and read as a float
							// by BitConverter in the machine's byte order; a field shorter than 32
							// bits leaves the upper bytes zero.
							byte[] single_f = new byte[4];
							for (int i = 0; i < sectionElement.BitLength/8; i++)
								single_f[i] = message.m_msgData[(byte)Convert.ToByte(i + sectionElement.ByteOffset + 3)];
							//little endianness
							return BitConverter.ToSingle(single_f, 0);
						// Temp is decoded exactly like Single.
						case DataTypes.Temp:
							byte[] temp = new byte[4];
							for (int i = 0; i < sectionElement.BitLength/8; i++)
								temp[i] = message.m_msgData[(byte)Convert.ToByte(i + sectionElement.ByteOffset + 3)];
							//little endianness
							return BitConverter.ToSingle(temp, 0);
						case DataTypes.Pressure:
							byte[] temparray = new byte[1];
							temparray[0] = message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset + 3)];
							// Pressure is one byte scaled by 1/18, e.g. byte 90 decodes to 5.0.
							return (float)(temparray[0]/18.0);
						case DataTypes.UInt32:
							// UInt32 is decoded as a four-byte float, not as an integer.
							byte[] uint32f = new byte[4];
							for (int i = 0; i < sectionElement.BitLength/8; i++)
								uint32f[i] = message.m_msgData[(byte)Convert.ToByte(i + sectionElement.ByteOffset + 3)];
							//little endianness
							return BitConverter.ToSingle(uint32f, 0);
						case DataTypes.Enum:
							// Enum is the single payload byte as an int.
							return Convert.ToInt32(message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset + 3)].ToString());							
						case DataTypes.ArrayType:
							// The array has BitLength/8 entries but only the first BitLength/8 - 3
							// are filled from the payload; the last three stay zero, e.g.
							// BitLength 80 fills 7 of 10.
							byte[] array = new byte[(sectionElement.BitLength/8)];
							for (int i = 0; i < (sectionElement.BitLength/8)-3; i++)
								array[i] = message.m_msgData[(byte)Convert.ToByte(i  + sectionElement.ByteOffset + 3)];
							return Utilities.ConvertByteArrayToCommaSeparatedString(array);
						default:
							return null;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Reverses the byte order of a value
		/// </summary>
		/// <param name="input">value in one byte order</param>
		/// <returns>value in the other byte order</returns>
		private int ConvertEndian(int input)
		{
			// e.g. 0x34120000 becomes 0x00001234, whatever the platform byte order.
			byte[] arr = BitConverter.GetBytes(input);
			Array.Reverse(arr);
			return BitConverter.ToInt32(arr, 0);
		}

		/// <summary>
		/// Encodes one element's Value into a payload in place, using the same index-3 offset as
		/// GetSectionElementData; bytes outside the element's range are left as they were, which is
		/// why the set path starts from a read or cached payload.
		/// </summary>
		private void SetSectionElementData(LIIMSG message, SectionElement sectionElement)
		{

			if (CommAdapter.ActiveConnection != null)
			{
				Type type = Type.GetType(sectionElement.Type);
				if (type == typeof(System.String))
				{
					// Pads with spaces to BitLength/8 characters, a longer value is written at its
					// full length, and each character must fit in a byte or Convert.ToByte throws.
					string data = sectionElement.Value.ToString();
					data = data.PadRight(sectionElement.BitLength/8);
					for (int i = sectionElement.ByteOffset ; i < ( data.Length)+sectionElement.ByteOffset ; i++)
					{
						if (message.m_msgData  != null)
							message.m_msgData[(byte)Convert.ToByte(i +3)] = Convert.ToByte(data[i-sectionElement.ByteOffset]);
					}
				}
				else if ((type == typeof(System.Int32) ||
					sectionElement.Type == DataTypes.Int.ToString() ||
					sectionElement.Type == DataTypes.UInt.ToString())
					)	
				{ 
					// Sub-byte fields: the stored byte is read, the field's bits cleared with the
					// inverse mask, and the new value shifted into place and ORed in.
					if (sectionElement.BitLength < 8)
					{
						if (message.m_msgData == null)
							return;
						byte elementValue = message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset + 3)];
						// Value must parse as a byte, 0 to 255, or byte.Parse throws.
						byte currentValue = byte.Parse(sectionElement.Value);
						//This is for a two bit element
						if (sectionElement.BitLength == 2)
						{
							// e.g. value 1 at BitOffset 2 on stored byte 0xFF: 1 << 2 = 0x04, 0xFF
							// & 0xF3 = 0xF3, OR gives 0xF7.
							switch (sectionElement.BitOffset)
							{
								case 0:
									currentValue &=(0x03);
									elementValue &=(0xFC);
									break;
								case 2:
									currentValue <<=2;
									currentValue &=(0x0C);
									elementValue &=(0xF3);
									break;
								case 4:
									currentValue <<= 4;
									currentValue &=(0x30);
									elementValue &=(0xCF);
									break;
								case 6:
									currentValue <<=6;
									currentValue &=(0xC0);
									elementValue &=(0x3F);
									break;
							}
							elementValue |= currentValue;
						}
						else if (sectionElement.BitLength == 1)//This is for a one bit element
						{
							// Only the low bit of the value survives, e.g. value 3 at offset 5
							// shifts to 0x60 and masks to 0x20.
							switch (sectionElement.BitOffset)
							{
								case 0:
									currentValue &=(0x01);
									elementValue &=(0xFE);
									break;
								case 1:
									currentValue <<=1;
									currentValue &=(0x02);
									elementValue &=(0xFD);
									break;
								case 2:
									currentValue <<= 2;
									currentValue &=(0x04);
									elementValue &=(0xFB);
									break;
								case 3:
									currentValue <<=3;
									currentValue &=(0x08);
									elementValue &=(0xF7);
									break;
								case 4:
									currentValue <<=4;
									currentValue &=(0x10);
									elementValue &=(0xEF);
									break;
								case 5:
									currentValue <<=5;
									currentValue &=(0x20);
									elementValue &=(0xDF);
									break;
								case 6:
									currentValue <<=6;
									currentValue &=(0x40);
									elementValue &=(0xBF);
									break;
								case 7:
									currentValue <<= 7;
									currentValue &=(0x80);
									elementValue &=(0x7F);
									break;
							}
							elementValue |= currentValue;
						}
						message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset +3)] = elementValue;
					}
					else
					{
						//Check for infinity and if set it adjust
						string strElementValue = sectionElement.Value;
						// An empty Value falls back to DefaultValue, then to "0" if that is empty
						// too.
						if (string.IsNullOrEmpty(strElementValue))
						{
							strElementValue = (string.IsNullOrEmpty(sectionElement.DefaultValue))?"0":sectionElement.DefaultValue;
						}

                        // For these two names a Value containing a colon is converted with
                        // Utilities.ConvertTimeToSeconds before encoding.
                        if (sectionElement.Name.Equals("CityPiekStart") || sectionElement.Name.Equals("CityPiekEnd"))
                        {
                            if (sectionElement.Value.Contains(":"))
                            {
                                strElementValue = Utilities.ConvertTimeToSeconds(sectionElement.Value).ToString();
                            }
                        }
						
						// The low BitLength/8 bytes of the int are copied, e.g. on a little-endian
						// machine 4660 with BitLength 16 writes 0x34 then 0x12, matching the read
						// above.
						byte[] byteArray = BitConverter.GetBytes(int.Parse(strElementValue));
						// Table 5 block 9 additionally sets the payload byte just before the
						// element to 0x01 after writing the value.
						if (sectionElement.Table == 5 && sectionElement.Block == 9)
						{
							for (int i = 0; i < (sectionElement.BitLength/8) ; i++)
							{
								if (message.m_msgData != null)
									message.m_msgData[(byte)Convert.ToByte(i +sectionElement.ByteOffset + 3)] = byteArray[i];
							}							
							if (message.m_msgData == null)
								return;
							message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset -1 + 3)] = 0x01;//UDTS	
						}
						else
						{
							for (int i = 0; i < (sectionElement.BitLength/8) ; i++)
							{
								if (message.m_msgData != null)
									message.m_msgData[(byte)Convert.ToByte(i +sectionElement.ByteOffset + 3)] = byteArray[i];
							}
						}						
					}
				}
				else if (type == typeof(byte))
				{
					// An empty Value leaves the stored byte unchanged.
					if (!string.IsNullOrEmpty(sectionElement.Value))
					{
						byte  value = Byte.Parse(sectionElement.Value);
						message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset +3)] = value;
					}
				}
					//We do not need to set unknown types
				else if (type == null && Enum.IsDefined(typeof(DataTypes), sectionElement.Type))
				{
					// Int, UInt and Enum values are not written by this branch.
					DataTypes controlType = (DataTypes)Enum.Parse(typeof(DataTypes), sectionElement.Type);
					switch (controlType)
					{
						case DataTypes.Int:
						case DataTypes.UInt:
						case DataTypes.Enum:
							//do nothing
							return;
						case DataTypes.Single:
						case DataTypes.TempDif:
						case DataTypes.TimeFrame:
							// A NotApplicable value for CompressorRestartOffset is stored back
							// into the element as "0" before encoding.
							if(sectionElement.Name == "CompressorRestartOffset" && sectionElement.Value == ControlResource.NotApplicable)
							{					
								//In case controller retrieves Not applicable value then we set 0                            
								sectionElement.Value = "0";
							}
							// Parsed with Utilities.culture, the culture the read path formats
							// with, so a displayed value such as 5.56 parses back unchanged.
							float single = float.Parse(sectionElement.Value,Utilities.culture);
							byte[] float_value = BitConverter.GetBytes(single);
							for (int i = 0; i < (sectionElement.BitLength/8) ; i++)
							{
								if (message.m_msgData != null)
									message.m_msgData[(byte)Convert.ToByte(i +sectionElement.ByteOffset + 3)] = float_value[i];
							}                            
                            break;
						case DataTypes.Temp:
							//Send all four bytes
							byte[] temp_value = BitConverter.GetBytes(float.Parse(sectionElement.Value,Utilities.culture));
							for (int i = 0; i < (sectionElement.BitLength/8) ; i++)
							{
								if (message.m_msgData != null)
									message.m_msgData[(byte)Convert.ToByte(i +sectionElement.ByteOffset + 3)] = temp_value[i];
							}
							break;
						case DataTypes.Pressure:
							if (sectionElement.Name == "PerishRestartTemp"
							    || sectionElement.Name == "PerishOverrideTemp"
							    || sectionElement.Name == "FrozenRestartTemp"
							    || sectionElement.Name == "FrozenOverrideTemp")
							{
								// For these four names an 8-bit element with an ActualValue writes
								// ActualValue instead of Value, raised to MinValue when below it,
								// and the element's Value is overwritten with the result.
								if (sectionElement.BitLength == 8 && (!string.IsNullOrEmpty(sectionElement.ActualValue)))
								{
								    sectionElement.Value = sectionElement.ActualValue;
                                    
                                    if (sectionElement.Name == "PerishRestartTemp" || sectionElement.Name == "FrozenRestartTemp")
                                    {
                                        if (sectionElement.Value == ControlResource.NotApplicable)
                                        {
                                            //In case controller retrieves Not applicable value then we set 0                                           
                                            sectionElement.Value = "0";                                                                                        
                                        }
                                    }

									float val = float.Parse(sectionElement.MinValue, Utilities.culture);
									if (float.Parse(sectionElement.Value, Utilities.culture) < val)
									{
										sectionElement.Value = sectionElement.MinValue;
									}
								}
							}
							// The inverse of the read: value times 18, rounded into one byte, e.g.
							// 5.0 becomes 90.
							float pressure_float  = float.Parse(sectionElement.Value,Utilities.culture);
							pressure_float = pressure_float * 18;

							if (sectionElement.Name  == "FrozenShutdownOffset")
							{
								pressure_float = (float)Math.Round(pressure_float);
							}
							// Only the low byte of the short is stored.
							byte[] pressure_value = BitConverter.GetBytes((short)((byte)Math.Round(pressure_float)));
							if (message.m_msgData == null)
								return;
							message.m_msgData[(byte)Convert.ToByte(sectionElement.ByteOffset + 3)] = pressure_value[0];
							break;								
						case DataTypes.UInt32:
							//Send all four bytes
							float single32 = float.Parse(sectionElement.Value, Utilities.culture);
							byte[] single_value = BitConverter.GetBytes(single32);
							for (int i = 0; i < (sectionElement.BitLength/8) ; i++)
							{
								if (message.m_msgData != null)
									message.m_msgData[(byte)Convert.ToByte(i +sectionElement.ByteOffset + 3)] = single_value[i];
							}
							break;
						case DataTypes.ArrayType:
							byte[] array_value = new byte[sectionElement.BitLength/8];
							// The comma-separated value is converted by Utilities, then copied
							// entry by entry into BitLength/8 payload positions.
							array_value = Utilities.ConvertCommaDelimitedStringToByteArray(sectionElement.Value);
							for (int i = 0; i < (sectionElement.BitLength/8) ; i++)
							{
								if (message.m_msgData != null)
									message.m_msgData[(byte)Convert.ToByte(i + sectionElement.ByteOffset + 3)] = array_value[i];
							}
							break;
					}
				}
			}
		}
		/// <summary>
		/// Requests one block with command 11 and returns the reply, retrying on an error status or
		/// on a reply whose bytes 1 and 2 do not echo the table and block; when every try fails it
		/// returns a freshly constructed LIIMSG instead of the reply buffer.
		/// </summary>
		private LIIMSG ReadCCNMessage(int table, int block)
		{
			int count;
			if (CommAdapter.ActiveConnection != null)
			{
				CWCCNAccess cAccess = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
				LIIMSG sendMessage = new LIIMSG();
				sendMessage.m_msgData = new byte[256];
				LIIMSG recMessage = new LIIMSG();
				recMessage.m_msgData = new byte[256];				
				// For these seven table/block pairs no request is sent and a zero-filled payload
				// is returned, so reads decode zeros and writes start from zeros; WriteCCNMessage
				// sets a fixed data length for exactly these pairs.
				if (table == 13 && block == 11)
					return recMessage;
				if (table == 13 && block == 5)				
					return recMessage;				
				if (table == 13 && block  == 8)				
					return recMessage;				
				if (table == 13 && block  == 4)				
					return recMessage;				
				if (table == 9 && block  == 1)											
					return recMessage;									
				if (table == 13 && block  == 6)				
					return recMessage;				
				if (table == 6 && block  == 3)				
					return recMessage;												
					
				// Request header: destination 'P', bus, source, extension and POC fields zero, and
				// three data bytes holding zero, the table and the block.
				sendMessage.m_destAddr = Convert.ToByte('P');
				sendMessage.m_destBus = 0;
				sendMessage.m_ext = 0;
				sendMessage.m_dataLen = 3;
				sendMessage.m_POCId =0;
				sendMessage.m_srcAddr =0 ;
				sendMessage.m_srcBus = 0;
				sendMessage.m_cmd = Convert.ToByte(11);
				sendMessage.m_msgData[0] = Convert.ToByte(0);
				sendMessage.m_msgData[1] = Convert.ToByte(table);
				sendMessage.m_msgData[2] = Convert.ToByte(block);
				
				AuditHandler.Trace("Sending CCN Message");

				int status = 0;
				count = 0;
				// Up to 15 tries. A reply that does not match both the table and the block counts
				// as a failure. After the sixth try, each retry waits 60 ms.
				for (count = 0; count < 15 && (status != CCNACCESS_SUCCESS_RESPPENDING && status != CCNACCESS_SUCCESS) ; count++)
				{
					status = cAccess.SendCCNMessage(1, ref sendMessage, ref recMessage);
					
					// Checked even when status reports success, so a mismatched reply forces
					// another try; recMessage is reused across tries.
					if (recMessage.m_msgData[1] != table || recMessage.m_msgData[2] != block)
						status = CCNACCESS_ERROR_RETRIESEXH;
					
					Application.DoEvents();
					if (count > 5)
						System.Threading.Thread.Sleep(60);
				}

				AuditHandler.Trace("Send CCN Message Status:" + status.ToString());
				
				// Any other final status leaves the caller with the empty LIIMSG, not the last
				// reply.
				if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)							
					return recMessage;
			}
			return new LIIMSG();
		}
		
		
		
		/// <summary>
		/// Sends a block payload back with command 12, retrying up to 15 times; returns true on
		/// success, false without a connection, and throws CommunicationErrorException when every
		/// try fails.
		/// </summary>
		public bool WriteCCNMessage(int table, int block, LIIMSG message)
		{

			if (CommAdapter.ActiveConnection != null)
			{
				
				
				// Overwrites the header and payload bytes 0 to 2 of the passed message, so a
				// cached payload now carries the write header too.
				message.m_destAddr = Convert.ToByte('P');
				message.m_destBus = 0;
				message.m_ext = 0;				
				message.m_POCId =0;
				message.m_srcAddr =0 ;
				message.m_srcBus = 0;
				message.m_cmd = Convert.ToByte(12);
				message.m_msgData[0] = Convert.ToByte(0);
				message.m_msgData[1] = Convert.ToByte(table);
				message.m_msgData[2] = Convert.ToByte(block);

				// For the seven pairs ReadCCNMessage never fetches, the length is fixed here;
				// every other block keeps the m_dataLen the message already has.
				if (table == 13 && block == 11)
					message.m_dataLen = 85;
				if (table == 13 && block == 5)
					message.m_dataLen = 20;
				if (table == 13 && block == 8)
					message.m_dataLen = 20;
				if (table == 13 && block == 4)
					message.m_dataLen = 11;
				if (table == 9 && block == 1)
					message.m_dataLen = 10;
				if (table == 13 && block == 6)
					message.m_dataLen = 11;
				if (table == 6 && block == 3)
					message.m_dataLen = 4;
				
				CWCCNAccess cAccess = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
				
				LIIMSG recMessage = new LIIMSG();
				recMessage.m_msgData = new byte[256];

				AuditHandler.Trace("Sending CCN Message");

				int status = 0;
				int count;
				// Unlike the read, the reply is not checked against table and block and there is
				// no pause between tries.
				for (count = 0; count < 15 && (status != CCNACCESS_SUCCESS_RESPPENDING && status != CCNACCESS_SUCCESS) ; count++)
				{
					status = cAccess.SendCCNMessage(1, ref message, ref recMessage);
				}

				AuditHandler.Trace("Send CCN Message:" + status.ToString());
				if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
					return true;
				throw new CommunicationErrorException("Error sending data to device. Returned Error code:" + status.ToString());
			}
			return false;
		}

		/// <summary>
		/// Tests an element's version rule against the controller's application revision, the first
		/// element of the MicroInfo section; only the Max: form changes the result, giving false
		/// when the controller revision is at or below the Max value and true otherwise, including
		/// when no controller is active.
		/// </summary>
		private bool CheckVersionMatch(string softwareRevisionNum)
		{
			if (ControllerAdapter.ActiveController != null)
			{
				int maxIndex = softwareRevisionNum.IndexOf("Max:");
				int minIndex = softwareRevisionNum.IndexOf("Min:");
				int indetrmIndex = softwareRevisionNum.IndexOf("Ind:");
				int rngIndex = softwareRevisionNum.IndexOf("Rng:");
				int compRngIndex = softwareRevisionNum.IndexOf("CRng:");
										
				// MicroInfo is fetched from the controller on every check, once per element that
				// carries a version rule.
				ISection info = ControllerAdapter.ActiveController.GetInfo(SectionName.MicroInfo,true);
				string applicationRevNumber = Utilities.GetFormattedValue(info,(ISectionElement)((Section)info).Element[0]);

				if (maxIndex != -1)
				{
					string token = "Max:";
					int start = maxIndex + token.Length;
					// Everything after "Max:" is split on dots; both strings need at least three
					// parts or indexing throws, and parts that are not numbers count as 0.
					string maxCompareValue = softwareRevisionNum.Substring(start);
					string[] values = maxCompareValue.Split(new char[] { '.' });
					int maxMajor;
					int maxMinor;
				    int maxRev;

					int.TryParse(values[0], out maxMajor);
					int.TryParse(values[1], out maxMinor);
					int.TryParse(values[2], out maxRev);
					
					string[] values2 = applicationRevNumber.Split(new char[] { '.' });
					int major;
					int minor;
					int revMajor;
				    int.TryParse(values2[0], out major);
					int.TryParse(values2[1], out minor);
					int.TryParse(values2[2], out revMajor);					
					
					// Compares major, then minor, then revision, e.g. rule Max:2.1.5 gives false
					// for 2.1.5 and 1.9.9 and true for 2.1.6 or 3.0.0.
					if (major < maxMajor)
					{
						return false;
					}
					else if (major == maxMajor)
					{
						if (minor < maxMinor)
							return false;
						else if (minor == maxMinor)
						{
							if (revMajor <= maxRev)
								return false;
						}
					}
				}
				else if (minIndex == -1 && indetrmIndex == -1 && rngIndex == -1)
				{

				}
			}
			return true;
		}

		/// <summary>
		/// Elements with Table or Block 0 are never grouped; others are appended in call order to
		/// the list for their "table$block" key, which is created on first use.
		/// </summary>
		private void AddSectionElementToMapper(SectionElement element)
		{
			if (element.Table != 0 && element.Block != 0)
			{
				string table = element.Table.ToString();
				string block = element.Block.ToString();
				ArrayList elements;
				if (tbMapper.ContainsKey(table + "$" + block))
				{
					elements = tbMapper[table + "$" + block];
					elements.Add(element);
				}
				else
				{
					elements = new ArrayList();
					elements.Add(element);
					tbMapper.Add(table + "$" + block, elements);
				}
			}
		}
		#endregion Helper
	}
}
