using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface for the capacities of a member under axial tension. It can take into account multiple forces at the same time, providing a different result for each one of them.
    /// </summary>
    [Guid("092502B0-2D43-4E79-B799-D1680AB8F4E1")]
    public interface IAxialTensionCapacities09 : ICapacities
    {
        /// <summary>
        /// Axial tension-yielding strength in the gross section of the member in tension.
        /// </summary>
        ICapacityList TrYielding { get; }
        /// <summary>
        /// Axial tension-rupture strength in the effective area of the member in tension.
        /// </summary>
        ICapacityList TrRupture { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionCapacities09 GetInterface();
    }
    #endregion
}
