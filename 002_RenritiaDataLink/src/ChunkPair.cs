#pragma warning disable 1591

#region Using Directives

using System;
using System.Text;
using System.Collections;
using Renritia.Common;
using System.Security.Permissions;


#endregion

namespace Renritia.DataLink
{
    #region Chunk Class - Manage settings file content into chuncks

    /// <summary>
    /// This class manages reading and writing of settings files that contain
    /// multiple pairs of Map and Data Chunks
    /// </summary>
    public class ChunkPair
    {
        #region Members

        // Locakout parameters like count down timer - no of hours parameter depends on lockout mode parameter.
        // hence should be handled differently.
        private ArrayList lockoutParameterCollection;
        
        // Some repeated parameters should be treated as a single param and handled in a special manner.
        // hence added a repated id collection to store the already 
        // included repeated id so that it wont be written twice in the map.
        private ArrayList RepeatedID;

        /// <summary>
        /// Each map entry is one two-byte SSID, so the map chunk size is always the entry count
        /// times two.
        /// </summary>
        private const int mapIDSize = 2;
        
        private ChunkHeader mapChunkHeader;
        private ChunkHeader dataChunkHeader;



        private ArrayList mapCollection;
        private byte[] dataStream;

        /// <summary>
        /// Static flags shared by every instance: when set, the next data chunk read is treated as
        /// the ASCII file name and the flag is cleared once a terminator is found.
        /// </summary>
        public static bool getFileName = false;
        public static string DotSetFileName = string.Empty;

        #endregion

        #region Properties

        public ArrayList MapIDCollection
        {
            get
            {
                return this.mapCollection;
            }
        }

        public byte[] ParameterDataStream
        {
            get
            {
                return this.dataStream;
            }
        }

        #endregion
      
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ChunkPair()
        {
            AuditHandler.Trace("Enter: ChunkPair.");
            this.mapCollection = new ArrayList();
            this.RepeatedID = new ArrayList();
            AuditHandler.Trace("Exit: ChunkPair.");
        }

        #endregion

        #region Methods
        /// <summary>
        /// Reads a chunk from settings file at the given offset
        /// </summary>
        /// <param name="fileBuffer">File buffer</param>
        /// <param name="offset">Offset to start reading from</param>
        /// <returns>Last read offset</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int Read(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ChunkPair.Read");
            int index = 0;

            //Read Map Header
            this.mapChunkHeader = this.ReadChunkHeader(fileBuffer, offset);
            // The index is relative to the given offset; map IDs start right after the map header.
            index = Members.GetSize(this.mapChunkHeader);

            byte[] mapID = new byte[mapIDSize];
            //Read each Map Id
            for (int i = 0; i < this.mapChunkHeader.nSize; i += mapIDSize)
            {                
                //Get Map id
                if (fileBuffer.Length < (offset + index + i + 2))
                    throw new InvalidSettingsFile("Invalid Settings File");                    
                // The bounds check above throws InvalidSettingsFile instead of letting BlockCopy
                // raise ArgumentException on a truncated file.
                Buffer.BlockCopy(fileBuffer, offset + index + i, mapID, 0, mapIDSize);
                int ssID = this.GetSSId(mapID);
                //add the map id to the collection
                this.mapCollection.Add(ssID);
            }
            // An odd nSize still advances by the full size, though the loop reads only whole
            // two-byte IDs.
            index += this.mapChunkHeader.nSize;

            //Read Data Header
            this.dataChunkHeader = this.ReadChunkHeader(
                fileBuffer, offset + index);
            // The data header sits directly after the last map ID, with no padding between chunks.
            index += Members.GetSize(this.dataChunkHeader);

            //Read Data Content
            this.dataStream = new byte[this.dataChunkHeader.nSize];
            if (fileBuffer.Length < (offset + index + this.dataChunkHeader.nSize))
                throw new InvalidSettingsFile("Invalid Settings File");
            Buffer.BlockCopy(fileBuffer, offset + index, this.dataStream,
                0, this.dataChunkHeader.nSize);

