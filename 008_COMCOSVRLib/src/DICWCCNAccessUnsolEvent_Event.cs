namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Events of the DICWCCNAccessUnsolEvent source interface, as add_/remove_ pairs. The event provider
    /// named below implements them: each add_ advises the server's connection point with a new
    /// sink, each remove_ unadvises that sink.
    /// </summary>
    [ComEventInterface(typeof(DICWCCNAccessUnsolEvent), typeof(DICWCCNAccessUnsolEvent_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface DICWCCNAccessUnsolEvent_Event
    {
        void add_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        void remove_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler);
        void add_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        void remove_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler);
        void add_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
        void remove_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler);
    }
}
