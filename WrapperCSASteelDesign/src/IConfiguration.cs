using System;
using System.Runtime.InteropServices;
using UnitConversions;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface with the general settings of the design library.
    /// </summary>
    [Guid("C5681E7D-116C-482E-833F-8F36BC854DAE")]
    public interface IConfiguration
    {
        /// <summary>
        /// Version of the design library.
        /// </summary>
        double Version { get; }
        /// <summary>
        /// Units used for input and output values.
        /// </summary>
        EUnits CurrentUnits { get; set; }
        /// <summary>
        /// Specifies if the seismic design provisions are included in the calculations.
        /// </summary>
        bool IncludeSeismicDesign { get; set; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.IConfiguration GetInterface();
    }
    #endregion
}
