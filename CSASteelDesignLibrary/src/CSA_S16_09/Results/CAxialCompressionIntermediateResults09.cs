/*
 * Holds the axial-compression working values for each force. Eighteen named result lists sit in
 * the inherited slot store and are reached through its indexer by fixed slot numbers. One section
 * classification per force is kept beside them. The constructor gives the force count and the slot
 * count to the base class, and it sizes the classification array from the same force count, so
 * list entries and classifications line up by force index. The properties only hand out the stored
 * lists and array; no member here writes into them.
 */
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CAxialCompressionIntermediateResults09 : CIntermediateResults, IAxialCompressionIntermediateResults09
    {
        /// <summary>
        /// Slot numbers run from 0 to 17 with no gaps or repeats, and each property below reads one
        /// slot. Adding a value means taking the next number, 18, and raising
        /// AXIAL_COMPRESSION_COUNT to match.
        /// </summary>
        private const int AXIAL_COMPRESSION_LAMBDA_FLEXURAL_BUCKLINGR = 0;
        private const int AXIAL_COMPRESSION_LAMBDA_FLEXURAL_BUCKLINGT = 1;
        private const int AXIAL_COMPRESSION_FER = 2;
        private const int AXIAL_COMPRESSION_FET = 3;
        private const int AXIAL_COMPRESSION_N_FLEXURAL_BUCKLING = 4;
        private const int AXIAL_COMPRESSION_KR = 5;
        private const int AXIAL_COMPRESSION_KT = 6;
        private const int AXIAL_COMPRESSION_LR = 7;
        private const int AXIAL_COMPRESSION_LT = 8;
        private const int AXIAL_COMPRESSION_SLENDERNESS_RATIOR = 9;
        private const int AXIAL_COMPRESSION_SLENDERNESS_RATIOT = 10;
        private const int AXIAL_COMPRESSION_AE = 11;
        private const int AXIAL_COMPRESSION_LAMBDA_FLEXURAL_TORSIONAL_BUCKLING = 12;
        private const int AXIAL_COMPRESSION_FEZ = 13;
        private const int AXIAL_COMPRESSION_FE_FLEXURAL_TORSIONAL_BUCKLING = 14;
        private const int AXIAL_COMPRESSION_N_FLEXURAL_TORSIONAL_BUCKLING = 15;
        private const int AXIAL_COMPRESSION_KS = 16;
        private const int AXIAL_COMPRESSION_LS = 17;

        /// <summary>
        /// This is passed to the base as the slot total. It must stay one above the highest slot
        /// (17), or the last properties would ask for slots outside the count given to the base.
        /// </summary>
        private const int AXIAL_COMPRESSION_COUNT = 18;

        /// <summary>
        /// Holds one entry per force, indexed like the result lists. Entries stay null until a
        /// caller stores a classification for that force.
        /// </summary>
        private IAxialCompressionClass[] mSectionClassification;
 
        /// <summary>
        /// With zero forces this gives an empty classification array.
        /// </summary>
        public CAxialCompressionIntermediateResults09(int ForceCount)
            : base(ForceCount, AXIAL_COMPRESSION_COUNT)
        {
            mSectionClassification = new IAxialCompressionClass[ForceCount];
        }
        /// <summary>
        /// Returns the array itself, not a copy, so writes made through this property land in the
        /// stored classifications.
        /// </summary>
        public IAxialCompressionClass[] SectionClassification { get { return mSectionClassification; } } 
        public IIntermediateResultList lambdaFlexuralBucklingr { get { return this[AXIAL_COMPRESSION_LAMBDA_FLEXURAL_BUCKLINGR]; } }
        public IIntermediateResultList lambdaFlexuralBucklingt { get { return this[AXIAL_COMPRESSION_LAMBDA_FLEXURAL_BUCKLINGT]; } }
        public IIntermediateResultList Fer { get { return this[AXIAL_COMPRESSION_FER]; } }
        public IIntermediateResultList Fet { get { return this[AXIAL_COMPRESSION_FET]; } }
        public IIntermediateResultList nFlexuralBuckling { get { return this[AXIAL_COMPRESSION_N_FLEXURAL_BUCKLING]; } }
        public IIntermediateResultList Kr { get { return this[AXIAL_COMPRESSION_KR]; } }
        public IIntermediateResultList Kt { get { return this[AXIAL_COMPRESSION_KT]; } }
        public IIntermediateResultList Lr { get { return this[AXIAL_COMPRESSION_LR]; } }
        public IIntermediateResultList Lt { get { return this[AXIAL_COMPRESSION_LT]; } }
        public IIntermediateResultList SlendernessRatior { get { return this[AXIAL_COMPRESSION_SLENDERNESS_RATIOR]; } }
        public IIntermediateResultList SlendernessRatiot { get { return this[AXIAL_COMPRESSION_SLENDERNESS_RATIOT]; } } 
        public IIntermediateResultList Ae { get { return this[AXIAL_COMPRESSION_AE]; } }
        public IIntermediateResultList lambdaFlexuralTorsionalBuckling { get { return this[AXIAL_COMPRESSION_LAMBDA_FLEXURAL_TORSIONAL_BUCKLING]; } }
        public IIntermediateResultList Fez { get { return this[AXIAL_COMPRESSION_FEZ]; } } 
        public IIntermediateResultList FeFlexuralTorsionalBuckling { get { return this[AXIAL_COMPRESSION_FE_FLEXURAL_TORSIONAL_BUCKLING]; } }
        public IIntermediateResultList nFlexuralTorsionalBuckling { get { return this[AXIAL_COMPRESSION_N_FLEXURAL_TORSIONAL_BUCKLING]; } }
        public IIntermediateResultList Ks { get { return this[AXIAL_COMPRESSION_KS]; } }
        public IIntermediateResultList Ls { get { return this[AXIAL_COMPRESSION_LS]; } } 
    }
}
