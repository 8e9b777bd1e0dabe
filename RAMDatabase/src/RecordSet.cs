/*
 * Caches all rows of one table in memory, keyed by an integer primary key, and writes changes back
 * on Commit. m_records holds the live rows and m_keys gives them positions for the int indexer.
 * m_addedRecords and m_deletedRecords queue inserts and deletes until Commit. Commit first commits
 * every live row and re-keys any whose key changed, then runs the deletes, then the inserts.
 * m_dirty gates all of this: any edit, create or delete sets it, and a successful Commit clears
 * it.
 */
using System;
using System.Collections.Generic;

namespace RAMDatabase
{
	class RecordSet : IRecordSet
	{
		private Table m_table;
		private Database m_database;
		private bool m_deleteAllCalled;
		private bool m_dirty;

		/// <summary>
		/// Keyed by the key value each row had when it was loaded or last committed; Commit re-keys
		/// rows whose key was edited.
		/// </summary>
		private Dictionary<int, Record> m_records = new Dictionary<int, Record>();
		private List<Record> m_addedRecords = new List<Record>();
		private Dictionary<int, Record> m_deletedRecords = new Dictionary<int, Record>();
		/// <summary>
		/// Holds the keys of m_records in positional order for the indexer; new and re-keyed rows
		/// are appended at the end.
		/// </summary>
		private List<int> m_keys = new List<int>();
	
		public RecordSet(Database database, ResultSet resultSet, string pkName, string tableName)
		{
			m_table = new Table(database, resultSet, tableName, pkName);
			m_database = database;

			while (resultSet.Read())
			{
				// The key column must hold an int, or the cast throws. A duplicate key makes Add
				// throw.
				int pkValue = (int)resultSet.GetValue(m_table.pkIndex);

				// Each row's data is obtained from the Database's UniqueRecordData, given the
				// columns, table, key name and key value.
				m_records.Add((int) resultSet.GetValue(m_table.pkIndex), new Record(this, tableName, pkName, m_database.UniqueRecordData(m_table.columns, resultSet, tableName, pkName, pkValue)));
			}
			resultSet.Close();

			m_keys.Capacity = m_records.Count;
			foreach (KeyValuePair<Int32, Record> kvp in m_records)
			{
				m_keys.Add(kvp.Key);
			}
		}

