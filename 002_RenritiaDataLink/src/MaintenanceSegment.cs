/*
 * Reads and writes the maintenance section of a settings file: a header tagged "MT" with version
 * 1, followed by chunk pairs. ReadMaintenanceHeader unpacks and checks the header, and then
 * ReadMaintenenceParameters reads nMTNum chunks from the given offset; both return the bytes they
 * consumed. When writing, LoadMaintenenceParameters builds one chunk from the first dictionary
 * entry and LoadMaintenanceHeader fills a header that claims one chunk. WriteMaintenanceHeader and
 * WriteMaintenanceChunkPair then produce the bytes, and the header's size field sets the length of
 * the chunk buffer.
 */
using System;
using System.Collections;
using Renritia.Common;
using System.Collections.Generic;

namespace Renritia.DataLink
{
    /// <summary>
    /// Represents the maintance segment in .set file
    /// </summary>
    public class MaintenanceSegment
    {

        /// <summary>
        /// Represents the maintenance header in a .set file
        /// </summary>
        public MaintenanceHeader maintenanceHeader;
        /// <summary>
        /// Represents the maintenance chunk in a .set file
        /// </summary>
        public ChunkPair[] maintenanceInformation;

        /// <summary>
        /// Creates a new instance of Zenith.DataLink.MaintenanceSegment.
        /// </summary>
        public MaintenanceSegment()
        {

        }

        /// <summary>
        /// Throws when the header does not fit from offset or fails the tag and version check.
        /// Otherwise it returns the header size so the caller can move on to the chunks.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int ReadMaintenanceHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: MaintenanceSegment.ReadMaintenanceHeader");
            int maintenanceHeaderSize = maintenanceHeader.GetSize();
            byte[] maintenanceHeaderData = new byte[maintenanceHeaderSize];

            if (fileBuffer.Length < (offset + maintenanceHeaderSize))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            Buffer.BlockCopy(fileBuffer, offset, maintenanceHeaderData, 0, maintenanceHeaderSize);
            // Members.Pack converts the copied bytes into the header structure, and only then is
            // the header validated.
            maintenanceHeader = (MaintenanceHeader)Members.Pack(maintenanceHeaderData, maintenanceHeader.GetType());

            if (!IsValidMaintenanceHeader(maintenanceHeader))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            int totalBytesRead = maintenanceHeader.GetSize();

            AuditHandler.Trace("Exit: MaintenanceSegment.ReadMaintenanceHeader");
            return totalBytesRead;
        }

