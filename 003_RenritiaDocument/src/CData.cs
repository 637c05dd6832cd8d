/*
 * Holds one loaded DCX file's parsed fields, its SQLite queries and its derived lists as
 * process-wide static state, and turns stored field elements into display text, sensor readings
 * and a tabular DataTable. Initialize must run first: it keeps the parsed XDCXData, loads the
 * filter files for the current DCXFileFormat and resets the dates and lists, while Dispose closes
 * the database connection and empties the cached collections. Query methods build SQLiteParameter
 * arrays, read SQL text by name through QuerySection and hand both to DCXEventsDA; several cache
 * their results in ZenithCache by sensor name. GetTextForElement expands %Token% placeholders with
 * unit, date and language handling and, for sensor fields, feeds PrepareSensorsList, whose
 * per-sensor data the sensor search methods read back. The tabular view first maps virtual
 * timestamps to rows through VirtualDateRowDict and then fills setpoint, sensor and event, and
 * compartment-mode columns in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Document;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.Document
{
    /// <summary>
    /// @file CData.cs
    /// 
    ///  Summary description for CData:
    /// This class provides functionalities to handle the DCX parameters such as reading parameters from database after DCX
    /// file is parsed.
    /// </summary>
    public class CData
    {
        #region variables

        /// <summary>
        /// Static error flags exposed to callers; nothing in this class reads or writes them.
        /// </summary>
        public static bool KnownErrorFound { get; set; }
        public static bool UnKnownErrorFound { get; set; }
        /// <summary>
        /// Backing flag for DCXFileOpened: Initialize sets it and Dispose clears it, so it tells
        /// whether the static data currently belongs to an open file.
        /// </summary>
        private static bool bFileOpened = false;
        /// <summary>
        /// Parsed file content that every in-memory scan below walks (GetSetPointData, the
        /// GetNextFiltered iterators, GetEventsData, GetAllData, GetField,
        /// GetCurrentConfiguration). It is the same object passed to Initialize, and FileName reads
        /// through it, so it must be set before any of those run.
        /// </summary>
        public static XDCXData xdcxData;
        /// <summary>
        /// Cursor into xdcxData.XDCXFieldslist shared by GetNextFilteredSensoredData and
        /// GetNextFilteredEventsData: each hit stores the index after it, so the next call
        /// continues from there. Initialize and ResetSensorIndex return it to 0; using both
        /// iterators without a reset makes one start where the other stopped.
        /// </summary>
        private static int nSensorIndex = 0;
        /// <summary>
        /// Shared date filter created by Initialize. Several query builders read its type and range
        /// even when they receive a separate filter argument, so the argument and this instance
        /// together decide the query parameters.
        /// </summary>
        public static DateFilter DateFilter;

        #endregion

        #region Fields

        /// <summary>
        /// English marker searched for in element values; most checks pass it through
        /// LanguageReportText.GetOtherLanguageText so the localized form matches, while
        /// InsertSensorsEvents and InsertZAXSensors compare the English text directly.
        /// </summary>
        private const string OUT_OF_RANGE = "Out of Range";
        /// <summary>
        /// Caption given to every compartment-mode column that InsertCompartmentMode adds to the
        /// tabular table.
        /// </summary>
        public const string compModeCaption = "compartment mode";
        /// <summary>
        /// Result list of the last search query, loaded by GetDataForSensorSearch. GetSearchItem,
        /// ProcessNextDate, ProcessPreviousDate and GetSensorField reuse it and reload it only when
        /// it is null or empty or their own change checks fire; ClearSearchFieldList drops it so
        /// the next use reloads.
        /// </summary>
        private static List<Field> fieldList = null;
        /// <summary>
        /// Alarm parameter name the current fieldList was loaded for; GetSearchItem reloads the
        /// list when a different alarm name arrives for the same event ID.
        /// </summary>
        private static string AlarmName = "";
        /// <summary>
        /// Set while expanding the hidden TempElementToHoldKeyPadLockout element, from whether
        /// KeypadLockout reads Yes. While true, sibling lockout and FPL values are displayed as
        /// Locked. It keeps its value across calls until the next such element or Initialize.
        /// </summary>
        private static bool bShowFunctionalParamsAsLocked = false;
        /// <summary>
        /// Sensor name given to the most recent GetNextFilteredSensoredData call; ResetSensorIndex
        /// blanks it.
        /// </summary>
        private static string prevSensName;
        /// <summary>
        /// Sensor the current fieldList was loaded for by GetSensorField; a call with a different
        /// name forces a reload.
        /// </summary>
        private static string SelectedSensorName = string.Empty;
        /// <summary>
        /// Event ID recorded whenever GetSearchItem finds a match.
        /// </summary>
        private static string SelectedEventName = string.Empty;
        /// <summary>
        /// Backing fields for the public date properties: StartDate and EndDate map to the virtual
        /// pair, ActualStartDate and ActualEndDate to the actual pair. Initialize resets those four
        /// to DateTime.MinValue; the ActualFromDate/ActualToDate pair keeps its value.
        /// </summary>
        private static DateTime _ActualstartDate;
        private static DateTime _ActualEndDate;
        private static DateTime _VirtualstartDate;
        private static DateTime _VirtualEndDate;
        private static DateTime _ActualFromDate;
        private static DateTime _ActualToDate;
	    /// <summary>
	    /// Format of the loaded file. Initialize, the search queries, the trip-start ID, text
	    /// formatting, FindField and the tabular view all branch on it, so it must be set before
	    /// Initialize runs.
	    /// </summary>
	    private static Enumerations.DCXFormatType _DCXFormatType;
        /// <summary>
        /// Conatins alarm names
        /// </summary>
        public static List<string> AlarmList;

        /// <summary>
        /// Element currently being translated to the user's language
        /// </summary>
        public static FieldElement LanguageElementText;

        /// <summary>
        /// It stores the Virtual Date time combinatation
        /// </summary>
        public static List<DateTime> VirtDateList;

        /// <summary>
        /// It stores the Actual date time combination
        /// </summary>
        public static List<DateTime> ActualDateList;

        /// <summary>
        /// It stores the Actual date time combination
        /// </summary>
        public static List<DateTime> DistinctActualDates;

        /// <summary>
        /// It stores the Actual Virtual date time combination for graph
        /// </summary>
        public static List<DateTime> DistinctVirtualDates;

        ///<summary>
        /// It stores the Virtual Date time combinatation
        ///</summary>
        public static Dictionary<DateTime, DateTime> VirtActualDateDic = new Dictionary<DateTime, DateTime>();

        #endregion

        #region SensorSearch Fileds

        /// <summary>
        /// Per-sensor readings sorted by timestamp, filled by PrepareSensorsList (reached through
        /// GetTextForElement) and read by GetSensorValue, GetNextAvailableTime and
        /// IsSensorValuePresent; created on the first reading.
        /// </summary>
        private static List<SensorDetails> sensorDetailsList = null;

        #endregion

        /// <summary>
        /// DCX file name with full path
        /// </summary>
        public static string FileName
        {
            // Reads through xdcxData, so it is only usable after Initialize has stored a non-null
            // XDCXData.
            get { return xdcxData.FileName; }
        }

	      /// <summary>
        /// DCX file format
        /// </summary>
        public static Enumerations.DCXFormatType DCXFileFormat
        {
            get { return _DCXFormatType; }
            set { _DCXFormatType = value; }
        }

        /// <summary>
        /// Table built from scratch by LoadDataTableForTabularView or LoadDataTableForTabularZAX;
        /// each build replaces the previous instance.
        /// </summary>
        public static DataTable TabularViewTable;

        /// <summary>
        /// Maps each virtual timestamp to its table row; built by populateDic, where consecutive
        /// timestamps whose actual time falls in the same whole second share one row.
        /// </summary>
        public static Dictionary<DateTime, int> VirtualDateRowDict;

        /// <summary>
        /// Start of the loaded data on the actual-time axis; StartDate holds the virtual
        /// counterpart.
        /// </summary>
        public static DateTime ActualStartDate
        {
            get { return _ActualstartDate; }
            set { _ActualstartDate = value; }
        }

        /// <summary>
        /// Virtual start of the data; it is the lower bound whenever the shared DateFilter is
        /// AllDate, and the start of every tabular and current-configuration range.
        /// </summary>
        public static DateTime StartDate
        {
            get { return _VirtualstartDate; }
            set { _VirtualstartDate = value; }
        }

        /// <summary>
        /// Virtual end of the data, paired with StartDate in the same places.
        /// </summary>
        public static DateTime EndDate
        {
            get { return _VirtualEndDate; }
            set { _VirtualEndDate = value; }
        }

        public static DateTime ActualEndDate
        {
            get { return _ActualEndDate; }
            set { _ActualEndDate = value; }
        }

        /// <summary>
        ///  DCX file status
        /// </summary>
        public static bool DCXFileOpened
        {
            get { return bFileOpened; }
            set { bFileOpened = value; }
        }

        /// <summary>
        /// Actual-time range the caller last selected; nothing in this class reads the pair.
        /// </summary>
        public static DateTime ActualFromDate
        {
            get { return _ActualFromDate; }
            set { _ActualFromDate = value; }
        }

        public static DateTime ActualToDate
        {
            get { return _ActualToDate; }
            set { _ActualToDate = value; }
        }

        #region Initialize

        /// <summary>
        /// Create an instance of XDCX to read the DCX file
        /// Step 1 of reading DCX file.
        /// </summary>
        public static void Initialize(ref XDCXData _xdcxdata)
        {
            // Clears the export flag and rewinds the shared field cursor so iteration over the new
            // file starts at its first field.
            Utilities.isZAXExport = false;
            nSensorIndex = 0;

            // Keeps the caller's XDCXData instance; later scans and the Clear call in Dispose act
            // on that same object.
            xdcxData = _xdcxdata;

            // A fresh shared filter, so the previous file's date range does not carry over.
            DateFilter = new DateFilter();

            // Lockout display starts unlocked until a TempElementToHoldKeyPadLockout element
            // reports otherwise.
            bShowFunctionalParamsAsLocked = false;
            // Filter files are picked by DCXFileFormat, so that property must be set before this
            // call. A format other than these three loads no filter files and keeps whatever
            // filters were loaded earlier.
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

            // Error tracking starts fresh for this file; Dispose calls the matching
            // DCXError.Close.
            DCXError.Initialize();

            // DistinctVirtualDates and DistinctActualDates are not reset here; GetDates reloads
            // them only when they are null or empty, which Dispose arranges by clearing them.
            bFileOpened = true;
            // All four start/end dates return to DateTime.MinValue until the loader fills them in.
            _VirtualstartDate = new DateTime();
            _VirtualEndDate = new DateTime();
            _ActualstartDate = new DateTime();
            _ActualEndDate = new DateTime();

            // New empty collections replace those of a previous file; AddAlarm and the date
            // searches need them to be non-null.
            VirtDateList = new List<DateTime>();
            ActualDateList = new List<DateTime>();
            AlarmList = new List<string>();
        }

        /// <summary>
        /// Rolls back the current database transaction.
        /// </summary>
        public static void RollbackTransaction()
        {
            // Delegates directly to DCXEventsDA, which owns the transaction.
            DCXEventsDA.RollbackTransaction();
        }
        /// <summary>
        /// Closes the database connection and clears the loaded data.
        /// </summary>
        public static void Dispose()
        {
            // Closes the shared database connection first, then marks the file closed and releases
            // the in-memory data.
            DCXEventsDA.CloseConnection();

            bFileOpened = false;

            DCXError.Close();

            // Collections are cleared rather than set to null: GetDates treats an empty
            // DistinctVirtualDates like a missing one and reloads it, and the tabular view
            // rebuilds VirtualDateRowDict.
            if (xdcxData != null)
            {
                xdcxData.Clear();
            }

            if (AlarmList != null)
                AlarmList.Clear();

            if (DistinctActualDates != null)
                DistinctActualDates.Clear();

            if (DistinctVirtualDates != null)
                DistinctVirtualDates.Clear();

            if (VirtActualDateDic != null)
                VirtActualDateDic.Clear();

            if (VirtualDateRowDict != null)
                VirtualDateRowDict.Clear();


            // Forces a full collection once the large field lists have been released.
            GC.Collect();
        }

        #endregion

        #region setpoint

        /// <summary>
        /// Gets setpoint name
        /// </summary>
        /// <param name="setPointNum"></param>
        /// <returns></returns>
        public static string GetSetPointName(int setPointNum)
        {
            // Maps compartment numbers 1 to 6 to their setpoint element names; any other number
            // gives an empty string. InsertSetpoints uses the result as the element name to query.
            string strSetPoint = "";
            switch (setPointNum)
            {
                case 1:
                    strSetPoint = "Compartment1SetPointTemp";
                    break;
                case 2:
                    strSetPoint = "Compartment2SetPointTemp";
                    break;
                case 3:
                    strSetPoint = "Compartment3SetPointTemp";
                    break;
                case 4:
                    strSetPoint = "Compartment4SetPointTemp";
                    break;
                case 5:
                    strSetPoint = "Compartment5SetPointTemp";
                    break;
                case 6:
                    strSetPoint = "Compartment6SetPointTemp";
                    break;
            }

            return strSetPoint;
        }

        /// <summary>
        /// Gets set point data.
        /// </summary>
        /// <param name="SetPointNo"></param>
        /// <param name="elementlist"></param>
        /// <param name="DatetimeList"></param>
        /// <returns></returns>
        public static bool GetSetPointData(int SetPointNo, out ArrayList elementlist, out ArrayList DatetimeList)
        {
            // Scans the in-memory field list in order and returns two parallel ArrayLists: the
            // matching elements and the VirtualDateTime of the field each came from. Break fields
            // add a placeholder element so gaps appear in sequence. Returns true when at least one
            // entry, placeholders included, was collected.
            string strSetPoint = "";

            string sCompMode = "";

            elementlist = new ArrayList();
            DatetimeList = new ArrayList();

            // Each compartment number has a setpoint element in configuration field ID 0 and its
            // own change-event field ID; for compartment 2, elements named
            // Compartment2SetPointTemp in ID 0 fields and NewCompSetPointTemp in ID 19 fields both
            // count. Numbers outside 1 to 6 leave both strings empty.
            switch (SetPointNo)
            {
                case 1:
                    strSetPoint = "Compartment1SetPointTemp";
                    sCompMode = "1";
                    break;
                case 2:
                    strSetPoint = "Compartment2SetPointTemp";
                    sCompMode = "19";
                    break;
                case 3:
                    strSetPoint = "Compartment3SetPointTemp";
                    sCompMode = "20";
                    break;
                case 4:
                    strSetPoint = "Compartment4SetPointTemp";
                    sCompMode = "21";
                    break;
                case 5:
                    strSetPoint = "Compartment5SetPointTemp";
                    sCompMode = "22";
                    break;
                case 6:
                    strSetPoint = "Compartment6SetPointTemp";
                    sCompMode = "23";
                    break;
            }

            for (int i = 0; i < xdcxData.XDCXFieldslist.Count; i++)
            {
                Field tmpfield = xdcxData.XDCXFieldslist[i] as Field;

                // ID 0 is tested first, so a field with that ID is never treated as a
                // compartment-mode or Break field.
                if (tmpfield.ID == "0")
                {
                    FieldElement[] tmpSection = (FieldElement[])tmpfield.GetFieldElements();

                    foreach (FieldElement tmpElement in tmpSection)
                    {
                        if (tmpElement.Name == strSetPoint)
                        {
                            elementlist.Add(tmpElement);
                            DatetimeList.Add(tmpfield.VirtualDateTime);
                        }
                    }
                }
                else if (tmpfield.ID == sCompMode)
                {
                    FieldElement[] tmpSection = (FieldElement[])tmpfield.GetFieldElements();
                    foreach (FieldElement tmpElement in tmpSection)
                    {
                        if (tmpElement.Name == "NewCompSetPointTemp")
                        {
                            elementlist.Add(tmpElement);
                            DatetimeList.Add(tmpfield.VirtualDateTime);
                        }
                    }
                }
                else if (tmpfield.Type == "Break")
                {
                    // A synthetic element named Break keeps elementlist and DatetimeList the same
                    // length and marks the gap at that time.
                    FieldElement tmpElement = new FieldElement();
                    tmpElement.Name = "Break";
                    elementlist.Add(tmpElement);
                    DatetimeList.Add(tmpfield.VirtualDateTime);
                }
            }
            if (elementlist.Count > 0)
                return true;
            else
                return false;
        }

        #endregion


        #region GetDates

        /// <summary>
        /// Resets sensor index 
        /// Added for search sequence problem during file switching
        /// </summary>
        public static void ResetSensorIndex()
        {
            // Rewinds both cursor-based iterators to the first field; needed when switching files
            // or starting a new search pass.
            prevSensName = "";
            nSensorIndex = 0;
        }

        /// <summary>
        /// Reads distinct dates from datatable for Graphical view
        /// </summary>
        /// <param name="virtualDateList"></param>
        /// <param name="actualDateList"></param>
        public static void GetDates(out List<DateTime> virtualDateList, out List<DateTime> actualDateList)
        {
            // Distinct dates are loaded once and reused; Dispose empties the lists so the next
            // file reloads them.
            if (DistinctVirtualDates == null || DistinctVirtualDates.Count == 0)
            {
                // For .zax files both outputs become the same ActualDateList object, replacing
                // what the database query just returned, so the virtual and actual lists are one
                // instance and sorting one sorts the other.
                if (FileName != null && Path.GetExtension(FileName).ToLower() == ".zax")
                {
                    GetDistinctDatesFromDB();
                    DistinctActualDates = ActualDateList;
                    DistinctVirtualDates = ActualDateList;
                }
                else
                {
                    GetDistinctDatesFromDB();
                }
            }

            // Returns the shared lists themselves, not copies; LoadDataTableForTabularView sorts
            // the virtual one in place.
            virtualDateList = DistinctVirtualDates;
            actualDateList = DistinctActualDates;
        }

        /// <summary>
        /// Reads distinct dates from database for Graphical view
        /// </summary>
        /// <returns></returns>
        public static void GetDistinctDatesFromDB()
        {
            // Fills both static distinct-date lists from the single GetDates query.
            DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetDates"), out DistinctVirtualDates, out DistinctActualDates);
       }

        #endregion

        #region GetSensorDataForGraph

        /// <summary>
        /// Reads sensor data for graph view along with breaks
        /// </summary>
        /// <param name="SensorName"></param>
        /// <param name="FieldList"></param>
        /// <param name="bHasLessBreaks"></param>
        /// <returns></returns>
        public static bool GetSensorDataForGraph(string SensorName, out List<Field> FieldList, bool bHasLessBreaks)
        {
            // Results are cached per sensor and break mode under SensorName +
            // bHasLessBreaks.ToString(); a sensor X read with breaks is stored as XTrue. A cached
            // empty list returns false without querying again, so a sensor with no rows is queried
            // only once while the cache holds the entry.
            ZenithCache cache = new ZenithCache();
            FieldList = (List<Field>)cache.GetCache(SensorName + bHasLessBreaks.ToString());
            if (FieldList != null)
            {
                if (FieldList.Count > 0)
                    return true;
                else
                    return false;
            }
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("ElementName",DbType.String)
                                         };
            pParamArr[0].Value = SensorName;
            int noOfRows = 0;
            // True selects the query that includes break rows; false selects the one without them.
            if (bHasLessBreaks)
            {
                noOfRows = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetSensorDataForGraph"), pParamArr, out FieldList);
            }
            else
            {
                noOfRows = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetSensorDataForGraphWithoutBreak"), pParamArr, out FieldList);
            }
            // The list is cached even when the query returned no rows.
            cache.InsertToCache(SensorName + bHasLessBreaks.ToString(), FieldList);
            if (noOfRows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads sensor data for graph view with data less data than mentioned date
        /// </summary>
        /// <param name="SensorName"></param>
        /// <param name="FieldList"></param>
        /// <param name="bHasLessBreaks"></param>
        /// <returns></returns>
        public static bool GetSensorDataForGraphLessThanDate(string SensorName, DateTime pVDate, out List<Field> FieldList, bool bHasLessBreaks)
        {
            // Uncached variant that passes pVDate as the ToDateTime bound, converted to an OLE
            // Automation date double like every date parameter in this class.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("ElementName",DbType.String),
                                             new SQLiteParameter("ToDateTime",DbType.Double)
                                         };

            // The name is trimmed here, unlike in GetSensorDataForGraph.
            pParamArr[0].Value = SensorName.Trim();
            pParamArr[1].Value = pVDate.ToOADate();
            int noOfRows = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetSensorDataForGraphLessThanDate"), pParamArr, out FieldList);

            if (noOfRows > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region GetElementData

        /// <summary>
        /// Gets the element data.
        /// </summary>
        /// <param name="SensorName">Name of the sensor.</param>
        /// <param name="FieldList">The field list.</param>
        /// <returns></returns>
        public static bool GetElementData(string SensorName, out List<Field> FieldList)
        {
            // Cached by the untrimmed SensorName while the query uses the trimmed one, so names
            // differing only by surrounding spaces get separate cache entries. A cached empty list
            // gives false without a new query.
            ZenithCache cache = new ZenithCache();
            FieldList = (List<Field>)cache.GetCache(SensorName);
            if (FieldList != null)
            {
                if (FieldList.Count > 0)
                {
                    return true;
                }
                return false;
            }

            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("ElementName",DbType.String)
                                         };
            pParamArr[0].Value = SensorName.Trim();
            int noOfRows = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetElementData"), pParamArr, out FieldList);
            cache.InsertToCache(SensorName, FieldList);
            if (noOfRows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region GetSetPointData

        /// <summary>
        /// Gets set point data
        /// </summary>
        /// <param name="SensorName"></param>
        /// <param name="FieldList"></param>
        /// <param name="_datefilter"></param>
        /// <returns></returns>
        public static bool GetSetPointData(string SensorName, out List<Field> FieldList, DateFilter _datefilter)
        {
            // The first date pair always spans the whole file, StartDate to EndDate; the range
            // pair comes from the shared DateFilter, or repeats the whole-file span when that
            // filter is AllDate.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("ElementName",DbType.String),
                                             new SQLiteParameter("FromDateTime",DbType.Double),
                                             new SQLiteParameter("ToDateTime",DbType.Double),
                                             new SQLiteParameter("FromDateRange",DbType.Double),
                                             new SQLiteParameter("ToDateRange",DbType.Double)
                                         };

            pParamArr[0].Value = SensorName.Trim();
            pParamArr[1].Value = StartDate.ToOADate();
            pParamArr[2].Value = EndDate.ToOADate();

            if (DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                pParamArr[3].Value = StartDate.ToOADate();
                pParamArr[4].Value = EndDate.ToOADate();
            }
            else
            {
                pParamArr[3].Value = DateFilter.FromDate.ToOADate();
                pParamArr[4].Value = DateFilter.ToDate.ToOADate();
            }

            int noOfRows = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetSetPointData"), pParamArr, out FieldList);

            if (noOfRows > 0)
            {
                return true;
            }
            else
                return false;
        }

        #endregion

        #region GetModelNumber

        /// <summary>
        /// Gets the current config initial info.
        /// </summary>
        /// <param name="Field">The field.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        public static void GetCurrentConfigInitialInfo(out Field Field, double virtualDateTime)
        {
            // Reads the configuration record for one virtual time; the out Field comes straight
            // from DCXEventsDA.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetCurrentConfigInitialInfo"), pParamArr, out Field);
        }

        public static bool GetModelNumbers(out DataSet dataSet)
        {
            return DCXEventsDA.GetModelNumbers(out dataSet);
        }

        /// <summary>
        /// Reads the GetSerialNo query result into value for the given virtual time.
        /// </summary>
        public static void GetModelNo(out string value, double virtualDateTime)
        {
            SQLiteParameter[] pParamArr = {
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetSerialNo"), pParamArr, out value); 
        }
        #endregion

        #region GetController info

        /// <summary>
        /// Gets the file info.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        /// <returns></returns>
        public static bool GetFileInfo(out List<Field> FieldList, double virtualDateTime)
        {
            // Same one-parameter pattern as the other info readers: a virtual OLE date goes in, a
            // field list comes out, and true means at least one row came back.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetFileInfo"), pParamArr, out FieldList) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the extraction info.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        /// <returns></returns>
        public static bool GetExtractionInfo(out List<Field> FieldList, double virtualDateTime)
        {
            // Extraction details at the given virtual time through the GetExtractInfo query.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetExtractInfo"), pParamArr, out FieldList) > 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region ZDX

        /// <summary>
        /// Gets the Information from database for ZDX.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        /// <returns></returns>
        public static bool GetExtractionInfoZDX(out List<Field> FieldList, double virtualDateTime)
        {
            // ZDX files use their own extraction query; the return value follows the row count.
            SQLiteParameter[] pParamArr = {
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetExtractInfoZDX"), pParamArr, out FieldList) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the Information from database for ZDX.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        /// <returns></returns>
        public static bool GetCompartmentInfoZDX(out List<Field> FieldList, double virtualDateTime)
        {
            // Compartment details for ZDX files at the given virtual time.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetCompartmentInfoZDX"), pParamArr, out FieldList) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the Information from database for ZDX.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        /// <returns></returns>
        public static bool GetSetpointInfoZDX(out List<Field> FieldList, double virtualDateTime)
        {
            // Setpoint details for ZDX files at the given virtual time.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetSetpointInfoZDX"), pParamArr, out FieldList) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the Information from database for ZDX.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        /// <returns></returns>
        public static bool GetModelInfoZDX(out List<Field> FieldList, double virtualDateTime)
        {
            // Model details for ZDX files at the given virtual time.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetModelInfoZDX"), pParamArr, out FieldList) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the Information from database for Summit.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <param name="virtualDateTime">The virtual date time.</param>
        /// <returns></returns>
        public static bool GetExtractionInfoSummit(out List<Field> FieldList, double virtualDateTime)
        {
            // Extraction details through the Summit-specific query.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("VirtualDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = virtualDateTime;
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetExtractInfoForSummit"), pParamArr, out FieldList) > 0)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Misc GetData From Database

        public static void ClearDatabaseElements()
        {
            // Runs the named statement through the parameterless ExecuteDataSet overload; nothing
            // is returned to the caller.
            DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("ClearDatabaseElements"));
        }

        /// <summary>
        /// Gets the event data.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <returns></returns>
        public static bool GetEventData(out List<Field> FieldList)
        {
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("ElementName",DbType.String)
                                         };

            // Returns true when the GetEventData query yields at least one row.
            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetEventData"), pParamArr, out FieldList) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gets the event data for graph.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <returns></returns>
        public static bool GetEventDataForGraph(out List<Field> FieldList)
        {
            // Reads the DCXEventDT DataTable already held in ZenithCache rather than the database,
            // so that table must have been cached before this runs. Rows of type Event with
            // EventID 142 are left out.
            DataRow[] dataRows = ((DataTable)new ZenithCache().GetCache("DCXEventDT")).Select("Type='Event' and EventID <> 142");

            FieldList = DCXEventsDA.GetFieldFromDataTableCache(dataRows);

            if (FieldList.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Used to Get the Events During graphing.
        /// </summary>
        /// <param name="FieldList">List of Events.</param>
        /// <param name="XMin">double minimum virtual date time.</param>
        /// <param name="XMax">double maximum virtual date time.</param>
        /// <returns></returns>
        public static bool GetEventDataForGraphBetweenDateRange(out List<Field> FieldList, double XMin, double XMax)
        {
            // Adds inclusive virtual-time bounds to the same filter. The numbers are written with
            // InvariantCulture so the DataTable expression always gets a '.' decimal point: XMin
            // 45000.5 becomes the text 45000.5, never 45000,5.
            DataRow[] dataRows = ((DataTable)new ZenithCache().GetCache("DCXEventDT")).Select("Type='Event' and EventID <> 142" +
                " and VirtualDateTime > = " + XMin.ToString(CultureInfo.InvariantCulture) + " and VirtualDateTime <=  " + XMax.ToString(CultureInfo.InvariantCulture));

            FieldList = DCXEventsDA.GetFieldFromDataTableCache(dataRows);

            if (FieldList.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gets the trip start data.
        /// </summary>
        /// <param name="FieldList">The field list.</param>
        /// <returns></returns>
        public static bool GetTripStartData(out List<Field> FieldList)
        {
            // The trip-start event ID depends on the format: 13 for Renritia files and 9 for all
            // others.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("TripEventID",DbType.Int16)
                                         };

            if (DCXFileFormat == Enumerations.DCXFormatType.Renritia)
                pParamArr[0].Value = 13;
            else
                pParamArr[0].Value = 9;

            if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetTripStartEvents"), pParamArr, out FieldList) > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Gets next filtered sensored data.
        /// </summary>
        /// <param name="_sensorName">Name of the _sensor.</param>
        /// <param name="_element">The _element.</param>
        /// <param name="_field">The _field.</param>
        /// <returns></returns>
        public static bool GetNextFilteredSensoredData(string _sensorName, out FieldElement _element, out Field _field)
        {
            // Resumes from the shared cursor and returns the next Sensor Reading field holding an
            // element named _sensorName, or the next Break field with a null element, moving the
            // cursor past it. With fields [reading with A, Break, reading with B, reading with A]
            // and name A, successive calls return the first field, the Break, the fourth field,
            // then false.
            int nIndex = nSensorIndex;
            prevSensName = _sensorName;

            for (int i = nIndex; i < xdcxData.XDCXFieldslist.Count; i++)
            {
                Field tmpfield = xdcxData.XDCXFieldslist[i] as Field;

                if (tmpfield.Type == "Sensor" && tmpfield.Name == "Sensor Reading")
                {
                    FieldElement[] tmpSection = (FieldElement[])tmpfield.GetFieldElements();
                    foreach (FieldElement tmpElement in tmpSection)
                    {
                        if (tmpElement.Name == _sensorName)
                        {
                            _field = tmpfield;
                            _element = tmpElement;
                            nSensorIndex = i + 1;
                            return true;
                        }
                    }
                }
                else if (tmpfield.Type == "Break")
                {
                    _field = tmpfield;
                    _element = null;
                    nSensorIndex = i + 1;
                    return true;
                }
            }
            // At the end of the list both outs are null and the cursor is left unchanged, so
            // further calls keep returning false until ResetSensorIndex.
            _element = null;
            _field = null;
            return false;
        }

        /// <summary>
        /// Gets the sensor data by date.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="_datefilter">The _datefilter.</param>
        /// <returns></returns>
        public static int GetSensorDataByDate(out List<Field> Fieldslist, DateFilter _datefilter)
        {
            // Four-parameter date query through GetData; returns the row count.
            return GetData("GetDataBySensors", out Fieldslist, _datefilter);
        }

        /// <summary>
        /// Clears the search field list.
        /// </summary>
        public static void ClearSearchFieldList()
        {
            // Setting the list to null makes the next GetSearchItem, ProcessNextDate or
            // ProcessPreviousDate call reload it from the database.
            if (fieldList != null)
            {
                fieldList.Clear();
                fieldList = null;
            }
        }

        /// <summary>
        /// Clears the sensor search field list.
        /// </summary>
        public static void ClearSensorSearchFieldList()
        {
            // Empties the list but keeps the instance, so PrepareSensorsList refills the same
            // object.
            if (sensorDetailsList != null)
                sensorDetailsList.Clear();
        }

        /// <summary>
        /// Gets the search item from database.
        /// </summary>
        /// <param name="EventID">The event ID.</param>
        /// <param name="ParameterName">Name of the parameter.</param>
        /// <param name="SearchFromStart">if set to <c>true</c> [search from start].</param>
        /// <param name="FoundField">The found field.</param>
        /// <param name="FoundElement">The found element.</param>
        /// <returns></returns>
        public static bool GetSearchItem(string EventID, string ParameterName, bool SearchFromStart, DateTime currentDateTime, bool isEventChanged, bool backwardSearch, out Field FoundField, out FieldElement FoundElement)
        {
            // The outs start as new empty objects, so a false return still leaves non-null values.
            FoundField = new Field();
            FoundElement = new FieldElement();
            // Loads the result list on first use.
            if (fieldList == null || fieldList.Count <= 0)
            {
                GetDataForSensorSearch(EventID, ParameterName);
            }

            if (fieldList != null && fieldList.Count > 0)
            {
                // The first cached entry shows which event ID the list was loaded for; an entry
                // with no elements ends the search.
                Field CurrentField = fieldList[0];

                if (CurrentField == null || CurrentField.Element.Length == 0)
                    return false;

                FieldElement CurrentElement = CurrentField.Element[0];

                // A different event ID reloads the list. Alarm-type IDs also reload when the
                // parameter name changes, with AlarmName remembering the last one. In the first
                // alarm test && binds tighter than ||, so ID 4 qualifies in any format while IDs 8
                // and 72 qualify only for Renritia files.
                if (CurrentField.ID != EventID)
                {
                    GetDataForSensorSearch(EventID, ParameterName);
                }
                else if (EventID == "4" || (EventID == "8" || CurrentField.ID == "72") && DCXFileFormat == Enumerations.DCXFormatType.Renritia)
                {
                    if (AlarmName != ParameterName)
                    {
                        GetDataForSensorSearch(EventID, ParameterName);
                        AlarmName = ParameterName;
                    }
                }
                else if ((EventID == "6") || (EventID == "8" && DCXFileFormat == Enumerations.DCXFormatType.DataLink))
                {
                    if (AlarmName != ParameterName)
                    {
                        GetDataForSensorSearch(EventID, ParameterName);
                        AlarmName = ParameterName;
                    }
                }
                // Searching from the start returns the first entry of the (possibly reloaded)
                // list.
                if (SearchFromStart)
                {
                    if (fieldList.Count == 0)
                        return false;
                    FoundField = fieldList[0];
                    if (FoundField == null || FoundField.Element.Length == 0)
                        return false;
                    FoundElement = FoundField.Element[0];
                    SelectedEventName = EventID;
                }
                else
                {
                    bool bFound = false;
                    // Backward search scans from the last entry toward the first and takes the
                    // first one earlier than currentDateTime, which is the nearest earlier entry
                    // when fieldList is in ascending time order.
                    if (backwardSearch)
                    {
                        // While the same event keeps being stepped, the reference time moves back
                        // half a millisecond before comparing.
                        if (!isEventChanged)
                            currentDateTime = currentDateTime.AddMilliseconds(-0.5);

                        for (int nIndex = fieldList.Count - 1; nIndex > -1; nIndex--)
                        {
                            Field field = fieldList[nIndex];
                            DateTime fieldTime = DateTime.Parse(field.VirtualDateTime);
                            if (fieldTime < currentDateTime)
                            {
                                // Events are compared at 30 seconds past their minute: an event at
                                // 10:15:12 counts as 10:15:30. With current time 10:15:40 it is
                                // found; with current time 10:15:20 it is skipped because the
                                // shifted time is not earlier.
                                if (field.Type == "Event" && !isEventChanged)
                                    fieldTime = fieldTime.AddSeconds(30 - fieldTime.Second);
                                if (fieldTime >= currentDateTime)
                                    continue;

                                FoundField = field;
                                // Entries without elements are skipped and the scan continues.
                                if (FoundField == null || FoundField.Element.Length == 0)
                                    continue;
                                FoundElement = FoundField.Element[0];
                                bFound = true;
                                SelectedEventName = EventID;
                                break;
                            }
                            else if (fieldTime == currentDateTime && isEventChanged)
                            {
                                // After an event change, an entry exactly at the current time also
                                // matches.
                                FoundField = field;
                                if (FoundField != null && FoundField.Element.Length != 0)
                                {
                                    FoundElement = FoundField.Element[0];
                                    bFound = true;
                                    SelectedEventName = EventID;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Forward search scans from the first entry and takes the first one later
                        // than currentDateTime.
                        for (int nIndex = 0; nIndex < fieldList.Count; nIndex++)
                        {
                            Field field = fieldList[nIndex];
                            DateTime fieldTime = DateTime.Parse(field.VirtualDateTime);
                            if (fieldTime > currentDateTime)
                            {
                                // The same 30-second shift applies to events, but here the shifted
                                // time must still be later than the current time; an event at
                                // 10:15:12 with current time 10:15:20 shifts to 10:15:30 and is
                                // found.
                                if (field.Type == "Event")
                                {
                                    if (!isEventChanged)
                                        fieldTime = fieldTime.AddSeconds(30 - fieldTime.Second);
                                    if (fieldTime <= currentDateTime)
                                        continue;
                                }

                                FoundField = field;
                                if (FoundField == null || FoundField.Element.Length == 0)
                                    continue;
                                FoundElement = FoundField.Element[0];
                                bFound = true;
                                SelectedEventName = EventID;
                                break;
                            }
                            else if (fieldTime == currentDateTime && isEventChanged)
                            {
                                FoundField = field;
                                if (FoundField != null && FoundField.Element.Length != 0)
                                {
                                    FoundElement = FoundField.Element[0];
                                    bFound = true;
                                    SelectedEventName = EventID;
                                    break;
                                }
                            }
                        }
                    }

                    // Nothing suitable in the chosen direction returns false.
                    if (!bFound)
                        return false;
                }
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Gets the data for sensor search.
        /// </summary>
        /// <param name="EventID">The event ID.</param>
        /// <param name="SensorName">Name of the sensor.</param>
        private static void GetDataForSensorSearch(string EventID, string SensorName)
        {
            // Every search query is bounded by the shared DateFilter, or by the whole file when
            // that filter is AllDate; the dates go in as OLE Automation doubles.
            double fromDate, toDate;
            if (DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                fromDate = StartDate.ToOADate();
                toDate = EndDate.ToOADate();
            }
            else
            {
                fromDate = DateFilter.FromDate.ToOADate();
                toDate = DateFilter.ToDate.ToOADate();
            }

            SQLiteParameter[] pParamArr;

            // Event ID 254 passes the sensor name as the ElementName parameter of the
            // sensor-search query.
            if (EventID == "254")
            {
                pParamArr = new SQLiteParameter[]{
                                             new SQLiteParameter("ElementName",DbType.String),
                                             new SQLiteParameter("StartDate",DbType.Double),
                                             new SQLiteParameter("EndDate",DbType.Double)
                                             };

                pParamArr[0].Value = SensorName;
                pParamArr[1].Value = fromDate;
                pParamArr[2].Value = toDate;

                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetDataForSensorSearch"), pParamArr, out fieldList);
            }
            else if (EventID == "4" && DCXFileFormat == Enumerations.DCXFormatType.Advanced ||
                      (EventID == "8" || EventID == "72") && DCXFileFormat == Enumerations.DCXFormatType.Renritia ||
                      EventID == "6" && DCXFileFormat == Enumerations.DCXFormatType.DataLink)
            {
                // Alarm-type IDs depend on the format: 4 for Advanced, 8 or 72 for Renritia, 6 for
                // DataLink. With a name, it is passed as the ElementValue parameter of the alarm
                // query, which has a separate text for DataLink; without a name the plain event
                // query runs.
                if (SensorName != null)
                {
                    pParamArr = new SQLiteParameter[]{
                                             new SQLiteParameter("ElementValue",DbType.String),
                                             new SQLiteParameter("StartDate",DbType.Double),
                                             new SQLiteParameter("EndDate",DbType.Double)
                                             };

                    pParamArr[0].Value = SensorName;
                    pParamArr[1].Value = fromDate;
                    pParamArr[2].Value = toDate;

                    if (DCXFileFormat == Enumerations.DCXFormatType.DataLink)
                        DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetDataForAlarmSearchForDataLink"), pParamArr, out fieldList);
                    else
                        DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetDataForAlarmSearch"), pParamArr, out fieldList);
                }
                else
                {
                    pParamArr = new SQLiteParameter[]{
                                             new SQLiteParameter("EventID",DbType.Int32),
                                             new SQLiteParameter("StartDate",DbType.Double),
                                             new SQLiteParameter("EndDate",DbType.Double)
                                             };

                    // int.Parse requires EventID to be numeric here and in the fallback below; a
                    // non-numeric ID throws FormatException.
                    pParamArr[0].Value = int.Parse(EventID);
                    pParamArr[1].Value = fromDate;
                    pParamArr[2].Value = toDate;

                    DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetDataForEventSearch"), pParamArr, out fieldList);
                }
            }
            else
            {
                // Every other ID runs the event query with the numeric ID and the date range.
                pParamArr = new SQLiteParameter[]{
                                             new SQLiteParameter("EventID",DbType.Int32),
                                             new SQLiteParameter("StartDate",DbType.Double),
                                             new SQLiteParameter("EndDate",DbType.Double)
                                             };

                pParamArr[0].Value = int.Parse(EventID);
                pParamArr[1].Value = fromDate;
                pParamArr[2].Value = toDate;

                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetDataForEventSearch"), pParamArr, out fieldList);
            }
        }

        /// <summary>
        /// Prepares the sensors list.
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="sensorDateTime">The sensor date time.</param>
        /// <param name="sensorValue">The sensor value.</param>
        public static void PrepareSensorsList(string sensorName, DateTime sensorDateTime, double sensorValue)
        {
            // Records one reading per sensor and timestamp; GetTextForElement calls this for every
            // expanded element of a sensor field.
            if (sensorDetailsList == null)
                sensorDetailsList = new List<SensorDetails>();
            // Looks up the entry for this sensor by name.
            SensorDetails detail = sensorDetailsList.Where(item => item.SenSorName == sensorName).FirstOrDefault();
            SortedList<DateTime, double> values = detail.Values;
            //It may happen the sensor name list is available but values are not, inthiscase set values are null
            //and maintain the new value set.
            if (detail.Values == null)
            {
                // An entry without values is removed, given the sensor name and its first reading
                // through AddSensorDetails, and appended again.
                sensorDetailsList.Remove(detail);
                values = new SortedList<DateTime, double>();
                detail.SenSorName = sensorName;
                detail.AddSensorDetails(sensorDateTime, sensorValue);
                sensorDetailsList.Add(detail);
            }
            else
            {
                // For an existing entry a reading at an already present timestamp is ignored, so
                // the first value stored for a time is kept and the overlapping windows of
                // ProcessNextDate add nothing twice.
                if (!values.ContainsKey(sensorDateTime))
                    values.Add(sensorDateTime, sensorValue);
            }
            detail.Values = values;
        }

        /// <summary>
        /// Obtains the sensor value.
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static double GetSensorValue(string sensorName, int index)
        {
            // Returns the reading at position index in timestamp order; index must lie in 0 to
            // Count - 1, since SortedList throws otherwise. double.MaxValue is returned when there
            // is no list or no readings.
            if (sensorDetailsList != null)
            {
                SensorDetails detail = default(SensorDetails);
                detail = sensorDetailsList.Where(item => item.SenSorName == sensorName).FirstOrDefault();
                if ((detail.Values != null) && detail.Values.Count > 0)
                {
                    //use get value by using index from sorted list
                    return detail.Values.Values[index];
                }
            }
            return double.MaxValue;
        }

        /// <summary>
        /// Processes the next (higher) date for sensor search.
        /// </summary>
        /// <param name="EventID">The event ID.</param>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="currentDateTime">The current date time.</param>
        public static void ProcessNextDate(string EventID, string sensorName, DateTime currentDateTime)
        {
            // Walks forward through VirtDateList from currentDateTime to the last date; each pass
            // collects sensor readings (type Sensor, ID 254) between the pass's date and the
            // following date and expands every element through GetTextForElement so
            // PrepareSensorsList stores the value. VirtDateList is expected in ascending order;
            // with fewer than two dates nothing happens.
            bool lastDateReached = false;

            DateTime nextDateTime = currentDateTime;
            if (VirtDateList.Count > 1)
            {
                // Each pass moves currentDateTime to the first listed date after it, so the loop
                // ends once it reaches the last date. With dates [t0, t1, t2] and a start of t0,
                // pass one covers t1 to t2 and pass two reaches t2 and covers everything from t2
                // on.
                while (currentDateTime < VirtDateList[VirtDateList.Count - 1])
                {
                    for (int k = 0; k < VirtDateList.Count; k++)
                    {
                        if (VirtDateList[k] > currentDateTime)
                        {
                            currentDateTime = VirtDateList[k];
                            if (k < VirtDateList.Count - 1)
                            {
                                nextDateTime = VirtDateList[k + 1];
                                break;
                            }
                            else
                            {
                                // At the last date nextDateTime still holds that date from the
                                // previous pass, so lastDateReached is set and the final window
                                // has no upper bound.
                                if (currentDateTime >= nextDateTime)
                                    lastDateReached = true;
                                nextDateTime = VirtDateList[VirtDateList.Count - 1];
                                break;
                            }
                        }
                    }

                    // The search list is loaded on demand for the same event and sensor.
                    if (fieldList == null || fieldList.Count <= 0)
                        GetDataForSensorSearch(EventID, sensorName);

                    List<Field> fields = new List<Field>();
                    if (lastDateReached)
                    {
                        // Field times are parsed from their VirtualDateTime text on each
                        // comparison.
                        fields = fieldList.FindAll(fld => DateTime.Parse(fld.VirtualDateTime) >= currentDateTime &&
                            fld.Type == "Sensor" && fld.ID == "254");
                    }
                    else
                    {
                        fields = fieldList.FindAll(fld => DateTime.Parse(fld.VirtualDateTime) >= currentDateTime &&
                            DateTime.Parse(fld.VirtualDateTime) <= nextDateTime && fld.Type == "Sensor" && fld.ID == "254");
                    }

                    //Here we have sensor name & date time. So insert in to datatable.
                    if (fields.Count > 0)
                    {
                        for (int h = 0; h < fields.Count; h++)
                        {
                            foreach (FieldElement Element in fields[h].GetFieldElements() as FieldElement[])
                            {
                                // Called for its side effect: expanding a sensor field stores the
                                // reading through PrepareSensorsList, and the returned text is
                                // discarded.
                                CData.GetTextForElement(Element, fields[h], false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes the previous (lower) date for sensor search.
        /// </summary>
        /// <param name="EventID">The event ID.</param>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="currentDateTime">The current date time.</param>
        public static void ProcessPreviousDate(string EventID, string sensorName, DateTime currentDateTime)
        {
            // Backward counterpart of ProcessNextDate: each pass moves currentDateTime to the
            // latest listed date before it and collects sensor readings from the date before that,
            // prevDateTime, up to it. The loop ends when prevDateTime reaches the first date.
            bool lastDateReached = false;

            DateTime prevDateTime = currentDateTime;
            if (VirtDateList.Count > 1)
            {
                // With dates [t0, t1, t2] and a start of t2, the single pass sets currentDateTime
                // to t1 and prevDateTime to t0 and covers t0 to t1; a start at or before t0 does
                // nothing.
                while (prevDateTime > VirtDateList[0])
                {
                    for (int k = VirtDateList.Count - 1; k >= 0; k--)
                    {
                        if (VirtDateList[k] < currentDateTime)
                        {
                            currentDateTime = VirtDateList[k];
                            if (k != 0)
                            {
                                prevDateTime = VirtDateList[k - 1];
                                break;
                            }
                            else
                            {
                                // At index 0 both ends of the window become the first date, which
                                // also ends the loop.
                                prevDateTime = VirtDateList[0];
                                break;
                            }
                        }
                    }

                    if (fieldList == null || fieldList.Count <= 0)
                        GetDataForSensorSearch(EventID, sensorName);

                    List<Field> fields = new List<Field>();
                    if (lastDateReached)
                    {
                        fields = fieldList.FindAll(fld => DateTime.Parse(fld.VirtualDateTime) <= currentDateTime &&
                            fld.Type == "Sensor" && fld.ID == "254");
                    }
                    else
                    {
                        fields = fieldList.FindAll(fld => DateTime.Parse(fld.VirtualDateTime) >= prevDateTime &&
                            DateTime.Parse(fld.VirtualDateTime) <= currentDateTime && fld.Type == "Sensor" && fld.ID == "254");
                    }

                    //Here we have sensor name & date time. So insert in to datatable.
                    if (fields.Count > 0)
                    {
                        for (int h = 0; h < fields.Count; h++)
                        {
                            foreach (FieldElement Element in fields[h].GetFieldElements() as FieldElement[])
                            {
                                CData.GetTextForElement(Element, fields[h], false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the next available time.
        /// </summary>
        /// <param name="currentDateTime">The current date time.</param>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="sensorDateTime">The sensor date time.</param>
        /// <returns></returns>
        public static bool GetNextAvailableTime(DateTime currentDateTime, string sensorName, out DateTime sensorDateTime)
        {
            // Returns the timestamp that follows currentDateTime in the sensor's sorted readings,
            // but only when currentDateTime is itself a stored timestamp. With readings at 10:00
            // and 10:05, 10:00 gives 10:05, while 10:05 (no successor) and 10:02 (not stored) give
            // false.
            sensorDateTime = new DateTime();

            if (sensorDetailsList != null)
            {
                SensorDetails detail = default(SensorDetails);
                //Check the sensor from list
                detail = sensorDetailsList.Find(sensorDetailsTemp =>
                    string.Compare(sensorDetailsTemp.SenSorName, sensorName) == 0);

                if ((detail.Values != null) && detail.Values.Count > 0)
                {
                    int index = 0;
                    if (detail.Values.ContainsKey(currentDateTime))
                    {
                        index = detail.Values.IndexOfKey(currentDateTime);
                        // The pre-increment moves to the following key before the bounds check.
                        if (detail.Values.Count > ++index)
                        {
                            sensorDateTime = detail.Values.Keys[index];
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether [is sensor value present] [the specified sensor name].
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static List<DateTime> IsSensorValuePresent(string sensorName, string searchCriteria, double value)
        {
            // Collects the timestamps of the sensor's readings that equal, exceed or fall below
            // value, in ascending time order because they come from the SortedList. searchCriteria
            // is compared with the MessageResource texts; any other text returns an empty list.
            List<DateTime> dtList = new List<DateTime>();
            dtList = new List<DateTime>();
            if (sensorDetailsList != null)
            {
                SensorDetails detail = default(SensorDetails);
                //Check the sensor from list
                detail = sensorDetailsList.Find(sensorDetailsTemp =>
                    string.Compare(sensorDetailsTemp.SenSorName, sensorName) == 0);

                if ((detail.Values != null) && detail.Values.Count > 0)
                {
                    if (searchCriteria == MessageResource.EqualTo)
                    {
                        IList<double> lstValues = detail.Values.Values;

                        for (int i = 0; i < lstValues.Count; i++)
                        {
                            // Exact double equality: a stored 5.0 matches value 5, while 4.99 does
                            // not.
                            if (lstValues[i] == value)
                            {
                                dtList.Add(detail.Values.Keys[i]);
                            }
                        }
                    }
                    else if (searchCriteria == MessageResource.GreaterThan)
                    {
                        IList<double> lstValues = detail.Values.Values;

                        for (int i = 0; i < lstValues.Count; i++)
                        {
                            if (lstValues[i] > value)
                            {
                                dtList.Add(detail.Values.Keys[i]);
                            }
                        }
                    }
                    else if (searchCriteria == MessageResource.LessThan)
                    {
                        IList<double> lstValues = detail.Values.Values;

                        for (int i = 0; i < lstValues.Count; i++)
                        {
                            if (lstValues[i] < value)
                            {
                                dtList.Add(detail.Values.Keys[i]);
                            }
                        }
                    }
                }
            }
            return dtList;
        }

        /// <summary>
        /// Gets the sensor field.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="EventID">The event ID.</param>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <returns></returns>
        public static Field GetSensorField(DateTime dateTime, string EventID, string sensorName)
        {
            // Reloads the search list when it is empty or was loaded for another sensor, then
            // returns the first entry at exactly dateTime that is a sensor reading or an event
            // with ID 70, or null.
            if ((fieldList == null || fieldList.Count <= 0) ||
                    string.Compare(sensorName, SelectedSensorName) != 0)
            {
                SelectedSensorName = sensorName;
                GetDataForSensorSearch(EventID, sensorName);
            }
            return fieldList.Find(fieldTemp => DateTime.Parse(fieldTemp.VirtualDateTime) == dateTime &&
                (string.Compare(fieldTemp.Type, "Sensor") == 0 || (fieldTemp.ID == "70" && fieldTemp.Type == "Event")));
        }

        /// <summary>
        /// Determines whether [is first date].
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>
        /// 	<c>true</c> if [is first date] [the specified date time]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsFirstDate(DateTime dateTime)
        {
            // True only for an exact match with the first entry of VirtDateList.
            if (VirtDateList.Count > 0 && dateTime == VirtDateList[0])
                return true;
            else
                return false;
        }

        #region GetTextFromDatabase
        /// <summary>
        /// Gets the Events from specific DateTime
        /// </summary>
        /// <param name="Fieldslist"></param>
        /// <param name="objDateTime"></param>
        /// <returns></returns>
        public static int GetEventsByDateTime(DateTime objFromDateTime, DateTime objToDateTime, out List<Field> Fieldslist)
        {
            // Widens the request to whole minutes: seconds become 0 at the start and 59 at the
            // end, and milliseconds are dropped, so 10:15:42 to 10:17:05 becomes 10:15:00 to
            // 10:17:59.
            DateFilter dateFilter = new DateFilter();
            DateTime FromDate = new DateTime(objFromDateTime.Year, objFromDateTime.Month, objFromDateTime.Day, objFromDateTime.Hour, objFromDateTime.Minute, 0);
            DateTime ToDate = new DateTime(objToDateTime.Year, objToDateTime.Month, objToDateTime.Day, objToDateTime.Hour, objToDateTime.Minute, 59);
            dateFilter.SetDateFilter(FromDate, ToDate, Enumerations.DateFilterType.DateRange);
            // GetData takes its range pair from the shared DateFilter, not from this local filter.
            GetEventsDataByDate(out Fieldslist, dateFilter);

            return Fieldslist.Count;
        }

        /// <summary>
        /// Gets the breaks.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <returns></returns>
        public static bool GetBreaks(out List<Field> Fieldslist)
        {
            // Break rows are cached once under Result_GetBreaks; a cached empty list returns false
            // without another query.
            ZenithCache cache = new ZenithCache();
            Fieldslist = (List<Field>)cache.GetCache("Result_GetBreaks");

            if (Fieldslist != null)
            {
                if (Fieldslist.Count > 0)
                    return true;
                else
                    return false;
            }

            int noOfRows = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetBreaks"), null, out Fieldslist);
            cache.InsertToCache("Result_GetBreaks", Fieldslist);
            if (noOfRows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gets the next filtered events data.
        /// </summary>
        /// <param name="EventId">The event id.</param>
        /// <param name="_field">The _field.</param>
        /// <returns></returns>
        public static bool GetNextFilteredEventsData(string EventId, out Field _field)
        {
            // Advances the same cursor as GetNextFilteredSensoredData to the next event with the
            // given ID; on a miss the cursor is left unchanged.
            for (int i = nSensorIndex; i < xdcxData.XDCXFieldslist.Count; i++)
            {
                Field tmpfield = xdcxData.XDCXFieldslist[i] as Field;
                if (tmpfield.Type == "Event" && tmpfield.ID == EventId)
                {
                    _field = tmpfield;
                    nSensorIndex = i + 1;
                    return true;
                }
            }
            _field = null;
            return false;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="queryString">The query string.</param>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="dateFilter">The date filter.</param>
        /// <returns>No of Rows</returns>
        private static int GetData(string queryString, out List<Field> Fieldslist, DateFilter dateFilter)
        {
            // FromDateTime and ToDateTime come from the dateFilter argument, FromDateRange and
            // ToDateRange from the shared DateFilter, or from StartDate and EndDate when that
            // shared filter is AllDate.
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("FromDateTime",DbType.Double),
                                             new SQLiteParameter("ToDateTime",DbType.Double),
                                             new SQLiteParameter("FromDateRange",DbType.Double),
                                             new SQLiteParameter("ToDateRange",DbType.Double)
                                         };

            pParamArr[0].Value = dateFilter.FromDate.ToOADate();
            pParamArr[1].Value = dateFilter.ToDate.ToOADate();
            if (DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                pParamArr[2].Value = StartDate.ToOADate();
                pParamArr[3].Value = EndDate.ToOADate();
            }
            else
            {
                pParamArr[2].Value = DateFilter.FromDate.ToOADate();
                pParamArr[3].Value = DateFilter.ToDate.ToOADate();
            }

            int noOfRows = DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString(queryString), pParamArr, out Fieldslist);

            // Negative counts from DCXEventsDA are reported as 0.
            if (noOfRows > 0)
                return noOfRows;
            else
                return 0;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="queryString">The query string.</param>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="dateFilter">The date filter.</param>
        /// <returns>No of Rows</returns>
        private static int GetAllData(string queryString, out List<Field> fieldsList, DateFilter dateFilter)
        {
            // Two-parameter variant bounded only by the filter argument; the count is returned
            // unchanged.
            SQLiteParameter[] pParamArr = {
                                             new SQLiteParameter("FromDateTime",DbType.Double),
                                             new SQLiteParameter("ToDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = dateFilter.FromDate.ToOADate();
            pParamArr[1].Value = dateFilter.ToDate.ToOADate();

            return DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString(queryString), pParamArr, out fieldsList);
        }

        /// <summary>
        /// Gets the events data by date.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="dateFilter">The date filter.</param>
        /// <returns></returns>
        public static int GetEventsDataByDate(out List<Field> fieldsList, DateFilter dateFilter)
        {
            return GetData("GetDataByEvents", out fieldsList, dateFilter);
        }

        /// <summary>
        /// Gets the events data by date.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="dateFilter">The date filter.</param>
        /// <returns></returns>
        public static int GetEventsDataByDateAlongWithEventID70(out List<Field> fieldsList, DateFilter dateFilter)
        {
            // Same as GetEventsDataByDate but with the GetDataByEventsAlongWithEventID70 query
            // text.
            return GetData("GetDataByEventsAlongWithEventID70", out fieldsList, dateFilter);
        }

        /// <summary>
        /// Gets the events data.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <returns></returns>
        public static int GetEventsData(out List<Field> Fieldslist)
        {
            // In-memory scan keeping the events that EventFilter marks visible; each event ID text
            // must parse as an integer.
            Fieldslist = new List<Field>();
            for (int i = 0; i < xdcxData.XDCXFieldslist.Count; i++)
            {
                Field tmpfield = xdcxData.XDCXFieldslist[i] as Field;
                if (tmpfield.Type == "Event" && EventFilter.GetEventVisibility(int.Parse(tmpfield.ID)))
                {
                    Fieldslist.Add(tmpfield);
                }
            }
            return Fieldslist.Count;
        }

        /// <summary>
        /// Gets the text for element.
        /// </summary>
        /// <param name="element">The field element.</param>
        /// <param name="field">The field.</param>
        /// <param name="isAllign">if set to <c>true</c> [is allign].</param>
        /// <returns>Final text concatenated using SplitValue</returns>
        public static string GetTextForElement(FieldElement element, Field field, bool isAllign, bool isDecimalDisplayed = false)
        {
            // Set once a calibration offset has been converted, so the generic
            // absolute-temperature conversion further down leaves it alone.
            bool isFrozenPerishParam = false;
            // For any UI culture other than en-US the element's text is translated in place first;
            // LanguageElementText exposes the element while LanguageReportText works on it.
            if (Utilities.dynamicCulture.ToString() != "en-US")
            {
                LanguageElementText = element;
                LanguageReportText.GetLanguageText(element);
            }

            // Working copy of the template; every %Token% in it is replaced by the loop below.
            string strElementText = element.Text;
            // Numeric reading handed to PrepareSensorsList at the end; branches that do not set it
            // leave 0.
            double value = 0;
            // In Advanced files, field 56 shows only its LowHighSpeed element, as raw text without
            // token expansion; every other element of that field becomes an empty string.
            if (field.ID == "56" && DCXFileFormat == Enumerations.DCXFormatType.Advanced)
            {
                if (element.Name.Contains("LowHighSpeed"))
                {
                    return element.Text;
                }
                else
                {
                    return "";
                }
            }
            // Elements with no template skip everything and get null at the end.
            if (!string.IsNullOrEmpty(strElementText))
            {
                int nSplitStart = 0, nSplitEnd;

                // Hour-meter elements hold decimal hours, so the %Value% %Unit% pair is replaced
                // with hours and minutes before the token loop runs: 12.75 becomes 12H 45M and 3.1
                // becomes 3H 6M. Templates without that exact pair are unaffected; double.Parse
                // uses the current culture here.
                if (element.Name == "DieselHourMeters" ||
                    element.Name == "StandybyHourMeters" ||
                    element.Name == "SwitchOnHourMeters" ||
                    element.Name == "HighSpeedHourMeters" ||
                    element.Name == "DieselProtectHourMeters" ||
                    element.Name == "SwitchProtectHourMeters" ||
                    element.Name == "DieselSleepHourMeters" ||
                    element.Name == "CompressorRunHours" ||
                    element.Name == "SwitchSleepHourMeters" ||
                    element.Name == "SwitchStandByMeters" ||
                    element.Name == "CompressorRunHourMeters")
                {
                    double hours = double.Parse(element.Value);
                    strElementText = strElementText.Replace("%Value% %Unit%", Math.Floor(hours) + "H " + Math.Round(((hours - Math.Floor(hours)) * 60), 1) + "M");
                }

                // Each pass takes the first %...% pair, reads the token between the signs and
                // replaces every occurrence of %Token%. The loop ends when no percent sign is left
                // or the last one has no partner; unknown tokens are replaced by their bare names
                // so that pair is consumed.
                while (true)
                {
                    string SplitValue = string.Empty;
                    nSplitStart = strElementText.IndexOf('%') + 1;
                    if (nSplitStart == 0)
                        break;

                    nSplitEnd = strElementText.IndexOf('%', nSplitStart);
                    if (nSplitEnd == -1 || nSplitStart == -1)
                        break;
                    SplitValue = strElementText.Substring(nSplitStart, (nSplitEnd - nSplitStart));

                    // A zero restart temperature rebuilds the text from element.Text as Not
                    // Applicable, blanks both lockout tokens and leaves the loop, discarding
                    // earlier replacements.
                    if (element.Name == "PerishRestartTemp" || element.Name == "FrozenRestartTemp")
                    {
                    	if (element.Value == "0")
	                    {
		                    strElementText = element.Text.Replace("%Value% %Unit%", "Not Applicable");
		                    strElementText = strElementText.Replace("%PerishRestartLockout%", string.Empty);
		                    strElementText = strElementText.Replace("%FrozenRestartLockout%", string.Empty);
		                    break;
	                    }
                    }

                    // %Value% token: the branches below pick the conversion by unit, name or type.
                    if (SplitValue.ToLower() == "value")
                    {
                        double dValue = 0;
                        // Celsius-stored values, except reason codes and field 60, are shown in
                        // the user's temperature unit.
                        if (element.Unit == "°C" &&
                            element.Name != "ReasonForUnitStarting" &&
                            field.ID != "60")
                        {
                            // Temperature Conversion
                            if (field.ID != "60" ||
                               field.ID == "81" ||
                               field.ID == "41" ||
                               field.ID == "49")
                            {
                                // Only a value that parses with Utilities.culture is converted;
                                // anything else goes to the raw-text branch further down.
                                if (!string.IsNullOrEmpty(element.Value) && double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                {
                                    if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                    dValue = Convert.ToDouble(element.Value, Utilities.culture);
                                    // RangeProtect limits are stored offset and scaled: (value -
                                    // 120) / 3, then rounded to a whole number, so 150 becomes 10.
                                    if (element.Name.Equals("RangeProtectMinTemp") || element.Name.Equals("RangeProtectMaxTemp"))
                                    {
                                        dValue = (dValue - 120) / 3;
                                        dValue = Math.Round(dValue);
                                    }
                                    // EngineCoolantOverride keeps two decimals; every other value
                                    // is rounded to one before any conversion.
                                    if (element.Name  == "EngineCoolantOverride")
                                    {
                                        dValue = Math.Round(dValue, 2);
                                    }
                                    else
                                    {
                                    dValue = Math.Round(dValue, 1);
                                    }
                                    // Fahrenheit display selected.
                                    if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                    {
                                        // Out-of-range settings in these fields are codes rather
                                        // than temperatures: 0 shows Off, codes 2, 3 and 4 show 4,
                                        // 5 and 7, and any other code shows Door Switch Delay.
                                        // element.Value is rewritten for Off and Door Switch
                                        // Delay, and the %Unit% branch checks those texts when
                                        // deciding to print no unit.
                                        if ((element.Name.Contains("OutOfRangeCompartment") &&
                                            (field.ID == "35" || field.ID == "37" || field.ID == "999")) ||
                                            (element.Name.Contains("OutOfRangeTol") && (field.ID == "0" || field.ID == "11" || field.ID == "1" ||
                                            field.ID == "3" || field.ID == "999")))
                                        {
                                            if (dValue == 0)
                                            {
                                                element.Value = "Off";
                                                strElementText = strElementText.Replace("%" + SplitValue + "%", "Off");
                                            }
                                            else
                                            {
                                                bool bNotApplicable = false;
                                                if (dValue == 2)
                                                    dValue = 4;
                                                else if (dValue == 3)
                                                    dValue = 5;
                                                else if (dValue == 4)
                                                    dValue = 7;
                                                else
                                                {
                                                    bNotApplicable = true;
                                                    element.Value = "Door Switch Delay";
                                                    strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                                }
                                                if (!bNotApplicable)
                                                {
                                                    dValue = Math.Round(dValue, 1);
                                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Delta-type settings: the value is re-parsed,
                                            // FrozenShutdownOffset is first divided by 18, and the
                                            // result is scaled by 1.8 and rounded to the nearest
                                            // half, so 2.5 becomes 4.5. Every name here except
                                            // FrozenShutdownOffset is computed again in the else
                                            // branch below, which replaces this result.
                                            if (element.Name == "PerishRestartTemp" ||
                                                element.Name == "PerishOverrideTemp" ||
                                                element.Name == "FrozenRestartTemp" ||
                                                element.Name == "FrozenOverrideTemp" ||
                                                element.Name == "FrozenShutdownOffset" ||
                                                element.Name == "Supply Air Limit for Start/Stop" ||
                                                element.Name == "Supply Air Limit for Continuous" ||
                                                element.Name == "SupplyAirLimitSS" ||
                                                element.Name == "SupplyAirLimitCont" ||
                                                element.Name == "C2 Supply Air Limit for Start/Stop" ||
                                                element.Name == "C2 Supply Air Limit for Continuous" ||
                                                element.Name == "EconoDelta" ||
                                                element.Name == "HighAirDeltaT" ||
                                                element.Name == "PerishableOverrideTemp"
                                                )
                                            {
                                                if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                                    dValue = Convert.ToDouble(element.Value, Utilities.culture);
                                                if (element.Name == "FrozenShutdownOffset")
                                                {
                                                    dValue = dValue / 18;
                                                }
                                                dValue = RoundToHalf((float)(dValue * 1.8));
                                            }

                                            // Calibration offsets are differences, so they are
                                            // only scaled by 1.8 and rounded to one decimal (1.5
                                            // becomes 2.7) and then flagged to skip the +32
                                            // conversion below.
                                            if (element.Name == "RATCalibrationOffset" ||
                                                element.Name == "SATCalibrationOffset" ||
                                                element.Name == "RTS1CalibrationOffset" ||
                                                element.Name == "RTS2CalibrationOffset" ||
                                                element.Name == "RTS3CalibrationOffset" ||
                                                element.Name == "RAT2CalibrationOffset" ||
                                                element.Name == "RAT3CalibrationOffset" ||
                                                element.Name == "SAT2CalibrationOffset" ||
                                                element.Name == "SAT3CalibrationOffset" ||
                                                element.Name == "DTT1CalibrationOffset" ||
                                                element.Name == "DTT2CalibrationOffset" ||
                                                element.Name == "DTT3CalibrationOffset" ||
                                                element.Name == "C2DTTCalibrationOffset" ||
                                                element.Name == "C3DTTCalibrationOffset"
                                                )
                                            {
                                                dValue = Math.Round((float)(dValue * 1.8), 1);
                                                isFrozenPerishParam = true;
                                            }

                                            // FreshProtect limits are scaled by 1.8 and rounded to
                                            // one decimal, without the +32 offset.
                                            if (element.Name == "FreshProtectCont" ||
                                                element.Name == "FreshProtectStartStop" ||
                                                element.Name == "C2FreshProtectStartStop" ||
                                                element.Name == "C2FreshProtectCont")
                                            {
                                                dValue = Math.Round((float)(dValue * 1.8), 1);
                                            }
                                            else
                                            {
                                                // dVal is a fresh parse of the stored value. Names
                                                // containing CompressorRestartOffset go through
                                                // ConvertCompRestartOffset, the listed delta names
                                                // become dVal × 1.8 (EconoDelta 2.5 gives 4.5),
                                                // FrozenShutdownOffset scales the half-step result
                                                // from above by 1.8, and any other name not flagged
                                                // as a calibration offset is an absolute temperature
                                                // converted by ConvertTemperature, so 5 becomes 41.
                                                double dVal = 0;
                                                if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dVal))
                                                    dVal = Convert.ToDouble(element.Value, Utilities.culture);
                                                if (element.Name.Equals("RangeProtectMinTemp") || element.Name.Equals("RangeProtectMaxTemp"))
                                                {
                                                    dVal = (dVal - 120) / 3;
                                                }
                                                if (element.Name.Contains("CompressorRestartOffset"))
                                                {
                                                    dValue = ConvertCompRestartOffset(ref dVal);
                                                }
                                                else if ((element.Name == "PerishRestartTemp") || (element.Name == "PerishOverrideTemp") ||
                                                    (element.Name == "FrozenRestartTemp") ||
                                                    (element.Name == "FrozenOverrideTemp") ||
                                                    (element.Name == "Supply Air Limit for Start/Stop") ||
                                                    (element.Name == "Supply Air Limit for Continuous") ||
                                                    (element.Name == "C2 Supply Air Limit for Start/Stop") ||
                                                    (element.Name == "C2 Supply Air Limit for Continuous") ||
                                                    (element.Name == "EconoDelta") ||
                                                    (element.Name == "HighAirDeltaT") ||
                                                    (element.Name == "PerishableOverrideTemp")
                                                    || element.Name == "CompressorRestartOffset")
                                                {
                                                    dValue = dVal * 1.8;
                                                }
                                                else if (element.Name == "FrozenShutdownOffset")
                                                {
                                                    dValue = dValue * 1.8;
                                                }
                                                else if (!isFrozenPerishParam)
                                                {
                                                    dValue = ConvertTemperature(dVal);
                                                }
                                                // RangeProtect values were converted from the
                                                // unscaled stored value and are rounded to whole
                                                // degrees again: stored 150 gives 10 °C, then 50.
                                                if (element.Name.Equals("RangeProtectMinTemp") || element.Name.Equals("RangeProtectMaxTemp"))
                                                {
                                                    dValue = Math.Round(dValue);
                                                }
                                            }
                                            // Setpoints: compartment setpoints show whole degrees
                                            // unless isDecimalDisplayed, so 2 °C becomes 35.6 and
                                            // then 36, and element.Value is rewritten with that
                                            // text. Other setpoint names keep one decimal, except
                                            // that non-DataLink values strictly between 0.05 and
                                            // 0.1 become 0 and DataLink values are shown whole.
                                            if (element.Name.ToLower().Contains("setpoint") && element.Name != "DecimalForSetpoint")
                                            {
                                                if (!isDecimalDisplayed &&
                                                    element.Name.ToLower().Contains("compartment") && element.Name.ToLower().Contains("setpoint"))
                                                {
                                                    dValue = Math.Round(dValue);
                                                    element.Value = string.Format(Utilities.culture, "{0:0}", dValue);
                                                    strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                                }
                                                else
                                                {
                                                    if (DCXFileFormat != Enumerations.DCXFormatType.DataLink)
                                                    {
                                                        if (dValue > 0.05 && dValue < 0.1)
                                                        {
                                                            dValue = 0;
                                                        }
                                                        else
                                                        {
                                                            dValue = Math.Round(dValue, 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        dValue = Math.Round(dValue);
                                                    }
                                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                                }
                                            }
                                            else if (element.Name.Contains("MaximumTempLock") ||
                                                     element.Name.Contains("MaximumSetpointTemp") ||
                                                     element.Text.Contains("Engine Temp for SS Restart") ||
                                                     element.Name.Contains("Maximum Setpoint")
                                                     )
                                            {
                                                // Maximum-temperature settings snap to a whole
                                                // number when their rounded value is at most 89.6
                                                // and are always printed with one decimal: 87.4
                                                // shows 87.0, while 90.3 stays 90.3.
                                                if (Math.Round(dValue) <= 89.6)
                                                {
                                                    dValue = Math.Round(dValue);
                                                }
                                                strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString("0.0", Utilities.culture));
                                            }
                                            else
                                            {
                                                // Every other Fahrenheit value is printed with
                                                // exactly one decimal in Utilities.culture.
                                                dValue = Math.Round(dValue, 1);
                                                strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString("0.0", Utilities.culture));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Celsius display: compartment setpoints get the same
                                        // whole-degree or one-decimal treatment as in the
                                        // Fahrenheit branch, without conversion.
                                        if (element.Name.ToLower().Contains("setpoint") && element.Name != "DecimalForSetpoint" &&
                                            element.Name.ToLower().Contains("compartment") && element.Name.ToLower().Contains("setpoint"))
                                        {
                                            if (!isDecimalDisplayed &&
                                                element.Name.ToLower().Contains("compartment") && element.Name.ToLower().Contains("setpoint"))
                                            {
                                                dValue = Math.Round(dValue);
                                                element.Value = string.Format(Utilities.culture, "{0:0}", dValue);
                                                strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                            }
                                            else
                                            {
                                                if (DCXFileFormat != Enumerations.DCXFormatType.DataLink)
                                                {
                                                    if (dValue > 0.05 && dValue < 0.1)
                                                    {
                                                        dValue = 0;
                                                    }
                                                    else
                                                    {
                                                        dValue = Math.Round(dValue, 1);
                                                    }
                                                }
                                                else
                                                {
                                                    dValue = Math.Round(dValue);
                                                }
                                                strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                            }
                                        }
                                        // Shutdown offsets are divided by 18 for display, so a
                                        // stored 36 shows as 2.
                                        if (element.Name == "FrozenShutdownOffset" || element.Name == "FreshShutdownOffset")
                                        {
                                            dValue = dValue / 18;
                                        }
                                        // Supply air limits are truncated to whole degrees,
                                        // DataLink setpoints rounded to whole, and other values to
                                        // one decimal, while EngineCoolantOverride keeps its two.
                                        // When the compartment-setpoint branch above already
                                        // replaced the token, the Replace below finds nothing to
                                        // change.
                                        if (element.Name.Contains("Supply Air Limit") || element.Name.Contains("SupplyAirLimit"))
                                        {
                                            dValue = (int)dValue;
                                        }
                                        else if (DCXFileFormat == Enumerations.DCXFormatType.DataLink && element.Name.ToLower().Contains("setpoint"))
                                        {
                                            dValue = Math.Round(dValue);
                                        }
                                        else if (element.Name != "EngineCoolantOverride")
                                        {
                                            dValue = Math.Round(dValue, 1);
                                        }
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                    }
                                }
                                else
                                {
                                    // Unparsable Celsius values are inserted as they are, except
                                    // FreshProtectHeat values reading off, which show Off with the
                                    // %Unit% token removed.
                                    if (element.Name == "FreshProtectHeatC1" || element.Name == "FreshProtectHeatC2")
                                    {
                                        if (element.Value == "off")
                                        {
                                            strElementText = strElementText.Replace("%" + SplitValue + "%", "Off");
                                            strElementText = strElementText.Replace("%Unit%", "");
                                            value = dValue;
                                            continue;
                                        }
                                    }
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                }
                            }
                            // Kept for PrepareSensorsList at the end.
                            value = dValue;
                        }
                        else if (element.Name == "EES Backpressure" && !string.IsNullOrEmpty(element.Unit))
                        {
                            // EES Backpressure is converted by unit pair with the factor 4.0147:
                            // with PSIG chosen, kPa or bars values are multiplied and labelled
                            // InH2O; with bars or kPa chosen, psig or inH2O values are divided and
                            // labelled kPa; otherwise the value is only rounded. 100 kPa with PSIG
                            // selected becomes 401.5 InH2O.
                            string Unit = "";
                            float fValue = 0;
                            if (float.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out fValue))
                            {
                                var kPAMaxRange = 4110.9272f;
                                if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.PSIG)
                                {
                                    if (element.Unit.ToUpper() == "KPA" || element.Unit.ToUpper() == "BARS")
                                    {
                                        fValue = (float)(fValue * 4.0147);
                                    }

                                    fValue = (float)Math.Round(fValue, 1);
                                    Unit = "InH2O";
                                }
                                else if ((element.Unit.ToUpper() == "PSIG" || element.Unit.ToUpper() == "INH2O") &&
                                         Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS)
                                {
                                    fValue = (float)(fValue / 4.0147);
                                    fValue = (float)Math.Round(fValue, 1);
                                    Unit = "kPa";
                                }
                                else if ((element.Unit.ToUpper() == "PSIG" || element.Unit.ToUpper() == "INH2O") &&
                                         Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
                                {
                                    fValue = (float)(fValue / 4.0147);
                                    fValue = (float)Math.Round(fValue, 1);
                                    Unit = "kPa";
                                }
                                else
                                {
                                    fValue = (float)Math.Round(fValue, 1);
                                    Unit = element.Unit;
                                }

                                // Readings at or above the limit for the displayed unit print Out
                                // of Range High and no unit.
                                if ((fValue >= 1024 && Unit == "kPa") || (Unit == "InH2O" && fValue >= Math.Round(kPAMaxRange, 1)))
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", "Out of Range High");
                                    strElementText = strElementText.Replace("%Unit%", string.Empty);
                                }
                                else
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", fValue.ToString());
                                    strElementText = strElementText.Replace("%Unit%", Unit);
                                }
                                value = fValue;
                            }
                        }
                        else if (element.Unit == "psig")
                        {
                            // Pressure Conversion
                            if (!string.IsNullOrEmpty(element.Value) && double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                            {
                                // psig readings are rounded to one decimal and, when bars or kPa
                                // is chosen, converted and rounded to two: 100 psig becomes 689.48
                                // kPa or 6.9 bars. SuctionPressure goes through its own converter,
                                // which applies the same factors.
                                if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                dValue = Convert.ToDouble(element.Value, Utilities.culture);
                                dValue = Math.Round(dValue, 1);

                                if (Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                                {
                                    if (element.Name == "SuctionPressure")
                                    {
                                        dValue = ConvertSuctionPressure(dValue);
                                    }
                                    else
                                    {
                                        dValue = ConvertPressure(dValue);
                                    }
                                    dValue = Math.Round(dValue, 2);
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                }
                                else
                                {
                                    dValue = Math.Round(dValue, 1);
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                }
                            }
                            else
                            {
                                // Unparsable pressure text is inserted as it is.
                                strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                            }
                            value = dValue;
                        }
                        else if (element.Type == "UInt_Date" ||
                                 element.Unit == "MM/dd/yyyy HH:mm:ss" ||
                                 element.Unit == "MM/dd/yyyy"
                            )
                        {
                            // Dates: an empty value clears the token and the loop continues. A
                            // value that does not parse becomes DateTime.MinValue through TryParse
                            // and prints as 01-01-0001 00:00:00 in month-first order.
                            if (string.IsNullOrEmpty(element.Value))
                            {
                                strElementText = strElementText.Replace("%" + SplitValue + "%", string.Empty);
                                continue;
                            }

                            DateTime dt;
                            DateTime.TryParse(element.Value, out dt);

                            // Headings of fields 24 and 22 show only the date part.
                            if (element.Name == "Heading")
                            {
                                if (field.ID == "24" || field.ID == "22")
                                {
                                    if (Members.DateUnit == Renritia.Common.Enumerations.Date.MMDDYYYY)
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("MM-dd-yyyy"));
                                    else if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("dd-MM-yyyy"));

                                    continue;
                                }
                            }

                            // Other dates show date and time in the user's chosen order with '-'
                            // separators.
                            if (Members.DateUnit == Renritia.Common.Enumerations.Date.MMDDYYYY)
                                strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("MM-dd-yyyy HH:mm:ss"));
                            else if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                                strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("dd-MM-yyyy HH:mm:ss"));

                            // Probe calibration time returns at once with tabs and the \C marker
                            // expanded, skipping the alignment and padding steps below.
                            if (element.Name == "TimeOfLastProbeCalibration")
                            {
                                strElementText = strElementText.Replace("\\t", "    ");
                                strElementText = strElementText.Replace("\\C", "                        ");
                                return strElementText;
                            }
                        }
                        else if (element.Unit == "Liters/Hr" || element.Unit == "Gallon/Hr" || element.Unit == "Liters" || element.Unit == "Gallon")
                        {
                            // Volumes and flow rates parse with InvariantCulture. -1 shows Not
                            // Installed and blanks the unit; otherwise the Celsius setting keeps
                            // liters and the other setting divides by 3.785 into gallons with two
                            // decimals, so 37.85 shows 10. element.Unit is rewritten, and the
                            // later %Unit% token prints the new unit.
                            float fvalue;
                            float.TryParse(element.Value, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out fvalue);

                            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.CELSIUS)
                            {
                                if (fvalue != -1)
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                    element.Unit = "Liters";
                                }
                                else if (fvalue == -1)
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", "Not Installed");
                                    element.Unit = "  ";
                                }
                            }
                            else
                            {
                                if (fvalue != -1)
                                {
                                    fvalue = (float)(fvalue / 3.785);
                                    fvalue = (float)Math.Round(fvalue, 2);
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", fvalue.ToString());
                                    element.Unit = "Gallon";
                                }
                                else if (fvalue == -1)
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", "Not Installed");
                                    element.Unit = "  ";
                                }
                            }
                        }
                        else
                        {
                            // A zero for these timers shows Off with no unit.
                            if (element.Name == "PerishMaxOffTime" ||
                                element.Name == "HighSpeedDelayCont" ||
                                element.Name == "HighSpeedDelaySS" ||
                                element.Name == "DoorOpenOverride"
                                )
                            {
                                if (element.Value == "0")
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", "Off");
                                    strElementText = strElementText.Replace("%Unit%", "");
                                    continue;
                                }
                            }

                            // Sensor-type fields 254 and 70: battery and fuel readings print one
                            // decimal unless the value carries the Out of Range or Off text, and
                            // an unparsable value prints 0.0. AC current always prints one
                            // decimal, damper position two, and everything else its raw text.
                            if (field.ID == "254" || field.ID == "70")
                            {
                                if (element.Text.Contains(LanguageReportText.GetOtherLanguageText("Battery DC Current")) ||
                                    element.Text.Contains(LanguageReportText.GetOtherLanguageText("Battery Voltage")) ||
                                    element.Text.Contains(LanguageReportText.GetOtherLanguageText("Fuel Level Sensor")))
                                {
                                    if (!element.Value.Contains(LanguageReportText.GetOtherLanguageText(OUT_OF_RANGE)) &&
                                        !element.Value.Contains(LanguageReportText.GetOtherLanguageText("Off")))
                                    {
                                        if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                            dValue = Convert.ToDouble(element.Value, Utilities.culture);
                                        dValue = Math.Round(dValue, 1);
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString("0.0", Utilities.culture));
                                    }
                                    else
                                    {
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                    }
                                }
                                else if (element.Text.Contains(LanguageReportText.GetOtherLanguageText("Total Unit AC Current")))
                                {
                                    if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                        dValue = Convert.ToDouble(element.Value, Utilities.culture);
                                    dValue = Convert.ToDouble(dValue, Utilities.culture);
                                    dValue = Math.Round(dValue, 1);
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString("0.0", Utilities.culture));
                                }
                                else
                                {
                                    // Converts the damper position to % value respecting culture.
                                    if (element.Name.Equals("Damper Position"))
                                    {
                                        if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                        {
                                            double dDmp = Math.Round(Convert.ToDouble(dValue, Utilities.culture), 2);
                                            strElementText = strElementText.Replace("%" + SplitValue + "%", dDmp.ToString("0.00", Utilities.culture));
                                        }
                                        else
                                        {
                                            strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                        }
                                    }
                                    else
                                    {
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                    }

                                    // For these other readings the value recorded for the sensor
                                    // list is the raw value rounded to one decimal, or 0 when it
                                    // does not parse.
                                    if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                        dValue = Math.Round(Convert.ToDouble(element.Value, Utilities.culture), 1);
                                }

                                value = dValue;
                            }
                            else
                            {
                                // City mode times are stored as minutes and shown as hours:minutes
                                // without zero padding: 90 shows 1:30 and 65 shows 1:5.
                                // element.Value is rewritten with that text.
                                if (!element.Name.Contains("Lockout"))
                                {
                                    if (element.Text.Contains(LanguageReportText.GetOtherLanguageText("City Mode Start")) || element.Text.Contains(LanguageReportText.GetOtherLanguageText("City Mode End")))
                                    {
                                        TimeSpan ts = new TimeSpan(0, 0, int.Parse(element.Value, NumberStyles.Any), 0, 0);
                                        int hours = (int)ts.TotalHours;
                                        element.Value = string.Format(Utilities.culture, "{0}:{1}", hours, ts.Minutes);
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                                        continue;
                                    }
                                }

                                // Any other value is inserted as it is.
                                strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                            }
                        }
                    }
                    else if (SplitValue.ToLower() == "unit" && !string.IsNullOrEmpty(element.Unit))
                    {
                        // %Unit% token: no unit after out-of-range, Off or Door Switch Delay
                        // values; °C becomes °F and psig becomes bars or KPa according to the
                        // user's settings. An element with an empty Unit falls to the
                        // sibling-element lookup below instead.
                        string strUnit = "";
                        if (element.Value != null && element.Value.Contains(LanguageReportText.GetOtherLanguageText(OUT_OF_RANGE)) ||
                            (element.Value == LanguageReportText.GetOtherLanguageText("Off") || element.Value == "Door Switch Delay"))
                            strUnit = "";
                        else if (element.Unit == "°C")
                        {
                            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                strUnit = "°F";
                            else

                                strUnit = element.Unit;
                        }
                        else if (element.Unit == "psig")
                        {
                            if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS)
                                strUnit = "bars";
                            else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
                                strUnit = "KPa";
                            else
                                strUnit = element.Unit;
                        }
                        else
                        {
                            strUnit = element.Unit;
                        }
                        strElementText = strElementText.Replace("%" + SplitValue + "%", strUnit);
                    }
                    else
                    {
                        // Any other token names a sibling element of the same field, whose value
                        // is inserted. While bShowFunctionalParamsAsLocked is set, FPLA, FPL1,
                        // FPL2 and lockout values other than KeypadLockout are overwritten with
                        // Locked on the element itself, so the change stays in the field.
                        IFieldElement FoundEle = field.GetFieldElements().Where(item => item.Name == SplitValue).FirstOrDefault();
                        if (FoundEle != null)
                        {
                            if ((FoundEle.Name.Contains("FPLA") ||
                                FoundEle.Name.Contains("FPL1") ||
                                FoundEle.Name.Contains("FPL2") ||
                                FoundEle.Name.ToLower().Contains("lockout")) &&
                                bShowFunctionalParamsAsLocked &&
                                FoundEle.Name != "KeypadLockout")
                            {
                                FoundEle.Value = "Locked";
                            }

                            double dValue = 0;
                            // Sibling temperatures, and the reason-code trigger value, are rounded
                            // to one decimal and converted to °F when chosen. An empty value
                            // leaves dValue at 0, so 0 (or 32 in Fahrenheit) is printed.
                            if (FoundEle.Unit == "°C" || (element.Name == "ReasonForUnitStarting" && element.Value.Contains("%Unit%") && FoundEle.Name == "ValueTriggerForReasonCode"))
                            {
                                if (!string.IsNullOrEmpty(FoundEle.Value))
                                {
                                    if (double.TryParse(FoundEle.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                        dValue = Convert.ToDouble(FoundEle.Value, Utilities.culture);
                                    dValue = Math.Round(dValue, 1);
                                }
                                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                {
                                    dValue = ConvertTemperature(dValue);
                                    if (element.Name == "ReasonForUnitStarting" && FoundEle.Name == "ValueTriggerForReasonCode")
                                    {

                                        // The reason-code trigger is cut, not rounded, to one
                                        // decimal: 41.99 becomes 41.9. The cut looks for '.' in
                                        // the text formatted with Utilities.culture.
                                        var stringValue = dValue.ToString("0.00", Utilities.culture);
                                        dValue = double.Parse(stringValue.Remove(stringValue.IndexOf('.') + 2), Utilities.culture);
                                    }

                                    // Same whole-number snapping as the maximum-temperature branch
                                    // above.
                                    if (element.Name.Contains("MaximumTempLock") ||
                                        element.Name.Contains("MaximumSetpointTemp") ||
                                        element.Name.Contains("Maximum Setpoint")
                                        )
                                    {
                                        if (Math.Round(dValue) <= 89.6)
                                        {
                                            dValue = Math.Round(dValue);
                                        }
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString("0.0", Utilities.culture));
                                    }
                                    else
                                    {
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString(Utilities.culture));
                                    }
                                }
                                else
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString(Utilities.culture));
                                }

                                value = dValue;
                            }
                            else if (FoundEle.Unit == "psig")
                            {
                                // Pressure Conversion
                                if (!string.IsNullOrEmpty(FoundEle.Value))
                                {
                                    // Sibling pressures are rounded to one decimal and converted
                                    // when bars or kPa is chosen, with no further rounding.
                                    if (double.TryParse(FoundEle.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                        dValue = Convert.ToDouble(FoundEle.Value, Utilities.culture);
                                    dValue = Math.Round(dValue, 1);
                                }
                                if (Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                                {
                                    dValue = ConvertPressure(dValue);
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString(Utilities.culture));
                                }
                                else
                                {
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString(Utilities.culture));
                                }
                                value = dValue;
                            }
                            else if (FoundEle.Type == "UInt_Date" ||
                                     FoundEle.Unit == "MM/dd/yyyy HH:mm:ss"
                                     )
                            {
                                // Sibling dates must parse; DateTime.Parse throws on anything
                                // else.
                                DateTime dt = new DateTime();
                                dt = DateTime.Parse(FoundEle.Value);
                                if (Members.DateUnit == Renritia.Common.Enumerations.Date.MMDDYYYY)
                                    strElementText = strElementText.Replace("%" + SplitValue + "%",
                                        dt.ToString("MM-dd-yyyy HH:mm:ss", Utilities.culture));
                                else if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("dd-MM-yyyy HH:mm:ss", Utilities.culture));
                            }
                            else if (element.Name == "EngineSpeed" && FoundEle.Name == "VeryEngineSpeed")
                            {
                                // VeryEngineSpeed 1 inserts the translated word Very and 0 inserts
                                // nothing.
                                if (FoundEle.Value == "0")
                                    FoundEle.Value = string.Empty;
                                else if (FoundEle.Value == "1")
                                    FoundEle.Value = LanguageReportText.GetOtherLanguageText("Very");
                                strElementText = strElementText.Replace("%" + SplitValue + "%", FoundEle.Value);
                            }
                            else
                            {
                                strElementText = strElementText.Replace("%" + SplitValue + "%", FoundEle.Value);
                            }
                        }
                        else
                        {
                            // With no such sibling the token is replaced by its own name, which
                            // removes the percent signs.
                            strElementText = strElementText.Replace("%" + SplitValue + "%", SplitValue);
                        }
                        nSplitStart = nSplitEnd - 1;
                    }
                }

                // In Delay to Open lines the text -1.0 is shown as the translated word Setpoint.
                if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("Delay to Open")))
                {
                    strElementText = strElementText.Replace("-1.0", LanguageReportText.GetOtherLanguageText("Setpoint"));
                }

                // Literal \t sequences in templates become four spaces.
                strElementText = strElementText.Replace("\\t", "    ");

                //align the data
                int allignIndex = strElementText.IndexOf("\\C");
                // \C marks where the label ends: the part before it is padded to a fixed width and
                // the marker removed. Non-event fields use 50 columns when isAllign and 40
                // otherwise, so Setpoint\C5.0 becomes Setpoint padded to 50 characters followed by
                // 5.0. Events use 40 columns only when isAllign; otherwise the marker becomes four
                // spaces and only some IDs are padded again.
                if (allignIndex != -1)
                {
                    if (field.Type == "Event")
                    {
                        if (isAllign)
                        {
                            strElementText = string.Format(Utilities.culture, "{0,-40}", strElementText.Substring(0, allignIndex)) + strElementText.Substring(allignIndex + 2);
                        }
                        else
                        {
                            strElementText = strElementText.Replace("\\C", "    ");
                            if (field.ID == "30" || field.ID == "28")
                            {
                                strElementText = AddBlankSpacetoParamText(strElementText, 41);
                            }
                            // For ID 40 the marker was already expanded, so allignIndex points at
                            // the first of its four spaces and the cut keeps two of them after
                            // padding to 40.
                            if (field.ID == "40")
                            {
                                strElementText = string.Format(Utilities.culture, "{0,-40}", strElementText.Substring(0, allignIndex)) + strElementText.Substring(allignIndex + 2);
                            }
                        }
                    }
                    else if (isAllign)
                    {
                        strElementText = string.Format(Utilities.culture, "{0,-50}", strElementText.Substring(0, allignIndex)) + strElementText.Substring(allignIndex + 2);
                    }
                    else
                    {
                        strElementText = string.Format(Utilities.culture, "{0,-40}", strElementText.Substring(0, allignIndex)) + strElementText.Substring(allignIndex + 2);
                    }
                }

                // The hidden TempElementToHoldKeyPadLockout element yields no text; it reads its
                // sibling KeypadLockout and sets bShowFunctionalParamsAsLocked, which affects
                // elements expanded after it, so it has to come before the lockout parameters of
                // the field.
                if (field.ID == "0" || field.ID == "76" || field.ID == "31" || field.ID == "999")
                {
                    if (element.Name == "TempElementToHoldKeyPadLockout")
                    {
                        // Recursive call through the name-based overload, which expands
                        // KeypadLockout within the same field.
                        if (GetTextForElement("KeypadLockout", field).Contains("Yes"))
                        {
                            bShowFunctionalParamsAsLocked = true;
                        }
                        else
                        {
                            bShowFunctionalParamsAsLocked = false;
                        }
                        strElementText = string.Empty;
                    }
                }

                // Sensor fields, and fields 254, 70 and 87, record the numeric reading at the
                // field's virtual time; value stays 0 in branches that do not set it.
                if (field.Type == "Sensor" || field.ID == "254" || field.ID == "70" || field.ID == "87")
                {
                    PrepareSensorsList(element.Name, DateTime.Parse(field.VirtualDateTime), value);
                }

                // Event-specific padding: AddBlankSpacetoParamText places the value at a fixed
                // column after the label's colon.
                if (field.Type == "Event" && field.ID == "16" && field.Abbreviation == "LS../HS..")
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 41);
                }
                if (field.Type == "Event" && field.ID == "37" && field.Abbreviation == "HM2")
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 36);
                }
                if (field.Type == "Event" && field.ID == "74" && field.Abbreviation == "CCM")
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 32);
                }
                // Revision lines for IDs 9 and 94: doubled words in the label are collapsed, the
                // value is aligned at column 60, and the version is cut, hardware at its first '.'
                // and software and firmware at the last. A value 1.2.3 shows as 1 for hardware and
                // 1.2 for software.
                if (field.Type == "Event" && (field.ID == "9" || field.ID == "94"))
                {
                    if (field.Abbreviation == "REV" || field.Abbreviation == "REV2")
                    {
                        if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("EES Module Software Software Revision")))
                        {
                            strElementText = strElementText.Replace(
                                LanguageReportText.GetOtherLanguageText("EES Module Software Software Revision"),
                                LanguageReportText.GetOtherLanguageText("EES Module Software Revision"));
                        }
                        else if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("EES Module Hardware Software Revision")))
                        {
                            strElementText = strElementText.Replace(
                                LanguageReportText.GetOtherLanguageText("EES Module Hardware Software Revision"),
                                LanguageReportText.GetOtherLanguageText("EES Module Hardware Revision"));
                        }
                        else if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("EES Module Firmware Software Revision")))
                        {
                            strElementText = strElementText.Replace(
                                LanguageReportText.GetOtherLanguageText("EES Module Firmware Software Revision"),
                                LanguageReportText.GetOtherLanguageText("EES Module Firmware Revision"));
                        }
                        strElementText = AddBlankSpacetoParamText(strElementText, 60);
                        if (strElementText.StartsWith(LanguageReportText.GetOtherLanguageText("EES Module Hardware")))
                        {
                            strElementText = strElementText.Substring(0, strElementText.IndexOf('.'));
                        }
                        else if (strElementText.StartsWith(LanguageReportText.GetOtherLanguageText("EES Module Software")) ||
                                 strElementText.StartsWith(LanguageReportText.GetOtherLanguageText("EES Module Firmware")))
                        {
                            strElementText = strElementText.Substring(0, strElementText.LastIndexOf('.'));
                        }
                    }
                }
                // Controller information events 0 and 76 with a CIG abbreviation get the same
                // revision handling, or padding at 41 (60 for serial number and TestRel), and are
                // then indented by four spaces; heading elements keep their text.
                if (field.Type == "Event" && (field.ID == "0" || field.ID == "76"))
                {
                    if (field.Abbreviation.StartsWith("CIG") && !element.Name.Contains("Heading"))
                    {
                        if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("Software Revision")))
                        {
                            if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("EES Module Software Software Revision")))
                            {
                                strElementText = strElementText.Replace(
                                    LanguageReportText.GetOtherLanguageText("EES Module Software Software Revision"),
                                    LanguageReportText.GetOtherLanguageText("EES Module Software Revision"));
                            }
                            else if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("EES Module Hardware Software Revision")))
                            {
                                strElementText = strElementText.Replace(
                                    LanguageReportText.GetOtherLanguageText("EES Module Hardware Software Revision"),
                                    LanguageReportText.GetOtherLanguageText("EES Module Hardware Revision"));
                            }
                            else if (strElementText.Contains(LanguageReportText.GetOtherLanguageText("EES Module Firmware Software Revision")))
                            {
                                strElementText = strElementText.Replace(
                                    LanguageReportText.GetOtherLanguageText("EES Module Firmware Software Revision"),
                                    LanguageReportText.GetOtherLanguageText("EES Module Firmware Revision"));
                            }

                            strElementText = AddBlankSpacetoParamText(strElementText, 60);
                            if (strElementText.TrimStart().StartsWith(LanguageReportText.GetOtherLanguageText("EES Module Hardware")))
                            {
                                strElementText = strElementText.Substring(0, strElementText.IndexOf('.'));
                            }
                            else if (strElementText.TrimStart().StartsWith(LanguageReportText.GetOtherLanguageText("EES Module Software")) ||
                                     strElementText.TrimStart().StartsWith(LanguageReportText.GetOtherLanguageText("EES Module Firmware")))
                            {
                                strElementText = strElementText.Substring(0, strElementText.LastIndexOf('.'));
                            }
                        }
                        else
                        {
                            if (field.Type == "Event")
                            {
                                if (field.ID == "76" || field.ID == "0" || field.ID == "80")
                                {
                                    if (element.Name.Contains("ControllerSerialNumber") || element.Name.Contains("TestRel"))
                                    {
                                        strElementText = AddBlankSpacetoParamText(strElementText, 60);
                                    }
                                    else
                                    {
                                        strElementText = AddBlankSpacetoParamText(strElementText, 41);
                                    }
                                }
                                else
                                {
                                    strElementText = AddBlankSpacetoParamText(strElementText, 41);
                                }
                            }
                            else
                            {
                                strElementText = AddBlankSpacetoParamText(strElementText, 41);
                            }
                        }
                        strElementText = "    " + strElementText;
                    }
                }
                // Serial numbers on event 80 are aligned at column 60.
                if (field.Type == "Event" && field.ID == "80" && element.Name.Contains("ControllerSerialNumber"))
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 60);
                }
                if (field.Type == "Event" && field.ID == "22" && field.Abbreviation == "ND")
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 41);
                }
                if (field.Type == "Event" && (field.ID == "72" || field.ID == "8"))
                {
                    if (strElementText.StartsWith("Alarm"))
                    {
                        strElementText = AddBlankSpacetoParamText(strElementText, 41);
                    }
                }
                // Both controller information headings show the same translated title.
                if (field.Type == "Event" && field.ID == "76" && strElementText == LanguageReportText.GetOtherLanguageText("Controller Information General 2"))
                {
                    strElementText = LanguageReportText.GetOtherLanguageText("Controller Information General");
                }
                if (field.Type == "Event" && field.ID == "15" && field.Name == "UnitModeChanged")
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 41);
                }
                if (field.Type == "Event" && field.ID == "77" && field.Name == "Run Switch Monitor Change Event")
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 41);
                }

                if ((field.Type == "Event") && field.ID == "5" && field.Name == "Compartment1SetPtChanged")
                {
                    strElementText = AddBlankSpacetoParamText(strElementText, 41);
                }

                // Pulsed-state lines drop their On and Off words.
                if (field.Type == "Event" && field.ID == "16" && element.Name == "LIVPulsedState" && element.Value.Contains("In Pulsed State"))
                {
                    strElementText = strElementText.Replace("On", "");
                    strElementText = strElementText.Replace("Off", "");
                }

                return strElementText;
            }
            // Null for elements with no text template.
            return null;
        }

        /// <summary>
        /// Adds the blank spaceto param text.
        /// </summary>
        /// <param name="elementText">The element text.</param>
        /// <param name="totalLength">Length of the total.</param>
        /// <returns></returns>
        public static string AddBlankSpacetoParamText(string elementText, int totalLength)
        {
            // Aligns name: value text so the value starts at column totalLength by padding the
            // name and its colon with spaces; Mode: Cool with 41 gives Mode: followed by 36 spaces
            // and then Cool.
            string finalText = elementText.Trim();
            try
            {
                // Replace removes every \t sequence in the text, not only the leading one.
                if (finalText.StartsWith("\\t"))
                {
                    finalText = finalText.Replace("\\t", "");
                }
                // Only text with a colon after its first character is changed; text without one
                // comes back trimmed.
                if (finalText.IndexOf(":") > 0)
                {
                    //Break the string to name and value
                    string[] str = finalText.Split(':');
                    // Only the parts before and after the first colon are kept, so Time: 10:15
                    // becomes the padded Time: followed by 10.
                    string strFirst = str[0].Trim();
                    string strSecond = str[1].Trim();

                    strFirst = strFirst + ":";

                    //Now insert the blank space
                    strFirst = strFirst.PadRight(totalLength);

                    finalText = strFirst + strSecond;
                }
            }
            catch { }
            // Any exception leaves the text as it stood when it occurred.
            return finalText;
        }

        #region Methods for Summit

        /// <summary>
        /// Gets the text for element.
        /// </summary>
        /// <param name="element">The field element.</param>
        /// <returns>Final text concatenated using SplitValue</returns>
        public static string GetTextForElementForSummit(FieldElement element)
        {
            // Simpler expansion for Summit reports: no translation and no °F conversion
            // (temperatures are only rounded, DataLink setpoints to whole numbers), pressure
            // conversion with one decimal, dates and units. Only %Value% and %Unit% tokens are
            // substituted, and \C markers simply become four spaces.
            string strElementText = element.Text;
            if (!string.IsNullOrEmpty(strElementText))
            {
                int nSplitStart = 0, nSplitEnd;

                while (true)
                {
                    string SplitValue = string.Empty;
                    nSplitStart = strElementText.IndexOf('%') + 1;
                    if (nSplitStart == 0)
                        break;

                    nSplitEnd = strElementText.IndexOf('%', nSplitStart);
                    if (nSplitEnd == -1 || nSplitStart == -1)
                        break;
                    SplitValue = strElementText.Substring(nSplitStart, (nSplitEnd - nSplitStart));
                    if (SplitValue.ToLower() == "value")
                    {
                        double dValue = 0;
                        if (element.Unit == "°C" && element.Name != "ReasonForUnitStarting")
                        {
                            if (!string.IsNullOrEmpty(element.Value) && double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                            {
                                if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                    dValue = Convert.ToDouble(element.Value, Utilities.culture);
                                dValue = Math.Round(dValue, 1);

                                // DataLink setpoints show whole numbers, other temperatures one
                                // decimal.
                                if ((DCXFileFormat == Enumerations.DCXFormatType.DataLink) && element.Name.ToLower().Contains("setpoint"))
                                {
                                    dValue = Math.Round(dValue);
                                }
                                else
                                {
                                    dValue = Math.Round(dValue, 1);
                                }
                                strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                            }
                            else
                            {
                                strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                            }
                        }
                        else if (element.Unit == "psig")
                        {
                            // Pressure Conversion
                            if (!string.IsNullOrEmpty(element.Value) && double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                            {
                                if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                dValue = Convert.ToDouble(element.Value, Utilities.culture);
                                dValue = Math.Round(dValue, 1);
                                if (Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                                {
                                    if (element.Name == "SuctionPressure")
                                    {
                                        dValue = ConvertSuctionPressure(dValue);
                                    }
                                    else
                                    {
                                        dValue = ConvertPressure(dValue);
                                    }
                                    dValue = Math.Round(dValue, 1);
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                }
                                else
                                {
                                    dValue = Math.Round(dValue, 1);
                                    strElementText = strElementText.Replace("%" + SplitValue + "%", dValue.ToString());
                                }
                            }
                            else
                            {
                                strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                            }
                        }
                        else if (element.Type == "UInt_Date" || element.Unit == "MM/dd/yyyy HH:mm:ss" || element.Unit == "MM/dd/yyyy")
                        {
                            // An empty date clears the token; otherwise DateTime.Parse must
                            // succeed, and headings show only the date.
                            if (string.IsNullOrEmpty(element.Value))
                                strElementText = strElementText.Replace("%" + SplitValue + "%", string.Empty);
                            if (!string.IsNullOrEmpty(element.Value))
                            {
                                DateTime dt = new DateTime();
                                dt = DateTime.Parse(element.Value);
                                if (element.Name == "Heading")
                                {
                                    if (Members.DateUnit == Renritia.Common.Enumerations.Date.MMDDYYYY)
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("MM-dd-yyyy"));
                                    else if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("dd-MM-yyyy"));
                                }
                                else
                                {
                                    if (Members.DateUnit == Renritia.Common.Enumerations.Date.MMDDYYYY)
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("MM-dd-yyyy HH:mm:ss"));
                                    else if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                                        strElementText = strElementText.Replace("%" + SplitValue + "%", dt.ToString("dd-MM-yyyy HH:mm:ss"));
                                }

                            }
                        }
                        else
                        {
                            strElementText = strElementText.Replace("%" + SplitValue + "%", element.Value);
                        }

                    }
                    else if (SplitValue.ToLower() == "unit")
                    {
                        if (!string.IsNullOrEmpty(element.Unit))
                        {
                            string strUnit = "";
                            // Same unit rules as in GetTextForElement: no unit after out-of-range
                            // or Off values, °F and bars/KPa per the user's settings.
                            if ((element.Value != null && element.Value.Contains(LanguageReportText.GetOtherLanguageText(OUT_OF_RANGE))) ||
                                element.Value == LanguageReportText.GetOtherLanguageText("Off"))
                                strUnit = "";
                            else if (element.Unit == "°C")
                            {
                                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                    strUnit = "°F";
                                else
                                    strUnit = element.Unit;
                            }
                            else if (element.Unit == "psig")
                            {
                                if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS)
                                    strUnit = "bars";
                                else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
                                    strUnit = "KPa";
                                else
                                    strUnit = element.Unit;
                            }
                            else
                            {
                                strUnit = element.Unit;
                            }
                            strElementText = strElementText.Replace("%" + SplitValue + "%", strUnit);
                        }
                    }
                }

                strElementText = strElementText.Replace("\\t", "    ");

                //align the data
                if (strElementText.IndexOf("\\C") != -1)
                {
                    strElementText = strElementText.Replace("\\C", "    ");
                }

                return strElementText;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Determines whether the field ID belongs to the configuration fields of the current file format.
        /// </summary>
        /// <param name="id">The field ID.</param>
        /// <returns></returns>
        public static bool FindField(string id)
        {
            // A null ID never matches.
            if (id == null)
                return false;

            string[] fieldIds = null;
            // Each format has its own set of field IDs; every format other than Renritia and
            // Advanced uses the last set. GetTextForElement(string, Field) passes the result on as
            // the isAllign flag.
            if (DCXFileFormat == Enumerations.DCXFormatType.Renritia)
            {
                fieldIds = new string[] { "0", "1", "2", "3", "4", "70" };
            }
            else if (DCXFileFormat == Enumerations.DCXFormatType.Advanced)
            {
                fieldIds = new string[] { "0", "35", "41", "31", "36", "47", "49", "54", "70", "88", "11", "37", "64", "97", "98", "102", "103" };
            }
            else
            {
                fieldIds = new string[] { "0", "35", "41", "31", "36", "47", "49", "54", "70", "88", "14", "37", "64" };
            }

            // Linear scan over the short ID list.
            foreach (string fieldId in fieldIds)
            {
                if (fieldId == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Rounds the number to the nearest half.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static float RoundToHalf(float number)
        {
            // Snaps to the nearest half by the fraction left after truncation: below 0.25 down,
            // below 0.75 to .5, otherwise up. 3.2 gives 3, 3.3 gives 3.5, 3.8 gives 4. For
            // negative numbers the fraction is negative, so the result is the truncated whole
            // part: -3.7 gives -3.
            int wholePart = (int)number;
            float fraction = number - wholePart;
            if (fraction < 0.25)
                return wholePart;
            if (fraction < 0.75)
                return wholePart + 0.5f;
            return wholePart + 1f;
        }

        /// <summary>
        /// Converts the compressor restart offset to Fahrenheit delta.
        /// </summary>
        /// <param name="temperature">The temperature.</param>
        /// <returns></returns>
        private static double ConvertCompRestartOffset(ref double temperature)
        {
            // Scales by 1.8 through float and then keeps one decimal by inspecting the digits of
            // its text: when the second decimal digit is 7, 8 or 9 the first two decimals are
            // rounded to one, otherwise the first decimal is kept and the rest dropped. 1.1 gives
            // 1.98 and then 2.0; 1.5 gives 2.7. The result is written back through the ref
            // argument and also returned.
            List<string> roundUpDigits = new List<string>();
            string[] roundUpValues = { "7", "8", "9" };

            temperature = (float)(1.8 * temperature);
            // Only a text form containing '.' is adjusted; a value whose current-culture text has
            // no '.' passes through as the scaled value.
            if (temperature.ToString().Contains("."))
            {
                string[] parts = temperature.ToString().Split('.');
                if (parts.Length >= 2 && parts[1].Length >= 2)
                {
                    roundUpDigits.AddRange(roundUpValues);
                    if (roundUpDigits.Contains(parts[1].Substring(1, 1)))
                    {
                        // The two-decimal prefix is parsed with Utilities.culture and rounded to
                        // one decimal.
                        double.TryParse(Math.Round(double.Parse(parts[0] + "." + parts[1].Substring(0, 2), Utilities.culture), 1).ToString(),
                            NumberStyles.Number, Utilities.culture, out temperature);
                    }
                    else
                    {
                        double.TryParse(parts[0] + "." + parts[1].Substring(0, 1), NumberStyles.Number, Utilities.culture, out temperature);
                    }
                }
            }
            return temperature;
        }

        /// <summary>
        /// get the data from database for the specified element name
        /// </summary>
        /// <param name="strElementName">ElementName</param>
        /// <param name="Field">Points to current field</param>
        /// <returns></returns>
        public static string GetTextForElement(string strElementName, Field field)
        {
            // Finds the named element in the field and expands it with the alignment flag taken
            // from FindField for the field's ID; returns null when the field has no name or the
            // element is absent.
            if (string.IsNullOrEmpty(field.Name))
                return null;

            bool Perishflag = FindField(field.ID);
            foreach (FieldElement element in field.GetFieldElements())
            {
                if (element.Name == strElementName)
                {
                    return GetTextForElement(element, field, Perishflag);
                }
            }
            return null;
        }
        #endregion

        #region Tabular View
        /// <summary>
        /// Gets the all data.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <returns></returns>
        public static int GetAllData(out List<Field> Fieldslist)
        {
            // In-memory scan keeping the fields whose actual time passes the shared DateFilter.
            Fieldslist = new List<Field>();
            for (int i = 0; i < xdcxData.XDCXFieldslist.Count; i++)
            {
                Field tmpfield = xdcxData.XDCXFieldslist[i] as Field;
                if (DateFilter.IsFieldWithinDateFilter(tmpfield.ActualDateTime))
                {
                    Fieldslist.Add(tmpfield);
                }
            }
            return Fieldslist.Count;
        }

        /// <summary>
        /// Gets the data by date.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="_datefilter">The _datefilter.</param>
        /// <returns></returns>
        public static int GetDataByDate(out List<Field> Fieldslist, DateFilter _datefilter)
        {
            // AllDate uses the two-parameter query bounded by the argument's range; any other
            // filter type uses the four-parameter GetData.
            if (DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                return GetAllData("GetDataForAllData", out Fieldslist, _datefilter);
            }
            else
            {
                return GetData("GetDataByDate", out Fieldslist, _datefilter);
            }
        }


        /// <summary>
        /// Gets the data by date.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="_datefilter">The _datefilter.</param>
        /// <returns></returns>
        public static int GetAllDataForTabView(out List<Field> Fieldslist, DateFilter _datefilter)
        {
            // With AllDate the query runs with an empty parameter array; otherwise it is bounded
            // by the argument's range.
            if (DateFilter.DateFilterType == Enumerations.DateFilterType.AllDate)
            {
                SQLiteParameter[] pParamArr =
                                         {

                                         };

                return DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetAllDataTabViewAllDateRange"), pParamArr, out Fieldslist);
            }
            else
            {
                SQLiteParameter[] pParamArr = {
                                             new SQLiteParameter("FromDateTime",DbType.Double),
                                             new SQLiteParameter("ToDateTime",DbType.Double)
                                              };

                pParamArr[0].Value = _datefilter.FromDate.ToOADate();
                pParamArr[1].Value = _datefilter.ToDate.ToOADate();

                return DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetAllDataTabViewDateRange"), pParamArr, out Fieldslist);
            }
        }

        /// <summary>
        /// Gets the data by date for excel.
        /// </summary>
        /// <param name="Fieldslist">The fieldslist.</param>
        /// <param name="_datefilter">The _datefilter.</param>
        /// <returns></returns>
        public static int GetDataByDateForExcel(out List<Field> Fieldslist, DateFilter _datefilter)
        {
            // Four-parameter query variant used for Excel export, through GetData.
            return GetData("GetDataByDateForExcel", out Fieldslist, _datefilter);
        }

        public static void LoadDataTableForTabularView()
        {
            // Builds the table in a fixed order: date columns and one row per distinct actual
            // second, then setpoint, sensor and event, and compartment-mode columns. The whole
            // build sits in one try block, so an exception leaves whatever was filled so far in
            // TabularViewTable.
            TabularViewTable = new DataTable();
            try
            {
                DataColumn dateColumn = new DataColumn("Virtual Date Time");
                DataColumn timeColumn = new DataColumn("Actual Date Time");

                TabularViewTable.Columns.Add(dateColumn);
                TabularViewTable.Columns.Add(timeColumn);

                List<DateTime> virtualDateList, actualDateList;
                GetDates(out virtualDateList, out actualDateList);
                // Sorts the shared DistinctVirtualDates list in place, since GetDates returns that
                // list itself; BinarySearch below needs this order.
                virtualDateList.Sort();
                // Builds VirtualDateRowDict, pairing the two lists by position.
                populateDic(actualDateList, virtualDateList);

                int rowIndex = -1;

                // A row is appended whenever a new row index appears, and each row gets the dates
                // of the first virtual time mapped to it; the guard writes the dates only once the
                // row exists.
                foreach (DateTime dt in VirtualDateRowDict.Keys)
                {
                    if (rowIndex != VirtualDateRowDict[dt])
                    {
                        rowIndex = VirtualDateRowDict[dt];
                        // Position of this virtual time in the sorted list; both date lists are
                        // indexed with it.
                        int id = virtualDateList.BinarySearch(dt);

                        DataRow newDataRow = TabularViewTable.NewRow();

                        TabularViewTable.Rows.Add(newDataRow);

                        if (TabularViewTable.Rows.Count > rowIndex)
                        {
                            TabularViewTable.Rows[rowIndex]["Actual Date Time"] = actualDateList[id].ToString();
                            TabularViewTable.Rows[rowIndex]["Virtual Date Time"] = virtualDateList[id].ToString();
                        }
                    }
                }

                InsertSetpoints();
                InsertSensorsEvents();
                InsertCompartmentMode();
            }

            catch (Exception)
            {
            }
        }

        public static void LoadDataTableForTabularZAX()
        {
            // ZAX view: one row per actual date with Date and Time columns in the user's date
            // order, then the IO-dump and alarm columns from InsertZAXSensors, which fills row i
            // from the i-th query result.
            TabularViewTable = new DataTable();
            DataColumn dateColumn = new DataColumn("Date");
            DataColumn timeColumn = new DataColumn("Time");

            TabularViewTable.Columns.Add(dateColumn);
            TabularViewTable.Columns.Add(timeColumn);

            List<DateTime> virtualDateList, actualDateList;
            GetDates(out virtualDateList, out actualDateList);
            string date = "";
            for (int i = 0; i < actualDateList.Count; i++)
            {
                DataRow newDataRow = TabularViewTable.NewRow();

                TabularViewTable.Rows.Add(newDataRow);

                if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                    date = Convert.ToDateTime(actualDateList[i]).ToString("dd-MM-yyyy");
                else
                    date = Convert.ToDateTime(actualDateList[i]).ToString("MM-dd-yyyy");

                TabularViewTable.Rows[i]["Date"] = date;
                TabularViewTable.Rows[i]["Time"] = Convert.ToDateTime(actualDateList[i]).ToString("HH:mm:ss");
            }

            InsertZAXSensors();
        }

        private static void populateDic(List<DateTime> ActualDatesList, List<DateTime> VirtualDatesList)
        {
            // Assigns row numbers by walking the two lists in step: each actual time is truncated
            // to whole seconds, and the row number rises only when it differs from the previous
            // entry's. Actual times 10:00:00.2, 10:00:00.7 and 10:00:01 give rows 0, 0 and 1. A
            // repeated virtual time keeps its first row, and VirtualDatesList must be at least as
            // long as ActualDatesList.
            VirtualDateRowDict = new Dictionary<DateTime, int>();
            bool firstMove = true;

            DateTime tempDatetime = new DateTime();

            int rowIdx = -1;

            for (int i = 0; i < ActualDatesList.Count; i++)
            {
                DateTime virtualDateTemp = VirtualDatesList[i];
                DateTime actualDateTemp = ActualDatesList[i];
                DateTime actualDate = new DateTime(actualDateTemp.Year, actualDateTemp.Month, actualDateTemp.Day, actualDateTemp.Hour, actualDateTemp.Minute, actualDateTemp.Second);

                // The first entry always opens row 0.
                if (firstMove)
                {
                    rowIdx++;
                    firstMove = false;
                }
                else
                {
                    if (tempDatetime != actualDate)
                        rowIdx++;
                }

                if (!VirtualDateRowDict.ContainsKey(virtualDateTemp))
                {
                    VirtualDateRowDict.Add(virtualDateTemp, rowIdx);
                }
                tempDatetime = actualDate;
            }
        }


        private static void InsertSetpoints()
        {
            // Adds one column per enabled, visible setpoint, its DefaultValue set to (°C), and
            // fills it as a step series: each value is written at its row and carried forward to
            // the next change. With six rows and values 4 at row 2 and 6 at row 4, the column
            // reads empty, empty, 4, 4, 6, 6.
            strSetPoint strSetP = new strSetPoint();
            while (SetPointFilter.GetNextEnableAndVisibleSetpoint(Enumerations.GraphType.AllSensors, out strSetP))
            {
                string elementName = GetSetPointName(strSetP.Number);
                DataColumn column = new DataColumn(strSetP.Acronym);
                TabularViewTable.Columns.Add(column);

                TabularViewTable.Columns[strSetP.Acronym].DefaultValue = "(°C)";
                int previousAvailableRow = int.MaxValue;
                string previousAlreadyUsedValue = string.Empty;
                string previousUnusedValue = "";
                bool updateInitialCell = true;

                List<Field> Fieldslist = null;
                //set point
                CData.GetElementData(elementName, out Fieldslist);
                foreach (Field field in Fieldslist)
                {
                    FieldElement[] tmpSection = (FieldElement[])field.Element;
                    if (tmpSection != null)
                    {
                        for (int i = 0; i < tmpSection.Length; i++)
                        {
                            if (VirtualDateRowDict.ContainsKey(DateTime.Parse(field.VirtualDateTime)))
                            {
                                FieldElement foundElement = tmpSection[i];
                                if (VirtualDateRowDict.ContainsKey(DateTime.Parse(field.VirtualDateTime)))
                                {
                                    int nRow = VirtualDateRowDict[DateTime.Parse(field.VirtualDateTime)];
                                    // First value: the rows before it get the empty initial value.
                                    if (updateInitialCell && nRow != 0)
                                    {
                                        for (int row = 0; row < nRow; row++)
                                        {
                                            TabularViewTable.Rows[row][column] = previousUnusedValue;
                                        }
                                    }
                                    else if (previousAvailableRow != int.MaxValue)
                                    {
                                        // Later values: rows after the previous value's row and
                                        // before this one repeat the previous value.
                                        for (int row = previousAvailableRow + 1; row < nRow; row++)
                                        {
                                            TabularViewTable.Rows[row][column] = previousAlreadyUsedValue;
                                        }
                                    }

                                    TabularViewTable.Rows[nRow][column] = foundElement.Value;

                                    // After the last element of a field the value is copied to
                                    // every following row; a later field then overwrites from its
                                    // own row on.
                                    if (i == (tmpSection.Length - 1) && nRow != (TabularViewTable.Rows.Count - 1))
                                    {
                                        for (int row = nRow + 1; row < TabularViewTable.Rows.Count; row++)
                                        {
                                            TabularViewTable.Rows[row][column] = foundElement.Value;
                                        }
                                    }
                                    previousAvailableRow = nRow;
                                    previousAlreadyUsedValue = foundElement.Value;
                                    updateInitialCell = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exchange sort by OrderNumber converted with Convert.ToInt32, so every OrderNumber must
        /// convert to an integer. It reorders the given array in place and returns that same array.
        /// </summary>
        private static IFieldElement[] SortIFieldElement(IFieldElement[] tmpSection)
        {
            IFieldElement[] sortedElements = tmpSection;
            IFieldElement tmpEle = null;

            if (sortedElements != null)
            {
                for (int i = 0; i < tmpSection.Length - 1; i++)
                {
                    for (int j = i + 1; j < tmpSection.Length; j++)
                    {
                        if (Convert.ToInt32(sortedElements[i].OrderNumber) > Convert.ToInt32(sortedElements[j].OrderNumber))
                        {
                            tmpEle = sortedElements[j];
                            sortedElements[j] = sortedElements[i];
                            sortedElements[i] = tmpEle;
                        }
                    }
                }
            }
            return sortedElements;
        }

        private static void InsertSensorsEvents()
        {

            // Fills sensor and event cells for every field in StartDate to EndDate whose virtual
            // time has a row, then orders columns by the configured display order.
            StringBuilder sb = null;

            List<Field> Fieldslist;
            DateFilter dateFilter = new DateFilter();
            dateFilter.SetDateFilter(StartDate, EndDate, Enumerations.DateFilterType.DateRange);
            // When the shared DateFilter is AllDate, GetAllDataForTabView runs without this local
            // range.
            int index = GetAllDataForTabView(out Fieldslist, dateFilter);
            for (int i = 0; i < index; i++)
            {
                // Each field is handled in its own try block, so a field that throws is skipped
                // and the others still fill.
                try
                {
                    Field field = Fieldslist[i];
                    if (field.Element != null && VirtualDateRowDict.ContainsKey(DateTime.Parse(field.VirtualDateTime)))
                    {
                        // Fields 70 and 87 in .zdx files add one column per enabled, non-heading
                        // element, defaulting to its abbreviation, and write the raw value.
                        if (field.ID == "70" || field.ID == "87")
                        {
                            if (!string.IsNullOrEmpty(FileName) && Path.GetExtension(FileName).ToLower() == ".zdx")
                            {
                                foreach (FieldElement Element in (FieldElement[])field.GetFieldElements())
                                {
                                    string colName = Element.Name;
                                    if (Element.Enable && !Element.Name.Contains("Heading"))
                                    {
                                        if (!TabularViewTable.Columns.Contains(colName))
                                        {
                                            DataColumn dataColumn = new DataColumn(colName);
                                            TabularViewTable.Columns.Add(dataColumn);
                                            TabularViewTable.Columns[colName].DefaultValue = Element.Abbrevation;
                                        }

                                        int rowNumber = VirtualDateRowDict[DateTime.Parse(field.VirtualDateTime)];
                                        if (rowNumber < TabularViewTable.Rows.Count)
                                        {
                                            TabularViewTable.Rows[rowNumber][colName] = Element.Value;
                                        }
                                    }
                                }
                            }
                        }
                        // Sensor field 254 adds one column per enabled element with its unit as
                        // default; cells hold numbers, int.MaxValue for Out of Range, 0 when the
                        // value is null or does not parse.
                        if (field.ID == "254")
                        {
                            foreach (FieldElement Element in (FieldElement[])field.GetFieldElements())
                            {
                                if (Element.Name != null && Element.Enable)
                                {
                                    string colName = Element.Name;
                                    if (!TabularViewTable.Columns.Contains(colName))
                                    {
                                        DataColumn dataColumn = new DataColumn(colName);
                                        TabularViewTable.Columns.Add(dataColumn);
                                        TabularViewTable.Columns[colName].DefaultValue = Element.Unit;
                                    }
                                    double dValue = 0;
                                    if (Element == null)
                                    {
                                        dValue = 0;
                                    }
                                    else if (Element.Value != null)
                                    {
                                        if (Element.Value.Contains(OUT_OF_RANGE))
                                        {
                                            dValue = int.MaxValue;
                                        }
                                        else if (double.TryParse(Element.Value, NumberStyles.Number, Utilities.culture, out dValue))
                                            dValue = Convert.ToDouble(Element.Value, Utilities.culture);
                                    }

                                    int rowNumber = VirtualDateRowDict[DateTime.Parse(field.VirtualDateTime)];
                                    if (rowNumber < TabularViewTable.Rows.Count)
                                    {
                                        TabularViewTable.Rows[rowNumber][colName] = dValue;
                                    }

                                }
                            }
                        }
                        else if (field.ID != "254")
                        {
                            // Every other field, and field 70 only for DCX files, goes into a
                            // single Events column when the event is visible.
                            if (field.ID != "70" || Utilities.glblnIsDCXFile)
                            {
                                if (EventFilter.GetEventVisibility(int.Parse(field.ID)) == false)
                                    continue;
                                strEvents evtName = EventFilter.GetEvent(int.Parse(field.ID));
                                if (!TabularViewTable.Columns.Contains("Events"))
                                {
                                    DataColumn dataColumn = new DataColumn("Events");
                                    TabularViewTable.Columns.Add(dataColumn);
                                }

                                int rowNumber = VirtualDateRowDict[DateTime.Parse(field.VirtualDateTime)];
                                if (TabularViewTable.Rows.Count > rowNumber)
                                {
                                    // Setpoint-change events (ID 5) replace the cell with
                                    // id,SPn:value; entries for each changed compartment setpoint.
                                    // Other events append id,abbreviation; to what is already
                                    // there, with CIG2 on event 76 written as CIG.
                                    if (field.ID == "5")
                                    {
                                        sb = new StringBuilder();
                                        foreach (FieldElement Element in field.Element)
                                        {
                                            if (Element.Text != null && Element.Text.Contains("Changed"))
                                            {
                                                if (Element.Name.Contains("Compartment1SetPointTemp"))
                                                {
                                                    Element.Abbrevation = "SP1";
                                                }
                                                else if (Element.Name.Contains("Compartment2SetPointTemp"))
                                                {
                                                    Element.Abbrevation = "SP2";
                                                }
                                                else if (Element.Name.Contains("Compartment3SetPointTemp"))
                                                {
                                                    Element.Abbrevation = "SP3";
                                                }
                                                sb.Append(evtName.ID.ToString() + "," + Element.Abbrevation + ":" + Element.Value + ";");
                                            }
                                        }
                                        TabularViewTable.Rows[rowNumber]["Events"] = sb;

                                    }
                                    else
                                    {
                                        string evtAbbrevation = field.Abbreviation;
                                        if (field.ID == "76" && field.Abbreviation == "CIG2")
                                        {
                                            evtAbbrevation = "CIG";
                                        }
                                        DataRow tableRow = TabularViewTable.Rows[rowNumber];
                                        tableRow["Events"] = tableRow["Events"] + evtName.ID.ToString() + "," + evtAbbrevation + ";";
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Moves the configured columns to the front in display order; columns absent from the
            // table are skipped, and a failure leaves the current order.
            try
            {
                List<ChildElement> ordernNumbers;
                if (DCXFileFormat == Enumerations.DCXFormatType.Renritia)
                {
                    ordernNumbers = MasterXMLReader.GetDependencyParametersWithDisplayOrder("ZenithSensorDisplayOrderReports");
                }
                else
                {
                    ordernNumbers = MasterXMLReader.GetDependencyParametersWithDisplayOrder("AdvanceSensorDisplayOrderReports");
                }
                if (ordernNumbers != null)
                {
                    int columnPosition = 0;
                    foreach (ChildElement element in ordernNumbers)
                    {
                        if (TabularViewTable.Columns.Contains(element.Name))
                        {
                            TabularViewTable.Columns[element.Name].SetOrdinal(columnPosition);
                            columnPosition++;
                        }
                    }
                }
            }
            catch { }
        }


        private static void InsertCompartmentMode()
        {
            // One column per enabled compartment mode, named by abbreviation or else by element
            // name and captioned compModeCaption; only rows with a field 48 record get a value.
            // Column names must not repeat, since DataColumnCollection.Add throws on a duplicate.
            FieldElement element = new FieldElement();
            while (SetPointFilter.GetNextEnableCompMode(Enumerations.GraphType.AllSensors, out element))
            {
                string elementName = element.Name;
                DataColumn dataColumn = null;
                if (element.Abbrevation != null)
                {
                    dataColumn = new DataColumn(element.Abbrevation);
                    TabularViewTable.Columns.Add(dataColumn);
                    TabularViewTable.Columns[element.Abbrevation].DefaultValue = string.Empty;
                    TabularViewTable.Columns[element.Abbrevation].Caption = compModeCaption;
                }
                else
                {
                    dataColumn = new DataColumn((element.Name));
                    TabularViewTable.Columns.Add(dataColumn);
                    TabularViewTable.Columns[(element.Name)].DefaultValue = string.Empty;
                    TabularViewTable.Columns[(element.Name)].Caption = compModeCaption;
                }
                List<Field> Fieldslist;
                CData.GetElementData(elementName, out Fieldslist);
                foreach (Field field in Fieldslist)
                {
                    if (field.ID == "48")
                    {
                        FieldElement[] tmpSection = (FieldElement[])field.Element;
                        if (tmpSection != null)
                        {
                            for (int i = 0; i < tmpSection.Length; i++)
                            {
                                if (VirtualDateRowDict.ContainsKey(DateTime.Parse(field.VirtualDateTime)))
                                {
                                    FieldElement foundElement = tmpSection[i];
                                    if (VirtualDateRowDict.ContainsKey(DateTime.Parse(field.VirtualDateTime)))
                                    {
                                        int nRow = VirtualDateRowDict[DateTime.Parse(field.VirtualDateTime)];
                                        TabularViewTable.Rows[nRow][dataColumn] = foundElement.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static string GetUnit(string sensorUnit, bool export)
        {
            // Wraps the display unit in parentheses: a unit with ° becomes (°C) or (°F), or
            // (degree C) and (degree F) when export is true; psig follows the pressure setting;
            // anything else is copied. An empty unit gives (), which InsertZAXSensors turns into
            // an empty string.
            string Unit = "(";
            if (sensorUnit.Contains("°"))
            {
                if (export)
                    Unit = Unit + "degree ";
                else
                    Unit = Unit + "°";
                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.CELSIUS)
                    Unit = Unit + "C";
                else
                    Unit = Unit + "F";
            }
            else if (sensorUnit.ToLowerInvariant().Contains("psig"))
            {
                if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.PSIG)
                    Unit = Unit + "psig";
                else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
                    Unit = Unit + "kpa";
                else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS)
                    Unit = Unit + "bars";
            }
            else
            {
                Unit = Unit + sensorUnit;
            }
            Unit = Unit + ")";
            return Unit;
        }

        private static void InsertZAXSensors()
        {
            // Fills the ZAX table by position: row i takes the i-th field returned by
            // GetDataByDate, so the query's order and count are expected to match the rows created
            // from actualDateList.
            List<Field> Fieldslist;

            DateFilter dateFilter = new DateFilter();
            dateFilter.SetDateFilter(StartDate, EndDate, Enumerations.DateFilterType.DateRange);
            int index = GetDataByDate(out Fieldslist, dateFilter);
            for (int i = 0; i < index; i++)
            {
                Field field = Fieldslist[i];

                if (field.Element != null)
                {
                    // IO dump fields (66): each enabled element gets a column named abbreviation,
                    // newline, unit, plus newline and (group) when grouped, and the row's
                    // Alarm/Description cell reads IO Dump.
                    if (field.ID == "66")
                    {
                        foreach (FieldElement Element in (FieldElement[])field.GetFieldElements())
                        {
                            if (Element.Name != null && Element.Enable)
                            {
                                string colName = "Alarm/Description";
                                if (!TabularViewTable.Columns.Contains(colName))
                                {
                                    DataColumn dataColumn = new DataColumn(colName);
                                    TabularViewTable.Columns.Add(dataColumn);
                                    TabularViewTable.Columns[colName].DefaultValue = null;
                                }
                                colName = Element.Abbrevation;
                                string unit = "";
                                if (Element.Unit != null)
                                {
                                    unit = GetUnit(Element.Unit.ToString(), false);
                                    if (unit == "()")
                                    {
                                        unit = string.Empty;
                                    }
                                }
                                colName = colName + "\n" + unit;

                                if (Element.Group != null)
                                {
                                    colName = string.Format("{0}\n({1})", colName, Element.Group);
                                }


                                if (!TabularViewTable.Columns.Contains(colName))
                                {
                                    DataColumn dataColumn = new DataColumn(colName);
                                    TabularViewTable.Columns.Add(dataColumn);
                                    TabularViewTable.Columns[colName].DefaultValue = Element.Unit;
                                }

                                double dValue = 0;
                                if (Element == null)
                                {
                                    dValue = 0;
                                }
                                else if (Element.Value != null && Element.Value.Contains(OUT_OF_RANGE))
                                {
                                    dValue = int.MaxValue;
                                }
                                else if (Element.SensorId != null)
                                {
                                    double.TryParse(Element.Value, NumberStyles.Any, Utilities.culture, out dValue);
                                    if (Element.Unit != null)
                                    {
                                        if (Element.Unit.Contains("°"))
                                        {
                                            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                dValue = ConvertTemperature(dValue);
                                        }
                                        else if (Element.Unit.ToLowerInvariant().Contains("psig"))
                                        {
                                            if (Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                                                dValue = ConvertPressure(dValue);
                                        }

                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(Element.Value))
                                        dValue = Convert.ToDouble(Element.Value, Utilities.culture);
                                }

                                int rowNumber = i;
                                if (rowNumber < TabularViewTable.Rows.Count)
                                {
                                    // Sensor values print whole for DI and DO groups and with one
                                    // decimal otherwise; non-sensor values print one decimal only
                                    // for AO and raw text for the rest.
                                    if (Element.SensorId != null)
                                    {
                                        if (Element.Group != null && ((Element.Group == "DI") || (Element.Group == "DO")))
                                        {
                                            TabularViewTable.Rows[rowNumber][colName] = dValue.ToString("0", Utilities.culture);
                                        }
                                        else
                                        {
                                            TabularViewTable.Rows[rowNumber][colName] = dValue.ToString("0.0", Utilities.culture);
                                        }
                                    }
                                    else
                                    {
                                        if ((Element.Group != null) && (Element.Group == "AO"))
                                        {
                                            TabularViewTable.Rows[rowNumber][colName] = dValue.ToString("0.0", Utilities.culture);
                                        }
                                        else
                                        {
                                            TabularViewTable.Rows[rowNumber][colName] = Element.Value;
                                        }
                                    }
                                }
                            }
                        }
                        TabularViewTable.Rows[i]["Alarm/Description"] = "IO Dump";

                    }
                    else if (field.ID == "8" || field.ID == "72")
                    {
                        // Alarm fields 8 and 72 put their Alarm Number into Alarm/Description.
                        foreach (FieldElement Element in (FieldElement[])field.GetFieldElements())
                        {
                            if (Element.Name == "Alarm Number")
                            {
                                TabularViewTable.Rows[i]["Alarm/Description"] = Element.Value;
                            }
                        }
                    }
                }
            }
        }
        #endregion Tabular View

        #region CurrentConfiguration

        /// <summary>
        /// Gets the current configuration.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="field">The field.</param>
        public static void GetCurrentConfiguration(DateTime date, out Field field)
        {
            // Reads the configuration in effect at date, counted from StartDate, with the query
            // chosen by format; a format outside these three leaves the empty Field created here.
            SQLiteParameter[] pParamArr = {
                                             new SQLiteParameter("StartDateTime",DbType.Double), 
                                             new SQLiteParameter("CurrentConfigDateTime",DbType.Double)
                                         };

            field = new Field();
            pParamArr[0].Value = StartDate.ToOADate();
            pParamArr[1].Value = date.ToOADate();

            if (DCXFileFormat == Enumerations.DCXFormatType.DataLink)
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("DLGetCurrentConfigInfo"), pParamArr, out field);
            else if (DCXFileFormat == Enumerations.DCXFormatType.Advanced)
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("AdvancedCurrentConfigInfo"), pParamArr, out field);
            else if (DCXFileFormat == Enumerations.DCXFormatType.Renritia)
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("ZenithCurrentConfigInfo"), pParamArr, out field);
        }

        /// <summary>
        /// Gets the current functional configuration.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="field">The field.</param>
        public static void GetCurrentFunctionalAndConfigForSummit(DateTime date, out Field field, bool isConfig, bool isSensor)
        {
            // Finds the latest record time of the requested kind (sensor, configuration or
            // functional) with a max-date query and reads that record; when the max query returns
            // 0, date itself is used.
            SQLiteParameter[] pParamArr = {
                                             new SQLiteParameter("VirtualDateTime",DbType.Double), 
                                         };

            field = new Field();
            pParamArr[0].Value = date.ToOADate();

            if (!isSensor)
            {
                if (isConfig)
                {
                    double VirtualDateTime = DCXEventsDA.GetVirtualDate(QuerySection.ReadQueryString("DLGetMaxConfigVirtualDate"), pParamArr);
                    if (VirtualDateTime != 0)
                    {
                        pParamArr[0].Value = VirtualDateTime;
                    }
                    DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("DLGetCurrentConfigInfoForSummit"), pParamArr, out field);
                }
                else
                {
                    double VirtualDateTime = DCXEventsDA.GetVirtualDate(QuerySection.ReadQueryString("DLGetMaxFunctionalVirtualDate"), pParamArr);
                    if (VirtualDateTime != 0)
                    {
                        pParamArr[0].Value = VirtualDateTime;
                    }
                    Field field1;
                    DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("DLGetCurrentFunctionalInfo"), pParamArr, out field1);

                    if (field1.Element != null)
                    {
                        // Merges elements by name: a repeated name overwrites the Text and Value
                        // of the first occurrence, which keeps its position, so A=1, B=2, A=3
                        // becomes A=3, B=2. Only merged elements are copied into the returned
                        // field; with none it has no elements.
                        bool flag = false;
                        ArrayList arListEvents = new ArrayList();
                        FieldElement FoundEle = new FieldElement();

                        for (int index = 0; index < field1.Element.Length; index++)
                        {
                            FieldElement tmpEle = (FieldElement)field1.Element[index];
                            flag = false;

                            if (field1.Element != null && field1.Element.Length > 0)
                            {
                                for (int nSubIndex = 0; nSubIndex < arListEvents.Count; nSubIndex++)
                                {
                                    FoundEle = (FieldElement)arListEvents[nSubIndex];
                                    if (FoundEle == null)
                                        break;

                                    if (FoundEle != null && FoundEle.Name == tmpEle.Name)
                                    {
                                        FoundEle.Text = tmpEle.Text;
                                        FoundEle.Value = tmpEle.Value;
                                        flag = true;
                                        break;
                                    }
                                }
                            }

                            // if the field element is not found in the list then add it
                            if (flag == false)
                            {
                                arListEvents.Add(tmpEle);
                            }
                        }

                        if (arListEvents.Count > 0)
                        {
                            field.Element = new FieldElement[arListEvents.Count];
                            for (int index = 0; index < arListEvents.Count; index++)
                            {
                                field.Element[index] = (FieldElement)arListEvents[index];
                            }
                        }
                    }
                }
            }
            else
            {
                // Sensor lookups try a second max-date query when the first finds nothing.
                double VirtualDateTime = DCXEventsDA.GetVirtualDate(QuerySection.ReadQueryString("DLGetMaxSensorVirtualDate"), pParamArr);
                if (VirtualDateTime == 0)
                    VirtualDateTime = DCXEventsDA.GetVirtualDate(QuerySection.ReadQueryString("DLGetMaxSensorVirtualDate1"), pParamArr);
                if (VirtualDateTime != 0)
                {
                    pParamArr[0].Value = VirtualDateTime;
                }
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("DLGetCurrentConfigInfoForSummitSensor"), pParamArr, out field);
            }
        }

        /// <summary>
        /// Gets the current configuration.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="field">The field.</param>
        public static void GetCurrentConfigurationForFrozenParamter(DateTime date, out Field field)
        {
            // Same date pair as GetCurrentConfiguration, read through the FrozenCurrentConfigInfo
            // query.
            SQLiteParameter[] pParamArr = {
                                             new SQLiteParameter("StartDateTime",DbType.Double), 
                                             new SQLiteParameter("CurrentConfigDateTime",DbType.Double)
                                         };

            field = new Field();
            pParamArr[0].Value = StartDate.ToOADate();
            pParamArr[1].Value = date.ToOADate();

            DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("FrozenCurrentConfigInfo"), pParamArr, out field);
        }
        /// <summary>
        /// Gets the current configuration.
        /// </summary>
        /// <param name="fldCritcInfo1">The FLD critc info1.</param>
        /// <param name="fldCritcInfo2">The FLD critc info2.</param>
        /// <param name="fldCritcInfo3">The FLD critc info3.</param>
        /// <returns></returns>
        public static bool GetCurrentConfiguration(DateTime date, out Field fldCritcInfo1, out Field fldCritcInfo2, out Field fldCritcInfo3)
        {
            // Walks the in-memory fields from the start while their virtual time lies between
            // StartDate and date, keeping the last field with ID 0, 35 and 41; it stops at the
            // first field outside the range, so the list must be in time order. Always returns
            // true; an ID never seen leaves an empty Field.
            FieldElement tmpEle = new FieldElement();
            DateFilter filter = new DateFilter();
            filter.SetDateFilter(StartDate, date, Enumerations.DateFilterType.DateRange);

            fldCritcInfo1 = new Field();
            fldCritcInfo2 = new Field();
            fldCritcInfo3 = new Field();

            for (int i = 0; i < xdcxData.XDCXFieldslist.Count; i++)
            {
                Field tmpfield = xdcxData.XDCXFieldslist[i] as Field;
                if (filter.IsFieldWithinDateFilter(tmpfield.VirtualDateTime) == true)
                {
                    if (tmpfield.ID == "0")
                    {
                        fldCritcInfo1 = tmpfield;
                    }
                    else if (tmpfield.ID == "35")
                    {
                        fldCritcInfo2 = tmpfield;
                    }
                    else if (tmpfield.ID == "41")
                    {
                        fldCritcInfo3 = tmpfield;
                    }
                    continue;

                }
                break;
            }
            return true;
        }
        #endregion CurrentConfiguration
        #region GetField


        /// <summary>
        /// Get Field based on Key
        /// </summary>
        /// <param name="FielID"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool GetField(string FieldID, out Field field)
        {
            // Returns true at the first field with that ID and false when none has it.
            field = new Field();
            for (int i = 0; i < xdcxData.XDCXFieldslist.Count; i++)
            {
                field = xdcxData.XDCXFieldslist[i] as Field;
                if (field.ID == FieldID)
                    return true;
            }
            return false;
        }

        #endregion

        #region Convert

        /// <summary>
        /// Converts Centigrade to Fahrenheit
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        public static double ConvertTemperature(double temp)
        {
            // Celsius to Fahrenheit: 25 becomes 77 and 0 becomes 32.
            return (temp * 1.8) + 32;
        }

        /// <summary>
        /// Converts the delta temperature.
        /// </summary>
        /// <param name="temp">The temperature.</param>
        /// <param name="tmpElement">The temporary element.</param>
        /// <returns></returns>
        public static double ConvertDeltaTemp(double temp, FieldElement tmpElement)
        {
            // Scales a temperature difference by 1.8 through float and, unless it is already a
            // multiple of 0.5 or the element is FrozenShutdownOffset, snaps it by its first
            // decimal digit: 3, 4 or 6 go to .5 (PerishOverrideTemp uses Math.Round(value + 0.5));
            // 0, 1 or 2 truncate; 7, 8 or 9 go up to the next whole number; 5 stays. A scaled 7.3
            // becomes 7.5 and 7.8 becomes 8; supply air limit names use their own rounding.
            string[] tempExcludeString1 = { "3", "4", "6" };
            string[] tempExcludeString2 = { "7", "8", "9" };
            string[] tempExcludeString3 = { "0", "1", "2" };

            List<string> exclude = new List<string>();
            List<string> exclude1 = new List<string>();
            List<string> exclude2 = new List<string>();


            double dValue = (float)(temp * 1.8);
            exclude.AddRange(tempExcludeString1);
            exclude1.AddRange(tempExcludeString2);
            exclude2.AddRange(tempExcludeString3);


            if (dValue % 0.5 != 0 && tmpElement.Name != "FrozenShutdownOffset")
            {
                if (tmpElement.Name == "PerishOverrideTemp" &&
                    exclude.Contains(dValue.ToString().Substring(dValue.ToString().IndexOf('.') + 1, 1)))
                {
                    dValue = (float)Math.Round(dValue + 0.5);
                }
                else if (exclude.Contains(dValue.ToString().Substring(dValue.ToString().IndexOf('.') + 1, 1)))
                {
                    dValue = (int)dValue + 0.5f;
                }
                else if (exclude2.Contains(dValue.ToString().Substring(dValue.ToString().IndexOf('.') + 1, 1)))
                {
                    if (tmpElement.Name == "Supply Air Limit for Start/Stop" || tmpElement.Name == "Supply Air Limit for Continuous")
                    {
                        dValue = (float)Math.Round(dValue + 1);
                    }
                    else if (tmpElement.Name == "C2 Supply Air Limit for Start/Stop")
                    {
                        dValue = (float)Math.Round(dValue + 1);
                    }
                    else
                    {
                        dValue = (int)dValue;
                    }
                }
                else if (exclude1.Contains(dValue.ToString().Substring(dValue.ToString().IndexOf('.') + 1, 1)))
                {
                    if (tmpElement.Name == "Supply Air Limit for Start/Stop" || tmpElement.Name == "Supply Air Limit for Continuous")
                    {
                        dValue = (float)Math.Round(dValue + 1);
                    }
                    else if (tmpElement.Name == "C2 Supply Air Limit for Start/Stop" || tmpElement.Name == "C2 Supply Air Limit for Continuous" ||
                        tmpElement.Name == "SupplyAirLimitSS")
                    {
                        dValue = (float)Math.Round(dValue);
                    }
                    else
                    {
                        dValue = (int)dValue + 1;
                    }
                }
            }
            return dValue;
        }

        /// <summary>
        /// Converts the pressure.
        /// </summary>
        /// <param name="pres">The pressure.</param>
        /// <returns></returns>
        public static double ConvertPressure(double pres)
        {
            // psig to bars (÷14.503) or kPa (×6.894757) by the user's setting; any other setting,
            // PSIG included, returns 0, so callers use it only when the setting is not PSIG. 100
            // psig gives 689.4757 kPa.
            double dRetval = 0;
            if ((Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS))
            {
                dRetval = (pres / 14.503);
            }
            else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
            {
                dRetval = (pres * 6.894757);
            }
            return dRetval;
        }

        /// <summary>
        /// Converts the suction pressure.
        /// </summary>
        /// <param name="pres">The pressure.</param>
        /// <returns></returns>
        public static double ConvertSuctionPressure(double pres)
        {
            // Applies the same factors as ConvertPressure; GetTextForElement routes
            // SuctionPressure readings here.
            double dRetval = 0;
            if ((Members.PressureUnit == Renritia.Common.Enumerations.Pressure.BARS))
            {
                dRetval = (pres / 14.503);
            }
            else if (Members.PressureUnit == Renritia.Common.Enumerations.Pressure.KPa)
            {
                dRetval = (pres * 6.894757);
            }
            return dRetval;
        }

        /// <summary>
        /// Gets date format.
        /// </summary>
        /// <returns></returns>
        public static string GetDateFormat()
        {
            // Date order follows the user's setting; anything but DDMMYYYY puts the month first.
            string format = "";

            if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                format = "dd-MM-yyyy HH:mm";
            else
                format = "MM-dd-yyyy HH:mm";

            return format;
        }
        #endregion


        #region SearchFunctions

        /// <summary>
        /// Added alarm name to collection
        /// </summary>
        /// <param name="AlarmName"></param>
        public static void AddAlarm(string AlarmName)
        {
            // Keeps AlarmList free of duplicates; the list exists only after Initialize.
            if (!AlarmList.Contains(AlarmName))
            {
                AlarmList.Add(AlarmName);
            }
        }

        /// <summary>
        /// Add Virtual and Actual DateTime
        /// </summary>
        /// <param name="VDate"></param>
        /// <param name="ADate"></param>
        public static void AddToVADateList(DateTime VDate, DateTime ADate)
        {
            // The first actual time recorded for a virtual time is kept; later pairs for the same
            // key are ignored.
            if (!VirtActualDateDic.ContainsKey(VDate))
            {
                VirtActualDateDic.Add(VDate, ADate);
            }
        }

        public static bool GetActualDate(DateTime _VirtualDate, out DateTime ActualDateTime)
        {
            // Converts a virtual time to actual time by linear offset from the recorded pair
            // before it: walking VirtActualDateDic in enumeration order, it stops at the first key
            // after the first that is not earlier than _VirtualDate and adds (_VirtualDate -
            // previous key) to the previous actual time. With pairs 1:00→9:00 and 2:00→12:00, 1:30
            // gives 9:30. With no such key, a single pair included, it returns false.
            DateTime VirtualDate = new DateTime(), lastVirtualDate = new DateTime(), lastActualDate = new DateTime();

            TimeSpan CurrentSpanTime = new TimeSpan();

            ActualDateTime = new DateTime();

            IEnumerator<KeyValuePair<DateTime, DateTime>> VirtActualEnum = VirtActualDateDic.GetEnumerator();
            VirtActualEnum.MoveNext();
            lastVirtualDate = VirtActualEnum.Current.Key;
            lastActualDate = VirtActualEnum.Current.Value;
            ActualDateTime = lastActualDate;

            while (VirtActualEnum.MoveNext())
            {
                VirtualDate = VirtActualEnum.Current.Key;
                ActualDateTime = VirtActualEnum.Current.Value;
                if (_VirtualDate <= VirtualDate)
                {
                    CurrentSpanTime = _VirtualDate.Subtract(lastVirtualDate);
                    ActualDateTime = lastActualDate.Add(CurrentSpanTime);
                    return true;
                }
                lastVirtualDate = VirtualDate;
                lastActualDate = ActualDateTime;
            }
            return false;
        }

        /// <summary>
        /// Retrieves Actual Date for graphing.
        /// </summary>
        /// <param name="_VirtualDateTime">Virtual dateTime</param>
        /// <param name="_ActualDateTime">Actual DateTime is returned</param>
        /// <returns>True/False based on result.</returns>
        public static bool GetActualDateForGraph(DateTime _VirtualDateTime, out DateTime _ActualDateTime)
        {
            // Same linear mapping over the distinct date lists: j is the first index from 1 whose
            // virtual date is later than the input, and the pair at j - 1 is the base. With
            // virtual [1:00, 2:00] and actual [9:00, 12:00], 1:30 gives 9:30 and 2:45 gives 12:45.
            // The lists must hold at least one entry; always returns true.
            if (DistinctVirtualDates == null)
                GetDistinctDatesFromDB();

            int j;
            for (j = 1; j < DistinctVirtualDates.Count; j++)
            {
                if (DistinctVirtualDates[j] > _VirtualDateTime)
                {
                    break;
                }
            }
            DateTime lastVirtualDate = DistinctVirtualDates[j - 1];
            TimeSpan CurrentSpanTime = _VirtualDateTime.Subtract(lastVirtualDate);
            _ActualDateTime = DistinctActualDates[j - 1];
            _ActualDateTime = _ActualDateTime.Add(CurrentSpanTime);

            return true;
        }

        public static int GetIndexOfDate(DateTime date)
        {
            // Returns the index of the VirtDateList entry at or just before date. The first pass
            // looks only at entries on the same calendar day, compared as MM/dd/yyyy text: an
            // exact match returns its index, an earlier date the previous index (0 at the start),
            // and a date before the next entry or at the last entry the current one. With 10:00,
            // 11:00 and 12:00 on one day, 11:30 gives 1.
            int index = 0;
            DateTime otherDate;
            for (; index < VirtDateList.Count; index++)
            {
                otherDate = VirtDateList[index];
                if (otherDate.ToString("MM/dd/yyyy").Contains(date.ToString("MM/dd/yyyy")))
                {
                    if (date == otherDate)
                        return index;
                    else if (date < otherDate)
                    {
                        if (index == 0)
                            index = 1;
                        return (index - 1);
                    }
                    else if (index < (VirtDateList.Count - 1))
                    {
                        if (date < VirtDateList[index + 1])
                            return (index);
                    }
                    else
                        return index;
                }
            }
            // No same-day entry: 0 when date is before the first entry, otherwise the index just
            // before the first entry at or after date, or the last index when there is none.
            // VirtDateList must not be empty here.
            otherDate = VirtDateList[0];
            if (date < otherDate)
                return (0);
            index = 1;
            for (; index < VirtDateList.Count; index++)
            {
                if (VirtDateList[index] >= date)
                {
                    break;
                }
            }
            return (index - 1);
        }

        public static int GetActualIndexOfDate(DateTime Actualdate)
        {
            try
            {
                // Matches by calendar day only: the first ActualDateList entry whose short-date
                // text in the current UI culture contains the requested date's text; -1 when none
                // matches or formatting throws.
                for (int i = 0; i < ActualDateList.Count; i++)
                {
                    DateTime otherDate = ActualDateList[i];

                    /* The string comparison has to be done 
                       after converting the DateTime object to a string */
                    string shortDatePattern = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;

                    if (otherDate.ToString(shortDatePattern).Contains(Actualdate.ToString(shortDatePattern)))
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return -1;
        }

        public static int GetActualIndexOfDateWithTime(DateTime Actualdate)
        {
            // Exact match including time; -1 when absent.
            int index = -1;
            for (int i = 0; i < ActualDateList.Count; i++)
            {
                if (ActualDateList[i] == Actualdate)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Gets the minimum or maximum value of a sensor within the date range.
        /// </summary>
        /// <param name="pStartDate"></param>
        /// <param name="pEndDate"></param>
        /// <param name="pSensorName"></param>
        /// <param name="pIsGetMin"></param>
        /// <returns></returns>
        public static double GetValueOfSensor(DateTime pStartDate, DateTime pEndDate, string pSensorName, bool pIsGetMin)
        {
            // Minimum or maximum of one sensor between the two dates: the sensor name is written
            // into the query text in place of @sensorName, while the dates go in as parameters. An
            // empty result gives 0.0; otherwise the text is parsed with Utilities.culture.
            string strValue = string.Empty;
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("FromDateTime",DbType.Double),
                                             new SQLiteParameter("ToDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = pStartDate.ToOADate();
            pParamArr[1].Value = pEndDate.ToOADate();

            if (pIsGetMin)
            {
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMinSensorValue").Replace("@sensorName", pSensorName), pParamArr, out strValue);
            }
            else
            {
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMaxSensorValue").Replace("@sensorName", pSensorName), pParamArr, out strValue);
            }
            if (!string.IsNullOrEmpty(strValue))
            {
                return double.Parse(strValue, Utilities.culture);
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the minimum or maximum setpoint value within the date range.
        /// </summary>
        /// <param name="pStartDate"></param>
        /// <param name="pEndDate"></param>
        /// <param name="pIsGetMin"></param>
        /// <returns></returns>
        public static double GetValueOfSetpoint(DateTime pStartDate, DateTime pEndDate, bool pIsGetMin)
        {
            // Same minimum or maximum lookup across setpoint values, with no sensor name.
            string strValue = string.Empty;
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("FromDateTime",DbType.Double),
                                             new SQLiteParameter("ToDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = pStartDate.ToOADate();
            pParamArr[1].Value = pEndDate.ToOADate();

            if (pIsGetMin)
            {
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMinSetpointValue"), pParamArr, out strValue);
            }
            else
            {
                DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMaxSetpointValue"), pParamArr, out strValue);
            }
            if (!string.IsNullOrEmpty(strValue))
            {
                return double.Parse(strValue, Utilities.culture);
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// GetValueOfMinAndMax
        /// </summary>
        /// <param name="pStartDate"></param>
        /// <param name="pEndDate"></param>
        /// <param name="pSensorName"></param>
        /// <param name="graphType"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static bool GetValueOfMinAndMax(DateTime pStartDate, DateTime pEndDate, string pSensorName, Enumerations.GraphType graphType, out double min, out double max)
        {
            // Temperature graphs use one query. AllSensors merges three, temperature, psig and
            // other sensors, widening min and max and returning true if any succeeded. The other
            // graph types pick a quoted unit literal for GetMinMaxUnit; a type not listed passes
            // an empty unit.
            string strValue = string.Empty;
            SQLiteParameter[] pParamArr ={
                                             new SQLiteParameter("FromDateTime",DbType.Double),
                                             new SQLiteParameter("ToDateTime",DbType.Double)
                                         };

            pParamArr[0].Value = pStartDate.ToOADate();
            pParamArr[1].Value = pEndDate.ToOADate();

            if (graphType == Enumerations.GraphType.Temperature)
            {
                return DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMinMaxTemperatureValue").Replace("@sensorName", pSensorName), pParamArr, out min, out max);
            }
            else if (graphType == Enumerations.GraphType.AllSensors)
            {
                bool result = false;
                if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMinMaxTemperatureValue").Replace("@sensorName", pSensorName), pParamArr, out min, out max))
                {
                    result = true;
                }

                double minimum, maximum;
                if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMinMaxUnit").Replace("@sensorName", pSensorName).Replace("@UNIT", "'psig'"),
                                                pParamArr, out minimum, out maximum))
                {
                    // Keeps the lower minimum and the higher maximum across the queries.
                    if (minimum < min)
                        min = minimum;
                    if (maximum > max)
                        max = maximum;
                    result = true;
                }

                if (DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMinMaxSensorOther").Replace("@sensorName", pSensorName),
                                                pParamArr, out minimum, out maximum))
                {
                    result = true;
                    if (minimum < min)
                        min = minimum;
                    if (maximum > max)
                        max = maximum;
                }

                return result;
            }
            else
            {
                string unit = "";
                if (graphType == Enumerations.GraphType.Pressure)
                {
                    unit = "'psig'";
                }
                else if (graphType == Enumerations.GraphType.Percent)
                {
                    unit = "'%'";
                }
                else if (graphType == Enumerations.GraphType.Current)
                {
                    unit = "'amps'";
                }
                else if (graphType == Enumerations.GraphType.RPM)
                {
                    unit = "'RPM'";
                }
                else if (graphType == Enumerations.GraphType.Voltage)
                {
                    unit = "'volts'";
                }
                return DCXEventsDA.ExecuteDataSet(QuerySection.ReadQueryString("GetMinMaxUnit").Replace("@sensorName", pSensorName).Replace("@UNIT", unit), pParamArr, out min, out max);
            }
        }


        /// <summary>
        /// Selects the distinct.
        /// </summary>
        /// <param name="pColumnNames">The p column names.</param>
        /// <param name="pOriginalDataRow">The p original data row.</param>
        /// <param name="dtOriginalDataTable">The dt original data table.</param>
        /// <returns></returns>
        private static DataTable SelectDistinct(String[] pColumnNames, DataRow[] pOriginalDataRow, DataTable dtOriginalDataTable)
        {
            // Copies the named columns of the given rows into a new table, keeping the first row
            // for each distinct combination; a combination is keyed by the concatenated ToString
            // text of its columns. Column types come from dtOriginalDataTable.
            DataTable result = new DataTable();

            int numberOfColumns = pColumnNames.Length;
            for (int i = 0; i < numberOfColumns; i++)
            {
                result.Columns.Add(pColumnNames[i], dtOriginalDataTable.Columns[pColumnNames[i]].DataType);
            }

            Hashtable hTable = new Hashtable();
            foreach (DataRow drow in pOriginalDataRow)
            {
                StringBuilder sb = new StringBuilder();
                DataRow newRow = result.NewRow();

                for (int i = 0; i < numberOfColumns; i++)
                {
                    sb.Append(drow[pColumnNames[i]].ToString());
                    newRow[pColumnNames[i]] = drow[pColumnNames[i]];
                }

                if (!hTable.ContainsKey(sb.ToString()))
                {
                    hTable.Add(sb.ToString(), null);
                    result.Rows.Add(newRow);
                }
            }

            return result;
        }
        #endregion

    }
}
