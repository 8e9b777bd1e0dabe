/*
 * Read-only buckling results for a tapered member, reached through
 * IAISC360DesignTaperedMember.TaperedCapacities alongside the Capacities it inherits. Critical
 * values, Qa factors and Aeff values repeat across the buckling modes, and axis variants end in r
 * or t.
 */
using System.Runtime.InteropServices;
using SteelCollection;

namespace AISCSteelDesign.AISC360_05.Tapered
{
    /// <summary>
    /// Get to know the tapered member capacities
    /// </summary>
    [Guid("136C1AF1-59E3-43F3-8F33-B90AF7D1A65D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360TaperedMemberCapacities
    {
        /// <summary>
        /// The r and t suffixes match the eR and eT axes of DesignCode.EAxis, as do Qar/Qat and
        /// Aeffr/Aefft below.
        /// </summary>
        [DispId(1)]
        double Fcrr
        {
            get;
        }

        [DispId(2)]
        double Fcrt
        {
            get;
        }

        [DispId(3)]
        double FcrFlexuralTorsional
        {
            get;
        }

        [DispId(4)]
        double FcrConstrainedAxisTorsional
        {
            get;
        }

        /// <summary>
        /// Fe values are exposed only for the flexural-torsional and constrained-axis torsional
        /// modes.
        /// </summary>
        [DispId(5)]
        double FeFlexuralTorsional
        {
            get;
        }

        [DispId(6)]
        double FeConstrainedAxisTorsional
        {
            get;
        }

        [DispId(7)]
        double FlexuralBucklingQar
        {
            get;
        }

        [DispId(8)]
        double FlexuralBucklingQat
        {
            get;
        }

        [DispId(9)]
        double TorsionalBucklingQa
        {
            get;
        }

        [DispId(10)]
        double FlexuralTorsionalBucklingQa
        {
            get;
        }

        [DispId(11)]
        double ConstrainedAxisTorsionalBucklingQa
        {
            get;
        }

        [DispId(12)]
        double FlexuralBucklingAeffr
        {
            get;
        }

        [DispId(13)]
        double FlexuralBucklingAefft
        {
            get;
        }

        [DispId(14)]
        double TorsionalBucklingAeff
        {
            get;
        }

        [DispId(15)]
        double FlexuralTorsionalBucklingAeff
        {
            get;
        }

        [DispId(16)]
        double ConstrainedAxisTorsionalBucklingAeff
        {
            get;
        }

        /// <summary>
        /// Its type does not derive from IAISC360MemberIntermediateResults, so prismatic
        /// intermediate values must be read through the inherited Capacities.
        /// </summary>
        [DispId(17)]
        IAISC360TaperedMemberIntermediateResults IntermediateResults
        {
            get;
        }
    }
}
