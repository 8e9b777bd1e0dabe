/*
 * Stores the bending working values for every force. Seventeen result lists are addressed by slot
 * through the inherited indexer, and three parallel classification arrays cover the flange, the
 * web and the whole section. The constructor sizes all three arrays from the same force count it
 * passes to the base, so index i in each array refers to the same force. Nothing here computes or
 * writes values; the properties expose the stored lists and arrays as they are.
 */
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CBendingIntermediateResults09 : CIntermediateResults, IBendingIntermediateResults09
    {
        /// <summary>
        /// Slots run from 0 to 16 without gaps. COUNT below must stay one above the last slot, I_TC
        /// at 16.
        /// </summary>
        private const int LBTOP = 0;
        private const int LBBOT = 1;
        private const int M_U = 2;
        private const int M_YR = 3;
        private const int L_YR = 4;
        private const int L_U = 5;
        private const int R_T = 6;
        private const int BETA_X = 7;
        private const int OMEGA_2 = 8;
        private const int OMEGA_3 = 9;
        private const int M_YER = 10;
        private const int M_YET = 11;
        private const int M_PR = 12;
        private const int M_PT = 13;
        private const int S_ER = 14;
        private const int S_ET = 15;
        private const int I_TC = 16;

        private const int COUNT = 17;

        /// <summary>
        /// readonly fixes which array each field points to, not the array's elements. Slots can
        /// still be filled through the properties after construction.
        /// </summary>
        private readonly IFlexuralCompressionClass[] mFlangeClassification;
        private readonly IFlexuralCompressionClass[] mWebClassification;
        private readonly IFlexuralCompressionClass[] mSectionClassification;

        /// <summary>
        /// Each array starts with ForceCount null entries, and zero forces gives three empty
        /// arrays.
        /// </summary>
        public CBendingIntermediateResults09(int ForceCount)
            : base(ForceCount, COUNT)
        {
            mFlangeClassification = new IFlexuralCompressionClass[ForceCount];
            mWebClassification = new IFlexuralCompressionClass[ForceCount];
            mSectionClassification = new IFlexuralCompressionClass[ForceCount];
        }
        public IFlexuralCompressionClass[] FlangeClassification { get { return mFlangeClassification; } }
        public IFlexuralCompressionClass[] WebClassification { get { return mWebClassification; } }
        /// <summary>
        /// These getters return the live arrays. A caller that stores into FlangeClassification[i]
        /// changes what every later reader sees.
        /// </summary>
        public IFlexuralCompressionClass[] SectionClassification { get { return mSectionClassification; } }

        public IIntermediateResultList LbTop { get { return this[LBTOP]; } }
        public IIntermediateResultList LbBot { get { return this[LBBOT]; } }
        public IIntermediateResultList Mu { get { return this[M_U]; } }
        public IIntermediateResultList Myr { get { return this[M_YR]; } }
        public IIntermediateResultList Lyr { get { return this[L_YR]; } }
        public IIntermediateResultList Lu { get { return this[L_U]; } }
        public IIntermediateResultList rt { get { return this[R_T]; } }
        public IIntermediateResultList betax { get { return this[BETA_X]; } }
        public IIntermediateResultList omega2 { get { return this[OMEGA_2]; } }
        public IIntermediateResultList omega3 { get { return this[OMEGA_3]; } }
        public IIntermediateResultList Myer { get { return this[M_YER]; } }
        public IIntermediateResultList Myet { get { return this[M_YET]; } }
        public IIntermediateResultList Mpr { get { return this[M_PR]; } }
        public IIntermediateResultList Mpt { get { return this[M_PT]; } }
        public IIntermediateResultList Ser { get { return this[S_ER]; } }
        public IIntermediateResultList Set { get { return this[S_ET]; } }
        public IIntermediateResultList Itc { get { return this[I_TC]; } }
    }
}
