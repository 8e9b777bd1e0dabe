/*
 * Keeps two per-force axial-tension result lists, at slots 0 and 1, reached through the inherited
 * indexer; the count of 2 given to the base covers both slots.
 */
using SteelDesignLibrary;
namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CAxialTensionIntermediateResults09 : CIntermediateResults, IAxialTensionIntermediateResults09
    {
        #region Constants
        private const int AXIAL_TENSION_SLENDERNESS_RATIO       = 0;
        private const int AXIAL_TENSION_ANE                     = 1;
        private const int AXIAL_TENSION_COUNT                   = 2;
        #endregion

        public CAxialTensionIntermediateResults09(int ForceCount)
            : base(ForceCount, AXIAL_TENSION_COUNT)
		{
		}

        public IIntermediateResultList SlendernessRatio { get { return this[AXIAL_TENSION_SLENDERNESS_RATIO]; } }
        public IIntermediateResultList Ane { get { return this[AXIAL_TENSION_ANE]; } }
    }
}
