using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface where all elements on flexural compression problems classification.
    /// </summary>
    [Guid("46A687BC-81FD-4DC9-B940-CA100E9D5166")]
    public interface IFlexuralCompressionClass : ICompressionClass
    {
        /// <summary>
        /// Ordered width-to-thickness limits that separate the section classes.
        /// </summary>
        double Limit1 { get; }
        double Limit2 { get; }
        double Limit3 { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass GetInterface();
    }
    #endregion
}
