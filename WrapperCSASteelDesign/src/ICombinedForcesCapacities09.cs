using System;
using System.Linq;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface for the capacities of a member under the influence of multiple types of forces at the same time. It can take into account multiple forces at the same time, providing a diferent result for each one of them.
    /// </summary>
    [Guid("8D682F8C-8D83-4AD8-BE84-ECD5E5419C6A")]
    public interface ICombinedForcesCapacities09 : ICapacities
    {
        /// <summary>
        /// Axial compression and bending, cross-sectional strength.
        /// <para>Unfactored axial compressive strength with respect to axial compression and bending from the cross-sectional strength.</para>
        /// </summary>
        ICapacityList AxialCompressionAndBendingCrossSectional { get; }
        /// <summary>
        /// Axial compression and bending, member strength.
        /// <para>Unfactored axial compressive strength with respect to axial compression and bending from the member strength.</para>
        /// </summary>
        ICapacityList AxialCompressionAndBendingMember { get; }
        /// <summary>
        /// Axial compression and bending, lateral torsional buckling strength.
        /// <para>Unfactored axial compressive strength with respect to that of axial compression and bending from the lateral Torsional buckling strength.</para>
        /// </summary>
        ICapacityList AxialCompressionAndBendingLTB { get; }
        /// <summary>
        /// Biaxial bending moment resistance.
        /// <para>Unfactored Biaxial bending moment resistance.</para>
        /// </summary>
        ICapacityList BiaxialBending { get; }
        /// <summary>
        /// Axial tension and bending, cross-sectional strength.
        /// </summary>
        ICapacityList AxialTensionAndBendingCrossSection { get; }
        /// <summary>
        /// Axial tension and bending, member strength.
        /// </summary>
        ICapacityList AxialTensionAndBendingMember { get; }
        /// <summary>
        /// Shear and bending interaction.
        /// </summary>
        ICapacityList ShearAndBending { get; }
        /// <summary>
        /// Check of normal stress from combined bending and torsion; the stress itself is listed in
        /// the intermediate results as BendingAndTorsionNormalStress.
        /// </summary>
        ICapacityList BendingAndTorsionNormalStressStrength { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesCapacities09 GetInterface();
    }
    #endregion
}
