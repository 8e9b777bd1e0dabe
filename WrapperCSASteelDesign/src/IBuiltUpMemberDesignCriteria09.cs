using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Member;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface with parameters of the Criteria to design a Built Member of a specific Material.
    /// </summary>
    [Guid("3E075D3E-93D1-45EF-AC40-F85C665E5C5A")]
    public interface IBuiltUpMemberDesignCriteria09
    {
        /// <summary>
        /// Returns or sets a value indicating whether the spacing is staggered or not
        /// </summary>
        EBoltsAndWeldsDistribution BoltsAndWeldsDistribution { get; set; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Member.IBuiltUpMemberDesignCriteria09 GetInterface();
    }
    #endregion
}
