using System.Linq;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    // This class inherits from CIntermediateResults and exposes it's members using
    // their correct names from AS4100
    internal class CMomentAmplificationIntermediateResults : CIntermediateResults, IMomentAmplificationIntermediateResults
    {
        // define the numbers for the results
        private const int MOMENT_AMPLIFICATION_DELTABX = 0;
        private const int MOMENT_AMPLIFICATION_DELTABY = 1;
        private const int MOMENT_AMPLIFICATION_DELTASX = 2;
        private const int MOMENT_AMPLIFICATION_DELTASY = 3;
        private const int MOMENT_AMPLIFICATION_CMX = 4;
        private const int MOMENT_AMPLIFICATION_CMY = 5;
        private const int MOMENT_AMPLIFICATION_NOMBX = 6;
        private const int MOMENT_AMPLIFICATION_NOMBY = 7;
        private const int MOMENT_AMPLIFICATION_MAMPX = 8;
        private const int MOMENT_AMPLIFICATION_MAMPY = 9;
        /// <summary>
        /// There are ten slots, from 0 to 9, in X/Y pairs. Any new pair must take 10 and 11 and
        /// raise this count.
        /// </summary>
        private const int MOMENT_AMPLIFICATION_COUNT = 10;
        
        // Initalise the list of results to only have the count for moment amplification results.
        public CMomentAmplificationIntermediateResults(int ForceCount) : base(ForceCount, MOMENT_AMPLIFICATION_COUNT) { }

        // Expose the results with their correct names.
        public IIntermediateResultList Deltabr { get { return this[MOMENT_AMPLIFICATION_DELTABX]; } }
        public IIntermediateResultList Deltabt { get { return this[MOMENT_AMPLIFICATION_DELTABY]; } }
        public IIntermediateResultList Deltasr { get { return this[MOMENT_AMPLIFICATION_DELTASX]; } }
        public IIntermediateResultList Deltast { get { return this[MOMENT_AMPLIFICATION_DELTASY]; } }
        public IIntermediateResultList cmr { get { return this[MOMENT_AMPLIFICATION_CMX]; } }
        public IIntermediateResultList cmt { get { return this[MOMENT_AMPLIFICATION_CMY]; } }
        public IIntermediateResultList Nombr { get { return this[MOMENT_AMPLIFICATION_NOMBX]; } }
        public IIntermediateResultList Nombt { get { return this[MOMENT_AMPLIFICATION_NOMBY]; } }
        public IIntermediateResultList Mampr { get { return this[MOMENT_AMPLIFICATION_MAMPX]; } }
        public IIntermediateResultList Mampt { get { return this[MOMENT_AMPLIFICATION_MAMPY]; } }
        
    }
}
