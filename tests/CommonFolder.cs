using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Renritia.Document;
using Utilities = Renritia.Common.Utilities;

namespace Renritia.Tests
{
    /// <summary>
    /// A common folder of a test's own, in the temp folder, that the program's code is pointed at.
    /// </summary>
    internal static class CommonFolder
    {
        /// <summary>
        /// A common folder holding a copy of the shipped default filters (Database-Filter), with
        /// the data-file readers started afresh: no diagnostics mode, the .dcx store flushed.
        /// </summary>
        internal static string Create(string test)
        {
            string folder = Path.Combine(Path.GetTempPath(), test + "-" + Guid.NewGuid().ToString("N"));
            string filters = Path.Combine(folder, "Database-Filter");
            Directory.CreateDirectory(filters);
            foreach (string file in Directory.GetFiles(Path.Combine(Application.StartupPath, "Database-Filter")))
                File.Copy(file, Path.Combine(filters, Path.GetFileName(file)));
            Utilities.glCommonFolderLocationString = folder;
            Utilities.blnIsDiagMode = false;
            new ZenithCache().Flush();
            return folder;
        }

        /// <summary>
        /// Builds the named databases (Renritia, RenritiaAudits) of a common folder's
        /// Database-Filter from the shipped schemas.
        /// </summary>
        internal static void CreateDatabases(string folder, params string[] names)
        {
            Directory.CreateDirectory(Path.Combine(folder, "Database-Filter"));
            foreach (string name in names)
            {
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "Database-Filter", name + ".s3db")))
                {
                    connection.Open();
                    new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name + ".sql")), connection).ExecuteNonQuery();
                }
            }
        }
    }
}
