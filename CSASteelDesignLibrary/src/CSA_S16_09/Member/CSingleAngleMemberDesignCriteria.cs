/*
 * Holds three on/off settings for single-angle members through plain properties that store
 * whatever value is set, with no checks.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
    internal class CSingleAngleMemberDesignCriteria : ISingleAngleMemberDesignCriteria09
    {
        /// <summary>
        /// Eccentricity is considered unless it is turned off. The other two flags start false, as
        /// bool fields do by default.
        /// </summary>
        private bool mConsiderEccentricity = true;
        private bool mIsPlanarTruss;
        private bool mIsShortLegConnected;

        public bool ConsiderEccentricity
        {
            get
            {
                return mConsiderEccentricity;
            }

            set
            {
                mConsiderEccentricity = value;
            }
        }
        public bool IsPlanarTruss
        {
            get
            {
                return mIsPlanarTruss;
            }

            set
            {
                mIsPlanarTruss = value;
            }
        }
        public bool IsShortLegConnected
        {
            get
            {
                return mIsShortLegConnected;
            }

            set
            {
                mIsShortLegConnected = value;
            }
        }
    }
}
