/*
 * Wraps a creatable COM server object: constructing CWCCNAccessClass has the runtime create it
 * from the CLSID in Guid, and every extern member forwards straight to that object, so the class
 * keeps no managed state. Callers exchange messages and manage the port through the int-returning
 * methods. They read or replace the whole register block through CCNRegValues and adjust single
 * settings through the properties with DispIds 1 to 5. Alarm, Unsolicited and BusMonitor
 * notifications arrive from either of two event sources.
 */
namespace COMCOSVRLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("COMCOSVRLib.DICWCCNAccessUnsolEvent\0COMCOSVRLib.ICWCCNAccessUnsolEvent\0\0")]
    [Guid("614AF279-9C98-11D1-A839-00C04FD8F21A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CWCCNAccessClass : ICWCCNAccess, CWCCNAccess, DICWCCNAccessUnsolEvent_Event, ICWCCNAccessUnsolEvent_Event
    {
        /// <summary>
        /// Late-bound IDispatch callers reach these methods by their DispIds, so renumbering breaks
        /// them. pCCNResult is [In, Out], so the string the server writes comes back in the
        /// caller's variable, while CCNMessage is marked [In] only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern int SendAcCCNMessage([In] int MessageID, [In, MarshalAs(UnmanagedType.BStr)] ref string CCNMessage, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pCCNResult);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern int SendCCNMessage([In] int MessageID, [In] ref LIIMSG CCNMessage, [In, Out] ref LIIMSG pCCNResult);
        /// <summary>
        /// Each int result is passed through from the server unchanged; a failing HRESULT is raised
        /// as a COMException instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern int ConnectPort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern int ConnectPortAsOwner();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern int ConnectPortAsExclusiveOwner();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern int ModifyPort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        public virtual extern int GetPortValues([In] short count, ref Array pPortValues);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern int DisconnectPort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern int SetBusMonitorMode([In] short State);
        /// <summary>
        /// The getter returns the block by value, so changing a field of the result alters nothing
        /// on the server; read it into a local, edit it, then assign the whole struct back.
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
        /// Each get or set here is its own call into the server, so changing several settings costs
        /// one round trip apiece.
        /// </summary>
        [DispId(1)]
        public virtual extern int CCNPortID { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        public virtual extern int BaudRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(3)]
        public virtual extern int CCNNodeNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(4)]
        public virtual extern int CCNRetryCount { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        public virtual extern int WaitTimeout { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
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
        /// These overloads serve the ICWCCNAccessUnsolEvent source and the ones above serve the
        /// dispatch source. The delegate type picks which source is used, so a handler must be
        /// removed with the same delegate type it was added with.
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
    }
}
