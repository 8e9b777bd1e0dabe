using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface to obtain the intermediate results for the axial compression calculations.
    /// </summary>
    [Guid("E765E651-2507-442B-ADF9-83EE6756B72E")]
    public interface IAxialCompressionIntermediateResults09
    {
        /// <summary>
        /// All section classifications for each force.
        /// </summary>
        IAxialCompressionClass_Array SectionClassification { get; }
        /// <summary>
        /// The Slenderness parameter with respect to flexural buckling about rߞr axis for each force.
        /// </summary>
        IIntermediateResultList lambdaFlexuralBucklingr { get; }
        /// <summary>
        /// The Slenderness parameter with respect to flexural buckling about tߞt axis for each force.
        /// </summary>
        IIntermediateResultList lambdaFlexuralBucklingt { get; }
        /// <summary>
        /// The elastic critical buckling resistance with respect to flexural buckling about the principal rߞr axis for each force.
        /// </summary>
        IIntermediateResultList Fer { get; }
        /// <summary>
        /// The elastic critical buckling resistance with respect to flexural buckling about the principal tߞt axis for each force.
        /// </summary>
        IIntermediateResultList Fet { get; }
        /// <summary>
        /// Parameter defining resistance curve for flexural buckling for each force.
        /// </summary>
        IIntermediateResultList nFlexuralBuckling { get; }
        /// <summary>
        /// The effective length factor for flexural buckling about rߞr axis for each force.
        /// </summary>
        IIntermediateResultList Kr { get; }
        /// <summary>
        /// The effective length factor for flexural buckling about tߞt axis for each force.
        /// </summary>
        IIntermediateResultList Kt { get; }
        /// <summary>
        /// The unbraced length corrected for seismic design if required for flexural buckling about rߞr axis for each force.
        /// </summary>
        IIntermediateResultList Lr { get; }
        /// <summary>
        /// The unbraced length corrected for seismic design if required for flexural buckling about tߞt axis for each force.
        /// </summary>
        IIntermediateResultList Lt { get; }
        /// <summary>
        /// Slenderness ratio about the principal rߞr axis for each force.
        /// </summary>
        IIntermediateResultList SlendernessRatior { get; }
        /// <summary>
        /// Slenderness ratio about the principal tߞt axis for each force.
        /// </summary>
        IIntermediateResultList SlendernessRatiot { get; }
        /// <summary>
        /// Each list from here down holds one entry per force, in the same order as the other lists
        /// in this interface.
        /// </summary>
        IIntermediateResultList Ae { get; }
        /// <summary>
        /// Elastic buckling value fed into FeFlexuralTorsionalBuckling; the design code computes it
        /// with Fez from E, G, A, J, Cw, Kz, Lz and ro.
        /// </summary>
        IIntermediateResultList Fez { get; }
        /// <summary>
        /// Elastic resistance used for flexural-torsional buckling; its slenderness value is
        /// lambdaFlexuralTorsionalBuckling.
        /// </summary>
        IIntermediateResultList FeFlexuralTorsionalBuckling { get; }
        /// <summary>
        /// Slenderness for the flexural-torsional check, the counterpart of the flexural lambda
        /// lists above.
        /// </summary>
        IIntermediateResultList lambdaFlexuralTorsionalBuckling { get; }
        /// <summary>
        /// Resistance curve parameter for the flexural-torsional check, kept apart from
        /// nFlexuralBuckling because the two checks may use different curves.
        /// </summary>
        IIntermediateResultList nFlexuralTorsionalBuckling { get; }
        /// <summary>
        /// Effective length factor used for the torsional case; it matches the Ks criterion in the
        /// member criteria.
        /// </summary>
        IIntermediateResultList Ks { get; }
        /// <summary>
        /// Length used for the torsional case; it matches the Ls criterion in the member criteria.
        /// </summary>
        IIntermediateResultList Ls { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionIntermediateResults09 GetInterface();
    }
    #endregion
}
