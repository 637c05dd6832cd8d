/*
 * Wraps the diagnostic COM server object: constructing CWCCNDiagAccessClass creates it from the
 * CLSID in Guid, and each extern member forwards to it with no managed state. It carries the same
 * message, port and register-block members as CWCCNAccessClass. They use dispatch numbers from
 * 0x60010000, the single-setting properties are absent, and the DiagAlarm, DiagUnsolicited and
 * DiagBusMonitor events pass their handlers an extra count.
 */
namespace COMCOSVRLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [ComImport]
    [Guid("15B8CBCD-C24E-11D1-A84D-00C04FD8F21A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("COMCOSVRLib.DICWCCNDiagAccessEvent\0COMCOSVRLib.ICWCCNDiagAccessEvent\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CWCCNDiagAccessClass : ICWCCNDiagAccess, CWCCNDiagAccess, DICWCCNDiagAccessEvent_Event, ICWCCNDiagAccessEvent_Event
    {
        /// <summary>
        /// Late-bound callers reach these methods by DispIds starting at 0x60010000 rather than
        /// 0x60020000, so dispatch numbers cannot be shared with the other access classes;
        /// pCCNResult is the only string marshaled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010000)]
        public virtual extern int SendAcCCNMessage([In] int MessageID, [In, MarshalAs(UnmanagedType.BStr)] ref string CCNMessage, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pCCNResult);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010001)]
        public virtual extern int SendCCNMessage([In] int MessageID, [In] ref LIIMSG CCNMessage, [In, Out] ref LIIMSG pCCNResult);
        /// <summary>
        /// Every int result comes straight from the server, and a failing HRESULT is raised as a
        /// COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010002)]
        public virtual extern int ConnectPort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010003)]
        public virtual extern int ConnectPortAsOwner();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010004)]
        public virtual extern int ConnectPortAsExclusiveOwner();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010005)]
        public virtual extern int ModifyPort();
        /// <summary>
        /// pPortValues crosses as a SAFEARRAY by reference and may come back as a different array;
        /// count travels by value only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010006)]
        public virtual extern int GetPortValues([In] short count, ref Array pPortValues);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010007)]
        public virtual extern int DisconnectPort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010008)]
        public virtual extern int SetBusMonitorMode([In] short State);
        /// <summary>
        /// Returned by value: edit a local copy and assign it back, since changing a field of the
        /// getter's result never reaches the server.
        /// </summary>
        [DispId(22)]
        public virtual extern COM_KEYREG_STRUCT CCNRegValues { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ICWCCNDiagAccess declares the CCNRegValues property as its two accessor methods, which a C#
        /// property cannot implement; these bind them to the same DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        extern COM_KEYREG_STRUCT ICWCCNDiagAccess.get_CCNRegValues();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        extern void ICWCCNDiagAccess.set_CCNRegValues([In] ref COM_KEYREG_STRUCT pVal);
        /// <summary>
        /// Event subscription; the runtime routes these through the event providers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_DiagAlarmEvent(DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_DiagAlarmEvent(DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_DiagUnsolicitedEvent(DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_DiagUnsolicitedEvent(DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_DiagBusMonitorEvent(DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_DiagBusMonitorEvent(DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
        /// <summary>
        /// Overloads taking ICWCCNDiagAccessEvent delegates serve the second source. Removal must
        /// use the same delegate type as the matching add, or it targets the other source.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_DiagAlarmEvent(ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_DiagAlarmEvent(ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_DiagUnsolicitedEvent(ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_DiagUnsolicitedEvent(ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_DiagBusMonitorEvent(ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_DiagBusMonitorEvent(ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
    }
}
