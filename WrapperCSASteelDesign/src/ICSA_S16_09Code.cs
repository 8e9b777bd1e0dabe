using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;
using WrapperSteelSections;
using UnitConversions;

namespace WrapperCSASteelDesign
{
    #region OutsiderVisibleInterface
    /// <summary>
    /// Interface to access all CSA S16-09 design code capabilities.
    /// </summary>
    [Guid("882F2D3A-0F9F-44C4-97A8-A29D1EA79E07")]
    public interface ICSA_S16_09Code
    {
        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.ICSA_S16_09Code GetInterface();

        /// <summary>
        /// Creates a design material that includes Fy and Fu.
        /// </summary>
        /// <param name="Name">The external identification string for the user's convenience</param>
        /// <returns></returns>
        IMaterial CreateMaterial(string Name);
        /// <summary>
        /// Creates a forces object that stores all forces in a member.
        /// </summary>
        /// <returns></returns>
        IForces CreateForces();
        /// <summary>
        /// Creates a design member with a specific section defined by its wrapper, material and length.
        /// </summary>
        /// <param name="Section">The section of the member being designed.</param>
        /// <param name="Material">The material defining the Fy and Fu properties for the analysis.</param>
        /// <param name="Length">The length of the member.</param>
        /// <returns></returns>
        IMemberDesign09 CreateMember(ISection Section, IMaterial Material, double Length);
    }
    #endregion
}
