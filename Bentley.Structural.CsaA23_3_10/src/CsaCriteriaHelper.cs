using System.Collections.Generic;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// This helper class apportions the criteria into neat logical queries.
    ///</summary>
    public static class CsaCriteriaHelper
    {
        public static List<CsaCriterion> CsaMinimumCriteria(MemberType memberType)
        {
            List<CsaCriterion> minCriteria = new List<CsaCriterion>(5) { CsaCriterion.c7_4_1_1};
            if (memberType == MemberType.Beam)
            {
                minCriteria.Add(CsaCriterion.c10_5_1_1_10_5_1_3);
                minCriteria.Add(CsaCriterion.c10_6_2);
            }
            // This is a separate if rather than else-if, but a single enum value cannot match both
            // branches, so at most one block runs.
            if (memberType == MemberType.Column)
            {
                minCriteria.Add(CsaCriterion.c7_4_1_3);
                minCriteria.Add(CsaCriterion.c7_6_5_1);
                minCriteria.Add(CsaCriterion.c7_6_5_2);
                minCriteria.Add(CsaCriterion.c10_9_1);
                minCriteria.Add(CsaCriterion.c10_9_2);
                minCriteria.Add(CsaCriterion.c10_9_3);
                minCriteria.Add(CsaCriterion.c10_9_4);
            }
            return minCriteria;
        }

        public static List<CsaCriterion> CsaServiceCriteria(MemberType memberType)
        {
            // Only beams have a service check; every other member type gets an empty list.
            var serviceCriteria = new List<CsaCriterion>(1);
            if (memberType == MemberType.Beam)
            {
                serviceCriteria.Add(CsaCriterion.c10_6_1);
            }
            return serviceCriteria;
        }

        public static List<CsaCriterion> CsaStrengthCriteria(MemberType memberType)
        {
            // memberType is ignored, so every member type is checked for 10.1 and 11.
            return new List<CsaCriterion>(5) { CsaCriterion.c10_1, CsaCriterion.c11 };
        }

        public static List<CsaCriterion> CsaDuctilityCriteria(MemberType memberType)
        {
            var ductility = new List<CsaCriterion>(5);
            if (memberType == MemberType.Beam)
            {
                ductility.Add(CsaCriterion.c10_5_2);
            }
            return ductility;
        }

        public static List<CsaCriterion> CsaStandardCriteria(MemberType memberType)
        {
            var criteria = new List<CsaCriterion>();
            criteria.AddRange(CsaMinimumCriteria(memberType));
            criteria.AddRange(CsaServiceCriteria(memberType));
            criteria.AddRange(CsaStrengthCriteria(memberType));
            criteria.AddRange(CsaDuctilityCriteria(memberType));

            if (memberType == MemberType.Beam)
            {
                criteria.Add(CsaCriterion.cSpanDetailing);
            }

            return criteria;
        }
    }
}
