/*
 * Holds the state of one opened document in static fields and turns its database records into
 * lists, field data and a tabular view. The document format must be set through DCXFileFormat
 * before Initialize runs, because Initialize picks the default filter files by format and resets
 * the dates and caches. GetDates and GetDataByDate query through DCXEventsDA with query strings
 * read from QuerySection, and LoadDataTableForTabularZAX builds TabularViewTable from those
 * results through InsertZAXSensors. Several methods read the shared DateFilter rather than their
 * own argument. Dispose closes the connection and clears the shared collections, so Initialize is
 * needed again before any further use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using Renritia.Common;
using Document;

namespace Renritia.Document
{
    /// <summary>
    /// Pairs a sensor name with its readings kept sorted by time stamp. As a struct it is copied by
    /// value, so a list created lazily inside AddSensorDetails is stored only in the instance the
    /// call is made on.
    /// </summary>
    public struct SensorDetails
    {
        private string _sensorName;
        private SortedList<DateTime, double> _values; 
      
        public string SenSorName
        {
            get { return _sensorName; }
            set { _sensorName = value; }
        }

        public SortedList<DateTime, double> Values
        {
            get { return _values; }
            set { _values = value; }
        }

        /// <summary>
        /// Creates the list on first use and adds the reading only if its time stamp is new, so the
        /// first value for a time stamp wins; adding 10:00→5.0 and then 10:00→6.0 keeps 5.0. The
        /// return value is the same list held in the struct.
        /// </summary>
        public SortedList<DateTime, double> AddSensorDetails(DateTime dateTime, double value)
        {
            if (_values == null)
            {
                _values = new SortedList<DateTime, double>();
            }

            if (!_values.ContainsKey(dateTime))
            {
                _values.Add(dateTime, value);   
            }
            return _values;
        }        
    }

    /// <summary>
    /// Every member is static, so the class holds one open document at a time and each caller
    /// shares the same dates, lists and table.
    /// </summary>
    public class CDataZAX
    {
        #region Constants

        /// <summary>
        /// A value containing this text is stored as int.MaxValue in the tabular view instead of
        /// being parsed.
        /// </summary>
        private const string OUT_OF_RANGE = "Out of Range";        
        #endregion

        #region variable declaration

        /// <summary>
        /// Set to true by Initialize and to false by Dispose, and exposed through DCXFileOpened.
        /// </summary>
        private static bool bFileOpened = false;
        /// <summary>
        /// Supplied by Initialize. FileName reads through it, so FileName throws a
        /// NullReferenceException before the first Initialize.
        /// </summary>
        public static XDCXData xdcxData;
        static int nSensorIndex;
        /// <summary>
        /// Replaced with a new DateFilter by Initialize. GetData and GetDataByDate branch on this
        /// filter's type, not on the filter passed to them.
        /// </summary>
        public static DateFilter DateFilter;
        private static string prevSensName;
        /// <summary>
        /// Both the actual and the virtual start and end dates are reset to DateTime.MinValue by
        /// Initialize; StartDate and EndDate expose the virtual pair.
        /// </summary>
        private static DateTime _ActualstartDate;
        private static DateTime _ActualEndDate;
        private static DateTime _VirtualstartDate;
        private static DateTime _VirtualEndDate;
        private static Enumerations.DCXFormatType _DCXFormatType;
        public static List<string> AlarmList;
        /// <summary>
        /// Initialize recreates VirtDateList and ActualDateList as empty lists. GetIndexOfDate
        /// searches VirtDateList, and GetActualIndexOfDate searches ActualDateList.
        /// </summary>
        public static List<DateTime> VirtDateList;
        public static List<DateTime> ActualDateList;
        /// <summary>
        /// Cached results of the dates query. GetDates queries again only while the virtual list is
        /// null or empty.
        /// </summary>
        public static List<DateTime> DistinctActualDates;
        public static List<DateTime> DistinctVirtualDates;
        private static List<Field> fieldList = null;
        /// <summary>
        /// Rebuilt from scratch on each call to LoadDataTableForTabularZAX: Date and Time columns
        /// first, then sensor and alarm columns added by InsertZAXSensors.
        /// </summary>
        public static DataTable TabularViewTable;
        private static string AlarmName = "";
        /// <summary>
        /// Cleared, not recreated, by Initialize and Dispose.
        /// </summary>
        public static Dictionary<DateTime, int> VirtualDateRowDict;
        private static bool bShowFunctionalParamsAsLocked = false;        
        static string SelectedSensorName = string.Empty;   
        static string SelectedEventName = string.Empty;
        private static List<SensorDetails> sensorDetailsList = null;
        /// <summary>
        /// Maps virtual time stamps to actual ones. It is filled by AddToVADateList, and
        /// GetActualDate walks it in enumeration order, treating the keys as ascending virtual
        /// dates.
        /// </summary>
        public static Dictionary<DateTime, DateTime> VirtActualDateDic = new Dictionary<DateTime, DateTime>();
        public const string compModeCaption = "compartment mode";
        private static DateTime _ActualFromDate;
        private static DateTime _ActualToDate;
        #endregion

        #region properties

        public static bool KnownErrorFound
        {
            get;
            set;
        }

        public static bool UnKnownErrorFound
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only. It forwards to xdcxData, so its value follows whatever object Initialize
        /// stored.
        /// </summary>
        public static string FileName
        {
            get
            {

                return xdcxData.FileName;
            }

        }
      
        /// <summary>
        /// Must be set before Initialize because it chooses the filter files loaded there. Dispose
        /// resets it to Unknown.
        /// </summary>
        public static Enumerations.DCXFormatType DCXFileFormat
        {
            get
            {
                return _DCXFormatType;

            }

            set
            {
                _DCXFormatType = value;
            }
        }

        public static DateTime ActualStartDate
        {
            get
            {
                return _ActualstartDate;
            }

            set
            {
                _ActualstartDate = value;
            }
        }
       
        /// <summary>
        /// StartDate and EndDate are the virtual range. GetData uses them as the range parameters
        /// under an AllDate filter, and InsertZAXSensors uses them as its query range.
        /// </summary>
        public static DateTime StartDate
        {
            get
            {
                return _VirtualstartDate;
            }

            set
            {
                _VirtualstartDate = value;
            }
        }

        /// <summary>
        /// To Get/Set value for Document EndDate
        /// </summary>
        public static DateTime EndDate
        {
            get
            {
                return _VirtualEndDate;
            }

            set
            {
                _VirtualEndDate = value;
            }
        }



        /// <summary>
        /// To Get/Set value for Document EndDate
        /// </summary>
        public static DateTime ActualEndDate
        {
            get
            {
                return _ActualEndDate;
            }

            set
            {
                _ActualEndDate = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether file is currently opened
        /// </summary>
        public static bool DCXFileOpened
        {
            get
            {
                return bFileOpened;
            }

            set
            {
                bFileOpened = value;
            }
        }

        /// <summary>
        /// To Set/Get ActualFromDate
        /// </summary>
        public static DateTime ActualFromDate
        {
            get
            {
                return _ActualFromDate;
            }
            set
            {
                _ActualFromDate = value;
            }
        }

        /// <summary>
        /// To Set/Get ActualToDate
        /// </summary>
        public static DateTime ActualToDate
        {
            get
            {
                return _ActualToDate;
            }
            set
            {
                _ActualToDate = value;
            }
        }

        #endregion

        

        #region public methods

        /// <summary>
        /// Resets all per-document state for a newly opened document. The ref argument is stored as
        /// is, and the distinct date caches are emptied so that the next GetDates call runs its
        /// query again.
        /// </summary>
        public static void Initialize(ref XDCXData _xdcxdata)
        {
            nSensorIndex = 0;
            xdcxData = _xdcxdata;
            DateFilter = new DateFilter();
            bShowFunctionalParamsAsLocked = false;
            
            // Only the three listed formats load filter files. Any other format value skips filter
            // loading entirely.
            if (DCXFileFormat == Enumerations.DCXFormatType.Advanced)
            {
                SensorFilter.LoadDefaultFilterFromFile("DefaultFilter.sen");
                EventFilter.LoadDefaultFilterFromFile("DefaultFilter.evt");
                SetPointFilter.LoadFilterFromFile("DefaultSetpoint.sen");
            }
            else if (DCXFileFormat == Enumerations.DCXFormatType.DataLink)
            {
                SensorFilter.LoadDefaultFilterFromFile("DLDefaultFilter.sen");
                EventFilter.LoadDefaultFilterFromFile("DLDefaultFilter.evt");
                SetPointFilter.LoadFilterFromFile("DLDefaultSetpoint.sen");
            }
            else if (DCXFileFormat == Enumerations.DCXFormatType.Renritia)
            {
                SensorFilter.LoadDefaultFilterFromFile("ZenDefaultFilter.sen");
                EventFilter.LoadDefaultFilterFromFile("ZenDefaultFilter.evt");
                SetPointFilter.LoadFilterFromFile("ZenDefaultSetpoint.sen");
            }

            DCXError.Initialize();
            bFileOpened = true;
            // new DateTime() is DateTime.MinValue, so all four dates read as unset until something
            // assigns them.
            _VirtualstartDate = new DateTime();
            _VirtualEndDate = new DateTime();
            _ActualstartDate = new DateTime();
            _ActualEndDate = new DateTime();
            // Fresh empty lists. Any earlier reference to the old lists keeps its old contents.
            VirtDateList = new List<DateTime>();
            ActualDateList = new List<DateTime>();
            AlarmList = new List<string>();
            //Clear the data, if page is tried to open an open file to avoid incorrect status displayed in status bar
            if (DistinctActualDates != null)
            {
                DistinctActualDates.Clear();
            }
            if (DistinctVirtualDates != null)
            {
                DistinctVirtualDates.Clear();
            }
            if (VirtActualDateDic != null)
            {
                VirtActualDateDic.Clear();
            }
            if (VirtualDateRowDict != null)
            {
                VirtualDateRowDict.Clear();
            }
        }

        /// <summary>
        /// Passes straight through to DCXEventsDA.RollbackTransactionZAX.
        /// </summary>
        public static void RollbackTransaction()
        {
            DCXEventsDA.RollbackTransactionZAX();
        }



        /// <summary>
        /// Closes the connection first, then clears the shared collections and resets the format to
        /// Unknown. VirtDateList, ActualDateList and TabularViewTable are not touched here.
        /// </summary>
        public static void Dispose()
        {
            DCXEventsDA.CloseZAXConnection();
            bFileOpened = false;
            if (xdcxData != null)
            {
                xdcxData.Clear();
            }
            if (AlarmList != null)
            {
                AlarmList.Clear();
            }
            if (DistinctActualDates != null)
            {
                DistinctActualDates.Clear();
            }
            if (DistinctVirtualDates != null)
            {
                DistinctVirtualDates.Clear();
            }
            if (VirtActualDateDic != null)
            {
                VirtActualDateDic.Clear();
            }
            if (VirtualDateRowDict != null)
            {
                VirtualDateRowDict.Clear();
            }
            _DCXFormatType = Enumerations.DCXFormatType.Unknown;

            // Forces a full garbage collection once the document's data has been cleared.
            GC.Collect();
        }

        /// <summary>
        /// Returns the cached distinct dates, querying only when the virtual list is null or empty.
        /// Both out lists are the shared static lists themselves, not copies.
        /// </summary>
        public static void GetDates(out List<DateTime> virtualDateList, out List<DateTime> actualDateList)
        {
            if (DistinctVirtualDates == null || DistinctVirtualDates.Count == 0)
            {
                // The extension test is lower-cased, so both ".zax" and ".ZAX" take this branch. A
                // file name with no extension gives an empty string and falls to the else branch.
                if (FileName != null && Path.GetExtension(FileName).ToLower() == ".zax")
                {
                    GetDistinctDatesFromDB();
                    // For these files the query results are replaced by ActualDateList, so both
                    // outputs become the same list object. If ActualDateList is empty, the cache
                    // check in the next GetDates call fails and the query runs again.
                    DistinctActualDates = ActualDateList;
                    DistinctVirtualDates = ActualDateList;
                }
                else
                {
                    GetDistinctDatesFromDB();
                }
            }
            virtualDateList = DistinctVirtualDates;
            actualDateList = DistinctActualDates;
        }

        /// <summary>
        /// Runs the "GetDatesForZAX" query and assigns both distinct date lists through the out
        /// parameters.
        /// </summary>
        public static void GetDistinctDatesFromDB()
        {
            DCXEventsDA.ExecuteDataSetForZAX(Common.QuerySection.ReadQueryString("GetDatesForZAX"), out DistinctVirtualDates, out DistinctActualDates);
        }

        /// <summary>
        /// purpose:for getting File Information to usercontrol FileInformationContent
        /// </summary>
        /// <returns></returns>
        public static bool GetFileInfo(out List<Field> FieldList, double virtualDateTime)
        {
            // The virtual time stamp is passed as an OLE Automation date double. True means at
            // least one record came back; FieldList is assigned by the data call in every case.
            SQLiteParameter[] _params = { new SQLiteParameter("VirtualDateTime", DbType.Double) };
            _params[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSetForZAX(QuerySection.ReadQueryString("GetFileInfoZAX"),_params, out FieldList) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// purpose:for getting Extraction Information
        /// </summary>
        /// <returns></returns>
        public static bool GetExtractionInfo(out List<Field> FieldList, double virtualDateTime)
        {
            // Same pattern as GetFileInfo, using the "GetExtractInfoZAX" query.
            SQLiteParameter[] _params = { new SQLiteParameter("VirtualDateTime", DbType.Double) };
            _params[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSetForZAX(QuerySection.ReadQueryString("GetExtractInfoZAX"),  _params, out FieldList) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets Data from Database
        /// </summary>
        /// <returns>Record Count</returns>
        private static int GetData(string queryString, out List<Field> Fieldslist, DateFilter dateFilter)
        {
            // Four parameters are needed. From/To bound the records, and the range pair comes from
            // the shared filter or from the document dates, as explained below.
            SQLiteParameter[] _params = { new SQLiteParameter("FromDateTime", DbType.Double), 
                                          new SQLiteParameter("ToDateTime", DbType.Double),
                                          new SQLiteParameter("FromDateRange", DbType.Double),
                                          new SQLiteParameter("ToDateRange", DbType.Double)
                                        };

            // ToOADate counts days from midnight, 30 December 1899, with the time as a fraction;
            // noon on 1 January 1900 becomes 2.5.
            _params[0].Value = dateFilter.FromDate.ToOADate();
            _params[1].Value = dateFilter.ToDate.ToOADate();

            // For an AllDate filter, the range parameters come from the document's StartDate
            // and EndDate. Otherwise they come from the shared DateFilter, not from the dateFilter
            // argument.
            if (DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                _params[2].Value = StartDate.ToOADate();
                _params[3].Value = EndDate.ToOADate();
            }
            else
            {
                _params[2].Value = DateFilter.FromDate.ToOADate();
                _params[3].Value = DateFilter.ToDate.ToOADate();
            }

            int RecordCount = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString(queryString), _params, out Fieldslist);
            // A zero or negative count from the data layer is returned as 0, so callers can loop
            // on the result directly.
            if (RecordCount > 0)
            {
                return RecordCount;
            }

            return 0;

        }

        /// <summary>
        /// Gets Data from Database
        /// </summary>
        /// <returns>Record Count</returns>
        private static int GetAllData(string queryString, out List<Field> fieldsList, DateFilter dateFilter)
        {
            // Uses only the From/To pair and returns the data layer's count unchanged.
            SQLiteParameter[] _params = { new SQLiteParameter("FromDateTime", DbType.Double), 
                                          new SQLiteParameter("ToDateTime", DbType.Double)
                                         };

            _params[0].Value = dateFilter.FromDate.ToOADate();
            _params[1].Value = dateFilter.ToDate.ToOADate();

            return DCXEventsDA.ExecuteDataSetForZAX(QuerySection.ReadQueryString(queryString), _params, out fieldsList);

        }

        /// <summary>
        /// Checks whether given id is a sensor id
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>sensor/not</returns>
        public static bool FindField(string id)
        {
            // A null id is never a sensor.
            if (id == null)
                return false;

            string[] id_list = null;
            if (DCXFileFormat == Enumerations.DCXFormatType.Renritia)
            {
                // These IDs are treated as sensor records. The lists differ for each format:
                // Advanced includes "11" where the other non-Renritia formats use "14".
                id_list = new string[] { "0", "1", "2", "3", "4", "70" };
            }
            else if (DCXFileFormat == Enumerations.DCXFormatType.Advanced)
            {
                id_list = new string[] { "0", "35", "41", "31", "36", "47", "49", "54", "70", "88", "11", "37", "64" };
            }
            else
            {
                id_list = new string[] { "0", "35", "41", "31", "36", "47", "49", "54", "70", "88", "14", "37", "64" };
            }
            // The match is exact string equality, so "00" or " 0" does not match "0".
            foreach (string id_item in id_list)
            {
                if (id_item == id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets text for element
        /// </summary>
        /// <param name="strElementName">strElementName</param>
        /// <param name="field">field</param>
        /// <returns>text</returns>
        public static string GetTextForElement(string strElementName, Field field)
        {
            // Returns null when the field has no name or when no element carries the requested
            // name. A null field throws at this first access.
            if (string.IsNullOrEmpty(field.Name))
            {
                return null;
            }
            bool isSensor;
            isSensor = FindField(field.ID);

            // Only the first element with a matching name is used.
            foreach (FieldElement fieldElement in field.GetFieldElements())
            {
                if (fieldElement.Name == strElementName)
                {
                    // The sensor flag from FindField and a fixed false are passed on to CData's
                    // overload, which produces the text.
                    return CData.GetTextForElement(fieldElement, field, isSensor, false);
                }
            }
            return null;
        }

        /// <summary>
        /// The branch depends on the shared DateFilter's type, but both paths take their From/To
        /// values from _datefilter.
        /// </summary>
        public static int GetDataByDate(out List<Field> Fieldslist, DateFilter _datefilter)
        {
            if (DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                return GetAllData("GetDataForAllDataForZAX", out Fieldslist, _datefilter);
            }
            return GetData("GetDataByDateForZAX", out Fieldslist, _datefilter);
        }


        /// <summary>
        /// This checks CData.DateFilter, a different object from this class's DateFilter, so the
        /// two filters can lead to different branches.
        /// </summary>
        public static int GetAllDataForTabView(out List<Field> Fieldslist, DateFilter _datefilter)
        {
            if (CData.DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                // For an AllDate filter, the query runs over all dates with no parameters, and
                // _datefilter is ignored.
                SQLiteParameter[] _params = new SQLiteParameter[] { };

                return DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetAllDataTabViewAllDateRange"), _params, out Fieldslist);

            }
            else
            {
                // In the date-range case only the From/To pair from _datefilter is sent.
                SQLiteParameter[] _params = new SQLiteParameter[] { new SQLiteParameter("FromDateTime", DbType.Double), 
                                                                    new SQLiteParameter("ToDateTime", DbType.Double) } ;

                _params[0].Value = _datefilter.FromDate.ToOADate();
                _params[1].Value = _datefilter.ToDate.ToOADate();

                return DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetAllDataTabViewDateRange"), _params, out Fieldslist);
            }
        }

        /// <summary>
        /// Builds one row per actual date, then lets InsertZAXSensors add the sensor columns and
        /// fill them. Row i is later matched to record i of the data query, so both lists are
        /// expected to share the same order.
        /// </summary>
        public static void LoadDataTableForTabularZAX()
        {
            TabularViewTable = new DataTable();
            DataColumn dateColumn = new DataColumn("Date");
            DataColumn timeColumn = new DataColumn("Time");
            TabularViewTable.Columns.Add(dateColumn);
            TabularViewTable.Columns.Add(timeColumn);
            List<DateTime> virtualDateList;
            List<DateTime> actualDateList;
            // Uses the cached dates; under the .zax branch of GetDates, actualDateList is the same
            // list as virtualDateList.
            GetDates(out virtualDateList, out actualDateList);
            string date = "";
            for (int i = 0; i < actualDateList.Count; i++)
            {
                // The row is added before its cells are set, so Rows[i] below refers to this new
                // row.
                DataRow dr = TabularViewTable.NewRow();
                TabularViewTable.Rows.Add(dr);
                // The user's date setting decides whether the day or the month comes first; both
                // forms use dashes.
                if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                {
                    date = Convert.ToDateTime(actualDateList[i]).ToString("dd-MM-yyyy");
                }
                else
                {
                    date = Convert.ToDateTime(actualDateList[i]).ToString("MM-dd-yyyy");
                }

                TabularViewTable.Rows[i]["Date"] = date;
                // Seconds are shown only when gliDisplayInSecs is exactly 1; any other value gives
                // hours and minutes.
                if (Utilities.gliDisplayInSecs == 1)
                {
                    TabularViewTable.Rows[i]["Time"] = Convert.ToDateTime(actualDateList[i]).ToString("HH:mm:ss");
                }
                else
                {
                    TabularViewTable.Rows[i]["Time"] = Convert.ToDateTime(actualDateList[i]).ToString("HH:mm");
                }
            }
            InsertZAXSensors();
        }

        /// <summary>
        /// Builds a bracketed unit label for a column header. With sensorUnit "°C" and the display
        /// set to Fahrenheit, the result is "(°F)", or "(degree F)" when export is true. An empty
        /// unit, or a pressure setting outside the three handled, yields "()". A null sensorUnit
        /// throws on the first Contains call.
        /// </summary>
        private static string GetUnit(string sensorUnit, bool export, string elementName)
        {
            string unit = "(";

            // Any unit containing the degree sign is treated as a temperature, whatever letter
            // follows it in the source.
            if (sensorUnit.Contains("°"))
            {
                if (export)
                {
                    unit += "degree ";
                }
                else
                {
                    unit += "°";
                }

                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.CELSIUS)
                {
                    unit += "C";
                }
                else
                {
                    unit += "F";
                }
            }
            else if (sensorUnit.ToLowerInvariant().Contains("psig") && elementName == "EES Backpressure")
            {
                // For the "EES Backpressure" element, a PSIG setting labels the column InH2O,
                // matching the conversion in GetESBPValue. KPa and BARS settings both label it
                // kpa.
                if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.PSIG)
                {
                    unit += "InH2O";
                }
                else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
                {
                    unit += "kpa";
                }
                else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS)
                {
                    unit += "kpa";
                }
            }
            else if (sensorUnit.ToLowerInvariant().Contains("psig"))
            {
                // The psig test is case-insensitive, so "PSIG" and "Psig" both match.
                if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.PSIG)
                {
                    unit += "psig";
                }
                else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
                {
                    unit += "kpa";
                }
                else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS)
                {
                    unit += "bars";
                }
            }
            else
            {
                // Any other unit is copied as is; "%" becomes "(%)".
                unit += sensorUnit;
            }

            unit += ")";
            return unit;
        }
        /// <summary>
        /// Makes two passes over the records returned for StartDate to EndDate. The first pass
        /// collects headers of IO-dump records (ID "66") grouped as AI, AO, DI and DO, so the
        /// columns are added group by group. The second pass writes the values. A header is
        /// abbreviation, newline, unit label, plus a newline and "(group)" when a group is set; for
        /// example, abbreviation "T1", unit "°C" and group "AI" give "T1\n(°C)\n(AI)".
        /// </summary>
        private static void InsertZAXSensors()
        {
            try
            {
                List<Field> Fieldslist;
                // A local DateRange filter is used for the query. Which query runs still depends
                // on the shared DateFilter inside GetDataByDate.
                DateFilter dateFilter = new DateFilter();
                dateFilter.SetDateFilter(StartDate, EndDate, Enumerations.DateFilterType.DateRange);
                // iCount bounds both passes; a count of 0 adds no columns and writes no rows.
                int iCount = GetDataByDate(out Fieldslist, dateFilter);
                List<string> analogInputColumns = new List<string>();
                List<string> analogOutputColumns = new List<string>();
                List<string> digitalInputColumns = new List<string>();
                List<string> digitalOutputColumns = new List<string>();
                for (int i = 0; i < iCount; i++)  //we need the below loops as we should add this newly coming up columns to datatable
                {
                    Field fieldInIteration = Fieldslist[i];
                    if (fieldInIteration.Element != null)
                    {
                        if (fieldInIteration.ID == "66")
                        {
                            foreach (FieldElement fieldElement in fieldInIteration.GetFieldElements())
                            {
                                // Elements named "UnknownSensor", unnamed elements and disabled
                                // elements get neither a column nor a value.
                                if (fieldElement.Name == "UnknownSensor" || fieldElement.Name == null || !fieldElement.Enable)
                                {
                                    continue;
                                }
                                string sensorToSearch = "Alarm/Description";
                                // The Alarm/Description column is created on first need, so a
                                // document with no IO-dump or alarm records never gets one.
                                if (!TabularViewTable.Columns.Contains(sensorToSearch))
                                {
                                    DataColumn alarmDescriptionColumn = new DataColumn(sensorToSearch);

                                    TabularViewTable.Columns.Add(alarmDescriptionColumn);
                                    TabularViewTable.Columns[sensorToSearch].DefaultValue = null;
                                }


                                // The header must be built exactly as in the second pass, or the
                                // values would land in a different column from the one added here.
                                sensorToSearch = fieldElement.Abbrevation;
                                string unit = "";
                                if (fieldElement.Unit != null)
                                {
                                    unit = GetUnit(fieldElement.Unit.ToString(), false, fieldElement.Name);
                                    if (unit == "()")//to handle the unit like btc instead of ° and Psi
                                    {
                                        unit = string.Empty;
                                    }
                                }
                                sensorToSearch = sensorToSearch + "\n" + unit;
                                // Elements without a group get no group suffix. They appear in
                                // none of the four lists, so the second pass adds their columns
                                // instead.
                                if (fieldElement.Group != null)
                                {
                                    sensorToSearch = string.Format("{0}\n({1})", sensorToSearch, fieldElement.Group);
                                }

                                // Each list keeps the first-seen order and skips repeats, so a
                                // sensor that appears in many records gets one column.
                                if (fieldElement.Group == "AI" && !analogInputColumns.Contains(sensorToSearch))
                                {
                                    analogInputColumns.Add(sensorToSearch);
                                }

                                if (fieldElement.Group == "AO" && !analogOutputColumns.Contains(sensorToSearch))
                                {
                                    analogOutputColumns.Add(sensorToSearch);
                                }

                                if (fieldElement.Group == "DI" && !digitalInputColumns.Contains(sensorToSearch))
                                {
                                    digitalInputColumns.Add(sensorToSearch);
                                }

                                if (fieldElement.Group == "DO" && !digitalOutputColumns.Contains(sensorToSearch))
                                {
                                    digitalOutputColumns.Add(sensorToSearch);
                                }
                            }
                        }
                    }
                }

                // Adding the lists in the order AI, AO, DI, DO fixes the left-to-right column
                // order in the tabular view.
                foreach (string analogInputColumn in analogInputColumns)
                {
                    if (!TabularViewTable.Columns.Contains(analogInputColumn))
                    {
                        DataColumn newAndogInputColumn = new DataColumn(analogInputColumn);

                        TabularViewTable.Columns.Add(newAndogInputColumn);
                    }

                }

                foreach (string analogOutputColumn in analogOutputColumns)
                {
                    if (!TabularViewTable.Columns.Contains(analogOutputColumn))
                    {
                        DataColumn newAndogOutputColumn = new DataColumn(analogOutputColumn);

                        TabularViewTable.Columns.Add(newAndogOutputColumn);
                    }

                }

                foreach (string digitalInputColumn in digitalInputColumns)
                {
                    if (!TabularViewTable.Columns.Contains(digitalInputColumn))
                    {
                        DataColumn newDInputColumn = new DataColumn(digitalInputColumn);

                        TabularViewTable.Columns.Add(newDInputColumn);
                    }

                }

                foreach (string digitalOutputColumn in digitalOutputColumns)
                {
                    if (!TabularViewTable.Columns.Contains(digitalOutputColumn))
                    {
                        DataColumn newDOutputColumn = new DataColumn(digitalOutputColumn);

                        TabularViewTable.Columns.Add(newDOutputColumn);
                    }

                }
                // Second pass: record i fills row i, matching the date rows built by
                // LoadDataTableForTabularZAX.
                for (int i = 0; i < iCount; i++)
                {
                    Field fieldInIteration = Fieldslist[i];
                    if (fieldInIteration.Element != null)
                    {
                        if (fieldInIteration.ID == "66")
                        {
                            foreach (FieldElement fieldElement in fieldInIteration.GetFieldElements())
                            {
                                if (fieldElement.Name == "UnknownSensor" || fieldElement.Name == null || !fieldElement.Enable)
                                {
                                    continue;
                                }
                                string sensorToSearch = "Alarm/Description";
                                if (!TabularViewTable.Columns.Contains(sensorToSearch))
                                {
                                    DataColumn alarmDescriptionColumn = new DataColumn(sensorToSearch);

                                    TabularViewTable.Columns.Add(alarmDescriptionColumn);
                                    TabularViewTable.Columns[sensorToSearch].DefaultValue = null;
                                }


                                sensorToSearch = fieldElement.Abbrevation;
                                string unit = "";
                                if (fieldElement.Unit != null)
                                {
                                    unit = GetUnit(fieldElement.Unit.ToString(), false, fieldElement.Name);
                                    if (unit == "()")//to handle the unit like btc instead of deg and Psi
                                    {
                                        unit = string.Empty;
                                    }
                                }
                                sensorToSearch = sensorToSearch + "\n" + unit;
                                if (fieldElement.Group != null)
                                {
                                    sensorToSearch = string.Format("{0}\n({1})", sensorToSearch, fieldElement.Group);
                                }

                                // Only headers that the first pass did not add reach this point,
                                // such as those of elements without a group. Their DefaultValue is
                                // set to the element's unit.
                                if (!TabularViewTable.Columns.Contains(sensorToSearch))
                                {
                                    DataColumn newSensorColumn = new DataColumn(sensorToSearch);

                                    TabularViewTable.Columns.Add(newSensorColumn);
                                    TabularViewTable.Columns[sensorToSearch].DefaultValue = fieldElement.Unit;
                                }

                                double sensorValue = 0;
                                if (fieldElement == null)
                                {
                                    sensorValue = 0;
                                }
                                else if (fieldElement.Value != null && fieldElement.Value.Contains(OUT_OF_RANGE))
                                {
                                    // Out-of-range readings become 2147483647, which is written as
                                    // "2147483647.0" under the "0.0" format.
                                    sensorValue = int.MaxValue;
                                }
                                else if (fieldElement.SensorId != null)
                                {
                                    // A value that cannot be parsed leaves sensorValue at 0,
                                    // because TryParse sets its out value to zero on failure.
                                    double.TryParse(fieldElement.Value, System.Globalization.NumberStyles.Any, Utilities.culture, out sensorValue);
                                    if (fieldElement.Unit != null)
                                    {
                                        // Stored temperatures are converted only when the display
                                        // is Fahrenheit; Celsius values pass through unchanged.
                                        if (fieldElement.Unit.Contains("°"))
                                        {
                                            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                            {
                                                sensorValue = ConvertTemperature(sensorValue);
                                            }
                                        }
                                        else if (fieldElement.Unit.ToLowerInvariant().Contains("psig") && fieldElement.Name != "EES Backpressure")
                                        {
                                            // Ordinary psig readings are converted only when the
                                            // display unit is not PSIG.
                                            if (Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                                            {
                                                sensorValue = ConvertPressure(sensorValue);
                                            }
                                        }
                                        else if (fieldElement.Name == "EES Backpressure")
                                        {
                                            // "EES Backpressure" is converted by its own rule,
                                            // whatever its unit text holds, as long as that unit
                                            // is not null and has no degree sign.
                                            GetESBPValue(ref sensorValue);
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(fieldElement.Value))
                                {
                                    sensorValue = Convert.ToDouble(fieldElement.Value, Utilities.culture);
                                }
                                int row = i;
                                // Records beyond the number of date rows are not written to the
                                // table.
                                if (row < TabularViewTable.Rows.Count)
                                {
                                    if (fieldElement.SensorId != null)
                                    {
                                        if (fieldElement.Group != null)
                                        {
                                            // Digital sensor values are shown without decimals, so
                                            // 1.0 becomes "1". The continue moves on to the next
                                            // element, not the next record.
                                            if (fieldElement.Group == "DI" || fieldElement.Group == "DO")
                                            {
                                                TabularViewTable.Rows[row][sensorToSearch] = sensorValue.ToString("0", Utilities.culture);
                                                continue;
                                            }
                                        }
                                        // Other sensor values keep one decimal, so 14.73 becomes
                                        // "14.7".
                                        TabularViewTable.Rows[row][sensorToSearch] = sensorValue.ToString("0.0", Utilities.culture);
                                    }

                                    else if (fieldElement.Group != null && fieldElement.Group == "AO")
                                    {
                                        // AO elements without a sensor id are still shown as
                                        // numbers with one decimal.
                                        TabularViewTable.Rows[row][sensorToSearch] = sensorValue.ToString("0.0", Utilities.culture);
                                    }
                                    else
                                    {
                                        // Any other element keeps its raw text, including any unit
                                        // or marker it contains.
                                        TabularViewTable.Rows[row][sensorToSearch] = fieldElement.Value;
                                    }
                                }
                            }
                            // Set after the record's elements are written, so each IO-dump row is
                            // labelled "IO Dump".
                            TabularViewTable.Rows[i]["Alarm/Description"] = "IO Dump";
                        }

                        else if (fieldInIteration.ID == "8" || fieldInIteration.ID == "72")
                        {
                            // Records with ID "8" or "72" write no sensor values; they only fill
                            // Alarm/Description. If that column is created here, its DefaultValue
                            // is the element's unit rather than null.
                            foreach (FieldElement fieldElement in fieldInIteration.GetFieldElements())
                            {
                                string sensorToSearch = "Alarm/Description";
                                if (!TabularViewTable.Columns.Contains(sensorToSearch))
                                {
                                    DataColumn alarmDescriptionColumn = new DataColumn(sensorToSearch);

                                    TabularViewTable.Columns.Add(alarmDescriptionColumn);
                                    TabularViewTable.Columns[sensorToSearch].DefaultValue = fieldElement.Unit;
                                }

                                // Only the "Alarm Number" element is used. Its value is passed to
                                // GetOtherLanguageText, and the returned text is stored in this
                                // record's row.
                                if (fieldElement.Name == "Alarm Number")
                                {
                                    TabularViewTable.Rows[i]["Alarm/Description"] = LanguageReportText.GetOtherLanguageText(fieldElement.Value);
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception)
            {
                // throw; rethrows the same exception with its original stack trace.
                throw;
            }
        }
        /// <summary>
        /// this method is used to get ESBackpressure value
        /// </summary>
        /// <param name="value"></param>
        private static void GetESBPValue(ref double value)
        {
            // Under a PSIG setting the value is multiplied by 4.0147 and rounded to one decimal:
            // 2.0 becomes 8.0294, then 8.0. Under BARS or KPa it is only rounded, so 3.27 becomes
            // 3.3, and any other setting leaves it unchanged. The float casts store single
            // precision, so 3.3 is kept as about 3.2999999523; the caller's "0.0" format hides
            // this.
            double EESValue = value;

            if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.PSIG)
            {
                EESValue = (float)(EESValue * 4.0147);
                EESValue = (float)Math.Round(EESValue, 1);
            }
            else if ((Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS) || (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa))
            {
                EESValue = (float)Math.Round(EESValue, 1);
            }

            value = EESValue;
        }

        public static double ConvertTemperature(double temp)
        {
            // Celsius to Fahrenheit: 25 gives 77.0, and -40 gives -40.0.
            return ((temp * 1.8) + 32.0);
        }
        /// <summary>
        /// Converts pressure value from Psig to the given user unit
        /// </summary>
        /// <param name="pres">value in Psi which needs conversion</param>
        /// <returns>converted value</returns>
        public static double ConvertPressure(double pres)
        {
            // Only BARS and KPa are converted; any other setting, PSIG included, returns 0, which
            // is why InsertZAXSensors calls this only when the setting is not PSIG. For example,
            // 29.006 psig gives about 2.0 bars, and 10 psig gives 68.94757 kPa.
            double PresVal = 0;
            if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS)
            {
                PresVal = pres / 14.503;
            }
            else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
            {
                PresVal = pres * 6.894757;
            }

            return PresVal;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The first actual date stored for a virtual date is kept; later calls with the same
        /// virtual date are ignored.
        /// </summary>
        public static void AddToVADateList(DateTime VDate, DateTime ADate)
        {
            if (!VirtActualDateDic.ContainsKey(VDate))
            {
                VirtActualDateDic.Add(VDate, ADate);
            }
        }

        /// <summary>
        /// Converts a virtual time to an actual time by finding the entry pair around it and adding
        /// the offset from the earlier entry. With entries 10:00→08:00 and 11:00→09:30, a virtual
        /// time of 10:20 gives 08:20. The method returns false when the virtual time lies after the
        /// last key, or when there is only one entry; ActualDateTime then holds the last entry's
        /// actual time.
        /// </summary>
        public static bool GetActualDate(DateTime _VirtualDate, out DateTime ActualDateTime)
        {
            DateTime Prevdt = new DateTime();
            DateTime prevVirtualdt = new DateTime();
            DateTime prevActualdt = new DateTime();
            TimeSpan timespan = new TimeSpan();
            ActualDateTime = new DateTime();
            // The first entry is read before the loop so that each later entry can be compared
            // against its predecessor.
            Dictionary<DateTime, DateTime>.Enumerator rnum = VirtActualDateDic.GetEnumerator();
            rnum.MoveNext();
            prevVirtualdt = rnum.Current.Key;
            prevActualdt = rnum.Current.Value;
            ActualDateTime = prevActualdt;
            while (rnum.MoveNext())
            {
                Prevdt = rnum.Current.Key;
                ActualDateTime = rnum.Current.Value;
                // The comparison starts at the second key, so a time before the first key takes
                // the first branch and gets a negative offset, giving an actual time earlier than
                // the first entry's.
                if (_VirtualDate <= Prevdt)
                {
                    timespan = _VirtualDate.Subtract(prevVirtualdt);
                    ActualDateTime = prevActualdt.Add(timespan);
                    return true;
                }
                prevVirtualdt = Prevdt;
                prevActualdt = ActualDateTime;
            }
            return false;
        }

        /// <summary>
        /// Returns the index in VirtDateList of the entry at or just before the given time,
        /// checking entries on the same calendar day first. With same-day entries at 10:15 and
        /// 10:45, a time of 10:30 returns the 10:15 index. VirtDateList must not be empty, because
        /// the fallback reads its first entry.
        /// </summary>
        public static int GetIndexOfDate(DateTime date)
        {
            int nIndex = 0;
            DateTime dt;

            for (; nIndex < VirtDateList.Count; ++nIndex)
            {
                dt = (DateTime)VirtDateList[nIndex];
                // Both strings have the same fixed format and length, so Contains here works as a
                // same-day equality test.
                if (dt.ToString("MM/dd/yyyy").Contains(date.ToString("MM/dd/yyyy")))
                {
                    if (date == dt)//equal case
                        return nIndex;

                    // A time earlier than the first same-day entry maps to the entry before it, or
                    // to 0 when that entry is first in the list.
                    if (date < dt)
                    {
                        if (nIndex == 0)
                            nIndex = 1;
                        return nIndex - 1;
                    }
                    else if (nIndex < VirtDateList.Count - 1)
                    {

                        if (date < VirtDateList[nIndex + 1])//eg: 10:30 should stay with 10:15 not with 10:45, so if next time isnt match then return current index
                            return nIndex;

                    }
                    else
                        return nIndex;
                }
            }


            // Reached only when no same-day entry settled the result, including when the time is
            // after the last entry of its own day.
            dt = (DateTime)VirtDateList[0];//for front date clicks, default to 0th record
            if (date < dt)
                return 0;

            // Returns the last entry before the first one at or after the time. With entries on
            // day 1 and day 3, a time on day 2 returns 0; a time after every entry returns Count -
            // 1.
            nIndex = 1;
                for (; nIndex < VirtDateList.Count; ++nIndex)
            {
                if ((DateTime)VirtDateList[nIndex] >= date)
                {
                    break;
                }
            }

            return nIndex - 1;
        }
        /// <summary>
        /// Returns the first index whose calendar day matches, ignoring the time of day. When
        /// several entries share that day, the earliest index wins.
        /// </summary>
        public static int GetActualIndexOfDate(DateTime Actualdate)
        {


            for (int iIndex = 0; iIndex < ActualDateList.Count; iIndex++)
            {
                if (ActualDateList[iIndex].ToString("MM/dd/yyyy").Contains(Actualdate.ToString("MM/dd/yyyy")))
                {
                    return iIndex;
                }
            }
            // -1 means no entry in ActualDateList falls on that day.
            return (-1);
        }
        #endregion
    }
}
