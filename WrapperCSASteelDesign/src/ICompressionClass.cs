using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Compression Class parameters used to define the reduction factor depending on the type of section used for the analys.
    /// </summary>
    [Guid("49485428-A067-46FD-BD9E-19F7FE370622")]
    public interface ICompressionClass
    {
        /// <summary>
        /// Element slenderness ratio.
        /// </summary>
        double Ratio { get; }
        /// <summary>
        /// Class assigned from comparing Ratio with the limits in the derived interfaces.
        /// </summary>
        ESectionClass SectionClass { get; }
        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass GetInterface();
    }
    #endregion
}
