namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Events of the ICWCCNDiagAccessEvent source interface, as add_/remove_ pairs. The event provider
    /// named below implements them: each add_ advises the server's connection point with a new
    /// sink, each remove_ unadvises that sink.
    /// </summary>
    [ComEventInterface(typeof(ICWCCNDiagAccessEvent), typeof(ICWCCNDiagAccessEvent_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ICWCCNDiagAccessEvent_Event
    {
        void add_DiagAlarmEvent(ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        void remove_DiagAlarmEvent(ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler handler);
        void add_DiagUnsolicitedEvent(ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        void remove_DiagUnsolicitedEvent(ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler handler);
        void add_DiagBusMonitorEvent(ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
        void remove_DiagBusMonitorEvent(ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler handler);
    }
}
