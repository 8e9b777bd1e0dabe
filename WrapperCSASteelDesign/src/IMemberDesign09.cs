using System;
using System.Runtime.InteropServices;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface for a design of a member for a specific code (CSA-S16-09)
    /// </summary>
    [Guid("3DD31086-980A-44BB-883E-8F15A92B7C87")]
    public interface IMemberDesign09
    {
        /// <summary>
        /// Criteria read by Design; set them before calling it.
        /// </summary>
        IMemberDesignCriteria09 Criteria { get; }
        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.IMemberDesign09 GetInterface();

        /// <summary>
        /// Runs the check for every force in the given list. The results hold one entry per force,
        /// in list order.
        /// </summary>
        IMemberDesignResults09 Design(IForces Forces);
    }
    #endregion
}
