using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface that returns the classification of all types of section elements on compression.
    /// </summary>
    [Guid("6882B87B-9120-4E1E-93EA-B9CF154A44C1")]
    public interface IAxialCompressionClass : ICompressionClass
    {
        /// <summary>
        /// Width-to-thickness limit the element ratio is compared against for axial compression; it
        /// matches the single out value of MaximumWidthToThicknessRatioLimitForAxialCompression.
        /// </summary>
        double Limit { get; }
        /// <summary>
        /// Area reduction reported for the element; read it together with SectionClass and Ratio
        /// from the base interface.
        /// </summary>
        double ReductionArea { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass GetInterface();
    }
    #endregion
}
