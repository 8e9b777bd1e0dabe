/*
 * Maps each CsaCriterion to one shared cross-section designer instance, built once when the class
 * is first used. The static constructor creates the dictionary before Init fills it, so
 * GetDesigner lookups see every registered designer. The calculator's design and analysis paths
 * drop the null returned for an unregistered criterion.
 */
using System.Collections.Generic;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// A Singleton catalog of all Csa Cross Section Designers.
    /// </summary>
    internal class CsaCrossSectionDesignerCatalog
    {
        private static Dictionary<CsaCriterion, CsaCrossSectionDesigner> m_designers;

        static CsaCrossSectionDesignerCatalog()
        {
            // The capacity is only a sizing hint; the seventeen registrations in Init fit within
            // it.
            m_designers = new Dictionary<CsaCriterion, CsaCrossSectionDesigner>(20);
            Init();
        }

        private static void AddDesigner(CsaCrossSectionDesigner designer)
        {
            // Dictionary.Add throws on a duplicate key, so two designers reporting the same
            // Criterion would make the static constructor fail and leave the type unusable.
            m_designers.Add(designer.Criterion, designer);
        }

        private static void Init()
        {
            AddDesigner(new Csa_7_4_1_1_SectionDesigner());
            AddDesigner(new Csa_7_4_1_3_SectionDesigner());
            AddDesigner(new Csa_7_6_5_1_SectionDesigner());
            AddDesigner(new Csa_7_6_5_2_SectionDesigner());
            AddDesigner(new Csa_10_5_1_1_SectionDesigner());
            AddDesigner(new Csa_10_5_1_1_10_5_1_3_SectionDesigner());
            AddDesigner(new Csa_10_6_2_SectionDesigner());
            AddDesigner(new Csa_10_9_1_SectionDesigner());
            AddDesigner(new Csa_10_9_2_SectionDesigner());
            AddDesigner(new Csa_10_9_3_SectionDesigner());
            AddDesigner(new Csa_10_9_4_SectionDesigner());
            AddDesigner(new Csa_10_10_5_SectionDesigner());
            AddDesigner(new Csa_10_6_1_SectionDesigner());
            AddDesigner(new Csa_10_1_SectionDesigner());
            AddDesigner(new Csa_11_SectionDesigner());
            AddDesigner(new Csa_11_TransverseDesignOnlySectionDesigner());
            AddDesigner(new Csa_10_5_2_SectionDesigner());
        }

        // The designer for the given criterion, or null if none is registered.
        public static CsaCrossSectionDesigner GetDesigner(CsaCriterion criterion)
        {
            CsaCrossSectionDesigner designer;
            return m_designers.TryGetValue(criterion, out designer) ? designer : null;
        }
    }
}
