using System.Runtime.InteropServices;

namespace  SteelCollection {
	/// <summary>
	/// Summary description for ELegsBackToBack.
	/// </summary>
	[Guid("FF1755BE-056E-4a90-99BF-CBB718BF4F7E")]
	public enum  ELegsBackToBack {
		/// <summary>
		/// Stored values cross COM, so reordering these members changes their meaning for clients.
		/// </summary>
		eLLBB = 0, // New January 2006. Always Apply as if Long Leg Apart
		eSLBB = 1, // New January 2006. Always Apply as if Short Leg Apart
		eSTAR = 2,
		eFalse = eLLBB, eLongLegsBackToBack = eLLBB, eLegsBackToBack = eLLBB,
		eShortLegsBackToBack = eSLBB, eLegsBackToBackOptionalReverse = eSLBB
	}
}
