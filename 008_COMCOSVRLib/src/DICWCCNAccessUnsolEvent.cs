/*
 * A dispatch-only event source: the server fires these events by DispId 1 to 3 through IDispatch,
 * so a sink is matched by number, not by method order or name.
 */
namespace COMCOSVRLib
{
    using System;
    using System.Runtime.InteropServices;


    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("7EBE70D2-AD2C-11D1-A83F-00C04FD8F21A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DICWCCNAccessUnsolEvent
    {
        [DispId(1)]
        void AlarmEvent([In] short port, [In] short CCNID, [In] ref Array msg);
        [DispId(2)]
        void UnsolicitedEvent([In] short port, [In] short CCNID, [In] ref Array msg);
        [DispId(3)]
        void BusMonitorEvent([In] short port, [In] double time, [In] ref Array msg);
    }
}
