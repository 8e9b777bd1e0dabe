using System.Runtime.InteropServices;

namespace SteelCollection
{
	/// <summary>
	/// Summary description for ESectionType.
	/// </summary>
	[Guid("118915E0-DE66-4b78-9BF8-C683F42199EA")]
	public enum ESectionType
	{
		/// <summary>
		/// Every SectionLibrary factory passes one of these three values to the section
		/// constructor.
		/// </summary>
		eOpenThinWalled = 0, eClosedThinWalled = 1, eSolid = 2
	}
}
