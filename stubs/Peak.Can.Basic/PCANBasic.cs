// Stand-in for PEAK-System's PCAN-Basic .NET API (namespace Peak.Can.Basic), which the package
// registry does not serve. Only what the program calls. It is a plain device stand-in: it offers
// one channel, PCAN_USBBUS1, that behaves like an adapter on a bus. A frame written to the
// initialized channel can be read back once, in order, followed by the frames that the unit of the
// unit file (UnitFile.cs, Unit.txt beside the program) answers it with. No frame is ever made up:
// Read on an empty queue answers PCAN_ERROR_QRCVEMPTY with an empty message. The other USB
// channels answer that no hardware is there.
using System;
using System.Collections.Generic;
using UnitStandIn;

namespace Peak.Can.Basic
{
    [Flags]
    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0x00000,
        PCAN_ERROR_XMTFULL = 0x00001,
        PCAN_ERROR_QRCVEMPTY = 0x00020,
        PCAN_ERROR_ILLDATA = 0x20000,
        PCAN_ERROR_ILLHW = 0x01400,
        PCAN_ERROR_INITIALIZE = 0x4000000,
        PCAN_ERROR_ILLPARAMTYPE = 0x04000,
        PCAN_ERROR_ILLPARAMVAL = 0x08000
    }

    public enum TPCANDevice : byte
    {
        PCAN_NONE = 0,
        PCAN_PEAKCAN = 1,
        PCAN_ISA = 2,
        PCAN_DNG = 3,
        PCAN_PCI = 4,
        PCAN_USB = 5,
        PCAN_PCC = 6
    }

    public enum TPCANParameter : byte
    {
        PCAN_BUSOFF_AUTORESET = 0x07
    }

    public enum TPCANBaudrate : ushort
    {
        PCAN_BAUD_1M = 0x0014,
        PCAN_BAUD_500K = 0x001C,
        PCAN_BAUD_250K = 0x011C,
        PCAN_BAUD_125K = 0x031C,
        PCAN_BAUD_100K = 0x432F,
        PCAN_BAUD_83K = 0x852B,
        PCAN_BAUD_50K = 0x472F,
        PCAN_BAUD_10K = 0x672F
    }

    [Flags]
    public enum TPCANMessageType : byte
    {
        PCAN_MESSAGE_STANDARD = 0x00,
        PCAN_MESSAGE_RTR = 0x01,
        PCAN_MESSAGE_EXTENDED = 0x02
    }

    public struct TPCANMsg
    {
        public uint ID;
        public TPCANMessageType MSGTYPE;
        public byte LEN;
        public byte[] DATA;
    }

    public struct TPCANTimestamp
    {
        public uint millis;
        public ushort millis_overflow;
        public ushort micros;
    }

    public static class PCANBasic
    {
        public const byte PCAN_NONEBUS = 0x00;
        public const byte PCAN_USBBUS1 = 0x51;
        public const byte PCAN_USBBUS2 = 0x52;
        public const byte PCAN_USBBUS3 = 0x53;
        public const byte PCAN_USBBUS4 = 0x54;
        public const byte PCAN_USBBUS5 = 0x55;
        public const byte PCAN_USBBUS6 = 0x56;
        public const byte PCAN_USBBUS7 = 0x57;
        public const byte PCAN_USBBUS8 = 0x58;

        private static readonly object _lock = new object();
        private static bool _initialized;
        private static bool _busOffAutoReset;
        private static readonly Queue<TPCANMsg> _queue = new Queue<TPCANMsg>();

        public static TPCANStatus Initialize(byte Channel, TPCANBaudrate Btr0Btr1)
        {
            lock (_lock)
            {
                if (Channel != PCAN_USBBUS1)
                {
                    return TPCANStatus.PCAN_ERROR_ILLHW;
                }
                if (_initialized)
                {
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                }
                if (!Enum.IsDefined(typeof(TPCANBaudrate), Btr0Btr1))
                {
                    return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;
                }
                _initialized = true;
                _queue.Clear();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus Uninitialize(byte Channel)
        {
            lock (_lock)
            {
                if (Channel != PCAN_USBBUS1 || !_initialized)
                {
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                }
                _initialized = false;
                _queue.Clear();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus GetStatus(byte Channel)
        {
            lock (_lock)
            {
                if (Channel != PCAN_USBBUS1 || !_initialized)
                {
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                }
                // Once initialized the status is always OK; the real API also reports bus
                // warnings, bus-off and other error states of the adapter.
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus SetValue(byte Channel, TPCANParameter Parameter, ref UInt32 NumericBuffer, UInt32 BufferLength)
        {
            lock (_lock)
            {
                if (Channel != PCAN_USBBUS1 || !_initialized)
                {
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                }
                // Only the bus-off auto-reset parameter is accepted; every other parameter the
                // real API supports gets PCAN_ERROR_ILLPARAMTYPE here.
                if (Parameter != TPCANParameter.PCAN_BUSOFF_AUTORESET || BufferLength != sizeof(UInt32))
                {
                    return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
                }
                _busOffAutoReset = NumericBuffer != 0;
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus Write(byte Channel, ref TPCANMsg MessageBuffer)
        {
            lock (_lock)
            {
                if (Channel != PCAN_USBBUS1 || !_initialized)
                {
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                }
                if (MessageBuffer.LEN > 8 || MessageBuffer.DATA == null || MessageBuffer.DATA.Length < MessageBuffer.LEN)
                {
                    return TPCANStatus.PCAN_ERROR_ILLDATA;
                }
                TPCANMsg frame = MessageBuffer;
                frame.DATA = new byte[8];
                Array.Copy(MessageBuffer.DATA, frame.DATA, MessageBuffer.LEN);
                _queue.Enqueue(frame);
                byte[] sent = new byte[MessageBuffer.LEN];
                Array.Copy(MessageBuffer.DATA, sent, sent.Length);
                foreach (KeyValuePair<int, byte[]> answer in UnitFile.AnswerCan((int)MessageBuffer.ID, sent))
                {
                    TPCANMsg reply = new TPCANMsg();
                    reply.ID = (uint)answer.Key;
                    reply.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
                    reply.LEN = (byte)Math.Min(answer.Value.Length, 8);
                    reply.DATA = new byte[8];
                    Array.Copy(answer.Value, reply.DATA, reply.LEN);
                    _queue.Enqueue(reply);
                }
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus Read(byte Channel, out TPCANMsg MessageBuffer, out TPCANTimestamp TimestampBuffer)
        {
            lock (_lock)
            {
                // As with the real API, the message always carries an 8-byte data array.
                MessageBuffer = new TPCANMsg();
                MessageBuffer.DATA = new byte[8];
                TimestampBuffer = new TPCANTimestamp();
                // The timestamp is the time of reading in whole milliseconds, with micros and
                // millis_overflow left zero, whereas the real API stamps each frame when it is
                // received.
                TimestampBuffer.millis = (uint)Environment.TickCount;
                if (Channel != PCAN_USBBUS1 || !_initialized)
                {
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                }
                if (_queue.Count == 0)
                {
                    return TPCANStatus.PCAN_ERROR_QRCVEMPTY;
                }
                MessageBuffer = _queue.Dequeue();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }
    }
}
