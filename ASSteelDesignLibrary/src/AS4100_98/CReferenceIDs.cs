/*
 * Gives each reference name an int constant copied from a CReferenceConstants id, so the names can
 * stand as case labels wherever those ids are switched on. The names keep one numbering while the
 * values follow the clause and table labels of CReferenceConstants. A name only re-points an
 * existing id and adds no value of its own.
 */
namespace AS4100_98
{
    /// <summary>
    /// The names CReferences.ToString switches on: the ids of CReferenceConstants, matched by clause label.
    /// </summary>
    public static class CReferenceIDs
    {
        /// <summary>
        /// Because these are const, each value is copied at compile time into every assembly that
        /// uses it. A changed CReferenceConstants id therefore reaches callers only after they are
        /// rebuilt too.
        /// </summary>
        public const int ERINTable52 = CReferenceConstants.T_5_2;
        /// <summary>
        /// Names do not follow the clause order of their values: ERIN11_1 takes CL_5_2_2, while
        /// ERIN11_2 takes CL_5_2_1.
        /// </summary>
        public const int ERIN11_1 = CReferenceConstants.CL_5_2_2;
        public const int ELN5_1 = CReferenceConstants.CL_5_1;
        public const int ERIN11_2 = CReferenceConstants.CL_5_2_1;
        public const int ERIN11_3a = CReferenceConstants.CL_5_2_3;
        public const int ERIN11_3b = CReferenceConstants.CL_5_2_4;
        public const int ERIN11_4a = CReferenceConstants.CL_5_2_5;
        public const int ERIN13_2 = CReferenceConstants.CL_5_3_2_4;
        /// <summary>
        /// If two names ever take the same id, a switch that uses both as case labels no longer
        /// compiles.
        /// </summary>
        public const int ERIN13_4 = CReferenceConstants.CL_5_6_1;
        public const int ERIN11_10_4_3 = CReferenceConstants.CL_5_6_1_1;
        public const int ERIN11_10_4_3_b = CReferenceConstants.CL_5_6_1_1_2;
        public const int ERIN11_10_4_3_c = CReferenceConstants.CL_5_6_1_1_3;
        public const int ERIN11_10_4_4 = CReferenceConstants.CL_5_6_1_2;
        public const int ERIN11_10_4_4_b = CReferenceConstants.CL_5_6_1_2_1;
        public const int ERIN13_5 = CReferenceConstants.CL_5_6_2;
        public const int ERINTable55 = CReferenceConstants.T_5_6_2;
        public const int ERIN13_6 = CReferenceConstants.CL_5_6_3;
        public const int ERINTable552 = CReferenceConstants.T_5_6_3_1;
        public const int ERINTable553 = CReferenceConstants.T_5_6_3_2;
        public const int ERINTable554 = CReferenceConstants.T_5_6_3_3;
        public const int ERINTable53_1b = CReferenceConstants.T_6_3_3_1;
        public const int ERINTable53_2b = CReferenceConstants.T_6_3_3_2;
        public const int ERIN11_10_4_4_b_ii = CReferenceConstants.CL_5_6_1_1_b_ii;
        /// <summary>
        /// The ERIN13_11 names map part for part onto CL_5_11; for example, ERIN13_11_5_2_a takes
        /// CL_5_11_5_2_a.
        /// </summary>
        public const int ERIN13_11_1 = CReferenceConstants.CL_5_11_1;
        public const int ERIN13_11_2 = CReferenceConstants.CL_5_11_2;
        public const int ERIN13_11_3 = CReferenceConstants.CL_5_11_3;
        public const int ERIN13_11_4 = CReferenceConstants.CL_5_11_4;
        public const int ERIN13_11_5_1 = CReferenceConstants.CL_5_11_5_1;
        public const int ERIN13_11_5_2 = CReferenceConstants.CL_5_11_5_2;
        public const int ERIN13_11_5_2_a = CReferenceConstants.CL_5_11_5_2_a;
        public const int ERIN13_11_5_2_b = CReferenceConstants.CL_5_11_5_2_b;
        public const int ERIN13_12_3 = CReferenceConstants.CL_5_12_3;
        /// <summary>
        /// The ELN6 names take the CL_6 clause ids with the same trailing numbers, and ELNTable62_4
        /// takes table T_6_2_4.
        /// </summary>
        public const int ELN6_1 = CReferenceConstants.CL_6_1;
        public const int ELN6_2_1 = CReferenceConstants.CL_6_2_1;
        public const int ELN6_2_2 = CReferenceConstants.CL_6_2_2;
        public const int ELN6_2_4 = CReferenceConstants.CL_6_2_4;
        public const int ELN6_3_2 = CReferenceConstants.CL_6_3_2;
        public const int ELN6_3_3 = CReferenceConstants.CL_6_3_3;
        public const int ELN6_3_4 = CReferenceConstants.CL_6_3_4;
        public const int ELNTable62_4 = CReferenceConstants.T_6_2_4;
        /// <summary>
        /// The ERIN12 names take clause ids under CL_4.
        /// </summary>
        public const int ERIN12_2 = CReferenceConstants.CL_4_4_2_2;
        public const int ERIN12_3 = CReferenceConstants.CL_4_4_2_3;
        public const int ERIN12_6_2 = CReferenceConstants.CL_4_6_2;
        /// <summary>
        /// The ERN43_10 and ERN43_11 groups take ids under CL_8_3 and CL_8_4, and each lettered
        /// name matches the lettered clause.
        /// </summary>
        public const int ERN43_10_2 = CReferenceConstants.CL_8_3_2;
        public const int ERN43_10_2_a = CReferenceConstants.CL_8_3_2_a;
        public const int ERN43_10_2_b = CReferenceConstants.CL_8_3_2_b;
        public const int ERN43_10_3 = CReferenceConstants.CL_8_3_3;
        public const int ERN43_10_3_a = CReferenceConstants.CL_8_3_3_a;
        public const int ERN43_10_3_b = CReferenceConstants.CL_8_3_3_b;
        public const int ERN43_10_4 = CReferenceConstants.CL_8_3_4;
        public const int ERN43_10_4_a = CReferenceConstants.CL_8_3_4_a;
        public const int ERN43_10_4_b = CReferenceConstants.CL_8_3_4_b;
        public const int ERN43_11_2_2 = CReferenceConstants.CL_8_4_2_2;
        public const int ERN43_11_4_1 = CReferenceConstants.CL_8_4_4_1;
        public const int ERN43_11_4_2 = CReferenceConstants.CL_8_4_4_2;
        public const int ERN43_11_5_1 = CReferenceConstants.CL_8_4_5_1;
    }
}
