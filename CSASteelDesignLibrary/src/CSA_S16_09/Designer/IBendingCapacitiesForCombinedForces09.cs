/*
 * Exposes the cross-section bending resistances about both axes, the lateral torsional buckling
 * and critical resistances, the flexural compression class and the Ser intermediate result for
 * combined-force checks.
 */
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
	internal interface IBendingCapacitiesForCombinedForces09
	{
		#region properties

		ICapacity MrxCrossSection { get; }

		ICapacity MryCrossSection { get; }

		ICapacity MrLateralTorsionalBuckling { get; }

		ICapacity MrrCriticalCapacity { get; }

		IFlexuralCompressionClass FlexuralCompressionClass { get; }

		IIntermediateResult Ser { get; }

		#endregion
	}
}
