using System.Runtime.InteropServices;
using SteelCollection;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Member Types as per 2005 specifications
    /// </summary>
    [Guid("E782CF3C-62AE-45be-8D41-B3B6ABAE6978")]
    public enum EMemberType
    {
        /// <summary>
        /// Non-specific type of member
        /// </summary>
        eNone = 0,
        /// <summary>
        /// Beam type
        /// </summary>
        eBeam,
        /// <summary>
        /// Column type
        /// </summary>
        eColumn,
        /// <summary>
        /// Brace type
        /// </summary>
        eBrace
    }

    /// <summary>
    /// Classification of a Steel shape as per AISC
    /// </summary>
    [Guid("AF3374CD-59B1-4458-B18D-4D3958C11C31")]
    public enum ESlendernessClassification
    {
        /// <summary>
        /// Section is classified as compact for bending. Full plastic capacity can be reached by the section.
        /// </summary>
        eClassCompact,
        /// <summary>
        /// Section is not compact. Section fails prior to full plastic moment capacity because of buckling
        /// </summary>
        eClassNonCompact,
        /// <summary>
        /// Section is slender. Buckling will occur at section fibers that are stressed in compression before yielding of the section
        /// </summary>
        eClassSlender
    }

    /// <summary>
    /// Internal, so it is not visible to COM clients and may change without affecting the exposed
    /// interfaces.
    /// </summary>
    internal enum ECompressionFlange
    {
        /// <summary>
        /// eCriticalFlange is a third choice alongside the two physical flanges. Values are
        /// implicit (0, 1, 2), so reordering members changes their meaning.
        /// </summary>
        eTopFlange,
        eBottomFlange,
        eCriticalFlange
    }
}
