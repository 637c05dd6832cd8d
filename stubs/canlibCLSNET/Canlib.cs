// Stand-in for Kvaser's CANlib .NET wrapper (canlibCLSNET.Canlib), which the package registry does
// not serve. Only what the program calls. It is a plain device stand-in: it offers one channel
// (channel 0) that behaves like an adapter on a bus. Every handle opened on that channel shares its
// queue, a frame written while the bus is on can be read back once, in order, followed by the
// frames that the unit of the unit file (UnitFile.cs, Unit.txt beside the program) answers it
// with. No frame is ever made up: canRead on an empty queue answers canERR_NOMSG.
using System;
using System.Collections.Generic;
using UnitStandIn;

namespace canlibCLSNET
{
    public static class Canlib
    {
        public enum canStatus
        {
            canOK = 0,
            canERR_PARAM = -1,
            canERR_NOMSG = -2,
            canERR_NOTFOUND = -3,
            canERR_NOTINITIALIZED = -8,
            canERR_INVHANDLE = -10
        }

        public const int canBITRATE_1M = -1;
        public const int canBITRATE_500K = -2;
        public const int canBITRATE_250K = -3;
        public const int canBITRATE_125K = -4;
        public const int canBITRATE_100K = -5;
        public const int canBITRATE_62K = -6;
        public const int canBITRATE_50K = -7;
        public const int canBITRATE_83K = -8;
        public const int canBITRATE_10K = -9;

        public const int canMSG_EXT = 0x0004;
        public const int canOPEN_ACCEPT_VIRTUAL = 0x0020;
        public const int canCHANNELDATA_CARD_TYPE = 4;
        public const int canCHANNELDATA_CHANNEL_NAME = 13;
        public const int canIOCTL_GET_RX_BUFFER_LEVEL = 8;
        public const int canIOCTL_FLUSH_TX_BUFFER = 11;

        public const int canHWTYPE_VIRTUAL = 1;
        public const int canHWTYPE_LEAF = 48;

        private const int ChannelCount = 1;
        private const string ChannelName = "CAN stand-in channel 0";

        private class Frame
        {
            public int Id;
            public byte[] Data;
            public int Flag;
        }

        private class Handle
        {
            public int Channel;
            public bool BusOn;
        }

        private static readonly object _lock = new object();
        private static bool _initialized;
        private static int _nextHandle;
        private static readonly Dictionary<int, Handle> _handles = new Dictionary<int, Handle>();
        private static readonly Queue<Frame>[] _bus = { new Queue<Frame>() };

        public static void canInitializeLibrary()
        {
            lock (_lock)
            {
                _initialized = true;
            }
        }

        public static canStatus canUnloadLibrary()
        {
            lock (_lock)
            {
                // As with the real library, unloading closes every handle that is still open.
                _initialized = false;
                _handles.Clear();
                return canStatus.canOK;
            }
        }

        public static canStatus canGetNumberOfChannels(out int channelCount)
        {
            lock (_lock)
            {
                channelCount = _initialized ? ChannelCount : 0;
                return _initialized ? canStatus.canOK : canStatus.canERR_NOTINITIALIZED;
            }
        }

        public static canStatus canGetChannelData(int channel, int item, out object buffer)
        {
            buffer = null;
            if (channel < 0 || channel >= ChannelCount)
            {
                return canStatus.canERR_PARAM;
            }
            switch (item)
            {
                case canCHANNELDATA_CARD_TYPE:
                    buffer = canHWTYPE_LEAF;
                    return canStatus.canOK;
                case canCHANNELDATA_CHANNEL_NAME:
                    buffer = ChannelName;
                    return canStatus.canOK;
            }
            return canStatus.canERR_PARAM;
        }

        /// <summary>
        /// The flags are not looked at here. CANlib uses them, for example refusing a virtual
        /// channel unless canOPEN_ACCEPT_VIRTUAL is given.
        /// </summary>
        public static int canOpenChannel(int channel, int flags)
        {
            lock (_lock)
            {
                if (!_initialized)
                {
                    return (int)canStatus.canERR_NOTINITIALIZED;
                }
                if (channel < 0 || channel >= ChannelCount)
                {
                    return (int)canStatus.canERR_NOTFOUND;
                }
                int hnd = _nextHandle++;
                _handles[hnd] = new Handle { Channel = channel };
                return hnd;
            }
        }

