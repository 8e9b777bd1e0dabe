using System.Linq;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    // This class inherits from CIntermediateResults and exposes it's members using
    // their correct names from AS4100
    internal class CAxialTensionIntermediateResults : CIntermediateResults, IAxialTensionIntermediateResults
    {
        // define the numbers for the results
        private const int AXIAL_TENSION_FYTENSION = 0;
        /// <summary>
        /// Indices must run from zero without gaps up to AXIAL_TENSION_COUNT minus one, or the
        /// indexer reads a slot that was never sized.
        /// </summary>
        private const int AXIAL_TENSION_NETAREAFORTENSION = 1;
        private const int AXIAL_TENSION_NT = 2;
        private const int AXIAL_TENSION_FUTENSION = 3;
        /// <summary>
        /// Four result lists are allocated, so this count must track the highest index plus one.
        /// </summary>
        private const int AXIAL_TENSION_COUNT = 4;
        
        // Initalise the list of results to only have the count for axial tension results.
        public CAxialTensionIntermediateResults(int ForceCount) : base(ForceCount, AXIAL_TENSION_COUNT) { }
        
        // Expose the results with their correct names.
        public IIntermediateResultList FyTension { get { return this[AXIAL_TENSION_FYTENSION]; } }
        public IIntermediateResultList NetAreaForTension { get { return this[AXIAL_TENSION_NETAREAFORTENSION]; } }
        public IIntermediateResultList Nt { get { return this[AXIAL_TENSION_NT]; } }
        public IIntermediateResultList FuTension { get { return this[AXIAL_TENSION_FUTENSION]; } }

    }
}
