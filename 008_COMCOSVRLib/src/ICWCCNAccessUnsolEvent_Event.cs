namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Events of the ICWCCNAccessUnsolEvent source interface, as add_/remove_ pairs. The event provider
    /// named below implements them: each add_ advises the server's connection point with a new
    /// sink, each remove_ unadvises that sink.
    /// </summary>
    [ComEventInterface(typeof(ICWCCNAccessUnsolEvent), typeof(ICWCCNAccessUnsolEvent_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ICWCCNAccessUnsolEvent_Event
    {
        void add_AlarmEvent(ICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        void remove_AlarmEvent(ICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        void add_UnsolicitedEvent(ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        void remove_UnsolicitedEvent(ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        void add_BusMonitorEvent(ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
        void remove_BusMonitorEvent(ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
    }
}
