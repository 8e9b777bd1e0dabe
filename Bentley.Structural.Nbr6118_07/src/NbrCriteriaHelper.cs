/*
 * Builds the lists of NbrCriterion that apply to a span segment, grouped as minimum, service,
 * strength and ductility. Only the minimum and service lists depend on the segment's member type.
 * NbrStandardCriteria joins all four lists in that order.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using System.Collections.Generic;
    using Bentley.Structural.ConcreteDesignCore;
    using Bentley.Structural.UnitsApi1;
    
    public static class NbrCriteriaHelper
    {
        /// <summary>
        /// Every member type gets c7_4_1_1. Beams add four more for five in all, columns add seven
        /// for eight, and any other member type keeps only the first. c17_3_5_2_4 appears in both
        /// the beam and column lists.
        /// </summary>
        public static List<NbrCriterion> NbrMinimumCriteria(INbrSpanSegmentData ssData)
        {
            var retVal = new List<NbrCriterion>(5);
            retVal.Add(NbrCriterion.c7_4_1_1);

            if (ssData.SegMemberType == MemberType.Beam)
            {
                retVal.Add(NbrCriterion.c17_3_5_2_1);
                retVal.Add(NbrCriterion.c17_3_5_2_3);
                retVal.Add(NbrCriterion.c17_3_5_2_4);
                retVal.Add(NbrCriterion.c18_3_2_2);
            }
            if (ssData.SegMemberType == MemberType.Column)
            {
                retVal.Add(NbrCriterion.c7_4_1_3);
                retVal.Add(NbrCriterion.c7_6_5_1);
                retVal.Add(NbrCriterion.c7_6_5_2);
                retVal.Add(NbrCriterion.c17_3_5_2_4);
                retVal.Add(NbrCriterion.c17_3_5_3);
                retVal.Add(NbrCriterion.c18_4_2_2);
                retVal.Add(NbrCriterion.c18_4_3);
            };
            return retVal;
        }

        public static List<NbrCriterion> NbrServiceCriteria(INbrSpanSegmentData ssData)
        {
            var retVal = new List<NbrCriterion>(1);
            // Only beams get a service criterion; any other member type gets an empty list.
            if (ssData.SegMemberType == MemberType.Beam)
            {
                retVal.Add(NbrCriterion.c17_3_3_2);
            };
            return retVal;
        }

        public static List<NbrCriterion> NbrStrengthCriteria(INbrSpanSegmentData ssData)
        {
            // Returns the same three criteria whatever the member type.
            var retVal = new List<NbrCriterion>(5);
            retVal.Add(NbrCriterion.c17_2_2);
            retVal.Add(NbrCriterion.c17_4_2_2_and_5);
            retVal.Add(NbrCriterion.c17_4_2_3_and_5);
            return retVal;
        }
        public static List<NbrCriterion> NbrDuctilityCriteria(INbrSpanSegmentData ssData)
        {
            // Returns the same single criterion whatever the member type.
            var retVal = new List<NbrCriterion>(5);
            retVal.Add(NbrCriterion.c14_6_4_3);
            return retVal;
        }
        /// <summary>
        /// Appends the lists in the order minimum, service, strength, ductility. A beam gets 10
        /// criteria, a column 12 and any other member type 5.
        /// </summary>
        public static List<NbrCriterion> NbrStandardCriteria(INbrSpanSegmentData ssData)
        {
            var retVal = new List<NbrCriterion>();
            retVal.AddRange(NbrMinimumCriteria(ssData));
            retVal.AddRange(NbrServiceCriteria(ssData));
            retVal.AddRange(NbrStrengthCriteria(ssData));
            retVal.AddRange(NbrDuctilityCriteria(ssData));
            return retVal;
        }
    }
}
