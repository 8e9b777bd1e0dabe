/*
 * Describes one table column: name, field type, ordinal position, null and uniqueness flags.
 */
using System.Runtime.InteropServices;

namespace RAMDatabase
{
	public struct TableColumn
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string name;
		public EFieldTypes type;
		public int ordinal;
		public bool allowNull;
		public bool isUnique;
	};
}
