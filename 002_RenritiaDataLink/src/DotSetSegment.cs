/*
 * Reads, builds and serializes the ".set" segment of a settings file: a fixed-size header followed
 * by chunk pairs. When reading, ReadDotSetHeader unpacks and checks the header, and then
 * ReadDotSetInformation reads nDotSetNum chunks. Both return the bytes they consumed so the caller
 * can move its offset forward. When writing, LoadDotSetInformation turns a file name into one
 * 30-byte chunk and LoadDotSetHeader fills the header. WriteDotSetHeader and WriteDotSetChunkPair
 * then turn that shared state into bytes.
 */
using System;
using System.Collections;
using System.IO;
using Renritia.Common;

namespace Renritia.DataLink
{
    public class DotSetSegment
    {
        /// <summary>
        /// Map ID put as the only entry of the list that LoadDotSetInformation passes to
        /// ChunkPair.LoadDotSetChunk. It is stored boxed as a ushort in the ArrayList.
        /// </summary>
        private const ushort INTELLISET_FILENAME_NVID = (ushort)193;
        private ArrayList dotSetMapID;
        private byte[] dotDataStream;
        /// <summary>
        /// Header shared by the read and write paths. ReadDotSetHeader replaces it with unpacked
        /// file bytes and LoadDotSetHeader with new values. Its nDotSetNum and nDotSetSize drive
        /// ReadDotSetInformation and WriteDotSetChunkPair.
        /// </summary>
        public DotSetHeader dotSetHeader;
        public ChunkPair[] dotSetInformation;
        public DotSetSegment()
        {
        }
        
        /// <summary>
        /// The demand requires every caller on the stack to hold unrestricted SecurityPermission
        /// under code access security; the other methods marked this way work the same.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int ReadDotSetHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.ReadDotSetHeader");
            byte[] dotSetHeaderData = new byte[dotSetHeader.GetSize()];
            int dotSetHeaderSize = dotSetHeader.GetSize();
            // The whole header must fit in the buffer from offset, otherwise the file is rejected
            // before BlockCopy runs.
            if (fileBuffer.Length < (offset + dotSetHeaderSize))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            
            Buffer.BlockCopy(fileBuffer, offset, dotSetHeaderData, 0, dotSetHeader.GetSize());
            dotSetHeader = (DotSetHeader)Members.Pack(dotSetHeaderData, dotSetHeader.GetType());
            
            if (!IsValidDotSetHeader(dotSetHeader))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            int totalBytesRead = dotSetHeader.GetSize();

