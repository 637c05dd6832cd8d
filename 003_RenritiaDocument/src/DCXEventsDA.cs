using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Renritia.Common;

namespace Renritia.Document
{
    /// <summary>
    /// Data access of the data-file database. The converters store every decoded record in it,
    /// one row per element (DCXEvents for .dcx and .zdx files, ZAXEvents for .zax files), and
    /// CData and CDataZAX read the reports back through the named queries of QuerySection.
    /// Dates are stored as OLE automation dates. The schema is Database\DCXEvents.sql beside the
    /// program; the database is a file in the temporary folder.
    /// </summary>
    public class DCXEventsDA
    {
        private static string schemaFile = Application.StartupPath + @"\Database\DCXEvents.sql";
        private static string databaseFile = Path.Combine(Path.GetTempPath(), "DCXEvents.s3db");

        private static SQLiteConnection dcxConnection;
        private static SQLiteTransaction dcxTransaction;
        private static SQLiteCommand dcxInsertCommand;
        private static int dcxFieldIndex;

        private static SQLiteConnection zaxConnection;
        private static SQLiteTransaction zaxTransaction;
        private static SQLiteCommand zaxInsertCommand;
        private static int zaxFieldIndex;

        #region Connections

        /// <summary>
        /// Opens a connection to the data-file database, creating its tables when they are missing.
        /// </summary>
        private static SQLiteConnection OpenConnection()
        {
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + databaseFile + ";Version=3;");
            connection.Open();
            using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(schemaFile), connection))
            {
                command.ExecuteNonQuery();
            }
            return connection;
        }

        /// <summary>
        /// Opens the connection the .dcx and .zdx converters and CData use.
        /// </summary>
        public static void IntializeDCXDA()
        {
            if (dcxConnection == null)
            {
                dcxConnection = OpenConnection();
            }
        }

        /// <summary>
        /// Opens the connection the .zax converter and CDataZAX use.
        /// </summary>
        public static void IntializeZAXDA()
        {
            if (zaxConnection == null)
            {
                zaxConnection = OpenConnection();
            }
        }

        public static void CloseConnection()
        {
            if (dcxConnection != null)
            {
                RollbackTransaction();
                dcxConnection.Close();
                dcxConnection = null;
            }
        }

        public static void CloseZAXConnection()
        {
            if (zaxConnection != null)
            {
                RollbackTransactionZAX();
                zaxConnection.Close();
                zaxConnection = null;
            }
        }

        #endregion

        #region Insertion

        /// <summary>
        /// Removes the rows of the file read before.
        /// </summary>
        public static void DeleteData()
        {
            ExecuteNonQuery(dcxConnection, QuerySection.ReadQueryString("DeleteDCXEvents"));
        }

        public static void DeleteDataForZAX()
        {
            ExecuteNonQuery(zaxConnection, QuerySection.ReadQueryString("DeleteZAXEvents"));
        }

        /// <summary>
        /// Starts the transaction that holds the rows of one file until CommitInsertRows.
        /// </summary>
        public static void IntializeDCXEventsInsertion()
        {
            dcxTransaction = dcxConnection.BeginTransaction();
            dcxInsertCommand = CreateInsertCommand(QuerySection.ReadQueryString("InsertDCXEvent"), dcxConnection, dcxTransaction);
            dcxFieldIndex = 0;
        }

        public static void IntializeZAXEventsInsertion()
        {
            zaxTransaction = zaxConnection.BeginTransaction();
            zaxInsertCommand = CreateInsertCommand(QuerySection.ReadQueryString("InsertZAXEvent"), zaxConnection, zaxTransaction);
            zaxFieldIndex = 0;
        }

        /// <summary>
        /// Stores a decoded record: one row for each of its elements, or one row without element
        /// for a record that has none (the break markers).
        /// </summary>
        public static void InsertFieldToTable(Field field)
        {
            InsertField(dcxInsertCommand, field, ++dcxFieldIndex);
        }

        public static void InsertFieldToTableForZAX(Field field)
        {
            InsertField(zaxInsertCommand, field, ++zaxFieldIndex);
        }

        /// <summary>
        /// Writes the rows of the file and keeps its event rows in the cache for the graphs.
        /// </summary>
        public static void CommitInsertRows()
        {
            if (dcxTransaction != null)
            {
                dcxTransaction.Commit();
                dcxTransaction = null;
            }
            DataTable eventTable = FillTable(dcxConnection, QuerySection.ReadQueryString("GetDCXEventTable"), null);
            new ZenithCache().InsertToCache("DCXEventDT", eventTable);
        }

        public static void CommitInsertRowsForZAX()
        {
            if (zaxTransaction != null)
            {
                zaxTransaction.Commit();
                zaxTransaction = null;
            }
        }

        /// <summary>
        /// Drops the rows of a load that was cancelled.
        /// </summary>
        public static void RollbackTransaction()
        {
            if (dcxTransaction != null)
            {
                dcxTransaction.Rollback();
                dcxTransaction = null;
            }
        }

        public static void RollbackTransactionZAX()
        {
            if (zaxTransaction != null)
            {
                zaxTransaction.Rollback();
                zaxTransaction = null;
            }
        }

        private static SQLiteCommand CreateInsertCommand(string query, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            SQLiteCommand command = new SQLiteCommand(query, connection, transaction);
            foreach (string name in new string[] { "FieldIndex", "EventID", "FieldName", "Type", "Abbreviation", "FieldLength",
                "ActualDateTime", "VirtualDateTime", "ElementName", "ElementText", "ElementValue", "ElementUnit",
                "ElementAbbrevation", "ElementType", "SensorId", "ElementGroup", "Enable", "OrderNumber", "BitLength" })
            {
                command.Parameters.Add(new SQLiteParameter(name));
            }
            return command;
        }

        private static void InsertField(SQLiteCommand command, Field field, int fieldIndex)
        {
            command.Parameters["FieldIndex"].Value = fieldIndex;
            command.Parameters["EventID"].Value = string.IsNullOrEmpty(field.ID) ? (object)DBNull.Value : int.Parse(field.ID);
            command.Parameters["FieldName"].Value = (object)field.Name ?? DBNull.Value;
            command.Parameters["Type"].Value = (object)field.Type ?? DBNull.Value;
            command.Parameters["Abbreviation"].Value = (object)field.Abbreviation ?? DBNull.Value;
            command.Parameters["FieldLength"].Value = (object)field.Length ?? DBNull.Value;
            command.Parameters["ActualDateTime"].Value = ToOADate(field.ActualDateTime);
            command.Parameters["VirtualDateTime"].Value = ToOADate(field.VirtualDateTime);

            if (field.Element == null || field.Element.Length == 0)
            {
                SetElement(command, null);
                command.ExecuteNonQuery();
                return;
            }
            foreach (FieldElement element in field.Element)
            {
                SetElement(command, element);
                command.ExecuteNonQuery();
            }
        }

        private static void SetElement(SQLiteCommand command, FieldElement element)
        {
            command.Parameters["ElementName"].Value = element == null ? DBNull.Value : (object)element.Name ?? DBNull.Value;
            command.Parameters["ElementText"].Value = element == null ? DBNull.Value : (object)element.Text ?? DBNull.Value;
            command.Parameters["ElementValue"].Value = element == null ? DBNull.Value : (object)element.Value ?? DBNull.Value;
            command.Parameters["ElementUnit"].Value = element == null ? DBNull.Value : (object)element.Unit ?? DBNull.Value;
            command.Parameters["ElementAbbrevation"].Value = element == null ? DBNull.Value : (object)element.Abbrevation ?? DBNull.Value;
            command.Parameters["ElementType"].Value = element == null ? DBNull.Value : (object)element.Type ?? DBNull.Value;
            command.Parameters["SensorId"].Value = element == null ? DBNull.Value : (object)element.SensorId ?? DBNull.Value;
            command.Parameters["ElementGroup"].Value = element == null ? DBNull.Value : (object)element.Group ?? DBNull.Value;
            command.Parameters["Enable"].Value = element == null ? DBNull.Value : (object)(element.Enable ? 1 : 0);
            command.Parameters["OrderNumber"].Value = element == null ? DBNull.Value : (object)element.OrderNumber;
            command.Parameters["BitLength"].Value = element == null ? DBNull.Value : (object)element.BitLength;
        }

        /// <summary>
        /// A record's date text (as DateTime.ToString wrote it) as an OLE automation date.
        /// </summary>
        private static object ToOADate(string dateTime)
        {
            if (string.IsNullOrEmpty(dateTime))
            {
                return DBNull.Value;
            }
            return DateTime.Parse(dateTime).ToOADate();
        }

        #endregion

        #region Queries

        private static void ExecuteNonQuery(SQLiteConnection connection, string query)
        {
            using (SQLiteCommand command = new SQLiteCommand(query, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The rows of a query on the given connection; the .dcx connection is opened when needed.
        /// </summary>
        private static DataTable FillTable(SQLiteConnection connection, string query, SQLiteParameter[] parameters)
        {
            using (SQLiteCommand command = new SQLiteCommand(query, connection))
            {
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                DataTable table = new DataTable();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                {
                    adapter.Fill(table);
                }
                command.Parameters.Clear();
                return table;
            }
        }

        private static SQLiteConnection DCXConnection
        {
            get
            {
                IntializeDCXDA();
                return dcxConnection;
            }
        }

        private static SQLiteConnection ZAXConnection
        {
            get
            {
                IntializeZAXDA();
                return zaxConnection;
            }
        }

        /// <summary>
        /// Runs a query that returns nothing.
        /// </summary>
        public static void ExecuteDataSet(string query)
        {
            ExecuteNonQuery(DCXConnection, query);
        }

        /// <summary>
        /// The records a query returns, in its order; gives their number.
        /// </summary>
        public static int ExecuteDataSet(string query, SQLiteParameter[] parameters, out List<Field> fieldList)
        {
            DataTable table = FillTable(DCXConnection, query, parameters);
            DataRow[] rows = new DataRow[table.Rows.Count];
            table.Rows.CopyTo(rows, 0);
            fieldList = GetFieldFromDataTableCache(rows);
            return fieldList.Count;
        }

        public static int ExecuteDataSetForZAX(string query, SQLiteParameter[] parameters, out List<Field> fieldList)
        {
            DataTable table = FillTable(ZAXConnection, query, parameters);
            DataRow[] rows = new DataRow[table.Rows.Count];
            table.Rows.CopyTo(rows, 0);
            fieldList = GetFieldFromDataTableCache(rows);
            return fieldList.Count;
        }

        /// <summary>
        /// All the elements a query returns as one record, which takes the name, type and dates of
        /// the first row; a record without elements when the query returns nothing.
        /// </summary>
        public static void ExecuteDataSet(string query, SQLiteParameter[] parameters, out Field field)
        {
            DataTable table = FillTable(DCXConnection, query, parameters);
            field = new Field();
            if (table.Rows.Count == 0)
            {
                return;
            }
            field = CreateField(table.Rows[0]);
            List<FieldElement> elements = new List<FieldElement>();
            foreach (DataRow row in table.Rows)
            {
                if (row["ElementName"] != DBNull.Value)
                {
                    elements.Add(CreateElement(row));
                }
            }
            field.Element = elements.ToArray();
        }

        /// <summary>
        /// The first column of the first row as text (numbers in the invariant culture), or an
        /// empty string.
        /// </summary>
        public static void ExecuteDataSet(string query, SQLiteParameter[] parameters, out string value)
        {
            DataTable table = FillTable(DCXConnection, query, parameters);
            value = string.Empty;
            if (table.Rows.Count > 0 && table.Rows[0][0] != DBNull.Value)
            {
                value = Convert.ToString(table.Rows[0][0], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The first two columns of the first row as minimum and maximum; false when the query
        /// found none.
        /// </summary>
        public static bool ExecuteDataSet(string query, SQLiteParameter[] parameters, out double min, out double max)
        {
            DataTable table = FillTable(DCXConnection, query, parameters);
            min = 0;
            max = 0;
            if (table.Rows.Count == 0 || table.Rows[0][0] == DBNull.Value || table.Rows[0][1] == DBNull.Value)
            {
                return false;
            }
            min = Convert.ToDouble(table.Rows[0][0], CultureInfo.InvariantCulture);
            max = Convert.ToDouble(table.Rows[0][1], CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// The virtual and the actual date of each row of a query.
        /// </summary>
        public static void ExecuteDataSet(string query, out List<DateTime> virtualDates, out List<DateTime> actualDates)
        {
            ReadDates(DCXConnection, query, out virtualDates, out actualDates);
        }

        public static void ExecuteDataSetForZAX(string query, out List<DateTime> virtualDates, out List<DateTime> actualDates)
        {
            ReadDates(ZAXConnection, query, out virtualDates, out actualDates);
        }

        private static void ReadDates(SQLiteConnection connection, string query, out List<DateTime> virtualDates, out List<DateTime> actualDates)
        {
            DataTable table = FillTable(connection, query, null);
            virtualDates = new List<DateTime>();
            actualDates = new List<DateTime>();
            foreach (DataRow row in table.Rows)
            {
                virtualDates.Add(DateTime.FromOADate(Convert.ToDouble(row[0], CultureInfo.InvariantCulture)));
                actualDates.Add(DateTime.FromOADate(Convert.ToDouble(row[1], CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// The virtual date (OLE automation date) a query returns, or 0 when it finds none.
        /// </summary>
        public static double GetVirtualDate(string query, SQLiteParameter[] parameters)
        {
            DataTable table = FillTable(DCXConnection, query, parameters);
            if (table.Rows.Count == 0 || table.Rows[0][0] == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToDouble(table.Rows[0][0], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The model numbers of the file, each with the virtual date it was recorded at.
        /// </summary>
        public static bool GetModelNumbers(out DataSet dataSet)
        {
            dataSet = new DataSet();
            dataSet.Tables.Add(FillTable(DCXConnection, QuerySection.ReadQueryString("GetModelNumbers"), null));
            return dataSet.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Joins rows of the same record (FieldIndex) into one Field, keeping their order.
        /// </summary>
        public static List<Field> GetFieldFromDataTableCache(DataRow[] dataRows)
        {
            List<Field> fieldList = new List<Field>();
            Dictionary<long, List<FieldElement>> elementsOfField = new Dictionary<long, List<FieldElement>>();
            Dictionary<long, Field> fields = new Dictionary<long, Field>();

            foreach (DataRow row in dataRows)
            {
                long fieldIndex = Convert.ToInt64(row["FieldIndex"]);
                if (!fields.ContainsKey(fieldIndex))
                {
                    Field field = CreateField(row);
                    fields.Add(fieldIndex, field);
                    elementsOfField.Add(fieldIndex, new List<FieldElement>());
                    fieldList.Add(field);
                }
                if (row["ElementName"] != DBNull.Value)
                {
                    elementsOfField[fieldIndex].Add(CreateElement(row));
                }
            }
            foreach (KeyValuePair<long, Field> pair in fields)
            {
                pair.Value.Element = elementsOfField[pair.Key].ToArray();
            }
            return fieldList;
        }

        private static Field CreateField(DataRow row)
        {
            Field field = new Field();
            field.ID = row["EventID"] == DBNull.Value ? null : Convert.ToString(row["EventID"], CultureInfo.InvariantCulture);
            field.Name = row["FieldName"] as string;
            field.Type = row["Type"] as string;
            field.Abbreviation = row["Abbreviation"] as string;
            field.Length = row["FieldLength"] as string;
            if (row["ActualDateTime"] != DBNull.Value)
            {
                field.ActualDateTime = DateTime.FromOADate(Convert.ToDouble(row["ActualDateTime"])).ToString();
            }
            if (row["VirtualDateTime"] != DBNull.Value)
            {
                field.VirtualDateTime = DateTime.FromOADate(Convert.ToDouble(row["VirtualDateTime"])).ToString();
            }
            return field;
        }

        private static FieldElement CreateElement(DataRow row)
        {
            FieldElement element = new FieldElement();
            element.Name = row["ElementName"] as string;
            element.Text = row["ElementText"] as string;
            element.Value = row["ElementValue"] as string;
            element.Unit = row["ElementUnit"] as string;
            element.Abbrevation = row["ElementAbbrevation"] as string;
            element.Type = row["ElementType"] as string;
            element.SensorId = row["SensorId"] as string;
            element.Group = row["ElementGroup"] as string;
            element.Enable = row["Enable"] != DBNull.Value && Convert.ToInt64(row["Enable"]) != 0;
            element.OrderNumber = row["OrderNumber"] == DBNull.Value ? 0 : Convert.ToInt32(row["OrderNumber"]);
            element.BitLength = row["BitLength"] == DBNull.Value ? 0 : Convert.ToInt32(row["BitLength"]);
            return element;
        }

        #endregion
    }
}
