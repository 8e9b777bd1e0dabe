/*
 * Keeps five shear working-value lists per force in the inherited slot store, with each property
 * reading one fixed slot from 0 to 4.
 */
using SteelDesignLibrary;


namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CShearIntermediateResults09 : CIntermediateResults, IShearIntermediateResults09
    {
        #region Constants
        private const int SHEAR_FST = 0;
        private const int SHEAR_KVT = 1;
        private const int SHEAR_KAT = 2;
        private const int SHEAR_FCRIT = 3;
        private const int SHEAR_FCRET = 4;

        /// <summary>
        /// This is one above the last slot, Fcret at 4. A new shear value would need slot 5 and
        /// this raised to 6.
        /// </summary>
        private const int SHEAR_COUNT = 5;
        #endregion

        public CShearIntermediateResults09(int ForceCount)
            : base(ForceCount, SHEAR_COUNT)
		{
		}

        public IIntermediateResultList Fst { get { return this[SHEAR_FST]; } }
        public IIntermediateResultList kvt { get { return this[SHEAR_KVT]; } }
        public IIntermediateResultList kat { get { return this[SHEAR_KAT]; } }
        public IIntermediateResultList Fcrit { get { return this[SHEAR_FCRIT]; } }
        public IIntermediateResultList Fcret { get { return this[SHEAR_FCRET]; } }
    }
}
