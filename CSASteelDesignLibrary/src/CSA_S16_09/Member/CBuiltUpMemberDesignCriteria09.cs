/*
 * Holds one setting for built-up members, the bolts-and-welds distribution. It starts as Aligned
 * and is read and written through a plain property with no checks.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
    internal class CBuiltUpMemberDesignCriteria09 : IBuiltUpMemberDesignCriteria09
    {
        private EBoltsAndWeldsDistribution mBoltAndWeldDistribution = EBoltsAndWeldsDistribution.Aligned;
        public EBoltsAndWeldsDistribution BoltsAndWeldsDistribution
        {
            get
            {
                return mBoltAndWeldDistribution;
            }

            set
            {
                mBoltAndWeldDistribution = value;
            }
        }
    }
}
