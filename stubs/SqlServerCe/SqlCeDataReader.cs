// A stand-in for SQL Server Compact's data reader over a SQLite reader. It gives values the types
// SQL Server Compact gives: integers are Int32 (INT keys, identity keys, COUNT) except in BIGINT
// columns, and DATETIME text written in the current culture's format is read back as a DateTime.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader m_sqlite;

        internal SqlCeDataReader(SqliteDataReader sqlite)
        {
            m_sqlite = sqlite;
        }

        private static bool IsInt32(Type sqliteType, string declaredType)
        {
            return sqliteType == typeof(long) && !string.Equals(declaredType, "BIGINT", StringComparison.OrdinalIgnoreCase);
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = m_sqlite.GetFieldType(ordinal);
            return IsInt32(type, m_sqlite.GetDataTypeName(ordinal)) ? typeof(int) : type;
        }

        public override object GetValue(int ordinal)
        {
            if (m_sqlite.IsDBNull(ordinal))
                return DBNull.Value;
            Type type = GetFieldType(ordinal);
            if (type == typeof(int))
                return checked((int)m_sqlite.GetInt64(ordinal));
            if (type == typeof(DateTime))
                return DateTime.Parse(m_sqlite.GetString(ordinal), CultureInfo.CurrentCulture);
            return m_sqlite.GetValue(ordinal);
        }

        public override DataTable GetSchemaTable()
        {
            DataTable schema = m_sqlite.GetSchemaTable();
            foreach (DataRow row in schema.Rows)
                if (IsInt32(row["DataType"] as Type, row["DataTypeName"] as string))
                    row["DataType"] = typeof(int);
            return schema;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        /// <summary>
        /// The typed getters pass the value from GetValue through Convert. So GetInt32 on a FLOAT
        /// value of 2.5 gives 2, where SQL Server Compact does no conversion and throws
        /// InvalidCastException.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return m_sqlite.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return m_sqlite.GetString(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return m_sqlite.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return m_sqlite.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }
        public override string GetDataTypeName(int ordinal) { return m_sqlite.GetDataTypeName(ordinal); }
        public override string GetName(int ordinal) { return m_sqlite.GetName(ordinal); }
        public override int GetOrdinal(string name) { return m_sqlite.GetOrdinal(name); }
        public override bool IsDBNull(int ordinal) { return m_sqlite.IsDBNull(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override int FieldCount { get { return m_sqlite.FieldCount; } }
        public override bool HasRows { get { return m_sqlite.HasRows; } }
        public override bool IsClosed { get { return m_sqlite.IsClosed; } }
        public override int RecordsAffected { get { return m_sqlite.RecordsAffected; } }
        public override int Depth { get { return m_sqlite.Depth; } }
        public override bool NextResult() { return m_sqlite.NextResult(); }
        public override bool Read() { return m_sqlite.Read(); }
        public override void Close() { m_sqlite.Close(); }
    }
}