            AuditHandler.Trace("Exit: ReadDotSetHeader.ReadDotSetHeader");
            return totalBytesRead;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private bool IsValidDotSetHeader(DotSetHeader header)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.IsValidDotSetHeader");
            bool isValidHeader = false;
            // Valid only when the tag matches the bytes of ".set" per Utilities.ByteArrayComparer
            // and the version is exactly 1; anything else makes ReadDotSetHeader throw.
            if (Utilities.ByteArrayComparer(Utilities.StrToByteArray(".set"), header.nDotSetHdr) && (header.nDotSetVers.Equals((ushort)0x01)))
            {
                isValidHeader = true;
            }
            else
            {
                isValidHeader = false;
            }
            AuditHandler.Trace("Exit: ReadDotSetHeader.IsValidDotSetHeader");
            return isValidHeader;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int ReadDotSetInformation(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.ReadDotSetInformation");
            int totalBytesRead = 0;
            // Sized from nDotSetNum, so ReadDotSetHeader must run first; a count of zero gives an
            // empty array and a result of 0.
            dotSetInformation = new ChunkPair[dotSetHeader.nDotSetNum];

            for (int index = 0; index < dotSetHeader.nDotSetNum; index++)
            {
                ChunkPair chunkPair = new ChunkPair();
                if (fileBuffer.Length < (offset + totalBytesRead))
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }

                // ChunkPair.Read returns the bytes it consumed, which moves the position to the
                // next chunk; the sum is the method's result.
                totalBytesRead += chunkPair.Read(fileBuffer, offset + totalBytesRead);
                    dotSetInformation[index] = chunkPair;

            }
            AuditHandler.Trace("Exit: ReadDotSetHeader.ReadDotSetInformation");
            return totalBytesRead;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int LoadDotSetInformation(String fileName)
        {
            
            AuditHandler.Trace("Enter: ReadDotSetHeader.LoadDotSetInformation");
            int totalBytesWritten = 0;
            dotSetInformation = new ChunkPair[1];
            dotDataStream = new byte[30];
            dotSetMapID = new ArrayList();
            dotSetMapID.Add(INTELLISET_FILENAME_NVID);
            string dotSetFileName = fileName;
            FileInfo fileInfo = new FileInfo(fileName);

            dotSetFileName = fileInfo.Name;
            // Works out the bare name stored in the chunk. With device ID "D1" and file
            // "D1_Plant.set", removing "D1_" and then the extension ".set" leaves "Plant".
            if (!string.IsNullOrEmpty(Utilities.glstrDeviceID) )
            {
                if (dotSetFileName.Contains(Utilities.glstrDeviceID))
                {
                    dotSetFileName = dotSetFileName.Replace(Utilities.glstrDeviceID + "_", string.Empty);
                    dotSetFileName = dotSetFileName.Replace(fileInfo.Extension, string.Empty);
                }
                //In cases, when the user changes the Extension from .set to something different like other format
                //so, it should be handled conditionally after removing the Deviceid.
                else if (dotSetFileName.Contains(".set"))
                {
                    // Keeps the text before the first occurrence of the extension, so "Plant.set"
                    // becomes "Plant".
                    dotSetFileName = dotSetFileName.Substring(0, dotSetFileName.IndexOf(fileInfo.Extension));
                }
                
            }
            else
            {
                dotSetFileName = dotSetFileName.Substring(0, dotSetFileName.IndexOf(fileInfo.Extension));
            }

            byte[] dotSetFile = Utilities.StrToByteArray(dotSetFileName);

            // Copies at most 30 bytes into the zeroed buffer. "Plant" fills 5 bytes and leaves 25
            // zeros, while a 40-byte name keeps only its first 30.
            if (dotSetFile.Length <= 30)
                Array.Copy(dotSetFile, dotDataStream, dotSetFile.Length);
            else
                Array.Copy(dotSetFile, dotDataStream, 30);

                ChunkPair chunkPair = new ChunkPair();
               
                    // LoadDotSetChunk builds the single chunk from the map-ID list and the 30-byte
                    // payload; its byte count becomes the method's result.
                    totalBytesWritten += chunkPair.LoadDotSetChunk(dotSetMapID, dotDataStream);
                    dotSetInformation[0 ] = chunkPair;

                AuditHandler.Trace("Exit: ReadDotSetHeader.LoadDotSetInformation");
            return totalBytesWritten;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int LoadDotSetHeader(int offset)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.LoadDotSetHeader");
            int totalBytesWritten = 0;
            int dotSetHeaderSize = dotSetHeader.GetSize();
            byte[] dotSetHeaderData = new byte[dotSetHeaderSize];
            dotSetHeader = (DotSetHeader)Members.Pack(dotSetHeaderData, dotSetHeader.GetType());
            dotSetHeader.nDotSetHdr = Utilities.StrToByteArray(".set");
            dotSetHeader.nDotSetNum = 0x01;
            // The value passed as offset is stored as nDotSetSize, which WriteDotSetChunkPair uses
            // as its buffer length. The ushort cast keeps only the low 16 bits.
            dotSetHeader.nDotSetSize = (ushort)offset;
            dotSetHeader.nDotSetVers = 0x01;
            dotSetHeader.nDotSetCksum = 0;
            totalBytesWritten += dotSetHeader.GetSize();
            AuditHandler.Trace("Exit: ReadDotSetHeader.LoadDotSetHeader");
            return totalBytesWritten;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteDotSetHeader()
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.WriteDotSetHeader");
            int dotSetHeaderSize = dotSetHeader.GetSize();
            byte[] headerBytes = new byte[dotSetHeaderSize];

            headerBytes = Members.Unpack(dotSetHeader);
            
            AuditHandler.Trace("Exit: ReadDotSetHeader.WriteDotSetHeader");
            return headerBytes;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteDotSetChunkPair()
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.WriteDotSetChunkPair");
            // The output is nDotSetSize bytes long, with the chunk copied to the start and zeros
            // after it. BlockCopy throws if the chunk is longer than nDotSetSize.
            byte[] dotSetChunkData = new byte[dotSetHeader.nDotSetSize];
            ChunkPair chunkPair = new ChunkPair();
            // Only element 0 is written, matching the single chunk from LoadDotSetInformation and
            // the nDotSetNum of 1 set by LoadDotSetHeader.
            byte[] temp = dotSetInformation[0].WriteChunk();
            Buffer.BlockCopy(temp, 0, dotSetChunkData, 0, temp.Length);
            AuditHandler.Trace("Exit: ReadDotSetHeader.WriteDotSetChunkPair");
            return dotSetChunkData;
        }
    }
}
