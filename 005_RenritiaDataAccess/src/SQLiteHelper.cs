using System;
using System.Data;
using System.Data.SQLite;

namespace Renritia.DataAccess
{
    /// <summary>
    /// Runs commands against the SQLite databases. A command handed in comes with its own
    /// connection, which is opened here when needed and closed again when the command is done;
    /// the forms that take a connection string open and close a connection of their own.
    /// </summary>
    public sealed class SQLiteHelper
    {
        private SQLiteHelper()
        {
        }

        /// <summary>
        /// Fills a data set with every result set of the command.
        /// </summary>
        public static DataSet ExecuteDataset(SQLiteCommand command)
        {
            DataSet dataSet = new DataSet();
            using (SQLiteConnection connection = command.Connection)
            {
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                {
                    adapter.Fill(dataSet);
                }
            }
            return dataSet;
        }

        public static DataSet ExecuteDataset(string connectionString, string commandText, params SQLiteParameter[] commandParameters)
        {
            return ExecuteDataset(CreateCommand(connectionString, commandText, commandParameters));
        }

        /// <summary>
        /// Returns the number of rows the command inserted, updated or deleted.
        /// </summary>
        public static int ExecuteNonQuery(SQLiteCommand command)
        {
            using (SQLiteConnection connection = command.Connection)
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                return command.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string connectionString, string commandText, params SQLiteParameter[] commandParameters)
        {
            return ExecuteNonQuery(CreateCommand(connectionString, commandText, commandParameters));
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the command returns no row.
        /// </summary>
        public static object ExecuteScalar(SQLiteCommand command)
        {
            using (SQLiteConnection connection = command.Connection)
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                return command.ExecuteScalar();
            }
        }

        public static object ExecuteScalar(string connectionString, string commandText, params SQLiteParameter[] commandParameters)
        {
            return ExecuteScalar(CreateCommand(connectionString, commandText, commandParameters));
        }

        private static SQLiteCommand CreateCommand(string connectionString, string commandText, SQLiteParameter[] commandParameters)
        {
            SQLiteCommand command = new SQLiteConnection(connectionString).CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = commandText;
            if (commandParameters != null)
            {
                command.Parameters.AddRange(commandParameters);
            }
            return command;
        }
    }
}
