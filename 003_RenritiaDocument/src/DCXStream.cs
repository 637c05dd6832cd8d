using System;
using System.IO;
using System.Windows.Forms;

namespace Renritia.Document
{
    /// <summary>
    /// Loads the whole file into memory once. Every later read is served from the memory copy, and
    /// the file handle is released straight away.
    /// </summary>
    public class DCXStream
    {
        string _fileName = null;
        FileStream filestream = null;
        MemoryStream MemStream = null;

        bool bEndOfStream = false;

        /// <summary>
        /// Result of ReadByteFromStream.
        /// </summary>
        public enum READMETHOD
        {
            SUCCESS = 0,
            END_OF_STREAM = -1
        }

        public string GetFileName()
        {
            return _fileName;
        }

        public bool EndOfStream
        {
            get { return bEndOfStream; }
        }

        public DCXStream(string FileName)
        {
            _fileName = FileName;
        }

        ~DCXStream()
        {
            if (filestream != null)
                filestream.Close();
        }

        public void Close()
        {
            if (MemStream != null)
                MemStream.Close();
        }

        /// <summary>
        /// Initialize the "DCXStream" with the file given in the constructor.
        /// Returns 0 if Successful else and error code
        /// </summary>
        /// <returns>Returns 0 if Successful else and error code</returns>
        public int Initialize()
        {
            filestream = new FileStream(_fileName, FileMode.Open, FileAccess.Read);
            // Files of 2 GB or more overflow the Int32 conversion and throw.
            int size = Convert.ToInt32(filestream.Length);
            MemStream = new MemoryStream(size);

            BinaryReader reader = new BinaryReader(filestream);

            byte[] bs = reader.ReadBytes(size);

            MemStream.Write(bs, 0, size);
            MemStream.Position = 0;
            filestream.Close();
            reader.Close();
            return 0;
        }

        /// <summary>
        /// Gets the current offset of the file pointer
        /// </summary>
        /// <returns>Long containing the offset</returns>
        public long GetCurrentOffset()
        {           
            return MemStream.Position;
        }

        /// <summary>
        /// Sets the offset of the file pointer
        /// </summary>
        /// <param name="lPosition">Position to seek into</param>
        /// <returns>void</returns>
        public void SetCurrentOffset(long lPosition)
        {            
            MemStream.Position = lPosition;             
        }

        /// <summary>
        /// Reads the specified number of bytes from the DCX stream
        /// and stores the value in the Bytes array
        /// </summary>
        /// <param name="ByteOffset">Bytes to skip from the current position before reading</param>
        /// <param name="NumOfBytes">Bytes to be read from the stream</param>
        /// <param name="ByteArray">Array to store bytes read</param>
        /// <returns></returns>
        public int ReadByteFromStream(int ByteOffset, int NumOfBytes, ref byte[] ByteArray)
        {
            long currPosition = MemStream.Position;

            // When the stream is too short, it sets EndOfStream and leaves the position and
            // ByteArray unchanged.
            if ((MemStream.Length >= (currPosition + ByteOffset + NumOfBytes)))
            {
                // The seek is relative to the current position, so callers wanting an absolute
                // position must set the offset first.
                MemStream.Seek(ByteOffset, System.IO.SeekOrigin.Current);

                if (MemStream.Read(ByteArray, 0, NumOfBytes) == 0 && NumOfBytes != 0)
                {
                    bEndOfStream = true;
                    return -1;
                }                
            }
            else
            {
                bEndOfStream = true;
                return -1;
            }

            return 0;
        }
    }
}