		/// <summary>
		/// On finalization, lets the Database forget this table's records. Exceptions are swallowed
		/// because an unhandled exception in a finalizer ends the process.
		/// </summary>
		~RecordSet()
		{
			try
			{
				if (m_records.Count > 0)
				{  
					m_database.ForgetRecords(m_table.name, m_records);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does the same release as the finalizer but also empties m_records, so a later
		/// finalization has nothing to forget.
		/// </summary>
		internal void Forget()
		{
			try
			{
				m_database.ForgetRecords(m_table.name, m_records);
				m_records.Clear();
			}
			catch
			{
			}
		}

		public IDatabase database
		{
			get
			{
				return m_database;
			}
			set
			{
				// Reset all existing records
				m_database = (Database) value;

				m_addedRecords.Capacity += m_records.Count;
				foreach (KeyValuePair<int, Record> kvp in m_records)
				{
					m_addedRecords.Add(kvp.Value);
				}
				m_records.Clear();
				m_keys.Clear();

				m_dirty = true;
			}
		}

		internal string tableName
		{
			get
			{
				return table.name;
			}
			set
			{
				// Set the table name
				m_table.m_name = value;

				// Set all the existing records
				foreach (KeyValuePair<int, Record> kvp in m_records)
				{
					kvp.Value.m_tableName = value;
				}

				foreach (KeyValuePair<int, Record> kvp in m_deletedRecords)
				{
					kvp.Value.m_tableName = value;
				}

				foreach (Record rec in m_addedRecords)
				{
					rec.m_tableName = value;
				}
			}
		}

		public int count
		{
			get
			{
				return m_records.Count;
			}
		}

		public ITable table
		{
			get
			{
				return m_table;
			}
		}

		#region IRecordSet Members

		public IRecord this[int index]
		{
			get
			{
				// index is a position in m_keys from 0 to count - 1; an out-of-range index throws
				// ArgumentOutOfRangeException.
				return m_records[m_keys[index]];
			}
		}

		internal void SetDirty()
		{
			m_dirty = true;
		}

		public IRecord GetWithPkValue(int pkValue)
		{
			// Throws KeyNotFoundException if no loaded or committed row has this key; created but
			// uncommitted records are not found.
			return m_records[pkValue];
		}

		public void Commit()
		{
			Commit(false);
		}

		public void Commit(bool pkAutoIncrement)
		{
			// Don't commit in read only mode - clear the records
			if (m_database.IsReadOnly())
			{
				// In read-only mode, queued inserts and deletes are discarded, but edited rows and
				// m_dirty are left as they are.
				m_addedRecords.Clear();
				m_deletedRecords.Clear();
			}

			if (m_dirty && !m_database.IsReadOnly())
			{
				// Check for PK changes first
				Dictionary<int, int>  incChanges = new Dictionary<int, int>();

				// Every live row is committed, not only edited ones; Record.Commit sends nothing
				// for a row without changes.
				foreach (KeyValuePair<int, Record> kvp in m_records)
				{
					int newPkValue = (int)kvp.Value.pkValue;

					// A key edited in memory, say from 5 to 9, is recorded as 5 -> 9 and re-keyed
					// after the loop, because m_records cannot be changed while it is enumerated.
					if (!(kvp.Key.Equals(newPkValue)))
					{
						// PK changed
						incChanges.Add(kvp.Key, newPkValue);
					}

					kvp.Value.Commit(pkAutoIncrement);
				}

				// Adjust the dictionary
				foreach (KeyValuePair<int, int> kvp in incChanges)
				{
					Record rec = m_records[kvp.Key];

					m_records.Remove(kvp.Key);
					m_records.Add(kvp.Value, rec);
					// Removing and appending moves the row to the end of m_keys, so its index
					// changes.
					m_keys.Remove(kvp.Key);
					m_keys.Add(kvp.Value);
				}

				if (m_addedRecords.Count > 0 || m_deletedRecords.Count > 0)
				{
					ICommand command = m_database.CreateCommand();
					bool bCleared = false;

					// Delete all not yet called, then delete this.m_deletedRecords, then add this.m_addedRecords
					if (m_deleteAllCalled)
					{
						// If I'm deleting all the records then its quicker to clear the database table
						command.commandText = "SELECT COUNT(*) FROM " + m_table.name;
						// The whole-table DELETE runs only when the table's row count equals the
						// number of queued deletes, say 40 and 40. Otherwise the bulk IN delete
						// runs.
						object scalar = command.ExecuteScalar();

						if ( (int)scalar == this.m_deletedRecords.Count)
						{
							command.commandText = "DELETE FROM " + m_table.name;
							command.ExecuteNonQuery();
							bCleared = true;
						}
						m_deleteAllCalled = false;
					}

					// Builds one DELETE ... WHERE pk IN (v1, v2, ...) statement, taking the key
					// name from the first queued record.
					if (!bCleared && m_deletedRecords.Count > 0)
					{
						// Bulk delete
						string pkName = null;
						string inClause = null;
						foreach (KeyValuePair<int, Record> kvp in m_deletedRecords)
						{
							if (inClause == null)
							{
								pkName = kvp.Value.pkName;
								inClause = "DELETE FROM " + m_table.name + " WHERE " + pkName + " IN (";
							}
							else
							{
								inClause += ", ";
							}
							inClause += kvp.Value.ValueString(pkName, kvp.Value.pkValue);
						}
						inClause += ")";

						command.commandText = inClause;
						command.ExecuteNonQuery();
					}

					foreach (KeyValuePair<int, Record> kvp in m_deletedRecords)
					{
						// The Database is told of each removal after the SQL runs, whichever
						// delete path was taken.
						m_database.RecordDeleted(kvp.Value);
					}
					m_deletedRecords.Clear();

					// Inserts run after deletes. Each inserted record's key, possibly generated by
					// Insert, becomes its key in m_records and m_keys.
					foreach (Record rec in m_addedRecords)
					{
						rec.Insert(command, pkAutoIncrement);
						int key = (int)rec.pkValue;
						m_records.Add(key, rec);
						m_keys.Add(key);
					}
					m_addedRecords.Clear();
				}
				// m_dirty is cleared even when nothing was queued; in read-only mode it stays set.
				m_dirty = false;
			}
		}

		public IRecord CreateRecord()
		{
			// The new record is empty and only queued; it reaches the database and m_records on
			// the next Commit.
			Record returnValue = new Record(this, m_table.name, m_table.pkName);
			m_addedRecords.Add(returnValue);
			m_dirty = true;
			return returnValue;
		}

		public void DeleteRecord(IRecord record)
		{
			// A record without a key must be one queued for insert, so it is only dequeued; any
			// other record without a key throws.
			if (record.pkValue == null)
			{
				if (!(m_addedRecords.Remove((Record) record)))
				{
					throw new Exception("Record has no Primary Key, yet isn't in list of added records.");
				}
			}
			else
			{
				int key = (int) record.pkValue;
				// A keyed record pending insert is only dequeued, while a committed one moves from
				// m_records to m_deletedRecords. Deleting the same committed record twice makes
				// Dictionary.Add throw.
				if (!(m_addedRecords.Remove((Record) record)))
				{
					m_deletedRecords.Add(key, (Record) record);
					m_records.Remove(key);
					m_keys.Remove(key);
				}
			}
			m_dirty = true;
		}

		public void DeleteAllRecords()
		{
			// Mark records for deletion
			foreach (KeyValuePair<int, Record> kvp in m_records)
			{
				m_deletedRecords.Add(kvp.Key, kvp.Value);
			}
			m_records.Clear();
			m_keys.Clear();
			// This flag lets Commit try the single whole-table DELETE.
			m_deleteAllCalled = true;
			m_dirty = true;
		}
		#endregion
	}
}
