using System.Linq;
using SteelDesignLibrary;

namespace AS4100_98
{
    // This class inherits from CCapacities and exposes it's members using
    // their correct names from AS4100
    internal class CBendingCapacities : CCapacities, IBendingCapacities
    {
        // define the numbers for the capacities
        private const int BENDING_PHIMSX = 0;
        /// <summary>
        /// Indices must stay below BENDING_COUNT. Each one selects a capacity list in the base
        /// class.
        /// </summary>
        private const int BENDING_PHIMBX = 1;
        private const int BENDING_PHIMSY = 2;

        /// <summary>
        /// This count is three, matching the three capacity slots.
        /// </summary>
        private const int BENDING_COUNT = 3;
        
        // Initalise the list of capacities to only have the count for bending capacities
        public CBendingCapacities(int ForceCount) : base(ForceCount, BENDING_COUNT) { }

        // Expose the capacities with their correct names.
        public ICapacityList PhiMbr { get { return this[BENDING_PHIMSX]; } }
        public ICapacityList PhiMsr { get { return this[BENDING_PHIMBX]; } }
        public ICapacityList PhiMst { get { return this[BENDING_PHIMSY]; } }
    }
}
