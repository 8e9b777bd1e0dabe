/*
 * Holds the per-force working values used by the combined-force checks. Thirty-five result lists
 * live in the inherited slot store, and each is reached by a property that names its fixed slot.
 * The slots fall into two runs: 0 to 27 hold the cross-section, member, LTB and biaxial terms
 * together with the Cf, Mf, Tf and Vf values, and 28 to 34 hold the bending-and-torsion values.
 * The constructor only hands the force count and slot count to the base class; nothing here
 * computes, validates or clears values.
 */
using SteelDesignLibrary;


namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CCombinedForcesIntermediateResults09 : CIntermediateResults, ICombinedForcesIntermediateResults09
    {
        #region Constants
        /// <summary>
        /// Slot numbers are contiguous and unique. If two constants shared a number, two properties
        /// would read and write the same list.
        /// </summary>
        private const int COMBINED_FORCES_BETA_CROSS_SECTION       =        0;
        private const int COMBINED_FORCES_BETA                     =        1;
        private const int COMBINED_FORCES_CR_CROSS_SECTION         =        2;
        private const int COMBINED_FORCES_MRR_CROSS_SECTION        =        3;
        private const int COMBINED_FORCES_MRT_CROSS_SECTION        =        4;
        private const int COMBINED_FORCES_OMEGA_1R                 =        5;
        private const int COMBINED_FORCES_OMEGA_1T                 =        6;
        private const int COMBINED_FORCES_KR                       =        7;
        private const int COMBINED_FORCES_KT                       =        8;
        private const int COMBINED_FORCES_CER                      =        9;
        private const int COMBINED_FORCES_CET                      =       10;
        /// <summary>
        /// Each U1 value is kept three times, for CrossSection, Member and LTB, in separate slots.
        /// Writing the value for one check leaves the other two untouched for the same force.
        /// </summary>
        private const int COMBINED_FORCES_U1R_CROSS_SECTION        =       11;
        private const int COMBINED_FORCES_U1T_CROSS_SECTION        =       12;
        private const int COMBINED_FORCES_U1R_MEMBER               =       13;
        private const int COMBINED_FORCES_U1T_MEMBER               =       14;
        private const int COMBINED_FORCES_U1R_LTB                  =       15;
        private const int COMBINED_FORCES_U1T_LTB                  =       16;
        /// <summary>
        /// Cr and Mrr also have per-check copies. Their cross-section slots (2 and 3) sit earlier
        /// in the table, so related values are not next to each other by number.
        /// </summary>
        private const int COMBINED_FORCES_CR_MEMBER                =       17;
        private const int COMBINED_FORCES_CR_LTB                   =       18;
        private const int COMBINED_FORCES_MRR_LTB                  =       19;
        private const int COMBINED_FORCES_MRR_BIAXIAL              =       20;
        /// <summary>
        /// Slots 21 to 27 hold the Tr, Vrt, Cf, Mfr, Mft, Tf and Vft lists, with one value per
        /// force in each.
        /// </summary>
        private const int COMBINED_FORCES_TR                       =       21;
        private const int COMBINED_FORCES_VRT                      =       22;
        private const int COMBINED_FORCES_CF                       =       23;
        private const int COMBINED_FORCES_MFR                      =        24;
        private const int COMBINED_FORCES_MFT                      =        25;
        private const int COMBINED_FORCES_TF                       =       26;
        private const int COMBINED_FORCES_VFT                      =       27;
        
        /// <summary>
        /// This starts the second run, slots 28 to 34, which is read by the properties after the
        /// blank line further down. COMBINED_FORCES_COUNT must stay above 34 for these slots to
        /// fall inside the base's range.
        /// </summary>
        private const int COMBINED_BENDING_AND_TORSION_NORMAL_STRESS =     28;
        private const int COMBINED_A =                                     29;
        private const int COMBINED_U =                                     30;
        private const int COMBINED_UL =                                    31;
        private const int COMBINED_TORSION_CORRECTION_FACTOR_BETA       =  32;
        private const int COMBINED_MFL =                                   33;
        private const int COMBINED_SY_FLANGE =                             34;

        /// <summary>
        /// The value 35 is one past the last slot (34); raise it whenever a constant is added.
        /// </summary>
        private const int COMBINED_FORCES_COUNT =                          35;
        #endregion

        /// <summary>
        /// Passes ForceCount straight to the base along with the slot total. Unlike the bending and
        /// axial-compression results, this class keeps no per-force classification arrays.
        /// </summary>
        public CCombinedForcesIntermediateResults09(int ForceCount)
            : base(ForceCount, COMBINED_FORCES_COUNT)
		{
		}

        public IIntermediateResultList BetaCrossSection { get { return this[COMBINED_FORCES_BETA_CROSS_SECTION]; } }
        public IIntermediateResultList Beta { get { return this[COMBINED_FORCES_BETA]; } }
        public IIntermediateResultList CrCrossSection { get { return this[COMBINED_FORCES_CR_CROSS_SECTION]; } }
        public IIntermediateResultList MrrCrossSection { get { return this[COMBINED_FORCES_MRR_CROSS_SECTION]; } }
        public IIntermediateResultList MrtCrossSection { get { return this[COMBINED_FORCES_MRT_CROSS_SECTION]; } }
        public IIntermediateResultList Omega1r { get { return this[COMBINED_FORCES_OMEGA_1R]; } }
        public IIntermediateResultList Omega1t { get { return this[COMBINED_FORCES_OMEGA_1T]; } }
        /// <summary>
        /// kr and kt are slots of this object alone, separate from the Kr and Kt lists held by the
        /// axial-compression results, so the two classes keep independent values.
        /// </summary>
        public IIntermediateResultList kr { get { return this[COMBINED_FORCES_KR]; } }
        public IIntermediateResultList kt { get { return this[COMBINED_FORCES_KT]; } }
        public IIntermediateResultList Cer { get { return this[COMBINED_FORCES_CER]; } }
        public IIntermediateResultList Cet { get { return this[COMBINED_FORCES_CET]; } }
        public IIntermediateResultList U1rCrossSection { get { return this[COMBINED_FORCES_U1R_CROSS_SECTION]; } }
        public IIntermediateResultList U1tCrossSection { get { return this[COMBINED_FORCES_U1T_CROSS_SECTION]; } }
        public IIntermediateResultList U1rMember { get { return this[COMBINED_FORCES_U1R_MEMBER]; } }
        public IIntermediateResultList U1tMember { get { return this[COMBINED_FORCES_U1T_MEMBER]; } }
        public IIntermediateResultList U1rLTB { get { return this[COMBINED_FORCES_U1R_LTB]; } }
        public IIntermediateResultList U1tLTB { get { return this[COMBINED_FORCES_U1T_LTB]; } }
        public IIntermediateResultList CrMember { get { return this[COMBINED_FORCES_CR_MEMBER]; } }
        public IIntermediateResultList CrLTB { get { return this[COMBINED_FORCES_CR_LTB]; } }
        public IIntermediateResultList MrrLTB { get { return this[COMBINED_FORCES_MRR_LTB]; } }
        public IIntermediateResultList MrrBiaxial { get { return this[COMBINED_FORCES_MRR_BIAXIAL]; } }
        public IIntermediateResultList Tr { get { return this[COMBINED_FORCES_TR]; } }
        public IIntermediateResultList Vrt { get { return this[COMBINED_FORCES_VRT]; } }
        public IIntermediateResultList Cf { get { return this[COMBINED_FORCES_CF]; } }
        public IIntermediateResultList Mfr { get { return this[COMBINED_FORCES_MFR]; } }
        public IIntermediateResultList Mft { get { return this[COMBINED_FORCES_MFT]; } }
        public IIntermediateResultList Tf { get { return this[COMBINED_FORCES_TF]; } }
        public IIntermediateResultList Vft { get { return this[COMBINED_FORCES_VFT]; } }

        /// <summary>
        /// BendingAndTorsionNormalStress and the lists after it map to the second run of slots,
        /// from 28 upward, in the same order as their constants.
        /// </summary>
        public IIntermediateResultList BendingAndTorsionNormalStress { get { return this[COMBINED_BENDING_AND_TORSION_NORMAL_STRESS]; } }
        public IIntermediateResultList a { get { return this[COMBINED_A]; } }
        public IIntermediateResultList u { get { return this[COMBINED_U]; } }
        public IIntermediateResultList uL { get { return this[COMBINED_UL]; } }
        public IIntermediateResultList TorsionCorrectionFactorBeta { get { return this[COMBINED_TORSION_CORRECTION_FACTOR_BETA]; } }
        public IIntermediateResultList Mfl { get { return this[COMBINED_MFL]; } }
        public IIntermediateResultList SyFlange { get { return this[COMBINED_SY_FLANGE]; } }
    }
}
