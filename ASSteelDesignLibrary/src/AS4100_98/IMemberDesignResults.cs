/*
 * Gathers all results of one member check behind getters only. It covers capacities and
 * intermediate results for shear, bending, axial tension, axial compression and combined action,
 * plus moment amplification steps, force results and the design criteria results.
 */
using SteelDesignLibrary;
using ASSteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Ties the generic base to this library's IForce and IForces, so the results use the force
    /// type that carries the end moments and amplification inputs.
    /// </summary>
    public interface IMemberDesignResults : IMemberDesignResults<IForce, IForces>
    {
        IShearCapacities ShearCapacities { get; }
        IShearIntermediateResults ShearIntermediateResults { get; }

        IBendingCapacities BendingCapacities { get; }
        IBendingIntermediateResults BendingIntermediateResults { get; }
        IMomentAmplificationIntermediateResults MomentAmplificationIntermediateResults { get; }

        IAxialTensionCapacities AxialTensionCapacities { get; }
        IAxialTensionIntermediateResults AxialTensionIntermediateResults { get; }
        IAxialCompressionCapacities AxialCompressionCapacities { get; }
        IAxialCompressionIntermediateResults AxialCompressionIntermediateResults { get; }

        ICombinedActionCapacities CombinedActionCapacities { get; }
        ICombinedActionIntermediateResults CombinedActionIntermediateResults { get; }

        IForcesResult ForcesResults { get; }
        IMemberDesignCriteriaResults MemberDesignCriteriaResults { get; }
    }
}
