/*
 * A COM view of one row: field values by column name, plus its owning record set, table name and
 * primary key.
 */
using System;
using System.Runtime.InteropServices;

namespace RAMDatabase
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("02B41808-3CAB-4BFC-A154-45EF748213CE")]
	public interface IRecord 
	{
		IRecordSet recordSet
		{
			get;
		}
		object this[string name]
		{
			get;
			set;
		}

		string tableName
		{
			get;
		}

		string pkName
		{
			get;
		}

		object pkValue
		{
			get;
		}
	}
}
