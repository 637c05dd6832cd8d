/*
 * Reads and writes the intelliset section of a settings file. The section is a prefix tagged "SS"
 * or "S2" with version 1, then 20-byte names, then one chunk pair per name. When reading,
 * ReadIntellisetHeader unpacks the prefix and names, and then ReadIntellisets reads nSSNum chunks
 * from where the names end; each returns the bytes it consumed. When writing, LoadIntellisets
 * builds the chunks and LoadIntellisetHeader fills the prefix and names from the same dictionary
 * keys. WriteIntellisetHeader and WriteIntellisetChunkPair then produce the bytes.
 */
using System;
using System.Collections;
using Renritia.Common;
using System.Collections.Generic;
using System.Diagnostics;

namespace Renritia.DataLink
{
    /// <summary>
    /// Represets the intelliset section in a .set file
    /// </summary>
    public class IntellisetSegment
    {
        /// <summary>
        /// Represent the intelliset name length in a .set file
        /// </summary>
        public const int intellisetNameSize = 20;
        /// <summary>
        /// Represents the intelliset name header in a .set file
        /// </summary>
        public SmartSetHeaderPrefix intellisetHeaderPrefix;
        /// <summary>
        /// Names in file order, filled by ReadIntellisetHeader or LoadIntellisetHeader;
        /// WriteIntellisetNames writes them in this order.
        /// </summary>
        private ArrayList intellisetNameCollection;
        /// <summary>
        /// Gets the names of the intelliset
        /// </summary>
        public string[] IntellisetNames
        {
            get
            {
                // Builds a new string array on every get, so callers never receive the ArrayList
                // itself. The array is empty until a header has been read or loaded.
                int index = 0;
              string[] intelliNames = new string[intellisetNameCollection.Count];
              foreach (object item in intellisetNameCollection)
              {                  
                  intelliNames[index] = item.ToString();
                  index++;
              }
              return intelliNames;
          }
        }

        /// <summary>
        /// Provides the information on the intelliset and assosciated Mapped ID's 
        /// </summary>
        public ChunkPair[] intellisetCollection;
        /// <summary>
        /// Creats a new instance of IntellisetSegment
        /// </summary>
        public IntellisetSegment()
        {
            AuditHandler.Trace("Enter: IntellisetSegment.IntellisetSegment");
            intellisetHeaderPrefix = new SmartSetHeaderPrefix();
            intellisetNameCollection = new ArrayList();
            AuditHandler.Trace("Exit: IntellisetSegment.IntellisetSegment");
        }

        /// <summary>
        /// Occurs when there is a progress in the processesing
        /// </summary>
        public static event SettingEventHandler OnProcessProgress;

        /// <summary>
        /// Raises the static OnProcessProgress with empty event args and this instance as sender.
        /// The null check makes it do nothing when no handler is attached, and because the event is
        /// static its handlers hear from every instance.
        /// </summary>
        private void HandleProcessProgress()
        {
            SetupEventArgs e = new SetupEventArgs();
            if (OnProcessProgress != null)
            {
                OnProcessProgress(this, e);
            }
        }

        /// <summary>
        /// Gets the count of Mapping sets
        /// </summary>
        public int GetChunkPairCount()
        {
            // Totals the map IDs across all chunks, so chunks holding 3 and 5 IDs give 8. Returns
            // 0 when no chunks have been read or loaded.
            int count = 0;
            if (intellisetCollection != null && intellisetCollection.Length != 0)
            {
                foreach (ChunkPair chunk in intellisetCollection)
                {
                    count += chunk.MapIDCollection.Count;
                }
            }
            return count;
        }