            if (getFileName)
            {
                // Decodes the whole data chunk; anything after the first NUL is dropped below.
                DotSetFileName = Encoding.ASCII.GetString(dataStream, 0, this.dataChunkHeader.nSize);

                //file name is getting terminated by '\0' character, skip that the read data
                if (DotSetFileName.Contains("\0") && DotSetFileName.IndexOf("\0") < dataChunkHeader.nSize)
                {
                    DotSetFileName = DotSetFileName.Substring(0, DotSetFileName.IndexOf("\0"));
                    // Without a NUL the flag stays set, so the next chunk read is also treated as
                    // the file name.
                    getFileName = false;
                }
            }

            index += this.dataChunkHeader.nSize;
            
            AuditHandler.Trace("Exit: ChunkPair.Read");
            // Returns the bytes consumed by this pair, not an absolute offset; the caller adds it
            // to the offset for the next pair.
            return index;
        }

        /// <summary>
        /// Gets the SSId value for the given id data
        /// </summary>
        /// <param name="idData">id data</param>
        /// <returns>SSId value</returns>
        private int GetSSId(byte[] idData)
        {
            AuditHandler.Trace("Enter: ChunkPair.GetSSId");
            // Little-endian: bytes {0x34, 0x12} give 0x1234 (4660).
            int ssID = idData[1] << 8 | idData[0];
            AuditHandler.Trace("Exit: ChunkPair.GetSSId");
            return ssID;
        }

