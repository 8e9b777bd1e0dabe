/*
 * Keeps one cross-section designer for each NbrCriterion, keyed by the criterion that designer
 * reports for itself. The static constructor creates the dictionary and only then runs Init, which
 * registers twelve designers. After that, GetDesigner is a plain lookup by criterion. Registration
 * happens only in Init, so the set of criteria that can be designed is fixed once the type has
 * been initialised.
 */
using System;
using Bentley.Structural.ConcreteDesignCore;
using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    [Serializable]
    internal class NbrCrossSectionDesignerCatalog
    {
        private static NbrCrossSectionDesignerCatalog catalog;
        private static Dictionary<NbrCriterion, NbrCrossSectionDesigner> m_designers;

        static NbrCrossSectionDesignerCatalog()
        {
            catalog = new NbrCrossSectionDesignerCatalog();
            // The 18 is only the initial capacity, which is more than the twelve designers Init
            // registers. The dictionary still grows if more are added.
            m_designers = new Dictionary<NbrCriterion, NbrCrossSectionDesigner>(18);
            // Init must run after m_designers is assigned, or AddDesigner would dereference null.
            Init();
        }

        protected static void AddDesigner(NbrCrossSectionDesigner designer)
        {
            // Dictionary.Add throws on a duplicate key. If two designers report the same
            // Criterion, type initialisation fails and every later use of the catalog fails with
            // it.
            m_designers.Add(designer.Criterion, designer);
        }

        protected static void Init()
        {
            AddDesigner(new Nbr_17_3_5_2_1_SectionDesigner());
            AddDesigner(new Nbr_17_3_5_2_4_SectionDesigner());
            AddDesigner(new Nbr_17_3_5_2_3_SectionDesigner());
            AddDesigner(new Nbr_17_3_5_3_SectionDesigner());
            AddDesigner(new Nbr_18_3_2_2_SectionDesigner());
            AddDesigner(new Nbr_18_4_2_2_SectionDesigner());
            AddDesigner(new Nbr_18_4_3_SectionDesigner());
            AddDesigner(new Nbr_17_3_3_2_SectionDesigner());
            AddDesigner(new Nbr_17_2_SectionDesigner());
            AddDesigner(new Nbr_17_4_2_2_and_5_MinTheta_SectionDesigner());
            AddDesigner(new Nbr_17_4_2_3_and_5_MaxTheta_SectionDesigner());
            AddDesigner(new Nbr_14_6_4_3_SectionDesigner());
        }

        /// <summary>
        /// Returns null for a criterion with no registered designer; the calculator drops those.
        /// </summary>
        public static NbrCrossSectionDesigner GetDesigner(NbrCriterion criterion)
        {
            NbrCrossSectionDesigner designer;
            // On a miss, TryGetValue sets the out variable to null, which is what the method then
            // returns.
            m_designers.TryGetValue(criterion, out designer);
            return designer;
        }
    }
}
