namespace Renritia.CANManager
{
    /// <summary>
    /// A CAN adapter back end (KVASER, PEAK) that UNICAN drives. The channel handle is whatever the
    /// back end's Initialize returned in the channel, and every later call passes that handle back.
    /// </summary>
    public interface ICAN
    {
        bool Initialize(UNICAN.BaudRate baudRate, out UNICAN.ChannelType lsChannel);

        void Close(int channelHandle);

        void SendCANMsg(UNICAN.CANMsg canMsg, int channelHandle);

        bool RecvCANMsg(ref UNICAN.CANMsg canMsg, int channelHandle);

        /// <summary>
        /// Returns true if a message is waiting to be read from the device
        /// </summary>
        bool MessageWaiting(int channelHandle);
    }
}
