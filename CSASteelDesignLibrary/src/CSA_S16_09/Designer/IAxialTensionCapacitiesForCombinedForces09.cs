/*
 * Exposes the single tension resistance Tr that combined-force checks read, as a capacity object.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
	internal interface IAxialTensionCapacitiesForCombinedForces09
	{
		#region properties

		ICapacity Tr { get; }

		#endregion
	}
}
