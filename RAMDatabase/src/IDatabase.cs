/*
 * A COM dual interface over a database file. It lets a caller create, open and close the file,
 * build commands, and read a table into a record set. It also creates, clears, drops and copies
 * tables, and switches read-only mode.
 */
using System;
using System.Runtime.InteropServices;

namespace RAMDatabase
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("ADF318AA-682E-4125-978A-82A29B18B45F")]
	public interface IDatabase
	{
		void CreateDatabase(string filename);
		void OpenDatabase(string filename);
		void CloseDatabase();
		bool IsOpen();
		ICommand CreateCommand();
		string GetPkName(string tableName);
		void SetPkName(string tableName, string value);
		IRecordSet ReadTable(string tableName, string whereClause);
		string[] GetTableNames(bool includeSysTables);
		void CreateTable(string tableName, TableColumn[] columns, object [] columnDefaults, bool pkAutoIncrement);
		void ClearTable(string tableName);
		void DropTable(string tableName);
		ITable GetTable(string tableName);
		void CopyTable(string tableName, string dstTableName, IDatabase dstDatabase, bool pkAutoIncrement);
		TableColumn[] CreateColumnArray(int count);
		object[] CreateDefaultsArray(int count);
		/// <summary>
		/// RecordSet.Commit checks IsReadOnly and, when it is true, discards queued inserts and
		/// deletes instead of writing them.
		/// </summary>
		void SetReadOnly(bool readOnly);
		bool IsReadOnly();
	}
}
