/*
 * Maps each NbrCriterion to the text shown in reports: clause members give their dotted clause
 * number, combined members join two clauses with a slash, cNone, cUser and cSpanDetailing give
 * fixed words, and any member without a case falls back to its enum name.
 */
namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Extension methods for the NBR design criteria enum.
    /// </summary>
    public static class NbrCriterionExtensions
    {
        /// <summary>
        /// The clause number of a criterion as the user reads it in reports.
        /// </summary>
        public static string ToUserString(this NbrCriterion criterion)
        {
            switch (criterion)
            {
                case NbrCriterion.cNone:
                    return "";
                case NbrCriterion.cUser:
                    return "user";
                case NbrCriterion.cSpanDetailing:
                    return "span detailing";
                case NbrCriterion.c7_4_1_1:
                    return "7.4.1.1";
                case NbrCriterion.c7_4_1_3:
                    return "7.4.1.3";
                case NbrCriterion.c7_6_5_1:
                    return "7.6.5.1";
                case NbrCriterion.c7_6_5_2:
                    return "7.6.5.2";
                case NbrCriterion.c17_2_2:
                    return "17.2.2";
                case NbrCriterion.c17_3_5_2_1:
                    return "17.3.5.2.1";
                case NbrCriterion.c14_6_4_3:
                    return "14.6.4.3";
                case NbrCriterion.c17_3_3_2:
                    return "17.3.3.2";
                case NbrCriterion.c17_3_5_2_3:
                    return "17.3.5.2.3";
                case NbrCriterion.c17_3_5_2_4:
                    return "17.3.5.2.4";
                case NbrCriterion.c17_3_5_3:
                    return "17.3.5.3";
                case NbrCriterion.c18_3_2_2:
                    return "18.3.2.2";
                case NbrCriterion.c18_4_2_2:
                    return "18.4.2.2";
                case NbrCriterion.c18_4_3:
                    return "18.4.3";
                // Members covering two clauses print both numbers separated by a slash.
                case NbrCriterion.c17_4_2_2_and_5:
                    return "17.4.2.2/17.4.5";
                case NbrCriterion.c17_4_2_3_and_5:
                    return "17.4.2.3/17.4.5";
                // A criterion with no case here still prints its enum identifier rather than
                // failing, so a new member appears in reports before a case is added.
                default:
                    return criterion.ToString();
            }
        }
    }
}
