/*
 * Lists the field types a TableColumn can carry, including Unknown.
 */
using System;

namespace RAMDatabase
{
	public enum EFieldTypes
	{
		Unknown,
		Integer,
		Double,
		String,
		Bool,
		DateTime
	}
}
