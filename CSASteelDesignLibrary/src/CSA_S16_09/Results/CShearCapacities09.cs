/*
 * Exposes two shear capacity lists per force, Vrr at slot 0 and Vrt at slot 1, read from the base
 * class through its indexer; SHEAR_COUNT of 2 is the slot total given to the base.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CShearCapacities09 : CCapacities, IShearCapacities09
    {
        #region Constants
        private const int SHEAR_VRR =       0;
        private const int SHEAR_VRT =       1;
        private const int SHEAR_COUNT =     2;
        #endregion

        public CShearCapacities09(int ForceCount)
            : base(ForceCount, SHEAR_COUNT)
		{
		}

        public ICapacityList Vrr { get { return this[SHEAR_VRR]; } }

        public ICapacityList Vrt { get { return this[SHEAR_VRT]; } }

    }
}
