/*
 * A forward-only row reader over a query result: advance with Read, fetch values by ordinal, then
 * Close.
 */
using System;
using System.Runtime.InteropServices;

namespace RAMDatabase
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("E23CD0B2-1105-4702-A02D-D5D6F5A4FF55")]
	public interface IResultSet
	{
		bool Read();
		object GetValue(int ordinal);

		int fieldCount
		{
			get;
		}

		string[] GetColumnNames();

		string pkName
		{
			get;
		}

		void Close();
		bool IsClosed();
	}
}
