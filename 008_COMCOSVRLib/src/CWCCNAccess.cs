namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Coclass interface of CWCCNAccessClass: its default interface ICWCCNAccess (so it carries
    /// the same Guid) and its default source interface. The drivers hand it out, and the message
    /// types set the port settings on it one at a time before each exchange.
    /// </summary>
    [ComImport]
    [Guid("614AF276-9C98-11D1-A839-00C04FD8F21A")]
    [CoClass(typeof(CWCCNAccessClass))]
    public interface CWCCNAccess : ICWCCNAccess, DICWCCNAccessUnsolEvent_Event
    {
        /// <summary>
        /// Number of the serial port the server opens (3 for COM3).
        /// </summary>
        int CCNPortID { get; set; }
        /// <summary>
        /// The single settings of CCNRegValues: m_lBaudRate, m_bNodeNumber, m_bRetryCounter and
        /// m_wWaitTimeOut (milliseconds).
        /// </summary>
        int BaudRate { get; set; }
        int CCNNodeNumber { get; set; }
        int CCNRetryCount { get; set; }
        int WaitTimeout { get; set; }
    }
}
