namespace Renritia.Driver
{
    /// <summary>
    /// The result of mapping one reply of the USB controller back to a section
    /// (MsgSectionMapper.ConvertMsgToSection): 0 when the reply is complete, the controller's
    /// exception codes 9 (end of data, more frames follow), 10 (invalid value) and 11 (end of
    /// data with nothing read), 105 when the CRC does not match, and 112 when no reply part
    /// matched yet.
    /// </summary>
    public enum TranferStatus
    {
        SUCCESS = 0,
        EOF = 9,
        INVALIDVALUE = 10,
        EOF_NOTHINGREAD = 11,
        CRCBAD = 105,
        NOREPLAY = 112,
    }
}
