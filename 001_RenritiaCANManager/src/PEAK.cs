/*
 * Adapts the PCAN-Basic API to ICAN. Initialize probes the USB channels from PCAN_USBBUS1 to
 * PCAN_USBBUS8 in order and takes the first one that reports OK, either already or after being
 * initialized at the mapped bit rate. It enables bus-off auto-reset on that channel and returns
 * its byte handle widened to int. The other methods narrow the handle back to a byte for
 * PCANBasic. Send failures are only reported through audit events, and exceptions outside
 * Initialize are rethrown.
 */
using System;
using System.Linq;
using Peak.Can.Basic;
using Renritia.Common;

namespace Renritia.CANManager
{
    public class PEAK : ICAN
    {
        #region ICAN Members

        /// <summary>
        /// Maps the neutral enum to a TPCANBaudrate value as an int, defaulting to 500K. Initialize
        /// casts the result back through ushort to the PCAN enum.
        /// </summary>
        public int LookupBaudRate(UNICAN.BaudRate baudRate)
        {
            int intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_500K;

            switch (baudRate)
            {
                case UNICAN.BaudRate.CAN_BAUD_10K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_10K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_50K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_50K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_83K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_83K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_100K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_100K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_125K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_125K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_250K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_250K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_500K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_500K;
                    break;
                case UNICAN.BaudRate.CAN_BAUD_1000K:
                    intBaudRate = (int)TPCANBaudrate.PCAN_BAUD_1M;
                    break;
            }
            return intBaudRate;
        }

        /// <summary>
        /// Shifts the handle right by four bits and formats the result as a TPCANDevice. For an
        /// arbitrary byte 0x3A the shift gives 0x3. Formatting an enum yields the member name, or
        /// the number when no member matches, so the string is never empty.
        /// </summary>
        private string FormatChannelName(byte handle)
        {
            TPCANDevice lsNoOfDevices = (TPCANDevice)(byte)(handle >> 4);
            return (string.Format("{0}", lsNoOfDevices));
        }

        public bool Initialize(UNICAN.BaudRate baudRate, out UNICAN.ChannelType lsChannel)
        {
            bool success = false;
            lsChannel = new UNICAN.ChannelType();
            try
            {
                if (Utilities.blnIsConnectionAuditEnabled)
                {
                    CANLogger.WriteLog(string.Format("PCANBasic.PCAN_USBBUS8: {0}", (byte)PCANBasic.PCAN_USBBUS8));
                }
                for (byte lnChan = PCANBasic.PCAN_USBBUS1; lnChan <= PCANBasic.PCAN_USBBUS8; lnChan++)
                {
                    TPCANStatus pcanStat;

                    // A channel that already reports OK is reused without being initialized again,
                    // so it keeps whatever bit rate it already had; only otherwise is it
                    // initialized at the requested rate.
                    pcanStat = PCANBasic.GetStatus(lnChan);
                    if (pcanStat != TPCANStatus.PCAN_ERROR_OK)
                    {
                        pcanStat = PCANBasic.Initialize(lnChan, (TPCANBaudrate)(ushort)LookupBaudRate(baudRate));
                    }

                    if (Utilities.blnIsConnectionAuditEnabled)
                    {
                        CANLogger.WriteLog(string.Format("PCANBasic. pcanStat: {0} lnChan {1}", pcanStat, lnChan));
                    }
                    if (pcanStat == TPCANStatus.PCAN_ERROR_OK)
                    {
                        // Reset the channel automatically after a bus-off
                        UInt32 iBuffer = 0x01;
                        PCANBasic.SetValue(lnChan, TPCANParameter.PCAN_BUSOFF_AUTORESET, ref iBuffer, sizeof(UInt32));

                        lsChannel.ChannelHandle = lnChan;
                        lsChannel.DeviceType = UNICAN.DeviceType.PCAN;
                        // Because the formatted name is never empty, the test below always passes
                        // and DeviceName ends up as PCAN_USB.
                        lsChannel.DeviceName = FormatChannelName(lnChan);

                        if (!string.IsNullOrEmpty(lsChannel.DeviceName))
                        {
                            lsChannel.DeviceName = "PCAN_USB";
                        }

                        if (Utilities.blnIsAuditEnabled)
                        {
                            CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Hardware Connected: {0}", lsChannel.DeviceName));
                        }

                        if (Utilities.blnIsConnectionAuditEnabled)
                        {
                            CANLogger.WriteLog(string.Format("Hardware Connected: {0}", lsChannel.DeviceName));
                        }

                        success = true;
                        // The first working channel wins and the probe stops here, so at most one
                        // channel is returned.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and false is returned unless a channel was
                // already accepted.
                CANLogger.WriteLog("PCAN Initialization Failed.\r\n" + ex.ToString());
            }
            return success;
        }

        public void Close(int channelHandle)
        {
            try
            {
                // The int handle is narrowed back to the byte that Initialize produced, and the
                // channel is released.
                PCANBasic.Uninitialize((byte)channelHandle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends an extended (29-bit) frame. Length is copied into an 8-byte DATA array, so a
        /// Length of 3 copies 3 bytes and leaves the other 5 zero. A Length above 8 or beyond
        /// canMsg.Data makes Array.Copy throw, and Convert.ToByte throws for lengths outside 0–255;
        /// both are rethrown.
        /// </summary>
        public void SendCANMsg(UNICAN.CANMsg canMsg, int channelHandle)
        {
            try
            {
                TPCANMsg CAN_Message = new TPCANMsg();

                CAN_Message.ID = (uint)canMsg.ID;

                CAN_Message.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

                CAN_Message.LEN = Convert.ToByte(canMsg.Length);

                CAN_Message.DATA = new byte[8];
                Array.Copy(canMsg.Data, 0, CAN_Message.DATA, 0, canMsg.Length);

                // Convert.ToByte throws OverflowException for a handle outside 0–255.
                TPCANStatus status = PCANBasic.Write(System.Convert.ToByte(channelHandle), ref CAN_Message);

                if (status != TPCANStatus.PCAN_ERROR_OK)
                {
                    if (Utilities.blnIsAuditEnabled)
                    {
                        CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Error sending PCAN message [{0}]", status));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// On success, the ID is cast to int and Data receives a copy of the whole DATA array
        /// rather than only LEN bytes, so Data.Length can exceed Length. On any other status, the
        /// caller's struct is left unchanged.
        /// </summary>
        public bool RecvCANMsg(ref UNICAN.CANMsg canMsg, int channelHandle)
        {
            bool messageReceived = false;

            try
            {
                TPCANTimestamp lTimeStamp;
                TPCANMsg lMessage;

                TPCANStatus err = PCANBasic.Read((byte)channelHandle, out lMessage, out lTimeStamp);
                // An empty queue (QRCVEMPTY) or an error gives false with no message.
                if (err == TPCANStatus.PCAN_ERROR_OK)
                {
                    canMsg.ID = (int)lMessage.ID;
                    canMsg.Length = lMessage.LEN;
                    canMsg.Data = new byte[lMessage.DATA.Length];
                    System.Array.Copy(lMessage.DATA, 0, canMsg.Data, 0, lMessage.DATA.Length);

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
            // For example, a status of PCAN_ERROR_OK has no QRCVEMPTY bit and gives true; any
            // status containing that bit gives false.
            bool msgWaiting = false;
            try
            {
                // GetStatus is combined with the QRCVEMPTY bit, so this is true unless the receive
                // queue is reported empty.
                msgWaiting = (PCANBasic.GetStatus(Convert.ToByte(channelHandle)) & TPCANStatus.PCAN_ERROR_QRCVEMPTY) == 0;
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
