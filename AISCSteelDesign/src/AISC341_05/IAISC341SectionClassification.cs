using AISCSteelDesign.AISC360_05;
using System.Runtime.InteropServices;
using SteelCollection;

namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Seismic classification reports only a compact limit through GetSeismicValues, unlike
    /// GetFlexureValues, which returns both the compact and non-compact limits.
    /// </summary>
    [Guid("32F1EFD4-BA0D-4D73-BCBA-10ECBEB6AD8F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC341SectionClassification : IAISC360SectionClassification
    {
        /// <summary>
        /// Seismic classification at a specified location on the section
        /// </summary>
        /// <param name="Location">The location for which seismic classification data is required</param>
        /// <param name="Classification">The Classification enum value..</param>
        /// <param name="Slenderness">The slenderness lambda value.</param>
        /// <param name="CompactLimit">The limiting slenderness for classification as compact. Higher slenderness value makes member non-compact or slender</param>
        [DispId(1)]
        void GetSeismicValues(ESectionSegment Location, out ESlendernessClassification Classification, out double Slenderness, out double CompactLimit);
    }
}
