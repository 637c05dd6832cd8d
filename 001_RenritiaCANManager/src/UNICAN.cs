/*
 * Gives the application one CAN interface: at construction it picks one adapter from
 * Members.CANChannel and whether that driver's DLL is found. Initialize asks the adapter for a
 * channel and keeps it in _channelList. PreferDevice then selects an index, and SendCANMsg,
 * RecvCANMsg and MessageWaiting route to that entry's handle. Close releases every handle, and the
 * finalizer runs it too. The RecvSpecificCANMsg overloads build ID filters on RecvCANMsg, either
 * as one poll or by polling until a timeout. The nested types are shared with both adapters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renritia.Common;

namespace Renritia.CANManager
{
    public class UNICAN
    {
        #region Member Variables

        /// <summary>
        /// Stays null when neither channel name matches with its DLL present; every operation then
        /// does nothing and returns false.
        /// </summary>
        private ICAN _activeCANDevice;
        private List<ChannelType> _channelList;
        /// <summary>
        /// The index into _channelList that all IO uses. It is -1 until SelectDevice succeeds, and
        /// while it is -1 SendCANMsg and RecvCANMsg throw when indexing the list, so PreferDevice
        /// must succeed after Initialize and before any IO.
        /// </summary>
        private int _selectedChannel;
        /// <summary>
        /// Set only by SelectDevice; MessageWaiting returns false until it is set, and neither
        /// Close nor Initialize clears it.
        /// </summary>
        private bool mbConfigured;

        public List<ChannelType> ChannelList
        {
            get { return _channelList; }
            set { _channelList = value; }
        }

        #endregion

        #region Constructor/Destructor

        public UNICAN()
        {
            _channelList = new List<ChannelType>();
            _selectedChannel = -1;

            // Only the exact strings KVASER and PCAN_USB choose an adapter.
            if (Members.CANChannel == "KVASER" && Members.IsCANDriverDllFound("KVASER"))
            {
                _activeCANDevice = new KVASER();
            }
            else if (Members.CANChannel == "PCAN_USB" && Members.IsCANDriverDllFound("PCAN_USB"))
            {
                _activeCANDevice = new PEAK();
            }
        }

        ~UNICAN()
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Must be called before attempting any CAN IO.
        /// </summary>
        /// <param name="baudRate">
        /// Baud rate to use for CAN IO operations.
        /// </param>
        public bool Initialize(BaudRate baudRate)
        {

            bool success = false;

            if (_channelList != null)
            {
                _channelList.Clear();
            }

            ChannelType newChannel;
            // The channel is added only when the adapter succeeds and reports a non-empty name.
            // Each adapter returns at most one channel, so the list holds zero or one entry. A
            // Kvaser with no channel on the bus, for example, leaves the list empty and the method
            // returns false.
            if (_activeCANDevice != null && _activeCANDevice.Initialize(baudRate, out newChannel))
            {
                if (!string.IsNullOrEmpty(newChannel.DeviceName))
                {
                    _channelList.Add(newChannel);
                }
            }

            if (_channelList != null)
            {
                success = (_channelList.Count > 0);
            }
            return success;
        }

        /// <summary>
        /// Clean up before exit.
        /// </summary>
        public void Close()
        {
            // Each handle is closed through the adapter, and exceptions are swallowed so one
            // failed close does not stop the rest; the list is emptied afterwards.
            for (int i = 0; i < _channelList.Count; i++)
            {
                try
                {
                    if (_activeCANDevice != null)
                    {
                        _activeCANDevice.Close(_channelList[i].ChannelHandle);
                    }
                }
                catch
                {
                }
            }
            _channelList.Clear();
        }

        /// <summary>
        /// ANY takes index 0 whenever the list is non-empty; any other type takes the first entry
        /// of that type. With no match, it returns false and leaves the earlier selection and flag
        /// as they were.
        /// </summary>
        private bool SelectDevice(DeviceType device)
        {
            bool success = false;

            try
            {
                //Simply use the first available device.
                if (device == DeviceType.ANY && _channelList.Count > 0)
                {
                    _selectedChannel = 0;
                    mbConfigured = true;
                    success = true;
                }
                else
                {
                    for (int channel = 0; channel < _channelList.Count; channel++)
                    {
                        if (_channelList[channel].DeviceType == device)
                        {
                            _selectedChannel = channel;
                            mbConfigured = true;
                            success = true;

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return success;
        }

        /// <summary>
        /// ANY tries KVASER before PCAN and writes the type it found back into device; on failure,
        /// device is left unchanged. Since the list only holds the active adapter's channel, only
        /// that adapter's type can succeed.
        /// </summary>
        public bool PreferDevice(ref DeviceType device)
        {
            bool success = false;
            switch (device)
            {
                case DeviceType.ANY:
                    if (SelectDevice(DeviceType.KVASER))
                    {
                        success = true;
                        device = DeviceType.KVASER;
                    }
                    else if (SelectDevice(DeviceType.PCAN))
                    {
                        success = true;
                        device = DeviceType.PCAN;
                    }
                    break;
                case DeviceType.PCAN:
                    if (SelectDevice(DeviceType.PCAN))
                    {
                        success = true;
                        device = DeviceType.PCAN;
                    }
                    break;
                case DeviceType.KVASER:
                    if (SelectDevice(DeviceType.KVASER))
                    {
                        success = true;
                        device = DeviceType.KVASER;
                    }
                    break;
            };
            return success;
        }

        /// <summary>
        /// Send a CAN Message.
        /// </summary>
        public void SendCANMsg(CANMsg canMsg)
        {
            try
            {
                // With no channel or no adapter, the send is skipped silently.
                if (_channelList != null
                    && _channelList.Count > 0
                    && _activeCANDevice != null)
                {
                    _activeCANDevice.SendCANMsg(canMsg, _channelList[_selectedChannel].ChannelHandle);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool RecvCANMsg(ref CANMsg canMsg)
        {
            bool messageReceived = false;

            try
            {
                // Returns false without reading when there is no adapter or no channel; otherwise
                // it passes on the adapter's result.
                if (_activeCANDevice != null && _channelList.Count > 0)
                {
                    messageReceived = _activeCANDevice.RecvCANMsg(ref canMsg, _channelList[_selectedChannel].ChannelHandle);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return messageReceived;
        }

        /// <summary>
        /// Makes a single read. A frame with a different ID is consumed and lost, and the method
        /// returns false. The int ID and uint argument are compared as long values, so a negative
        /// ID never matches.
        /// </summary>
        public bool RecvSpecificCANMsg(uint specificCANID, ref CANMsg canMsg)
        {
            bool retVal = false;

            try
            {
                CANMsg message = new CANMsg();
                message.ID = 0;
                message.Length = 0;
                message.Data = new byte[8];

                if (RecvCANMsg(ref message) && (message.ID == specificCANID))
                {
                    canMsg = message;
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retVal;
        }

        /// <summary>
        /// Busy-polls without sleeping until timeout milliseconds pass, discarding frames that do
        /// not match. A zero or negative timeout never enters the loop and returns false.
        /// </summary>
        public bool RecvSpecificCANMsg(uint specificCANID, ref CANMsg canMsg, double timeout)
        {
            bool retVal = false;

            try
            {
                CANMsg message = new CANMsg();
                message.ID = 0;
                message.Length = 0;
                message.Data = new byte[8];

                DateTime exitTime = DateTime.Now.AddMilliseconds(timeout);
                while (exitTime > DateTime.Now && !retVal)
                {
                    if (RecvCANMsg(ref message) && (message.ID == specificCANID))
                    {
                        canMsg = message;
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retVal;
        }

        /// <summary>
        /// Compares only the low 24 bits of both IDs, whatever the bool argument; for example,
        /// 0x18FEF100 and 0x0CFEF100 both mask to 0x00FEF100 and match.
        /// </summary>
        public bool RecvSpecificCANMsg(uint specificCANID, ref CANMsg canMsg, double timeout, bool ignorePriority)
        {
            bool retVal = false;

            try
            {
                CANMsg message = new CANMsg();
                message.ID = 0;
                message.Length = 0;
                message.Data = new byte[8];

                DateTime exitTime = DateTime.Now.AddMilliseconds(timeout);
                while (exitTime > DateTime.Now && !retVal)
                {
                    if (RecvCANMsg(ref message) && ((message.ID & 0x00ffffff) == (specificCANID & 0x00ffffff)))
                    {
                        canMsg = message;
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retVal;
        }

        /// <summary>
        /// Compares under the caller's mask; with mask 0x7FF, IDs 0x123 and 0x1123 both reduce to
        /// 0x123 and match.
        /// </summary>
        public bool RecvSpecificCANMsg(uint specificCANID, ref CANMsg canMsg, double timeout, int mask)
        {
            bool retVal = false;

            try
            {
                CANMsg message = new CANMsg();
                message.ID = 0;
                message.Length = 0;
                message.Data = new byte[8];

                DateTime exitTime = DateTime.Now.AddMilliseconds(timeout);
                while (exitTime > DateTime.Now && !retVal)
                {
                    if (RecvCANMsg(ref message) && ((message.ID & mask) == (specificCANID & mask)))
                    {
                        canMsg = message;
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retVal;
        }

        private void LogMessage(CANMsg message, bool send)
        {
        }

        /// <summary>
        /// Returns true if a message is waiting to be read from the device
        /// </summary>
        /// <returns></returns>
        public bool MessageWaiting()
        {
            bool msgWaiting = false;
            // Nothing is polled until a device has been selected.
            if (!mbConfigured)
            {
                return false;
            }

            if (_activeCANDevice != null && _channelList != null && _channelList.Count > 0)
            {
                msgWaiting = _activeCANDevice.MessageWaiting(_channelList[_selectedChannel].ChannelHandle);
            }
            return msgWaiting;
        }

        public enum BaudRate
        {
            CAN_BAUD_10K,
            CAN_BAUD_50K,
            CAN_BAUD_83K,
            CAN_BAUD_100K,
            CAN_BAUD_125K,
            CAN_BAUD_250K,
            CAN_BAUD_500K,
            CAN_BAUD_1000K
        };

        /// <summary>
        /// ID carries the extended identifier as an int. The Data size depends on the adapter:
        /// Kvaser trims it to Length bytes, while PCAN copies the full receive array.
        /// </summary>
        public struct CANMsg
        {
            public int ID;
            public int Length;
            public byte[] Data;
        };

        /// <summary>
        /// A null DeviceName marks a channel the adapter failed to open, and UNICAN.Initialize does
        /// not add it.
        /// </summary>
        public struct ChannelType
        {
            public string DeviceName;
            public DeviceType DeviceType;
            public int ChannelHandle;
        };

        /// <summary>
        /// ANY is only a selection wildcard for PreferDevice and SelectDevice; the adapters set
        /// KVASER or PCAN.
        /// </summary>
        public enum DeviceType
        {
            ANY,
            KVASER,
            PCAN
        };
    }
}
