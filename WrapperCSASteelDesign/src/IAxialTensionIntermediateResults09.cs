using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface to obtain the intermediate results for the axial tension calculations.
    /// </summary>
    [Guid("981CC209-0807-4A77-BC9A-2C4AE94FCF21")]
    public interface IAxialTensionIntermediateResults09
    {
        /// <summary>
        /// Element slenderness ratio.
        /// </summary>
        IIntermediateResultList SlendernessRatio { get; }
        /// <summary>
        /// Effective net area of a member. <para>Effective net area of a member in tension.</para>
        /// </summary>
        IIntermediateResultList Ane { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionIntermediateResults09 GetInterface();
    }
    #endregion
}
