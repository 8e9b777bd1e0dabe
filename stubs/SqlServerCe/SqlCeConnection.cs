// A stand-in for SQL Server Compact's connection: opens the file named by Data Source through
// SQLite (Mono.Data.Sqlite); other keywords of the compact connection string have no SQLite meaning.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : DbConnection
    {
        private string m_connectionString = "";
        private SqliteConnection m_sqlite;

        internal static string FileOf(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object file;
            if (!builder.TryGetValue("Data Source", out file) || string.IsNullOrEmpty((string)file))
                throw new ArgumentException("The connection string names no Data Source.");
            return (string)file;
        }

        internal static SqliteConnection OpenSqlite(string file)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = file;
            SqliteConnection connection = new SqliteConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        public override string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        public override string Database { get { return ""; } }

        public override string DataSource { get { return FileOf(m_connectionString); } }

        /// <summary>
        /// Reports the version of the SQLite library, not a SQL Server Compact version string.
        /// </summary>
        public override string ServerVersion { get { return m_sqlite.ServerVersion; } }

        public override ConnectionState State
        {
            get { return m_sqlite == null ? ConnectionState.Closed : m_sqlite.State; }
        }

        /// <summary>
        /// As with the engine it replaces, a missing file is an error (SQLite would create it).
        /// </summary>
        public override void Open()
        {
            string file = FileOf(m_connectionString);
            if (!File.Exists(file))
                throw new SqlCeException("The database file cannot be found: " + file);
            m_sqlite = OpenSqlite(file);
        }

        public override void Close()
        {
            if (m_sqlite != null)
                m_sqlite.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_sqlite != null)
            {
                m_sqlite.Dispose();
                m_sqlite = null;
            }
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return m_sqlite.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(this, m_sqlite.CreateCommand());
        }
    }
}
