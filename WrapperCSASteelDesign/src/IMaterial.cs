using System;
using System.Runtime.InteropServices;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface with functions that define a material for a design. Materials define Fy and Fu.
    /// </summary>
    [Guid("D83F3D95-47C5-412B-9D5D-85E3A0864C2F")]
    public interface IMaterial : WrapperSteelDesign.IMaterial
    {
        /// <summary>
        /// Thickness of the material plate used to allow multiple element specific Fy depending on the thickness of the element.
        /// Allows only two values line {0,50.8} [mm], [inch] in that order or { 0, 2 } [inch], [mm] in that order to define a range to define a Fy.
        /// </summary>
        double ThicknessLimit { get; set; }
        /// <summary>
        /// Yield strength of material.
        /// </summary>
        double_Array Fy { get; }
        /// <summary>
        /// Material ultimate strength.
        /// </summary>
        double Fu { get; set; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.IMaterial GetInterface();
    }
    #endregion
}
