using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09;
using WrapperSteelDesign;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface with the results of a member design and functions to obtain the forces for this member design.
    /// </summary>
    [Guid("1133AEB0-AB5B-44D9-9F53-83C395AA82E5")]
    public interface IMemberDesignResults09
    {
        /// <summary>
        /// Each check has a capacity object and an intermediate-results object, with the per-force
        /// lists aligned.
        /// </summary>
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
        /// Stability and seismic values have only intermediate results, with no capacity object.
        /// </summary>
        IStabilityIntermediateResults09 StabilityIntermediateResults { get; }
        ISeismicDesignIntermediateResults09 SeismicDesignIntermediateResults { get; }
        /// <summary>
        /// Access to the warnings list.
        /// </summary>
        IList_int_ Warnings { get; }
        /// <summary>
        /// Governing capacities from all the checks above.
        /// </summary>
        ICapacityList Critical { get; }
        ICriticalCapacityPerForce CriticalPerForce { get; }
        /// <summary>
        /// The forces these results were designed for.
        /// </summary>
        IForces Forces { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.IMemberDesignResults09 GetInterface();
    }
    #endregion
}
