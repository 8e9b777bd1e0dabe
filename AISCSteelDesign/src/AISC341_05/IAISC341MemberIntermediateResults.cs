/*
 * Read-only seismic intermediate values reached through
 * IAISC341MemberCapacities.IntermediateResults. They add to the AISC 360 intermediate values this
 * interface inherits rather than replacing them, so one object answers both sets. Every member is
 * a getter, so clients can inspect these values but not set them, and each DispId is the fixed
 * number that late-bound callers dispatch on.
 */
using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05;


namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Intermediate results for design of seismic forces using AISC 341
    /// </summary>
    [Guid("33F1ED55-DBB4-4B55-9BA8-1A57E054BCA6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC341MemberIntermediateResults : IAISC360MemberIntermediateResults
    {
        [DispId(1)]
        double SeismicResistingMoment
        {
            get;
        }

        /// <summary>
        /// These three flags line up with the RBSa, RBSb and RBSc properties that callers set on
        /// IAISC341DesignMember, one flag for each of those values.
        /// </summary>
        [DispId(2)]
        bool CheckRBSa
        {
            get;
        }

        [DispId(3)]
        bool CheckRBSb
        {
            get;
        }

        [DispId(4)]
        bool CheckRBSc
        {
            get;
        }

        [DispId(5)]
        double PlasticSectionModulusAtHingeZer
        {
            get;
        }

        [DispId(6)]
        double ProbableMaximumMomentAtPlasticHingeMprr
        {
            get;
        }

        /// <summary>
        /// Positive and negative variants come in pairs here and at DispIds 10 and 11, so a caller
        /// that shows both signs must read both members of each pair.
        /// </summary>
        [DispId(7)]
        double PositiveProbableMaximumMomentAtFaceOfSupportMfr
        {
            get;
        }

        [DispId(8)]
        double NegativeProbableMaximumMomentAtFaceOfSupportMfr
        {
            get;
        }

        [DispId(9)]
        double ExpectedPlasticMomentMper
        {
            get;
        }

        [DispId(10)]
        double PositiveExpectedShearAtPlasticHingeVpt
        {
            get;
        }

        [DispId(11)]
        double NegativeExpectedShearAtPlasticHingeVpt
        {
            get;
        }

        [DispId(12)]
        double FactoredShearForceAtFaceOfSupport
        {
            get;
        }

        [DispId(13)]
        bool CheckMfrVsMper
        {
            get;
        }

        [DispId(14)]
        double MaximumLaterallyBracedLength
        {
            get;
        }

        [DispId(15)]
        double RequiredPlasticFlexuralStrengthForConnectionsMpb
        {
            get;
        }

        [DispId(16)]
        double NominalFlexuralStrengthWithAReductionForAxialForceMpc
        {
            get;
        }

        [DispId(17)]
        double RequiredAxialEspecialBraceStrength
        {
            get;
        }

        [DispId(18)]
        double CprFactor
        {
            get;
        }
    }
}
