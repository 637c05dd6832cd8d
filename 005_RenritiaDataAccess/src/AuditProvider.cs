/*
 * Reads, counts, writes and deletes audit and error-log records. Almost every method works against
 * the separate audits database. GetAuditOperations is the exception and reads from the main
 * database instead. SQL text always comes from QuerySection by key. Paging methods take a page
 * size and offset, which are bound as @PageSize and @Offset. Each count method is meant to pair
 * with the page query that uses the same filters, so callers can compute how many pages exist.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Renritia.Common;
using Renritia.Common.Resources;   

namespace Renritia.DataAccess
{
    public sealed class AuditProvider
    {
        /// <summary>
        /// Binds the id to the audit-id parameter and returns the helper's ExecuteNonQuery result
        /// for the single-record delete query.
        /// </summary>
        public static int DeleteAudits(int auditId)
        {
            SQLiteParameter[] parameterValues = 
					{
                        new SQLiteParameter(ConstantResource.ParamAuditId, auditId)
					};

            return SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithAuditsConnectionString(), QuerySection.ReadQueryString(ConstantResource.DeleteAuditsQueryName),
                parameterValues);
        }

		/// <summary>
		/// Runs the delete-all query and discards its result, so callers cannot tell whether any
		/// rows were removed.
		/// </summary>
		public static void DeleteAudits()
		{
            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithAuditsConnectionString());
			SQLiteCommand deleteAuditCommand = sc.CreateCommand();
			deleteAuditCommand.CommandType = CommandType.Text;
            deleteAuditCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.DeleteAllAuditsQueryName);
            SQLiteHelper.ExecuteNonQuery(deleteAuditCommand);
		}

        /// <summary>
        /// Method that returns a page of audit records
        /// based on the operationname,from date and to date
        /// </summary>
        /// <param name="fromDate">from date</param>
        /// <param name="toDate">to date</param>
        /// <param name="auditOperation">operation Name</param>
        /// <returns>Dataset containing audit records</returns>
        public static DataSet GetAuditsBySearch(string fromDate, string toDate, string auditOperation, int pageSize, int offSet)
        {
            DataSet auditDataSet = new DataSet();
            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithAuditsConnectionString());
            SQLiteCommand selectAuditCommand = sc.CreateCommand();
            selectAuditCommand.Parameters.Add("@PageSize", DbType.Int32).Value = pageSize;
            selectAuditCommand.Parameters.Add("@Offset", DbType.Int32).Value = offSet; 

            // The query is chosen by whether the operation equals the "all operations" resource
            // value. When it does, the unfiltered GetAllAudits query runs, although the date and
            // operation parameters are still bound afterwards.
            if (auditOperation == ConstantResource.AllOperationsName)
            {
                selectAuditCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.GetAllAudits);
            }
            else
            {
                selectAuditCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.SearchAudits);
            }
            // Convert.ToDateTime throws a FormatException if fromDate or toDate is not a parseable
            // date string.
            selectAuditCommand.Parameters.Add(ConstantResource.ParamFromDate, DbType.Date).Value = System.Convert.ToDateTime(fromDate);
            // One day is added to toDate so that the upper bound is midnight after the chosen day.
            // For example, a toDate of day D becomes the start of day D+1, which lets records
            // logged at any time on day D fall inside the range.
            selectAuditCommand.Parameters.Add(ConstantResource.ParamToDate,
                DbType.Date).Value = System.Convert.ToDateTime(toDate).AddDays(1);
            selectAuditCommand.Parameters.Add(ConstantResource.ParamAuditOperation,
                DbType.String).Value = auditOperation;
            return SQLiteHelper.ExecuteDataset(selectAuditCommand);
        }

        /// <summary>
        /// Method that returns the audit operations
        /// </summary>
        /// <returns>Dataset containing audit operations</returns>
        public static DataSet GetAuditOperations()
        {
            DataSet auditOperationSet = new DataSet();
            // This method uses the main connection string, not the audits one, so the operation
            // list comes from the main database.
            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithConnectionString());
            SQLiteCommand selectAuditOperationCommand = sc.CreateCommand();

            selectAuditOperationCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.GetAuditOperations);
            return SQLiteHelper.ExecuteDataset(selectAuditOperationCommand);
        }

        public static DataSet GetAudits(int pageSize, int offSet)
        {
            DataSet auditDataSet = new DataSet();
            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithAuditsConnectionString());
            SQLiteCommand selectAuditCommand = sc.CreateCommand();
            // The query key is a literal here, whereas GetAuditsBySearch reads its key from
            // ConstantResource.
            selectAuditCommand.CommandText = QuerySection.ReadQueryString("GetAllAudits");
            selectAuditCommand.Parameters.Add("@PageSize", DbType.Int32).Value = pageSize;
            selectAuditCommand.Parameters.Add("@Offset", DbType.Int32).Value = offSet;  
            return SQLiteHelper.ExecuteDataset(selectAuditCommand);
        }

        public static int GetAuditCount()
        {
            // Convert.ToInt32 turns the scalar into an int. A null result becomes 0, while a
            // DBNull value would throw.
            return System.Convert.ToInt32(SQLiteHelper.ExecuteScalar(Utilities.GetZenithAuditsConnectionString(),
                QuerySection.ReadQueryString("AuditCount")));
        }

        public static int GetSearchAuditCount(string fromDate, string toDate, string auditOperation)
        {
       
                // Binds the same dates as GetAuditsBySearch, including the one-day extension of
                // toDate, so the count covers the same window as the search. The count always runs
                // the AuditSearchCount query, even for the "all operations" value.
                SQLiteParameter[] parameterValues = { 
                                            new SQLiteParameter(ConstantResource.ParamFromDate, System.Convert.ToDateTime(fromDate)),
                                            new SQLiteParameter(ConstantResource.ParamToDate, System.Convert.ToDateTime(toDate).AddDays(1)),
                                            new SQLiteParameter(ConstantResource.ParamAuditOperation, auditOperation)
                                   };

            return  System.Convert.ToInt32(SQLiteHelper.ExecuteScalar(Utilities.GetZenithAuditsConnectionString(),
                QuerySection.ReadQueryString("AuditSearchCount"), parameterValues));
           }

        /// <summary>
        /// this method logs exceptions into the database
        /// </summary>
        /// <param name="errorMessage">error message to log</param>
        public static void LogError(string errorMessage)
        {
            // The using block disposes the connection even if opening it or running the insert
            // throws.
            using (SQLiteConnection conn = new SQLiteConnection())
            {
                conn.ConnectionString = Utilities.GetZenithAuditsConnectionString();
                SQLiteCommand logErrorCommand = new SQLiteCommand(QuerySection.ReadQueryString(ConstantResource.LogError), conn);
                // The error row is stamped with local time from DateTime.Now.
                SQLiteParameter[] parameter = { new SQLiteParameter(ConstantResource.ParamErrorMessage, errorMessage),
                                               new SQLiteParameter(ConstantResource.ParamUpdatedon, DateTime.Now)};
                conn.Open();
                logErrorCommand.Parameters.AddRange(parameter);
                logErrorCommand.ExecuteNonQuery();
            }
        }

		/// <summary>
		/// Writes one audit row. The log entry's Message becomes the audit operation and its Title
		/// the privilege id, while the current user's name and id come from the static User
		/// members.
		/// </summary>
		public static void LogAudit(LogEntry logEntry)
		{
            SQLiteConnection conn = new SQLiteConnection(Utilities.GetZenithAuditsConnectionString());

			SQLiteCommand logAuditCommand = new SQLiteCommand(QuerySection.ReadQueryString(ConstantResource.InsertAudit), conn);
                          
			SQLiteParameter[] parameter = { new SQLiteParameter(ConstantResource.ParamAuditOperation, logEntry.Message),
                                            new SQLiteParameter(ConstantResource.ParamAuditUserName, User.CurrentUserName),
                                          new SQLiteParameter(ConstantResource.ParamUpdatedon, DateTime.Now),
                                          new SQLiteParameter(ConstantResource.ParamPrivilegeID, logEntry.Title),
                                          new SQLiteParameter(ConstantResource.ParamId, User.CurrentUserId)
                                        };

			logAuditCommand.Parameters.AddRange(parameter);
			conn.Open();
            logAuditCommand.ExecuteNonQuery();

            // The connection is closed and disposed explicitly after the insert, because no using
            // block wraps it.
            conn.Close();
            conn.Dispose();
        }
    }
}
