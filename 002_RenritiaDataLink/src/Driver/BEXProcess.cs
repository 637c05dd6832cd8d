using System;
using Renritia.DataLink;

namespace Renritia.Driver
{
    /// <summary>
    /// Reads a controller program file (.bex) and lays it into a program card image. A .bex file
    /// is a run of binary records: ':', data length, address high and low byte, record type, the
    /// data and a checksum byte; length, address, type, data and checksum add up to 0 (mod 256).
    /// Record types are those of the Intel HEX format (0 data, 1 end of file, 2 extended segment
    /// address, 4 extended linear address).
    /// </summary>
    public class BEXProcess
    {
        private const byte DATA_RECORD = 0x00;
        private const byte END_OF_FILE = 0x01;
        private const byte EXTENDED_SEG_ADDRESS = 0x02;
        private const byte EXTENDED_LINEAR_ADDRESS = 0x04;

        /// <summary>
        /// Card addresses of the boot program, the extended program and the application.
        /// </summary>
        private const uint CA_BOOT_PROGRAM = 0x60000;
        private const uint CA_EXTENDED = 0x80000;
        private const uint CA_APPLICATION = 0x180000;

        /// <summary>
        /// The program family of the last file validated (1 and 2 are the EPA families shown with
        /// a U or V before the version); 0 when the file does not name one.
        /// </summary>
        public byte family;

        /// <summary>
        /// True when the buffer is a complete .bex file: every record is whole with a good
        /// checksum, and an end-of-file record closes it.
        /// </summary>
        public bool ValidateBexFile(byte[] fileBuffer)
        {
            family = 0;
            if (fileBuffer == null || fileBuffer.Length == 0)
            {
                return false;
            }
            bool endFound = false;
            int index = 0;
            while (index < fileBuffer.Length && !endFound)
            {
                byte type;
                uint address;
                int dataIndex, length;
                if (!ReadRecord(fileBuffer, ref index, out type, out address, out dataIndex, out length))
                {
                    return false;
                }
                endFound = type == END_OF_FILE;
            }
            return endFound;
        }

        /// <summary>
        /// Copies the data records into the card image at their addresses and fills the program,
        /// extended program and boot program headers (offset and segment of the first byte, size
        /// and checksum of each area).
        /// </summary>
        public void Process(byte[] fileBuffer, DeviceInfo device, ref PCMIADevice.struct_MainCardHeader mainHeader, ref PCMIADevice.struct_ProgCfgCardHeader progCfgHeader)
        {
            uint[] low = new uint[] { uint.MaxValue, uint.MaxValue, uint.MaxValue };
            uint[] high = new uint[3];
            byte[] checksum = new byte[3];
            uint baseAddress = 0;
            int index = 0;
            while (index < fileBuffer.Length)
            {
                byte type;
                uint address;
                int dataIndex, length;
                if (!ReadRecord(fileBuffer, ref index, out type, out address, out dataIndex, out length) || type == END_OF_FILE)
                {
                    break;
                }
                if (type == EXTENDED_SEG_ADDRESS && length == 2)
                {
                    baseAddress = (uint)((fileBuffer[dataIndex] << 8) | fileBuffer[dataIndex + 1]) << 4;
                }
                else if (type == EXTENDED_LINEAR_ADDRESS && length == 2)
                {
                    baseAddress = (uint)((fileBuffer[dataIndex] << 8) | fileBuffer[dataIndex + 1]) << 16;
                }
                else if (type == DATA_RECORD)
                {
                    uint cardAddress = baseAddress + address;
                    int area = cardAddress >= CA_APPLICATION ? 0 : (cardAddress >= CA_EXTENDED ? 1 : 2);
                    for (int i = 0; i < length; i++)
                    {
                        long target = (long)cardAddress + i;
                        if (target < device.fileBuffer.Length)
                        {
                            device.fileBuffer[target] = fileBuffer[dataIndex + i];
                        }
                        checksum[area] += fileBuffer[dataIndex + i];
                    }
                    low[area] = Math.Min(low[area], cardAddress);
                    high[area] = Math.Max(high[area], cardAddress + (uint)length);
                }
            }
            progCfgHeader.progHdr2 = MakeHeader(low[0], high[0], checksum[0]);
            progCfgHeader.extpgmHdr2 = MakeHeader(low[1], high[1], checksum[1]);
            progCfgHeader.bootpgmHdr2 = MakeHeader(low[2], high[2], checksum[2]);
        }

        private static PCMIADevice.struct_DataHeader MakeHeader(uint low, uint high, byte checksum)
        {
            PCMIADevice.struct_DataHeader header = new PCMIADevice.struct_DataHeader();
            if (low != uint.MaxValue)
            {
                header.Segment = (ushort)(low >> 4);
                header.Offset = (ushort)(low & 0x0F);
                header.Size = high - low;
                header.nChecksum = checksum;
            }
            return header;
        }

        /// <summary>
        /// Reads the record at index (skipping bytes before its ':') and moves index past it.
        /// False when the record is cut short or its checksum is wrong.
        /// </summary>
        private static bool ReadRecord(byte[] buffer, ref int index, out byte type, out uint address, out int dataIndex, out int length)
        {
            type = 0;
            address = 0;
            dataIndex = 0;
            length = 0;
            while (index < buffer.Length && buffer[index] != ':')
            {
                index++;
            }
            if (buffer.Length - index < 6)
            {
                return false;
            }
            length = buffer[index + 1];
            if (buffer.Length - index < 6 + length)
            {
                return false;
            }
            address = (uint)((buffer[index + 2] << 8) | buffer[index + 3]);
            type = buffer[index + 4];
            dataIndex = index + 5;
            byte sum = 0;
            for (int i = 1; i < 6 + length; i++)
            {
                sum += buffer[index + i];
            }
            index += 6 + length;
            return sum == 0;
        }
    }
}
