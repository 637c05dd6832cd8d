/*
 * Defines the register block that the COM access classes read and replace through CCNRegValues,
 * and the delegate types through which the runtime passes server events to managed handlers. Each
 * delegate's parameters mirror one event method of a dispatch source interface, and the diagnostic
 * variants add a leading int count.
 */
namespace COMCOSVRLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sequential layout with Pack=4 fixes the native offsets: the first three bytes sit at 0 to 2,
    /// m_lBaudRate is padded up to 4, and m_lBROMask starts at 16 after two pad bytes. The block
    /// totals 48 bytes, so reordering or retyping any field shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct COM_KEYREG_STRUCT
    {
        public byte m_bPortType;
        public byte m_bBusNumber;
        public byte m_bNodeNumber;
        public int m_lBaudRate;
        public int m_lCustBuilding;
        public byte m_bRetryCounter;
        public byte m_bRetryPriority;
        public int m_lBROMask;
        public int m_fAlarmAckEnable;
        public int m_fMonitorMode;
        public short m_wIdleTimeOut;
        public short m_wWaitTimeOut;
        public short m_wIntercharTimeOut;
        public short m_wDelayBeforeWrite;
        public int m_lModemType;
        public int m_lDialStyle;
        public int m_lPhoneDigitsMatch;
    }

    [ComVisible(false)]
    public delegate void DICWCCNAccessUnsolEvent_AlarmEventEventHandler([In] short port, [In] short CCNID, [In] ref Array msg);

    [ComVisible(false)]
    public delegate void DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler([In] short port, [In] double time, [In] ref Array msg);

    [ComVisible(false)]
    public delegate void DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler([In] short port, [In] short CCNID, [In] ref Array msg);

    [ComVisible(false)]
    public delegate void DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler([In] int count, [In] short port, [In] short CCNID, [In] ref Array msg);

    [ComVisible(false)]
    public delegate void DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler([In] int count, [In] short port, [In] double time, [In] ref Array msg);

    [ComVisible(false)]
    public delegate void DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler([In] int count, [In] short port, [In] short CCNID, [In] ref Array msg);
}
