using System.Linq;
using SteelDesignLibrary;

namespace AS4100_98
{
    // This class inherits from CCapacities and exposes it's members using
    // their correct names from AS4100
    internal class CShearCapacities : CCapacities, IShearCapacities
    {
        // define the numbers for the capacities
        private const int SHEAR_CAPACITIES_PHIVVX = 0;
        private const int SHEAR_CAPACITIES_PHIVVY = 1;
        private const int SHEAR_CAPACITIES_PHIVVMX = 2;
        private const int SHEAR_CAPACITIES_PHIVVMY = 3;
        
        /// <summary>
        /// This must equal the number of capacity indices, four here. The blank line above does not
        /// mean a slot is missing.
        /// </summary>
        private const int SHEAR_CAPACITIES_COUNT = 4;

        // Initalise the list of capacities to only have the count for shear capacities
        public CShearCapacities(int ForceCount) : base(ForceCount, SHEAR_CAPACITIES_COUNT) { }

        // Expose the capacities with their correct names.
        public ICapacityList PhiVvr { get { return this[SHEAR_CAPACITIES_PHIVVX]; } }
        public ICapacityList PhiVvt { get { return this[SHEAR_CAPACITIES_PHIVVY]; } }
        public ICapacityList PhiVvmr { get { return this[SHEAR_CAPACITIES_PHIVVMX]; } }
        public ICapacityList PhiVvmt { get { return this[SHEAR_CAPACITIES_PHIVVMY]; } }
    }
}