        private bool IsValidMaintenanceHeader(MaintenanceHeader header)
        {
            AuditHandler.Trace("Enter: MaintenanceSegment.IsValidMaintenanceHeader");
            bool isValidHeader = false;
            // The "MT" tag is compared as the ushort that BitConverter.ToUInt16 builds from its
            // two bytes, and only version 1 passes.
            if (header.nMTHdr.Equals(BitConverter.ToUInt16(Utilities.StrToByteArray("MT"), 0)) && (header.nMTVers.Equals((ushort)0x01)))
            {
                isValidHeader = true;
            }
            else
            {
                isValidHeader = false;
            }
            AuditHandler.Trace("Exit: MaintenanceSegment.IsValidMaintenanceHeader");
            return isValidHeader;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int ReadMaintenenceParameters(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: MaintenanceSegment.ReadMaintenenceParameters");
            int totalBytesRead = 0;

            // Needs nMTNum from ReadMaintenanceHeader. Each pass checks only that the next chunk
            // begins inside the buffer, then advances by the length ChunkPair.Read returns.
            maintenanceInformation = new ChunkPair[maintenanceHeader.nMTNum];
            for (int index = 0; index < maintenanceHeader.nMTNum; index++)
            {
                ChunkPair chunkPair = new ChunkPair();
                if (fileBuffer.Length < (offset + totalBytesRead))
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }

                totalBytesRead += chunkPair.Read(fileBuffer, offset + totalBytesRead);
                maintenanceInformation[index] = chunkPair;
            }
            AuditHandler.Trace("Exit: MaintenanceSegment.ReadMaintenenceParameters");
            return totalBytesRead;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int LoadMaintenenceParameters(Dictionary<string, Hashtable> IntellisetDictionary,
            bool isMaintenace, string controllerName)
        {
            AuditHandler.Trace("Enter: MaintenanceSegment.LoadMaintenenceParameters");
            int totalBytesWritten = 0;

            maintenanceInformation = new ChunkPair[1];
            // Only the first entry in enumeration order becomes the single chunk, and the break
            // ends the loop after it. An empty dictionary leaves the slot null and returns 0.
            foreach (KeyValuePair<string, Hashtable> keyValue in IntellisetDictionary)
            {
                ChunkPair chunkPair = new ChunkPair();
                Hashtable intellisetTable = (Hashtable)keyValue.Value;

                totalBytesWritten += chunkPair.LoadChunk(intellisetTable, isMaintenace, controllerName);
                maintenanceInformation[0] = chunkPair;
                break;
            }
            AuditHandler.Trace("Exit: MaintenanceSegment.LoadMaintenenceParameters");
            return totalBytesWritten;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int LoadMaintenanceHeader(Dictionary<string, Hashtable> IntellisetDictionary,int offset)
        {
            AuditHandler.Trace("Enter: MaintenanceSegment.LoadMaintenanceHeader");
            int totalBytesWritten = 0;
            int maintenanceHeaderSize = maintenanceHeader.GetSize();
            byte[] maintenanceHeaderData = new byte[maintenanceHeaderSize];
            // Starts from a header packed from a new zero-filled buffer, so no values from an
            // earlier read carry over.
            maintenanceHeader = (MaintenanceHeader)Members.Pack(maintenanceHeaderData, maintenanceHeader.GetType());
            maintenanceHeader.nMTHdr = BitConverter.ToUInt16(Utilities.StrToByteArray("MT"), 0);
            maintenanceHeader.nMTNum = 0x01;
            // nMTSize takes the value passed as offset and later sets the length of the
            // WriteMaintenanceChunkPair buffer. The ushort cast keeps only the low 16 bits.
            maintenanceHeader.nMTSize = (ushort)offset;
            maintenanceHeader.nMTVers = 0x01;
            maintenanceHeader.nMTCksum = 0;
            // Counts the header bytes only; the chunk bytes are counted by
            // LoadMaintenenceParameters.
            totalBytesWritten += maintenanceHeader.GetSize();
            AuditHandler.Trace("Exit: MaintenanceSegment.LoadMaintenanceHeader");
            return totalBytesWritten;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteMaintenanceHeader()
        {
            AuditHandler.Trace("Enter: MaintenanceSegment.WriteMaintenanceHeader");
            int maintenanceHeaderSize = maintenanceHeader.GetSize();
            byte[] headerBytes = new byte[maintenanceHeaderSize];

            headerBytes = Members.Unpack(maintenanceHeader);
            
            AuditHandler.Trace("Exit: MaintenanceSegment.WriteMaintenanceHeader");
            return headerBytes;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteMaintenanceChunkPair()
        {
            AuditHandler.Trace("Enter: MaintenanceSegment.WriteMaintenanceChunkPair");
            // Returns nMTSize bytes with chunk 0 at the start and zeros after it. BlockCopy throws
            // if that chunk is longer than nMTSize, and only the single chunk from
            // LoadMaintenenceParameters is written.
            byte[] maintenanceChunkData = new byte[maintenanceHeader.nMTSize];
            ChunkPair chunkPair = new ChunkPair();
            byte[] temp = maintenanceInformation[0].WriteChunk();
            Buffer.BlockCopy(temp, 0, maintenanceChunkData, 0, temp.Length);
            AuditHandler.Trace("Exit: MaintenanceSegment.WriteMaintenanceChunkPair");
            return maintenanceChunkData;
        }
    }
}
