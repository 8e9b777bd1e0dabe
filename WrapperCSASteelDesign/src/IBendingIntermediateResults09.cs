using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface to obtain the intermediate results for the bending calculations.
    /// </summary>
    [Guid("8ADD88F3-8047-43E2-9E01-722DA1F3997C")]
    public interface IBendingIntermediateResults09
    {
        /// <summary>
        /// All flange element classifications for each force.
        /// </summary>
        IFlexuralCompressionClass_Array FlangeClassification { get; }
        /// <summary>
        /// All web element classifications for each force.
        /// </summary>
        IFlexuralCompressionClass_Array WebClassification { get; }
        /// <summary>
        /// All section classifications for each force.
        /// </summary>
        IFlexuralCompressionClass_Array SectionClassification { get; }
        /// <summary>
        /// Unbraced length of the top flange or the compression side of the section. If the section is bent in r axis, this is the top flange of the section. If the section is bent in the t axis, this can be either the right or left flange.
        /// </summary>
        IIntermediateResultList LbTop { get; }
        /// <summary>
        /// Unbraced length of the bottom flange or the tension side of the section. If the section is bent in r axis, this is the bottom flange of the section. If the section is bent in the t axis, this can be either the right or left flange.
        /// </summary>
        IIntermediateResultList LbBot { get; }
        /// <summary>
        /// The elastic lateral torsional buckling moment resistance.
        /// </summary>
        IIntermediateResultList Mu { get; }
        /// <summary>
        /// Yield limiting moment resistance.
        /// </summary>
        IIntermediateResultList Myr { get; }
        /// <summary>
        /// Limiting laterally unbraced length for the limit state of inelastic flexural-torsional buckling.
        /// </summary>
        IIntermediateResultList Lyr { get; }
        /// <summary>
        /// Limiting laterally unbraced length for the limit state of elastic lateral torsional buckling.
        /// </summary>
        IIntermediateResultList Lu { get; }
        /// <summary>
        /// Parameter used to determine the limits Lyr, Lu and define the pre-capacity values omega1.
        /// </summary>
        IIntermediateResultList rt { get; }
        /// <summary>
        /// Monosymmetric section property for the doubly symmetric and monosymmetric cross sections.
        /// </summary>
        IIntermediateResultList betax { get; }
        /// <summary>
        /// Moment resistance modification factor.
        /// <para>Coefficient used to define the shape of the lateral torsional buckling curve.</para>
        /// </summary>
        IIntermediateResultList omega2 { get; }
        /// <summary>
        /// Moment resistance modification factor for monosymmetric open sections.
        /// </summary>
        IIntermediateResultList omega3 { get; }
        /// <summary>
        /// Elastic section modulus with respect to the tension flange at which first yield occurs.
        /// </summary>
        IIntermediateResultList Ser { get; }
        /// <summary>
        /// Elastic section modulus with respect to the compressions flange at which first yield occurs.
        /// </summary>
        IIntermediateResultList Set { get; }
        /// <summary>
        /// Effective yield moment resistance about the rߞr axis.
        /// </summary>
        IIntermediateResultList Myer { get; }
        /// <summary>
        /// Effective yield moment resistance about the tߞt axis.
        /// </summary>
        IIntermediateResultList Myet { get; }
        /// <summary>
        /// Plastic bending moment resistance about the rߞr axis.
        /// </summary>
        IIntermediateResultList Mpr { get; }
        /// <summary>
        /// Plastic bending moment resistance about the tߞt axis.
        /// </summary>
        IIntermediateResultList Mpt { get; }
        /// <summary>
        /// St. Venant torsional constant. It is the Torsional Constant of a section if it had no warping restraint.
        /// </summary>
        IIntermediateResultList Itc { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.IBendingIntermediateResults09 GetInterface();
    }
    #endregion
}
