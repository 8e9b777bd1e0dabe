/*
 * Exposes, for each force, the intermediate values behind the combined-forces capacities, each as
 * an IIntermediateResultList. GetInterface returns the underlying library object and stays hidden
 * from COM.
 */
using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface to obtain the intermediate results for the combined forces calculations.
    /// </summary>
    [Guid("5EB80E28-69DB-4E26-9937-3E2D8A9D1202")]
    public interface ICombinedForcesIntermediateResults09
    {
        /// <summary>
        /// Kept apart from BetaCrossSection, so one force can report two different beta values;
        /// IDesignCode09 offers both Beta(Lambday) and a separate braced-frame value.
        /// </summary>
        IIntermediateResultList Beta { get; }
        /// <summary>
        /// Beta factor value used in this force combination calculations.
        /// </summary>
        IIntermediateResultList BetaCrossSection { get; }
        /// <summary>
        /// The cross-section Cr, Mrr and Mrt line up with the Cr, Mrx and Mry arguments of the
        /// Class 1 and 2 interaction methods in IDesignCode09.
        /// </summary>
        IIntermediateResultList CrCrossSection { get; }
        IIntermediateResultList MrrCrossSection { get; }
        IIntermediateResultList MrtCrossSection { get; }
        /// <summary>
        /// Per-axis Omega1 inputs of the U1 methods, read together with kr/kt and Cer/Cet below.
        /// </summary>
        IIntermediateResultList Omega1r { get; }
        IIntermediateResultList Omega1t { get; }
        IIntermediateResultList kr { get; }
        IIntermediateResultList kt { get; }
        IIntermediateResultList Cer { get; }
        IIntermediateResultList Cet { get; }
        IIntermediateResultList U1rCrossSection { get; }
        IIntermediateResultList U1tCrossSection { get; }
        IIntermediateResultList U1rMember { get; }
        IIntermediateResultList U1tMember { get; }
        IIntermediateResultList U1rLTB { get; }
        IIntermediateResultList U1tLTB { get; }
        IIntermediateResultList CrMember { get; }
        IIntermediateResultList CrLTB { get; }
        IIntermediateResultList MrrLTB { get; }
        IIntermediateResultList MrrBiaxial { get; }
        /// <summary>
        /// Tr and Tf match the arguments of AxialTensionAndBending, while Vrt and Vft match the Vr
        /// and Vf of ShearAndBending.
        /// </summary>
        IIntermediateResultList Tr { get; }
        IIntermediateResultList Vrt { get; }
        IIntermediateResultList Cf { get; }
        IIntermediateResultList Mfr { get; }
        IIntermediateResultList Mft { get; }
        IIntermediateResultList Tf { get; }
        IIntermediateResultList Vft { get; }
        IIntermediateResultList BendingAndTorsionNormalStress { get; }
        /// <summary>
        /// Torsion terms: u comes from PureTorsionToWarpingStiffnessRatio, uL from
        /// StiffnessRatioPerLength, and a is the concentrated-torque position taken by
        /// BetaConcentratedTorque.
        /// </summary>
        IIntermediateResultList a { get; }
        IIntermediateResultList u { get; }
        IIntermediateResultList uL { get; }
        IIntermediateResultList TorsionCorrectionFactorBeta { get; }
        IIntermediateResultList Mfl { get; }
        IIntermediateResultList SyFlange { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesIntermediateResults09 GetInterface();
    }
    #endregion
}
