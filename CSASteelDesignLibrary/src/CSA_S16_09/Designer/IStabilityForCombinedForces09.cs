/*
 * Exposes the Mfr and Mft intermediate results that combined-force checks read.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
	internal interface IStabilityForCombinedForces09
	{
		#region properties

		IIntermediateResult Mfr { get; }

		IIntermediateResult Mft { get; }

		#endregion
	}
}
