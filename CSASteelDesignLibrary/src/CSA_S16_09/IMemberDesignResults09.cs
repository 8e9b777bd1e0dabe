/*
 * Groups a member's design results by check on top of the generic results contract, which is typed
 * to IForce and IForces. Tension, compression, shear, bending and combined forces each pair a
 * capacities object with an intermediate-results object.
 */
using CSASteelDesignLibrary.CSA_S16_09.Results;
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09
{
	public interface IMemberDesignResults09 : IMemberDesignResults<IForce, IForces>
	{
		#region properties
		IAxialTensionCapacities09 AxialTensionCapacities { get; }

		IAxialTensionIntermediateResults09 AxialTensionIntermediateResults { get; }

		IAxialCompressionCapacities09 AxialCompressionCapacities { get; }

		IAxialCompressionIntermediateResults09 AxialCompressionIntermediateResults { get; }

		IShearCapacities09 ShearCapacities { get; }

		IShearIntermediateResults09 ShearIntermediateResults { get; }

		IBendingCapacities09 BendingCapacities { get; }

		IBendingIntermediateResults09 BendingIntermediateResults { get; }

		ICombinedForcesCapacities09 CombinedForcesCapacities { get; }

		ICombinedForcesIntermediateResults09 CombinedForcesIntermediateResults { get; }

		/// <summary>
		/// Stability and seismic design expose only intermediate results, with no capacities
		/// object.
		/// </summary>
		IStabilityIntermediateResults09 StabilityIntermediateResults { get; }

		ISeismicDesignIntermediateResults09 SeismicDesignIntermediateResults { get; }

		#endregion
	}
}
