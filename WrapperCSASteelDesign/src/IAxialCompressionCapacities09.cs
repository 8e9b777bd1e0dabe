using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface for the capacities of a member under axial compression. It can take into account multiple forces at the same time, providing a diferent result for each one of them.
    /// </summary>
    [Guid("6B02A842-40BA-4F38-AE50-D525C93881A2")]
    public interface IAxialCompressionCapacities09 : ICapacities
    {
        /// <summary>
        /// Axial compressive strength with respect to flexural buckling about rߞr axis.
        /// <para>Unfactored axial compressive strength with respect to flexural buckling about rߞr axis.</para>
        /// </summary>
        ICapacityList CrFlexuralBucklingr { get; }
        /// <summary>
        /// Axial compressive strength with respect to flexural buckling about tߞt axis.
        /// <para>Unfactored axial compressive strength with respect to flexural buckling about tߞt axis.</para>
        /// </summary>
        ICapacityList CrFlexuralBucklingt { get; }
        /// <summary>
        /// Elastic resistance with respect to flexural-torsional buckling.
        /// <para>Unfactored axial compressive strength with respect to flexural-torsional buckling.</para>
        /// </summary>
        ICapacityList CrFlexuralTorsionalBuckling { get; }
        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionCapacities09 GetInterface();
    }
    #endregion
}
