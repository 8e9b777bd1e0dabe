/*
 * Wraps an open DbDataReader to read rows and to derive column metadata from its schema table. Row
 * access and Close pass straight to the reader. The metadata members first locate schema columns
 * such as ColumnName, ColumnOrdinal, DataType or IsKey by name, then read one schema row per
 * result column. Resolving the primary key may query the database's information schema, which
 * requires TableName to be set first.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

namespace RAMDatabase
{
	public class ResultSet : IResultSet
	{
		private DbDataReader m_dataReader;
		private Database m_database;
		private string m_tableName;

		public ResultSet(Database database, DbDataReader dataReader)
		{
			m_database = database;
			m_dataReader = dataReader;
		}

		/// <summary>
		/// Closes a reader left open. Exceptions are swallowed because an unhandled exception in a
		/// finalizer ends the process.
		/// </summary>
		~ResultSet()
		{
			try
			{
				if (m_dataReader != null && !m_dataReader.IsClosed)
				{
					m_dataReader.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns one Type per schema row in schema row order, and throws if the schema table has
		/// no DataType column.
		/// </summary>
		public Type[] GetTypes()
		{
			// The array is sized by the reader's field count, so one schema row per field is
			// expected.
			Type[] returnValue = new Type[this.fieldCount];

			DataTable schemaTable = m_dataReader.GetSchemaTable();
			int columnOrdinal = -1;
			for (int i = 0; i < schemaTable.Columns.Count && columnOrdinal == -1; i++) 
			{
				if (schemaTable.Columns[i].ColumnName == "DataType")
				{
					columnOrdinal = i;
				}
			}
			if (columnOrdinal == -1)
			{
				throw new Exception("Error getting field types.");
			}
			int index = 0;
			foreach (DataRow row in schemaTable.Rows)
			{
				returnValue[index++] = (Type) row.ItemArray[columnOrdinal];
			}

			return returnValue;
		}

		public string TableName
		{
			get
			{
				return m_tableName;
			}
			set
			{
				m_tableName = value;
			}
		}

		/// <summary>
		/// Only SDF databases are queried, joining TABLE_CONSTRAINTS with KEY_COLUMN_USAGE for the
		/// table's PRIMARY KEY constraint. Every other type gets null.
		/// </summary>
		private string FetchPkName()
		{
			if (m_database.DbType == Database.DbTypes.SDF)
			{
				ICommand command = m_database.CreateCommand();
				// Single quotes are doubled so the name can sit inside the quoted SQL literal, so
				// Order's becomes Order''s.
				string escapedTableName = m_tableName == null ? null : m_tableName.Replace("'", "''");
				command.commandText = "SELECT T2.COLUMN_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS T1, INFORMATION_SCHEMA.KEY_COLUMN_USAGE T2 WHERE T1.TABLE_NAME = '" + escapedTableName + "' AND T1.CONSTRAINT_TYPE = 'PRIMARY KEY' AND T1.CONSTRAINT_NAME = T2.CONSTRAINT_NAME";
				IResultSet resultSet = command.Execute();
				string returnValue = null;
				bool bMoreThanOne = false;
				// Stops after a second key column is seen. A composite key returns null, as does a
				// table without a primary key.
				while (resultSet.Read() && !bMoreThanOne)
				{
					if (returnValue == null)
					{
						returnValue = (string)resultSet.GetValue(0);
					}
					else
					{
						bMoreThanOne = true;
					}
				}
				resultSet.Close();
				if (returnValue != null && bMoreThanOne == false)
				{
					return returnValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Resolution order is the first schema row flagged IsKey, then the single key column from
		/// FetchPkName, then the first schema row's column name. Throws when the schema table lacks
		/// ColumnName or IsKey.
		/// </summary>
		public string pkName
		{
			get
			{
				DataTable schemaTable = m_dataReader.GetSchemaTable();

				int columnOrdinal = -1;
				int isKeyOrdinal = -1;
				for (int i=0; i < schemaTable.Columns.Count && (columnOrdinal == -1 || isKeyOrdinal == -1); i++)
				{
					if (schemaTable.Columns[i].ColumnName == "ColumnName")
					{
						columnOrdinal = i;
					}
					else if (schemaTable.Columns[i].ColumnName == "IsKey")
					{
						isKeyOrdinal = i;
					}
				}
				if (columnOrdinal >= 0 && isKeyOrdinal >= 0)
				{
					for (int i=0; i<schemaTable.Rows.Count; i++)
					{
						DataRow row = schemaTable.Rows[i];
						if (row.ItemArray.Length > columnOrdinal)
						{
							object isKey = row.ItemArray[isKeyOrdinal];
							// IsKey may hold DBNull rather than a bool, and such rows are skipped.
							if (isKey is bool)
							{
								bool bIsKey = (bool)isKey;
								string name = (string)row.ItemArray[columnOrdinal];
								if (bIsKey)
								{
									return name;
								}
							}
						}
					}

					// Try to find PK from meta-data
					string tryName = FetchPkName();
					// If FetchPkName also finds nothing, the first schema row's column name is
					// returned, so a table without a key still gets a key name.
					if (tryName != null)
					{
						return tryName;
					}

					// Still doesn't know the Primary Key, go with the first one
					return (string) schemaTable.Rows[0].ItemArray[columnOrdinal];
				}
				else
				{
					throw new Exception("Couldn't find Primary Key.");
				}
			}
		}

		/// <summary>
		/// RecordSet closes the result set itself once all rows are loaded.
		/// </summary>
		public void Close()
		{
			m_dataReader.Close();
		}

		public bool IsClosed()
		{
			return m_dataReader.IsClosed;
		}

		public bool Read()
		{
			return m_dataReader.Read();
		}

		/// <summary>
		/// Builds TableColumn entries sorted by ColumnOrdinal. The schema must have ColumnName,
		/// ColumnOrdinal and DataType or this throws. AllowDBNull is read when present, and
		/// isUnique stays false.
		/// </summary>
		public TableColumn[] GetColumns()
		{
			Dictionary<string, int> indices = new Dictionary<string,int>();
			SortedDictionary<int, TableColumn> columnsByOrdinal = new SortedDictionary<int, TableColumn>();
			DataTable schemaTable = m_dataReader.GetSchemaTable();
			
			// Get field indices
			for (int i=0; i < schemaTable.Columns.Count; i++)
			{
				indices.Add(schemaTable.Columns[i].ColumnName, i);
			}
			if (!( indices.ContainsKey("ColumnName") && indices.ContainsKey("ColumnOrdinal") && indices.ContainsKey("DataType") ))
			{
				throw new Exception("Couldn't get table columns.");
			}

			// Get columns
			for (int i=0; i < schemaTable.Rows.Count; i++)
			{
				DataRow row = schemaTable.Rows[i];
				if (row.ItemArray.Length > indices["ColumnName"])
				{
					int ordinal = (int) row.ItemArray[indices["ColumnOrdinal"]];
					TableColumn newColumn = new TableColumn();
					newColumn.name = (string)row.ItemArray[indices["ColumnName"]];
					newColumn.type = Table.ToFieldType((Type) row.ItemArray[indices["DataType"]]);
					newColumn.ordinal = ordinal;
					if (indices.ContainsKey("AllowDBNull"))
					{
						object value = row.ItemArray[indices["AllowDBNull"]];
						if (value != null)
						{
							newColumn.allowNull = (bool) value;
						}
					}
					// Ignore isUnique
					columnsByOrdinal.Add(ordinal, newColumn);
				}
			}

			// Populate array, sorted by Ordinal
			TableColumn[] returnValue = new TableColumn[columnsByOrdinal.Count];
			// Ordinals must run from 0 to count - 1. A gap, such as 0, 1, 3, makes the lookup for
			// 2 throw KeyNotFoundException.
			for (int i=0; i<returnValue.Length; i++)
			{
				returnValue[i] = columnsByOrdinal[i];
			}
			return returnValue;
		}

		

		/// <summary>
		/// Returns column names sorted by ColumnOrdinal, and a repeated ordinal keeps the last name
		/// seen. Throws if the schema lacks ColumnName or ColumnOrdinal.
		/// </summary>
		public string[] GetColumnNames()
		{
			DataTable schemaTable = m_dataReader.GetSchemaTable();

			int i;
			int columnOrdinal = -1;
			int ordinalOrdinal = -1;
			SortedDictionary<int, string> names = new SortedDictionary<int, string>();

			for (i=0; i < schemaTable.Columns.Count && (columnOrdinal == -1 || ordinalOrdinal == -1); i++)
			{
				if (schemaTable.Columns[i].ColumnName == "ColumnName")
				{
					columnOrdinal = i;
				}
				else if (schemaTable.Columns[i].ColumnName == "ColumnOrdinal")
				{
					ordinalOrdinal = i;
				}
			}
			if (columnOrdinal == -1 || ordinalOrdinal == -1)
			{
				throw new Exception("Couldn't read table names.");
			}

			for (i=0; i<schemaTable.Rows.Count; i++)
			{
				DataRow row = schemaTable.Rows[i];
				if (row.ItemArray.Length > columnOrdinal)
				{
					int ordinal = (int) row.ItemArray[ordinalOrdinal];
					string name = (string) row.ItemArray[columnOrdinal];
					names[ordinal] = name;
				}
			}

			string[] returnValue = new string[names.Count];
			i = 0;
			foreach (KeyValuePair<int, string> kvp in names)
			{
				returnValue[i++] = kvp.Value;
			}
			return returnValue;
		}

		public object GetValue(string columnName)
		{
			// Looks the value up by column name through the reader's indexer, while GetValue(int)
			// goes by position.
			return m_dataReader[columnName];
		}

		public object GetValue(int ordinal)
		{
			return m_dataReader.GetValue(ordinal);
		}

		public int fieldCount
		{
			get
			{
				return m_dataReader.FieldCount;
			}
		}
	}
}
