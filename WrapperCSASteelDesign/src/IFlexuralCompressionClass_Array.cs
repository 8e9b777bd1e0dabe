using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// List of all FlexuralCompressionClass obtained from the member design process.
    /// </summary>
    [Guid("39AF46BA-79E3-49DA-9640-F70B2626AF95")]
    public interface IFlexuralCompressionClass_Array
    {
        /// <summary>
        /// Returns one IFlexuralCompressionClass of the list at the specified index.
        /// </summary>
        /// <param name="Index">The index of the results from 0 to the Count-1.</param>
        /// <returns></returns>
        IFlexuralCompressionClass this[int Index] { get; set; }
        /// <summary>
        /// Number of elements in the list.
        /// </summary>
        int Length { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass[] GetInterface();
    }
    #endregion
}
