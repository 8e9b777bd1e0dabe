// A stand-in for SQL Server Compact's command: runs the statement on SQLite, first turning the SQL
// Server Compact forms SQLite does not take into SQLite's own (identity columns and reseeding,
// @@IDENTITY, INFORMATION_SCHEMA queries, NONCLUSTERED indexes). Values taken from a statement go in
// as parameters.
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : DbCommand
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        private static readonly Regex IdentityKey = new Regex(@"\bINT\s+PRIMARY\s+KEY\s+IDENTITY\b", Options);
        private static readonly Regex IntKey = new Regex(@"\bINT\s+PRIMARY\s+KEY\b(?!\s+NOT\s+NULL)", Options);
        private static readonly Regex Reseed = new Regex(
            @"^\s*ALTER\s+TABLE\s+(\S+)\s+ALTER\s+COLUMN\s+\S+\s+IDENTITY\s*\(\s*(-?\d+)\s*,\s*1\s*\)\s*$", Options);
        private static readonly Regex LastIdentity = new Regex(@"@@IDENTITY\b", Options);
        private static readonly Regex Tables = new Regex(
            @"^\s*SELECT\s+TABLE_NAME\s+FROM\s+INFORMATION_SCHEMA\.TABLES\b", Options);
        private static readonly Regex KeyColumns = new Regex(
            @"INFORMATION_SCHEMA\.TABLE_CONSTRAINTS\b.*\bTABLE_NAME\s*=\s*'((?:[^']|'')*)'", Options);
        private static readonly Regex NonClustered = new Regex(@"\bNONCLUSTERED\s+", Options);

        private readonly SqlCeConnection m_connection;
        private readonly SqliteCommand m_sqlite;
        private string m_commandText = "";
        private bool m_translationParameters;

        internal SqlCeCommand(SqlCeConnection connection, SqliteCommand sqlite)
        {
            m_connection = connection;
            m_sqlite = sqlite;
        }

        public override string CommandText
        {
            get { return m_commandText; }
            set { m_commandText = value ?? ""; }
        }

        /// <summary>
        /// Sets the SQLite command to the translation of CommandText.
        /// </summary>
        private void Translate()
        {
            if (m_translationParameters)
                m_sqlite.Parameters.Clear();
            m_translationParameters = false;
            string sql = m_commandText;
            Match match;
            // Only an increment of 1 is recognized: any other ALTER COLUMN IDENTITY form goes to
            // the general branch below and reaches SQLite as written, unlike SQL Server Compact,
            // which accepts any seed and increment.
            if ((match = Reseed.Match(sql)).Success)
            {
                // IDENTITY (seed, 1): the next key is the seed, so SQLite's sequence holds seed - 1.
                sql = "DELETE FROM sqlite_sequence WHERE name = @table; " +
                      "INSERT INTO sqlite_sequence (name, seq) VALUES (@table, @seq)";
                m_sqlite.Parameters.Add(new SqliteParameter("@table", match.Groups[1].Value));
                m_sqlite.Parameters.Add(new SqliteParameter("@seq", long.Parse(match.Groups[2].Value) - 1));
                m_translationParameters = true;
            }
            else if (Tables.IsMatch(sql))
                sql = "SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' " +
                      "AND name NOT LIKE 'sqlite_%' ORDER BY name";
            else if ((match = KeyColumns.Match(sql)).Success)
            {
                sql = "SELECT name AS COLUMN_NAME FROM pragma_table_info(@table) WHERE pk > 0 ORDER BY pk";
                m_sqlite.Parameters.Add(new SqliteParameter("@table", match.Groups[1].Value.Replace("''", "'")));
                m_translationParameters = true;
            }
            else
            {
                sql = IdentityKey.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT");
                // SQLite lets a key that is not INTEGER hold NULL; SQL Server Compact refuses it.
                sql = IntKey.Replace(sql, "INT PRIMARY KEY NOT NULL");
                sql = LastIdentity.Replace(sql, "last_insert_rowid()");
                sql = NonClustered.Replace(sql, "");
            }
            m_sqlite.CommandText = sql;
        }

        public override int ExecuteNonQuery()
        {
            Translate();
            return m_sqlite.ExecuteNonQuery();
        }

        /// <summary>
        /// Goes through the reader, so the value has the reader's SQL Server Compact type.
        /// </summary>
        public override object ExecuteScalar()
        {
            using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
                return reader.Read() ? reader.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Translate();
            return new SqlCeDataReader(m_sqlite.ExecuteReader(behavior));
        }

        public override int CommandTimeout
        {
            get { return m_sqlite.CommandTimeout; }
            set { m_sqlite.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return m_sqlite.CommandType; }
            set { m_sqlite.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return m_sqlite.UpdatedRowSource; }
            set { m_sqlite.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_connection; }
            // Assigning a connection throws NotSupportedException, unlike SQL Server Compact,
            // where the setter moves the command to another connection; here the connection is
            // fixed when the connection creates the command.
            set { throw new NotSupportedException(); }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_sqlite.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return m_sqlite.Transaction; }
            set { m_sqlite.Transaction = (SqliteTransaction)value; }
        }

        public override void Cancel()
        {
            m_sqlite.Cancel();
        }

        protected override DbParameter CreateDbParameter()
        {
            return m_sqlite.CreateParameter();
        }

        /// <summary>
        /// Does nothing, unlike SQL Server Compact, which compiles the command on the data source;
        /// here each execution translates the text and runs it anew.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_sqlite.Dispose();
            base.Dispose(disposing);
        }
    }
}
