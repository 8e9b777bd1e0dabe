/*
 * Exposes two axial tension capacity lists, yielding and rupture, as fixed slots of the
 * CCapacities base, sized by ForceCount and AXIAL_TENSION_COUNT.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    internal class CAxialTensionCapacities09 : CCapacities, IAxialTensionCapacities09
    {
        private const int AXIAL_TENSION_TR_YIELDING = 0;
        private const int AXIAL_TENSION_TR_RUPTURE = 1;
        /// <summary>
        /// Must equal the number of slot constants above, because the base uses it to size the
        /// lists.
        /// </summary>
        private const int AXIAL_TENSION_COUNT = 2;

        public CAxialTensionCapacities09(int ForceCount) : base(ForceCount, AXIAL_TENSION_COUNT)
        { }

        public ICapacityList TrYielding
        {
            get
            {
                return this[AXIAL_TENSION_TR_YIELDING];
            }
        }

        public ICapacityList TrRupture
        {
            get
            {
                return this[AXIAL_TENSION_TR_RUPTURE];
            }
        }
    }
}
