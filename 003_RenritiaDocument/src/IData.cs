/*
 * Contract for loading DCX data, sensor data and event field lists.
 */
using System.Collections;

namespace Renritia.Document
{
    public interface IData
    {
        int GetAllDataFromDCX();
        int GetSensorData();
        int GetEventsData(out ArrayList Fieldslist);
    }
}
