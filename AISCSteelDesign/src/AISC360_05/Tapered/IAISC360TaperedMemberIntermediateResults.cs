/*
 * Read-only tapered intermediate values reached from
 * IAISC360TaperedMemberCapacities.IntermediateResults. Pe values and multipliers come in matching
 * sets across the buckling modes, with r and t suffixes for the two axes.
 */
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05.Tapered
{
    [Guid("4C7AFD2C-2883-4004-BC82-6BB8238EF882")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360TaperedMemberIntermediateResults
    {
        [DispId(1)]
        double Per
        {
            get;
        }

        [DispId(2)]
        double Pet
        {
            get;
        }

        [DispId(3)]
        double Pez
        {
            get;
        }

        [DispId(4)]
        double PeTF
        {
            get;
        }

        [DispId(5)]
        double PeCAT
        {
            get;
        }

        /// <summary>
        /// The multipliers cover the same mode names used by the Qa and Aeff groups of the tapered
        /// capacities.
        /// </summary>
        [DispId(6)]
        double FlexuralBucklingMultiplierr
        {
            get;
        }

        [DispId(7)]
        double FlexuralBucklingMultipliert
        {
            get;
        }

        [DispId(8)]
        double TorsionalBucklingMultiplier
        {
            get;
        }

        [DispId(9)]
        double FlexuralTorsionalBucklingMultiplier
        {
            get;
        }

        [DispId(10)]
        double ConstrainedAxisTorsionalBucklingMultiplier
        {
            get;
        }

        /// <summary>
        /// CbAASHTOr carries an r suffix, and this interface has no t-axis counterpart for it.
        /// </summary>
        [DispId(11)]
        double CbAASHTOr
        {
            get;
        }

        [DispId(12)]
        double LateralTorsionalBucklingMultiplier
        {
            get;
        }
    }
}
