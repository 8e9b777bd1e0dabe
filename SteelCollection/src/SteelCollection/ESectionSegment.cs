using System.Runtime.InteropServices;

namespace SteelCollection
{
	/// <summary>
	/// Summary description for ESectionSegment.
	/// </summary>
	[Guid("742FFFF9-4134-4472-B997-BFACA1A37871")]
	public enum ESectionSegment
	{
		/// <summary>
		/// eWeb, eLongLeg and ePipe all share 0, and eFlange and eShortLeg share 1. Enum.ToString
		/// cannot tell these names apart.
		/// </summary>
		eWeb    = 0,
		eFlange = 1,
		eLongLeg  = 0,
		eShortLeg = 1,
		ePipe   = 0,
		/// <summary>
		/// Values 2 to 4 are unused, and 5 and 6 are kept distinct from the shared web and flange
		/// values.
		/// </summary>
		eTopPlate = 5,   // THOSE ARE NEW 17 JAN 06 - ICoverPlate
		eBotPlate = 6,   // THOSE ARE NEW 17 JAN 06 - ICoverPlate
		// Other spellings of the same segments
		eT1 = eWeb, ePositivePeakCompression = eWeb,
		eT2 = eFlange, Normal = eFlange,
	}
}
