/*
 * Describes one table's columns and primary key, built from a schema-only result set, and runs
 * schema changes for it as SQL through its Database. Column positions live in m_ordinals, appended
 * to after an addition and rebuilt after a removal, and the primary key must be among the columns.
 * AddColumn also tells the Database so cached row data gains the new column.
 */
using System;
using System.Collections.Generic;

namespace RAMDatabase
{
    internal class Table : ITable
    {
        internal String m_name;
        private String m_pkName;
        private int m_pkIndex;
        private TableColumn[] m_columns;
        private Database m_database;
        /// <summary>
        /// Column name to index into m_columns; AddColumn and RemoveColumn change both together.
        /// </summary>
        private Dictionary<string, int> m_ordinals = new Dictionary<string, int>();

        public Table(Database database, ResultSet resultSet, string tableName, string pkName)
        {
            m_name = tableName;
            m_pkName = pkName;
            m_database = database;
            m_columns = resultSet.GetColumns();
            BuildOrdinals();
        }

        /// <summary>
        /// A repeated column name keeps its last index. A primary key missing from the columns
        /// throws, which GetTable turns into null.
        /// </summary>
        private void BuildOrdinals()
        {
            for (int i = 0; i < m_columns.Length; i++)
                m_ordinals[m_columns[i].name] = i;
            if (m_ordinals.ContainsKey(m_pkName))
                m_pkIndex = m_ordinals[m_pkName];
            else
                throw new Exception("Could not find Primary Key");
        }

        public string name
        {
            get { return m_name; }
        }

        public string pkName
        {
            get { return m_pkName; }
        }

        public int pkIndex
        {
            get { return m_pkIndex; }
        }

        public TableColumn[] columns
        {
            get { return (TableColumn[])m_columns; }
        }

        /// <summary>
        /// Maps the five supported .NET types; any other, such as long or decimal, gives Unknown
        /// instead of throwing, while FromFieldType throws for Unknown.
        /// </summary>
        public static EFieldTypes ToFieldType(Type type)
        {
            if (type.Equals(typeof(int)))
                return EFieldTypes.Integer;
            if (type.Equals(typeof(double)))
                return EFieldTypes.Double;
            if (type.Equals(typeof(bool)))
                return EFieldTypes.Bool;
            if (type.Equals(typeof(string)))
                return EFieldTypes.String;
            if (type.Equals(typeof(DateTime)))
                return EFieldTypes.DateTime;
            return EFieldTypes.Unknown;
        }

        public static Type FromFieldType(EFieldTypes fieldType)
        {
            switch (fieldType)
            {
                case EFieldTypes.Integer:
                    return typeof(int);
                case EFieldTypes.Double:
                    return typeof(double);
                case EFieldTypes.Bool:
                    return typeof(bool);
                case EFieldTypes.String:
                    return typeof(string);
                case EFieldTypes.DateTime:
                    return typeof(DateTime);
                case EFieldTypes.Unknown:
                default:
                    break;
            }
            throw new Exception("Unknown data type");
        }

        public EFieldTypes GetFieldType(string fieldName)
        {
            return m_columns[m_ordinals[fieldName]].type;
        }

        /// <summary>
        /// Runs the ALTER TABLE first and, when a default is given, an UPDATE setting every
        /// existing row to it. Only after both succeed are the new column appended last to
        /// m_columns and m_ordinals and the Database cache updated; a failed statement leaves this
        /// object unchanged.
        /// </summary>
        public void AddColumn(TableColumn column, object defaultValue)
        {
            ICommand cmd = m_database.CreateAddColumnCommand(m_name, column.name, column.type,
                column.allowNull, defaultValue);
            cmd.ExecuteNonQuery();
            if (defaultValue != null)
            {
                cmd.commandText = "UPDATE " + m_name + " SET " + column.name + " = " +
                    m_database.ValueString(defaultValue, column.type);
                cmd.ExecuteNonQuery();
            }
            m_ordinals.Add(column.name, m_columns.Length);
            TableColumn[] newColumns = new TableColumn[m_columns.Length + 1];
            m_columns.CopyTo(newColumns, 0);
            newColumns[m_columns.Length] = column;
            m_columns = newColumns;

            m_database.ColumnAdded(this, column, defaultValue);
        }

        public string[] GetFieldNames()
        {
            string[] ret = new string[m_columns.Length];
            for (int i = 0; i < m_columns.Length; i++)
                ret[i] = m_columns[i].name;
            return ret;
        }

        public EFieldTypes[] GetFieldTypes()
        {
            EFieldTypes[] ret = new EFieldTypes[m_columns.Length];
            for (int i = 0; i < m_columns.Length; i++)
                ret[i] = m_columns[i].type;
            return ret;
        }

        /// <summary>
        /// The index is named after the column plus _Index, e.g. AddIndex("Code", true, false) on
        /// Items gives CREATE UNIQUE NONCLUSTERED INDEX Code_Index ON Items (Code); RemoveIndex
        /// relies on that name.
        /// </summary>
        public void AddIndex(string columnName, bool isUnique, bool isClustered)
        {
            String notUnique = "";
            String notClustered = "";
            if (isUnique)
                notUnique = "UNIQUE ";
            if (!isClustered)
                notClustered = "NONCLUSTERED ";
            string sqlCmd = "CREATE " + notUnique + notClustered + "INDEX " 
                + columnName + "_Index ON "
                + m_name + " (" + columnName + ")";
            ICommand cmd = m_database.CreateCommand();
            cmd.commandText = sqlCmd;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Drops the column in the database, then shifts later columns down one place, e.g.
        /// removing ordinal 1 of [Id, A, B] gives [Id, B]. An unknown name, or removing the key
        /// column, throws after the DROP has already run.
        /// </summary>
        public void RemoveColumn(string columnName)
        {
            ICommand cmd = m_database.CreateCommand();
            cmd.commandText = "ALTER TABLE " + m_name + " DROP COLUMN " + columnName;
            cmd.ExecuteNonQuery();

            int ordinal = m_ordinals[columnName];
            TableColumn[] newColumns = new TableColumn[m_columns.Length - 1];
            int k;
            for (k = 0; k < ordinal; k++)
                newColumns[k] = m_columns[k];
            for (; k < newColumns.Length; k++)
                newColumns[k] = m_columns[k + 1];
            m_columns = newColumns;
            m_ordinals.Clear();
            BuildOrdinals();
        }

        /// <summary>
        /// Expects the index to carry the name AddIndex gives it.
        /// </summary>
        public void RemoveIndex(string columnName)
        {
            ICommand cmd = m_database.CreateCommand();
            cmd.commandText = "DROP INDEX " + columnName + "_Index";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException.
        /// </summary>
        public int GetOrdinal(string name)
        {
            return m_ordinals[name];
        }
    }
}
