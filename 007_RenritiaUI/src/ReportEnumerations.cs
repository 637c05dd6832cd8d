namespace Renritia.UI
{
    /// <summary>
    /// The report windows of the main form; each name is the key of its window.
    /// </summary>
    public enum ReportsType
    {
        Temperature,
        Voltage,
        Current,
        Percent,
        Pressure,
        RPM,
        AllSensors,
        TextView,
        TextView_Events,
        TextView_Sensors,
        TextView_SensorsAndEvents,
        TextView_TabularView,
        TextView_TabularZAXView,
        ReeferSetupLive,
        CreateEditDotSetFile
    }

    /// <summary>
    /// The results of a search in the reports. FieldFound (0) is the only success; every other
    /// value names the message shown.
    /// </summary>
    public enum SearchReturnType
    {
        FieldFound = 0,
        SearchObjectNotFound,
        Filtered,
        SensorInvalid,
        AlarmNameInvalid,
        EventInvalid,
        SelectAnEvent,
        EnterValidValue,
        SensorSelect,
        SensorOnly,
        EventsOnly,
        NotFoundWhileSearching
    }
}
