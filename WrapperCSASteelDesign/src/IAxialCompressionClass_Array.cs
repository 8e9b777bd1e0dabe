using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// List of all IAxialCompressionClass obtained from the member design process.
    /// </summary>
    [Guid("DD0E9DE8-5CAE-4CEA-BDD9-BF54C4FA201F")]
    public interface IAxialCompressionClass_Array
    {
        /// <summary>
        /// Returns one IAxialCompressionClass of the list at the specified index.
        /// </summary>
        /// <param name="Index">The index of the results from 0 to the Count-1.</param>
        /// <returns></returns>
        IAxialCompressionClass this[int Index] { get; set; }
        /// <summary>
        /// Number of elements in the list.
        /// </summary>
        int Length { get; }
        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass[] GetInterface();
    }
    #endregion
}
