// A stand-in for SQL Server Compact's SqlCeEngine: creates the database file named by the
// connection string's Data Source as an empty SQLite database (Mono.Data.Sqlite).
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        private readonly string m_connectionString;

        public SqlCeEngine(string connectionString)
        {
            m_connectionString = connectionString;
        }

        /// <summary>
        /// Like the engine it replaces, refuses to overwrite an existing file.
        /// </summary>
        public void CreateDatabase()
        {
            string file = SqlCeConnection.FileOf(m_connectionString);
            if (File.Exists(file))
                throw new SqlCeException("The database file already exists: " + file);
            using (SqliteConnection connection = SqlCeConnection.OpenSqlite(file))
            using (SqliteCommand command = connection.CreateCommand())
            {
                // Writes the file header, so the new file is a complete empty database.
                command.CommandText = "PRAGMA user_version = 1";
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }
    }

    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message)
        {
        }
    }
}
