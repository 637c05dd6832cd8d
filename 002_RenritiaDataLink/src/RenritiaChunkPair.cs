/*
 * Builds and parses a chunk pair: a map chunk of 2-byte parameter IDs followed by a data chunk
 * holding their encoded values, each chunk led by a ChunkHeader. Read walks a byte buffer to fill
 * the map collection and data stream. LoadChunk fills the same fields from settings sections, and
 * LoadDotSetChunk fills them from a caller's list. WriteChunk then serialises whatever those calls
 * left in the shared headers, mapCollection and dataStream, so it must follow Read or a load
 * method. LoadChunk is the entry point for settings because it sets the lockout list that
 * LoadMapChunk and LoadDataChunk both read.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Management;
using System.Security;
using System.Security.Permissions;

using Renritia.Common;
using Renritia.Communication;

namespace Renritia.DataLink
{
    public class RenritiaChunkPair
    {
        /// <summary>
        /// Lockout parameter IDs for the controller. It stays null until LoadChunk sets it, and
        /// both load passes call Contains on it, so those passes need LoadChunk to run first.
        /// </summary>
        ArrayList lockoutParameterCollection; 
        /// <summary>
        /// IDs already emitted in the current load pass, used to skip repeated abbreviations; each
        /// pass clears it at the end so the next one starts empty.
        /// </summary>
        ArrayList RepeatedID;
        /// <summary>
        /// Each map entry is a 2-byte ID, so a map of N IDs has nSize 2N.
        /// </summary>
        const int mapIDSize = 2;
        ChunkHeader mapChunkHeader;
        ChunkHeader dataChunkHeader;
        /// <summary>
        /// Map IDs as Int32 values: Read appends to it, LoadDataChunk replaces it, and
        /// LoadDotSetChunk points it at the caller's list.
        /// </summary>
        System.Collections.ArrayList mapCollection;
        public System.Collections.ArrayList MapIDCollection
        {
            get
            {
                return mapCollection;
            }
        }
        byte[] dataStream;
        public byte[] ParameterDataStream
        {
            get
            {
                return dataStream;
            }
        }
        /// <summary>
        /// Static, so shared by every instance: while true, the next Read also decodes its data
        /// chunk as an ASCII name into DotSetFileName.
        /// </summary>
        public static bool getFileName = false;
        public static string DotSetFileName = String.Empty;

        public RenritiaChunkPair()
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.");
            mapCollection = new ArrayList();
            RepeatedID = new ArrayList();
            AuditHandler.Trace("Exit: RenritiaChunkPair.");
        }

        /// <summary>
        /// This function will read the chunkpair bytes in a buffer and fill them
        /// in the object of this class. Before loading the buffer it will
        /// check validity of chunkpair.
        /// </summary>
        /// <param name="fileBuffer"></param>
        /// <param name="offset"></param>
        /// 
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int Read(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.Read");

            // offSet counts bytes from offset, so the returned value is the length of the whole
            // chunk pair, and a caller can add it to offset to reach the next pair.
            int offSet = 0;
            mapChunkHeader = ReadChunkHeader(fileBuffer, offset);
            offSet = Members.GetSize(mapChunkHeader);
            //Map Chunk Logic
            const int mapIDSize = 2;
            byte[] tempDataArray = new byte[mapIDSize];

            // Steps two bytes per ID across nSize bytes of map data; the bounds check throws
            // InvalidSettingsFile before any copy past the buffer end. IDs go onto the existing
            // mapCollection, which Read does not clear.
            for (int iCounter = 0; iCounter < mapChunkHeader.nSize; iCounter += mapIDSize)
            {
                if (fileBuffer.Length < offset + offSet + iCounter + mapIDSize)
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }

                Buffer.BlockCopy(fileBuffer, offset + offSet + iCounter, tempDataArray, 0, mapIDSize);
                Int32 mapId = GetSSId(tempDataArray);
                mapCollection.Add(mapId);

            }

            offSet += mapChunkHeader.nSize;

            //Data Chunk Logic
            dataChunkHeader = ReadChunkHeader(fileBuffer, offset + offSet);
            offSet += Members.GetSize(dataChunkHeader);

            dataStream = new byte[dataChunkHeader.nSize];

            // The payload length comes from the header, so this check must run before the copy or
            // BlockCopy would read past the buffer.
            if (fileBuffer.Length < offset + offSet + dataChunkHeader.nSize)
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            Buffer.BlockCopy(fileBuffer, offset + offSet, dataStream, 0, dataChunkHeader.nSize);

            // The name runs up to the first NUL. The flag is reset only when a NUL is found, so
            // data without one leaves the whole chunk as the name and the flag still set for the
            // next Read.
            if (getFileName)
            {
                DotSetFileName = ASCIIEncoding.ASCII.GetString(dataStream, 0, dataChunkHeader.nSize);

                if (DotSetFileName.Contains("\0") && DotSetFileName.IndexOf("\0") < dataChunkHeader.nSize)
                {
                    DotSetFileName = DotSetFileName.Substring(0, DotSetFileName.IndexOf("\0"));
                    getFileName = false;
                }
            }
            offSet += dataChunkHeader.nSize;

            AuditHandler.Trace("Exit: RenritiaChunkPair.Read");

            //Return offSet
            return offSet;
        }

        /// <summary>
        /// Reads two bytes as a little-endian ID: bytes 0x34, 0x12 give (0x12 &lt;&lt; 8) | 0x34 =
        /// 0x1234.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        Int32 GetSSId(byte[] idData)
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.GetSSId");
            Int32 idValue = ((idData[1] << 8) | idData[0]);
            AuditHandler.Trace("Exit: RenritiaChunkPair.GetSSId");
            return idValue;
        }


        #region Read Operation

        /// <summary>
        /// Checks that a full header fits at offset, then turns the copied bytes into a ChunkHeader
        /// with Members.Pack; a buffer that is too short throws InvalidSettingsFile.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        ChunkHeader ReadChunkHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.ReadChunkHeader");

            ChunkHeader cp;

            cp = new ChunkHeader();

            byte[] tempData = new byte[Members.GetSize(cp)];

            if (fileBuffer.Length < offset + Members.GetSize(cp))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            Buffer.BlockCopy(fileBuffer, offset, tempData, 0, Members.GetSize(cp));

            cp = (ChunkHeader)Members.Pack(tempData, ((object)cp).GetType());


            AuditHandler.Trace("Exit: RenritiaChunkPair.ReadChunkHeader");

            return cp;
        }

        #endregion

        //	
        //	METHOD	  : 	LoadChunkHeader
        //	PURPOSE	  : 	It will load chunk header of chunk pair by given size and type of chunkheader
        //	PARAMETER : 	size=size of chunk, chunkType =  type of chunk
        //	RETURN	  : 	ChunkHeader

        #region Writing Chunk Related Methods

        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        ChunkHeader LoadChunkHeader(int noOfBytesLoad, ushort chunkType)
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.LoadChunkHeader");

            ChunkHeader cp;

            cp = new ChunkHeader();

            // Starts from an all-zero header so that only nHdr and nSize are set. This class uses
            // type 1 for map chunks and 4 for data chunks; nSize is a ushort, so byte counts above
            // 65535 wrap.
            cp = (ChunkHeader)Members.Pack(new byte[Members.GetSize(cp)], ((object)cp).GetType());
            cp.nHdr = chunkType;
            cp.nSize = (ushort)noOfBytesLoad;

            AuditHandler.Trace("Exit: RenritiaChunkPair.LoadChunkHeader");

            return cp;
        }


        /// <summary>
        /// This function will Load Map Chunk header and data.
        /// </summary>
        /// <param name="sections"></param>
        /// <returns></returns
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        int LoadMapChunk(Hashtable intellisetSections, bool isMaintenace)
        {
            // Collects the IDs of qualifying elements into mapCollection and sizes a map header
            // for them; returns map data plus header size.
            AuditHandler.Trace("Enter: RenritiaChunkPair.LoadMapChunk");

            ISectionElement ele = null;

            int noOfBytesLoad = 0;
            IDictionaryEnumerator iSections = intellisetSections.GetEnumerator();

            while (iSections.MoveNext())
            {
                foreach (ISectionElement elem in ((ISection)iSections.Value).GetSectionElements())
                {
                    ele = elem;

                    // Because && binds tighter than ||, an element qualifies either by passing all
                    // five checks or by being a lockout parameter. The inner test then also
                    // requires a lockout parameter to match the maintenance flag.
                    if ((ele.Abbrevation != null) && (ele.Abbrevation != ".") && (ele.WriteOnCard == true) &&
                        (ele.Maintenance == isMaintenace) && (ele.Value != null) ||
                        lockoutParameterCollection.Contains(ele.Abbrevation))
                    {
                        if (!lockoutParameterCollection.Contains(ele.Abbrevation) ||
                            ele.Maintenance == isMaintenace)
                        {
                            // Abbreviations must parse as integers or Int32.Parse throws
                            // FormatException; an ID already seen in this pass is skipped.
                            if (RepeatedID == null || !RepeatedID.Contains(Int32.Parse(ele.Abbrevation)))
                            {
                                mapCollection.Add(Int32.Parse(ele.Abbrevation.ToString()));
                                noOfBytesLoad += mapIDSize;

                                RepeatedID.Add(Int32.Parse(ele.Abbrevation));
                            }
                        }
                    }

                }
            }

            //Once map ids are determined we load map chunk and pass its size & type

            mapChunkHeader = LoadChunkHeader(noOfBytesLoad, 1);
            noOfBytesLoad += Members.GetSize(mapChunkHeader);

            // Clearing lets LoadDataChunk begin its own pass with no IDs marked.
            if (RepeatedID != null)
            {
                RepeatedID.Clear();
            }

            AuditHandler.Trace("Exit: RenritiaChunkPair.LoadMapChunk");

            return noOfBytesLoad;
        }

        /// <summary>
        /// This function will Load Data Chunk header and data.
        /// </summary>
        /// <param name="sections"></param>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]

        int LoadDataChunk(Hashtable intellisetSections, bool isMaintenace, string controllerName)
        {
            // Applies the same filter as LoadMapChunk, but records an ID only when a value was
            // produced. Each value is appended to dataStream in that same order, so the rebuilt
            // map lines up with the data.
            int noOfBytesLoad = 0;

            ISectionElement ele = null;
            try
            {
                AuditHandler.Trace("Enter: RenritiaChunkPair.LoadDataChunk");

                byte[] bArrData = new byte[mapIDSize];
                // dataStream is reset so ReDim appends from empty; if nothing qualifies it stays
                // null and the data header gets nSize 0.
                dataStream = null;
                int totalDataLength = 0;
                string ssId = string.Empty;

                IDictionaryEnumerator iSections = intellisetSections.GetEnumerator();
                while (iSections.MoveNext())
                {
                    ISectionElement[] sections = ((ISection)iSections.Value).GetSectionElements();
                    for (int i = 0; i < sections.Length; i++)
                    {
                        ele = sections[i];
                        if ((ele.Abbrevation != null) && (ele.Abbrevation != ".") && (ele.WriteOnCard == true) &&
                       (ele.Maintenance == isMaintenace) && (ele.Value != null) ||
                       lockoutParameterCollection.Contains(ele.Abbrevation))
                        {
                            if (!lockoutParameterCollection.Contains(ele.Abbrevation) ||
                                ele.Maintenance == isMaintenace)
                            {
                                if (RepeatedID == null || !RepeatedID.Contains(Int32.Parse(ele.Abbrevation)))
                                {

                                    // Every element sharing this abbreviation: a single element is
                                    // encoded alone (lockout parameters as a bit field), while
                                    // several are packed together by FillElementCollectionValue.
                                    ISectionElement[] collection = RenritiaSettingsUtility.GetElementsBySSIDS(intellisetSections, ele.Abbrevation.ToString());
                                    if (sections.Length != 0)
                                    {
                                        if (collection.Length == 1)
                                        {
                                            if (lockoutParameterCollection.Contains(ele.Abbrevation))
                                            {
                                                bArrData = RenritiaSettingsUtility.FillLockoutParameterValue(ele, intellisetSections, controllerName);
                                            }
                                            else
                                            {
                                                bArrData = RenritiaSettingsUtility.FillElementValue(ele);
                                            }
                                        }
                                        else
                                            bArrData = RenritiaSettingsUtility.FillElementCollectionValue(collection, ele.Abbrevation);

                                        // A null result, such as from an unmatched packet
                                        // structure, leaves the ID unrecorded, so a later element
                                        // with the same abbreviation is tried again.
                                        if (bArrData != null)
                                        {

                                            RepeatedID.Add(Int32.Parse(ele.Abbrevation));
                                            totalDataLength = totalDataLength + bArrData.Length;
                                            // totalDataLength already includes the new bytes, so
                                            // ReDim's array is exactly the old dataStream plus
                                            // bArrData: 4 stored bytes plus a 1-byte value gives
                                            // 5.
                                            ReDim(bArrData, totalDataLength);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                noOfBytesLoad += totalDataLength;

                dataChunkHeader = LoadChunkHeader(noOfBytesLoad, 4);

                // The returned count is data payload plus data header; LoadChunk adds the map
                // part.
                noOfBytesLoad += Members.GetSize(dataChunkHeader);

                // The map lists only the IDs that produced a value, in the same order as the data.
                mapCollection = new ArrayList(RepeatedID);
                // The map header can only be sized once the recorded IDs are known, at 2 bytes
                // each.
                mapChunkHeader = LoadChunkHeader(mapCollection.Count * mapIDSize, 1);

                if (RepeatedID.Count > 0)
                {
                    RepeatedID.Clear();
                }
                AuditHandler.Trace("Exit: RenritiaChunkPair.LoadDataChunk");
            }
            catch(Exception ex)
            {
                // Any exception ends the pass early; it is logged and passed on to the caller.
                CANLogger.WriteLog(ele != null ? ele.Name : ex.Message);
                throw;
            }
            return noOfBytesLoad;
        }

        /// <summary>
        /// This function will call LoadMapChunk and LoadDataChunk to form ChunkPair
        /// Similarly It will help to WriteChunkPair Function to create Chunk Pair
        /// </summary>
        /// <param name="sections"></param>
        /// <returns>No of bytes laoded in Chunk Pair</returns
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadChunk(Hashtable intellisetSections, bool isMaintenace, string controllerName)
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.LoadChunk");
            // The lockout list has to be loaded before both passes because their filters call
            // Contains on it.
            lockoutParameterCollection = RenritiaLockoutBitMappingsReader.GetAllLockoutParameters(controllerName);

            // LoadDataChunk replaces the map and map header built here, so after both calls the
            // map holds only IDs that produced data.
            LoadMapChunk(intellisetSections, isMaintenace);
            int noofBytesLoaded = LoadDataChunk(intellisetSections, isMaintenace, controllerName);
            // Total pair length: 3 IDs and 10 data bytes, with header size H, give (10 + H) + (6 +
            // H).
            noofBytesLoaded += mapChunkHeader.nSize + Members.GetSize(mapChunkHeader);

            AuditHandler.Trace("Exit: RenritiaChunkPair.LoadChunk");

            return noofBytesLoaded;
        }

        /// <summary>
        /// This function will write whole chunkpair in a buffer.
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteChunk()
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.WriteChunk");

            // The map part comes first and the data part second, the same order Read parses.
            byte[] mParam = WriteMapHeader();
            byte[] dParam = WriteDataHeader();

            byte[] chunkParam = new byte[dParam.Length + mParam.Length];

            Buffer.BlockCopy(mParam, 0, chunkParam, 0, mParam.Length);
            Buffer.BlockCopy(dParam, 0, chunkParam, mParam.Length, dParam.Length);

            AuditHandler.Trace("Exit: RenritiaChunkPair.WriteChunk");

            return chunkParam;
        }

        /// <summary>
        /// This function will write map chunk header of chunk pair in a buffer.
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        byte[] WriteMapHeader()
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.WriteMapHeader");

            // The buffer is header size plus nSize. WriteMapID yields 2 bytes per ID, which fills
            // it exactly when the header was built from the current mapCollection count.
            int offset = Members.GetSize(mapChunkHeader);
            byte[] mDataArray = new byte[offset + mapChunkHeader.nSize];
            /*
             * Check if it is necessory to make copy of mapChunkHeader
             * Because we are not changing any property of mapChunkHeader
             */
            byte[] mChunkData = Members.Unpack(mapChunkHeader);

            Buffer.BlockCopy(mChunkData, 0, mDataArray, 0, mChunkData.Length);

            byte[] mapBuf = WriteMapID();
            Buffer.BlockCopy(mapBuf, 0, mDataArray, offset, mapBuf.Length);

            AuditHandler.Trace("Exit: RenritiaChunkPair.WriteMapHeader");

            return mDataArray;
        }

        /// <summary>
        /// This function will write data of map chunk header in bytes.
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        byte[] WriteMapID()
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.WriteMapID");

            int offset = 0;

            byte[] mdataArray = new byte[mapIDSize * mapCollection.Count];
            byte[] mapData = new byte[mapIDSize];

            for (int iCount = 0; iCount <= mapCollection.Count - 1; iCount++)
            {
                // Each ID is parsed from its string form and written as 2 bytes by
                // Utilities.IntoByte.
                mapData = Utilities.IntoByte(Int32.Parse(mapCollection[iCount].ToString()), mapIDSize);

                Buffer.BlockCopy(mapData, 0, mdataArray, offset, mapData.Length);
                offset += mapData.Length;

            }

            AuditHandler.Trace("Exit: RenritiaChunkPair.WriteMapID");

            return mdataArray;
        }

        /// <summary>
        /// This function will write data chunk header of chunk pair in a buffer.
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        byte[] WriteDataHeader()
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.WriteDataHeader");

            int offset = Members.GetSize(dataChunkHeader);
            byte[] dData = new byte[offset + dataChunkHeader.nSize];
            byte[] dChunkData = new byte[offset];
            dChunkData = Members.Unpack(dataChunkHeader);

            Buffer.BlockCopy(dChunkData, 0, dData, 0, dChunkData.Length);

            // With a null dataStream (no values loaded), the payload area stays zero-filled.
            if (dataStream != null)
            {
                Buffer.BlockCopy(dataStream, 0, dData, offset, dataStream.Length);
            }

            AuditHandler.Trace("Exit: RenritiaChunkPair.WriteDataHeader");

            return dData;
        }

        /// <summary>
        /// This function creates an array for data chunk and will make copy of existing data in it.
        /// </summary>
        /// <param name="byteArray">Chunk Header</param>
        /// <param name="newSize">Size of new array</param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public void ReDim(byte[] byteArray, int newSize)
        {
            // Builds a new array of newSize holding the current dataStream followed by byteArray,
            // and makes it the new dataStream. newSize must be at least the old length plus
            // byteArray.Length, or BlockCopy throws ArgumentException.
            AuditHandler.Trace("Enter: RenritiaChunkPair.ReDim");

            byte[] tNewParam = new byte[newSize];
            int offset = 0;

            if (dataStream != null &&
                dataStream.Length > 0 &&
                dataStream != null)
            {
                Buffer.BlockCopy(dataStream, 0, tNewParam, 0, dataStream.Length);
                offset = dataStream.Length;
            }

            Buffer.BlockCopy(byteArray, 0, tNewParam, offset, byteArray.Length);
            dataStream = tNewParam;

            AuditHandler.Trace("Exit: RenritiaChunkPair.ReDim");
        }

        #endregion

        #region  Methods for Dot  Set

        //	
        //	METHOD	  :	LoadDotSetChunk
        //	PURPOSE	  : 	It will load Dot Set of chunk creating seperate Map and 
        //					data chunk from its list
        //	PARAMETER :  list of doteSet Id  and corresponding value
        //	RETURN	  :	int
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadDotSetChunk(ArrayList doteSetID, byte[] dotSetValue)
        {
            AuditHandler.Trace("Enter: RenritiaChunkPair.LoadDotSetChunk");

            // The caller's list and array are stored by reference, not copied, so later changes to
            // them change what WriteChunk emits; a null dotSetValue throws at .Length. The result
            // is 2 bytes per ID, plus the data length, plus both header sizes.
            int iOffset = 0;
            mapCollection = doteSetID;
            iOffset = iOffset + (mapCollection.Count * 2);
            mapChunkHeader = LoadChunkHeader((mapCollection.Count * 2), 1);
            iOffset = iOffset + Members.GetSize(mapChunkHeader);
            dataStream = dotSetValue;
            iOffset = iOffset + dataStream.Length;
            dataChunkHeader = LoadChunkHeader(dataStream.Length, 4);
            iOffset = iOffset + Members.GetSize(dataChunkHeader);

            AuditHandler.Trace("Exit: RenritiaChunkPair.LoadDotSetChunk");

            return iOffset;
        }

        #endregion


    }
}