        public static canStatus canIoCtl(int handle, int func, ref object buffer)
        {
            lock (_lock)
            {
                if (!_handles.ContainsKey(handle))
                {
                    return canStatus.canERR_INVHANDLE;
                }
                if (func == canIOCTL_GET_RX_BUFFER_LEVEL)
                {
                    // As canRead: a handle that is off the bus has nothing to read.
                    Handle h = _handles[handle];
                    buffer = h.BusOn ? _bus[h.Channel].Count : 0;
                    return canStatus.canOK;
                }
                // Frames are handed over as they are written, so there is never anything waiting to
                // be sent.
                return func == canIOCTL_FLUSH_TX_BUFFER ? canStatus.canOK : canStatus.canERR_PARAM;
            }
        }

        /// <summary>
        /// The settings are only checked, never kept, so frames pass whatever bitrate was chosen.
        /// CANlib sets the adapter's bus speed with them.
        /// </summary>
        public static canStatus canSetBusParams(int handle, int freq, int tseg1, int tseg2, int sjw, int noSamp, int syncmode)
        {
            lock (_lock)
            {
                if (!_handles.ContainsKey(handle))
                {
                    return canStatus.canERR_INVHANDLE;
                }
                return (freq <= canBITRATE_1M && freq >= canBITRATE_10K) || freq > 0 ? canStatus.canOK : canStatus.canERR_PARAM;
            }
        }

        public static canStatus canBusOn(int handle)
        {
            return SetBus(handle, true);
        }

        public static canStatus canBusOff(int handle)
        {
            return SetBus(handle, false);
        }

        private static canStatus SetBus(int handle, bool on)
        {
            lock (_lock)
            {
                Handle h;
                if (!_handles.TryGetValue(handle, out h))
                {
                    return canStatus.canERR_INVHANDLE;
                }
                h.BusOn = on;
                return canStatus.canOK;
            }
        }

        public static canStatus canClose(int handle)
        {
            lock (_lock)
            {
                return _handles.Remove(handle) ? canStatus.canOK : canStatus.canERR_INVHANDLE;
            }
        }

        public static canStatus canWrite(int handle, int id, byte[] msg, int dlc, int flag)
        {
            lock (_lock)
            {
                Handle h;
                if (!_handles.TryGetValue(handle, out h))
                {
                    return canStatus.canERR_INVHANDLE;
                }
                if (dlc < 0 || dlc > 8 || (dlc > 0 && (msg == null || msg.Length < dlc)))
                {
                    return canStatus.canERR_PARAM;
                }
                if (!h.BusOn)
                {
                    return canStatus.canERR_NOTINITIALIZED;
                }
                byte[] data = new byte[dlc];
                if (dlc > 0)
                {
                    Array.Copy(msg, data, dlc);
                }
                _bus[h.Channel].Enqueue(new Frame { Id = id, Data = data, Flag = flag });
                foreach (KeyValuePair<int, byte[]> answer in UnitFile.AnswerCan(id, data))
                {
                    _bus[h.Channel].Enqueue(new Frame { Id = answer.Key, Data = answer.Value, Flag = canMSG_EXT });
                }
                return canStatus.canOK;
            }
        }

        public static canStatus canRead(int handle, out int id, byte[] msg, out int dlc, out int flag, out long time)
        {
            lock (_lock)
            {
                id = 0;
                dlc = 0;
                flag = 0;
                // time is the PC's tick count at the moment of the call. CANlib gives the time the
                // frame was received.
                time = Environment.TickCount;
                Handle h;
                if (!_handles.TryGetValue(handle, out h))
                {
                    return canStatus.canERR_INVHANDLE;
                }
                if (!h.BusOn || _bus[h.Channel].Count == 0)
                {
                    return canStatus.canERR_NOMSG;
                }
                Frame frame = _bus[h.Channel].Dequeue();
                id = frame.Id;
                dlc = frame.Data.Length;
                flag = frame.Flag;
                Array.Copy(frame.Data, msg, Math.Min(dlc, msg.Length));
                return canStatus.canOK;
            }
        }

        public static canStatus canGetErrorText(canStatus err, out string msg)
        {
            switch (err)
            {
                case canStatus.canOK: msg = "No error"; break;
                case canStatus.canERR_PARAM: msg = "Error in parameter"; break;
                case canStatus.canERR_NOMSG: msg = "No messages available"; break;
                case canStatus.canERR_NOTFOUND: msg = "Specified device not found"; break;
                case canStatus.canERR_NOTINITIALIZED: msg = "Not initialized"; break;
                case canStatus.canERR_INVHANDLE: msg = "Handle is invalid"; break;
                default: msg = "Unknown error (" + (int)err + ")"; break;
            }
            return canStatus.canOK;
        }
    }
}
