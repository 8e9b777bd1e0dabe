/*
 * A COM view of a table's schema: column descriptions, lookups of type and ordinal by name, column
 * and index changes, and the primary key's name and position.
 */
using System;
using System.Runtime.InteropServices;

namespace RAMDatabase
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("E66B5ECA-BD83-498E-AB29-AB10628A8D90")]
	public interface ITable
	{
		string name
		{
			get;
		}

		TableColumn[] columns
		{
			get;
		}

		EFieldTypes GetFieldType(string name);
		int GetOrdinal(string name);
		string[] GetFieldNames();
		EFieldTypes[] GetFieldTypes();

		void AddColumn(TableColumn column, object DefaultValue);
		void RemoveColumn(string columnName);
		void AddIndex(string columnName, bool isUnique, bool isClustered);
		void RemoveIndex(string columnName);

		string pkName
		{
			get;
		}

		/// <summary>
		/// RecordSet reads this as the position of the key column in each result row and casts that
		/// value to int.
		/// </summary>
		int pkIndex
		{
			get;
		}
	}
}
