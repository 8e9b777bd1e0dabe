/*
 * Maps each design criterion to a frame designer, where each designer wraps a different section
 * designer in a CsaFrameDesignerBySection. The static constructor fills the map once, before any
 * static member is used. After that the map is only read, by GetDesigner.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using System.Collections.Generic;

    //! Catalog of frame designers, one per design criterion.
    internal partial class CsaFrameDesignerCatalog
    {
        /// <summary>
        /// Keyed by each designer's own Criterion property. The capacity of 20 leaves room over the
        /// seventeen designers that Init registers.
        /// </summary>
        private static Dictionary<CsaCriterion, IInternalCsaFrameDesigner> m_designers;

        /// <summary>
        /// The dictionary must exist before Init runs, because AddDesigner writes into it.
        /// </summary>
        static CsaFrameDesignerCatalog()
        {
            m_designers = new Dictionary<CsaCriterion, IInternalCsaFrameDesigner>(20);
            Init();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two designers report the same criterion, so
        /// every registered section designer needs a distinct criterion. Inside the static
        /// constructor, that exception would surface as a TypeInitializationException.
        /// </summary>
        private static void AddDesigner(IInternalCsaFrameDesigner designer)
        {
            m_designers.Add(designer.Criterion, designer);
        }

        private static void Init()
        {
            AddDesigner(new CsaFrameDesignerBySection(new Csa_7_4_1_1_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_7_4_1_3_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_7_6_5_1_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_7_6_5_2_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_5_1_1_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_5_1_1_10_5_1_3_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_6_2_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_9_1_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_9_2_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_9_3_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_9_4_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_10_5_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_6_1_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_1_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_11_SectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_11_TransverseDesignOnlySectionDesigner()));
            AddDesigner(new CsaFrameDesignerBySection(new Csa_10_5_2_SectionDesigner()));
        }

        //! Return the designer for the given criterion, or null if none is registered.
        public static IInternalCsaFrameDesigner GetDesigner(CsaCriterion criterion)
        {
            // An unregistered criterion gives null rather than an exception, so callers must check
            // the result.
            if (m_designers.ContainsKey(criterion))
            {
                return m_designers[criterion];
            }
            return null;
        }
    }
}
