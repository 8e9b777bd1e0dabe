/*
 * Describes the transverse loading on a member, which the design code's Omega1 takes as an input.
 */
namespace CSASteelDesignLibrary
{
	public enum ETransverseLoad
	{
		None,
		DistributedLoad,
		ConcentratedLoad
	}
}
