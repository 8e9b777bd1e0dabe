/*
 * Exposes the axial compression resistances and the Lambday intermediate result that
 * combined-force checks read, as capacity and intermediate-result objects.
 */
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
	internal interface IAxialCompressionCapacitiesForCombinedForces09
	{
		#region properties

		ICapacity CrCrossSection { get; }

		ICapacity CrMemberStrength { get; }

		ICapacity Crt { get; }

		IIntermediateResult Lambday { get; }

		#endregion
	}
}
