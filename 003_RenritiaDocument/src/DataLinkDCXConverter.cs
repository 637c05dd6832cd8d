/*
 * Decodes a binary DCX download into rows of the event table. Each record starts with a 13-byte
 * header, and the loop in ConvertDCXtoXMLDCX passes the record to a handler chosen by the header's
 * type; other types are skipped by their declared size. Handlers look up a field layout in
 * DCXFields and fill its elements from the stream through ProcessField and ProcessFieldElement.
 * They then pass the field to AddFieldToXDCX, which gives it a virtual time in CalculateVTDate and
 * inserts it. State carries across records: the config record records which sensor sits at each
 * position of a daily sensor block, the logging interval decides when a time gap becomes a break,
 * and the previous actual and virtual times run from one inserted field to the next. The enhanced
 * header fills static configuration bytes and version strings for the two static report builders,
 * and InitDCXFile must run before ConvertDCXtoXMLDCX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Document;
using Renritia.Common;
using Renritia.Common.Resources;



namespace Renritia.Document
{
	/// <summary>
	/// Implements the converter interface. Instance fields hold the decoding state of one
	/// conversion, while the static byte arrays and version strings are shared by every instance
	/// and keep whatever the last enhanced header wrote.
	/// </summary>
	public class DataLinkDCXConverter : IDCXConverter
	{
        /// <summary>
        /// Sensor definitions from layout 254 keyed by their SensorId, filled at the start of
        /// ConvertDCXtoXMLDCX; config and daily records clone the entry for each sensor id they
        /// meet.
        /// </summary>
        private Dictionary<int, FieldElement> sensorsDict = new Dictionary<int, FieldElement>();
        /// <summary>
        /// Maps a value's position in a daily sensor block (0, 1, 2, ...) to the sensor id listed
        /// at that position by the latest config record; it is cleared and refilled whenever a
        /// config record's Num Of Sensors element is handled.
        /// </summary>
        private Dictionary<int, int> activeSensorDict = new Dictionary<int, int>();
        /// <summary>
        /// True until CalculateVTDate handles its first field, which then seeds both previous times
        /// with its own time, so that field makes no break unless it has ID 36.
        /// </summary>
        private bool isFirstRecord = true;
        /// <summary>
        /// Byte count of the text delimiter at the start of each record header.
        /// </summary>
        const int recordDelimiterSize = 5;
        private DCXStream ObjdcxStream;
        private DCXFields objDCXField;
        private XDCXData _xdcxData;
        /// <summary>
        /// Four configuration bytes from enhanced header item 13, swapped in pairs and
        /// bit-inverted; being static, they hold what the latest enhanced header of any instance
        /// stored.
        /// </summary>
        public static byte[] configByteData = new byte[4];
        /// <summary>
        /// Three bit-inverted bytes from enhanced header item 14, read by
        /// GetCurrentFunctionalParamDetailsDetails.
        /// </summary>
        public static byte[] functionalByteData = new byte[3];
        /// <summary>
        /// Set once an enhanced header supplies configuration bytes; until then isTruckAtTime
        /// reports false whatever configByteData holds.
        /// </summary>
        private static bool isConfigDataPresent = false;
        /// <summary>
        /// Built from characters 7, 6, a dot, 5 and 4 of enhanced header item 4; the configuration
        /// report compares it with 3.05.
        /// </summary>
        private static string u2Version = string.Empty;
        /// <summary>
        /// Built from characters 3, 2, a dot, 1 and 0 of enhanced header item 4; the configuration
        /// report compares it with 3.20 before listing the last two configuration bytes.
        /// </summary>
        private static string u3Version = string.Empty;
        /// <summary>
        /// Actual time of the last field that got a virtual time. Config and setpoint fields and
        /// logged errors are stamped with it, and while it still holds the default year-1 value,
        /// AddFieldToXDCX drops fields stamped with it.
        /// </summary>
        private DateTime lastValidDtTime=new DateTime();
        /// <summary>
        /// Marker text for a sensor value outside its valid range; a sensor reading whose values
        /// all contain it is not stored.
        /// </summary>
        private const string OUTOFRANGE = "Out of Range";
        
        /// <summary>
        /// Logging interval: one hour at the start of a conversion, then taken from the config
        /// field's LoggingInterval; a gap of more than twice this between fields starts a break.
        /// </summary>
        private TimeSpan m_timeSpan;
        /// <summary>
        /// One second, set in InitDCXFile; a Break End row gets a virtual time one second before
        /// the actual time of the field that closes the gap.
        /// </summary>
        private TimeSpan m_tsOneSecond;
        /// <summary>
        /// Virtual time of the last inserted field; it advances by the gaps between actual times,
        /// except that a backward jump advances it by 12 hours.
        /// </summary>
        private DateTime m_PrevVirtDateTime = new DateTime();
        /// <summary>
        /// Actual time of the last inserted field, from which the gap to the next field is
        /// measured.
        /// </summary>
        private DateTime m_PrevActDateTime = new DateTime();
        /// <summary>
        /// Per-field virtual and actual times returned by CData.GetDates, aligned by index;
        /// SetCDataDates reduces them to one pair per calendar day.
        /// </summary>
        List<DateTime> VirtualDateList;
        List<DateTime> ActualDateList;
        /// <summary>
        /// Windows calls that find the progress window by its title and post it the read position;
        /// a handle of 0 means no window was found, and then nothing is posted.
        /// </summary>
        [DllImport("user32.dll", SetLastError = false)]
        public static extern System.Int32 FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", SetLastError = false)]
        public static extern System.Int32 PostMessage(System.Int32 hWnd, uint Msg, System.Int32 wParam, System.Int32 lParam); 


        /// <summary>
        /// Record type numbers as found in the header's Type field; the dispatch loop handles
        /// HEADER, CONFIG, DAILY_DATA, ENH_HEADER and SETPTS and skips every other type by its
        /// DataSize.
        /// </summary>
        private enum Records
        {
            HEADER = 0,
            CONFIG = 1,
            DAILY_DATA = 2,
            UNUSED1 = 3,
            UNUSED2 = 4,
            RAW_DATA_SENS_EV = 5,
            RAW_DATA_EV_ONLY = 6,
            HELP = 7,
            FILTERED_DATA = 8,
            FILTERED_HDR = 9,
            ALARM_SUMMARY = 10,
            PRETRIP_SUMMARY = 11,
            ENH_HEADER = 12,
            SENS_NAMES = 13,
            SETPTS = 14
        }
        /// <summary>
        /// Value formats held in the low four bits of a sensor's format byte; the values 6, 8 and
        /// 11 to 13 have no entry, so GetSizeFromFormat gives them size 0.
        /// </summary>
        private enum ByteFormat
        {
            SF_BITMAP = 0,
            SF_UBYTE = 1,
            SF_UINT = 2,
            SF_1BYTE_THERM = 3,
            SF_2BYTE = 4,
            SF_1BYTE_NON_THERM = 5,
            SF_FLOAT = 7,
            SF_BYTE = 9,
            SF_INT = 10,
            SF_OPEN_CLOSE = 14,
            SF_UNKOWN = 15
        }

        #region Private Methods

        /// <summary>
        /// Extracts BitLength bits that start at BitOffset. The mask is (1 &lt;&lt; BitLength) - 1
        /// shifted to the offset. For example, offset 2 and length 3 on 0xB4 give mask 0x1C, 0xB4
        /// &amp; 0x1C = 0x14, and 0x14 &gt;&gt; 2 = 5. A length of 8 wraps the byte mask to 0 and
        /// then to 0xFF, so the whole byte comes back.
        /// </summary>
        private byte GetBitFromByte(byte Value, byte BitOffset, byte BitLength)
        {                  
            byte mask = 1;
            mask <<= BitLength;
            mask--;
            mask <<= BitOffset;
            Value &= mask;
            Value >>= BitOffset;

            return Value;
        }

        /// <summary>
        /// Reads the 13-byte record header in order: 5 delimiter bytes, a 16-bit type, a 16-bit
        /// body size, day, month and two-digit year, then one more byte. Multi-byte values go
        /// through BitConverter and so follow the machine's byte order. Any short read returns
        /// END_OF_STREAM with dh only partly filled, and the caller then stops the conversion.
        /// </summary>
        private int ReadDCXHeader(out DLDCXHeader dh)
        {
            // One buffer serves every read; BitConverter and data[0] look only at the leading
            // bytes, so bytes left over from the delimiter read past them have no effect.
            byte[] data = new byte[5];
            dh = new DLDCXHeader();

            if (ObjdcxStream.ReadByteFromStream(0,recordDelimiterSize, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return (int)DCXFile.CONVERTSTATUS.END_OF_STREAM;
            }

            dh.delimiter = Utilities.ByteToString(data);
            if (ObjdcxStream.ReadByteFromStream(0, 2, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return (int)DCXFile.CONVERTSTATUS.END_OF_STREAM;
            }
            dh.Type = BitConverter.ToInt16(data, 0);

            if (ObjdcxStream.ReadByteFromStream(0, 2, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return (int)DCXFile.CONVERTSTATUS.END_OF_STREAM;             
            }
            dh.DataSize = BitConverter.ToUInt16(data, 0);

            if (ObjdcxStream.ReadByteFromStream(0, 1, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return (int)DCXFile.CONVERTSTATUS.END_OF_STREAM;
            }
            dh.Day = data[0];

            if (ObjdcxStream.ReadByteFromStream(0, 1, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return (int)DCXFile.CONVERTSTATUS.END_OF_STREAM;
            }
            dh.Month = data[0];

            if (ObjdcxStream.ReadByteFromStream(0, 1, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return (int)DCXFile.CONVERTSTATUS.END_OF_STREAM;
            }
            dh.Year = data[0];

            // This last header byte is read but not kept; the record body starts right after it.
            if (ObjdcxStream.ReadByteFromStream(0, 1, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return (int)DCXFile.CONVERTSTATUS.END_OF_STREAM;
            }
            return (int)DCXFile.CONVERTSTATUS.SUCCESS;
        }

        private void ProcessFieldHeader(ref Field field, DLDCXHeader dcxheader)
        {
        }

        /// <summary>
        /// Decodes a HEADER record through layout Type + 50 (50 for type 0), which consumes its
        /// bytes; the dispatch loop does not insert the returned field.
        /// </summary>
        private Field ProcessHeaderRecordField(DLDCXHeader dh)
        {
            Field field = objDCXField.GetField((byte)(dh.Type + 50));
            ProcessField(ref field, dh);
            return field; 
        }
       

        /// <summary>
        /// Decodes a CONFIG record through a clone of layout Type + 50 (51 for type 1). The sensor
        /// list sits in the stream right after the Num Of Sensors element. When that element is
        /// read, its count of 4-byte sensor entries is read at once, each known sensor becomes an
        /// extra element, and the field is inserted. Elements defined after Num Of Sensors are read
        /// from the bytes that follow the sensor entries.
        /// </summary>
        private void ProcessConfigRecordField(DLDCXHeader dh)
        {
            Field field = objDCXField.GetField(Convert.ToByte(dh.Type + 50)).Clone();
            field.Length = dh.DataSize.ToString();
            ArrayList elementList = new ArrayList();
            foreach (FieldElement element in field.GetFieldElements())
            {
                FieldElement cElement = element;
                ProcessFieldElement(ref cElement, field);
                elementList.Add(cElement);
                if (cElement.Name == "Num Of Sensors")
                {
                    string unitsString = cElement.Text;
                    // Inserts spaces at the position of the \C marker until the marker sits at
                    // index 42; a marker at index 30 gets 12 spaces, and one at 42 or later gets
                    // none. The text must contain the marker.
                    for (int ctr = unitsString.IndexOf("\\C"); ctr < 42; ctr++)
                    {
                        unitsString = unitsString.Insert(ctr, " ");
                    }
                    cElement.Text = unitsString;
                        
                    int numOfSensors = Int32.Parse(cElement.Value);
                    byte[] data = new byte[1];
                    int sensorId;
                    int length;
                    int mult;
                    int res;
                    string sensReading;
					string sensRes;
                    FieldElement sensorElement = new FieldElement();
					// The position map is rebuilt from this record alone, so a daily record always
					// uses the sensor order of the config record read before it.
					activeSensorDict.Clear();
                    for (int sensNo = 0; sensNo < numOfSensors; sensNo++)
                    {
                        // Each sensor entry is 4 bytes: sensor id, format byte, reading mode and
                        // resolution byte. The loop counter sensNo becomes the key that
                        // ProcessDailyRecord uses for the value at the same position in a sensor
                        // block.
                        ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                        sensorId = data[0];
						activeSensorDict.Add(sensNo, sensorId);
                        if (sensorsDict.ContainsKey(sensorId))
                        {
							sensorElement = sensorsDict[sensorId].Clone();
                            // The config number is 62 plus the sensor id, for example 67 for
                            // sensor id 5.
                            sensorElement.CurrentConfigNumber = 62 + sensorId;
                            sensorElement.Enable = true;
                            ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                            // Only the low four bits hold the format; GetFormat folds it into a
                            // one-byte or two-byte class, and that class only decides the
                            // resolution label below.
                            length = data[0] & 15;
                            length = GetFormat(length);
                            ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                            mult = data[0];
							// Mode bytes 1 and 2 have their own labels; any other value gives
							// Averaged Reading.
							if (mult == 1)
							{
								sensReading = "Snapshot Reading";
							}
							else if (mult == 2)
							{
								sensReading = "USDA Reading";
							}
							else
							{
								sensReading = "Averaged Reading";
							}
                            // The resolution byte is read so that the next entry starts in the
                            // right place. The label comes from the format instead: formats 0, 1,
                            // 3, 5, 9 and 14 fold to one byte and show Low Res, and all others
                            // show Normal Res.
                            ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                            res = data[0];
                            if (length == (int)ByteFormat.SF_UBYTE)
                            {
                                sensRes = "Low Res";
                            }
                            else
                            {
                                sensRes = "Normal Res";
                            }
							// The translated name is padded to 36 columns with a colon, then the
							// \C marker, the translated reading mode, a hyphen and the translated
							// resolution follow.
							sensorElement.Text = string.Format("{0}\\C{1} - {2}", AddBlankSpacetoParamText(LanguageReportText.GetOtherLanguageText(sensorElement.Name),36), LanguageReportText.GetOtherLanguageText(sensReading), LanguageReportText.GetOtherLanguageText(sensRes));
							elementList.Add(sensorElement);
                        }
                        else
                        {
                            // An unknown sensor id is logged with code 254, and its remaining 3
                            // entry bytes are skipped. Its position stays in activeSensorDict, so
                            // the daily record later skips values at that position by format size.
                            DCXError.LogDCXError(string.Format("{0} {1} {2}", MessageResource.InvalidSensorID, sensorId.ToString(), MessageResource.ModelNoDataLinkModel), 254, lastValidDtTime, lastValidDtTime);
                            byte[] tempData = new byte[3];
                            ObjdcxStream.ReadByteFromStream(0, 3, ref tempData);
                        }
                    }
                    // Config records carry no time of their own, so the field takes the time of
                    // the last inserted field; before anything has been inserted, that is year 1
                    // and AddFieldToXDCX drops the field.
                    field.ActualDateTime = lastValidDtTime.ToString();
                    field.SetFieldElements(elementList);
                    AddFieldToXDCX(field);
                }

            }
        }
        /// <summary>
        /// Appends a colon, then inserts spaces right after the first colon until that point
        /// reaches totalLength. For example, "Return Air" (10 characters) becomes 11 with the colon
        /// and then gets 25 spaces, for a length of 36. Text whose first colon is already at index
        /// totalLength - 1 or later gets no padding.
        /// </summary>
        private string AddBlankSpacetoParamText(string elementText,int totalLength)
		{
			string spacedString = elementText + ":";
			for (int ctr = spacedString.IndexOf(":") + 1; ctr < totalLength; ctr++)
			{
				spacedString = spacedString.Insert(ctr, " ");
			}

			return spacedString;
		}

        /// <summary>
        /// Decodes an ENH_HEADER record as a list of up to 16 items into the elements of layout
        /// 142, matched by SensorId. Each item is a 16-bit id and a 16-bit length followed by that
        /// many bytes. An item too long for its id makes the method return without inserting the
        /// field. Items 13 and 14 fill the static configuration and functional bytes, and item 4
        /// fills both version strings and adds an element for the second one.
        /// </summary>
        private void ProcessENHHeaderRecord(DLDCXHeader dh)
        {
            int i = 0;
            byte[] data = new byte[1];
            byte[] two_byteData = new byte[2];
            byte[] twoData = new byte[2];
            int id, len;
            FieldElement element = new FieldElement();

            ArrayList cElementList = new ArrayList();

            Dictionary<int, FieldElement> elementList = new Dictionary<int, FieldElement>();
            Field ENHHeaderField = objDCXField.GetField(Convert.ToByte(142));
            // Each layout element goes into both collections, so setting a value through the id
            // map also changes the element that is inserted. SensorId values must be distinct
            // integers, or Dictionary.Add throws.
            foreach (FieldElement fElement in ENHHeaderField.GetFieldElements())
            {
                elementList.Add(Int32.Parse(fElement.SensorId), fElement);
                cElementList.Add(fElement);
            }

            // The first byte is the item count; a count above 16 ends the method before anything
            // is inserted.
            if (ObjdcxStream.ReadByteFromStream(0, 1, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return;
            }
            i = Int32.Parse(data[0].ToString());
            if ((i < 0) || (i > 16))
            {
                return;
            }
            // The byte after the count is read into twoData and not used; the stream then stands
            // at the first item.
            ObjdcxStream.ReadByteFromStream(0, 1, ref twoData);

            int overallLen = 0;
			// Each pass reads the item id and length before the payload; ids without a case below
			// have their payload read and discarded.
			for (int j = 0; j < i; j ++, overallLen += len + 4)
            {
                ObjdcxStream.ReadByteFromStream(0, 2, ref two_byteData);
                id = BitConverter.ToInt16(two_byteData, 0);
                ObjdcxStream.ReadByteFromStream(0, 2, ref twoData);
                len = BitConverter.ToInt16(twoData, 0);
                switch (id)
                {
                    // Item 0 is text of at most 10 bytes.
                    case 0:
                        {
                            if (len > 10)
                            {
                                return;
                            }
                            data = new byte[len];
                            ObjdcxStream.ReadByteFromStream(0, len, ref data);
                            element = elementList[id];
                            element.Value = Utilities.ByteToString(data);
                        }
                        break;
                    // Item 1 is decoded only when it is exactly 6 bytes long; its first two bytes
                    // become a signed 16-bit value and the remaining four are ignored.
                    case 1:
                        if (len != 6)
                            break;
                        data = new byte[len];
                        ObjdcxStream.ReadByteFromStream(0, len, ref data);
                        element = elementList[id];
                        element.Value = BitConverter.ToInt16(data, 0).ToString();
                        break;
					// Item 2 is text of at most 20 bytes.
					case 2:
                        if (len > 20)
                        {
                            return;
                        }
                        data = new byte[len];
                        ObjdcxStream.ReadByteFromStream(0, len, ref data);
                        element = elementList[id];
                        element.Value = Utilities.ByteToString(data);
                        break;
						
                    case 3:
                    case 4:
                        {
                            if (len > 20)
                            {
                                return;
                            }
                            data = new byte[len];
                            ObjdcxStream.ReadByteFromStream(0, len, ref data);
                            element = elementList[id];
                            element.Value = Utilities.ByteToString(data);
							// Item 4 with at least 8 characters holds two versions in reverse
							// character order. For example, "02305030" gives "03.20" from
							// characters 3, 2, 1 and 0 and "03.05" from characters 7, 6, 5 and 4.
							// The first replaces the element value, and the second becomes a new
							// element.
							if (id == 4)
							{
								string tempString = string.Empty;
								string u2String = string.Empty;
								char[] chStr = element.Value.ToCharArray();
								if(chStr.Length < 8)
								{
									break;
								}
								tempString = chStr[3].ToString() + chStr[2].ToString() + "." + chStr[1].ToString() + chStr[0].ToString();
								element.Value = tempString;
								u3Version = tempString;
								u2String = chStr[7].ToString() + chStr[6].ToString() + "." + chStr[5].ToString() + chStr[4].ToString();
								FieldElement feU2 = new FieldElement();
								feU2.Name = "DownloadPath";
								feU2.Enable = true;
								feU2.Text = "Controller U2 Version: %Value%";
								feU2.Value = u2String;
								cElementList.Add(feU2);
								u2Version = u2String;
							}
                        }
                        break;
                    
                    // Item 7 is text of at most 50 bytes.
                    case 7:
                        {
                            if (len > 50)
                            {
                                return;
                            }
                            data = new byte[len];
                            ObjdcxStream.ReadByteFromStream(0, len, ref data);
                            element = elementList[(id)];
                            element.Value = Utilities.ByteToString(data);
                        }
                        break;

                    // Items 8, 9 and 11 are 3-byte dates: day, month, then a two-digit year read
                    // as the 2000s below 80 and the 1900s from 80 on. An impossible day or month
                    // makes the DateTime constructor throw, and the dispatch loop catches it, so
                    // the field is not inserted.
                    case 8:
                    case 9:
                    case 11:
                        {
                            if (len != 3)
                            {
                                return;
                            }
                            data = new byte[len];
                            ObjdcxStream.ReadByteFromStream(0, len, ref data);
                            int year = Int32.Parse(data[2].ToString());
                            if (year < 80)
                            {
                                year += 2000;
                            }
                            else
                            {
                                year += 1900;

                            }
                            DateTime tempDate = new DateTime(year, Int32.Parse(data[1].ToString()), Int32.Parse(data[0].ToString()));
                            element = elementList[(id)];
                            element.Value = tempDate.ToString();
                            // Only item 8's date also becomes the field's actual time, which
                            // AddFieldToXDCX parses.
                            if (id == 8)
                            {
                                ENHHeaderField.ActualDateTime = tempDate.ToString();
                            }
                        }
                        break;
                    // Item 13 needs at least 4 bytes. They are swapped in pairs and inverted, so
                    // bytes A, B, C, D become ~B, ~A, ~D, ~C. For example, leading bytes 0xFE and
                    // 0xFF give configByteData[0] = 0x00 and configByteData[1] = 0x01.
                    case 13:
                        {
                            if (len > 10)
                            {
                                return;
                            }
                            data = new byte[len];
                            ObjdcxStream.ReadByteFromStream(0, len, ref data);
                            if (data != null)
                            {
                                isConfigDataPresent = true;
                                configByteData[0] = data[1];
                                configByteData[1] = data[0];
                                configByteData[2] = data[3];
                                configByteData[3] = data[2];
                                configByteData[0] = (byte)(~configByteData[0]);
                                configByteData[1] = (byte)(~configByteData[1]);
                                configByteData[2] = (byte)(~configByteData[2]);
                                configByteData[3] = (byte)(~configByteData[3]);
                            }
                        }
                        break;
                    // Item 14 needs at least 3 bytes; they are bit-inverted into
                    // functionalByteData in the same order.
                    case 14:
                        {
                            if (len > 10)
                            {
                                return;
                            }
                            data = new byte[len];
                            ObjdcxStream.ReadByteFromStream(0, len, ref data);
                            if (data != null)
                            {
                                functionalByteData[0] = data[0];
                                functionalByteData[1] = data[1];
                                functionalByteData[2] = data[2];
                                functionalByteData[0] = (byte)(~functionalByteData[0]);
                                functionalByteData[1] = (byte)(~functionalByteData[1]);
                                functionalByteData[2] = (byte)(~functionalByteData[2]);
                            }
                        }
                        break;
                    // Item 15 is text of at most 235 bytes.
                    case 15:
                        if (len > 235)
                        {
                            return;
                        }
                        data = new byte[len];
                        ObjdcxStream.ReadByteFromStream(0, len, ref data);
                        element = elementList[(id)];
                        element.Value = Utilities.ByteToString(data);
                        break;
                    default:
                        data = new byte[len];
                        ObjdcxStream.ReadByteFromStream(0, len, ref data);
                        break;                       
                }
            }
            // Values were changed on the shared element objects, and item 4 may have appended the
            // second version element; the whole list becomes the field's elements.
            ENHHeaderField.SetFieldElements(cElementList);
            AddFieldToXDCX(ENHHeaderField);
        }

        /// <summary>
        /// Decodes a SETPTS record through layout Type + 50 (64 for type 14) and stamps it with the
        /// time of the last inserted field rather than a date of its own.
        /// </summary>
        private void ProcessSetPointRecord(DLDCXHeader dh)
        {
            Field field = objDCXField.GetField(Convert.ToByte(dh.Type + 50));
            field.ActualDateTime = lastValidDtTime.ToString();
            ProcessField(ref field, dh);
            AddFieldToXDCX(field);            
        }

        /// <summary>
        /// Decodes a DAILY_DATA record. A fixed part read through layout 99 gives the date and the
        /// byte lengths of the sensor section and the event section that follow it. Sensor readings
        /// and events are collected with their times, sorted, then inserted in time order, so
        /// CalculateVTDate sees them in ascending order within the day.
        /// </summary>
        private void ProcessDailyRecord(DLDCXHeader dh)
        {
            // A header day outside 1 to 31 or a month outside 1 to 12 is logged with code 52, and
            // the whole body is skipped by DataSize, so the next header is read from the right
            // place.
            if ((Convert.ToInt16(dh.Day) < 1 || Convert.ToInt16(dh.Day) > 31) || (Convert.ToInt16(dh.Month) < 1 || Convert.ToInt16(dh.Month) > 12))
            {
                byte[] tempData = new byte[dh.DataSize];
                DCXError.LogDCXError(string.Format("{0}. {1}: {2}-{3}-{4} {5}: {6}", MessageResource.Invaliddateencountered, MessageResource.Date, dh.Day.ToString(), dh.Month.ToString(), dh.Year.ToString(), MessageResource.LengthoftheDailyRecord, dh.DataSize.ToString()), 52, lastValidDtTime, lastValidDtTime);
                ObjdcxStream.ReadByteFromStream(0, dh.DataSize, ref tempData);
                return;
            }
            Field field = objDCXField.GetField(Convert.ToByte(99));
            ProcessField(ref field, dh);
            // After decoding, elements 0, 1, 2, 5 and 6 of layout 99 must hold the day, month,
            // two-digit year, event section length and sensor section length.
            FieldElement feDay = field.GetCloneFieldElement(0);
            FieldElement feMonth = field.GetCloneFieldElement(1);
            FieldElement feYear = field.GetCloneFieldElement(2);
            FieldElement feEventsLength = field.GetCloneFieldElement(5);
            FieldElement feSensorsLength = field.GetCloneFieldElement(6);
            int day = Int32.Parse(feDay.Value);
            int month = Int32.Parse(feMonth.Value);
            int year = Int32.Parse(feYear.Value);
            
            // Two-digit years from 80 on are the 1900s and those below 80 the 2000s: 79 gives
            // 2079, and 80 gives 1980.
            if (year >= 80)
            {
                year += 1900;
            }
            else
            {
                year += 2000;
            }
            int eventsLength = Int32.Parse(feEventsLength.Value);
            int sensorsLength = Int32.Parse(feSensorsLength.Value);

            // calulate the start and end boundaries for containment within daily record
            long sensorStart = ObjdcxStream.GetCurrentOffset();
            byte[] data = new byte[1];

            // process sensor events
            SensorHeader sensorHeader = new SensorHeader();
            ArrayList sensorList = new ArrayList();
            bool hasSensor = false;
            List<KeyValuePair<DateTime, Field>> eventList = new List<KeyValuePair<DateTime, Field>>();
            // Each read checks the section boundary so that a truncated block cannot consume bytes
            // belonging to the event section. Both sections also end where the file ends.
            while (ObjdcxStream.GetCurrentOffset() < sensorStart + sensorsLength && !ObjdcxStream.EndOfStream)
            {
                try
                {
                    // The block header is 5 bytes: sensor id, hour, minute, length and the count
                    // of values that follow. The loop below walks the values by their format
                    // sizes.
                    ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                    sensorHeader.sensorID = Convert.ToInt16(data[0]); // read sensor id

                    if (ObjdcxStream.GetCurrentOffset() >= sensorStart + sensorsLength)
                    {
                        break;
                    }
                    ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                    sensorHeader.hour = Convert.ToInt16(data[0]); // read sensor hour

                    if (ObjdcxStream.GetCurrentOffset() >= sensorStart + sensorsLength)
                    {
                        break;
                    }
                    ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                    sensorHeader.minute = Convert.ToInt16(data[0]); // read sensor minute

                    if (ObjdcxStream.GetCurrentOffset() >= sensorStart + sensorsLength)
                    {
                        break;
                    }
                    ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                    sensorHeader.length = Convert.ToInt16(data[0]); // read sensor length

                    if (ObjdcxStream.GetCurrentOffset() >= sensorStart + sensorsLength)
                    {
                        break;
                    }
                    ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                    sensorHeader.numOfSensors = Convert.ToInt16(data[0]);  // read number of sensors

                    // The time is clamped so that the DateTime built below stays valid: 25:10
                    // becomes 23:59, and 10:75 becomes 10:59.
                    if (sensorHeader.hour >= 24)
                    {
                        sensorHeader.hour = 23;
                        sensorHeader.minute = 59;
                    }
                    if (sensorHeader.minute > 59)
                    {
                        sensorHeader.minute = 59;
                    }
                    for (int i = 0; i < sensorHeader.numOfSensors; i++)
                    {
                        if (ObjdcxStream.GetCurrentOffset() >= sensorStart + sensorsLength)
                        {
                            break;
                        }
						// The sensor's position within the block maps to a sensor id through the
						// order given by the last config record. A position with no entry, or a
						// sensor that the field database doesn't know, is passed over by the size
						// of its format, as the config record passes over an unknown sensor.
						int actSensorID;
						if (!activeSensorDict.TryGetValue(i, out actSensorID) || !sensorsDict.ContainsKey(actSensorID))
						{
							// The skip size is the format's bit size divided by 8: format byte
							// 0x14 has low nibble 4, which is 16 bits, so 2 bytes are skipped; an
							// unknown format skips nothing.
							ObjdcxStream.ReadByteFromStream(0, 1, ref data);
							byte[] skipped = new byte[GetSizeFromFormat(data[0] & 15) / 8];
							ObjdcxStream.ReadByteFromStream(0, skipped.Length, ref skipped);
							continue;
						}
                        FieldElement sensorElement = sensorsDict[actSensorID].Clone();
                        // Any sensor met in a daily record is switched on by name in the shared
                        // sensor filter.
                        SensorFilter.SetSensorEnabled(sensorElement.Name, true);
                        ObjdcxStream.ReadByteFromStream(0, 1, ref data);
                        // The format byte packs the value format in bits 0 to 3 and a decimal
                        // exponent in bits 4 to 6. For example, 0x24 gives format 4, a signed
                        // 16-bit value, and divisor 10^2 = 100, so raw 2350 becomes "23.5".
                        short sensorFormat = Convert.ToInt16(data[0]);
                        int format = Convert.ToInt16((Convert.ToByte(sensorFormat) & 15));
                        sensorElement.BitLength = GetSizeFromFormat(format);
                        bool inRange = false;
                        int mult = (sensorFormat & 112) >> 4;
                        int multfact = 1;
                        for (int a = 0; a < mult; a++)
                        {
                            multfact *= 10;
                        }
                        // GetSensorData reads the value bytes and sets Value and Enable; only
                        // enabled elements join the reading.
                        GetSensorData(format, multfact, ref sensorElement, ref inRange, field);
                        if (sensorElement.Unit == "psig")
                        {
                            if (sensorElement.Value != "Off")
                            {
                                Convert.ToDouble(sensorElement.Value, Utilities.culture);
                            }
                        }
                        if (sensorElement.Enable)
                        {
                            hasSensor = true;
                            sensorList.Add(sensorElement);
                        }
                    }
                    // A block with at least one enabled value becomes a Sensor Reading field with
                    // ID 254, stamped with the record's date and the block's clamped time.
                    if (hasSensor)
                    {
                        Field sensorField = new Field().Clone();
                        sensorField.ID = "254";
                        sensorField.Name = "Sensor Reading";
                        sensorField.Type = "Sensor";
                        if (sensorHeader.hour >= 24)
                        {
                            sensorHeader.hour = 23;
                            sensorHeader.minute = 59;
                        }
                        else
                        {
                            sensorHeader.hour = sensorHeader.hour % 24;
                        }

                        var dateTime = new DateTime(year, month, day, sensorHeader.hour, sensorHeader.minute, 0);
                        sensorField.ActualDateTime = dateTime.ToString();
                        sensorField.SetFieldElements(sensorList);
                        sensorList.Clear();
                        hasSensor = false;

                        // The reading is kept only if at least one value lacks the Out of Range
                        // marker, so a block whose values are all out of range is dropped.
                        foreach (FieldElement sensorElement in sensorField.GetFieldElements())
                        {
                            if (!sensorElement.Value.Contains(OUTOFRANGE))
                            {
                                hasSensor = true;
                                break;
                            }
                        }

                        if (hasSensor)
                        {
                            eventList.Add(new KeyValuePair<DateTime, Field>(dateTime, sensorField));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure inside a block drops the values collected for it; the loop goes on
                    // from wherever the stream stands, still bounded by the section end.
                    sensorList.Clear();
                    hasSensor = false;
                }
            }

            // process event records
            long eventStart = ObjdcxStream.GetCurrentOffset();
            // The event section is measured from where the sensor loop stopped.
            EventHeader eh = new EventHeader();
            byte[] eventData = new byte[4];

            while (ObjdcxStream.GetCurrentOffset() < eventStart + eventsLength && !ObjdcxStream.EndOfStream)
            {
                try
                {
                    long position = ObjdcxStream.GetCurrentOffset();
                    
                    // Each event starts with an id byte. Id 0 and ids without a layout move on by
                    // that single byte, so padding is passed over one byte at a time.
                    ObjdcxStream.ReadByteFromStream(0, 1, ref eventData);
                    eh.eventID = eventData[0];
                    if (eh.eventID == 0x00)
                    {
                        continue;
                    }
                    Field eventField = objDCXField.GetField((byte)eh.eventID);
                    if (eventField == null)
                    {
                        continue;
                    }

                    if (ObjdcxStream.GetCurrentOffset() >= eventStart + eventsLength)
                    {
                        break;
                    }
                    // The next 3 bytes are length, hour and minute. The length counts these 3
                    // bytes plus the payload, so event 30 needs length 7 for its 4-byte payload.
                    // For layout 11, element 0 is resized to (length - 3) * 8 bits, for example 56
                    // bits for length 10.
                    ObjdcxStream.ReadByteFromStream(0, 3, ref eventData);

                    eh.length = eventData[0];
                    if ((30 == eh.eventID && eh.length != 7))
                    {
                        continue;
                    }
                    eh.hour = eventData[1];
                    eh.min = eventData[2];
                    if (eventField.ID == "11")
                    {
                        eventField.Element[0].BitLength = (eh.length - 3) * 8;
                    }

                    short eventHour = Convert.ToInt16(eh.hour);
                    short eventMinute = Convert.ToInt16(eh.min);
                    if (eventHour >= 24)
                    {
                        eventHour = 23;
                        eventMinute = 59;
                    }

                    if (eventMinute > 59)
                    {
                        eventMinute = 59;
                    }
					
                    DateTime dtTimeEvent = new DateTime(year, month, day, eventHour, eventMinute, 0);
                    // ProcessField reads the payload and, for ids 6 and 30, can swap eventField
                    // for layout 6. The time is set after the call so that it lands on the field
                    // that is stored.
                    ProcessField(ref eventField, dh);
                    eventField.ActualDateTime = dtTimeEvent.ToString();
                    eventList.Add(new KeyValuePair<DateTime, Field>(dtTimeEvent, eventField));
                }
                catch (Exception ex)
                {

                }
            }
            
            // sort the event list and insert it
            eventList.Sort(Compare);
            // List.Sort is not stable, so a sensor reading and an event with the same minute may
            // be inserted in either order.
            foreach (KeyValuePair<DateTime, Field> kvp in eventList)
            {
                AddFieldToXDCX(kvp.Value);
            }
		}

        /// <summary>
        /// Orders entries by ascending time for the sort in ProcessDailyRecord.
        /// </summary>
        static int Compare(KeyValuePair<DateTime, Field> a, KeyValuePair<DateTime, Field> b)
        {
            return a.Key.CompareTo(b.Key);
        }
		
        /// <summary>
        /// Gives a field its virtual time and inserts it. The virtual time starts out equal to the
        /// actual time. A field whose actual time parses to year 1, such as one stamped with
        /// lastValidDtTime before anything was inserted, is dropped before it can touch the running
        /// times. Both time strings are written and parsed with the current culture.
        /// </summary>
        private void AddFieldToXDCX(Field field)
        {
			field.VirtualDateTime = field.ActualDateTime;
			DateTime tempDate = new DateTime();
			tempDate = DateTime.Parse(field.ActualDateTime);
			if(tempDate.Year == 1 || tempDate.Day == 0 || tempDate.Month == 0)
			{
			   return;
			}
			// CalculateVTDate may insert a Break Start and Break End pair first, so break rows
			// come before the field that ends the gap.
			CalculateVTDate(ref field, ref isFirstRecord);
            DCXEventsDA.InsertFieldToTable(field);
        }

        /// <summary>
        /// Returns a format's value size in bits: 8 for the one-byte formats, 16 for formats 2, 4,
        /// 7 and 10, and 0 for any other value, which makes the callers read nothing.
        /// </summary>
        private int GetSizeFromFormat(int format)
        {
			int iSize;
            switch (format)
            {
                case (int)ByteFormat.SF_BITMAP:
                    iSize = 1;
                    break;
                case (int)ByteFormat.SF_UBYTE:
                    iSize = 1;
                    break;
                case (int)ByteFormat.SF_UINT:
                    iSize = 2;
                    break;
                case (int)ByteFormat.SF_1BYTE_THERM:
                    iSize = 1;
                    break;
                case (int)ByteFormat.SF_2BYTE:
                    iSize = 2;
                    break;
                case (int)ByteFormat.SF_1BYTE_NON_THERM:
                    iSize = 1;
                    break;
                case (int)ByteFormat.SF_FLOAT:
                    iSize = 2;
                    break;
                case (int)ByteFormat.SF_BYTE:
                    iSize = 1;
                    break;
                case (int)ByteFormat.SF_INT:
                    iSize = 2;
                    break;
                case (int)ByteFormat.SF_OPEN_CLOSE:
                    iSize = 1;
                    break;
                default:
                    iSize = 0;
                    break;
                    
            }
            return iSize * 8;
        }

        /// <summary>
        /// Folds a format to SF_UBYTE for one-byte formats or SF_UINT for two-byte ones; unknown
        /// values give SF_BITMAP. Only the config record's resolution label uses the result.
        /// </summary>
        private int GetFormat(int format)
        {
            switch (format)
            {
                case (int)ByteFormat.SF_BITMAP:
                    return (int)ByteFormat.SF_UBYTE;
                case (int)ByteFormat.SF_UBYTE:
                    return (int)ByteFormat.SF_UBYTE;
                case (int)ByteFormat.SF_UINT:
                    return (int)ByteFormat.SF_UINT;
                case (int)ByteFormat.SF_1BYTE_THERM:
                    return (int)ByteFormat.SF_UBYTE;
                case (int)ByteFormat.SF_2BYTE:
                    return (int)ByteFormat.SF_UINT;
                case (int)ByteFormat.SF_1BYTE_NON_THERM:
                    return (int)ByteFormat.SF_UBYTE;
                case (int)ByteFormat.SF_FLOAT:
                    return (int)ByteFormat.SF_UINT;
                case (int)ByteFormat.SF_BYTE:
                    return (int)ByteFormat.SF_UBYTE;
                case (int)ByteFormat.SF_INT:
                    return (int)ByteFormat.SF_UINT;
                case (int)ByteFormat.SF_OPEN_CLOSE:
                    return (int)ByteFormat.SF_UBYTE;
                default:
                    return (int)ByteFormat.SF_BITMAP;
            }
        }

		/// <summary>
		/// Decodes one sensor value of the given format into sensorElement and sets Value, Enable
		/// and inRange. Except for bitmap and open/close, the bytes are read by ProcessFieldElement
		/// after Type is set, so Type chooses the raw decoding. The caller has already set
		/// BitLength from the same format, so the size checks pass for every known format.
		/// </summary>
		private bool GetSensorData(int format, int mult, ref FieldElement sensorElement, ref bool inRange, Field field )
        {
            bool returnValue = false;
            inRange = true;
            byte[] data = new byte[1];
            switch (format)
            {
                // Bitmap values are read and discarded and shown as -999.99; Enable keeps the
                // sensor definition's value.
                case (int)ByteFormat.SF_BITMAP:
                    sensorElement.Value = "-999.99";
                    ObjdcxStream.ReadByteFromStream(0, sensorElement.BitLength / 8, ref data);
                    returnValue = false;
                    break;
                // Float_Delta_Temp makes ProcessFieldElement divide the byte by 18 with integer
                // division, and mult then divides that result: raw 180 gives 10, shown as "10.0"
                // with mult 1 and "1.0" with mult 10.
                case (int)ByteFormat.SF_UBYTE:
                    if (sensorElement.BitLength == 8)
                    {
                        sensorElement.Type = "Float_Delta_Temp";
                        ProcessFieldElement(ref sensorElement, field);
                        float temp = (float.Parse(sensorElement.Value, Utilities.culture) / mult);
                        sensorElement.Value = string.Format(Utilities.culture, "{0:0.0}", temp);
                        sensorElement.Enable = true;
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                    break;
                // The raw value is unsigned 16-bit and is divided by mult: 1234 with mult 10 gives
                // "123.4".
                case (int)ByteFormat.SF_UINT:
                    if (sensorElement.BitLength == 16)
                    {
                        sensorElement.Type = "System.UInt16";
                        ProcessFieldElement(ref sensorElement, field);
                        float temp = (float.Parse(sensorElement.Value, Utilities.culture) / mult);
                        sensorElement.Value = string.Format(Utilities.culture, "{0:0.0}", temp);
                        sensorElement.Enable = true;
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                    break;
                // mult is not applied here; the band formula below sets the scale.
                case (int)ByteFormat.SF_1BYTE_THERM:
                    if (sensorElement.BitLength == 8)
                    {
                        sensorElement.Type = "System.Byte";
                        ProcessFieldElement(ref sensorElement, field);
                        double res = (sbyte)byte.Parse(sensorElement.Value, Utilities.culture);
                        // A 1-byte thermistor is a signed byte in a piecewise encoding: -127 means
                        // out of range, -126 means open, then three linear bands follow. For
                        // example, raw -100 gives -4, raw 0 gives 3.15, and raw 40 gives 10.
                        if (res == -127.0)     // out of range thermistor
                        {
                            inRange = false;
                            returnValue = false;
                        }
                        else if (res == -126.0)    // open
                        {
                            returnValue = false;
                        }
                        else if (res >= -125 && res <= -98.0)
                        {
                            res += 96.0;
                            returnValue = true;
                        }
                        else if (res >= -97.0 && res <= 4.0)
                        {
                            res = (res / 20.0) + 3.15;

                            returnValue = true;
                        }
                        else if (res >= 5 && res <= 120.0)
                        {
                            res /= 4.0;
                            returnValue = true;
                        }
                        else if (res > 120)
                        {
                            returnValue = false;
                        }
                        else
                        {

                            inRange = false;
                            returnValue = false;
                        }
                        // Raw 121 to 126 fall outside the bands and keep the raw number, and raw
                        // -126 keeps -126. Raw -127, -128 and 127 all end up as Out of Range
                        // through this check.
                        if (res <= (double)(- 127.0) || res >= 127.0)
                        {
                            sensorElement.Value = OUTOFRANGE;
                        }
                        else
                        {
                            sensorElement.Value = res.ToString();
                        }
                    }
                    else
                    {
                        returnValue = false;
                    }
                    // Thermistor values are always enabled, so out-of-range and open readings
                    // still appear in the reading.
                    sensorElement.Enable = true;
                    break;
                // Signed 16-bit: -5555 means Off and disables the value; -5000 or lower, or 5998
                // or higher, is Out of Range; anything else is divided by mult, so -123 with mult
                // 10 gives "-12.3".
                case (int)ByteFormat.SF_2BYTE:
                    if (sensorElement.BitLength == 16)
                    {
                        sensorElement.Type = "System.Int16";
                        ProcessFieldElement(ref sensorElement, field);
                        int iTemp = int.Parse(sensorElement.Value);
                        if(iTemp == -5555)
                        {
                            sensorElement.Value = "Off";
                            sensorElement.Enable = false;
                            returnValue = false;
                        }
                        else if ((iTemp <= -5000 && iTemp != -5555) || iTemp >= 5998)
                        {
                            sensorElement.Value = OUTOFRANGE;
                            sensorElement.Enable = true;
                            inRange = false;
                            returnValue = false;
                        }
                        else
                        {
                            float temp = (float.Parse(sensorElement.Value, Utilities.culture) / mult);
                            sensorElement.Value = string.Format(Utilities.culture, "{0:0.0}", temp);
                            sensorElement.Enable = true;
                            returnValue = true;
                        }
                        
                    }
                    else
                    {
                        returnValue = false;
                    }
                    
                    break;
                // The unsigned byte is divided by a fixed 10 and mult is ignored: 205 gives
                // "20.5".
                case (int)ByteFormat.SF_1BYTE_NON_THERM:
                    if (sensorElement.BitLength == 8)
                    {
                        
                        sensorElement.Type = "System.Byte";
                        ProcessFieldElement(ref sensorElement, field);
                        double tempRes = double.Parse(sensorElement.Value,Utilities.culture);
                        tempRes = ((float)tempRes) / 10;
                        sensorElement.Value = string.Format(Utilities.culture, "{0:0.0}", tempRes);
                        sensorElement.Enable = true;
                        
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                    break;
                // System.Float_Two makes ProcessFieldElement divide the signed 16-bit raw value by
                // 32 and format it with one decimal. That text is parsed back and divided by mult,
                // so raw 800 gives 25.0 and then "2.5" with mult 10.
                case (int)ByteFormat.SF_FLOAT:
                    if (sensorElement.BitLength == 16)
                    {
                        sensorElement.Type = "System.Float_Two";
                        ProcessFieldElement(ref sensorElement, field);
                        float temp = (float.Parse(sensorElement.Value, Utilities.culture) / mult);
                        sensorElement.Value = string.Format(Utilities.culture, "{0:0.0}", temp);
                        sensorElement.Enable = true;
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                    break;
                // Same divide-by-18 byte decoding as SF_UBYTE, then divided by mult.
                case (int)ByteFormat.SF_BYTE:
                    if (sensorElement.BitLength == 8)
                    {
                        sensorElement.Type = "Float_Delta_Temp";
                        ProcessFieldElement(ref sensorElement, field);
                        float temp = (float.Parse(sensorElement.Value, Utilities.culture) / mult);
                        sensorElement.Enable = true;
                        sensorElement.Value = string.Format(Utilities.culture, "{0:0.0}", temp);
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                    break;
                // Same decoding as SF_FLOAT: the raw value is divided by 32, then by mult.
                case (int)ByteFormat.SF_INT:
                    if (sensorElement.BitLength == 16)
                    {
                        sensorElement.Type = "System.Float_Two";
                        ProcessFieldElement(ref sensorElement, field);
                        float temp = (float.Parse(sensorElement.Value, Utilities.culture) / mult);
                        sensorElement.Value = string.Format(Utilities.culture, "{0:0.0}", temp);
                        sensorElement.Enable = true;
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                    break;
                // Open/close values are read and discarded, and the element is disabled and marked
                // out of range.
                case (int)ByteFormat.SF_OPEN_CLOSE:
                    sensorElement.Value = "-999.9";
                    ObjdcxStream.ReadByteFromStream(0, sensorElement.BitLength / 8, ref data);
                    sensorElement.Enable = false;
                    inRange = false;
                    returnValue = false;
                    break;
                // Unknown formats read no bytes here, which matches the size 0 that
                // GetSizeFromFormat gives them.
                default:
                    sensorElement.Value = "-999.9";
                    sensorElement.Enable = false;
                    inRange = false;
                    returnValue = false;
                    break;

            }

            return returnValue;
        }

        /// <summary>
        /// Fills a field's elements from the stream. Fields 6 and 30 with 4 or 5 elements hold a
        /// bit mask of active alarm numbers, decoded into one element per set bit; any other field
        /// is read element by element. When either path collects elements, field 30 is swapped for
        /// layout 6 through the ref parameter, and alarm texts from fields 6 and 30 go to
        /// CData.AddAlarm.
        /// </summary>
        private void ProcessField(ref Field field, DLDCXHeader dcxheader)
        {
            ProcessFieldHeader(ref field, dcxheader);
            int noOfFieldElements = field.GetFieldElements().Length;
            // Only layouts with ID 6 or 30 and 4 or 5 elements take the mask path; every other
            // layout goes through the loop after this block.
            if (noOfFieldElements == 4 || noOfFieldElements == 5)
            {
				if (field.ID == "6" || field.ID == "30" )
                {
                    byte[] iByte = new byte[3];
                    int l =0;
                    if (field.ID == "6")
                    {
                        iByte = new byte[3];
                        // Field 6 carries a 3-byte mask and field 30 a 4-byte one; only the first
                        // 3 bytes form the mask.
                        l = ObjdcxStream.ReadByteFromStream(0, 3, ref iByte);
                    }
                    else if (field.ID == "30")
                    {
                        iByte = new byte[4];
                        l = ObjdcxStream.ReadByteFromStream(0, 4, ref iByte);
                    }
                       
                    if (l == (int)DCXStream.READMETHOD.END_OF_STREAM)
                    {
                        return;
                    }
                    long iNumberCode = 0;
                    // The mask is a little-endian 24-bit value, and each set bit i adds alarm
                    // number i, plus 70 for field 30. For example, bytes 0x05, 0x01, 0x00 set bits
                    // 0, 2 and 8, giving numbers 0, 2 and 8 for field 6 and 70, 72 and 78 for
                    // field 30.
                    iNumberCode = (iByte[2] << 16) + (iByte[1] << 8) + (iByte[0]);
                    long temp = 0;
                    int id = 0;
                    if (field.ID == "30")
                    {
                        id = 70;
                    }
                    byte[] bytearr = new byte[25];
                    int p = 0;
					for (int i = 0; i < 24; i++)
					{
						temp = 1 << i;
						if ((iNumberCode & temp) != 0)
						{
							bytearr[p] = Convert.ToByte(i + id);
							p++;
						}
					}
                    // Element 0 is copied unchanged as the first entry, so the collected list is
                    // never empty.
                    FieldElement dbfe = field.GetCloneFieldElement(0);
                    ArrayList elementArray = new ArrayList(p + 1);
                    elementArray.Add(dbfe);
					for (int i = 0; i < p; i++)
					{
						FieldElement dbfe1 = new FieldElement();
                        // Numbers pick a template element in groups of 8: 0 to 7 and 70 to 77 use
                        // element 1, 8 to 15 and 78 to 85 use element 2, and 16 to 23 and 86 to 89
                        // use element 3. Numbers 90 to 93 keep a new, empty element.
                        if ((bytearr[i] > 15) && (bytearr[i] < 24))
                        {
                            dbfe1 = field.GetCloneFieldElement(3);
                        }
                        else if ((bytearr[i] > 7) && (bytearr[i] < 16))
                        {
                            dbfe1 = field.GetCloneFieldElement(2);
                        }
                        else if (bytearr[i] < 8)
                        {
                            dbfe1 = field.GetCloneFieldElement(1);
                        }

                        if ((bytearr[i] > 69) && (bytearr[i] < 78))
                        {
                            dbfe1 = field.GetCloneFieldElement(1);
                        }
                        else if ((bytearr[i] > 77) && (bytearr[i] < 86))
                        {
                            dbfe1 = field.GetCloneFieldElement(2);
                        }
                        else if ((bytearr[i] > 85) && (bytearr[i] < 90))
                        {
                            dbfe1 = field.GetCloneFieldElement(3);
                        }
						
						// split this string by spaces
						char[] whitespace = new char[] {' ', '-', ' '};
						IFieldElementEnumeration[] ifee = dbfe1.GetEnumerations();

						
						// A template without enumerations adds nothing for this number.
						if(ifee!=null){
							bool ifee_Found = false;
						    foreach (IFieldElementEnumeration ifee_elem in ifee) {
								
								// An enumeration matches when its value text, with each
								// two-character \t sequence removed and the rest split at spaces
								// and hyphens, starts with the alarm number; "12 - text" matches
								// number 12.
								string[] splitString = ifee_elem.Value.ToString().Replace("\\t","").Split(whitespace);
									
							
								if (splitString.Length > 0)
								{
									if (splitString[0] == bytearr[i].ToString())
									{							
										dbfe1.Value = ifee_elem.Value;
										if (field.ID == "6" || field.ID == "30")
										{									
											// Each \t sequence in the stored text becomes four
											// spaces.
											dbfe1.Value = dbfe1.Value.Replace("\\t","    ");
										}								
										ifee_Found = true;
                                        elementArray.Add(dbfe1);
                                        break;
                                    }
                                }
							}
							
							// A number with no matching enumeration is stored as OUT OF RANGE,
							// except number 0, which is dropped.
							if( ifee_Found==false && Convert.ToInt32(bytearr[i]) > 0){
								dbfe1.Value = "OUT OF RANGE";
								elementArray.Add(dbfe1);
							}
						}

                    }
					
                    if ( elementArray.Count > 0 )
                    {
                        if (field.ID == "30")
                        {
                            // Field 30's output is stored under layout 6, and the caller's
                            // variable now refers to that layout.
                            byte id8 = 6;
                            field = objDCXField.GetField(id8);
                        }
                        field.SetFieldElements(elementArray);
                    }
					// Every non-empty value except the Occurance element's is reported to
					// CData.AddAlarm, but entries that contain OUT OF RANGE are left out.
					if (field.ID == "6" || field.ID == "30")
					{
					    FieldElement[] feArray = field.GetFieldElements() as FieldElement[];
					    for (int i = 0; i < feArray.Length; i++)
					    {
						    if (( !string.IsNullOrEmpty(feArray[i].Value) ) && 
							( feArray[i].Name != "Occurance")
						      )
						    {
								string value = feArray[i].Value.Replace("\\t","    ");
								if (!value.Contains("OUT OF RANGE"))
								{
						    		CData.AddAlarm(value);
								}
						    }
					    }
					}
                    return;
                }
            }

            // Generic path: each element is cloned and decoded in layout order, and only enabled
            // ones are kept.
            ArrayList elementList = new ArrayList(noOfFieldElements);
            for (int i = 0; i < noOfFieldElements; i++)
            {
                FieldElement element = field.GetCloneFieldElement(i);
                ProcessFieldElement(ref element, field);
				if (field.ID == "30" )
				{
					// In field 30, an Occurance value of 0 discards the elements gathered so far,
					// keeps only a copy of element 0, and sets the Occurance element's text to
					// \tNone.
					if(element.Name == "Occurance" 
					&& element.Value == "0" )
					{
						elementList.Clear();
						elementList.Add(field.GetCloneFieldElement(0));
						element.Text = "\\tNone";
					}
					else if( !string.IsNullOrEmpty(element.Value) )
					{
						element.Value = element.Value.Replace("\\t","    ");
					}
				}
                if (element.Enable == true)
				{
				    if (field.ID == "6" || field.ID == "30")
				    {
						if( !string.IsNullOrEmpty(element.Value) )
						{
							element.Value = element.Value.Replace("\\t","    ");
						}
				    }
                    elementList.Add(element);
				}
				
            }
		    if ( elementList.Count > 0)
		    {
				// As in the mask path, field 30 is stored under layout 6. Alarm texts are reported
				// here without the OUT OF RANGE check.
				if (field.ID == "30" ) 
				{
					byte id8 = 6;
					field = objDCXField.GetField(id8);
				}
                field.SetFieldElements(elementList);
		    }
			if (field.ID == "6" || field.ID == "30")
			{
			FieldElement[] feArray = field.GetFieldElements() as FieldElement[];
			for (int i = 0; i < feArray.Length; i++)
			{
			    if (( !string.IsNullOrEmpty(feArray[i].Value) ) && 
				( feArray[i].Name != "Occurance")
			      )
			    {
			        CData.AddAlarm(feArray[i].Value.Replace("\\t","    "));
			    }
			}
			}
        }

        /// <summary>
        /// Reads one element's bytes and turns them into Value, trying decodings in a fixed
        /// first-match order. An 8-bit element that is neither Float_Delta_Temp nor System.String
        /// is always read as a plain byte, whatever else its Type says. After decoding, an
        /// enumeration whose key text equals Value replaces it, so keys must match the decoded
        /// text, for example "11" for a Float_Delta_Temp byte of 200.
        /// </summary>
        private void ProcessFieldElement(ref FieldElement element, Field field)
        {
            // Heading elements and 0-bit elements read nothing and keep their Value.
            if (element.Name == "Heading")
            {
                return;
            }
            int length;
            int bitLength = element.BitLength;
            if (bitLength == 0)
            {
                return;
            }
            // Sub-byte fields read one whole byte; wider fields read BitLength / 8 bytes, so 24
            // bits read 3.
            if (bitLength < 8)
            {
                length = 1;
            }
            else
            {
                length = bitLength / 8;
            }

            byte[] data = new byte[length];
            // At end of stream, Value is left as it was.
            if (ObjdcxStream.ReadByteFromStream(element.ByteOffset, length, ref data) == (int)DCXStream.READMETHOD.END_OF_STREAM)
            {
                return;
            }
            if (IsByte(element))
            {
                Byte temp = data[0];
                element.Value = temp.ToString();
            }
            else if (IsString(element))
            {
                string temp = Utilities.ByteToString(data);
                // Trailing NUL bytes are trimmed, so all-NUL text becomes an empty Value; text
                // that still starts with a NUL after the trim leaves Value unchanged.
                temp =temp.TrimEnd(new char[1]); 
                if (!temp.StartsWith("\0", StringComparison.Ordinal))
                {
                    element.Value = temp;
                }
            }
            else if (IsBitField(element))
            {
                // The bits at BitOffset and BitLength are taken from the single byte read, through
                // GetBitFromByte.
                byte temp, temp1;
                int value = element.BitOffset;             
                temp = Byte.Parse(value.ToString());
                value = element.BitLength;
                temp1 = Byte.Parse(value.ToString());
                element.Value = GetBitFromByte(data[0],temp, temp1).ToString();
            }
            else if (Is3ByteDate(element))
            {
                // Day, month and two-digit year, split at 80 as in the enhanced header dates.
                int year = Int32.Parse(data[2].ToString());
                if (year < 80)
                {
                    year += 2000;
                }
                else
                {
                    year += 1900;
                }
                DateTime dtTemp = new DateTime(year, Int32.Parse(data[1].ToString()), Int32.Parse(data[0].ToString()));
                element.Value = dtTemp.ToString();
            }
            else if (IsSetPointFloat(element))
            {
                // A set point element whose name contains 1, 2 or 3 switches on that set point in
                // the filter; the digits are checked in that order, and only the first match
                // counts.
                if (element.Name.Contains("1"))
                {
                    SetPointFilter.EnableSetPoint(1, true);
                }
                else if (element.Name.Contains("2"))
                {
                    SetPointFilter.EnableSetPoint(2, true);
                }
                else if (element.Name.Contains("3"))
                {
                    SetPointFilter.EnableSetPoint(3, true);
                }

                // Signed 16-bit tenths for fields 1, 19 and 20 and hundredths for all others: raw
                // -180 gives "-18.0" or "-1.8".
                short temp = BitConverter.ToInt16(data, 0);
                float val;
                if (field.ID == "1" || field.ID == "19" ||
					field.ID == "20" )
                {
					val = temp / 10.0f;

                }
                else
                {
					val = temp / 100.0f;
                }
                element.Value = string.Format(Utilities.culture, "{0:0.0}", val);
            }
            else if (Is2ByteUInt(element))
            {
                UInt16 temp = BitConverter.ToUInt16(data, 0);
				
				element.Value = temp.ToString();
            }
            else if (Is2ByteInt(element))
            {
                int temp = BitConverter.ToInt16(data, 0);
                element.Value = temp.ToString();
            }
            else if (Is1ByteFloat(element))
            {
                Byte temp = data[0];
				
                element.Value = temp.ToString();
				
				// Integer division by 18 drops the fraction: raw 200 gives 11, and 17 gives 0.
				int a = int.Parse(element.Value);

                a = a/18;
				
				element.Value = a.ToString();
            }
            else if (Is2ByteFloat(element))
            {
                   // Signed 16-bit value divided by 32, with one decimal: raw 800 gives "25.0",
                   // and raw -16 gives "-0.5".
                   float temp = BitConverter.ToInt16(data, 0) /32.0f;
                   element.Value = string.Format(Utilities.culture, "{0:0.0}", temp);
            }
            IFieldElementEnumeration[] enums = element.GetEnumerations();
            if (enums != null)
            {
                foreach (IFieldElementEnumeration enumItem in enums)
                {
                    if (element.Value == enumItem.Key.ToString())
                    {
                        element.Value = enumItem.Value;
                        if (field.ID == "6" || field.ID == "30")
                        {
                            element.Value = element.Value.Replace("\\t","    ");
                            break;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Gives a field its virtual time, which never moves backwards, and inserts a Break Start
        /// and Break End pair at each gap. A gap is a move backwards, a move forward of more than
        /// twice the logging interval, or any field with ID 36. Forward moves advance the virtual
        /// time by the same amount, and a backward move advances it by 12 hours. For example, with
        /// a 1-hour interval, times 10:00, 11:30 and 15:00 give a break before 15:00, and a
        /// following 09:00 gets a break and virtual 03:00 of the next day.
        /// </summary>
        private void CalculateVTDate(ref Field objField,ref bool isFirstRec)
        {
			
			bool eventaddded = false;
			bool ignoreGap = false;
			DateTime virtualDatetime = DateTime.Parse(objField.ActualDateTime);
			
			if(objField.ID == "36")
			{
				ignoreGap = true;
			}
			
			// The config field (ID 51) sets the logging interval from its LoggingInterval value in
			// minutes; values other than 2, 5, 10, 15, 30, 60, 120 and 240 leave it unchanged.
			if(objField.ID == "51")
			{
				string interval;
				interval = "";
				foreach(FieldElement element in objField.GetFieldElements())
				{
					if(element.Name == "LoggingInterval")
					{						
					   interval = element.Value;
					   break;
					}
				}
				if(!string.IsNullOrEmpty(interval)) 
				{
					switch(interval)
					{
					 	case "2":
							m_timeSpan = TimeSpan.Parse("0:2:0");
					    	break;
				         case "5":
				         	m_timeSpan = TimeSpan.Parse("0:5:0");
				         	break;
						case "10":
							m_timeSpan = TimeSpan.Parse("0:10:0");
							break;
						case "15":
							m_timeSpan = TimeSpan.Parse("0:15:0");
						    break;
						case "30":
							m_timeSpan = TimeSpan.Parse("0:30:0");
						    break;
						case "60":
						    m_timeSpan = TimeSpan.Parse("1:0:0");
						    break;
						case "120":
							m_timeSpan = TimeSpan.Parse("2:0:0");
						    break;
						case "240":
						    m_timeSpan = TimeSpan.Parse("4:0:0");
						    break;
					}
				}
			}

			// The first field seeds both previous times, so its gap is zero.
			if (isFirstRecord)
			{
				m_PrevActDateTime = virtualDatetime;
				m_PrevVirtDateTime = virtualDatetime;
				isFirstRecord = false;
				lastValidDtTime = virtualDatetime;
			}

			TimeSpan difference = TimeSpan.Parse("00:00:00");
			if(virtualDatetime >= m_PrevActDateTime)
			{
				difference = virtualDatetime - m_PrevActDateTime;
			}
			else
			{
				difference = m_PrevActDateTime - virtualDatetime;
			}
			if ((virtualDatetime < m_PrevActDateTime || difference > (m_timeSpan + m_timeSpan)) || ignoreGap )
			{
				// Break Start takes the previous field's actual and virtual times. Break End takes
				// this field's actual time, with one second before that as its virtual time.
				Field tempField1 = new Field();
				Field tempField2 = new Field();
				tempField1.ActualDateTime = m_PrevActDateTime.ToString();
				tempField1.VirtualDateTime = m_PrevVirtDateTime.ToString();
				tempField1.ID = null;
				tempField1.Name = "Break Start";
				tempField1.Type = "Break";
				tempField2.ActualDateTime = virtualDatetime.ToString();
				tempField2.VirtualDateTime = virtualDatetime.Subtract(m_tsOneSecond).ToString();
				tempField2.ID = null;
				tempField2.Name = "Break End";
				tempField2.Type = "Break";
				DCXEventsDA.InsertFieldToTable(tempField1);
				DCXEventsDA.InsertFieldToTable(tempField2);
				ignoreGap = false;

				if(virtualDatetime >= m_PrevActDateTime)
				{
					difference = virtualDatetime - m_PrevActDateTime;
				}
				else
				{
					difference = m_PrevActDateTime - virtualDatetime;
					// For a backward move, the size of the jump plays no part: the hour and minute
					// work out to 11 hours 60 minutes or to 12 hours, a 12-hour step either way.
					int min = 0;
					int hr = 0;
					if (difference.Minutes != 0 )
					{
						min = 60 - min;
						hr = 23 - hr;

					}
					else
					{
						hr = 24 - hr;
					}
					if(hr > 12)
					{
						hr -= 12;
					}

					difference = new TimeSpan(hr, min, 0);

				}

				if (!ignoreGap)
				{
				    m_PrevVirtDateTime = m_PrevVirtDateTime.Add(difference);
				}
				else
				{
				    m_PrevVirtDateTime = m_PrevVirtDateTime.Add(difference);
				}

				eventaddded = true;
			}

			// An ID 36 field always goes through the break branch above, so its virtual time is
			// the advanced previous virtual time.
			if (objField.ID == "36")
			{
				if (!eventaddded)
				{
					ignoreGap = true;
					m_PrevVirtDateTime = m_PrevVirtDateTime.Add(difference);
				}

				objField.VirtualDateTime = m_PrevVirtDateTime.ToString();
			}
			else
			{
				if (!eventaddded)
				{
					m_PrevVirtDateTime = m_PrevVirtDateTime.Add(difference);
				}
				objField.VirtualDateTime = m_PrevVirtDateTime.ToString();	
			}

			// The previous actual time follows this field's own time even after a backward jump,
			// so the next gap is measured from it.
			m_PrevActDateTime = virtualDatetime;
			lastValidDtTime =virtualDatetime;
			eventaddded = false;			
        }

		/// <summary>
		/// Reloads CData's date lists with one virtual/actual pair per calendar day of actual time,
		/// taken from the per-field lists of CData.GetDates, which must be of equal length. Entries
		/// with an actual year below 1999 are skipped until the first valid one, which also becomes
		/// the start date. The end dates come from the last entries, whatever their year. For
		/// example, three entries on days 1, 1 and 2 keep the first and the third.
		/// </summary>
		private void SetCDataDates()
		{
			DateTime prevDateTime = new DateTime();
			CData.GetDates(out VirtualDateList, out ActualDateList);
			CData.VirtDateList.Clear();
			CData.ActualDateList.Clear();
            CData.VirtActualDateDic.Clear();
			if (VirtualDateList.Count > 0)
			{
				DateTime tempDate;

				bool bFirstTime = true;
				for (int i = 0; i < VirtualDateList.Count; i++)
				{
					// The first kept entry sets prevDateTime to its own date, so the day-change
					// check just after it does not add it twice.
					if (bFirstTime)
					{
						prevDateTime = ActualDateList[i];
                        
                        if (prevDateTime.Year < 1999) continue;

                        CData.StartDate = VirtualDateList[ i ];
                        CData.ActualStartDate = ActualDateList[i];
						CData.VirtDateList.Add(VirtualDateList[i]);
						CData.ActualDateList.Add(ActualDateList[i]);
						CData.AddToVADateList(VirtualDateList[i], ActualDateList[i]); 
						bFirstTime = false;
					}

					tempDate = ActualDateList[i];
					if ((prevDateTime.Day != tempDate.Day) || 
					    (prevDateTime.Month != tempDate.Month) || 
					    (prevDateTime.Year != tempDate.Year))
					{
						CData.VirtDateList.Add(VirtualDateList[i]);
						CData.ActualDateList.Add(ActualDateList[i]);
						CData.AddToVADateList(VirtualDateList[i], ActualDateList[i]); 
					}
					prevDateTime = tempDate;
				}
				CData.ActualEndDate = ActualDateList[VirtualDateList.Count-1];
                CData.EndDate = VirtualDateList[ VirtualDateList.Count - 1 ];
			}
		}

		private bool CheckWhetherActualDatePresent(DateTime newActualDate)
		{
			if (CData.ActualDateList == null)
			{
				return false;
			}

			int iCnt = CData.ActualDateList.Count;
			string newDateStr = newActualDate.ToShortDateString();
			for (int i = 0; i < iCnt; i++)
			{
				if (CData.ActualDateList[i].ToShortDateString() == newDateStr)
				{
					// actual date present in the list
					return true;
				}
			}
			return false;
		}

		private void CalculateVirtualDateTime(Field objField)
		{
			DateTime actualDate;
			DateTime virtualDate;
            if (objField.ID == "51")
            {
                string interval;
                interval = "";
                foreach (FieldElement element in objField.GetFieldElements())
                {
                    if (element.Name == "LoggingInterval")
                    {
                        interval = element.Value;
                        interval += " minutes";
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(interval))
                {
                    switch (interval)
                    {
                        case "2 minutes":
                            m_timeSpan = TimeSpan.Parse("0:2:0");
                            break;
                        case "5 minutes":
                            m_timeSpan = TimeSpan.Parse("0:5:0");
                            break;
                        case "10 minutes":
                            m_timeSpan = TimeSpan.Parse("0:10:0");
                            break;
                        case "15 minutes":
                            m_timeSpan = TimeSpan.Parse("0:15:0");
                            break;
                        case "30 minutes":
                            m_timeSpan = TimeSpan.Parse("0:30:0");
                            break;
                        case "1 hour":
                            m_timeSpan = TimeSpan.Parse("1:0:0");
                            break;
                        case "2 hours":
                            m_timeSpan = TimeSpan.Parse("2:0:0");
                            break;
                        case "4 hours":
                            m_timeSpan = TimeSpan.Parse("4:0:0");
                            break;
                    }
                }
            }

			virtualDate = DateTime.Parse(objField.VirtualDateTime);
			actualDate = DateTime.Parse(objField.ActualDateTime);

            if ( virtualDate.Year > 1900 && m_PrevActDateTime.Year == 1 )
            {
                m_PrevVirtDateTime = virtualDate;
				m_PrevActDateTime = actualDate;
				return;
            }

			if (virtualDate > m_PrevVirtDateTime)
			{
				TimeSpan difference = virtualDate - m_PrevVirtDateTime;
				if (difference > m_timeSpan)
				{
					difference = difference - new TimeSpan(difference.Days, 0, 0, 0);
					Field tempField1 = new Field();
					Field tempField2 = new Field();
					tempField1.ActualDateTime = m_PrevActDateTime.Add(m_tsOneSecond).ToString();
					tempField1.VirtualDateTime = m_PrevVirtDateTime.Add(m_tsOneSecond).ToString();
					tempField1.ID = null;
					tempField1.Name = "Break Start";
					tempField1.Type = "Break";
					tempField2.ActualDateTime = actualDate.Subtract(m_tsOneSecond).ToString();
					tempField2.VirtualDateTime = virtualDate.Subtract(m_tsOneSecond).ToString();
					tempField2.ID = null;
					tempField2.Name = "Break End";
					tempField2.Type = "Break";
					DCXEventsDA.InsertFieldToTable(tempField1);
					DCXEventsDA.InsertFieldToTable(tempField2);
				}
				m_PrevVirtDateTime = virtualDate;
				m_PrevActDateTime = actualDate;
			}
			
			VirtualDateList.Add(virtualDate);
			ActualDateList.Add(actualDate);
			
		}

		#region IsFieldtype bool functions

        /// <summary>
        /// Type names are compared by exact, case-sensitive string equality with the layout's Type
        /// text.
        /// </summary>
        private static bool IsString(IFieldElement element)
        {
            if (element.Type == "System.String")
            {
                return true;
            }

            return false;
        }

        private static bool Is2ByteFloat(IFieldElement element)
        {
            if (element.BitLength == 16 && element.Type == "System.Float_Two")
            {
                return true;
            }

            return false;
        }

        private static bool Is1ByteFloat(IFieldElement element)
        {
            if(element.BitLength == 8 && element.Type == "Float_Delta_Temp" )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any 8-bit element that is neither Float_Delta_Temp nor System.String counts as a plain
        /// byte, and ProcessFieldElement tests this before the other types.
        /// </summary>
        private static bool IsByte(IFieldElement element)
        {
            if (element.BitLength == 8 && element.Type != "Float_Delta_Temp" && element.Type != "System.String")
            {
                return true;
            }
            if (element.Type == "System.Byte"  && element.BitLength == 8)
            {
                return true;
            }
            
            return false;
        }

        private static bool Is3ByteDate(IFieldElement element)
        {
            if (element.BitLength == 24 && element.Type == "3ByteDate")
            {
                return true;
            }

            return false;
        }

        private static bool IsSetPointFloat(IFieldElement element)
        {
            if (element.BitLength == 16 && element.Type == "SetPoint_Type")
            {
                return true;
            }

            return false;
        }

        private static bool Is2ByteUInt(IFieldElement element)
        {
            if (element.BitLength == 16 && element.Type == "System.UInt16")
            {
                return true;
            }

            return false;
        }


        private static bool Is2ByteInt(IFieldElement element)
        {
            if (element.BitLength == 16 && element.Type == "System.Int16")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any BitLength below 8 is a bit field whatever its Type; ProcessFieldElement has already
        /// returned for 0.
        /// </summary>
        private static bool IsBitField(IFieldElement element)
        {
            if (element.BitLength < 8 )
            {
                return true;
            }

            return false;
        }
        #endregion
        
        
        #endregion

        #region IDCXConverter Members

        /// <summary>
        /// Stores the stream and layouts for the conversion, resets the previous actual and virtual
        /// times to the default year-1 value, and sets the one-second step; it must run before
        /// ConvertDCXtoXMLDCX.
        /// </summary>
        public int InitDCXFile(DCXStream _ObjdcxStream, DCXFields _objDCXField)
        {
            
            ObjdcxStream = _ObjdcxStream;
            objDCXField = _objDCXField;

			m_PrevVirtDateTime = new DateTime(); 
			m_PrevActDateTime = new DateTime();
			m_tsOneSecond = TimeSpan.Parse("0:0:1");

            return (int)DCXFile.CONVERTSTATUS.SUCCESS;

        }

        /// <summary>
        /// Closes the stream and clears the layouts; the converter needs InitDCXFile again before
        /// further use.
        /// </summary>
        public void CloseDCXFile()
        {
            ObjdcxStream.Close();
            objDCXField.ClearFields();
        }


        /// <summary>
        /// Runs the whole conversion. It prepares the event table and loads the sensor definitions,
        /// then reads records until the stream ends, dispatching each by type and reporting
        /// progress. Finally it commits the rows and rebuilds CData's date lists. An exception
        /// inside one record is swallowed, and reading resumes with a header at wherever the stream
        /// stands. The filters' bFileLoaded flags stay false throughout the load. Returns 0.
        /// </summary>
        public int ConvertDCXtoXMLDCX(ref XDCXData xdcxdata)
        {
			// The static extraction source and type are reset to empty before loading.
			if (ZAXConverter.ExtractionSource != null && ZAXConverter.ExtractionSource.Length > 0)
			{
				ZAXConverter.ExtractionSource = "";
			}
			
			if(ZAXConverter.ExtractionType != null && ZAXConverter.ExtractionType.Length > 0)
			{
				ZAXConverter.ExtractionType = "";
			}

			// DeleteData runs before insertion starts, and rows inserted during the loop are
			// committed by CommitInsertRows after it.
			DCXEventsDA.IntializeDCXDA();
            DCXEventsDA.DeleteData();
            DCXEventsDA.IntializeDCXEventsInsertion();
            _xdcxData = xdcxdata;
            
            xdcxdata.FileName = ObjdcxStream.GetFileName();
            DLDCXHeader dcxHeader;
            
			// Dictionary.Add throws on a SensorId already present, and that would stop the
			// conversion before any record is read.
			foreach (FieldElement element in objDCXField.GetField(Convert.ToByte(254)).GetFieldElements())
			{
				sensorsDict.Add(Int32.Parse(element.SensorId), element);
			}
               
			// The logging interval starts at one hour until a config field sets it, so gaps of
			// more than two hours start breaks.
			m_timeSpan = TimeSpan.Parse("1:00:00");
			ActualDateList = new List<DateTime>();
			VirtualDateList = new List<DateTime>();

            FileInfo fi = new FileInfo(xdcxdata.FileName);
			// Progress is posted after each further 1 percent of the file: a 250,000-byte file
			// posts every 2,500 bytes, and a file under 100 bytes gives 0 and posts after every
			// handled record.
			int iOnePercent = (int)(fi.Length * 0.01);
			long prevPos = 0;
			// The progress window is found by its title; a result of 0 means no window, and then
			// no messages are sent.
			int iHandle = FindWindow(null, "File Loading");
			
			EventFilter.bFileLoaded = false;
			SensorFilter.bFileLoaded = false;
			while (!ObjdcxStream.EndOfStream)
			{
				try
				{
					if (ReadDCXHeader(out dcxHeader) == (int)DCXFile.CONVERTSTATUS.END_OF_STREAM)
					{
						break;
					}

					switch (dcxHeader.Type)
					{
						case (int)Records.HEADER: //Header records
							ProcessHeaderRecordField(dcxHeader);
							break;
                        case (int)Records.ENH_HEADER: //Enhanced header records
                            ProcessENHHeaderRecord(dcxHeader);
                            break;
                        case (int)Records.CONFIG: //Config records
                            ProcessConfigRecordField(dcxHeader);
                            break;
                        case (int)Records.SETPTS: //SetPoint records
                            ProcessSetPointRecord(dcxHeader);
                            break;
                        case (int)Records.DAILY_DATA: // Daily records
						    ProcessDailyRecord(dcxHeader);
					        break;

                        // Other record types are skipped by their DataSize, and continue passes
                        // over the progress update for them.
                        default:
						    byte [] data = new byte[dcxHeader.DataSize];
						    ObjdcxStream.ReadByteFromStream(0, dcxHeader.DataSize, ref data);
						    continue;
					}
				}
				catch (Exception ex)
				{
				}

				// Progress uses the stream offset after each handled record.
				long lCurrPos = ObjdcxStream.GetCurrentOffset(); 
				if (lCurrPos - prevPos >= iOnePercent)
				{
					if (iHandle > 0)
					{
						PostMessage(iHandle, 0x410, (int)lCurrPos, (int)fi.Length);
					}
					prevPos = lCurrPos;
				}
			}
			// After the loop, set point 1 is always enabled, and the progress window gets the full
			// length as its position, then -1 and 0.
			SetPointFilter.EnableSetPoint(1, true);
			if (iHandle > 0)
			{
				PostMessage(iHandle, 0x410, (int)fi.Length, (int)fi.Length);
				PostMessage(iHandle, 0x410, -1, 0);
			}
            DCXEventsDA.CommitInsertRows();
			// CData's day lists are rebuilt after the rows are committed and before the filters
			// are marked loaded.
			SetCDataDates();
			EventFilter.bFileLoaded = true;
			SensorFilter.bFileLoaded = true;
            return 0;
        }

		/// <summary>
		/// Builds the configuration report from configByteData as entries of label, padding to 40
		/// columns and value, with a comma after all but the last, one entry per bit, low bit
		/// first. Bytes 0 and 1 are always reported; bytes 2 and 3 only when the version strings
		/// reach 3.20 and 3.05. For example, configByteData[0] = 0x21 shows Glow Time Short and
		/// CNF6 Truck, with the other byte-0 entries at their 0 value.
		/// </summary>
		public static StringBuilder GetCurrentConfigurationDetails()
		{
			StringBuilder strBuilder = new StringBuilder();
			if (configByteData != null)
			{
				strBuilder.Append("Glow Time:                              ");
				if ((configByteData[0] & 0x01) == 0x00)
					strBuilder.Append("Long ,");
				else
					strBuilder.Append("Short ,");
				strBuilder.Append("CDT:                                    ");
				if (((configByteData[0] & 0x02) >> 1) == 0)
					strBuilder.Append("Not Present ,");
				else
					strBuilder.Append("Present ,");
				strBuilder.Append("CNF3:                                   ");
				if (((configByteData[0] & 0x04) >> 2) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF4:                                   ");
				if (((configByteData[0] & 0x08) >> 3) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF5:                                   ");
				if (((configByteData[0] & 0x10) >> 4) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF6:                                   ");
				if (((configByteData[0] & 0x20) >> 5) == 0)
					strBuilder.Append("Trailer ,");
				else
					strBuilder.Append("Truck ,");
				strBuilder.Append("CNF7:                                   ");
				if (((configByteData[0] & 0x40) >> 6) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("Evaporator Fan Drive:                   ");
				if (((configByteData[0] & 0x80) >> 7) == 0)
					strBuilder.Append("Belt Drive ,");
				else
					strBuilder.Append("Electric Motor ,");
				strBuilder.Append("Out Of Range:                           ");
				if ((configByteData[1] & 0x01) == 0x00)
					strBuilder.Append("Alarm Only ,");
				else
					strBuilder.Append("Alarm and Shutdown ,");
				strBuilder.Append("CNF10:                                  ");
				if (((configByteData[1] & 0x02) >> 1) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF11:                                  ");
				if (((configByteData[1] & 0x04) >> 2) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF12:                                  ");
				if (((configByteData[1] & 0x08) >> 3) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF13:                                  ");
				if (((configByteData[1] & 0x10) >> 4) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF14:                                  ");
				if (((configByteData[1] & 0x20) >> 5) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF15:                                  ");
				if (((configByteData[1] & 0x40) >> 6) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF16:                                  ");
				if (((configByteData[1] & 0x80) >> 7) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
			}
			if(u3Version!=string.Empty && Convert.ToDouble(u3Version) >= 3.20 && u2Version !=string.Empty && Convert.ToDouble(u2Version) >= 3.05)	
			{
				strBuilder.Append("CNF17:                                  ");
				if ((configByteData[2] & 0x01) == 0x00)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF18:                                  ");
				if (((configByteData[2] & 0x02) >> 1) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF19:                                  ");
				if (((configByteData[2] & 0x04) >> 2) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF20:                                  ");
				if (((configByteData[2] & 0x08) >> 3) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF21:                                  ");
				if (((configByteData[2] & 0x10) >> 4) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF22:                                  ");
				if (((configByteData[2] & 0x20) >> 5) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF23:                                  ");
				if (((configByteData[2] & 0x40) >> 6) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF24:                                  ");
				if (((configByteData[2] & 0x80) >> 7) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF25:                                  ");
				if ((configByteData[3] & 0x01) == 0x00)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF26:                                  ");
				if (((configByteData[3] & 0x02) >> 1) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF27:                                  ");
				if (((configByteData[3] & 0x04) >> 2) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF28:                                  ");
				if (((configByteData[3] & 0x08) >> 3) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF29:                                  ");
				if (((configByteData[3] & 0x10) >> 4) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF30:                                  ");
				if (((configByteData[3] & 0x20) >> 5) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF31:                                  ");
				if (((configByteData[3] & 0x40) >> 6) == 0)
					strBuilder.Append("Off ,");
				else
					strBuilder.Append("On ,");
				strBuilder.Append("CNF32:                                  ");
				if (((configByteData[3] & 0x80) >> 7) == 0)
					strBuilder.Append("Off ");
				else
					strBuilder.Append("On ");
			}
			
			return strBuilder;
		}

		/// <summary>
		/// Reads bit 5 of configByteData[0], the CNF6 entry, where 1 is Truck; the result is false
		/// until an enhanced header has supplied configuration bytes.
		/// </summary>
		private static bool isTruckAtTime()
		{
			bool isTruck = false;
			if (isConfigDataPresent)
			{
				if (((configByteData[0] & 0x20) >> 5) == 0)
					isTruck = false;
				else
					isTruck = true;
			}
			return isTruck;
		}

		/// <summary>
		/// Builds the functional parameter report from functionalByteData in the same label,
		/// padding and value form. Some settings combine bits across bytes or with the truck bit of
		/// the configuration bytes. A bit pattern with no case adds the label with no value, for
		/// example 3 in the MOP Select or Out Of Range bits.
		/// </summary>
		public static StringBuilder GetCurrentFunctionalParamDetailsDetails()
		{
			StringBuilder strBuilder = new StringBuilder();

			int iTempData = 0;
			iTempData = (functionalByteData[2] & 0x08);

			strBuilder.Append("Defrost Interval:                       ");
			switch (functionalByteData[0] & 0x03)
			{
				case 0:
					strBuilder.Append("1.5 hours ,");
					break;
				case 1:
					strBuilder.Append("3.0 hours ,");
					break;
				case 2:
					strBuilder.Append("6.0 hours ,");
					break;
				case 3:
					strBuilder.Append("12.0 hours ,");
					break;
			}
			bool isTruck = isTruckAtTime();
			strBuilder.Append("Air Speed:                              ");
			// High Air shows when bit 2 differs from the truck flag. Otherwise a truck shows City
			// Speed and a trailer Normal Air: bit 1 on a trailer or bit 0 on a truck gives High
			// Air, and bit 1 on a truck gives City Speed.
			bool isHighAir = Convert.ToBoolean((functionalByteData[0] & 0x04) >> 2);
			if ((isHighAir == true && isTruck == false) || (isHighAir == false && isTruck == true))
			{
				strBuilder.Append("High Air ,");
			}
			else if (isTruck == true)
			{
				strBuilder.Append("City Speed ,");
			}
			else
			{
				strBuilder.Append("Normal Air ,");
			}
			strBuilder.Append("On Time:                                ");
			// On time combines bit 3 of byte 0 with bit 3 of byte 2: 0 and 0 give 1 minute, 0 and
			// 1 give 4, 1 and 0 give 4, and 1 and 1 give 7.
			switch ((functionalByteData[0] & 0x08) >> 3)
			{
				case 0:
					if (iTempData == 0)
					{
						strBuilder.Append("1 minute ,");
					}
					else
					{
						strBuilder.Append("4 minutes ,");
					}
					break;

				case 1:
					if (iTempData == 0)
					{
						strBuilder.Append("4 minute ,");
					}
					else
					{
						strBuilder.Append("7 minutes ,");
					}
					break;
			}
			strBuilder.Append("Off Time:                               ");

			byte tStatus;

			// The off time combines bits 4 and 5 of byte 0 with bit 2 of byte 2, moved up to bit 6,
			// shifted down by 4. The byte 2 bit gives value 4, the 90 minute setting.
			tStatus = (byte)((functionalByteData[0] & 0x30) | ((functionalByteData[2] & 0x04) << 4));
			tStatus = (byte)(tStatus >> 4);
			// With the byte 2 bit set and bits 4 and 5 not both zero, the value is 5 to 7 and no
			// off time is shown; bits 4 and 5 both set on their own give 3, which is 45 minutes.
			switch (tStatus)
			{
				case 0:
					strBuilder.Append("10 minutes ,");
					break;
				case 1:
					strBuilder.Append("20 minutes ,");
					break;
				case 2:
					strBuilder.Append("30 minutes ,");
					break;
				case 3:
					strBuilder.Append("45 minutes ,");
					break;
				case 4:
					strBuilder.Append("90 minutes ,");
					break;
			}

			strBuilder.Append("Probe Configuration:                    ");
			switch ((functionalByteData[0] & 0x40) >> 6)
			{
				case 0:
					strBuilder.Append("Remote Probe ,");
					break;
				case 1:
					strBuilder.Append("Supply Probe ,");
					break;
			}
			strBuilder.Append("Temperature Units:                      ");
			switch ((functionalByteData[0] & 0x80) >> 7)
			{
				case 0:
					strBuilder.Append("Degrees F ,");
					break;
				case 1:
					strBuilder.Append("Degrees C ,");
					break;
			}
			strBuilder.Append("MOP Select:                             ");
			switch (functionalByteData[1] & 0x03)
			{
				case 0:
					strBuilder.Append("MOP STD ,");
					break;
				case 1:
					strBuilder.Append("-5 PSIG Offset ,");
					break;
				case 2:
					strBuilder.Append("+4 PSIG Offset ,");
					break;
			}
			strBuilder.Append("Restart Mode:                           ");
			switch ((functionalByteData[1] & 0x04) >> 2)
			{
				case 0:
					strBuilder.Append("Temp Start ,");
					break;
				case 1:
					strBuilder.Append("Time Start ,");
					break;
			}
			strBuilder.Append("Code/English:                           ");
			switch ((functionalByteData[1] & 0x08) >> 3)
			{
				case 0:
					strBuilder.Append("English ,");
					break;

				case 1:
					strBuilder.Append("Code ,");
					break;
			}
			
			strBuilder.Append("Unit Run Selection:                     ");
			switch ((functionalByteData[1] & 0x10) >> 4)
			{
				case 0:
					strBuilder.Append("Start/Stop ,");
					break;

				case 1:
					strBuilder.Append("Continuous ,");
					break;
			}
			strBuilder.Append("Continuous Start Mode:                  ");
			switch ((functionalByteData[1] & 0x20) >> 5)
			{
				case 0:
					strBuilder.Append("Manual Operation ,");
					break;

				case 1:
					strBuilder.Append("Auto Operation ,");
					break;
			}
			strBuilder.Append("Out Of Range:                           ");
			switch (functionalByteData[2] & 0x03)
			{
				case 0x00:
					strBuilder.Append("A ,");
					break;

				case 0x01:
					strBuilder.Append("B ,");
					break;

				case 0x02:
					strBuilder.Append("C ,");
					break;
			}
			
			return strBuilder;
		}
		#endregion

		
		/// <summary>
		/// Fields of the 13-byte record header in read order. DataSize is the length of the body
		/// that follows and is used to skip bodies that are not decoded; Year is the two-digit
		/// header byte.
		/// </summary>
		public struct DLDCXHeader
		{
			public string delimiter;
			public short Type;
			public UInt16 DataSize;
			public byte Day;
			public byte Month;
			public byte Year;
		}
		/// <summary>
		/// Fixed part of an event in a daily record: id, the length of the rest of the event, hour
		/// and minute.
		/// </summary>
		private struct EventHeader
		{
			public byte eventID;
			public byte length;
			public byte hour;
			public byte min;
		}
		
		/// <summary>
		/// Fixed part of a sensor block in a daily record: sensor id, hour, minute, length and
		/// count of values, held as ints so the time can be clamped and passed to DateTime.
		/// </summary>
		private struct SensorHeader
		{
			public int sensorID;
			public int hour;
			public int minute;
			public int length;
			public int numOfSensors;
		}


	}
}
