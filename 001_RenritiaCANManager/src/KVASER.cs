/*
 * Wraps the Kvaser CANlib API behind ICAN so that callers open, use and close a CAN channel
 * through an integer handle. Initialize restarts the library and walks every channel it reports.
 * For each card whose type code is above 1, it opens the channel, flushes its transmit buffer,
 * sets the bit rate from LookupBaudRate and goes bus-on. The handle it hands back is then passed
 * to SendCANMsg, RecvCANMsg, MessageWaiting and Close, which keep no state of their own. Library
 * errors are reported through audit events and log lines rather than thrown; exceptions are logged
 * in Initialize and rethrown everywhere else.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using canlibCLSNET;
using Renritia.Common;

namespace Renritia.CANManager
{
    public class KVASER : ICAN
    {
        #region ICAN Members

        /// <summary>
        /// Maps the driver-neutral enum to a CANlib bit-rate constant, starting from the 500K
        /// default so any value without a case still yields a usable rate; for example,
        /// CAN_BAUD_1000K becomes canBITRATE_1M.
        /// </summary>
        public int LookupBaudRate(UNICAN.BaudRate baudRate)
        {
            int intBaudRate = (int)Canlib.canBITRATE_500K;

            switch (baudRate)
            {
                case UNICAN.BaudRate.CAN_BAUD_10K:
                    intBaudRate = (int)Canlib.canBITRATE_10K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_50K:
                    intBaudRate = (int)Canlib.canBITRATE_50K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_83K:
                    intBaudRate = (int)Canlib.canBITRATE_83K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_100K:
                    intBaudRate = (int)Canlib.canBITRATE_100K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_125K:
                    intBaudRate = (int)Canlib.canBITRATE_125K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_250K:
                    intBaudRate = (int)Canlib.canBITRATE_250K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_500K:
                    intBaudRate = (int)Canlib.canBITRATE_500K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_1000K:
                    intBaudRate = (int)Canlib.canBITRATE_1M;
                    break;
            }
            return intBaudRate;
        }

        /// <summary>
        /// Returns true once any channel reaches bus-on. lsChannel starts as a default struct whose
        /// DeviceName is null, and UNICAN.Initialize relies on that null to skip a failed device.
        /// </summary>
        public bool Initialize(UNICAN.BaudRate baudRate, out UNICAN.ChannelType lsChannel)
        {
            bool success = false;
            lsChannel = new UNICAN.ChannelType();
            try
            {
                // Unloading and then initializing restarts CANlib, so a repeat call begins from a
                // freshly initialized library rather than from whatever an earlier call left
                // behind.
                Canlib.canUnloadLibrary();
                Canlib.canInitializeLibrary();

                Canlib.canStatus stat;
                int chanCount;
                // The reported count bounds the loop below; a count of zero skips the loop
                // entirely and the method returns false.
                stat = Canlib.canGetNumberOfChannels(out chanCount);

                if (Utilities.blnIsConnectionAuditEnabled)
                {
                    CANLogger.WriteLog(string.Format("UNICAN Initialize - Kavaser chanCount - {0}", chanCount));
                }

                for (int i = 0; i < chanCount; i++)
                {
                    object data;
                    // Get channel data : HW Type
                    stat = Canlib.canGetChannelData(i, Canlib.canCHANNELDATA_CARD_TYPE, out data);

                    int result = 0;
                    // The card type comes back as an object and is parsed from its string form; if
                    // parsing fails, result stays 0 and the test below skips the channel.
                    int.TryParse(data.ToString(), out result);

                    if (Utilities.blnIsConnectionAuditEnabled)
                    {
                        CANLogger.WriteLog(string.Format("Unican Initialize - Kavaser hardwareType - {0}", result));
                    }

                    // Only type codes above 1 are treated as usable hardware; lower codes,
                    // including a failed parse, leave this channel untouched.
                    if (result > 1)
                    {
                        // We found hardware of a known type. Save the name of the device.
                        object data1;
                        // A null name is tolerated here, and the bus-on branch then falls back to
                        // the name KVASER.
                        stat = Canlib.canGetChannelData(i, Canlib.canCHANNELDATA_CHANNEL_NAME, out data1);
                        if (data1 != null)
                        {
                            if (Utilities.blnIsAuditEnabled)
                            {
                                CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Hardware Connected: {0}", data1));
                            }
                        }
                        if (Utilities.blnIsConnectionAuditEnabled)
                        {
                            CANLogger.WriteLog(string.Format("Hardware Connected: {0}", data1));
                        }

                        // Create a channel for this hardware.
                        int hnd = Canlib.canOpenChannel(i, (int)Canlib.canOPEN_ACCEPT_VIRTUAL);
                        // A negative handle means the open failed; it is only reported, and the
                        // loop moves on to the next channel.
                        if (hnd < 0)
                        {
                            if (Utilities.blnIsAuditEnabled)
                            {
                                CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Error opening channel [{0}]", hnd));
                            }
                            if (Utilities.blnIsConnectionAuditEnabled)
                            {
                                CANLogger.WriteLog(string.Format("Error opening channel [{0}]", hnd));
                            }
                        }
                        else
                        {
                            object info = null;
                            // A failed flush is only reported; setup still continues with the bus
                            // parameters.
                            stat = Canlib.canIoCtl(hnd, Canlib.canIOCTL_FLUSH_TX_BUFFER, ref info);
                            if (stat != Canlib.canStatus.canOK)
                            {
                                if (Utilities.blnIsAuditEnabled)
                                {
                                    CANDriver.RaiseNotifyOutputMessageEvent("Error flushing buffers");
                                }
                                if (Utilities.blnIsConnectionAuditEnabled)
                                {
                                    CANLogger.WriteLog("Error flushing buffers");
                                }
                            }
                            // Only the bit rate from LookupBaudRate is passed, with the remaining
                            // arguments zero; a failure is reported and bus-on is still attempted.
                            stat = Canlib.canSetBusParams(hnd, LookupBaudRate(baudRate), 0, 0, 0, 0, 0);
                            if (stat != Canlib.canStatus.canOK)
                            {
                                if (Utilities.blnIsAuditEnabled)
                                {
                                    CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Error setting baud rate [{0}]", baudRate));
                                }
                                if (Utilities.blnIsConnectionAuditEnabled)
                                {
                                    CANLogger.WriteLog(string.Format("Error setting baud rate [{0}]", baudRate));
                                }
                            }
                            // The channel is recorded only when bus-on succeeds. Because the loop
                            // does not break, a later channel that also goes bus-on overwrites the
                            // handle and name stored for an earlier one.
                            stat = Canlib.canBusOn(hnd);
                            if (stat == Canlib.canStatus.canOK)
                            {
                                if (Utilities.blnIsAuditEnabled)
                                {
                                    CANDriver.RaiseNotifyOutputMessageEvent(string.Format("CAN Initialize Successful: {0}", stat));
                                }

                                // Everything is alright! Ready for use
                                lsChannel.ChannelHandle = hnd;
                                lsChannel.DeviceType = UNICAN.DeviceType.KVASER;
                                if (data1 != null)
                                {
                                    lsChannel.DeviceName = data1.ToString();
                                }
                                else
                                {
                                    lsChannel.DeviceName = "KVASER";
                                }

                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller sees only the boolean:
                // false, or true if some channel reached bus-on before the throw.
                CANLogger.WriteLog("KVASER Initialization Failed.\r\n" + ex.ToString());
            }
            return success;
        }

        /// <summary>
        /// Takes the channel off the bus before releasing its handle; library exceptions are
        /// rethrown to the caller.
        /// </summary>
        public void Close(int channelHandle)
        {
            try
            {
                Canlib.canBusOff(channelHandle);
                Canlib.canClose(channelHandle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Always writes with the extended-frame flag, so the ID goes out as a 29-bit identifier. A
        /// failed write is reported with CANlib's error text only when auditing is on; nothing is
        /// thrown and no status is returned.
        /// </summary>
        public void SendCANMsg(UNICAN.CANMsg canMsg, int channelHandle)
        {
            try
            {
                Canlib.canStatus status =
                Canlib.canWrite(channelHandle, canMsg.ID, canMsg.Data, canMsg.Length,
                        Canlib.canMSG_EXT);
                if (status != Canlib.canStatus.canOK)
                {
                    string s;
                    Canlib.canGetErrorText(status, out s);
                    if (Utilities.blnIsAuditEnabled)
                    {
                        CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Error sending Kvaser message [{0}] - {1} ", status, s));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads into an 8-byte scratch buffer. The ID and Length are written straight into the
        /// caller's struct, so they change even when the read fails. On success, Data becomes a new
        /// array of exactly Length bytes; for example, a 3-byte frame yields a 3-element Data
        /// copied from the first 3 buffer bytes.
        /// </summary>
        public bool RecvCANMsg(ref UNICAN.CANMsg canMsg, int channelHandle)
        {
            bool messageReceived = false;
            byte[] data = new byte[8];
            try
            {
                int flags;
                long time;
                Canlib.canStatus status =
                Canlib.canRead(channelHandle, out canMsg.ID, data,
                    out canMsg.Length, out flags, out time);
                if (status != Canlib.canStatus.canOK)
                {
                    string s;
                    Canlib.canGetErrorText(status, out s);
                }
                else
                {
                    canMsg.Data = new byte[canMsg.Length];
                    System.Array.Copy(data, canMsg.Data, canMsg.Length);
                    messageReceived = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (messageReceived);
        }

        /// <summary>
        /// Returns true if a message is waiting to be read from the device
        /// </summary>
        /// <param name="channelHandle"></param>
        /// <returns></returns>
        public bool MessageWaiting(int channelHandle)
        {
            bool msgWaiting = false;
            try
            {
                // This reports whether the receive queue holds at least one message.
                object level = null;
                // Any status other than canOK, or a null level, leaves the result false.
                if (Canlib.canIoCtl(channelHandle, Canlib.canIOCTL_GET_RX_BUFFER_LEVEL, ref level) == Canlib.canStatus.canOK
                    && level != null)
                {
                    // The level comes back as an object and is compared with zero: a level of 3
                    // gives true, and 0 gives false.
                    msgWaiting = Convert.ToInt32(level) > 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return msgWaiting;
        }

        #endregion
    }
}
