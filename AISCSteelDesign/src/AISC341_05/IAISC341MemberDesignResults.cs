using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05;

namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Overload of AISC 360 Member Design Results for seismic using AISC 341-05
    /// </summary>
    [Guid("769FC72D-B7F4-413C-841F-2D81C70F530E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC341MemberDesignResults : IAISC360MemberDesignResults
    {
        /// <summary>
        /// Gets the axial strength ratio without amplified seismic loads.
        /// </summary>
        /// <param name="ForceUID">The force UID.</param>
        /// <param name="Eqn">The eqn.</param>
        /// <param name="Ratio">The ratio.</param>
        [DispId(1)]
        void GetAxialStrengthRatioWithoutAmplifiedSeismicLoads(out int ForceUID, out string Eqn, out double Ratio);

        /// <summary>
        /// Gets the column prc PC ratio.
        /// </summary>
        /// <param name="ForceUID">The force UID.</param>
        /// <param name="Ratio">The ratio.</param>
        [DispId(2)]
        void GetColumnPrcPcRatio(out int ForceUID, out double Ratio);
    }
}
