/*
 * Wraps a hidden, creatable COM server object: constructing CWLIICCNAccessClass creates it from
 * the CLSID in Guid, and each extern member forwards to it, so no state lives on the managed side.
 * It implements ICWCCNAccess with the same dispatch numbers as CWCCNAccessClass, so code written
 * against that interface can use either class. It listens on three event sources: the two access
 * sources plus the diagnostic ICWCCNDiagAccessEvent.
 */
namespace COMCOSVRLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// FHidden keeps the class out of type-library browsers while FCanCreate keeps it creatable;
    /// the three null-separated names, ended by a double null, match the three _Event interfaces in
    /// the base list.
    /// </summary>
    [ComSourceInterfaces("COMCOSVRLib.DICWCCNAccessUnsolEvent\0COMCOSVRLib.ICWCCNAccessUnsolEvent\0COMCOSVRLib.ICWCCNDiagAccessEvent\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden), Guid("614AF277-9C98-11D1-A839-00C04FD8F21A")]
    [ComImport]
    public class CWLIICCNAccessClass : ICWCCNAccess, CWLIICCNAccess, DICWCCNAccessUnsolEvent_Event, ICWCCNAccessUnsolEvent_Event, ICWCCNDiagAccessEvent_Event
    {
        /// <summary>
        /// pCCNResult is [In, Out], so the server's reply string is copied back into the caller's
        /// variable; late-bound callers find the method by DispId 0x60020000.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern int SendAcCCNMessage([In] int MessageID, [In, MarshalAs(UnmanagedType.BStr)] ref string CCNMessage, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pCCNResult);
        /// <summary>
        /// Message exchange with LIIMSG structures passed by reference; CCNMessage is input only
        /// and pCCNResult is the one marshaled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern int SendCCNMessage([In] int MessageID, [In] ref LIIMSG CCNMessage, [In, Out] ref LIIMSG pCCNResult);
        /// <summary>
        /// Every int result comes straight from the server; a failing HRESULT is raised as a
        /// COMException rather than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern int ConnectPort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern int ConnectPortAsOwner();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern int ConnectPortAsExclusiveOwner();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern int ModifyPort();
        /// <summary>
        /// pPortValues crosses as a SAFEARRAY by reference, so a different array instance may come
        /// back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        public virtual extern int GetPortValues([In] short count, ref Array pPortValues);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern int DisconnectPort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern int SetBusMonitorMode([In] short State);
        /// <summary>
        /// Read, modify and write this block as a whole: the getter yields a copy, so setting a
        /// field on that copy leaves the server untouched until the struct is assigned back.
        /// </summary>
        [DispId(22)]
        public virtual extern COM_KEYREG_STRUCT CCNRegValues { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ICWCCNAccess declares the CCNRegValues property as its two accessor methods, which a C#
        /// property cannot implement; these bind them to the same DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        extern COM_KEYREG_STRUCT ICWCCNAccess.get_CCNRegValues();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        extern void ICWCCNAccess.set_CCNRegValues([In] ref COM_KEYREG_STRUCT pVal);
        /// <summary>
        /// Event subscription; the runtime routes these through the event providers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
        /// <summary>
        /// The delegate type chooses the source: these overloads attach to ICWCCNAccessUnsolEvent
        /// and the ones above to the dispatch source. A handler must be removed through the same
        /// overload it was added with.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_AlarmEvent(ICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_AlarmEvent(ICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_UnsolicitedEvent(ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_UnsolicitedEvent(ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_BusMonitorEvent(ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_BusMonitorEvent(ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
        /// <summary>
        /// Diagnostic events are reachable only through the ICWCCNDiagAccessEvent delegate types
        /// here; no overloads take the DICWCCNDiagAccessEvent delegates, whose handlers would
        /// receive the same arguments.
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
