/*
 * Numbers the seven elements of a cover-plated I: the top and bottom are each split three ways,
 * plus the web.
 */
using System.Runtime.InteropServices;

namespace SteelCollection
{
	/// <summary>
	/// Summary description for EICoverPlateSectionSegment.
	/// </summary>
	[Guid("A6909424-86EC-4458-914F-BC181A52EC72")]
	public enum EICoverPlateSectionSegment
	{
		eTopOutstanding = 0, 
		eTopInternalFlange = 1, 
		eTopInternalPlate = 2, 
		eBotOutstanding = 3, 
		eBotInternalFlange = 4, 
		eBotInternalPlate = 5, 
		eWebElement = 6
	}
}
