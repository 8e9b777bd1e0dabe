/*
 * Gives named access to the bending intermediate results: 20 indexed result lists held by the
 * base, plus two slenderness classification arrays kept here. The constructor sizes the base store
 * and both arrays from the same force count, so each force has one entry in every list and array.
 * Properties map X slots to names ending in r and Y slots to names ending in t, and they are
 * listed in a different order from the constants.
 */
using System.Linq;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    // This class inherits from CIntermediateResults and exposes it's members using
    // their correct names from AS4100
    internal class CBendingIntermediateResults : CIntermediateResults, IBendingIntermediateResults
    {
        // define the numbers for the results
        private const int BENDING_LAMBDASX = 0;
        private const int BENDING_LAMBDASY = 1;
        private const int BENDING_LAMBDASPX = 2;
        private const int BENDING_LAMBDASPY = 3;
        private const int BENDING_LAMBDASYX = 4;
        private const int BENDING_LAMBDASYY = 5;
        private const int BENDING_FYX = 6;
        private const int BENDING_FYY = 7;
        private const int BENDING_ZEX = 8;
        private const int BENDING_ZEY = 9;
        /// <summary>
        /// Two constants share this line. Both are real slots, 10 and 11, and both count toward the
        /// total below.
        /// </summary>
        private const int BENDING_MSX = 10; private const int BENDING_MSY = 11;
        private const int BENDING_KT = 12;
        private const int BENDING_KL = 13;
        private const int BENDING_KR = 14;
        private const int BENDING_MO = 15;
        private const int BENDING_LEBENDING = 16;
        private const int BENDING_FULL_LATERAL_RESTRAINT_LIMIT = 17;
        private const int BENDING_ALPHAS = 18;
        private const int BENDING_MBX = 19;
        /// <summary>
        /// One more than the highest index, 19. Adding a slot means a new index before this line
        /// and a higher count here.
        /// </summary>
        private const int BENDING_COUNT = 20;
        /// <summary>
        /// Held here rather than in the base lists. Each element holds the enum's zero value until
        /// something writes it.
        /// </summary>
        private ESlendernessClassification[] mSlendernessClassificationx;
        private ESlendernessClassification[] mSlendernessClassificationy;

        // Initalise the list of results to only have the count for bending results.
        public CBendingIntermediateResults(int ForceCount) : base(ForceCount, BENDING_COUNT) {
            mSlendernessClassificationx = new ESlendernessClassification[ForceCount];
            mSlendernessClassificationy = new ESlendernessClassification[ForceCount];
        }
        
        // Expose the results with their correct names
        public ESlendernessClassification[] SlendernessClassificationr { get { return mSlendernessClassificationx; } }
        public ESlendernessClassification[] SlendernessClassificationt { get { return mSlendernessClassificationy; } }
        public IIntermediateResultList Lambdasr { get { return this[BENDING_LAMBDASX]; } }
        public IIntermediateResultList Lambdaspr { get { return this[BENDING_LAMBDASPX]; } }
        public IIntermediateResultList Lambdasyr { get { return this[BENDING_LAMBDASYX]; } }
        /// <summary>
        /// Lambdast reads slot 1, the Y counterpart of Lambdasr at slot 0, even though it is
        /// declared after the three r properties.
        /// </summary>
        public IIntermediateResultList Lambdast { get { return this[BENDING_LAMBDASY]; } }
        public IIntermediateResultList Lambdaspt { get { return this[BENDING_LAMBDASPY]; } }
        public IIntermediateResultList Lambdasyt { get { return this[BENDING_LAMBDASYY]; } }
        public IIntermediateResultList FyrBending { get { return this[BENDING_FYX]; } }
        public IIntermediateResultList FytBending { get { return this[BENDING_FYY]; } }
        public IIntermediateResultList Zer { get { return this[BENDING_ZEX]; } }
        public IIntermediateResultList Zet { get { return this[BENDING_ZEY]; } }
        public IIntermediateResultList Msr { get { return this[BENDING_MSX]; } }
        public IIntermediateResultList Mst { get { return this[BENDING_MSY]; } }
        public IIntermediateResultList kt { get { return this[BENDING_KT]; } }
        public IIntermediateResultList kl { get { return this[BENDING_KL]; } }
        public IIntermediateResultList kr { get { return this[BENDING_KR]; } }
        public IIntermediateResultList Mo { get { return this[BENDING_MO]; } }
        public IIntermediateResultList LeBending { get { return this[BENDING_LEBENDING]; } }
        public IIntermediateResultList FullLateralRestraintLengthLimit { get { return this[BENDING_FULL_LATERAL_RESTRAINT_LIMIT]; } }
        public IIntermediateResultList Alphas { get { return this[BENDING_ALPHAS]; } }
        public IIntermediateResultList Mbr { get { return this[BENDING_MBX]; } }

    }
}
