using System;
using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Design Results for AISC 360 design
    /// </summary>
    [Guid("05BCFF23-079D-449C-8C98-E980BBA02CC0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360MemberDesignResults
    {
        /// <summary>
        /// Gets the Interaction Ratio for Slenderness - KL/r
        /// </summary>
        /// <param name="ForceUID"><see cref="IAISCDesignForce"/> unique identified designating the force set used for calculation of this result. 0, if no forces available</param>
        /// <param name="KL_rrp"><see cref="DesignCode.EAxis.eR"/> axis buckling slenderness</param>
        /// <param name="KL_rtp"><see cref="DesignCode.EAxis.eT"/> axis buckling slenderness</param>
        /// <param name="MaxSuggestedKL_r">Maximum KL/r value for a member</param>
        /// <remarks>
        /// In V14 this returns the ratio of slenderness to suggested maximum limit for a member.
        /// </remarks>
        [DispId(1)]
        void GetMaxSlendernessRatio(out int ForceUID, out double KL_rrp, out double KL_rtp, out double MaxSuggestedKL_r);

        /// <summary>
        /// Gets the Interaction Ratio for Strength
        /// </summary>
        /// <param name="ForceUID"><see cref="IAISCDesignForce"/> unique identified designating the force set used for calculation of this result. 0, if no forces available</param>
        /// <param name="Ratio">Ratio = Required / Available strength. If Ratio greater than 1.0, then member is not sufficient to carry all the forces</param>
        [DispId(2)]
        void GetStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the ratio of Tension axial strength to total.
        /// </summary>
        /// <param name="ForceUID">The unique ID of the Load force at which this ratio is calculated.</param>
        /// <param name="Eqn">The relevant equation number by AISC</param>
        /// <param name="Ratio">The axial strength ratio</param>
        /// <remarks>If there is no compression axial stress, then the ratio calculated here would equal GetStrengthRatio</remarks>
        [DispId(3)]
        void GetTensionAxialStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the ratio of Compression axial strength to total.
        /// </summary>
        /// <param name="ForceUID">The unique ID of the Load force at which this ratio is calculated.</param>
        /// <param name="Eqn">The relevant equation number by AISC</param>
        /// <param name="Ratio">The axial strength ratio</param>
        /// <remarks>If there is no compression axial stress, then the ratio calculated here would be 0.0</remarks>
        [DispId(4)]
        void GetCompressionAxialStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the ratio of Total axial strength ratio.
        /// </summary>
        /// <param name="ForceUID">The unique ID of the Load force at which this ratio is calculated.</param>
        /// <param name="Eqn">The relevant equation number by AISC</param>
        /// <param name="Ratio">The axial strength ratio</param>
        [DispId(5)]
        void GetAxialStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the ratio of torsion strength.
        /// </summary>
        /// <param name="ForceUID">The unique ID of the Load force at which this ratio is calculated.</param>
        /// <param name="Eqn">The relevant equation number by AISC</param>
        /// <param name="Ratio">The torsion strength ratio</param>
        [DispId(6)]
        void GetTorsionStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the ratio of Mtt strength.
        /// </summary>
        /// <param name="ForceUID">The unique ID of the Load force at which this ratio is calculated.</param>
        /// <param name="Eqn">The relevant equation number by AISC</param>
        /// <param name="Ratio">The Mtt strength ratio</param>
        [DispId(7)]
        void GetMttStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the ratio of the Mrr strength.
        /// </summary>
        /// <param name="ForceUID">The unique ID of the Load force at which this ratio is calculated.</param>
        /// <param name="Eqn">The relevant equation number by AISC</param>
        /// <param name="Ratio">The Mrr strength ratio</param>
        [DispId(8)]
        void GetMrrStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the ratio for combined strength of axial, torsion and flexure
        /// </summary>
        /// <param name="ForceUID">The unique ID of the Load force at which this ratio is calculated.</param>
        /// <param name="Eqn">The relevant equation number by AISC</param>
        /// <param name="Ratio">The combined strength ratio</param>
        [DispId(9)]
        void GetCombinedFlexureAndAxialStrengthRatio(out int ForceUID, out double Term1, out double Term2, out double Term3, out string Eqn, out double Ratio);

        /// <summary>
        /// Returns the combined ratio shear strength calculation for Y direction (Vry) and Z direction (Vrz)
        /// </summary>
        /// <param name="ForceUID">The force UID.</param>
        /// <param name="Eqn">The eqn.</param>
        /// <param name="Ratio">The ratio.</param>
        [DispId(10)]
        void GetVrShearStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Same out-parameter shape as GetVrShearStrengthRatio, but for the T direction. ForceUID
        /// identifies the governing force set, and it is 0 when no forces are available.
        /// </summary>
        [DispId(11)]
        void GetVtShearStrengthRatio(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Extends the combined check with a fourth term. The Term outputs are the individual
        /// contributions that make up Ratio.
        /// </summary>
        [DispId(12)]
        void GetCombinedTorsionShearFlexureAndAxialStrengthRatio(out int ForceUID, out double Term1, out double Term2, out double Term3, out double Term4, out string Eqn, out double Ratio);

        /// <summary>
        /// Reports only a force ID and a value, with no equation string, unlike the strength-ratio
        /// methods.
        /// </summary>
        [DispId(13)]
        void GetRequiredAxialBraceStrength(out int ForceUID, out double RequiredAxialBraceStrength);

        /// <summary>
        /// Same shape as GetRequiredAxialBraceStrength, but it returns stiffness.
        /// </summary>
        [DispId(14)]
        void GetRequiredBraceStiffness(out int ForceUID, out double RequiredBraceStiffness);

        /// <summary>
        /// Gives access to the forces collection passed to Design, so a results object can be
        /// traced back to its inputs.
        /// </summary>
        [DispId(15)]
        IAISCDesignForces Forces
        {
            get;
        }

        /// <summary>
        /// The log passed to Design is exposed again here for later reading.
        /// </summary>
        [DispId(16)]
        IReportLog ReportLog
        {
            get;
        }

    }

    namespace DesignCode
    {
        /// <summary>
        /// Represents the interaction axis for interaction ratio calculations
        /// </summary>
        /// <remarks>
        /// The API uses the axis convention at the Section definition - R is the major axis and T is the minor axis.
        /// This convention is not same as other conventions, but SectionBuilder provides internal converstion between
        /// section definition and AISC member convention of local axis.
        /// </remarks>
        [Guid("BF3297B9-797C-4e78-997B-83694C1C59AD")]
        public enum EAxis
        {
            /// <summary>
            /// eR is the major axis and eT the minor axis, following the section-definition
            /// convention described above. Values are implicit 0 and 1.
            /// </summary>
            eR,
            eT
        }
    }
}
