using System.Linq;
using SteelDesignLibrary;

namespace AS4100_98
{
    // This class inherits from CCapacities and exposes it's members using
    // their correct names from AS4100
    internal class CCombinedActionCapacities : CCapacities, ICombinedActionCapacities
    {
        // define the numbers for the capacities
        private const int COMBINED_ACTION_PHIMRX = 0;
        private const int COMBINED_ACTION_PHIMRY = 1;
        private const int COMBINED_ACTION_BIAXIALBENDINGSECTION = 2;
        private const int COMBINED_ACTION_PHIMIX = 3;
        private const int COMBINED_ACTION_PHIMIY = 4;
        private const int COMBINED_ACTION_PHIMOXCOMPRESSION = 5;
        private const int COMBINED_ACTION_PHIMOXTENSION = 6;
        private const int COMBINED_ACTION_BIAXIALBENDINGMEMBERTENSION = 7;
        private const int COMBINED_ACTION_BIAXIALBENDINGMEMBERCOMPRESSION = 8;
        /// <summary>
        /// The index order here is not the property order. Each property must keep naming its own
        /// constant.
        /// </summary>
        private const int COMBINED_ACTION_COUNT = 9;
        
        // Initalise the list of capacities to only have the count for combined capacities
        public CCombinedActionCapacities(int ForceCount) : base(ForceCount, COMBINED_ACTION_COUNT) { }

        // Expose the capacities with their correct names.
        public ICapacityList PhiMrr { get { return this[COMBINED_ACTION_PHIMRX]; } }
        public ICapacityList PhiMrt { get { return this[COMBINED_ACTION_PHIMRY]; } }
        public ICapacityList BiaxialBendingSection { get { return this[COMBINED_ACTION_BIAXIALBENDINGSECTION]; } }
        public ICapacityList PhiMir { get { return this[COMBINED_ACTION_PHIMIX]; } }
        public ICapacityList PhiMit { get { return this[COMBINED_ACTION_PHIMIY]; } }
        /// <summary>
        /// PhiMorTension reads slot 6 and PhiMorCompression reads slot 5. The property order below
        /// is not the slot order.
        /// </summary>
        public ICapacityList PhiMorTension { get { return this[COMBINED_ACTION_PHIMOXTENSION]; } }
        public ICapacityList PhiMorCompression { get { return this[COMBINED_ACTION_PHIMOXCOMPRESSION]; } }
        public ICapacityList BiaxialBendingMemberTension { get { return this[COMBINED_ACTION_BIAXIALBENDINGMEMBERTENSION]; } }
        public ICapacityList BiaxialBendingMemberCompression { get { return this[COMBINED_ACTION_BIAXIALBENDINGMEMBERCOMPRESSION]; } }
    }
}
