/*
 * Keeps one shared, static presence bitmap in which each element's enumeration id sets one bit,
 * and offers helpers for building request and response messages around it. Callers clear the
 * bitmap with CreateBitMappedList, set a bit for each present element, then read the bytes with
 * GetBitMappedList and the used bit count with GetValidBitMapBits. A received bitmap can be
 * checked against a stated bit count with CheckValidBitMapBits, and GetTotalBitMapBytes turns a
 * bit count back into a byte count. Other members compute a table-driven 16-bit CRC, split
 * seven-character parameter ids, convert ASCII text, and extract bit fields from a byte.
 */
namespace PriveDor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Holds the three parts split out of a seven-character id by GetParameterType.
    /// </summary>
    public class UniqueParameterID
    {
        public string CommandSet;
        public string ParameterType;
        public int EnumerationId;
    }

    public static class Utilities
    {
        /// <summary>
        /// Shared by every caller in the process, so building two bitmaps at the same time mixes
        /// their bits; each entry holds one byte, with bit n of entry k standing for enumeration id
        /// k*8+n.
        /// </summary>
        private static ArrayList BitMappedList = new ArrayList();

        public static void CreateBitMappedList()
        {
            BitMappedList.Clear();
        }

        /// <summary>
        /// Sets the Present BitMap block corresponding to the Element
        /// </summary>
        /// <param name="enumerationID">The id of the present element</param>
        public static void SetBitMappedList(int enumerationID)
        {
            try
            {
                // For id 10 this gives byte 1 and bit 2, so after padding the list to two bytes,
                // byte 1 becomes 0x04 if it was 0.
                byte bytePosition = (byte)(enumerationID / 8);
                byte bitPosition = (byte)(enumerationID % 8);
                CheckBitMappedList(bytePosition);
                byte b = byte.Parse(Utilities.BitMappedList[bytePosition].ToString());
                System.Collections.BitArray bitMapped = new System.Collections.BitArray(new byte[] { b });
                bitMapped.Set(bitPosition, true);
                string x = String.Empty;
                byte value = 0;
                // Rebuilds the byte from the BitArray, whose index i is bit i of the byte counting
                // from the least significant bit, so the result equals the old byte with
                // bitPosition set.
                for (byte i = 0; i < bitMapped.Count; i++)
                {
                    x += bitMapped.Get(i).ToString();
                    if (bitMapped[i])
                    {
                        value = (byte)(value | (1 << i));
                    }
                    else
                    {
                        value = (byte)(value | 0);
                    }
                }
                Utilities.BitMappedList[bytePosition] = value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the live list itself, so later calls to SetBitMappedList or CreateBitMappedList
        /// change what the caller holds.
        /// </summary>
        public static ArrayList GetBitMappedList()
        {
            return Utilities.BitMappedList;
        }

        /// <summary>
        /// This method is used to get the Total bits used in bitmap
        /// </summary>
        public static byte GetValidBitMapBits()
        {
            try
            {
                byte bitMapValidBits = 0;
                byte[] ArrayList = new byte[Utilities.BitMappedList.Count];
                for (int i = 0; i < Utilities.BitMappedList.Count; i++)
                {
                    ArrayList[i] = byte.Parse(Utilities.BitMappedList[i].ToString());
                }
                int index = ArrayList.Length - 1;
                // Only the last byte is inspected; at least one byte must be present, or the index
                // of -1 throws.
                System.Collections.BitArray bitMapped = new System.Collections.BitArray(new byte[] { ArrayList[(ArrayList.Length - 1)] });
                string strBinaryWithZero = String.Empty;
                // Scans from bit 7 down and stops at the highest set bit; for bytes 0xFF, 0x05 the
                // last byte's top bit is bit 2, giving 3, and the result is 1*8+3 = 11. A last
                // byte of zero adds nothing.
                for (int i = 7; i > -1; i--)
                {
                    strBinaryWithZero += bitMapped.Get(i).ToString();
                    if (bitMapped.Get(i))
                    {
                        bitMapValidBits = (byte)(i + 1);
                        break;
                    }
                }
                // The cast to byte wraps once the total passes 255.
                return (byte)((index * 8) + bitMapValidBits);
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// This method is used to validate the bit map values against ValidBitmapbits and bitmap values parsed from EXE
        /// </summary>
        /// <param name="bitMapValidBits">The bitmap present in Zenith software header</param>
        /// <param name="bitMapList">List for bit mapped values parsed from EXE</param>
        public static bool CheckValidBitMapBits(byte bitMapValidBits, byte[] bitMapList)
        {
            bool result = false;
            try
            {
                byte bitMapTotalBitsUsed = 0;
                int index = bitMapList.Length - 1;
                // Uses the same highest-set-bit rule as GetValidBitMapBits on the given array,
                // which must not be empty.
                System.Collections.BitArray bitMapped = new System.Collections.BitArray(new byte[] { bitMapList[index] });
                string strBinaryWithZero = String.Empty;
                for (int i = 7; i > -1; i--)
                {
                    strBinaryWithZero += bitMapped.Get(i).ToString();
                    if (bitMapped.Get(i))
                    {
                        bitMapTotalBitsUsed = (byte)(i + 1);
                        break;
                    }
                }
                // True only when the computed count matches exactly; bytes 0xFF, 0x05 match 11 and
                // nothing else.
                if ((byte)(index * 8 + bitMapTotalBitsUsed) == bitMapValidBits)
                {
                    result = true;
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the CRC16 of the given input
        /// </summary>
        /// <param name="input">The input bytes</param>
        /// <returns>The crc bytes</returns>
        public static UInt16 CalculateCRC16(System.Collections.ArrayList input)
        {
            UInt16 crc = 0;
            // Both tables are indexed by one nibble: crcl by the low four bits and crch by the
            // high four bits of the byte mixed with the running CRC.
            UInt16[] crcl = new UInt16[] { 0x0000, 0xC0C1, 0xC181, 0x0140, 0xC301, 0x03C0, 0x0280, 0xC241,
                                           0xC601, 0x06C0, 0x0780, 0xC741, 0x0500, 0xC5C1, 0xC481, 0x0440 };
            UInt16[] crch = new UInt16[] { 0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401, 
                                           0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400 };
            UInt16 tempci;
            UInt16 dataW;
            // Each element is turned back into a byte through its text, so every entry must print
            // as a number from 0 to 255; the CRC starts at 0, so empty input returns 0.
            for (int i = 0; i < input.Count; i++)
            {
                dataW = (UInt16)(byte.Parse(input[i].ToString()) ^ crc);
                tempci = (UInt16)((crcl[dataW & 0x000F]) ^ (crch[(dataW & 0x00F0) >> 4]));
                crc = (UInt16)(((crc >> 8) & 0xFF) ^ tempci);
            }
            return crc;
        }

        /// <summary>
        /// Gets the CRC16 of the given input
        /// </summary>
        /// <param name="input">The input bytes</param>
        /// <param name="dataLen">The number of bytes to use</param>
        /// <returns>The crc bytes</returns>
        public static UInt16 CalculateCRC16(byte[] input, UInt32 dataLen)
        {
            UInt16 crc = 0;
            UInt16[] crcl = new UInt16[] { 0x0000, 0xC0C1, 0xC181, 0x0140, 0xC301, 0x03C0, 0x0280, 0xC241,
                                           0xC601, 0x06C0, 0x0780, 0xC741, 0x0500, 0xC5C1, 0xC481, 0x0440 };
            UInt16[] crch = new UInt16[] { 0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401, 
                                           0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400 };
            UInt16 tempci;
            UInt16 dataW;
            // Reads only the first dataLen bytes; a dataLen longer than the array throws.
            for (int i = 0; i < dataLen; i++)
            {
                dataW = (UInt16)(input[i] ^ crc);
                tempci = (UInt16)((crcl[dataW & 0x000F]) ^ (crch[(dataW & 0x00F0) >> 4]));
                crc = (UInt16)(((crc >> 8) & 0xFF) ^ tempci);
            }
            return crc;
        }

        public static UniqueParameterID GetParameterType(string value)
        {
            UniqueParameterID uniqueParamId = null;
            // Any other length, or null, returns null; for "XYPQ042" the parts are "XY", "PQ" and
            // 42, and a non-numeric last three characters throws a FormatException.
            if ((value != null) && (value.Length == 7))
            {
                uniqueParamId = new UniqueParameterID();
                uniqueParamId.CommandSet = value.Substring(0, 2).Trim();
                uniqueParamId.ParameterType = value.Substring(2, 2).Trim();
                uniqueParamId.EnumerationId = Int32.Parse(value.Substring(4, 3).Trim());
            }
            return uniqueParamId;
        }

        /// <summary>
        /// Pads with zero bytes until bytePosition is a valid index; with one byte present and
        /// position 3, three bytes are added, giving four.
        /// </summary>
        private static void CheckBitMappedList(byte bytePosition)
        {
            if (BitMappedList.Count <= bytePosition)
            {
                int missing = (bytePosition - BitMappedList.Count) + 1;
                for (int i = 0; i < missing; i++)
                {
                    byte bitMap = 0x00;
                    BitMappedList.Add(bitMap);
                }
            }
        }

        /// <summary>
        /// Conversion the string to byteArray
        /// </summary>
        /// <param name="str">String</param>
        /// <returns>Byte Array</returns>
        public static byte[] StrToByteArray(string str)
        {
            // Characters outside ASCII are encoded as '?', and bytes above 0x7F decode to '?' in
            // ByteToString.
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            return asciiEncoding.GetBytes(str);
        }

        /// <summary>
        /// Converting the Bytearry to string
        /// </summary>
        /// <param name="byteArray">Byte Array</param>
        /// <returns>String</returns>
        public  static string ByteToString(byte[] byteArray)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            return asciiEncoding.GetString(byteArray);
        }

        /// <summary>
        /// Rounds up to whole bytes: 11 bits need 2 bytes, 16 need 2, and 0 needs 0.
        /// </summary>
        public static byte GetTotalBitMapBytes(byte bitMapValidBits)
        {
            int remainder = bitMapValidBits % 8;
            byte result = (byte)(bitMapValidBits / 8);
            if (remainder != 0)
            {
                return (byte)(result + 1);
            }
            return result;
        }

        /// <summary>
        /// To Get the Bit Value from a byte
        /// </summary>
        /// <param name="Value">Byte Value</param>
        /// <param name="BitOffset">Bit Position</param>
        /// <param name="BitLength">Total Bits</param>
        /// <returns>Return Bits</returns>
        public static byte GetBitFromByte(byte Value, byte BitOffset, byte BitLength)
        {
            // Builds a mask of BitLength ones shifted to BitOffset; for 0xB4 with offset 2 and
            // length 3 the mask is 0x1C, the masked value 0x14 and the result 5. Length 8 wraps
            // the shifted byte to 0 and the decrement to 0xFF, giving the full mask.
            byte BitFromByte = 1;
            BitFromByte <<= BitLength;
            BitFromByte--;
            BitFromByte <<= BitOffset;
            Value &= BitFromByte;
            Value >>= BitOffset;
            return Value;
        }
    }
}
