/*
 * Collects the eight combined-force capacity lists kept per force. They cover compression with
 * bending (cross-sectional, member and LTB), biaxial bending, tension with bending (cross-section
 * and member), shear with bending, and bending with torsion. Each property returns the base-class
 * list at its fixed slot, and the count passed to the base constructor bounds those slots.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CCombinedForcesCapacities09 : CCapacities, ICombinedForcesCapacities09
    {

        #region Constants
        private const int COMBINED_FORCES_AXIAL_COMPRESSION_AND_BENDING_CROSS_SECTIONAL = 0;
        private const int COMBINED_FORCES_AXIAL_COMPRESSION_AND_BENDING_MEMBER = 1;
        private const int COMBINED_FORCES_AXIAL_COMPRESSION_AND_BENDING_LTB = 2;
        private const int COMBINED_FORCES_BIAXIAL_BENDING = 3;
        /// <summary>
        /// AxialTensionAndBendingCrossSection reads this slot even though the constant ends in _R.
        /// When looking for that property's slot, search for this constant name.
        /// </summary>
        private const int COMBINED_FORCES_AXIAL_TENSION_AND_BENDING_CROSS_SECTION_R = 4;
        private const int COMBINED_FORCES_AXIAL_TENSION_AND_BENDING_MEMBER = 5;
        private const int COMBINED_FORCES_AXIAL_SHEAR_AND_BENDING = 6;
        private const int COMBINED_BENDING_AND_TORSION_NORMAL_STRESS_STREGTH = 7;

        /// <summary>
        /// There are eight slots, 0 through 7. This value must equal the highest slot plus one so
        /// that BendingAndTorsionNormalStressStrength stays in range.
        /// </summary>
        private const int COMBINED_FORCES_COUNT =                               8;


        #endregion

        public CCombinedForcesCapacities09(int ForceCount)
            : base(ForceCount, COMBINED_FORCES_COUNT)
		{
		}

        public ICapacityList AxialCompressionAndBendingCrossSectional
        {
            get { return this[COMBINED_FORCES_AXIAL_COMPRESSION_AND_BENDING_CROSS_SECTIONAL]; }
        }
        public ICapacityList AxialCompressionAndBendingMember
        {
            get { return this[COMBINED_FORCES_AXIAL_COMPRESSION_AND_BENDING_MEMBER]; }
        }
        public ICapacityList AxialCompressionAndBendingLTB
        {
            get { return this[COMBINED_FORCES_AXIAL_COMPRESSION_AND_BENDING_LTB]; }
        }
        public ICapacityList BiaxialBending
        {
            get { return this[COMBINED_FORCES_BIAXIAL_BENDING]; }
        }
        public ICapacityList AxialTensionAndBendingCrossSection
        {
            get { return this[COMBINED_FORCES_AXIAL_TENSION_AND_BENDING_CROSS_SECTION_R]; }
        }
        public ICapacityList AxialTensionAndBendingMember
        {
            get { return this[COMBINED_FORCES_AXIAL_TENSION_AND_BENDING_MEMBER]; }
        }
        public ICapacityList ShearAndBending
        {
            get { return this[COMBINED_FORCES_AXIAL_SHEAR_AND_BENDING]; }
        }
        public ICapacityList BendingAndTorsionNormalStressStrength
        {
            get { return this[COMBINED_BENDING_AND_TORSION_NORMAL_STRESS_STREGTH]; }
        }

    }
}
