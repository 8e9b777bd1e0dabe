/*
 * Represents one row of a cached table and turns its in-memory changes into SQL text run through
 * the owning database's commands. Field reads and writes go to a RecordData, and writes also mark
 * the parent RecordSet dirty so that its Commit visits this record. Commit issues an UPDATE for
 * the columns listed in m_originalValues, Insert issues an INSERT and fills in a generated key,
 * and Delete removes the row by primary key. Each of them formats values with the database's
 * ValueString for the column's field type.
 */
using System;
using System.Collections.Generic;

namespace RAMDatabase
{
	class Record : IRecord
	{
		private RecordSet m_recordSet; 
		internal RecordData m_recordData;
		internal string m_tableName;
		private string m_pkName;

		/// <summary>
		/// When fillValues is false, the caller must assign m_recordData itself, as the other three
		/// constructors do. Otherwise a fresh RecordData is built from the table's columns.
		/// </summary>
		public Record(RecordSet recordSet, string tableName, string pkName, bool fillValues)
		{
			m_recordSet = recordSet;
			m_tableName = tableName;
			m_pkName = pkName;
			if (fillValues)
			{
				m_recordData = new RecordData(recordSet.table.columns);
			}
		}
	
		public Record(RecordSet recordSet, string tableName, string pkName) : this(recordSet, tableName, pkName, true)
		{
		}
	
		public Record(RecordSet recordSet, IResultSet resultSet, string tableName, string pkName) : this(recordSet, tableName, pkName, false)
		{
			m_recordData = new RecordData(resultSet, recordSet.table.columns);
		}

		public Record(RecordSet recordSet, string tableName, string pkName, RecordData recordData)
			: this(recordSet, tableName, pkName, false)
		{
			m_recordData = recordData;
		}

		#region IRecord Members
		public IRecordSet recordSet
		{
			get { return m_recordSet; }
		}

		public string tableName
		{
			get { return m_tableName; }
		}

		public string pkName
		{
			get { return m_pkName; }
		}

		public object this[string name]
		{
			get
			{
				return m_recordData[name];
			}
			set
			{
				m_recordData[name] = value;
				// Marking the set dirty is what lets RecordSet.Commit run at all; a value changed
				// without it would not be written.
				m_recordSet.SetDirty();
			}
		}

		/// <summary>
		/// Formats a value as SQL literal text according to the declared type of fieldName in the
		/// owning table.
		/// </summary>
		public string ValueString(string fieldName, object value)
		{
			return ((Database)m_recordSet.database).ValueString(value, m_recordSet.table.GetFieldType(fieldName));
		}

		public object pkValue
		{
			get
			{
				return m_recordData[m_pkName];
			}
		}

		public void Commit()
		{
			Commit(false);
		}

		public void Commit(bool pkAutoIncrement)
		{
			// Only columns that are keys of m_originalValues are written. A null or empty map
			// sends no SQL.
			if (m_recordData.m_originalValues != null && m_recordData.m_originalValues.Count > 0)
			{
				string sql = null;
				foreach (KeyValuePair<string, object> kvp in m_recordData.m_originalValues)
				{
					if (sql == null)
					{
						sql = "UPDATE " + m_tableName + " SET ";
					}
					else
					{
						sql += ", ";
					}
					// For example, changed Name and Age on table People give UPDATE People SET
					// Name = <v1>, Age = <v2>, and the WHERE clause is added below.
					sql += kvp.Key + " = " + ValueString(kvp.Key, m_recordData[kvp.Key]);
				}

				object pkValue;
				// If the key itself was changed, its stored old value is used, so the WHERE clause
				// still matches the row as it is in the database. Otherwise the current key is
				// used.
				if (!m_recordData.m_originalValues.TryGetValue(m_pkName, out pkValue))
				{
					pkValue = m_recordData[m_pkName];
				}

				sql += " WHERE " + m_pkName + " = " + ValueString(m_pkName, pkValue);

				ICommand command = m_recordSet.database.CreateCommand();
				command.commandText = sql;
				command.ExecuteNonQuery();

				// Clearing the map after the update keeps a later Commit from rewriting the same
				// columns.
				m_recordData.m_originalValues.Clear();
			}
		}

		public void Insert(ICommand command)
		{
			Insert(command, false);
		}

		public void Insert(ICommand command, bool pkAutoIncrement)
		{
			string qry = null;
			string valueStr = null;

			// Set Identity, need to check if not null (the only way to reset it)
			// Only valid for certain DB types
			bool bIsAutoInc = pkAutoIncrement && ((Database)m_recordSet.database).DbType == Database.DbTypes.SDF;
			object pkValue = null;

			// This first pass names every column with a non-null value. The second pass emits the
			// values in the same order with the same skipping, so names and values line up.
			foreach (TableColumn col in m_recordSet.table.columns)
			{
				string colName = col.name;
				if (m_recordData[colName] != null)
				{
					if (colName != m_pkName || !bIsAutoInc)
					{
						if (qry == null)
						{
							qry = "INSERT INTO " + m_tableName + " (";
						}
						else
						{
							qry += ", ";
						}
						qry += colName;
					}
				}
			}
			foreach (TableColumn col in m_recordSet.table.columns)
			{
				String colName = col.name;
				if (m_recordData[colName] != null)
				{
					// The skipped key's value is kept so that the identity can be reseeded to it.
					if (colName == m_pkName && bIsAutoInc!=false)
					{
						pkValue = m_recordData[colName];
					}
					else
					{
						if (valueStr == null)
						{
							valueStr = ") VALUES (";
						}
						else
						{
							valueStr += ", ";
						}
						valueStr += ValueString(colName, m_recordData[colName]);
					}
				}
			}
			qry = qry + valueStr + ")";


			// Reset auto-inc PK
			if (bIsAutoInc && pkValue != null)
			{
				// The identity must be reset to the first value to insert, so do it before the insert
				command.commandText = "ALTER TABLE " + m_tableName + " ALTER COLUMN " + m_pkName + " IDENTITY (" + ValueString(m_pkName, pkValue) + ", 1)";
				command.ExecuteNonQuery();
			}


			command.commandText = qry;
			command.ExecuteNonQuery();

			// A key still null after the insert is read back with SELECT @@IDENTITY and stored as
			// an int, which RecordSet.Commit needs in order to index the record.
			if (m_recordData[m_pkName] == null)
			{
				// get the latest
				command.commandText = "SELECT @@IDENTITY";
				pkValue = command.ExecuteScalar();

				// Only works for Ints here
				m_recordData[m_pkName] = int.Parse(pkValue.ToString());
			}

			// Clearing pending changes means the freshly inserted row counts as unmodified.
			if (m_recordData.m_originalValues != null)
			{
				m_recordData.m_originalValues.Clear();
			}

			// Tell Db that we've added a record
			((Database)m_recordSet.database).RecordInserted(this);
		}

		public void Delete(ICommand command)
		{
			// Deletes a single row matching the current key value; RecordSet.Commit builds its own
			// bulk IN delete instead.
			command.commandText = "DELETE FROM " + m_tableName + " WHERE " + m_pkName + " = " + ValueString(m_pkName, this.pkValue);
			command.ExecuteNonQuery();
		}
		#endregion
	}
}
