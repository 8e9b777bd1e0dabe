/*
 * Holds text names for parametric shape kinds and section parameters, plus a reverse map from name
 * back to shape kind. A static constructor fills all three dictionaries once, before first use,
 * and builds the reverse map from the forward one so the two start out consistent. The properties
 * hand out the dictionaries themselves, so every caller shares, and can alter, the same instances.
 */
using Bentley.Structural.Ism.Api_3_0;
using ps = Bentley.IsmRssLink.Mappings.ParameterMappings.IsmParameter;
using System.Collections.Generic;
using System.Threading;

namespace Bentley.IsmRssLink
{
    internal static class UiUtils
    {
        private static readonly Dictionary<IsmParametricShapeKind, string> m_ShapeKindToString;
        private static readonly Dictionary<string, IsmParametricShapeKind> m_StringToShapeKind;
        private static readonly Dictionary<Mappings.ParameterMappings.IsmParameter, string> m_IsmParameterNameToString; 

        /// <summary>
        /// Copies the thread's formatting culture into its UI culture, so resource lookups follow
        /// the same culture as number and date formatting. Only the calling thread is affected, so
        /// it must be called on each thread that shows UI.
        /// </summary>
        public static void SetLocalUICulture()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Runs once, before first access. It maps sixteen shape kinds and ten parameters; looking
        /// up a kind or parameter missing here by indexer throws KeyNotFoundException, so callers
        /// need TryGetValue or a new entry here.
        /// </summary>
        static UiUtils()
        {
            m_ShapeKindToString = new Dictionary<IsmParametricShapeKind, string>();
            m_StringToShapeKind = new Dictionary<string, IsmParametricShapeKind>();
            m_IsmParameterNameToString = new Dictionary<ps, string>();
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmChannelSection, "C");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmDoubleAngleSection, "Double L");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmHollowCircleSection, "Hollow Circle");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmHollowRectangleSection, "Hollow Rectangle");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmISection, "I");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmLSection, "L");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmSolidCircleSection, "Solid Circle");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmSolidRectangleSection, "Solid Rectangle");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmTSection, "T");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmRoundedChannelSection, "Rounded C");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmRoundedHollowRectangleSection, "Rounded Hollow Rectangle");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmRoundedLippedChannelSection, "Rounded Lipped C");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmRoundedLippedZSection, "Rounded Lipped Z");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmRoundedZSection, "Rounded Z");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmSchifflerizedLSection, "Schifflerized L");
            m_ShapeKindToString.Add(IsmParametricShapeKind.IsmBentPlateSection, "Bent Plate");

            m_IsmParameterNameToString.Add(ps.depth, "Depth");
            m_IsmParameterNameToString.Add(ps.diameter, "Diameter");
            m_IsmParameterNameToString.Add(ps.flangeThickness, "Flange Thickness");
            m_IsmParameterNameToString.Add(ps.flangeWidth, "Flange Width");
            m_IsmParameterNameToString.Add(ps.height, "Height");
            m_IsmParameterNameToString.Add(ps.outerDiameter, "Outer Diameter");
            m_IsmParameterNameToString.Add(ps.spacing, "Spacing");
            m_IsmParameterNameToString.Add(ps.thickness, "Thickness");
            m_IsmParameterNameToString.Add(ps.webThickness, "Web Thickness");
            m_IsmParameterNameToString.Add(ps.width, "Width");
            

            // Each name must be unique, because a repeat makes Add throw. That fails the static
            // constructor and leaves the whole class unusable with TypeInitializationException.
            // The reverse lookup is case-sensitive, so "c" does not find IsmChannelSection.
            foreach (var pair in m_ShapeKindToString)
            {
                m_StringToShapeKind.Add(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// Conversion for shape kind to string
        /// </summary>
        public static Dictionary<IsmParametricShapeKind, string> ShapeKindToString
        {
            // Returns the shared instance, not a copy; adding or removing entries through it does
            // not update StringToShapeKind.
            get { return m_ShapeKindToString; }
        }

        /// <summary>
        /// Conversion for string to shape kind
        /// </summary>
        public static Dictionary<string, IsmParametricShapeKind> StringToShapeKind
        {
            get { return m_StringToShapeKind; }
        }

        /// <summary>
        /// Shared instance; there is no reverse map for parameter names.
        /// </summary>
        internal static Dictionary<ps, string> IsmParameterNameToString
        {
            get { return m_IsmParameterNameToString; }
        } 
    }
}
