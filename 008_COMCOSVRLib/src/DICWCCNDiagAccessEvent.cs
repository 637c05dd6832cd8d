/*
 * A dispatch-only diagnostic event source fired by DispId 1 to 3. Each call carries the same data
 * as DICWCCNAccessUnsolEvent plus a leading int count, and sinks are matched by DispId.
 */
namespace COMCOSVRLib
{
    using System;
    using System.Runtime.InteropServices;


    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("AD793918-C4A9-11D1-A856-00C04FD8F21A")]
    public interface DICWCCNDiagAccessEvent
    {
        [DispId(1)]
        void DiagAlarmEvent([In] int count, [In] short port, [In] short CCNID, [In] ref Array msg);
        [DispId(2)]
        void DiagUnsolicitedEvent([In] int count, [In] short port, [In] short CCNID, [In] ref Array msg);
        [DispId(3)]
        void DiagBusMonitorEvent([In] int count, [In] short port, [In] double time, [In] ref Array msg);
    }
}
