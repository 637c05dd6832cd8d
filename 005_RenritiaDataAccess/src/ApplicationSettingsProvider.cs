/*
 * Reads and updates PC setup and report settings rows in the main database. Each method opens no
 * shared state: it builds its own SQLiteConnection from the main connection string and looks up
 * its SQL text by resource key through QuerySection. It then hands the command to SQLiteHelper to
 * run.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Renritia.Common;
using Renritia.Common.Resources;   

namespace Renritia.DataAccess
{
    public sealed class ApplicationSettingsProvider
    {

        /// <summary>
        /// Binds the name and type values as string parameters to the update query named by
        /// ConstantResource.UpdatePCSetupData.
        /// </summary>
        public static bool UpdatePCSetupData(string name, string type)
        {

            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithConnectionString());
            SQLiteCommand updatePCSetupDataCommand = sc.CreateCommand();
            updatePCSetupDataCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.UpdatePCSetupData);
            updatePCSetupDataCommand.Parameters.Add(ConstantResource.ParamPCDataName, DbType.String).Value = name;
            updatePCSetupDataCommand.Parameters.Add(ConstantResource.ParamPCDataType, DbType.String).Value = type;
            // Returns true when the helper reports more than zero rows affected, so an update that
            // matches no row yields false rather than an error.
            return SQLiteHelper.ExecuteNonQuery(updatePCSetupDataCommand) > 0 ?true:false;
        }

        /// <summary>
        /// Returns whatever rows the configured PC setup select query yields, wrapped in a DataSet
        /// by the helper.
        /// </summary>
        public static DataSet GetPCSetupData()
        {
            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithConnectionString());
            SQLiteCommand selectPCSetupDataCommand = sc.CreateCommand();
            selectPCSetupDataCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.GetPCSetupData);
            return SQLiteHelper.ExecuteDataset(selectPCSetupDataCommand);
        }

        public static DataSet GetReportSettings()
        {
            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithConnectionString());
            SQLiteCommand selectReportSettingsCommand = sc.CreateCommand();
            selectReportSettingsCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.GetReportSettings);
            return SQLiteHelper.ExecuteDataset(selectReportSettingsCommand);
        }

        /// <summary>
        /// Stores a report setting value under a field name, using the same success rule as
        /// UpdatePCSetupData: true only if at least one row changed.
        /// </summary>
        public static bool UpdateReportSettings(string name, string value)
        {

            SQLiteConnection sc = new SQLiteConnection(Utilities.GetZenithConnectionString());
            SQLiteCommand updateReportSettingsCommand = sc.CreateCommand();
            updateReportSettingsCommand.CommandText = QuerySection.ReadQueryString(ConstantResource.UpdateReportSettings);
            updateReportSettingsCommand.Parameters.Add(ConstantResource.ParamReportField, DbType.String).Value = name;
            updateReportSettingsCommand.Parameters.Add(ConstantResource.ParamReportFieldValue, DbType.String).Value = value;

            return SQLiteHelper.ExecuteNonQuery(updateReportSettingsCommand) > 0 ? true : false;
        }
    }
}
