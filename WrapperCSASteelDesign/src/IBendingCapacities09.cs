using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface for the capacities of a member under bending. It can take into account multiple forces at the same time, providing a diferent result for each one of them.
    /// </summary>
    [Guid("85D50B21-DD50-4BCD-B8CC-3A8356970BAF")]
    public interface IBendingCapacities09 : ICapacities
    {
        /// <summary>
        /// Moment resistance for an I-shaped member bent about its major principal rߞr axis assuming lateral support at riߞri.
        /// </summary>
        ICapacityList MrLaterallySupportedr { get; }
        /// <summary>
        /// Moment resistance for I-shaped member bent about its major principal tߞt axis assuming lateral support at riߞri.
        /// </summary>
        ICapacityList MrLaterallySupportedt { get; }
        /// <summary>
        /// Moment resistance for a member bent about its major rߞr axis considering lateral torsion buckling.
        /// </summary>
        ICapacityList MrLaterallyUnsupported { get; }
        /// <summary>
        /// Moment resistance for a beam bent about its major rߞr axis corrected for rotational restraint and full capacity elevation.
        /// </summary>
        ICapacityList MrCorrected { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.CSA_S16_09.Results.IBendingCapacities09 GetInterface();
    }
    #endregion
}