        /// <summary>
        /// Reads the intelliset header
        /// </summary>
        /// <remarks>
        /// Either reads the bytes and returns the intelliset header
        /// or throws an exception.
        /// </remarks>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int ReadIntellisetHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: IntellisetSegment.ReadIntellisetHeader");
            int totalBytesRead = 0;
            byte[] intellisetHeaderData = new byte[intellisetHeaderPrefix.GetSize()];
            int intellisetHeaderPrefixSize = intellisetHeaderPrefix.GetSize();
            // Rejects the buffer when the prefix does not fit from offset.
            if (fileBuffer.Length < (offset + intellisetHeaderPrefixSize))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            Buffer.BlockCopy(fileBuffer, offset, intellisetHeaderData, 0, intellisetHeaderPrefixSize);
            intellisetHeaderPrefix = (SmartSetHeaderPrefix)Members.Pack(intellisetHeaderData, intellisetHeaderPrefix.GetType());
            if (!IsValidIntellisetHeaderPrefix(intellisetHeaderPrefix))
            {
                throw new InvalidSettingsFile("File might have created using an old software program format that is not supported by SelbeRel. Please update the file by opening it with Latest version of SelbeRel and save it.\nThis will change the file to the new format, then open the file with SelbeRel and verify that all settings are correct");
            }
            totalBytesRead += intellisetHeaderPrefix.GetSize();

            // After the prefix come nSSNum fixed 20-byte names. With nSSNum 3 the method returns
            // the prefix size plus 60, which is the position where the chunk pairs follow.
            for (int index = 0; index < intellisetHeaderPrefix.nSSNum; index++)
            {
                byte[] intellisetHeaderName = new byte[intellisetNameSize];
                Buffer.BlockCopy(fileBuffer, offset + totalBytesRead, intellisetHeaderName, 0, intellisetNameSize);

                // Removes every NUL from the slot, so padding disappears and a name that fills all
                // 20 bytes is kept whole.
                string intellisetName = Utilities.ByteToString(intellisetHeaderName).Replace("\0", string.Empty);
                intellisetNameCollection.Add(intellisetName);
                totalBytesRead += intellisetNameSize;
            }//end of for loop
            AuditHandler.Trace("Exit: IntellisetSegment.ReadIntellisetHeader");
            return totalBytesRead;
        }
        private bool IsValidIntellisetHeaderPrefix(SmartSetHeaderPrefix headerPrefix)
        {
            AuditHandler.Trace("Enter: IntellisetSegment.IsValidIntellisetHeaderPrefix");
            bool isValidHeaderprefix = false;

            // Each two-character tag is compared as the ushort that BitConverter.ToUInt16 builds
            // from its bytes. "SS" is the old format and "S2" the new, as LoadIntellisetHeader
            // writes them, and either one needs version 1.
            if (
                (headerPrefix.nSSHdr.Equals(BitConverter.ToUInt16(Utilities.StrToByteArray("SS"), 0))) ||
                (headerPrefix.nSSHdr.Equals(BitConverter.ToUInt16(Utilities.StrToByteArray("S2"), 0)))
                )
            {
                if (headerPrefix.nSSVers.Equals((ushort)0x01))
                {
                    isValidHeaderprefix = true;
                }
                else
                {
                    isValidHeaderprefix = false;
                }

            }
            else
            {
                isValidHeaderprefix = false;
            }
            AuditHandler.Trace("Exit: IntellisetSegment.IsValidIntellisetHeaderPrefix");
            return isValidHeaderprefix;
        }

