/*
 * Decodes a binary stream of "##"-marked records into Field rows and the date lists that report
 * views read. InitDCXFile binds the stream and field catalog, resets the timing state and picks
 * the target store (CData for the zdx format, CDataZAX otherwise); it must run before
 * ConvertDCXtoXMLDCX. The conversion loop finds and verifies each record with ReadZAXHeaderRecord,
 * then rewinds to the record body and loads it into a ZenithDCXCache. ProcessField and
 * ProcessFieldElement turn the bytes into element text, and CalculateVirtualDateTime maps the
 * record's clock onto a continuous virtual timeline, inserting break rows where time jumps. Queued
 * rows are committed once the stream is exhausted, while the static GetExtractSumm walks a file
 * separately to build an extraction summary.
 */
using System;
using System.Collections.Generic;
using Document;
using System.Collections;
using Renritia.Common;
using System.IO;
using System.Globalization;
using System.Data.SQLite;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Renritia.Document
{
    /// <summary>
    /// Instance state carries the previous actual and virtual times and the logging interval from
    /// one record to the next. InitDCXFile resets these timing fields, but it does not reset
    /// prevDefrostDateTime or the static extraction fields.
    /// </summary>
    public class ZAXConverter:IDCXConverter
    {
        /// <summary>
        /// Filled by ReadDCXHeader and ReadZAXHeader from a ten-byte header: two marker bytes, the
        /// field id, a four-byte time, a source byte and a two-byte length. The three string
        /// members are set only by ReadNewZDXHeader from text lines.
        /// </summary>
        public struct DCXHeader
        {
            public byte[] HeaderID;
            public byte FieldID;
            public DateTime Time;
            public byte CommSource;
            public ushort Length;
            public string ExtractionMethod;
            public string ExtractionType;
            public string SoftwareRevision;
        }

        /// <summary>
        /// Holds the checksum byte and tail tag that ReadDCXTailer reads from the last two bytes of
        /// a record.
        /// </summary>
        public struct DCXTailer
        {
            public byte CheckSum;
            public byte TailerTag;
        }


        /// <summary>
        /// Filled by ProcessZaxHeader. Length counts the record's data bytes plus the two tail
        /// bytes, because ReadZAXHeaderRecord reads exactly Length bytes and takes the last two as
        /// checksum and tag.
        /// </summary>
        public struct ZAXHeader
        {
            public byte[] HeaderID;
            public byte FieldID;
            public DateTime Time;
            public byte CommSource;
            public ushort Length;

        }

        /// <summary>
        /// The shared zTail instance is written by ReadZAXHeaderRecord just before
        /// CalculateCheckSum reads its CheckSum, so those two steps must stay in that order.
        /// </summary>
        public struct ZAXTail
        {
            public byte CheckSum;
            public byte TailerTag;
        }

        /// <summary>
        /// Set by InitDCXFile and read by every header and element reader in this class.
        /// </summary>
        DCXStream ObjdcxStream;
        /// <summary>
        /// Field catalog that maps a field id to its element layout; SetModelNumber re-initializes
        /// it with the model's own database.
        /// </summary>
        DCXFields objDCXField;
        /// <summary>
        /// Becomes true once SetModelNumber has run, which keeps it to one run per InitDCXFile. The
        /// flag also lets ProcessFieldElement update the set-point filter for field 0.
        /// </summary>
        bool nDCXFileNameSet = false;
        /// <summary>
        /// Sentinel that matches the -1 that ReadByteFromStream returns when no more bytes can be
        /// read.
        /// </summary>
        int EOF = -1;
        /// <summary>
        /// The actual and virtual times of the last record that moved the clock, as kept by
        /// CalculateVirtualDateTime.
        /// </summary>
        DateTime m_PrevActDateTime;
        DateTime m_PrevVirtDateTime;
        DateTime m_CurVirtualTime;
        /// <summary>
        /// Logging interval taken from field 0 or 26. It stays a zero TimeSpan until such a record
        /// has been decoded.
        /// </summary>
        TimeSpan m_timeSpan;
        /// <summary>
        /// One-second offset used to place break markers just inside a gap.
        /// </summary>
        TimeSpan m_tsOneSecond;
        CultureInfo culture = Renritia.Common.Utilities.culture;
        bool loggerEnabled = false;
        /// <summary>
        /// Virtual time, truncated to the minute, of the last defrost start. Its default value
        /// means no start has been seen yet.
        /// </summary>
        DateTime prevDefrostDateTime = new DateTime();// defrost event calculation
        /// <summary>
        /// Static values written by ReadNewZDXHeader and GetExtractSumm, shared by all instances.
        /// </summary>
        public static string ExtractionMethod = "";
        public static string ExtractionSource = "";
        public static string SoftwareRevision = "";
        public static string ExtractionType = "";
        public static bool isDecimalDisplayForSetPoint = true;

        public ZAXConverter()
        {
            culture = Renritia.Common.Utilities.culture;
        }

        #region File Open/Close
        DCXTailer dt = new DCXTailer();
        /// <summary>
        /// Offset returned by GetStartOffset for the current file.
        /// </summary>
        int FileStartOffset = 0;
        ZAXTail zTail=new ZAXTail();
        /// <summary>
        /// Set by ReadNewZDXHeader from the "Extraction Time" line.
        /// </summary>
        public static DateTime ExtractionDate;
        /// <summary>
        /// Always returns 0. Besides storing the stream and catalog, it clears the timing state and
        /// the model flag, so calling it again before a new conversion starts that file from
        /// scratch.
        /// </summary>
        public int InitDCXFile(DCXStream _ObjdcxStream, DCXFields _objDCXField)
        {
            ObjdcxStream = _ObjdcxStream;
            objDCXField = _objDCXField;
            DCXModel.Initialize();
            if (loggerEnabled)
            {
                Logger.Initialize();
            }

            m_PrevActDateTime = new DateTime();
            m_PrevVirtDateTime = new DateTime();
            m_CurVirtualTime = new DateTime();
            m_timeSpan = new TimeSpan();
            m_tsOneSecond = new TimeSpan();
            // The TimeSpan created on the line above is replaced here with exactly one second.
            m_tsOneSecond = TimeSpan.Parse("0:0:1");
            nDCXFileNameSet = false;
            // zdx is true only when Utilities.checkFormat holds the text of the Renritia enum
            // member; every store and table choice below follows this flag.
            zdx = Renritia.Common.Utilities.checkFormat == Enumerations.DCXFormatType.Renritia.ToString();
            return 0;
        }

        /// <summary>
        /// A .zdx file (the Renritia format) goes to the store of CData, which its report views
        /// read; a .zax file goes to the store of CDataZAX.
        /// </summary>
        bool zdx = false;

        /// <summary>
        /// Sends a row to the zdx or the ZAX insertion queue. Rows are queued until
        /// ConvertDCXtoXMLDCX commits them.
        /// </summary>
        private void InsertField(Field field)
        {
            if (zdx)
                DCXEventsDA.InsertFieldToTable(field);
            else
                DCXEventsDA.InsertFieldToTableForZAX(field);
        }

        /// <summary>
        /// Records a virtual/actual time pair in whichever store matches the current format.
        /// </summary>
        private void AddToVADateList(DateTime virtDateTime, DateTime actDateTime)
        {
            if (zdx)
                CData.AddToVADateList(virtDateTime, actDateTime);
            else
                CDataZAX.AddToVADateList(virtDateTime, actDateTime);
        }

        /// <summary>
        /// Each member is checked for null, so this is harmless before InitDCXFile or when called
        /// twice.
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
        #endregion

        #region Conversion
        /// <summary>
        /// Always returns 0. Each record is handled inside its own try block, so a record that
        /// throws is logged and skipped while the loop goes on. SetModelNumber runs outside that
        /// block, so its "Invalid Data File" exception reaches the caller.
        /// </summary>
        public int ConvertDCXtoXMLDCX(ref XDCXData xdcxdata)
        {
            bool bFirstRecord = true;
            if (zdx)
            {
                DCXEventsDA.IntializeDCXDA();
                // Clears the rows left by a previous conversion before any new rows are queued.
                DCXEventsDA.DeleteData();
                DCXEventsDA.IntializeDCXEventsInsertion();
                // The model's field 0 enables the set points that the graphs and the table show.
                SetModelNumber();
            }
            else
            {
                DCXEventsDA.IntializeZAXDA();
                DCXEventsDA.DeleteDataForZAX();
                DCXEventsDA.IntializeZAXEventsInsertion();
            }
            TimeSpan _ts, _ts1;
            DateTime prevVirtDateTime = new DateTime(), virtDateTime = new DateTime(), prevActualDateTime = new DateTime();
            DateTime actDateTime = new DateTime();
            ZAXHeader lDCXHeader;
            // One cache is reused for every record; Initialize reloads it for each record's
            // length.
            ZenithDCXCache DCXCache = new ZenithDCXCache();
            dt = new DCXTailer();
            zTail = new ZAXTail();
            xdcxdata.FileName = ObjdcxStream.GetFileName();
            // Read again from the file on disk by name, independently of the open stream.
            FileStartOffset = GetStartOffset(ObjdcxStream.GetFileName());
            // The loop also ends when ReadZAXHeaderRecord returns -1, meaning no further valid
            // record could be found.
            while (!ObjdcxStream.EndOfStream)
            {
                try
                {
                    if (ReadZAXHeaderRecord(out lDCXHeader) == -1)
                        break;
                    // After verification the stream sits just past the record's data and tail.
                    // Stepping back Length bytes returns it to the first data byte, so the cache
                    // loads that record. Example: header ends at 100 and Length is 20, so the
                    // stream is at 120 and goes back to 100.
                    long _Rec_Pointer = ObjdcxStream.GetCurrentOffset();
                    ObjdcxStream.SetCurrentOffset(_Rec_Pointer - lDCXHeader.Length);
                    DCXCache.Initialize(lDCXHeader.Length, ref ObjdcxStream);

                    // The filter state is read before the step below can change it.
                    bool blnIsEnabledEvent = EventFilter.GetEventEnabled(lDCXHeader.FieldID);
                    Field lField = objDCXField.GetField(lDCXHeader.FieldID);
                    // A .zdx keeps the events that GetField enables, as a .dcx does: the views of
                    // CData show them.
                    if (blnIsEnabledEvent == false && !zdx)
                        EventFilter.SetEventEnabled(lDCXHeader.FieldID, false);
                    // Outside diagnostic mode, fields 54, 55 and 57 are disabled in the event
                    // filter each time one of them is read.
                    if (!Utilities.blnIsDiagMode)
                    {
                        if (lDCXHeader.FieldID == 54 || lDCXHeader.FieldID == 57 || lDCXHeader.FieldID == 55)
                        {
                            EventFilter.SetEventEnabled(lDCXHeader.FieldID, false);
                        }
                    }
                    // Ids above 72, except 254, and id 67 are skipped here. Such records add no
                    // row and do not move the virtual clock or the date lists.
                    if (lDCXHeader.FieldID > 72 && lDCXHeader.FieldID != 254)
                        continue;
                    if (lDCXHeader.FieldID == 67)
                        continue;
                    // ProcessField returns false when an element failed to decode or no element
                    // was kept. The record still drives the virtual clock and date lists below,
                    // but no row is inserted for it.
                    bool blnIsProcessed = ProcessField(ref lField, lDCXHeader, ref DCXCache);
                    // The views of CData list the sensors that the sensor filter has as available.
                    if (zdx && blnIsProcessed && lField.Type == "Sensor")
                    {
                        foreach (FieldElement element in lField.GetFieldElements())
                        {
                            SensorFilter.AddSensor(element.Name, element);
                            SensorFilter.SetSensorEnabled(element.Name, true);
                        }
                    }
                    // Sets lField.VirtualDateTime. Any break rows it inserts are queued ahead of
                    // this field's own row.
                    CalculateVirtualDateTime(ref lField, bFirstRecord, ref xdcxdata);
                    // Both times are stored as strings by ToString and parsed back here, so the
                    // parse relies on the same culture.
                    virtDateTime = DateTime.Parse(lField.VirtualDateTime);
                    actDateTime = DateTime.Parse(lField.ActualDateTime);
                    // Compares only the hour, minute and second parts of the elapsed actual and
                    // virtual time. A break shifts the virtual clock and makes them differ.
                    // Example: actual 10:00 to 09:00 the next day is 23 h, virtual advances 1 h,
                    // and the pair is recorded.
                    _ts = actDateTime.Subtract(prevActualDateTime);
                    _ts1 = virtDateTime.Subtract(prevVirtDateTime);
                    if (_ts.Hours != _ts1.Hours || _ts.Minutes != _ts1.Minutes || _ts.Seconds != _ts1.Seconds)
                    {
                        AddToVADateList(virtDateTime, actDateTime);
                    }
                    // Field 23 carries defrost events, which get their duration text here.
                    if (lField.ID == "23")
                        assignAppropriateDefrostText(ref lField);
                    if (blnIsProcessed)
                        InsertField(lField);
                    if (zdx)
                    {
                        // ActualEndDate always takes the latest record's time, while EndDate keeps
                        // the largest virtual time seen so far.
                        CData.ActualEndDate = actDateTime;
                        if (CData.EndDate <= virtDateTime)
                            CData.EndDate = virtDateTime;
                        // CData keeps one date a day: its views show the file a day at a time.
                        if (CData.ActualDateList.Count == 0 || CData.ActualDateList[CData.ActualDateList.Count - 1].Date != actDateTime.Date)
                        {
                            CData.ActualDateList.Add(actDateTime);
                            CData.VirtDateList.Add(virtDateTime);
                        }
                        if (bFirstRecord == true)
                        {
                            CData.StartDate = virtDateTime;
                            CData.ActualStartDate = actDateTime;
                        }
                    }
                    else
                    {
                        CDataZAX.ActualEndDate = actDateTime;
                        if (CDataZAX.EndDate <= virtDateTime)
                            CDataZAX.EndDate = virtDateTime;
                        // The ZAX store gets one entry per record, unlike the one-per-day rule
                        // used for zdx.
                        CDataZAX.ActualDateList.Add(actDateTime);
                        CDataZAX.VirtDateList.Add(virtDateTime);
                        if (bFirstRecord == true)
                        {
                            CDataZAX.StartDate = virtDateTime;
                            CDataZAX.ActualStartDate = actDateTime;
                        }
                    }
                    // bFirstRecord is cleared only at the end of a record that did not throw. If
                    // the first record fails, the next one is treated as first and sets the start
                    // dates.
                    if (bFirstRecord == true)
                    {
                        AddToVADateList(virtDateTime, actDateTime);
                        bFirstRecord = false;
                    }
                    // Kept for the elapsed-time comparison on the next record.
                    prevVirtDateTime = virtDateTime;
                    prevActualDateTime = actDateTime;
                }
                catch (Exception ex)
                {
                    Renritia.Common.CANLogger.WriteLog(ex.ToString());
                }
            }
            // Closes the list with the last record's times. With no records these are default
            // DateTime values.
            AddToVADateList(virtDateTime, actDateTime);
            // Rows queued by InsertField, break markers included, are written only here.
            if (zdx)
                DCXEventsDA.CommitInsertRows();
            else
                DCXEventsDA.CommitInsertRowsForZAX();
            return 0;
        }

        /// <summary>
        /// Seeks to lastValidatedPosition and reads one byte at a time until two consecutive 0x23
        /// bytes appear. On success it returns 0 with the stream just past the pair and the pair
        /// copied into the buffer. A lone 0x23 followed by another byte cannot start a pair, so
        /// scanning simply goes on from the next byte.
        /// </summary>
        private int FindReadZaxHeaderBytes(long lastValidatedPosition, byte[] tenByteBuff)
        {

            ObjdcxStream.SetCurrentOffset(lastValidatedPosition);

            int errorCode;

            do
            {
                byte[] tmp = new byte[1];
                byte[] tmp1 = new byte[1];
                errorCode = ObjdcxStream.ReadByteFromStream(0, 1, ref tmp);
                if (errorCode == EOF)
                    return EOF;

                if (tmp[0] == 0x23)
                {
                    errorCode = ObjdcxStream.ReadByteFromStream(0, 1, ref tmp1);
                    if (errorCode == EOF)
                        return EOF;

                    if (tmp1[0] == 0x23)
                    {
                        tenByteBuff[0] = (byte)0x23;
                        tenByteBuff[1] = (byte)0x23;
                        break;
                    }

                }


            } while ((errorCode) != -1);                   // END of while

            return 0;
        }

        /// <summary>
        /// Reads the eight bytes that follow the marker, giving ten header bytes in all: field id,
        /// a four-byte time, a source byte and a two-byte length. Multi-byte values use
        /// BitConverter, so they are taken in the machine's byte order.
        /// </summary>
        private int ProcessZaxHeader(ref ZAXHeader zHeader, ref byte[] tenByteBuff)
        {

            // The marker is copied out first because the buffer is overwritten by the reads below.
            zHeader.HeaderID = new byte[2];
            zHeader.HeaderID[0] = tenByteBuff[0];
            zHeader.HeaderID[1] = tenByteBuff[1];
            if (ObjdcxStream.ReadByteFromStream(0, 1, ref tenByteBuff) == EOF)
                return EOF;
            zHeader.FieldID = tenByteBuff[0];

            if (ObjdcxStream.ReadByteFromStream(0, 7, ref tenByteBuff) == EOF)
                return EOF;

            uint t = BitConverter.ToUInt32(tenByteBuff, 0);
            // The value counts seconds from the 2009 baseline used by ManagedDateTimeConvertor.
            zHeader.Time = ManagedDateTimeConvertor(t);

            zHeader.CommSource = tenByteBuff[4];
            byte[] temp = new byte[2];
            Array.Copy(tenByteBuff, 5, temp, 0, 2);
            zHeader.Length = BitConverter.ToUInt16(temp, 0); ;

            return 0;
        }

        /// <summary>
        /// Loops until a candidate passes all checks: a length of 2 to 5000, a full read of Length
        /// bytes, a tail tag of 0x25 and a checksum that sums to 0. Each rejection moves the search
        /// start one byte past the previous start, so a rejected marker lying further ahead is
        /// found again until the start passes it. On success it returns 0 with the stream just
        /// after the record's tail.
        /// </summary>
        private int ReadZAXHeaderRecord(out ZAXHeader zHeader)
        {
            byte[] tenByteBuff = new byte[10];
            zHeader = new ZAXHeader();
            try
            {
                bool isVerified;

                long lastValidatedPosition = ObjdcxStream.GetCurrentOffset();

                do
                {

                    int errorCode = FindReadZaxHeaderBytes(lastValidatedPosition, tenByteBuff);
                    if (errorCode == EOF)
                        return EOF;

                    errorCode = ProcessZaxHeader(ref zHeader, ref tenByteBuff);

                    // Length 0 or 1 would make the tail indexing below fail. The 5000 cap limits
                    // how much is read for a header that is likely false.
                    if (zHeader.Length > 5000 || zHeader.Length < 2 || errorCode == EOF)
                    {

                        isVerified = false;
                        lastValidatedPosition++;

                    }
                    else
                    {
                        var DataAndTail = new byte[zHeader.Length];
                        errorCode = ObjdcxStream.ReadByteFromStream(0, zHeader.Length, ref DataAndTail);
                        if (errorCode == EOF)
                        {
                            isVerified = false;
                            lastValidatedPosition++;
                        }
                        else
                        {
                            // Example: Length 12 gives ten data bytes at indexes 0 to 9, the
                            // checksum at index 10 and the tag at index 11.
                            zTail.TailerTag = DataAndTail[zHeader.Length - 1];
                            zTail.CheckSum = DataAndTail[zHeader.Length - 2];

                            if (zTail.TailerTag != 0x25)
                            {
                                isVerified = false;
                                lastValidatedPosition++;
                            }
                            else
                            {
                                if (CalculateCheckSum(DataAndTail) == 0)
                                    isVerified = true;
                                else
                                {
                                    isVerified = false;
                                    lastValidatedPosition++;
                                }
                            }
                        }
                    }

                } while (isVerified == false);

            }
            catch (Exception ex)
            {
                Renritia.Common.CANLogger.WriteLog(ex.ToString());
                // An exception ends the search and is reported as EOF, so the caller stops reading.
                return EOF;
            }
            return 0;
        }

        /// <summary>
        /// Adds the data bytes, excluding the last two, with byte wrap-around, then adds the stored
        /// checksum from zTail. A valid record totals 0. Example: data 0x10 and 0x20 sum to 0x30; a
        /// stored 0xD0 gives 0x100, which wraps to 0. Header bytes are not included in the sum.
        /// </summary>
        private byte CalculateCheckSum(byte[] dataAndTailBytes)
        {

            byte checkSum = 0;
            for (int byteStreamLength = 0; byteStreamLength < dataAndTailBytes.Length - 2; byteStreamLength++)
            {
                checkSum = (byte)(checkSum + dataAndTailBytes[byteStreamLength]);
            }
            checkSum = (byte)(checkSum + zTail.CheckSum);
            return checkSum;

        }
        #region Virtual Date Calculation
        
        /// <summary>
        /// Maps the record's actual time onto the virtual timeline. A forward step of up to twice
        /// the logging interval advances the virtual time by the same amount. A larger forward
        /// step, or a step backwards, is treated as a break and gets a pair of break rows. An equal
        /// time leaves the virtual clock where it was.
        /// </summary>
        private void CalculateVirtualDateTime(ref Field objField, bool bFirstRecord, ref XDCXData xdcxdata)
        {
            
            // Fields 0 and 26 carry the logging interval as text, which ProcessField has already
            // left in the element. Text outside the listed cases keeps the previous interval.
            if (objField.ID == "0" || objField.ID == "26")
            {
                string L = "";
                foreach (FieldElement element in objField.GetFieldElements())
                {
                    if (element.Name == "LoggingInterval")
                    {
                        L = element.Value;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(L))
                {
                    switch (L)
                    {
                        case "1 minute":
                            m_timeSpan = TimeSpan.Parse("0:1:0");
                            break;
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
                m_timeSpan.Add(m_timeSpan);
            }
            DateTime curActDateTime = DateTime.Parse(objField.ActualDateTime);
            // On the first record both clocks start at the record's actual time, so the equal-time
            // branch below gives virtual equal to actual.
            if (bFirstRecord)
            {
                m_PrevActDateTime = curActDateTime;
                m_PrevVirtDateTime = curActDateTime;
            }
            if (curActDateTime > m_PrevActDateTime)
            {
                TimeSpan ts = curActDateTime.Subtract(m_PrevActDateTime);
                // Until an interval is known m_timeSpan is zero, so any forward step takes this
                // branch. Example with a 5-minute interval: 10:00 to 10:30 is 30 min, more than 10
                // min, so it counts as a break.
                if (ts > m_timeSpan + m_timeSpan)
                {
                    // Drops whole days, then takes one day minus the remainder. Example: a
                    // 30-minute gap leaves 30 min, and 1 day minus 30 min is 23 h 30 min, which is
                    // added to the previous virtual time.
                    ts = ts - new TimeSpan(ts.Days, 0, 0, 0);
                    ts = TimeSpan.Parse("1.00:00:0") - ts;
                    m_CurVirtualTime = m_PrevVirtDateTime.Add(ts);
                    Field startField = new Field();
                    Field endField = new Field();
                    // The break rows sit one second inside the gap on both timelines and have no
                    // id, so they never match a catalog field.
                    startField.ActualDateTime = m_PrevActDateTime.Add(m_tsOneSecond).ToString();
                    startField.VirtualDateTime = m_PrevVirtDateTime.Add(m_tsOneSecond).ToString();
                    startField.ID = null;
                    startField.Name = "Break Start";
                    startField.Type = "Break";
                    
                    endField.ActualDateTime = curActDateTime.Subtract(m_tsOneSecond).ToString();
                    endField.VirtualDateTime = m_CurVirtualTime.Subtract(m_tsOneSecond).ToString();
                    endField.ID = null;
                    endField.Name = "Break End";
                    endField.Type = "Break";
                    InsertField(startField);
                    InsertField(endField);
                }
                else
                {
                    m_CurVirtualTime = m_PrevVirtDateTime.Add(ts);
                }
                m_PrevVirtDateTime = m_CurVirtualTime;
                m_PrevActDateTime = curActDateTime;
                objField.VirtualDateTime = m_CurVirtualTime.ToString();
            }
            else if (curActDateTime < m_PrevActDateTime)
            {
                // Backward step: the same day-remainder rule applies. Example: previous 12:00 and
                // current 11:00 gives 1 h, so the virtual time advances by 23 h.
                TimeSpan ts = m_PrevActDateTime.Subtract(curActDateTime);
                ts = ts - new TimeSpan(ts.Days, 0, 0, 0);
                ts = TimeSpan.Parse("1.00:00:0") - ts;
                m_CurVirtualTime = m_PrevVirtDateTime.Add(ts);
                Field startField = new Field();
                Field endField = new Field();
                startField.ActualDateTime = m_PrevActDateTime.Add(m_tsOneSecond).ToString();
                startField.VirtualDateTime = m_PrevVirtDateTime.Add(m_tsOneSecond).ToString();
                startField.ID = null;
                startField.Name = "Break Start";
                startField.Type = "Break";
                
                endField.ActualDateTime = curActDateTime.Subtract(m_tsOneSecond).ToString();
                // Unlike the forward case, the end marker's virtual time is not moved back by a
                // second.
                endField.VirtualDateTime = m_CurVirtualTime.ToString();
                endField.ID = null;
                endField.Name = "Break End";
                endField.Type = "Break";
                InsertField(startField);
                InsertField(endField);
                objField.VirtualDateTime = m_CurVirtualTime.ToString();
                m_PrevVirtDateTime = m_CurVirtualTime;
                m_PrevActDateTime = curActDateTime;
            }
            else
            {
                // No clock change, so the stored previous times stay as they are.
                objField.VirtualDateTime = m_PrevVirtDateTime.ToString();
            }
        }
        #endregion
        //Converts a count of seconds from the 1st Jan 2009 baseline into a DateTime.
        public static DateTime ManagedDateTimeConvertor(uint time)
        {
            // Example: 3600 gives 2009-01-01 01:00:00.
            return new DateTime(2009, 1, 1).AddSeconds(time);
        }
        /// <summary>
        /// Saves the stream offset, reads headers until field 0, decodes that record's elements
        /// until UnitModelNumber, and loads the field database for that model. It then restores the
        /// offset and sets the flag. If no field 0 is found it throws "Invalid Data File".
        /// </summary>
        private void SetModelNumber()
        {
            string szModelNumber;
            DCXHeader lDCXHeader;
            ZenithDCXCache DCXCache = new ZenithDCXCache();
            if (nDCXFileNameSet == false)
            {
                long _Rec_Pointer = ObjdcxStream.GetCurrentOffset();
                 
                int iRead;
                do
                {
                    // ReadDCXHeader performs no length or checksum check; each header's record is
                    // loaded into the cache so that the next header read starts after it.
                    if ((iRead = ReadDCXHeader(out lDCXHeader)) == -1)
                        break;
                    DCXCache.Initialize(lDCXHeader.Length, ref ObjdcxStream);
                                          
                }
                while (lDCXHeader.FieldID != 0 && lDCXHeader.FieldID != 0x00);

                // A read that ran out of records leaves an empty header behind; it is no field 0.
                if (iRead != -1 && lDCXHeader.FieldID == 0x00)
                {
                    Field lField = objDCXField.GetField(lDCXHeader.FieldID);
                    int iNoOfItems = lField.GetFieldElements().Length;

                    for (int Index = 0; Index < iNoOfItems; Index++)
                    {
                        FieldElement ldcxFldElement = lField.GetFieldElements()[Index] as FieldElement;
                        // nDCXFileNameSet is still false here, so this decoding does not touch the
                        // set-point filter.
                        ProcessFieldElement(ref ldcxFldElement, ref lField, ref DCXCache);
                        if (ldcxFldElement.Name == "UnitModelNumber")
                        {
                            szModelNumber = ldcxFldElement.Value;
                            szModelNumber = szModelNumber.TrimEnd();
                            // An empty or unknown model falls back to the fixed model name so that
                            // a field database is still loaded.
                            if (string.IsNullOrEmpty(szModelNumber))
                                szModelNumber = "NDL233N0AFA";
                            try
                            {
                                DCXModel.SetDCXFileName(szModelNumber);
                            }
                            catch (Exception)
                            {
                                szModelNumber = "NDL233N0AFA";
                                DCXModel.SetDCXFileName(szModelNumber);
                                
                            }
                            // Replaces the catalog for the rest of the conversion. The GetField
                            // calls in the main loop then use this model's layouts.
                            objDCXField.Initialize(Application.StartupPath + "\\Database\\" + DCXModel.DCXFileName);
                            break;
                        }
                    }
                }
                else
                {
                    throw new Exception("Invalid Data File");
                }

                // Restores the offset so the main loop starts reading from where it stood before
                // this look-ahead.
                ObjdcxStream.SetCurrentOffset(_Rec_Pointer);
                nDCXFileNameSet = true;
            }
        }


        /// <summary>
        /// If the first two bytes are not 0x23 0x23, it steps back and scans byte by byte. After a
        /// 0x23 followed by another byte, it steps back one byte so that byte is examined again. It
        /// then reads the field id, the four-byte time, the source byte and the two-byte length,
        /// and returns -1 if any read fails.
        /// </summary>
        private int ReadDCXHeader(out DCXHeader dh)
        {
            byte[] headers = new byte[4];
            dh = new DCXHeader();
            int RetValue = ObjdcxStream.ReadByteFromStream(0, 2, ref headers);
            // The four-byte buffer is reused for every header part, so each value is taken out
            // before the next read.
            if (headers[0] != 0x23 || headers[1] != 0x23)
            {
                ObjdcxStream.SetCurrentOffset(ObjdcxStream.GetCurrentOffset() - 2);
                do
                {
                    byte[] tmp = new byte[1];
                    byte[] tmp1 = new byte[1];
                    RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref tmp);
                    if (tmp[0] == 0x23)
                    {
                        RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref tmp1);
                        if (tmp1[0] == 0x23)
                        {
                            headers[0] = (byte)0x23;
                            headers[1] = (byte)0x23;
                            break;
                        }
                        ObjdcxStream.SetCurrentOffset(ObjdcxStream.GetCurrentOffset() - 1);
                    }

                } while ((RetValue) != -1);
            }

            if (RetValue == -1)
                return -1;
            dh.HeaderID = new byte[2];
            dh.HeaderID[0] = headers[0];
            dh.HeaderID[1] = headers[1];
            RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref headers);
            if (RetValue == -1)
                return -1;
            dh.FieldID = headers[0];

            RetValue = ObjdcxStream.ReadByteFromStream(0, 4, ref headers);
            if (RetValue == -1)
                return -1;
            UInt32 t = BitConverter.ToUInt32(headers, 0);
            dh.Time = ManagedDateTimeConvertor(t);

            RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref headers);
            if (RetValue == -1)
                return -1;
            dh.CommSource = headers[0];

            RetValue = ObjdcxStream.ReadByteFromStream(0, 2, ref headers);
            if (RetValue == -1)
                return -1;
            byte[] temp = new byte[2];
            Array.Copy(headers, 0, temp, 0, 2);
            dh.Length = BitConverter.ToUInt16(temp, 0); ;

            return 0;
        }
        #region Reead ZAX Header
        /// <summary>
        /// Uses the same marker scan and ten-byte layout as ReadDCXHeader and returns -1 on any
        /// failed read. There is no length, tail or checksum check.
        /// </summary>
        private int ReadZAXHeader(out DCXHeader dh)
        {
            byte[] headers = new byte[5];
            dh = new DCXHeader();
            int RetValue = ObjdcxStream.ReadByteFromStream(0, 2, ref headers);
            if (headers[0] != 0x23 || headers[1] != 0x23)
            {
                ObjdcxStream.SetCurrentOffset(ObjdcxStream.GetCurrentOffset() - 2);
                do
                {
                    byte[] tmp = new byte[1];
                    byte[] tmp1 = new byte[1];
                    RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref tmp);
                    if (tmp[0] == 0x23)
                    {
                        RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref tmp1);
                        if (tmp1[0] == 0x23)
                        {
                            headers[0] = (byte)0x23;
                            headers[1] = (byte)0x23;
                            break;
                        }
                        ObjdcxStream.SetCurrentOffset(ObjdcxStream.GetCurrentOffset() - 1);
                    }

                } while ((RetValue) != -1);
            }

            if (RetValue == -1)
                return -1;
            dh.HeaderID = new byte[2];
            dh.HeaderID[0] = headers[0];
            dh.HeaderID[1] = headers[1];
            RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref headers);
            if (RetValue == -1)
                return -1;
            dh.FieldID = headers[0];

            RetValue = ObjdcxStream.ReadByteFromStream(0, 4, ref headers);
            if (RetValue == -1)
                return -1;
            UInt32 t = BitConverter.ToUInt32(headers, 0);
            dh.Time = ManagedDateTimeConvertor(t);

            RetValue = ObjdcxStream.ReadByteFromStream(0, 1, ref headers);
            if (RetValue == -1)
                return -1;
            dh.CommSource = headers[0];

            RetValue = ObjdcxStream.ReadByteFromStream(0, 2, ref headers);
            if (RetValue == -1)
                return -1;
            byte[] temp = new byte[2];
            Array.Copy(headers, 0, temp, 0, 2);
            dh.Length = BitConverter.ToUInt16(temp, 0);
            return 0;
        }
        #endregion

        /// <summary>
        /// Reads text lines until a line begins with a NUL byte. Each line is split on ':', and the
        /// lines named "Extraction Time", "Extraction Method", "Extraction Type" and "Micro
        /// Software Revision" fill the header and the matching static fields.
        /// </summary>
        private int ReadNewZDXHeader(out DCXHeader dh)
        {
            byte[] byteBuff = new byte[1];
            dh = new DCXHeader();
            string str = "";
            if (ObjdcxStream.ReadByteFromStream(0, 1, ref byteBuff) == -1)
                return -1;

            while (byteBuff[0] != '\0')
            {
                while (byteBuff[0] != '\n')
                {
                    str += Utilities.ByteToString(byteBuff);
                    ObjdcxStream.ReadByteFromStream(0, 1, ref byteBuff);
                }

                string[] arr = str.Split(':');
                if (arr[0] == "Extraction Time")
                {
                    // Example: "Extraction Time:24/03/15 10:30" splits into "24/03/15 10" and
                    // "30". The first slash part, given a "20" prefix when two characters or
                    // fewer, becomes the year, the second the month and the third the day. That
                    // yields 2024-03-15 10:30.
                    string dy = arr[1].Split(' ')[0].Split('/')[0];
                    string mn = arr[1].Split(' ')[0].Split('/')[1];
                    string year = arr[1].Split(' ')[0].Split('/')[2];

                    string hh = arr[1].Split(' ')[1];
                    string min = arr[2];

                    if (dy.Length <= 2)
                        dy = "20" + dy;

                    try
                    {
                        dh.Time = new DateTime(Convert.ToInt32(dy.Trim()), Convert.ToInt32(mn.Trim()), Convert.ToInt32(year.Trim()), Convert.ToInt32(hh.Trim()), Convert.ToInt32(min.Trim()), 0);
                        ExtractionDate = dh.Time;
                    }
                    catch (Exception)
                    {
                        // If the numbers do not form a valid date, ExtractionDate takes the
                        // default time left in dh.
                        ExtractionDate = dh.Time;
                    }
                }
                else if (arr[0] == "Extraction Method")
                {
                    dh.ExtractionMethod = arr[1];
                    ExtractionSource = arr[1];
                }
                else if (arr[0] == "Extraction Type")
                {
                    dh.ExtractionType = arr[1];
                    ExtractionType = arr[1];
                }
                else if (arr[0] == "Micro Software Revision")
                {
                    dh.SoftwareRevision = arr[1];
                    SoftwareRevision = arr[1];
                }
                Field lField = objDCXField.GetField((byte)0x8e);

                str = "";
                ObjdcxStream.ReadByteFromStream(0, 1, ref byteBuff);
            }
            return 0;
        }
        #endregion

        #region DCX Header
        /// <summary>
        /// Stamps the actual time, then decodes each catalog element from the cached record and
        /// keeps those still enabled. Field 66 is special: type and count elements read earlier
        /// steer the later bitmap and value elements, so the catalog's element order matters.
        /// Returns false on a failed element or when nothing is kept; any other exception is
        /// swallowed and reported as true.
        /// </summary>
        private bool ProcessField(ref Field field, ZAXHeader zaxHeader, ref ZenithDCXCache DCXCache)
        {
            try
            {
                if (loggerEnabled)
                {
                    Logger.WriteString(zaxHeader.Time.ToString() + "---" + field.ID + "---" + field.Name + "---" + zaxHeader.Length.ToString());
                }
                ProcessFieldHeader(ref field, zaxHeader);

                int iNoOfElements = field.GetFieldElements().Length;
                ArrayList listFieldElements = new ArrayList(iNoOfElements);
                string strCompartmentType = "";
                Field fieldToLookup = null;
                int AOValidBits = 0;
                int AIValidBits = 0;
                int DIValidBits = 0;
                int DOValidBits = 0;
                int SNSRValidBits = 0;
                for (int iFieldIndex = 0; iFieldIndex < iNoOfElements; iFieldIndex++)
                {
                    FieldElement element = field.GetCloneFieldElement(iFieldIndex);
                    if (field.ID == "66")
                    {
                        if (element.Name == "BitMapAI")
                        {
                            // The analog-input bitmap, and everything after it, is used only when
                            // the compartment type read earlier is "Analog input"; otherwise the
                            // element loop ends here.
                            if (strCompartmentType != "Analog input")
                                break;
                            element.Enable = true;
                            // Each bitmap chooses a lookup field (0xfe to 0xfb) whose elements the
                            // following Values element decodes. Values and AOValues use whichever
                            // lookup field the latest bitmap chose.
                            fieldToLookup = objDCXField.GetField(Convert.ToByte(0xfe));
                            ProcessType(ref element, ref fieldToLookup, ref DCXCache, AIValidBits);
                            continue;
                        }
                        else if (element.Name == "BitMapAO")
                        {
                            element.Enable = true;
                            fieldToLookup = objDCXField.GetField(Convert.ToByte(0xfd));
                            ProcessType(ref element, ref fieldToLookup, ref DCXCache, AOValidBits);
                            continue;
                        }
                        else if (element.Name == "BitMapDI")
                        {
                            element.Enable = true;
                            fieldToLookup = objDCXField.GetField(Convert.ToByte(0xfc));
                            ProcessType(ref element, ref fieldToLookup, ref DCXCache, DIValidBits);
                            continue;
                        }
                        else if (element.Name == "BitMapDO")
                        {
                            element.Enable = true;
                            fieldToLookup = objDCXField.GetField(Convert.ToByte(0xfb));
                            ProcessType(ref element, ref fieldToLookup, ref DCXCache, DOValidBits);
                            continue;
                        }
                        else if (element.Name == "Values")
                        {
                            FillType(ref fieldToLookup, ref DCXCache, ref listFieldElements);
                            continue;
                        }
                        else if (element.Name == "AOValues")
                        {
                            element.BitLength = SNSRValidBits;
                            FillType(ref fieldToLookup, ref DCXCache, ref listFieldElements);
                            continue;
                        }
                        else if (element.Name == "DIValues")
                        {
                            // The DI and DO elements are added to the list first and get their
                            // values afterwards. This works because FieldElement is a reference
                            // type, so the list holds the same objects that ProcessTypeDI updates.
                            FillTypeDI(ref fieldToLookup, ref DCXCache, ref listFieldElements);
                            ProcessTypeDI(ref element, ref fieldToLookup, ref DCXCache, DIValidBits);
                            continue;
                        }
                        else if (element.Name == "DOValues")
                        {
                            FillTypeDI(ref fieldToLookup, ref DCXCache, ref listFieldElements);
                            ProcessTypeDI(ref element, ref fieldToLookup, ref DCXCache, DOValidBits);
                            continue;
                        }
                    }
                    if (ProcessFieldElement(ref element, ref field, ref DCXCache) == false)
                        return false;
                    if (field.ID == "66")
                    {
                        // Type and count elements drive the layout but are hidden from the output.
                        // The ValidBits counts are excluded by name on the add below.
                        if (element.Name == "Type")
                        {
                            strCompartmentType = element.Value;
                            element.Enable = false;
                        }
                        if (element.Name == "DOType")
                        {
                            strCompartmentType = element.Value;
                            element.Enable = false;
                        }
                        if (element.Name == "DIType")
                        {
                            strCompartmentType = element.Value;
                            element.Enable = false;
                        }
                        if (element.Name == "AOType")
                        {
                            strCompartmentType = element.Value;
                            element.Enable = false;
                        }
                        if (element.Name == "ValidBits" && element.Value != null)
                        {
                            AIValidBits = Convert.ToInt32(element.Value);
                        }
                        if (element.Name == "DIValidBits" && element.Value != null)
                        {
                            DIValidBits = Convert.ToInt32(element.Value);
                        }
                        if (element.Name == "DOValidBits" && element.Value != null)
                        {
                            DOValidBits = Convert.ToInt32(element.Value);
                        }
                        if (element.Name == "AOValidBits" && element.Value != null)
                        {
                            AOValidBits = Convert.ToInt32(element.Value);
                        }
                    }
                    if (element.Enable && element.Name != "ValidBits" && element.Name != "DIValidBits" && element.Name != "DOValidBits" && element.Name != "AOValidBits")
                    {
                        listFieldElements.Add(element);
                    }
                }
                // Replaces the field's elements with the decoded list. An empty list makes the
                // caller skip the row.
                if (listFieldElements.Count > 0)
                    field.SetFieldElements(listFieldElements);
                else
                    return false;
            }
            catch (Exception)
            {
            }
            return true;
        }


        /// <summary>
        /// Reads just enough bytes for validBitSize bits at the element's offset. Only for
        /// BitMapAI, bit i enables element i of the lookup field. Example: 8 bits with byte 0x05
        /// gives "00000101", reversed to "10100000", so elements 0 and 2 are enabled and 1 and 3 to
        /// 7 are disabled. Other bitmaps are read but change nothing, and exceptions are swallowed.
        /// </summary>
        private void ProcessType(ref FieldElement element, ref Field field, ref ZenithDCXCache DCXCache, int validBitSize)
        {
            try
            {
                byte[] validBits = new byte[CalculateByteArrayLengthForValidBits(validBitSize)];

                DCXCache.ReadByteFromStream(element.ByteOffset, validBits.Length, ref validBits);

                char[] chrByteBits = ByteToStringConversion(validBits);

                if (element.Name == "BitMapAI")
                {

                    Array.Reverse(chrByteBits);

                    for (int chrLength = 0; chrLength < chrByteBits.Length; chrLength++)
                    {
                        if (chrLength < field.Element.Length)
                        {
                            if (chrByteBits[chrLength] == '1')
                            {
                                field.Element[chrLength].Enable = true;
                            }
                            else
                            {
                                field.Element[chrLength].Enable = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same read as ProcessType, but each lookup element gets "1" or "0" from bit i. Example:
        /// byte 0x05 sets elements 0 and 2 to "1" and the rest to "0". Elements beyond the bit
        /// count keep their values, and exceptions reach ProcessField's catch.
        /// </summary>
        private void ProcessTypeDI(ref FieldElement element, ref Field field, ref ZenithDCXCache DCXCache, int validBitSize)
        {
            byte[] validBits = new byte[CalculateByteArrayLengthForValidBits(validBitSize)];

            DCXCache.ReadByteFromStream(element.ByteOffset, validBits.Length, ref validBits);
            
            char[] chrByteBits = ByteToStringConversionDI(validBits);


            for (int fieldLength = 0; fieldLength < field.Element.Length; fieldLength++)
            {
                if (fieldLength < chrByteBits.Length)
                {
                    if (chrByteBits[fieldLength] == '1')
                    {
                        field.Element[fieldLength].Value = "1";
                    }
                    else
                    {
                        field.Element[fieldLength].Value = "0";
                    }
                }
            }
        }
         
        /// <summary>
        /// Bits rounded up to whole bytes: 0 gives 0, 8 gives 1, 9 gives 2.
        /// </summary>
        private int CalculateByteArrayLengthForValidBits(int validBitsSize)
        {
            int byteSize = 0;
            int temp = validBitsSize % 8;
            byteSize = validBitsSize / 8;
            if (temp > 0)
                byteSize++;
            return byteSize;
        }

        /// <summary>
        /// Decodes each enabled element of the lookup field from the current record and appends it.
        /// It stops at the first failed element and returns false.
        /// </summary>
        private bool FillType(ref Field field, ref ZenithDCXCache DCXCache, ref ArrayList ElementsList)
        {
            for (int index = 0; index < field.Element.Length; index++)
            {
                FieldElement element = field.Element[index] as FieldElement;
                if (element.Enable)
                {
                    if (ProcessFieldElement(ref element, ref field, ref DCXCache) == false)
                        return false;
                    ElementsList.Add(element);
                }
            }
            return true;
        }

        /// <summary>
        /// Appends enabled lookup elements without decoding them; ProcessTypeDI fills in their
        /// values afterwards.
        /// </summary>
        private bool FillTypeDI(ref Field field, ref ZenithDCXCache DCXCache, ref ArrayList ElementsList)
        {
            for (int index = 0; index < field.Element.Length; index++)
            {
                FieldElement element = field.Element[index] as FieldElement;
                if (element.Enable)
                {
                    ElementsList.Add(element);
                }
            }
            return true;
        }

        

        private string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Each byte becomes eight characters, most significant bit first. Example: 0x05 gives
        /// "00000101".
        /// </summary>
        private char[] ByteToStringConversion(byte[] validbits)
        {
            string input = "";
            for (int checkData = 0; checkData < validbits.Length; checkData++)
            {
                input = input + Convert.ToString(validbits[checkData], 2).PadLeft(8, '0');
            }


            return input.ToCharArray();              
            
        }

        /// <summary>
        /// Reverses the whole string, so index 0 is the least significant bit of the last byte.
        /// Example: 0x05 gives "10100000".
        /// </summary>
        private char[] ByteToStringConversionDI(byte[] validbits)
        {
            string input = "";
            for (int checkData = 0; checkData < validbits.Length; checkData++)
            {
                input = input + Convert.ToString(validbits[checkData], 2).PadLeft(8, '0');
            }
            
            return Reverse(input).ToCharArray();
        }

        

        /// <summary>
        /// Stored with ToString under the current culture and parsed back by DateTime.Parse in the
        /// conversion loop.
        /// </summary>
        private void ProcessFieldHeader(ref Field field, ZAXHeader zaxheader)
        {
            try
            {
                field.ActualDateTime = zaxheader.Time.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the last two bytes of the record from the cache, then restores the cache offset so
        /// element reads are not disturbed.
        /// </summary>
        private void ReadDCXTailer(ref DCXHeader dh, ref DCXTailer dcxTailer, ref ZenithDCXCache DCXCache)
        {
            long temp = DCXCache.GetCurrentOffset();
            byte[] byteBuffer = new byte[2];
            DCXCache.ReadByteFromStream(dh.Length - 2, 2, ref byteBuffer);
            dcxTailer.CheckSum = byteBuffer[0];
            dcxTailer.TailerTag = byteBuffer[1];
            DCXCache.SetCurrentOffset(temp);
        }

        /// <summary>
        /// Reads the element's bytes and turns them into text according to its type and bit length,
        /// then maps the text through the element's enumerations. Zero bits, a failed read or a
        /// disabled element return true and leave the value as it was. Any exception returns false,
        /// possibly after a partial update.
        /// </summary>
        private bool ProcessFieldElement(ref FieldElement element, ref Field field, ref ZenithDCXCache DCXCache)
        {
            if (loggerEnabled)
            {
                Logger.WriteString("\t" + element.SensorId + element.Name + "---" + element.BitLength.ToString());
            }
            bool ret = true;
            int _Byte;
            int iNoOfBytes;

            try
            {
                
                if (element.Type == "System.VarChar")
                {
                    // A VarChar takes the whole record data, which is the cache length minus the
                    // two tail bytes, counted in bits.
                    iNoOfBytes = (DCXCache.Length - 2) * 8;
                }
                else
                {
                    iNoOfBytes = element.BitLength;
                }
                if (iNoOfBytes == 0)
                    return ret;
                // Bit fields narrower than a byte still read one whole byte. Other lengths are
                // truncated to whole bytes, so 12 bits reads 1 byte.
                if (iNoOfBytes < 8)
                {
                    _Byte = 1;
                }
                else
                {
                    _Byte = iNoOfBytes / 8;
                }

                byte[] ReadByteBuff = new byte[_Byte];
                int RetValue = 0;

                if (DCXCache.Initialised == true)
                {
                    // The bound counts ByteOffset from the cache's current offset and keeps the
                    // read out of the two tail bytes. When it fails, the error is logged and
                    // decoding goes on with the zero-filled buffer.
                    if (DCXCache.GetCurrentOffset() + _Byte + element.ByteOffset <= DCXCache.Length - 2)
                        RetValue = DCXCache.ReadByteFromStream(element.ByteOffset, _Byte, ref ReadByteBuff);
                    else
                    {
                        DCXError.LogDCXError("Length of the field is more than Actual Length", Convert.ToByte(field.ID), m_PrevVirtDateTime, m_PrevActDateTime);
                    }
                }
                else
                    RetValue = ObjdcxStream.ReadByteFromStream(element.ByteOffset, _Byte, ref ReadByteBuff);

                if (RetValue == -1)
                    return ret;

                if (element.Enable == false)
                    return ret;
                // Once the model is known, each compartment set-point element present in field 0
                // enables its set point. Enable is always true here because disabled elements
                // returned above.
                if (nDCXFileNameSet == true && field.ID == "0")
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


                // The branch order decides the decoder: any 8-bit type except Float_Delta_Temp is
                // taken as a plain byte before any later 8-bit test.
                if (IsByte(element))
                {
                    byte retVal = ReadByteBuff[0];
                    element.Value = retVal.ToString();
                    // Release numbers get a two-digit format, so 5 becomes "05".
                    if (!string.IsNullOrEmpty(element.Name) && (element.Name.Contains("TestRel") || element.Name.Contains("MajorRel") || element.Name.Contains("MinorRel")))
                        element.Value = string.Format(culture, "{0:0,0}", retVal);
                }
                else if (IsString(element))
                {
                    string strRetVal = Utilities.ByteToString(ReadByteBuff);
                    strRetVal = strRetVal.TrimEnd('\0');
                    // A string whose first byte is NUL leaves the previous value in place.
                    if (!strRetVal.StartsWith("\0", StringComparison.Ordinal))
                        element.Value = strRetVal;
                }

                else if (IsInteger(element))
                {

                    element.Value = (BitConverter.ToInt32(ReadByteBuff, 0)).ToString();
                }
                else if (IsFloat(element))
                {

                    // Listed names get whole numbers and the rest get one decimal. Example: 12.345
                    // becomes "12.3". Values above 3000 and "NaN" are replaced with "1024".
                    float Retval = BitConverter.ToSingle(ReadByteBuff, 0);
                    if (element.Name == "MaxGenCurrStandby" || element.Name == "InitialMaxGenCurr" || element.Name == "LowSpeedModeOffset" || element.Name == "StartStopDCCurrDraw" || element.Name == "MaxGenCurrDiesel" || element.Name == "AFAXDelayToOpen")
                        element.Value = string.Format(culture, "{0:0}", Retval);
                    else
                    {
                        element.Value = string.Format(culture, "{0:0.0}", Retval);
                    }
                    if (Retval > 3000)
                        element.Value = "1024";
                    else if (element.Value == "NaN")
                        element.Value = "1024";
                       

                }
                else if (Is2ByteFloat(element))
                {

                    float _Value = 32;
                    // A signed 16-bit value divided by 32, or by 8 for EngineRPM. Example: raw 800
                    // gives "25.0", and EngineRPM 12000 gives "1500.0".
                    Int16 Retval = BitConverter.ToInt16(ReadByteBuff, 0);
                    if (element.Name == "EngineRPM")
                    {
                        _Value = Retval / 8.000f;
                        element.Value = string.Format(culture, "{0:0.0}", _Value);
                    }
                    else
                    {
                        _Value = Retval / 32.000f;
                        element.Value = string.Format(culture, "{0:0.0}", _Value);
                    }
                    if (field.ID == "254")
                    {
                        // For field 254 these names reread the bytes as unsigned. Example: 0x8000
                        // is 32768, divided by 32 is 1024, minus 200 gives 824.0.
                        if (element.Name == "EES Exhaust Inlet Temp" || element.Name == "EES Filter Inlet Temp" || element.Name == "EES Filter Outlet Temp")
                        {
                            _Value = BitConverter.ToUInt16(ReadByteBuff, 0) / 32.000f - 200f;
                            element.Value = string.Format(Utilities.culture, "{0:0.0}", _Value);
                        }
                    }
                    if (field.ID == "254")
                    {
                        if (element.Name == "EngineDOCTemperature" || element.Name == "EngineExhaustTemperature")
                        {
                            _Value = BitConverter.ToUInt16(ReadByteBuff, 0) / 32.000f - 273;
                            element.Value = string.Format(culture, "{0:0.0}", _Value);
                        }
                    }
                    if (field.ID == "254" && element.Name == "CompressorReportedSpeed")
                    {
                        _Value = BitConverter.ToUInt16(ReadByteBuff, 0);
                        element.Value = string.Format(culture, "{0:0.0}", _Value);
                    } 


                }
                else if (IsRPM(element))
                {
                    float _Value = 8;

                    // Math.Round rounds halves to even by default. Example: raw 12004 divided by 8
                    // is 1500.5, which gives 1500.
                    _Value = BitConverter.ToInt16(ReadByteBuff, 0) / _Value;
                    _Value = (float)Math.Round(_Value);
                    element.Value = _Value.ToString();
                }
                else if (IsBitField(element))
                {
                    // BitOffset counts from the least significant bit of the first byte read.
                    byte O = byte.Parse(element.BitOffset.ToString());
                    byte L = byte.Parse(element.BitLength.ToString());
                    element.Value = GetBitFromByte(ReadByteBuff[0], O, L).ToString();
                }
                else if (IsFuelSensorByte(element))
                {
                    byte O = byte.Parse(element.BitOffset.ToString());
                    byte L = byte.Parse(element.BitLength.ToString());
                    element.Value = GetBitFromByte(ReadByteBuff[0], O, L).ToString();

                    FieldElement fuelBit0Element = GetFieldElement(field, "FuelSensorBit0");
                    FieldElement fuelBit1Element = GetFieldElement(field, "FuelSensorBit1");
                    BitVector32 bv = new BitVector32();

                    int fuelBit0Mask = BitVector32.CreateMask();
                    int fuelBit1Mask = BitVector32.CreateMask(fuelBit0Mask);
                    int fuelPercentageMask = BitVector32.CreateMask(fuelBit1Mask);
                    if (element.Value == "0")
                        bv[fuelBit0Mask] = false;
                    else
                        bv[fuelBit0Mask] = true;
                    if (fuelBit1Element.Value == "0")
                        bv[fuelBit1Mask] = false;
                    else
                        bv[fuelBit1Mask] = true;
                    if (fuelBit0Element.Value == "0")
                        bv[fuelPercentageMask] = false;
                    else
                        bv[fuelPercentageMask] = true;
                }
                else if (Is3ByteInteger(element))
                {
                    element.Value = (Read3ByteIntegerValue(ReadByteBuff, 0)).ToString();
                }
                else if (IsDateInteger(element))
                {
                    UInt32 t = BitConverter.ToUInt32(ReadByteBuff, 0);
                    element.Unit = @"MM/dd/yyyy HH:mm:ss";
                    // Seconds from the 2009 baseline, formatted with the fixed pattern that also
                    // replaces the element's Unit. If the round-trip parse throws, the method
                    // returns false.
                    element.Value = ManagedDateTimeConvertor(t).ToString(element.Unit);
                    DateTime.ParseExact(element.Value, element.Unit, Utilities.culture);
                }
                else if (Is2ByteInt(element))
                {
                    UInt16 t = BitConverter.ToUInt16(ReadByteBuff, 0);
                    element.Value = t.ToString(culture);
                }
                else if (Is1ByteFloat(element))
                {
                    // Integer division by 18 truncates. Example: 40 gives "2".
                    byte tt = ReadByteBuff[0];
                    element.Value = tt.ToString();
                    int tv = Int32.Parse(element.Value);
                    tv = tv / 18;
                    element.Value = tv.ToString(culture);
                }
                else if (IsHours(element))
                {
                    // Divided by 60; "Cycles" rounds to a whole number and other units keep one
                    // decimal. Example: 90 gives "1.5", or "2" for Cycles.
                    element.Value = (BitConverter.ToInt32(ReadByteBuff, 0)).ToString();
                    float _Val = float.Parse(element.Value);
                    _Val = _Val / 60.0f;
                    if (element.Unit == "Cycles")
                    {
                        _Val = (float)Math.Round(_Val);
                        element.Value = _Val.ToString();
                    }
                    else
                        element.Value = string.Format(culture, "{0:0.0}", _Val);
                }
                else if (Is3ByteHours(element))
                {
                    // Three bytes in BitConverter order with a zero high byte. Example: 10 0E 00
                    // is 3600, which gives 60 when Unit is "Hours".
                    int Val = BitConverter.ToInt32(new byte[] { ReadByteBuff[0], ReadByteBuff[1], ReadByteBuff[2], 0 }, 0);
                    if (element.Unit == "Hours")
                        Val = Val / 60;
                    element.Value = Val.ToString(culture);
                }
                else if (element.Type != typeof(byte).FullName)
                {
                    if (IsByteFloat(element))
                    {
                        // A 32-bit System.Float shown as a whole number, with "NaN" replaced by
                        // "0". Types matching no branch keep their previous value.
                        float val = BitConverter.ToSingle(ReadByteBuff, 0);
                        element.Value = string.Format(culture, "{0:0}", val);
                        if (element.Value == "NaN")
                            element.Value = "0";
                    }
                }
                IFieldElementEnumeration[] lFieldElementEnums = element.GetEnumerations();
                if (lFieldElementEnums != null)
                {
                    foreach (FieldElementEnumeration lFieldElementEnum in lFieldElementEnums)
                    {
                        // The decoded text is compared with each key's ToString, and the first
                        // match replaces it with that key's text.
                        if (element.Value == lFieldElementEnum.Key.ToString())
                        {
                            element.Value = lFieldElementEnum.Value;
                            break;
                        }
                    }
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        #endregion
        /// <summary>
        /// Returns the first element with that name, or null when there is none.
        /// </summary>
        private FieldElement GetFieldElement(Field field, string fieldElementName)
        {
            IFieldElement[] fieldElements = field.GetFieldElements();

            foreach (FieldElement fe in fieldElements)
            {
                if (fe.Name == fieldElementName)
                    return fe;
            }
            return null;
        }
        #region Field ovewhead in XML
        /// <summary>
        /// Counts bitOffset from the most significant bit. Example: offset 2 and length 3 shift
        /// 0xB4 (10110100) right by 3 to 22, and the mask 7 leaves 6. The mask table has eight
        /// entries, so a bitLength of 8 or more throws IndexOutOfRangeException.
        /// </summary>
        private void FillBitValue(byte[] dataStream, FieldElement field, int bitOffset, int bitLength)
        {
            byte[] array_bitMask = { 0, 1, 3, 7, 15, 31, 63, 127 };

            int byteNum = bitOffset / 8;
            int bitNum = bitOffset % 8;

            int bits_left = (bitNum + bitLength);

            int totalbits = 8 - bits_left;

            // For bitOffset of 6 and bitLength of 4
            // byteNum = 6/8 = 0;
            // bitNum = 6%8 = 6;
            // bits_left = (6 + 4) = 10;
            // totalbits = 8 - 10 = -2;
            // Therfore this will shift bytes into left by 2 and gets the bits into a byte

            byte myValue = (byte)(dataStream[byteNum] >> totalbits);

            myValue = (byte)(myValue & array_bitMask[bitLength]);

            field.Value = myValue.ToString();
        }
        #endregion

        /// <summary>
        /// Builds a mask of BitLength ones shifted to BitOffset. Example: 0xB4 with offset 2 and
        /// length 3 uses mask 0x1C, giving 0x14 and then 5. With length 8 the byte mask wraps to 0
        /// and the decrement makes it 0xFF, so the whole byte is kept.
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
        /// Uses the field's first element. Text containing "Completed", once a start is known, gets
        /// the minutes since that start, with both times cut to the minute. Any other text records
        /// a new start. Example: start 10:02:40 and completion 10:47:10 give 45 minutes,
        /// "DE=45min".
        /// </summary>
        private void assignAppropriateDefrostText(ref Field field)
        {
            TimeSpan duration;
            DateTime nextDefrost = new DateTime();
            DateTime curvirtualTime = DateTime.Parse(field.VirtualDateTime);
            FieldElement[] fieldElements = field.GetFieldElements() as FieldElement[];
            FieldElement fieldElement = fieldElements[0];
            // nextDefrost still holds the default DateTime here, so the test only asks whether a
            // start was ever recorded. The start is not cleared after a completion.
            if (fieldElement.Value.Contains("Completed") && prevDefrostDateTime != nextDefrost)
            {
                nextDefrost = new DateTime(curvirtualTime.Year, curvirtualTime.Month, curvirtualTime.Day, curvirtualTime.Hour, curvirtualTime.Minute, 0);
                duration = nextDefrost - prevDefrostDateTime;
                int minutes = (int)duration.TotalSeconds / 60;
                fieldElement.Value = fieldElement.Value + " in " + minutes.ToString() + " minutes";
                field.Abbreviation = "DE=" + minutes.ToString() + "min";
            }
            else
            {
                prevDefrostDateTime = new DateTime(curvirtualTime.Year, curvirtualTime.Month, curvirtualTime.Day, curvirtualTime.Hour, curvirtualTime.Minute, 0);
                field.Abbreviation = "DS";
            }
            field.UpdateFieldElement(fieldElement.Name, fieldElement.Value);
        }



        /// <summary>
        /// Each predicate below tests the element's type text and, where relevant, its bit length.
        /// ProcessFieldElement tries them in a fixed order, and the first match wins.
        /// </summary>
        private static bool IsDateInteger(IFieldElement element)
        {
            if (element.Type == "UInt_Date")
                return true;
            return false;
        }

        private static bool IsInteger(IFieldElement element)
        {
            if (element.BitLength == 32 && (element.Type == typeof(System.Int32).FullName || element.Type == "Pressure"))
                return true;
            return false;
        }

        private static bool Is2BitInteger(IFieldElement element)
        {
            if (element.BitLength == 2 && (element.Type == typeof(System.Int32).FullName || element.Type == "Pressure"))
                return true;
            return false;
        }
        private static bool Is2ByteFloat(IFieldElement element)
        {
            if (element.BitLength == 16 && element.Type == "System.Float_Two")
                return true;
            return false;
        }

        private static bool IsByteFloat(IFieldElement element)
        {
            if (element.BitLength == 32 && element.Type == "System.Float")
                return true;
            return false;
        }

        private static bool Is2ByteInt(IFieldElement element)
        {
            if (element.BitLength == 16 && element.Type == typeof(System.UInt16).FullName)
                return true;
            return false;
        }

        private static bool IsRPM(IFieldElement element)
        {
            if (element.BitLength == 16 && element.Type == "System.RPM")
                return true;
            return false;
        }
        private static bool IsFloat(IFieldElement element)
        {
            if (element.BitLength == 32 && (element.Type == "Float" || element.Type == "Float_Delta_Temp" || element.Type == "Float_Temp"))
                return true;
            return false;
        }
        private static bool Is1BytePressure(IFieldElement element)
        {
            if (element.BitLength == 8 && element.Type == "Pressure")
                return true;
            return false;
        }

        private static bool IsFloatSpecial(IFieldElement element)
        {
            if (element.BitLength == 32 && (element.Type == "Float_Delta_Temp_Special" || element.Type == "Float_Temp_Special"))
                return true;
            return false;
        }
        private static bool Is1ByteFloat(IFieldElement element)
        {
            if (element.BitLength == 8 && (element.Type == "Float_Delta_Temp"))
                return true;
            return false;
        }
        /// <summary>
        /// No length check, so a string element of any bit length is decoded as text.
        /// </summary>
        private static bool IsString(IFieldElement element)
        {
            if (element.Type == typeof(string).FullName || element.Type == "System.VarChar")
                return true;
            return false;
        }
        private static bool Is3ByteInteger(IFieldElement element)
        {
            if (element.BitLength == 24 && (element.Type == typeof(System.Int32).FullName || element.Type == "Pressure"))
                return true;
            return false;
        }
        private static bool Is3ByteHours(IFieldElement element)
        {
            if (element.BitLength == 24 && element.Type == "Hours")
                return true;
            return false;
        }
        /// <summary>
        /// Checked before every other type test except in the order ProcessFieldElement uses, so an
        /// 8-bit Pressure element is read as a plain byte.
        /// </summary>
        private static bool IsByte(IFieldElement element)
        {
            if (element.BitLength == 8 && element.Type != "Float_Delta_Temp")
                return true;
            return false;
        }
        /// <summary>
        /// Chosen by width alone: any element narrower than 8 bits that reaches this test is
        /// decoded as a bit field.
        /// </summary>
        private static bool IsBitField(IFieldElement element)
        {
            if (element.BitLength < 8 && element.Name != "FuelSensorByte")
                return true;
            return false;
        }

        private static bool IsFuelSensorByte(IFieldElement element)
        {
            if (element.Name == "FuelSensorByte")
                return true;
            return false;
        }
        private static bool IsHours(IFieldElement element)
        {
            if (element.Type == "Hours" && element.BitLength == 32)
                return true;
            return false;
        }

        /// <summary>
        /// Reads three bytes in stream order as the high bytes of a 32-bit value and shifts them
        /// back down with their sign. Example: 01 02 03 gives 0x010203, which is 66051.
        /// </summary>
        private int Read3ByteIntegerValue(byte[] dataStream, int offset)
        {
            byte[] temp = new byte[4];
            System.Buffer.BlockCopy(dataStream, offset, temp, 0, 3);
            string strValue = string.Empty;
            for (int x = 0; x < temp.Length - 1; x++)
            {
                string strByte = temp[x].ToString("x");
                if (strByte.Length == 1)
                {
                    strByte = "0" + strByte;
                }
                strValue += strByte;
            }
            strValue += "00";
            // Parsed as a signed Int32, so a first byte of 0x80 or more is negative and the
            // arithmetic shift keeps it so. Example: FF FF FF gives 0xFFFFFF00, which is -256,
            // shifted to -1.
            return Int32.Parse(strValue, System.Globalization.NumberStyles.HexNumber) >> 8;

        }
        /// <summary>
        /// Reads up to the first 200 bytes and returns the position of the first '#' minus 2, or 0
        /// when none is found. Example: '#' at byte 5 gives 3, and '#' at byte 0 gives -2.
        /// </summary>
        public static int GetStartOffset(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                byte[] offsetbuff = new byte[200];
                fs.Read(offsetbuff, 0, 200);
                for (int offset = 0; offset < 200; offset++)
                {
                    if (offsetbuff[offset] == '#')
                        return offset - 2;
                }
                return 0;
            }
        }

        #region GetExtractionSummaryInformation
        /// <summary>
        /// Accepts only a ".zdx" extension and returns -1 otherwise. It walks every record with
        /// ReadDCXHeader, tracking the first and last record times, trip starts (field 13), the
        /// latest extraction (field 18) and unit details from field 0. Any exception returns -2
        /// with extInfo partly filled; otherwise it restores the stream offset and returns 0.
        /// </summary>
        public static int GetExtractSumm(string zdxFilename, out Renritia.DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO extInfo)
        {
            ZAXConverter.ExtractionType = "All Data";

            extInfo = new Renritia.DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO();

            DCXStream ldcxStream = new DCXStream(zdxFilename);
            ldcxStream.Initialize();
            DCXFields objDCXFields = new DCXFields();
            string headerStr = string.Empty;
            FileInfo fi = new FileInfo(ldcxStream.GetFileName());

            byte[] headerInfo = new byte[2];
            int startOffSet = 0;
            {
                startOffSet = ZAXConverter.GetStartOffset(zdxFilename);
                ldcxStream.ReadByteFromStream(startOffSet, 2, ref headerInfo);
                headerStr = Utilities.ByteToString(headerInfo);
                if (headerStr == "##" && fi.Extension.ToLower() == ".zdx")
                {
                    XDCXConverter.FileFormat = Enumerations.DCXFormatType.Renritia;
                    ldcxStream.SetCurrentOffset(startOffSet);
                }
                else if (fi.Extension.ToLower() == ".zdx")
                {
                    byte[] buff = new byte[6];
                    ldcxStream.ReadByteFromStream(startOffSet, 6, ref buff);
                    headerStr += Utilities.ByteToString(buff);
                    XDCXConverter.FileFormat = Enumerations.DCXFormatType.Renritia;
                    ldcxStream.SetCurrentOffset(startOffSet);
                }
                else
                    return -1;
            }
            ZAXConverter converter= new ZAXConverter();
            ZenithDCXCache DCXCache = new ZenithDCXCache();


            // The summary always uses the generic Renritia field database, not a model-specific
            // one.
            objDCXFields.Initialize(Application.StartupPath + "\\Database\\RenritiaDCXFields");

            // Binds the new converter to this stream, because ReadDCXHeader and
            // ProcessFieldElement read through the converter's own stream field.
            converter.InitDCXFile(ldcxStream, objDCXFields);            

            DCXHeader lDCXHeader;

            long prevOffset = ldcxStream.GetCurrentOffset();

            int ctr = 0;
            ArrayList TripStarts = new ArrayList();
            DateTime firstRecord = new DateTime();
            DateTime lastRecord = new DateTime();
            DateTime lastTripStart = new DateTime();
            DateTime lastExtraction = new DateTime();

            try
            {
                while (!ldcxStream.EndOfStream)
                {
                    if (converter.ReadDCXHeader(out lDCXHeader) == -1)
                        break;
                    DCXCache.Initialize(lDCXHeader.Length, ref ldcxStream);

                    // A default DateTime (1 January of year 1) counts as unset, so the first
                    // header's time seeds both bounds.
                    if (lDCXHeader.Time < firstRecord || ((firstRecord.Day == 1) && (firstRecord.Year == 1) && (firstRecord.Month == 1)))
                        firstRecord = lDCXHeader.Time;
                    if (lDCXHeader.Time > lastRecord || ((lastRecord.Day == 1) && (lastRecord.Year == 1) && (lastRecord.Month == 1)))
                        lastRecord = lDCXHeader.Time;

                    switch (lDCXHeader.FieldID)
                    {       
                        case 0:
                            if ((firstRecord.Year == 1) && (firstRecord.Month == 1) && (firstRecord.Day == 1))
                                firstRecord = lDCXHeader.Time;
                            Field lField = objDCXFields.GetField(lDCXHeader.FieldID);
                            int iNoOfItems = lField.GetFieldElements().Length;
                            for (int Index = 0; Index < iNoOfItems; Index++)
                            {
                                FieldElement ldcxFldElement = lField.GetFieldElements()[Index] as FieldElement;
                                converter.ProcessFieldElement(ref ldcxFldElement, ref lField, ref DCXCache);
                                long offset2 = DCXCache.GetCurrentOffset();

                                if (!string.IsNullOrEmpty(ldcxFldElement.Value))//ValueExists
                                {
                                    #region Setting the values to the Struct
                                    if (ldcxFldElement.Name == "TruckTrailerId")
                                    {

                                        // Removes every character that is not a letter or digit.
                                        // The index steps back after each removal so the shifted
                                        // character is checked too. Example: "AB-12 " becomes
                                        // "AB12".
                                        char[] xVal = ldcxFldElement.Value.ToCharArray();

                                        for (int i = 0; i < ldcxFldElement.Value.Length; i++)
                                        {
                                            if (!Char.IsLetterOrDigit(xVal[i]))
                                            {
                                                ldcxFldElement.Value = ldcxFldElement.Value.Remove(i, 1);
                                                i--;
                                                xVal = ldcxFldElement.Value.ToCharArray();
                                            }
                                        }
                                        extInfo.unitDescript.TrailerID = xVal;
                                        ctr++;
                                    }
                                    else if (ldcxFldElement.Name == "UnitSerialNumber")
                                    {
                                        extInfo.unitDescript.UnitSerialNumber = ldcxFldElement.Value.ToCharArray();
                                        ctr++;
                                    }
                                    else if (ldcxFldElement.Name == "UnitModelNumber")
                                    {
                                        extInfo.unitDescript.UnitModelNumber = ldcxFldElement.Value.ToCharArray();
                                        ctr++;
                                    }
                                    else if (ldcxFldElement.Name == "TestRel")
                                    {
                                        extInfo.unitDescript.SoftwareRevision = ldcxFldElement.Value.ToCharArray();
                                        ctr++;
                                    }
                                    else if (ldcxFldElement.Name == "ControllerSerialNumber")
                                    {
                                        extInfo.unitDescript.ControllerSerialNumber = ldcxFldElement.Value.ToCharArray();
                                        ctr++;
                                    }
                                    else if (ldcxFldElement.Name == "LoggingInterval")
                                    {
                                        extInfo.recordingInterval = ldcxFldElement.Value.ToCharArray();
                                        ctr++;
                                    }
                                    #endregion
                                }
                            }
                            break;
                        case 13:
                            // Stored as the integer that
                            // Utilities.RenritiaUnmanagedDateTimeConvertor returns for the header
                            // time.
                            TripStarts.Add((int)Utilities.RenritiaUnmanagedDateTimeConvertor(lDCXHeader.Time));
                            if (lastTripStart < lDCXHeader.Time)
                                lastTripStart = lDCXHeader.Time;
                            break;
                        case 18:
                            if (lastExtraction < lDCXHeader.Time)
                                lastExtraction = lDCXHeader.Time;
                            break;
                        default:
                            byte[] tempBuff = new byte[lDCXHeader.Length];
                            DCXCache.ReadByteFromStream(0, lDCXHeader.Length, ref tempBuff);
                            break;
                    }
                    // The summary is rewritten after every record, so on success it reflects the
                    // last record read.
                    extInfo.firstRecord = (int)Utilities.RenritiaUnmanagedDateTimeConvertor(firstRecord);
                    extInfo.lastRecord = (int)Utilities.RenritiaUnmanagedDateTimeConvertor(lastRecord);

                    //whenever all the records are not present
                    if (lastTripStart.Year == 1)
                        lastTripStart = firstRecord;
                    extInfo.lastTripStart = (int)Utilities.RenritiaUnmanagedDateTimeConvertor(lastTripStart);
                    // The array always has at least one slot. Slot 0 first holds lastTripStart and
                    // is overwritten by the first recorded trip if there is one. Example: two
                    // trips give both times and a count of 2, and no trips give one entry of
                    // lastTripStart.
                    int tripCount = Math.Max(TripStarts.Count, 1);
                    extInfo.tripStarts = new int[tripCount];
                    extInfo.tripStarts[0] = extInfo.lastTripStart;
                    for (int TripIndex = 0; TripIndex < TripStarts.Count; TripIndex++)
                    {
                        extInfo.tripStarts[TripIndex] = (int)TripStarts[TripIndex];
                    }
                    extInfo.num_trips = (short)tripCount;

                    //whenever no events are there
                    if (lastExtraction.Year == 1)
                        lastExtraction = firstRecord;
                    extInfo.lastExtraction = (int)Utilities.RenritiaUnmanagedDateTimeConvertor(lastExtraction);
                }
            }
            catch
            {
                return -2;
            }


            // Returns the stream to the offset it had before the summary walk.
            ldcxStream.SetCurrentOffset(prevOffset);
            return 0;
        }
        #endregion
    }
}
