/*
 * Groups the axial compression capacities into three ICapacityList slots, read from the
 * CCapacities base by index: flexural buckling about r, flexural buckling about t, and
 * flexural-torsional buckling. The constructor passes the base ForceCount and the slot count.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    internal class CAxialCompressionCapacities09 : CCapacities, IAxialCompressionCapacities09
    {
        private const int AXIAL_COMPRESSION_CR_FLEXURAL_BUCKLINGR = 0;
        private const int AXIAL_COMPRESSION_CR_FLEXURAL_BUCKLINGT = 1;
        private const int AXIAL_COMPRESSION_CR_FLEXURAL_TORSIONAL_BUCKLING = 2;
        /// <summary>
        /// Passed to the base as the number of slots, so it must stay one more than the highest
        /// index constant above.
        /// </summary>
        private const int AXIAL_COMPRESSION_COUNT = 3;

        public CAxialCompressionCapacities09(int ForceCount) : base(ForceCount, AXIAL_COMPRESSION_COUNT)
        { }

        public ICapacityList CrFlexuralBucklingr
        {
            get
            {
                return this[AXIAL_COMPRESSION_CR_FLEXURAL_BUCKLINGR];
            }
        }
        public ICapacityList CrFlexuralBucklingt
        {
            get
            {
                return this[AXIAL_COMPRESSION_CR_FLEXURAL_BUCKLINGT];
            }
        }
        public ICapacityList CrFlexuralTorsionalBuckling
        {
            get
            {
                return this[AXIAL_COMPRESSION_CR_FLEXURAL_TORSIONAL_BUCKLING];
            }
        }
    }
}
