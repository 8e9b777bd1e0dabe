/*
 * Numbers steel section shapes from 0 to 19; every later name is an alias that reuses one of those
 * values.
 */
using System.Runtime.InteropServices;

namespace SteelCollection
{
	/// <summary>
	/// Summary description for ESteelSectionShape.
	/// </summary>
	[Guid("C0303D62-118E-4a37-9DAA-FEBE75D903A0")]
	public enum ESteelSectionShape
	{
		eUnassigned = 0, eI = 1, eBuiltUpI = 2, 
		eC = 3, eBuiltUpC = 4, eAngle = 5, 
		eTee = 6,  eBox = 7, eBuiltUpBox = 8,
		eCH = 9, e2Angles = 10, eBar = 11, eZ = 12, eCustom = 13,
		eIWithChannelCap = 14, eI2C = 15, e2CH = 16,
		eICoverPlate = 17,
		eShapeCruciformed = 18,
		eSHSSection = 19,
		// Other spellings of the same shapes
		eISection = eI, eShapeWideFlange = eI, eWSection = eI, eShapeHP = eI, eMSection = eI,
		eIBuiltUp = eBuiltUpI,
		eChannel = eC, eShapeChannel = eC, eChannelSection = eC, eCSection = eC, eMC = eC,
		eL = eAngle, eShapeAngle = eAngle, eAngleSection = eAngle,
		eWT = eTee, eShapeTee = eTee, eTeeSection = eTee, eCCTSection = eTee, eInvertedTSection = eTee,
		eBoxSection = eBox, eShapeBox = eBox, eSquareHSSSection = eBox,
		eShapeSquareHollowStructural = eBox, eRectangularHSSSection = eBox, eRectangularHSS = eBox,
		eCBuiltUpBox = eBuiltUpBox,
		/// <summary>
		/// eCH and all of its aliases, such as ePipe and eRoundHSS, equal 9.
		/// </summary>
		eRoundHSS = eCH, eRoundHSSSection = eCH, eShapeCHS = eCH, ePipe = eCH,
		eDoubleAngleSection = e2Angles, eDoubleL = e2Angles, e2LSection = e2Angles,
		eShapeBarSection = eBar,
		eShapeCustomSteelSection = eCustom,
		eShapeIWithChannelCap = eIWithChannelCap, eShapeBuiltUpSectionIWithTopChannelCap = eIWithChannelCap,
		eShapeDoubleChannel = e2CH, eBackToBackChannelSection = e2CH,
		eCZ = eZ
	}
}
