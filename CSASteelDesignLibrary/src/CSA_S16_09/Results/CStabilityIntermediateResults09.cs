/*
 * Stores the stability working values per force in fourteen base-class slots. These are r and t
 * pairs for the amplified moment, Mfg, Mft, U2, SumVf and Delta values, plus a single SumCf and a
 * story height. Each property is a one-line lookup by its slot constant. The constructor only
 * passes the force count and the slot total to the base.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CStabilityIntermediateResults09 : CIntermediateResults, IStabilityIntermediateResults09
    {
        #region Constants
        /// <summary>
        /// Pairs occupy consecutive slots, r first and then t (0/1, 2/3, 4/5, 6/7, 9/10, 11/12).
        /// SUMCF at 8 has no partner, which shifts the later pairs so they start on odd numbers.
        /// </summary>
        private const int STABILITY_AMPLIFIED_MOMENTR    =      0;
        private const int STABILITY_AMPLIFIED_MOMENTT    =      1;
        private const int STABILITY_MFGR =                      2;
        private const int STABILITY_MFGT =                      3;
        private const int STABILITY_MFTR =                      4;
        private const int STABILITY_MFTT =                      5;
        private const int STABILITY_U2R =                       6;
        private const int STABILITY_U2T =                       7;
        private const int STABILITY_SUMCF =                     8;
        private const int STABILITY_SUMVFR =                    9;
        private const int STABILITY_SUMVFT =                    10;
        private const int STABILITY_DELTAFR =                   11;
        private const int STABILITY_DELTAFT =                   12;
        /// <summary>
        /// Story height takes the last slot, 13, with no r/t partner.
        /// </summary>
        private const int STABILITY_STORY_HEIGTH =              13;


        /// <summary>
        /// This is one past the last slot, 13; keep it in step when adding constants.
        /// </summary>
        private const int STABILITY_COUNT =                     14;
        #endregion

        public CStabilityIntermediateResults09(int ForceCount)
            : base(ForceCount, STABILITY_COUNT)
		{
		}

        /// <summary>
        /// Mfr and Mft read the slots named AMPLIFIED_MOMENT, not slots named MFR or MFT. Mftr and
        /// Mftt are the separate MFTR and MFTT slots, 4 and 5.
        /// </summary>
        public IIntermediateResultList Mfr { get { return this[STABILITY_AMPLIFIED_MOMENTR]; } }
        public IIntermediateResultList Mft { get { return this[STABILITY_AMPLIFIED_MOMENTT]; } }
        public IIntermediateResultList Mfgr { get { return this[STABILITY_MFGR]; } }
        public IIntermediateResultList Mfgt { get { return this[STABILITY_MFGT]; } }
        public IIntermediateResultList Mftr { get { return this[STABILITY_MFTR]; } }
        public IIntermediateResultList Mftt { get { return this[STABILITY_MFTT]; } }
        public IIntermediateResultList U2r { get { return this[STABILITY_U2R]; } }
        public IIntermediateResultList U2t { get { return this[STABILITY_U2T]; } }
        public IIntermediateResultList SumCf { get { return this[STABILITY_SUMCF]; } }
        public IIntermediateResultList SumVfr { get { return this[STABILITY_SUMVFR]; } }
        public IIntermediateResultList SumVft { get { return this[STABILITY_SUMVFT]; } }
        public IIntermediateResultList Deltafr { get { return this[STABILITY_DELTAFR]; } }
        public IIntermediateResultList Deltaft { get { return this[STABILITY_DELTAFT]; } }
        public IIntermediateResultList StoryHeigth { get { return this[STABILITY_STORY_HEIGTH]; } }

    }
}