        /// <summary>
        /// Reads one chunk header from the given stream at the specified location
        /// </summary>
        /// <param name="fileBuffer">Stream object to be read from</param>
        /// <param name="offset">Location</param>
        /// <returns>ChunkHeader</returns>
        [SecurityPermission(SecurityAction.InheritanceDemand, Unrestricted = true)]
        private ChunkHeader ReadChunkHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ChunkPair.ReadChunkHeader");
            ChunkHeader chunkHeader = new ChunkHeader();
            byte[] chunkHeaderByteArray = new byte[Members.GetSize(chunkHeader)];
            if (fileBuffer.Length < (offset + Members.GetSize(chunkHeader)))
                throw new InvalidSettingsFile("Invalid Settings File");
            Buffer.BlockCopy(fileBuffer, offset, chunkHeaderByteArray, 
                0, Members.GetSize(chunkHeader));
            // The raw header bytes are laid onto the ChunkHeader struct, so its field layout sets
            // the byte order of nHdr and nSize.
            chunkHeader = (ChunkHeader)Members.Pack(chunkHeaderByteArray,
                chunkHeader.GetType());
            AuditHandler.Trace("Exit: ChunkPair.ReadChunkHeader");
            return chunkHeader;
                        
        }

        /// <summary>
        /// Loads one chunk header.
        /// </summary>
        /// <param name="noOfBytesLoad">No of bytes load.</param>
        /// <param name="chunkType">Chunk type</param>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.InheritanceDemand, Unrestricted = true)]
        private ChunkHeader LoadChunkHeader(int noOfBytesLoad, UInt16 chunkType)
        {
            AuditHandler.Trace("Enter: ChunkPair.LoadChunkHeader");
            ChunkHeader chunkHeader = new ChunkHeader();
            chunkHeader = (ChunkHeader)Members.Pack(new byte[(
                Members.GetSize(chunkHeader))], chunkHeader.GetType());
            chunkHeader.nHdr = chunkType;
            // The size is truncated to 16 bits; a chunk of 65536 bytes or more would record a
            // wrong size.
            chunkHeader.nSize = (ushort)noOfBytesLoad;
            AuditHandler.Trace("Exit: ChunkPair.LoadChunkHeader");
            return chunkHeader;

        }

        /// <summary>
        /// Loads the map ids of the parameters to be written and the map header.
        /// </summary>
        /// <param name="intellisetSections"></param>
        /// <param name="isMaintenace"></param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private int LoadMapChunk(Hashtable intellisetSections, bool isMaintenace)
        {
            AuditHandler.Trace("Enter: ChunkPair.LoadMapChunk");

            ISectionElement element = null;
            int index = 0;
            
            IDictionaryEnumerator intellisetSectionsiterator = intellisetSections.GetEnumerator();
            while (intellisetSectionsiterator.MoveNext())
            {
                ISectionElement[] elementArray = (((ISection)intellisetSectionsiterator.Value).GetSectionElements());
                foreach (ISectionElement obj in elementArray)
                {
                    element = (ISectionElement)obj;
                    // Lockout parameters are taken even when they lack a value or WriteOnCard,
                    // since their bytes come from other elements' values.
                    if ((element.Abbrevation != null && element.Abbrevation != "." && element.WriteOnCard &&
                        element.Maintenance == isMaintenace && element.Value != null)
                        || (lockoutParameterCollection != null && lockoutParameterCollection.Contains(element.Abbrevation)))
                    {
                        // Assumes LoadChunk has already set lockoutParameterCollection; this line
                        // dereferences it without a null check.
                        if (lockoutParameterCollection.Contains(element.Abbrevation) && element.Maintenance != isMaintenace)
                            continue;

                        //Some parameters are repeated in the packet structure even though in the packet 
                        //it wont be repeated, newly added RepeatedID collection will ensure these repeated 
                        //parameters will notbe written twice in file.                        
                        if (RepeatedID != null && RepeatedID.Contains(element.Abbrevation))
                            continue;

                        // The abbreviation is the numeric SSID; a non-numeric one throws here.
                        mapCollection.Add(Int32.Parse(element.Abbrevation.ToString()));
                        index += 2;
                        // Recording the SSID keeps a family of elements that share it from adding
                        // duplicate map entries.
                        RepeatedID.Add(element.Abbrevation);
                    }
                }
            }

            // Load the Map Header
            mapChunkHeader = LoadChunkHeader(index, 0x0001);
            index += Members.GetSize(mapChunkHeader);
            if (RepeatedID != null)
                RepeatedID.Clear();

            AuditHandler.Trace("Exit: ChunkPair.LoadMapChunk");

            return index;
        }

        /// <summary>
        /// Loads the data of the parameters to be written and the data header.
        /// </summary>
        /// <param name="intellisetSections"></param>
        /// <param name="isMaintenace"></param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private int LoadDataChunk(Hashtable intellisetSections, bool isMaintenace, string controllerName)
        {
            AuditHandler.Trace("Enter: ChunkPair.LoadDataChunk");
            int byteCount = 0;
            byte[] paramarray = new byte[2];
            // The stream is rebuilt from scratch each call, so a second LoadChunk does not append
            // to old data.
            dataStream = null;

            ISectionElement element = null;
            int totaldataChunksize = 0;
            string name = string.Empty;
            
            IDictionaryEnumerator intellisetSectionsiterator = intellisetSections.GetEnumerator();
            while (intellisetSectionsiterator.MoveNext())
            {
                ISectionElement[] elementArray = (((ISection)intellisetSectionsiterator.Value).GetSectionElements());
                for (int i = 0; i < elementArray.Length; i++)
                {
                    element = (ISectionElement)elementArray[i];
                    if ((element.Abbrevation != null && element.Abbrevation != "." && element.WriteOnCard &&
                        element.Maintenance == isMaintenace && element.Value != null) || lockoutParameterCollection.Contains(element.Abbrevation))
                    {
                        if (lockoutParameterCollection.Contains(element.Abbrevation) && element.Maintenance != isMaintenace)
                            continue;

                        //Some parameters are repeated in the packet structure even though in the packet 
                        //it wont be repeated, newly added RepeatedID collection will ensure these repeated 
                        //parameters will notbe written twice in file.                        
                        if (RepeatedID != null && RepeatedID.Contains(element.Abbrevation))
                            continue;

                        ISectionElement[] seArraybyssIDs = SettingsUtility.GetElementsBySSIDS(intellisetSections, element.Abbrevation.ToString());

                        if (elementArray.Length == 0)
                            continue;

                        // A single element is written on its own, while several elements sharing
                        // one SSID are packed together by that SSID's packet layout.
                        if (seArraybyssIDs.Length == 1)
                        {
                            if (lockoutParameterCollection.Contains(element.Abbrevation))
                                paramarray = SettingsUtility.FillLockoutParameterValue(element, intellisetSections, controllerName);
                            else
                                paramarray = SettingsUtility.FillElementValue(element);
                        }
                        else
                            paramarray = SettingsUtility.FillElementCollectionValue(seArraybyssIDs, element.Abbrevation);
                        
                        RepeatedID.Add(element.Abbrevation);
                        totaldataChunksize += paramarray.Length;
                        // The data stream grows by one copy per parameter, in the same order as
                        // the map IDs.
                        this.ReDim(paramarray, totaldataChunksize);
                    }
                }
            }

            //Returns byte count to load the data chunk
            byteCount += totaldataChunksize;

            // Load the Data Chunk
            dataChunkHeader = LoadChunkHeader(byteCount, 0x0004);            
            byteCount += Members.GetSize(dataChunkHeader);
            
            if (RepeatedID.Count > 0)
                RepeatedID.Clear();

            AuditHandler.Trace("Exit: ChunkPair.LoadDataChunk");
            return byteCount;
        }

        /// <summary>
        /// Loads the chunk.
        /// </summary>
        /// <param name="intellisetSections"></param>
        /// <param name="isMaintenace"></param>
        /// <returns></returns>
        public int LoadChunk(Hashtable intellisetSections, bool isMaintenace, string controllerName)
        {
            AuditHandler.Trace("Enter: ChunkPair.LoadChunk");

            // Must run before both loads, since both filter on the lockout list.
            lockoutParameterCollection = RenritiaLockoutBitMappingsReader.GetAllLockoutParameters(controllerName);
            // The map is loaded first; it clears RepeatedID, which the data pass depends on. The
            // result is the total byte length of both chunks including headers.
            int index =  LoadMapChunk(intellisetSections, isMaintenace) +
                LoadDataChunk(intellisetSections, isMaintenace, controllerName);

            AuditHandler.Trace("Exit: ChunkPair.LoadChunk");
            return index;
        }

        /// <summary>
        /// This method returns the byte array with Map ID & Map size and Data
        /// Header & Data chunk size.
        /// </summary>
        /// <returns></returns>
        public byte[] WriteChunk()
        {
            AuditHandler.Trace("Enter: ChunkPair.WriteChunk");
            // The map chunk must come before the data chunk, matching the order Read expects.
            byte[] bytes = WriteMapHeader();
            byte[] bytes2 = WriteDataHeader();           

            byte[] chunkBytes = new byte[bytes2.Length + bytes.Length];
            Buffer.BlockCopy(bytes, 0, chunkBytes, 0, bytes.Length);
            Buffer.BlockCopy(bytes2, 0, chunkBytes, bytes.Length, bytes2.Length);

            AuditHandler.Trace("Exit: ChunkPair.WriteChunk");
            return chunkBytes;
        }

        /// <summary>
        /// This method returns the byte array with Map Header and Map data
        /// </summary>
        /// <returns>Map Header and Map Data</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteMapHeader()
        {
            AuditHandler.Trace("Enter: ChunkPair.WriteMapHeader");
            int size = Members.GetSize(mapChunkHeader);
            byte[] mapHeaderAndData = new byte[size + mapChunkHeader.nSize];
            byte[] mapHeader = Members.Unpack(mapChunkHeader);
            Buffer.BlockCopy(mapHeader, 0, mapHeaderAndData, 0, mapHeader.Length);

            byte[] mapIDArray = WriteMapID();
            Buffer.BlockCopy(mapIDArray, 0, mapHeaderAndData, size, mapIDArray.Length);

            AuditHandler.Trace("Exit: ChunkPair.WriteMapHeader");
            return mapHeaderAndData;
        }
        /// <summary>
        /// This method returns the byte array with the Map IDs
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteMapID()
        {
            AuditHandler.Trace("Enter: ChunkPair.WriteMapID");
            int index = 0;
            byte[] mapIDArrayLocal = new byte[mapIDSize * mapCollection.Count];
            byte[] byteData = new byte[2];
            for (int i = 0; i <= mapCollection.Count - 1; i++)
            {
                Int32 mapID = Int32.Parse(mapCollection[i].ToString());
                // Each ID is written as two bytes, in the order used by Utilities.IntoByte.
                byteData = Utilities.IntoByte(mapID, 2);
                Buffer.BlockCopy(byteData, 0, mapIDArrayLocal, index, byteData.Length);
                index += byteData.Length;
            }

            AuditHandler.Trace("Exit: ChunkPair.WriteMapID");
            return mapIDArrayLocal;
        }

        /// <summary>
        /// This method returns the byte array with Data Header and Data
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteDataHeader()
        {
            AuditHandler.Trace("Enter: ChunkPair.WriteDataHeader");
            int size = Members.GetSize(dataChunkHeader);
            byte[] dataHeaderAndData = new byte[size + dataChunkHeader.nSize];
            byte[] dataHeader = new byte[size];
            dataHeader = Members.Unpack(dataChunkHeader);

            Buffer.BlockCopy(dataHeader, 0, dataHeaderAndData, 0, dataHeader.Length);

            // A chunk with no parameters leaves the data area as header only.
            if (dataStream != null)
            {
                Buffer.BlockCopy(dataStream, 0, dataHeaderAndData, size, dataStream.Length);
            }

            AuditHandler.Trace("Exit: ChunkPair.WriteDataHeader");
            return dataHeaderAndData;
        }


        /// <summary>
        /// Reallocates the data stream and appends the given data to it.
        /// </summary>
        /// <param name="byteArray">data to be appended.</param>
        /// <param name="newSize">Size of the byte array after data append.</param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public void ReDim(byte[] byteArray, int newSize)
        {
            AuditHandler.Trace("Enter: ChunkPair.ReDim");
            // newSize must be the old length plus the appended length, or the copy below overruns
            // or leaves trailing zeros.
            byte[] _byteArray = new byte[newSize];
            int oldSize = 0;
            if (dataStream != null && dataStream.Length != 0)
            {
                if (dataStream != null)
                {
                    Buffer.BlockCopy(dataStream, 0, _byteArray, 0, dataStream.Length);
                    oldSize = dataStream.Length;
                }
            }

            Buffer.BlockCopy(byteArray, 0, _byteArray, oldSize, byteArray.Length);
            dataStream = _byteArray;
            AuditHandler.Trace("Exit: ChunkPair.ReDim");           

        }

        /// <summary>
        /// This method loads the dot set and returns the byte array with Data Header and Data chunk size.
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadDotSetChunk(ArrayList doteSetID, byte[] dotSetValue)
        {
            AuditHandler.Trace("Enter: ChunkPair.LoadDotSetChunk");
            int index = 0;

            // The caller's list is kept by reference, so later changes to it alter the map
            // written.
            mapCollection = doteSetID;
            // Example: 3 IDs give 6 map bytes, plus both headers and the value length.
            index += mapCollection.Count * mapIDSize;
            // Load the Map Header
            mapChunkHeader = LoadChunkHeader(mapCollection.Count * mapIDSize, 0x0001);
            index += Members.GetSize(mapChunkHeader);

            dataStream = dotSetValue;
            index += dataStream.Length;
            dataChunkHeader = LoadChunkHeader(dataStream.Length, 0x0004);
            index += Members.GetSize(dataChunkHeader);

            AuditHandler.Trace("Exit: ChunkPair.LoadDotSetChunk");
            return index;
        }

        #endregion
    }

    #endregion
}
