/*
 * Names how connectors are laid out along a member, staggered or aligned.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
	public enum EBoltsAndWeldsDistribution
	{
		Staggered,
		Aligned
	}
}
