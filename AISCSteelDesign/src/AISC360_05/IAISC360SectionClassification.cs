using SteelCollection;
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Section Classification with respect to Slenderness
    /// </summary>
    [Guid("169D4518-09A7-4DC4-87E2-1AF7CE4546CA")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360SectionClassification
    {
        /// <summary>
        /// Compression classification at a specified location on the section
        /// </summary>
        /// <param name="Location">The location for which compression classification data is required</param>
        /// <param name="Classification">The Classification enum value..</param>
        /// <param name="Slenderness">The slenderness lambda value.</param>
        /// <param name="NonCompactLimit">The limiting slenderness for classification as noncompact. Higher slenderness value makes member slender</param>
        [DispId(1)]
        void GetCompressionValues(ESectionSegment Location, out ESlendernessClassification Classification, out double Slenderness, out double NonCompactLimit);

        /// <summary>
        /// Flexure classification at a specified location of the section.
        /// </summary>
        /// <param name="Location">The location for which flexure classification data is required.</param>
        /// <param name="Classification">The Classification enum value..</param>
        /// <param name="Slenderness">The slenderness lambda value.</param>
        /// <param name="CompactLimit">The limiting slenderness for classification as compact. Higher slenderness value makes member non-compact or slender</param>
        /// <param name="NonCompactLimit">The limiting slenderness for classification as non-compact. Higher slenderness value makes member Slender</param>
        [DispId(2)]
        void GetFlexureValues(ESectionSegment Location, out ESlendernessClassification Classification, out double Slenderness, out double CompactLimit, out double NonCompactLimit);
    }
}
