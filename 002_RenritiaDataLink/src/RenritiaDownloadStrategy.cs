/*
 * Rebuilds a download file from a card extraction file. The input is a text header ended by a zero
 * byte, followed by records that each begin with a 10-byte binary header. The output joins a text
 * header, the last block of field IDs 0, 1 and 2 dated up to EndDate, and every other record dated
 * from StartDate through EndDate. ExtractFromCard drives the work, using PackZDXHdr to decode
 * record headers, AppendExtractionType to label a copied header and CreateTheGlobalMemoryStream to
 * join the parts; StartDate, EndDate and DataDownloadType must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renritia.Common;
using System.Linq;
using System.Text;

namespace Renritia.DataLink
{
    public class RenritiaDownloadStrategy : DownloadStrategy
    {
        /// <summary>
        /// Static, so LastDownload is shared by every instance of this strategy.
        /// </summary>
        static DateTime lastDownload;
        short dataDownloadPath;
        DateTime startDate, endDate, firstRecord, lastRecord, lastTripStart;
        int dataDownloadType;
        int extractionState;
        static object threadHandle = new object();

        public override DateTime StartDate { get { return startDate; } set { startDate = value; } }
        public override DateTime EndDate { get { return endDate; } set { endDate = value; } }
        public override DateTime FirstRecord { get { return firstRecord; } set { firstRecord = value; } }
        public override DateTime LastRecord { get { return lastRecord; } set { lastRecord = value; } }
        public override DateTime LastTripStart { get { return lastTripStart; } set { lastTripStart = value; } }
        public override DateTime LastDownload { get { return lastDownload; } set { lastDownload = value; } }
        public override int DataDownloadType { get { return dataDownloadType; } set { dataDownloadType = value; } }
        public override int ExtractionState { get { return extractionState; } set { extractionState = value; } }
        public override bool isLastDownload { get { return islastDownloadExists; } set { islastDownloadExists = value; } }
        public override short DataDownloadPath { get { return dataDownloadPath; } set { dataDownloadPath = value; } }

        //add for Data Download
        List<byte[]> listByteArray = new List<byte[]>();
        List<byte[]> listCrticalInfo = new List<byte[]>();
        string dateFormat = string.Empty;
        string SwRevisionPack = string.Empty;
        /// <summary>
        /// Static like lastDownload, so isLastDownload reads and writes one value shared by all
        /// instances.
        /// </summary>
        static bool islastDownloadExists = false;
        List<DownloadMembers.EXTRACTION_SUMMARY_INFO> PCExtractSumm;
        

        public RenritiaDownloadStrategy()
        {
        }

        /// <summary>
        /// Subscriptions to this and the other events below are accepted and discarded, so no
        /// handler attached through them is ever called by this class.
        /// </summary>
        public override event FormCloseHandler OnFormClose
        {
            add { }
            remove { }
        }

        public override event UpdateDownloadStatus OnDownloadTypeChange
        {
            add { }
            remove { }
        }

        public override event UpdateDownloadStatus PercentageDownloaded
        {
            add { }
            remove { }
        }

        public override event UpdateDownloadStatus BytesTransferred
        {
            add { }
            remove { }
        }

        public override event UpdateDownloadStatus TripStarts
        {
            add { }
            remove { }
        }

        public override event UpdateDownloadStatus ExtractionStatus
        {
            add { }
            remove { }
        }

        public override event SavedFileHandler SaveComplete
        {
            add { }
            remove { }
        }

        public override void ProcessExtraction()
        {

        }

        /// <summary>
        /// Sums the lengths of all arrays, then copies them back to back into one buffer in list
        /// order. For example, arrays of 12, 0 and 1 bytes give a 13-byte stream. The stream is
        /// returned at position 0, and an empty list gives an empty stream.
        /// </summary>
        MemoryStream CreateTheGlobalMemoryStream(List<byte[]> inputList)
        {
            AuditHandler.Trace("Enter: CreateTheGlobalMemoryStream");

            int byteLength = 0;
            inputList.ForEach(ba =>
            {
                byteLength += ba.Length;
            });

            byte[] clubArray = new byte[byteLength];

            int i = 0;
            inputList.ForEach(bArray =>
            {
                for (int s = 0; s < bArray.Length; s++)
                {
                    clubArray[i] = bArray[s];
                    i++;
                }
            });

            MemoryStream clubStream = new MemoryStream(clubArray);

            AuditHandler.Trace("Enter: CreateTheGlobalMemoryStream");
            return clubStream;
        }

        public override void ProcessHeaderInfo(char[] softwareRevision)
        {
        }

        public override void ClearResources()
        {
        }

        public override void LoadRecorderInfo(ISection recorderInfo)
        {
        }
        /// <summary>
        /// Returns the stored list itself rather than a copy, and ignores the device argument.
        /// </summary>
        public override List<DownloadMembers.EXTRACTION_SUMMARY_INFO> GetExtractionSummaryInfo(DeviceInfo device)
        {
            return PCExtractSumm;
        }
        /// <summary>
        /// In-memory form of the 10-byte record header: two ID bytes, a field ID byte, a 4-byte
        /// time, a source byte and a 2-byte length of the data that follows.
        /// </summary>
        private struct ZDXHeader
        {
            public byte[] HeaderID;
            public Byte FieldID;
            public DateTime Time;
            public Byte CommSource;
            public Int16 Length;
        }

        /// <summary>
        /// Expects at least 10 bytes in by. It returns true when the first seven bytes read as text
        /// containing "ilename", leaving dh at its defaults with Length 0. Otherwise it decodes the
        /// binary header into dh and returns false.
        /// </summary>
        private bool PackZDXHdr(byte[] by, out ZDXHeader dh)
        {
            dh= new ZDXHeader();
            byte[] byteHdr=new byte[7];
            for (int i = 0; i < 7; i++) 
            {
                byteHdr[i] = by[i];
            }
            // When no zero byte is found early in the file, reading starts at offset 1, so a
            // header beginning "Filename:" shows here as "ilename".
            if (Utilities.ByteToString(byteHdr).Contains("ilename"))
                return true;

            dh.HeaderID = new byte[2];
            dh.HeaderID[0] = by[0];
            dh.HeaderID[1] = by[1];
            dh.FieldID = by[2];

            byte[] byteVal = new byte[4];
            Array.Copy(by, 3, byteVal, 0, 4);
            // BitConverter reads in the machine's byte order, so the time and length fields are
            // taken as little-endian on common platforms.
            UInt32 v = BitConverter.ToUInt32(byteVal,0);

            dh.Time = Utilities.ZenithManagedDateTimeConvertor(v);
            dh.CommSource = by[7];

            byteVal = new byte[2];
            Array.Copy(by, 8, byteVal, 0, 2);
            dh.Length = BitConverter.ToInt16(byteVal,0);

            return false;
        }
        public override bool ExtractFromCard(string extractionFileName, ref DownloadMembers.EXTRACTION_SUMMARY_INFO summaryInfo, string saveFileName)
        {

            FileStream fs = new FileStream(extractionFileName, FileMode.Open,FileAccess.Read);
            byte[] bArr = new byte[fs.Length];
            fs.Read(bArr, 0, (int)fs.Length);
            MemoryStream ms = new MemoryStream((int)fs.Length);
            ms.Write(bArr, 0, bArr.Length);

            fs.Close();

            listByteArray = new List<byte[]>();

            int headerlength = 0;
            // The text header ends at the first zero byte within the first 200 bytes. If none is
            // found, headerlength stays 0 and record reading starts at offset 1.
            for (int i = 0; i < 200; i++)
            {
                if (bArr[i] == 0)
                {
                    headerlength = i;
                    break;
                }
            }
            byte[] byteHeaderEx = new byte[10];

            //Extract the header
            ms.Position = headerlength + 1;// data starts here
            byte[] ByteBlockEnergy = null;
            byte[] ByteBlockVibration = null;
            byte[] ByteBlockSeismo = null;
            byte[] ByteRemainingData = null;
            ZDXHeader zHdr = new ZDXHeader();
            bool readHeader = false;
            // Each pass peeks at 10 bytes and rewinds, so the later read of Length + 10 bytes
            // takes in the whole record, header included.
            while (ms.Position <ms.Length)
            {
                long recordStart = ms.Position;
                ms.Read(byteHeaderEx, 0, 10);
                ms.Position -= 10;

                if (!PackZDXHdr(byteHeaderEx, out zHdr))
                    {
                        // A negative Int16 length cannot size a record, so scanning stops here.
                        if (zHdr.Length < 0)
                            break;

                        long headerLocation = 0;
                        ByteRemainingData = new byte[zHdr.Length + 10];
                        int bytesRead = ms.Read(ByteRemainingData, 0, zHdr.Length + 10);

                        // Looks inside the record for the byte values 37, 35, 35. On a match, the
                        // stream moves to recordStart + headerLocation + 1, and the record is
                        // dropped by the continue below. Because headerLocation is at least 2,
                        // each match still moves the stream forward.
                        for (headerLocation = 2; headerLocation < ByteRemainingData.Length - 4; headerLocation++)
                        {
                            if (ByteRemainingData[headerLocation].ToString() == "37" && ByteRemainingData[headerLocation + 1].ToString() == "35" && ByteRemainingData[headerLocation + 2].ToString() == "35")
                            {
                                ms.Position = ms.Position - bytesRead + headerLocation + 1;
                                break;
                            }
                        }

                        if (headerLocation != ByteRemainingData.Length - 4)
                            continue;
                    }
                    else if (headerlength == 0)
                    {
                        readHeader = true;
                        for (int i = 200; i < ms.Length; i++)
                        {
                            if (bArr[i] == 0)
                            {
                                headerlength = i;
                                ms.Position = headerlength + 1;// data starts here
                                break;
                            }
                        }
                    }

                    // A text header leaves zHdr.Length at 0, so only binary records are processed
                    // here.
                    if (zHdr.Length > 0)
                    {
                        // Each record of field ID 0, 1 or 2 dated up to endDate replaces the block
                        // held for its ID, so the last such record in file order is kept.
                        if (zHdr.Time <= endDate)
                        {
                            if (zHdr.FieldID == 0)
                            {
                                ByteBlockEnergy = new byte[zHdr.Length + 10];
                                ByteBlockEnergy = ByteRemainingData;
                            }
                            else if (zHdr.FieldID == 1)
                            {
                                ByteBlockVibration = new byte[zHdr.Length + 10];
                                ByteBlockVibration = ByteRemainingData;
                            }
                            else if (zHdr.FieldID == 2)
                            {
                                ByteBlockSeismo = new byte[zHdr.Length + 10];
                                ByteBlockSeismo = ByteRemainingData;
                            }
                        }

                        // Records with any other field ID are kept in file order, but only when
                        // dated within startDate through endDate inclusive.
                        if (zHdr.Time >= startDate && zHdr.Time <= endDate)
                        {
                            if(zHdr.FieldID != 0 && zHdr.FieldID != 1 && zHdr.FieldID != 2)
                                listByteArray.Add(ByteRemainingData);
                        }

                        byte[] byteBlockTimestamp = BitConverter.GetBytes(Utilities.RenritiaUnmanagedDateTimeConvertor(new DateTime(startDate.Year, startDate.Month, startDate.Day)));
                        
                        if (zHdr.FieldID == 0)
                        {
                            // For a block dated on a different calendar day than startDate, the
                            // time bytes from offset 3 are overwritten with startDate's midnight.
                            // This writes into the record's own buffer, which the block variable
                            // references.
                            if (zHdr.Time <= endDate && (ByteBlockEnergy == null || zHdr.Time.Year != startDate.Year || zHdr.Time.Month != startDate.Month || zHdr.Time.Day != startDate.Day))
                            {
                                ByteBlockEnergy = new byte[zHdr.Length + 10];
                                ByteBlockEnergy = ByteRemainingData;
                                for (int i = 0; i < byteBlockTimestamp.Length; i++)
                                {
                                    ByteBlockEnergy.SetValue(byteBlockTimestamp[i], 3 + i);
                                }
                            }
                        }

                        if (zHdr.FieldID == 1)
                        {
                            if (zHdr.Time <= endDate && (ByteBlockVibration == null || zHdr.Time.Year != startDate.Year || zHdr.Time.Month != startDate.Month || zHdr.Time.Day != startDate.Day))
                            {
                                ByteBlockVibration = new byte[zHdr.Length + 10];
                                ByteBlockVibration = ByteRemainingData;
                                for (int i = 0; i < byteBlockTimestamp.Length; i++)
                                {
                                    ByteBlockVibration.SetValue(byteBlockTimestamp[i], 3 + i);
                                }
                            }
                        }

                        if (zHdr.FieldID == 2)
                        {
                            if (zHdr.Time <= endDate && (ByteBlockSeismo == null || zHdr.Time.Year != startDate.Year || zHdr.Time.Month != startDate.Month || zHdr.Time.Day != startDate.Day))
                            {
                                ByteBlockSeismo = new byte[zHdr.Length + 10];
                                ByteBlockSeismo = ByteRemainingData;
                                for (int i = 0; i < byteBlockTimestamp.Length; i++)
                                {
                                    ByteBlockSeismo.SetValue(byteBlockTimestamp[i], 3 + i);
                                }
                            }
                        }

                    }

                    // If the stream did not move in this pass, for example after a text header
                    // when headerlength was already known, the loop ends so it cannot repeat
                    // forever.
                    if (ms.Position == recordStart)
                        break;
                }
            // Pads with one shared single-byte array until there are four entries. A count of 1
            // adds three and a count of 0 adds four, while a count of 3 is left as is.
            if (listByteArray.Count < 3)
            {
                byte[] ba = new byte[1];
                for (int i = listByteArray.Count; i <= 3; i++)
                    listByteArray.Add(ba);
            }
            // The three blocks go in front of the records in a fixed order, with an empty array
            // for any field ID that was never seen.
            listByteArray.Insert(0, ByteBlockEnergy ?? new byte[0]);
            listByteArray.Insert(1, ByteBlockVibration ?? new byte[0]);
            listByteArray.Insert(2, ByteBlockSeismo ?? new byte[0]);

            // The copied header includes its terminating zero byte, which AppendExtractionType
            // replaces with the extraction label.
            if (readHeader)
            {
                byte[] byteHeader = new byte[headerlength + 1];
                Array.Copy(bArr, byteHeader, headerlength + 1);
                string strHeader = Utilities.ByteToString(byteHeader);
                strHeader = AppendExtractionType(strHeader);
                byte[] extractionInfo = Encoding.ASCII.GetBytes(strHeader);
                listByteArray.Insert(0, extractionInfo);
            }
            else
            {
                FileInfo sfi = new FileInfo(saveFileName);
                string strHeader = "Filename:" + sfi.Name + " Extraction Method:USB Drive" + '\0';
                byte[] byteHeader = Encoding.ASCII.GetBytes(strHeader);
                listByteArray.Insert(0, byteHeader);
            }
            MemoryStream globalMemoryStream = CreateTheGlobalMemoryStream(listByteArray);
            // FileMode.Create overwrites any existing file. WriteTo writes the whole buffer
            // whatever the stream's position.
            FileStream fsNew = new FileStream(saveFileName, FileMode.Create);
            globalMemoryStream.WriteTo(fsNew);
            
            fsNew.Close();

            return true;
            
        }

        string AppendExtractionType(string strHeader)
        {
            
            // Replaces each NUL in the header with an "Extraction Type:" label, a newline and a
            // new NUL. For example, "Filename:a\0" with type 1 becomes "Filename:aExtraction
            // Type:By Date\n\0". Codes 2, 1, 5, 7, 6 and 4 have their own labels, and any other
            // value is labelled "All Data".
            if (DataDownloadType == 2)
                strHeader = strHeader.Replace("\0", "Extraction Type:" + "Last 30 days" + "\n" + '\0');
            
            else if (DataDownloadType == 1)
                strHeader = strHeader.Replace("\0", "Extraction Type:" + "By Date" + "\n" + '\0');
            
            else if (DataDownloadType == 5)
                strHeader = strHeader.Replace("\0", "Extraction Type:" + "By Trip" + "\n" + '\0');
            
            else if (DataDownloadType == 7)
                strHeader = strHeader.Replace("\0", "Extraction Type:" + "Last Download Event" + "\n" + '\0');

            else if (DataDownloadType == 6)
                strHeader = strHeader.Replace("\0", "Extraction Type:" + "By Last Trip Start" + "\n" + '\0');
            
            else if (DataDownloadType == 4)
                strHeader = strHeader.Replace("\0", "Extraction Type:" + "Last Download" + "\n" + '\0');
            
            else
                strHeader = strHeader.Replace("\0", "Extraction Type:" + "All Data" + "\n" + '\0');
            
            return strHeader;
        }
    }
}
