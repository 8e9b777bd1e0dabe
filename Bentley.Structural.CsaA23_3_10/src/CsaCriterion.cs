/*
 * Names the controlling criterion of a result: cNone, cUser, cSpanDetailing, or a numbered entry
 * such as c10_9_1.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Controlling design code criterion.
    /// </summary>
    public enum CsaCriterion
    {
        /// <summary>
        /// Values are implicit from zero, so inserting a member renumbers every later one.
        /// </summary>
        cNone,
        cUser,
        cSpanDetailing,
        c7_4_1_1,
        c7_4_1_3,
        c7_6_5_1,
        c7_6_5_2,
        c10_1,
        c10_5_1_1,
        c10_5_1_1_10_5_1_3,
        c10_5_2,
        c10_6_1,
        c10_6_2,
        c10_9_1,
        c10_9_2,
        c10_9_3,
        c10_9_4,
        c10_10_5,
        c11,
        c11_DesignTransverseOnly,
    }
}
