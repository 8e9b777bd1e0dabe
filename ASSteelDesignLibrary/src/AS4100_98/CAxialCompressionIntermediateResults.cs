/*
 * Gives named access to the axial compression intermediate results held by the base result store.
 * Each private constant is a slot index. The base constructor is given the force count and the
 * number of slots, so it holds one result list per slot. Each public property returns the list at
 * its slot, and constants whose names end in X and Y are exposed under names ending in r and t.
 */
using System.Linq;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    // This class inherits from CIntermediateResults and exposes it's members using
    // their correct names from AS4100
    internal class CAxialCompressionIntermediateResults : CIntermediateResults, IAxialCompressionIntermediateResults
    {
        // define the numbers for the results
        private const int AXIAL_COMPRESSION_AN = 0;
        private const int AXIAL_COMPRESSION_AE = 1;
        private const int AXIAL_COMPRESSION_KF = 2;
        private const int AXIAL_COMPRESSION_FYCOMPRESSION = 3;
        private const int AXIAL_COMPRESSION_FUCOMPRESSION = 4;
        private const int AXIAL_COMPRESSION_NS = 5;
        private const int AXIAL_COMPRESSION_KEX = 6;
        private const int AXIAL_COMPRESSION_KEY = 7;
        private const int AXIAL_COMPRESSION_LECOMPRESSIONX = 8;
        private const int AXIAL_COMPRESSION_LECOMPRESSIONY = 9;
        private const int AXIAL_COMPRESSION_ALPHAB = 10;
        private const int AXIAL_COMPRESSION_LAMBDANX = 11;
        private const int AXIAL_COMPRESSION_LAMBDANY = 12;
        private const int AXIAL_COMPRESSION_LAMBDAX = 13;
        private const int AXIAL_COMPRESSION_LAMBDAY = 14;
        private const int AXIAL_COMPRESSION_EPSILONX = 15;
        private const int AXIAL_COMPRESSION_EPSILONY = 16;
        private const int AXIAL_COMPRESSION_ALPHACX = 17;
        private const int AXIAL_COMPRESSION_ALPHACY = 18;
        private const int AXIAL_COMPRESSION_NCX = 19;
        private const int AXIAL_COMPRESSION_NCY = 20;
        /// <summary>
        /// Must stay one more than the highest index above, here 20 + 1 = 21. A new result needs a
        /// new index before this line and a matching increase here, or the base will hold too few
        /// lists for it.
        /// </summary>
        private const int AXIAL_COMPRESSION_COUNT = 21;
        
        // Initalise the list of results to only have the count for axial compression results.
        public CAxialCompressionIntermediateResults(int ForceCount) : base(ForceCount, AXIAL_COMPRESSION_COUNT) { }
        
        // Expose the results with their correct names.
        public IIntermediateResultList An { get { return this[AXIAL_COMPRESSION_AN]; } }
        /// <summary>
        /// Properties read by index, not by declaration order, so reordering them changes nothing.
        /// Changing a constant's value moves a result to another slot.
        /// </summary>
        public IIntermediateResultList Ae { get { return this[AXIAL_COMPRESSION_AE]; } }
        public IIntermediateResultList kf { get { return this[AXIAL_COMPRESSION_KF]; } }
        public IIntermediateResultList FyCompression { get { return this[AXIAL_COMPRESSION_FYCOMPRESSION]; } }
        public IIntermediateResultList FuCompression { get { return this[AXIAL_COMPRESSION_FUCOMPRESSION]; } }
        public IIntermediateResultList Ns { get { return this[AXIAL_COMPRESSION_NS]; } }
        /// <summary>
        /// The X effective length factor slot is exposed as ker and the Y slot as ket. The same
        /// X-to-r and Y-to-t pairing holds for every paired result in this class.
        /// </summary>
        public IIntermediateResultList ker { get { return this[AXIAL_COMPRESSION_KEX]; } }
        public IIntermediateResultList ket { get { return this[AXIAL_COMPRESSION_KEY]; } }
        public IIntermediateResultList LeCompressionr { get { return this[AXIAL_COMPRESSION_LECOMPRESSIONX]; } }
        public IIntermediateResultList LeCompressiont { get { return this[AXIAL_COMPRESSION_LECOMPRESSIONY]; } }
        public IIntermediateResultList Alphab { get { return this[AXIAL_COMPRESSION_ALPHAB]; } }
        public IIntermediateResultList Lambdanr { get { return this[AXIAL_COMPRESSION_LAMBDANX]; } }
        public IIntermediateResultList Lambdant { get { return this[AXIAL_COMPRESSION_LAMBDANY]; } }
        public IIntermediateResultList Lambdar { get { return this[AXIAL_COMPRESSION_LAMBDAX]; } }
        public IIntermediateResultList Lambdat { get { return this[AXIAL_COMPRESSION_LAMBDAY]; } }
        public IIntermediateResultList Epsilonr { get { return this[AXIAL_COMPRESSION_EPSILONX]; } }
        public IIntermediateResultList Epsilont { get { return this[AXIAL_COMPRESSION_EPSILONY]; } }
        public IIntermediateResultList Alphacr { get { return this[AXIAL_COMPRESSION_ALPHACX]; } }
        public IIntermediateResultList Alphact { get { return this[AXIAL_COMPRESSION_ALPHACY]; } }
        public IIntermediateResultList Ncr { get { return this[AXIAL_COMPRESSION_NCX]; } }
        public IIntermediateResultList Nct { get { return this[AXIAL_COMPRESSION_NCY]; } }

    }
}
