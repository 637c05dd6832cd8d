namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Events of the DICWCCNDiagAccessEvent source interface, as add_/remove_ pairs. The event provider
    /// named below implements them: each add_ advises the server's connection point with a new
    /// sink, each remove_ unadvises that sink.
    /// </summary>
    [ComEventInterface(typeof(DICWCCNDiagAccessEvent), typeof(DICWCCNDiagAccessEvent_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface DICWCCNDiagAccessEvent_Event
    {
        void add_DiagAlarmEvent(DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        void remove_DiagAlarmEvent(DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        void add_DiagUnsolicitedEvent(DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        void remove_DiagUnsolicitedEvent(DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        void add_DiagBusMonitorEvent(DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
        void remove_DiagBusMonitorEvent(DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
    }
}
