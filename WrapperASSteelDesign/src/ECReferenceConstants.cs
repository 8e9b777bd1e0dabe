/*
 * Integer IDs grouped in blocks that start at 100, 200 and so on up to 700. Within a block, each
 * member without an explicit value is one more than the member before it. So T_5_2 is 100 and
 * CL_5_2_2 is 101, while CL_5_1 is 200, CL_5_2_1 is 201 and CL_5_2_3 is 202. Inserting a member
 * inside a block renumbers every later member of that block.
 */
using System.Runtime.InteropServices;
using AS4100_98;

namespace WrapperASSteelDesign
{
    // for use with GetClauseNumber method
    // corresponding to clause number .. which is really an integer "ID"
    [Guid("05856A00-CE1F-4B2C-B2B0-07893BB96D17")]
    public enum ECReferenceConstants
    {
        T_5_2 = 100, CL_5_2_2,
        CL_5_1 = 200, CL_5_2_1, CL_5_2_3, CL_5_2_4, CL_5_2_5, CL_5_3_2_4, CL_5_6_1,
        /// <summary>
        /// The explicit +1 values equal the implicit ones: CL_5_6_1_1 is 207, so CL_5_6_1_1_2 is
        /// 208 and CL_5_6_1_1_3 is 209.
        /// </summary>
        CL_5_6_1_1, CL_5_6_1_1_2 = CL_5_6_1_1 + 1, CL_5_6_1_1_3 = CL_5_6_1_1_2 + 1,
        CL_5_6_1_2, CL_5_6_1_2_1, CL_5_6_2, T_5_6_2, CL_5_6_3, T_5_6_3_1, T_5_6_3_2, T_5_6_3_3, T_6_3_3_1, T_6_3_3_2,
        CL_5_6_1_1_b_ii, CL_5_3_2_4_a, CL_5_3_2_4_b, CL_5_3_2_4_c, CL_5_3_2_4_d, CL_5_3_2_4_e,
        /// <summary>
        /// The 200 block ends at CL_5_3_2_4_e, which is 225. If a block grew past 100 members, C#
        /// would silently accept values duplicated with the next block.
        /// </summary>
        CL_5_11_1 = 300, CL_5_11_2, CL_5_11_3, CL_5_11_4, CL_5_11_5_1,
        CL_5_11_5_2, CL_5_11_5_2_a, CL_5_11_5_2_b, CL_5_12_3, CL_5_11_5_2_i,
        CL_7_1 = 400, CL_7_2,
        CL_6_1 = 500, CL_6_2_1, CL_6_2_2, CL_6_2_4, CL_6_3_2, CL_6_3_3, CL_6_3_4, T_6_2_4,
        CL_4_4_2_2 = 600, CL_4_4_2_3, CL_4_6_2,
        CL_8_3_2 = 700, CL_8_3_2_a, CL_8_3_2_b,
        CL_8_3_3, CL_8_3_3_a, CL_8_3_3_b,
        CL_8_3_4, CL_8_3_4_a, CL_8_3_4_b,
        CL_8_4_2_2, CL_8_4_4_1, CL_8_4_4_2, CL_8_4_5_1
    }
}
