/*
 * A COM dual interface for an SQL command: set commandText, then execute it for a result set, a
 * single value or an int.
 */
using System;
using System.Runtime.InteropServices;

namespace RAMDatabase
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("4A9E5C5D-B129-40BC-8521-64BC79492CF9")]
	public interface ICommand
	{
		string commandText
		{
			get;
			set;
		}

		IResultSet Execute();

		object ExecuteScalar();

		int ExecuteNonQuery();
	}
}
