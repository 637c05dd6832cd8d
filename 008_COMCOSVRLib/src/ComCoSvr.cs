/*
 * Declares managed views of COM server interfaces and types so .NET code can make port and message
 * requests and receive callbacks. Two request interfaces expose the same connect, send,
 * port-query, bus-monitor and register-value members under different GUIDs and dispatch IDs. Two
 * IUnknown-based callback interfaces describe alarm, unsolicited and bus-monitor events, and
 * delegates repeat each event's parameters. Messages cross the boundary as the packed LIIMSG
 * structure, and the enums list integer codes grouped by numeric range. Every interface is
 * ComImport, so the runtime routes each call to the COM object, and the declared member order
 * fixes the vtable layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace COMCOSVRLib
{
    #region Interfaces
    #region ICWCCNAccess
    /// <summary>
    /// Member order defines the vtable slots of this dual interface, so reordering, inserting or
    /// removing members breaks early-bound calls to the server. The DispId values only govern
    /// late-bound IDispatch calls, and swapping the two attributes on a member, as some members
    /// below do, has no effect.
    /// </summary>
    [ComImport(), Guid("614AF276-9C98-11D1-A839-00C04FD8F21A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICWCCNAccess
    {
        #region Methods

        /// <summary>
        /// CCNMessage is passed by reference as a BSTR but marked [In] only, so the caller's string
        /// is not updated by the call; only pCCNResult is copied back after it returns.
        /// </summary>
        [DispId(0x60030000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int SendAcCCNMessage([In] int MessageID, [In, MarshalAs(UnmanagedType.BStr)] ref string CCNMessage, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pCCNResult);
        /// <summary>
        /// The request LIIMSG is [In] only and the result LIIMSG is [In, Out], so each call
        /// marshals a 264-byte copy of both structs into the call and copies only the result back
        /// out.
        /// </summary>
        [DispId(0x60030001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int SendCCNMessage([In] int MessageID, [In] ref LIIMSG CCNMessage, [In, Out] ref LIIMSG pCCNResult);
        [DispId(0x60030002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int ConnectPort();
        [DispId(0x60030003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int ConnectPortAsOwner();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030004)]
        int ConnectPortAsExclusiveOwner();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030005)]
        int ModifyPort();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030006)]
        int GetPortValues([In] short count, ref Array pPortValues);
        [DispId(0x60030007)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int DisconnectPort();
        [DispId(0x60030008)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int SetBusMonitorMode([In] short State);
        #endregion

        #region Properties
        /// <summary>
        /// get_ and set_ share dispatch ID 0x16, so late-bound callers see a single property.
        /// Early-bound callers use two separate vtable slots, getter first, so this pair must stay
        /// in this order.
        /// </summary>
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        COM_KEYREG_STRUCT get_CCNRegValues();
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_CCNRegValues([In] ref COM_KEYREG_STRUCT pVal);
        #endregion
    }
    #endregion
    #region ICWCCNAccessUnsolEvent
    /// <summary>
    /// IUnknown-only, so it has no dispatch IDs and its methods are reached solely through vtable
    /// slots in the declared order.
    /// </summary>
    [ComImport(), Guid("79F21604-AD2B-11D1-A83F-00C04FD8F21A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICWCCNAccessUnsolEvent
    {
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AlarmEvent([In] short port, [In] short CCNID, [In] ref LIIMSG msg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UnsolicitedEvent([In] short port, [In] short CCNID, [In] ref LIIMSG msg);
        /// <summary>
        /// time is a C# long, which marshals as a 64-bit integer rather than a 32-bit one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void BusMonitorEvent([In] short port, [In] long time, [In] ref LIIMSG msg);
        #endregion
    }
    /// <summary>
    /// Each of the three delegates repeats the parameter list of the event method with the same
    /// name; ComVisible(false) keeps them out of any exported type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICWCCNAccessUnsolEvent_AlarmEventEventHandler([In] short port, [In] short CCNID, [In] ref LIIMSG msg);
    [ComVisible(false)]
    public delegate void ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler([In] short port, [In] long time, [In] ref LIIMSG msg);
    [ComVisible(false)]
    public delegate void ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler([In] short port, [In] short CCNID, [In] ref LIIMSG msg);
    #endregion
    #region ICWCCNDiagAccess
    /// <summary>
    /// Mirrors ICWCCNAccess member for member, but under its own GUID and with dispatch IDs in the
    /// 0x6002xxxx range instead of 0x6003xxxx. A reference to one interface therefore cannot be
    /// cast to the other, and late-bound IDs differ, except the register property, which keeps 0x16
    /// in both.
    /// </summary>
    [ComImport(), Guid("15B8CBCC-C24E-11D1-A84D-00C04FD8F21A"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual)]
    public interface ICWCCNDiagAccess
    {
        #region Methods
        [DispId(0x60020000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int SendAcCCNMessage([In] int MessageID, [In, MarshalAs(UnmanagedType.BStr)] ref string CCNMessage, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pCCNResult);
        [DispId(0x60020001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int SendCCNMessage([In] int MessageID, [In] ref LIIMSG CCNMessage, [In, Out] ref LIIMSG pCCNResult);
        [DispId(0x60020002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int ConnectPort();
        [DispId(0x60020003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int ConnectPortAsOwner();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020004)]
        int ConnectPortAsExclusiveOwner();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020005)]
        int ModifyPort();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020006)]
        int GetPortValues([In] short count, ref Array pPortValues);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020007)]
        int DisconnectPort();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020008)]
        int SetBusMonitorMode([In] short State);
        #endregion
        #region Properties
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        COM_KEYREG_STRUCT get_CCNRegValues();
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_CCNRegValues([In] ref COM_KEYREG_STRUCT pVal);

        #endregion
    }
    #endregion
    #region ICWCCNDiagAccessEvent
    /// <summary>
    /// Each diagnostic event takes a leading int count ahead of the same parameters as the matching
    /// ICWCCNAccessUnsolEvent method.
    /// </summary>
    [ComImport(), Guid("A3DA3042-C288-11D1-A84E-00C04FD8F21A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICWCCNDiagAccessEvent
    {
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DiagAlarmEvent([In] int count, [In] short port, [In] short CCNID, [In] ref LIIMSG msg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DiagUnsolicitedEvent([In] int count, [In] short port, [In] short CCNID, [In] ref LIIMSG msg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DiagBusMonitorEvent([In] int count, [In] short port, [In] long time, [In] ref LIIMSG msg);
        #endregion
    }
    /// <summary>
    /// These delegates match the diagnostic events, including the leading count parameter.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler([In] int count, [In] short port, [In] short CCNID, [In] ref LIIMSG msg);
    [ComVisible(false)]
    public delegate void ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler([In] int count, [In] short port, [In] long time, [In] ref LIIMSG msg);
    [ComVisible(false)]
    public delegate void ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler([In] int count, [In] short port, [In] short CCNID, [In] ref LIIMSG msg);
    #endregion
    #endregion
    #region Structs
    /// <summary>
    /// Pack = 1 with sequential layout keeps the eight header bytes adjacent with no padding, so
    /// the marshaled struct is 8 + 0x100 = 264 bytes, the same number as MAX_COMMAND_LINE_LENGTH.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LIIMSG
    {
        public byte m_destAddr;
        public byte m_destBus;
        public byte m_srcAddr;
        public byte m_srcBus;
        /// <summary>
        /// As a byte it holds 0 to 255, one less than the 256-byte length of m_msgData.
        /// </summary>
        public byte m_dataLen;
        public byte m_POCId;
        public byte m_ext;
        public byte m_cmd;
        /// <summary>
        /// ByValArray copies a fixed 0x100 bytes inline into the native struct rather than passing
        /// a pointer to a separate buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x100)]
        public byte[] m_msgData;
    }
    #endregion
    #region Enums
    /// <summary>
    /// Success codes 30001 to 30007; result_success_codes repeats the same values, so a value can
    /// be cast to either enum.
    /// </summary>
    public enum __MIDL___MIDL_itf_ComCoSvr_0265_0001 : int
    {
        CCNACCESS_SUCCESS = 30001,
        CCNACCESS_SUCCESS_RESPPENDING = 30002,
        CCNACCESS_SUCCESS_PORTRW = 30003,
        CCNACCESS_SUCCESS_REQREQUEUED = 30004,
        CCNACCESS_SUCCESS_PORTOWNER = 30005,
        CCNACCESS_SUCCESS_PORTEXCLOWNER = 30006,
        CCNACCESS_SUCCESS_PORTWASOPEN = 30007,
    }
    /// <summary>
    /// General failure codes 30011 to 30028. CCNACCESS_FAILURE is an alias of 30011, so
    /// Enum.ToString on 30011 may return either name.
    /// </summary>
    public enum __MIDL___MIDL_itf_ComCoSvr_0265_0002 : int
    {
        CCNACCESS_ERROR_GENFAILURECODES = 30011,
        CCNACCESS_FAILURE = CCNACCESS_ERROR_GENFAILURECODES,
        CCNACCESS_ERROR_NOTIMPL = 30012,
        CCNACCESS_ERROR_NULLREQMSG = 30013,
        CCNACCESS_ERROR_PORTMGRNULLPORT = 30014,
        CCNACCESS_ERROR_NULLPORTMGR = 30015,
        CCNACCESS_ERROR_TIMEOUT = 30016,
        CCNACCESS_ERROR_BADRESPMSG = 30017,
        CCNACCESS_ERROR_UNKNOWNRESPCMD = 30018,
        CCNACCESS_ERROR_RESPADDRMISMATCH = 30019,
        CCNACCESS_ERROR_PORTOWNED = 30020,
        CCNACCESS_ERROR_PORTEXCLOWNED = 30021,
        CCNACCESS_ERROR_PORTOPEN = 30022,
        CCNACCESS_ERROR_PORTTYPEMISMATCH = 30023,
        CCNACCESS_ERROR_OLIDEVICENOTCFG = 30024,
        CCNACCESS_ERROR_OLIALLCHANBUSY = 30025,
        CCNACCESS_ERROR_DUPSEQNUM = 30026,
        CCNACCESS_ERROR_MUSTBEEXCLOWNER = 30027,
        CCNACCESS_ERROR_MUSTBEOWNER = 30028,
    }
    public enum __MIDL___MIDL_itf_ComCoSvr_0265_0003 : int
    {
        /// <summary>
        /// Bus error codes 30031 to 30035; CCNACCESS_ERROR_PENDINGREQTOADDR aliases 30031 in the
        /// same way, so name lookups on 30031 are ambiguous too.
        /// </summary>
        CCNACCESS_ERROR_CCNBUSCODES = 30031,
        CCNACCESS_ERROR_PENDINGREQTOADDR = CCNACCESS_ERROR_CCNBUSCODES,
        CCNACCESS_ERROR_GATEWAYIOLIMIT = 30032,
        CCNACCESS_ERROR_CCNBUSTIMEOUT = 30033,
        CCNACCESS_ERROR_RETRIESEXH = 30034,
        CCNACCESS_ERROR_PORTMUTEXFAILED = 30035,
    }
    /// <summary>
    /// Port type values 2, 3 and 6 are not contiguous, so casting 4 or 5 yields a value with no
    /// named member, which Enum.IsDefined reports as false.
    /// </summary>
    public enum __MIDL___MIDL_itf_ComCoSvr_0265_0004 : int
    {
        LEVELII_PORT = 2,
        OLI_PORT = 3,
        OPTO22_PORT = 6,
    }
    public enum __MIDL___MIDL_itf_ComCoSvr_0265_0005 : int
    {
        MAX_COMMAND_LINE_LENGTH = 264,
    }
    /// <summary>
    /// ccnaccess_constants, port_types and the three result_ enums repeat the MIDL-named enums
    /// value for value, so converting between a pair needs only a cast through int.
    /// </summary>
    public enum ccnaccess_constants : int
    {
        MAX_COMMAND_LINE_LENGTH = 264,
    }
    public enum port_types : int
    {
        LEVELII_PORT = 2,
        OLI_PORT = 3,
        OPTO22_PORT = 6,
    }
    public enum result_ccnbus_error_codes : int
    {
        CCNACCESS_ERROR_CCNBUSCODES = 30031,
        CCNACCESS_ERROR_PENDINGREQTOADDR = CCNACCESS_ERROR_CCNBUSCODES,
        CCNACCESS_ERROR_GATEWAYIOLIMIT = 30032,
        CCNACCESS_ERROR_CCNBUSTIMEOUT = 30033,
        CCNACCESS_ERROR_RETRIESEXH = 30034,
        CCNACCESS_ERROR_PORTMUTEXFAILED = 30035,
    }
    public enum result_gen_error_codes : int
    {
        CCNACCESS_ERROR_GENFAILURECODES = 30011,
        CCNACCESS_FAILURE = CCNACCESS_ERROR_GENFAILURECODES,
        CCNACCESS_ERROR_NOTIMPL = 30012,
        CCNACCESS_ERROR_NULLREQMSG = 30013,
        CCNACCESS_ERROR_PORTMGRNULLPORT = 30014,
        CCNACCESS_ERROR_NULLPORTMGR = 30015,
        CCNACCESS_ERROR_TIMEOUT = 30016,
        CCNACCESS_ERROR_BADRESPMSG = 30017,
        CCNACCESS_ERROR_UNKNOWNRESPCMD = 30018,
        CCNACCESS_ERROR_RESPADDRMISMATCH = 30019,
        CCNACCESS_ERROR_PORTOWNED = 30020,
        CCNACCESS_ERROR_PORTEXCLOWNED = 30021,
        CCNACCESS_ERROR_PORTOPEN = 30022,
        CCNACCESS_ERROR_PORTTYPEMISMATCH = 30023,
        CCNACCESS_ERROR_OLIDEVICENOTCFG = 30024,
        CCNACCESS_ERROR_OLIALLCHANBUSY = 30025,
        CCNACCESS_ERROR_DUPSEQNUM = 30026,
        CCNACCESS_ERROR_MUSTBEEXCLOWNER = 30027,
        CCNACCESS_ERROR_MUSTBEOWNER = 30028,
    }
    /// <summary>
    /// Every value here is below 30011, the lowest failure code listed, so one comparison against
    /// 30011 separates these success codes from the general and bus error codes above.
    /// </summary>
    public enum result_success_codes : int
    {
        CCNACCESS_SUCCESS = 30001,
        CCNACCESS_SUCCESS_RESPPENDING = 30002,
        CCNACCESS_SUCCESS_PORTRW = 30003,
        CCNACCESS_SUCCESS_REQREQUEUED = 30004,
        CCNACCESS_SUCCESS_PORTOWNER = 30005,
        CCNACCESS_SUCCESS_PORTEXCLOWNER = 30006,
        CCNACCESS_SUCCESS_PORTWASOPEN = 30007,
    }
    #endregion
}
