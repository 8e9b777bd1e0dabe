using System.Linq;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    // This class inherits from CIntermediateResults and exposes it's members using
    // their correct names from AS4100
    internal class CCombinedActionIntermediateResults : CIntermediateResults, ICombinedActionIntermediateResults
    {
        // define the numbers for the results
        private const int COMBINED_ACTION_PHINOZ = 0;
        private const int COMBINED_ACTION_PHIMCX = 1;
        private const int COMBINED_ACTION_PHIMTX = 2;
        private const int COMBINED_ACTION_ALPHABC = 3;
        private const int COMBINED_ACTION_GAMMA = 4;
        /// <summary>
        /// This must stay the highest index plus one. Gamma uses slot 4, the last valid one.
        /// </summary>
        private const int COMBINED_ACTION_COUNT = 5;

        // Initalise the list of results to only have the count for combined action results.
        public CCombinedActionIntermediateResults(int ForceCount) : base(ForceCount, COMBINED_ACTION_COUNT) { }
        
        // Expose the results with their correct names.
        public IIntermediateResultList PhiNos { get { return this[COMBINED_ACTION_PHINOZ]; } }
        public IIntermediateResultList Gamma { get { return this[COMBINED_ACTION_GAMMA]; } }
        public IIntermediateResultList PhiMcr { get { return this[COMBINED_ACTION_PHIMCX]; } }
        public IIntermediateResultList PhiMtr { get { return this[COMBINED_ACTION_PHIMTX]; } }
        public IIntermediateResultList Alphabc { get { return this[COMBINED_ACTION_ALPHABC]; } }

    }
}
