using System;
using System.Linq;

namespace Renritia.Document
{
    public class ZenithDCXCache
    {
        /// <summary>
        /// Read position within cache, in bytes; each read first advances it by the caller's
        /// offset, then by the bytes copied.
        /// </summary>
        private long currentPosition;
        private byte[] cache;
        bool initialised;
        int length;

        public bool Initialised
        {
            get { return initialised; }
            set { initialised = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Sizes of zero or less return false and leave the cache state unchanged; otherwise size
        /// bytes are pulled from objDCXStream, passing offset 0, and position resets to 0.
        /// </summary>
        public bool Initialize(int size, ref DCXStream objDCXStream)
        {
            if (size> 0)
            {
                cache = new byte[size];

                //read the whole block of memory into the buffer
                objDCXStream.ReadByteFromStream(0, size, ref cache);
                currentPosition = 0;
                initialised = true;
                length = size;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Initialize must succeed first, since cache is only allocated there. Example: cache
        /// length 100, position 10, offset 5, 20 bytes gives 35 ≤ 100, so bytes 15–34 are copied,
        /// position becomes 35, and 0 is returned; overruns return -1 and clear initialised.
        /// </summary>
        public int ReadByteFromStream(int offset, int NumOfBytes, ref byte[] byteArray)
        {
            //returns Okay/NotOkay to indicate success of the read process
            if (cache.Length >= (currentPosition + offset+ NumOfBytes))
            {
                //have enough in the cache
                currentPosition += offset;
                //just read from the cache and add to the offset
                Array.Copy(cache, currentPosition, byteArray, 0, NumOfBytes);
                currentPosition += NumOfBytes;
                if (currentPosition > cache.Length)
                {
                    initialised = false;
                    return -1;
                }
            }
            else
            {
                //cache is not good
                initialised = false;
                return -1;
            }
            return 0;
        }

        public void SetCurrentOffset(long position)
        {
            currentPosition = position;
        }

        public long GetCurrentOffset()
        {
            return currentPosition;
        }

        /// <summary>
        /// MemberwiseClone shares the cache array but gives the copy its own position.
        /// </summary>
        public virtual ZenithDCXCache Clone()
        {
            
            return (this.MemberwiseClone() as ZenithDCXCache);
        }
    }
}