        public int ReadIntellisets(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: IntellisetSegment.ReadIntellisets");
            int totalBytesRead = 0;
            // Sized from nSSNum, so ReadIntellisetHeader must run first; chunk i then belongs to
            // name i.
            this.intellisetCollection = new ChunkPair[intellisetHeaderPrefix.nSSNum];

            for (int index = 0; index < intellisetHeaderPrefix.nSSNum; index++)
            {
                ChunkPair chunkpair = new ChunkPair();
                // Checks only that the next chunk begins inside the buffer; ChunkPair.Read returns
                // the chunk's length, which moves the position forward.
                if (fileBuffer.Length < (offset + totalBytesRead))
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }

                totalBytesRead += chunkpair.Read(fileBuffer, offset + totalBytesRead);
                intellisetCollection[index] = chunkpair;
            }
            AuditHandler.Trace("Exit: IntellisetSegment.ReadIntellisets");
            return totalBytesRead;
        }

        public int LoadIntellisets(Dictionary<string, Hashtable> IntellisetDictionary,
            bool isMaintenace, bool isOldVersion, string controllerName)
        {
            AuditHandler.Trace("Enter: IntellisetSegment.LoadIntellisets");
            int totalBytesWritten = 0;
            int arrayIndex = 0;
            // Builds one chunk per dictionary entry, in the dictionary's enumeration order.
            // LoadIntellisetHeader takes names from the same keys in the same order, so name and
            // chunk indexes line up.
            int arraySize = IntellisetDictionary.Keys.Count;

            // The old format keeps at most 16 chunks. With 20 entries the array holds 16 and the
            // loop below stops after the 16th.
            if (isOldVersion && (arraySize > 16))
            {
                arraySize = 16;
            }

            intellisetCollection = new ChunkPair[arraySize];
            foreach (KeyValuePair<string, Hashtable> keyValue in IntellisetDictionary)
            {
                ChunkPair chunkPair = new ChunkPair();
                Hashtable intellisetTable = (Hashtable)keyValue.Value;

                // LoadChunk builds the chunk from the entry's table and returns its byte count;
                // the running total is the method's result.
                totalBytesWritten += chunkPair.LoadChunk(intellisetTable, isMaintenace, controllerName);
                intellisetCollection[arrayIndex] = chunkPair;

                arrayIndex++;
                // Stops once the capped array is full. Without isOldVersion the array size equals
                // the entry count, so the loop ends on its own.
                if (isOldVersion && arrayIndex == arraySize)
                {
                    break;
                }
            }
            AuditHandler.Trace("Exit: IntellisetSegment.LoadIntellisets");
            return totalBytesWritten;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int LoadIntellisetHeader(Dictionary<string, Hashtable> IntellisetDictionary,
            int offset,bool isOldVersion)
        {
            AuditHandler.Trace("Enter: IntellisetSegment.LoadIntellisetHeader");
            int totalBytesWritten = 0;
            // intellisetNum is capped at 16 for the old format, and nSSNum below uses the same
            // cap, so the header reports as many entries as it has names and groups.
            int intellisetNum = IntellisetDictionary.Keys.Count;
            int intellisetHeaderPrefixSize = intellisetHeaderPrefix.GetSize();
            byte[] intellisetHeaderData = new byte[intellisetHeaderPrefixSize];
            // Replaces any prefix read earlier with one packed from a new zero-filled buffer
            // before the fields below are set.
            intellisetHeaderPrefix = (SmartSetHeaderPrefix)Members.Pack(intellisetHeaderData, intellisetHeaderPrefix.GetType());
            
            // isOldVersion selects the "SS" tag and otherwise "S2"; IsValidIntellisetHeaderPrefix
            // accepts both when reading.
            if (isOldVersion)
            {
                intellisetHeaderPrefix.nSSHdr = BitConverter.ToUInt16(Utilities.StrToByteArray("SS"), 0);
            }
            else
            {
                intellisetHeaderPrefix.nSSHdr = BitConverter.ToUInt16(Utilities.StrToByteArray("S2"), 0);
            }

            intellisetHeaderPrefix.nSSNum = (ushort)((isOldVersion && intellisetNum > 16) ? 16 : intellisetNum);
            // The value passed as offset becomes nSSSize, the length of the buffer that
            // WriteIntellisetChunkPair returns. It must cover all chunk bytes and fit in a ushort.
            intellisetHeaderPrefix.nSSSize = (ushort)offset;
            intellisetHeaderPrefix.nSSVers = 0x01;
            totalBytesWritten += intellisetHeaderPrefixSize;

            ArrayList IntellisetCollection = new ArrayList(IntellisetDictionary.Keys);

            if (isOldVersion && intellisetNum > 16)
            {
                intellisetNum = 16;
                for (int index = 0; index < intellisetNum; index++)
                {
                    intellisetNameCollection.Add(IntellisetCollection[index].ToString());
                }
            }
            else
            {
                // Without the cap, the key list replaces the collection outright. In the capped
                // case the first 16 keys are appended to the existing collection instead.
                intellisetNameCollection = IntellisetCollection;
            }
            // The result is the prefix size plus 20 bytes per name, so three names give the prefix
            // size plus 60.
            totalBytesWritten += intellisetNameCollection.Count * intellisetNameSize;
            AuditHandler.Trace("Exit: IntellisetSegment.LoadIntellisetHeader");
            return totalBytesWritten;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteIntellisetHeader()
        {
            AuditHandler.Trace("Enter: IntellisetSegment.WriteIntellisetHeader");
            int intellisetHeaderPrefixSize = intellisetHeaderPrefix.GetSize();
            // Allocates 20 bytes per chunk in intellisetCollection, while the names come from
            // intellisetNameCollection. LoadIntellisets must therefore run first, and both need
            // the same count.
            byte[] headerBytes = new byte[intellisetHeaderPrefixSize + (this.intellisetCollection.Length * intellisetNameSize)];
            byte[] headerPrefix = new byte[intellisetHeaderPrefixSize];
            // Members.Unpack serializes the prefix into the start of the buffer; the names follow
            // at intellisetHeaderPrefixSize.
            Buffer.BlockCopy(Members.Unpack(intellisetHeaderPrefix), 0, headerBytes, 0, intellisetHeaderPrefixSize);

            WriteIntellisetNames(ref headerBytes, intellisetHeaderPrefixSize);
            AuditHandler.Trace("Exit: IntellisetSegment.WriteIntellisetHeader");
            return headerBytes;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private void WriteIntellisetNames(ref byte[] temp, int offset)
        {
            AuditHandler.Trace("Enter: IntellisetSegment.WriteIntellisetNames");
            string intellisetName = string.Empty;
            byte[] intellisetHeaderName = new byte[intellisetNameSize];

            for (int index = 0; index < intellisetNameCollection.Count; index++)
            {
                intellisetName = intellisetNameCollection[index].ToString();
                // Pads each name with NULs to exactly 20 characters, for example "Main" plus 16
                // NULs. Names longer than 20 are cut to fit their 20-byte slot.
                if (intellisetName.Length < intellisetNameSize)
                {
                    for (int count = (intellisetNameSize - intellisetName.Length - 1),
                        index1 = 0; index1 <= count; index1++)
                    {
                        intellisetName = intellisetName + "\0";
                    }
                }
                intellisetHeaderName = Utilities.StrToByteArray(intellisetName);
                // Math.Min keeps the copy inside the 20-byte slot even when the encoded name is
                // longer.
                Buffer.BlockCopy(intellisetHeaderName, 0, temp, offset, Math.Min(intellisetHeaderName.Length, intellisetNameSize));
                // The offset advances by the full slot size for every name, so each name starts 20
                // bytes after the previous one.
                offset += intellisetNameSize;
            }
            
            AuditHandler.Trace("Exit: IntellisetSegment.WriteIntellisetNames");
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteIntellisetChunkPair()
        {
            AuditHandler.Trace("Enter: IntellisetSegment.WriteIntellisetChunkPair");
            // Buffer length is nSSSize from LoadIntellisetHeader, and the chunks are copied back
            // to back. Chunks of 10 and 14 bytes land at 0 and 10, and any bytes past 24 stay
            // zero.
            byte[] intellisetChunkData = new byte[ intellisetHeaderPrefix.nSSSize];
            int index1 = 0;

            for (int index = 0; index <intellisetCollection.Length ; index++)
            {
                ChunkPair chunkPair = new ChunkPair();
                byte[] temp = intellisetCollection[index].WriteChunk();
                Buffer.BlockCopy(temp, 0, intellisetChunkData, index1, temp.Length);
                // index1 is the running write position; BlockCopy throws if the chunks together
                // exceed nSSSize.
                index1 += temp.Length;
            }
            AuditHandler.Trace("Exit: IntellisetSegment.WriteIntellisetChunkPair");
            return intellisetChunkData;
        }
    }
}
