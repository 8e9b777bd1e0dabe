/*
 * A COM view of a table's rows keyed by an integer primary key. New and deleted records are held
 * in memory until Commit writes them.
 */
using System;
using System.Runtime.InteropServices;

namespace RAMDatabase
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("5D7D4BAC-72B2-45F1-8856-32FFD604ACF8")]
	public interface IRecordSet
	{
		IRecord this[int index]
		{
			get;
		}

		ITable table
		{
			get;
		}

		int count
		{
			get;
		}

		IRecord GetWithPkValue(int pkValue);
		void Commit();

		IRecord CreateRecord();
		void DeleteRecord(IRecord record);
		void DeleteAllRecords();

		IDatabase database
		{
			get;
		}
	}
}
