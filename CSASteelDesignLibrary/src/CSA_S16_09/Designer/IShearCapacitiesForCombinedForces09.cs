/*
 * Exposes the single shear resistance Vrt that combined-force checks read, as a capacity object.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
	internal interface IShearCapacitiesForCombinedForces09
	{
		#region properties

		ICapacity Vrt { get; }

		#endregion
	}
}
