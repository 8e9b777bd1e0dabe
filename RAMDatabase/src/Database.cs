/*
 * Opens and manages one connection to either a SQL Server Compact .sdf file or a Jet .mdb file,
 * choosing provider, connection string and SQL type names from the file extension. Schema
 * operations are built as SQL text and run through Command objects made on the open connection;
 * CreateTable, ClearTable and DropTable do nothing while read-only is set. Beside the connection
 * it keeps per-table caches keyed by primary-key value: one shared RecordData per row plus a count
 * of how many times it was handed out, released through ForgetRecords. RecordInserted,
 * RecordDeleted and ColumnAdded keep those caches in step with inserted rows, deleted rows and
 * added columns. OpenDatabase must come before anything that creates a command, and CloseDatabase
 * empties every cache before disposing the connection.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Runtime.InteropServices;

using System.Reflection;
using Microsoft.Win32;

using ADOX;
using ADODB;

namespace RAMDatabase
{
    /// <summary>
    /// This fixed class GUID is the CLSID that RegisterFunction reads back through GetType().GUID
    /// when it writes the registry keys.
    /// </summary>
    [Guid("02A6A277-706D-4CEF-87D8-547E5374DCC1")]
    public class Database : IDatabase
    {
	    /// <summary>
	    /// Unknown is the value whenever no connection is open; the other two come from the file
	    /// extension.
	    /// </summary>
	    public enum DbTypes
        {
            Unknown,
            MDB,
            SDF
        }

        /// <summary>
        /// Null means closed; OpenDatabase refuses to run while it is set and CloseDatabase resets
        /// it, so at most one connection is held.
        /// </summary>
        private DbConnection m_dbConnection = null;
        private DbProviderFactory m_providerFactory;
        /// <summary>
        /// Primary-key names stored by SetPkName and checked first by GetPkName; emptied on close.
        /// </summary>
        private Dictionary<string, string> m_pkNames = new Dictionary<string, string>();
        /// <summary>
        /// Per table, the shared RecordData for each primary-key value; every change here is made
        /// together with m_uniqueRecordCounts so the two inner dictionaries hold matching keys.
        /// </summary>
        private Dictionary<string, Dictionary<int, RecordData>> m_uniqueRecords =
            new Dictionary<string, Dictionary<int, RecordData>>();
        /// <summary>
        /// Per table and key, how many times UniqueRecordData handed out the cached RecordData,
        /// less releases in ForgetRecords; reaching zero evicts the data.
        /// </summary>
        private Dictionary<string, Dictionary<int, int>> m_uniqueRecordCounts =
            new Dictionary<string, Dictionary<int, int>>();

        DbTypes m_dbType = DbTypes.Unknown;

        /// <summary>
        /// False until SetReadOnly changes it; CreateTable, ClearTable and DropTable check it and
        /// return without doing anything while it is true.
        /// </summary>
        bool m_readOnly;

        public DbTypes DbType
        {
            get { return m_dbType; }
        }

        /// <summary>
        /// Looks at the last four characters, ignoring case: "model.SDF" and "x.tmp" give SDF,
        /// "a.mdb" gives MDB. A name of four characters or fewer, such as ".sdf" alone, or any
        /// other extension throws.
        /// </summary>
        private DbTypes GetDbType(string filename)
        {
            int length = filename.Length;
            if (filename.Length > 4)
            {
                string end = filename.Substring(length - 4);
                if (string.Compare(end, ".sdf", true) == 0 ||
                    string.Compare(end, ".tmp", true) == 0)
                    return DbTypes.SDF;
                if (string.Compare(end, ".mdb", true) == 0)
                    return DbTypes.MDB;
            }
            throw new Exception("Unsupported DB type.");
        }

        /// <summary>
        /// The null at the end is never reached, since GetDbType either returns one of the two
        /// handled types or throws.
        /// </summary>
        private string GetConnectionString(String filename)
        {
            switch (GetDbType(filename))
            {
                case DbTypes.SDF:
                    // The SDF path is wrapped in double quotes unless it holds one, then in single
                    // quotes; e.g. C:\a"b.sdf becomes Data Source = 'C:\a"b.sdf'. A name holding
                    // both kinds shows a message box and throws.
                    if (filename.Contains("\""))
                    {
                        if (filename.Contains("'"))
                        {
                            System.Windows.Forms.MessageBox.Show("Model filename contains both single quotes and double " +
                                "quotes.  Please change the filename so that it does not do this.", "Database Error");
                            throw new Exception("Invalid Filename");
                        }
                        return "Data Source = '" + filename + "'; AutoShrink Threshold = 5;";
                    }
                    else 
                        return "Data Source = \"" + filename + "\"; AutoShrink Threshold = 5;";
                case DbTypes.MDB:
                    // MDB paths are always single-quoted and opened through the Jet 4.0 OLE DB
                    // provider.
                    return "Provider = 'Microsoft.Jet.OLEDB.4.0'; Data Source = '" + filename + "';";
            }
            return null;
        }

        /// <summary>
        /// SqlCeEngine.CreateDatabase writes a new empty .sdf at the path in the connection string;
        /// the engine is disposed straight after, so no connection stays open.
        /// </summary>
        private void CreateSdfDatabase(String filename)
        {
            SqlCeEngine engine = new SqlCeEngine(GetConnectionString(filename));
            engine.CreateDatabase();
            engine.Dispose();
        }

        /// <summary>
        /// ADOX Catalog.Create builds the empty .mdb and returns an open ADODB connection to it,
        /// which is closed at once; m_dbConnection is not involved.
        /// </summary>
        private void CreateMdbDatabase(String filename)
        {
            Catalog catalog = new Catalog();
            var connection = (Connection)catalog.Create(GetConnectionString(filename));
            connection.Close();
        }

        /// <summary>
        /// Only creates the file and does not open it; m_dbConnection is neither needed nor
        /// changed, so this can run before OpenDatabase. Unsupported extensions throw from
        /// GetDbType.
        /// </summary>
        public void CreateDatabase(String filename)
        {
            switch (GetDbType(filename))
            {
                case DbTypes.SDF:
                    CreateSdfDatabase(filename);
                    break;
                case DbTypes.MDB:
                    CreateMdbDatabase(filename);
                    break;
            }
        }

        /// <summary>
        /// Only one connection at a time: a second open is refused and the open connection kept. On
        /// any failure to open every field is reset so that a later open can be tried again.
        /// </summary>
        public void OpenDatabase(string filename)
        {
            if (m_dbConnection != null)
            {
                throw new Exception("Database Connection already open.");
            }
            try
            {
                DbTypes newType = GetDbType(filename);
                switch (newType)
                {
                    case DbTypes.SDF:
                        // GetFactory throws if this provider invariant name is not registered with
                        // DbProviderFactories on the machine; the catch below then resets the
                        // fields.
                        m_providerFactory = DbProviderFactories.GetFactory("System.Data.SqlServerCE.4.0");
                        break;
                    case DbTypes.MDB:
                        m_providerFactory = DbProviderFactories.GetFactory("System.Data.OleDb");
                        break;
                }
                m_dbConnection = m_providerFactory.CreateConnection();
                m_dbConnection.ConnectionString = GetConnectionString(filename);
                m_dbConnection.Open();
                // The type is stored only after Open succeeds, so the methods that switch on
                // m_dbType keep throwing while nothing is really open.
                m_dbType = newType;
            }
            catch (Exception e)
            {
                // A failed open leaves the fields as if OpenDatabase had never run, so it can be
                // tried again; the exception is then passed on.
                m_dbConnection = null;
                m_dbType = DbTypes.Unknown;
                m_providerFactory = null;
                throw e;
            }
        }

        /// <summary>
        /// Reads INFORMATION_SCHEMA.TABLES through an ordinary command, sorted by name, and returns
        /// every row the query yields.
        /// </summary>
        private string[] GetSdfTableNames(bool includeSysTables)
        {
            ICommand cmd = CreateCommand();
            cmd.commandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES ORDER BY TABLE_NAME";
            IResultSet rs = cmd.Execute();
            List<string> ret = new List<string>();
            while (rs.Read())
                ret.Add((string)rs.GetValue(0));
            rs.Close();
            return ret.ToArray();
        }

        /// <summary>
        /// Uses the OLE DB tables schema rowset, so the connection must be the OleDbConnection made
        /// for MDB files. Names come back in schema order, and Jet system tables, whose names start
        /// with MSys (case-sensitive), are left out unless includeSysTables is true.
        /// </summary>
        private string[] GetMdbTableNames(bool includeSysTables)
        {
            OleDbConnection connection = (OleDbConnection)m_dbConnection;
            DataTable dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            int k;
            int tableOrdinal = -1;
            List<string> tableNames = new List<string>();
            // The TABLE_NAME column is found by name; the loop stops at the first match and -1
            // after it means no such column.
            for (k = 0; k < dt.Columns.Count && tableOrdinal == -1; k++)
                if (dt.Columns[k].ColumnName == "TABLE_NAME")
                    tableOrdinal = k;
            if (tableOrdinal == -1)
                throw new Exception("Couldn't read tables.");
            for (k = 0; k < dt.Rows.Count; k++)
            {
                DataRow row = dt.Rows[k];
                // Rows too short to hold the name column are skipped.
                if (row.ItemArray.Length > tableOrdinal)
                {
                    string tableName = (string)row.ItemArray[tableOrdinal];
                    if (includeSysTables || !tableName.StartsWith("MSys", StringComparison.Ordinal))
                        tableNames.Add(tableName);
                }
            }
            return tableNames.ToArray();
        }

        /// <summary>
        /// Dispatches on the open connection's type; with no open database m_dbType is Unknown and
        /// this throws.
        /// </summary>
        public string[] GetTableNames(bool includeSysTables)
        {
            switch (m_dbType)
            {
                case DbTypes.SDF:
                    return GetSdfTableNames(includeSysTables);
                case DbTypes.MDB:
                    return GetMdbTableNames(includeSysTables);
            }
            throw new Exception("Unsupported DB type.");
        }

        /// <summary>
        /// Open, Connecting, Executing and Fetching all count as open; only Broken, Closed or no
        /// connection at all give false.
        /// </summary>
        public bool IsOpen()
        {
            if (m_dbConnection != null)
            {
                ConnectionState state = m_dbConnection.State;
                if (state == ConnectionState.Broken || state == ConnectionState.Closed)
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Throws a COMException when nothing is open. The caches are emptied first so no
        /// RecordData from this file carries over to the next one opened, then every field goes
        /// back to its pre-open state so OpenDatabase may run again.
        /// </summary>
        public void CloseDatabase()
        {
            if (m_dbConnection == null)
                throw new COMException("Database Connection not open");
            m_pkNames.Clear();
            m_uniqueRecords.Clear();
            m_uniqueRecordCounts.Clear();
            m_dbConnection.Close();
            m_dbConnection.Dispose();
            m_dbConnection = null;
            m_dbType = DbTypes.Unknown;
            m_providerFactory = null;
        }

        /// <summary>
        /// Every SQL statement in this class goes through here; with no open connection
        /// m_dbConnection is null and this throws NullReferenceException.
        /// </summary>
        public ICommand CreateCommand()
        {
            return new Command(this, m_dbConnection.CreateCommand());
        }

        /// <summary>
        /// An empty whereClause reads the whole table; otherwise it is appended as given, e.g.
        /// ("Items", "Id = 3") runs SELECT * FROM Items WHERE Id = 3. A null whereClause throws on
        /// Length. The table name is set on the result set before it is returned.
        /// </summary>
        IResultSet GetTableResultSet(string tableName, string whereClause)
        {
            ICommand cmd = CreateCommand();
            cmd.commandText = "SELECT * FROM " + tableName;
            if (whereClause.Length > 0)
                cmd.commandText += " WHERE " + whereClause;
            ResultSet rs = (ResultSet)cmd.Execute();
            rs.TableName = tableName;
            return rs;
        }

        /// <summary>
        /// A name stored by SetPkName wins; otherwise the key name is taken from a full-table
        /// result set, which is closed at once. The looked-up name is not added to m_pkNames, so
        /// each such call runs the query again.
        /// </summary>
        public string GetPkName(string tableName)
        {
            string pkName;
            if (!m_pkNames.TryGetValue(tableName, out pkName))
            {
                IResultSet rs = GetTableResultSet(tableName, "");
                pkName = rs.pkName;
                rs.Close();
            }
            return pkName;
        }

        /// <summary>
        /// Adds or replaces the entry; it takes precedence in GetPkName until CloseDatabase clears
        /// it.
        /// </summary>
        public void SetPkName(string tableName, string value)
        {
            if (m_pkNames.ContainsKey(tableName))
                m_pkNames[tableName] = value;
            else
                m_pkNames.Add(tableName, value);
        }

        /// <summary>
        /// The result set stays open and passes to the new RecordSet with the key name it reports;
        /// m_pkNames is not consulted here.
        /// </summary>
        public IRecordSet ReadTable(string tableName, string whereClause)
        {
            IResultSet rs = GetTableResultSet(tableName, whereClause);
            string pkName = rs.pkName;
            return new RecordSet(this, (ResultSet)rs, pkName, tableName);
        }

        /// <summary>
        /// SQL Server Compact type names for the five field types; any other value, such as
        /// EFieldTypes.Unknown, gives placeholder text instead of throwing.
        /// </summary>
        private string GetSdfDbTypeString(EFieldTypes fieldType)
        {
            switch (fieldType)
            {
                case EFieldTypes.Integer:
                    return "INT";
                case EFieldTypes.Double:
                    return "FLOAT";
                case EFieldTypes.Bool:
                    return "BIT";
                case EFieldTypes.String:
                    return "NVARCHAR(4000)";
                case EFieldTypes.DateTime:
                    return "DATETIME";
            }
            return "<Unknown data type>";
        }

        /// <summary>
        /// Jet counterparts of the SDF names, with the same placeholder for unmapped types.
        /// </summary>
        private string GetMdbDbTypeString(EFieldTypes fieldType)
        {
            switch (fieldType)
            {
                case EFieldTypes.Integer:
                    return "LONG";
                case EFieldTypes.Double:
                    return "DOUBLE";
                case EFieldTypes.Bool:
                    return "YES/NO";
                case EFieldTypes.String:
                    return "TEXT";
                case EFieldTypes.DateTime:
                    return "DATE/TIME";
            }
            return "<Unknown data type>";
        }

        internal string GetDbTypeString(EFieldTypes fieldType)
        {
            switch (m_dbType)
            {
                case DbTypes.SDF:
                    return GetSdfDbTypeString(fieldType);
                case DbTypes.MDB:
                    return GetMdbDbTypeString(fieldType);
            }
            throw new Exception("Unsupported DB type.");
        }

        /// <summary>
        /// The key is always an INT column; auto-increment adds IDENTITY so the database assigns
        /// the values.
        /// </summary>
        private string GetSdfDbPkConstraintString(bool pkAutoIncrement)
        {
            if (pkAutoIncrement)
                return "INT PRIMARY KEY IDENTITY";
            else
                return "INT PRIMARY KEY";
        }

        /// <summary>
        /// On Jet, AUTOINCREMENT is itself the column type, so LONG is written only without it;
        /// both forms name the constraint PrimaryKey.
        /// </summary>
        private string GetMdbDbPkConstraintString(bool pkAutoIncrement)
        {
            if (pkAutoIncrement)
                return "AUTOINCREMENT CONSTRAINT PrimaryKey PRIMARY KEY";
            else
                return "LONG CONSTRAINT PrimaryKey PRIMARY KEY";
        }

        internal string GetDbPkConstraintString(bool pkAutoIncrement)
        {
            switch (m_dbType)
            {
                case DbTypes.SDF:
                    return GetSdfDbPkConstraintString(pkAutoIncrement);
                case DbTypes.MDB:
                    return GetMdbDbPkConstraintString(pkAutoIncrement);
            }
            throw new Exception("Unsupported DB type.");
        }

        /// <summary>
        /// The first entry of columns always becomes the primary key: its own type is replaced by
        /// the key clause, so the key column must come first. columnDefaults needs at least as many
        /// entries as columns; null means no DEFAULT. E.g. Id, Name with defaults {null, "x"} on
        /// SDF give CREATE TABLE T (Id INT PRIMARY KEY, Name NVARCHAR(4000) DEFAULT 'x').
        /// </summary>
        public void CreateTable(string tableName, TableColumn[] columns, object[] columnDefaults, bool pkAutoIncrement)
        {
            if (!m_readOnly)
            {
                string sqlCmd = null;
                for (int i = 0; i < columns.Length; i++)
                {
                    TableColumn column = columns[i];
                    Object defaultValue = columnDefaults[i];
                    bool first = false;
                    if (sqlCmd == null)
                    {
                        sqlCmd = "CREATE TABLE " + tableName + " (";
                        first = true;
                    }
                    else
                        sqlCmd += ", ";
                    sqlCmd += column.name + " ";
                    if (first)
                        sqlCmd += GetDbPkConstraintString(pkAutoIncrement);
                    else
                        sqlCmd += GetDbTypeString(column.type);
                    if (defaultValue != null)
                        sqlCmd += " DEFAULT " + ValueString(defaultValue, column.type);
                }
                sqlCmd += ")";
                ICommand cmd = CreateCommand();
                cmd.commandText = sqlCmd;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Empties but keeps the table's two inner dictionaries; a table never cached is left
        /// alone, so no entries are created for it.
        /// </summary>
        private void ClearTableCache(string tableName)
        {
            if (m_uniqueRecords.ContainsKey(tableName))
            {
                GetUniqueTableRecords(tableName).Clear();
                GetUniqueTableRecordCounts(tableName).Clear();
            }
        }

        public void ClearTable(string tableName)
        {
            if (!m_readOnly)
            {
                ICommand cmd = CreateCommand();
                cmd.commandText = "DELETE FROM " + tableName;
                // The cache is cleared only after the DELETE succeeds; if ExecuteNonQuery throws,
                // it is left as it was.
                cmd.ExecuteNonQuery();
                ClearTableCache(tableName);
            }
        }

        public void DropTable(string tableName)
        {
            if (!m_readOnly)
            {
                ICommand cmd = CreateCommand();
                cmd.commandText = "DROP TABLE " + tableName;
                cmd.ExecuteNonQuery();
                ClearTableCache(tableName);
            }
        }

        /// <summary>
        /// Builds the ALTER TABLE without running it; Table.AddColumn executes it. allowNull is a
        /// boxed bool or null: null adds no clause, true adds NULL, false NOT NULL. E.g. (T, Qty,
        /// Integer, false, 0) on MDB gives ALTER TABLE T ADD Qty LONG NOT NULL DEFAULT 0.
        /// </summary>
        internal ICommand CreateAddColumnCommand(string tableName, string columnName, EFieldTypes fieldType,
            object allowNull, object defaultValue)
        {
            string sqlCmd = "ALTER TABLE " + tableName + " ADD " + columnName + " " + GetDbTypeString(fieldType);
            if (allowNull != null)
            {
                if (!((bool)allowNull))
                    sqlCmd += " NOT";
                sqlCmd += " NULL";
            }                
            if (defaultValue != null)
                sqlCmd += " DEFAULT " + ValueString(defaultValue, fieldType);
            ICommand cmd = CreateCommand();
            cmd.commandText = sqlCmd;
            return cmd;
        }

        public ITable GetTable(string tableName)
        {
            ICommand cmd = CreateCommand();
            // WHERE 1 = 2 matches no rows, so only the column schema is fetched.
            cmd.commandText = "SELECT * FROM " + tableName + " WHERE 1 = 2";
            try
            {
                ResultSet rs = (ResultSet)cmd.Execute();
                if (rs == null)
                    return null;
                rs.TableName = tableName;
                ITable table = new Table(this, rs, tableName, rs.pkName);
                rs.Close();
                return table;
            }
            catch
            {
                // Any failure, such as a missing table or one whose primary key Table cannot find,
                // gives null; CopyTable reads null as a missing source table.
                return null;
            }
        }

        public int GetRecordCount(string tableName)
        {
            ICommand cmd = CreateCommand();
            cmd.commandText = "SELECT COUNT(*) FROM " + tableName;
            try
            {
                // Unboxing needs COUNT(*) to come back as a boxed int; any other boxed type fails
                // the cast and, like a missing table, ends in -1.
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Copies every row of tableName here into dstTableName of dstDatabase, which must be a
        /// Database for the cast below. The source RecordSet is retargeted, its table name and
        /// database switched to the destination, and Commit(pkAutoIncrement) writes its records
        /// there.
        /// </summary>
        public void CopyTable(string tableName, string dstTableName, IDatabase dstDatabase,
            bool pkAutoIncrement)
        {
            ITable table = GetTable(tableName);
            RecordSet recordSet;

            if (table == null)
                throw new Exception("Source table does not exist.");
            recordSet = (RecordSet)ReadTable(tableName, "");
            try
            {
                // A readable destination table is emptied and committed first, so the copy
                // replaces its rows.
                IRecordSet dstRs = dstDatabase.ReadTable(dstTableName, "");
                dstRs.DeleteAllRecords();
                dstRs.Commit();
            }
            catch (Exception)
            {
                // Any failure reading or emptying the destination, not only a missing table, leads
                // here; the table is then created from the source columns with no defaults.
                dstDatabase.CreateTable(dstTableName, table.columns, new Object[table.columns.Length],
                    pkAutoIncrement);
            }
            if (dstTableName != tableName)
                recordSet.tableName = dstTableName;
            recordSet.database = (Database)dstDatabase;
            recordSet.Commit(pkAutoIncrement);
            recordSet.Forget();
        }

        private string ValueString(bool value)
        {
            if (value)
                return "1";
            else
                return "0";
        }

        /// <summary>
        /// Turns a value into a SQL literal for DEFAULT clauses and Table.AddColumn's UPDATE.
        /// Double, String and DateTime are quoted with inner single quotes doubled, e.g. O'Brien
        /// becomes 'O''Brien' and 2.5 becomes '2.5'; Integer and other types go in bare. ToString
        /// follows the current culture, so number and date text uses local formatting.
        /// </summary>
        internal string ValueString(Object value, EFieldTypes fieldType)
        {
            bool quotes = false;
            string ret = "";
            switch (fieldType)
            {
                case EFieldTypes.Double:
                case EFieldTypes.String:
                case EFieldTypes.DateTime:
                    quotes = true;
                    break;
                case EFieldTypes.Bool:
                    // Bool accepts a bool or an int, where any non-zero int is true, giving 1 or
                    // 0; any other type throws.
                    if (value.GetType().Equals(typeof(bool)))
                        return ValueString((bool)value);
                    if (value.GetType().Equals(typeof(int)))
                        return ValueString(((int)value) != 0);
                    throw new Exception("Unsupported type in bool value.");
            }
            string text = value.ToString();
            if (quotes)
            {
                ret += "'";
                text = text.Replace("'", "''");
            }
            ret += text;
            if (quotes)
                ret += "'";
            return ret;
        }

        /// <summary>
        /// Both factory methods return arrays of the given length, meant to be filled and paired as
        /// CreateTable's columns and columnDefaults.
        /// </summary>
        public TableColumn[] CreateColumnArray(int count)
        {
            return new TableColumn[count];
        }

        public object[] CreateDefaultsArray(int count)
        {
            return new object[count];
        }

        /// <summary>
        /// Builds a text key such as "Items::42" from table name and primary-key value.
        /// </summary>
        private string UniqueKey(string tableName, int pkValue)
        {
            return tableName + "::" + pkValue.ToString();
        }

        /// <summary>
        /// Creates the inner dictionary on first use, so even a lookup adds an empty entry for the
        /// table.
        /// </summary>
        private Dictionary<int, RecordData> GetUniqueTableRecords(string tableName)
        {
            if (!m_uniqueRecords.ContainsKey(tableName))
                m_uniqueRecords.Add(tableName, new Dictionary<int, RecordData>());
            return m_uniqueRecords[tableName];
        }

        private Dictionary<int, int> GetUniqueTableRecordCounts(string tableName)
        {
            if (!m_uniqueRecordCounts.ContainsKey(tableName))
                m_uniqueRecordCounts.Add(tableName, new Dictionary<int, int>());
            return m_uniqueRecordCounts[tableName];
        }

        /// <summary>
        /// Returns the one shared RecordData for a row, reading it from the result set's current
        /// row only the first time that key is seen; later calls bump the count and ignore
        /// resultSet and columns. E.g. two RecordSets reading row 7 get the same object and count
        /// 2, so edits through one show in the other.
        /// </summary>
        internal RecordData UniqueRecordData(TableColumn[] columns, ResultSet resultSet, string tableName,
            string pkName, int pkValue)
        {
            Dictionary<int, RecordData> tableRecords = GetUniqueTableRecords(tableName);
            Dictionary<int, int> tableRecordCounds = GetUniqueTableRecordCounts(tableName);
            if (tableRecords.ContainsKey(pkValue))
                tableRecordCounds[pkValue]++;
            else
            {
                tableRecordCounds.Add(pkValue, 1);
                tableRecords.Add(pkValue, new RecordData(resultSet, columns));
            }
            return tableRecords[pkValue];
        }

        /// <summary>
        /// Releases one reference per record; when a key's count reaches zero both its count and
        /// its RecordData are removed, so the next UniqueRecordData call reads the row afresh. Keys
        /// must be int. Any exception, such as a key with no count, ends the loop and is discarded,
        /// so later records in it are not released.
        /// </summary>
        internal void ForgetRecords(string tableName, Dictionary<int, Record> records)
        {
            Dictionary<int, RecordData> tableRecords = GetUniqueTableRecords(tableName);
            Dictionary<int, int> tableRecordCounts = GetUniqueTableRecordCounts(tableName);
            try
            {
                foreach (KeyValuePair<int, Record> recordPair in records)
                {
                    Record record = recordPair.Value;
                    int pkValue = (int)record.pkValue;
                    if (--tableRecordCounts[pkValue] == 0)
                    {
                        tableRecordCounts.Remove(pkValue);
                        tableRecords.Remove(pkValue);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gives every cached RecordData of the table the new column with defaultValue, matching
        /// the UPDATE that Table.AddColumn ran; tables with no cache are skipped.
        /// </summary>
        internal void ColumnAdded(Table table, TableColumn column, object defaultValue)
        {
            if (m_uniqueRecords.ContainsKey(table.name))
            {
                Dictionary<int, RecordData> dict = m_uniqueRecords[table.name];
                foreach (KeyValuePair<int, RecordData> pair in dict)
                {
                    RecordData recordData = pair.Value;
                    recordData.AddColumn(column, defaultValue);
                }
            }
        }

        /// <summary>
        /// Registers a newly inserted record's data with count 1; Add throws if that key is already
        /// cached for the table.
        /// </summary>
        internal void RecordInserted(Record record)
        {
            int pkValue = (int)record.pkValue;
            GetUniqueTableRecordCounts(record.tableName).Add(pkValue, 1);
            GetUniqueTableRecords(record.tableName).Add(pkValue, record.m_recordData);
        }

        /// <summary>
        /// Drops the key whatever its count; holders of the old RecordData keep their object, but
        /// later reads no longer share it.
        /// </summary>
        internal void RecordDeleted(Record record)
        {
            int pkValue = (int)record.pkValue;
            GetUniqueTableRecordCounts(record.tableName).Remove(pkValue);
            GetUniqueTableRecords(record.tableName).Remove(pkValue);
        }

        /// <summary>
        /// Runs when the assembly is registered for COM. It writes an AppID whose empty
        /// DllSurrogate value asks COM to load the DLL in the default surrogate host, then points
        /// this class's CLSID at that AppID. attrs[0] throws if the assembly carries no
        /// GuidAttribute.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // Get the GuidAttribute for this assembly
            object[] attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(
                typeof(GuidAttribute), true);
            String compGuid = ((GuidAttribute)attrs[0]).Value;

            // Get the class GUID of this type
            Database database = new Database();
            String progId = database.GetType().GUID.ToString();

            // Create Registry Keys
            RegistryKey key1;

            key1 = Registry.ClassesRoot.CreateSubKey(@"AppID\{" + compGuid + "}");
            key1.SetValue(null, "RAMDatabase");
            key1.SetValue("DllSurrogate", "", RegistryValueKind.String);

            RegistryKey key2;
            key2 = Registry.ClassesRoot.CreateSubKey(@"CLSID\{" + progId + "}");
            key2.SetValue("AppID", "{" + compGuid + "}");
        }

        /// <summary>
        /// Takes effect on later calls to CreateTable, ClearTable and DropTable.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            m_readOnly = readOnly;
        }

        public bool IsReadOnly()
        {
            return m_readOnly;
        }
    }
}
