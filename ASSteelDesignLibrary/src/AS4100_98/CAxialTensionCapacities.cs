using System.Linq;
using SteelDesignLibrary;

namespace AS4100_98
{
    // This class inherits from CCapacities and exposes it's members using
    // their correct names from AS4100
    internal class CAxialTensionCapacities : CCapacities, IAxialTensionCapacities
    {
        // define the numbers for the capacities
        private const int AXIAL_TENSION_PHINT = 0;

        /// <summary>
        /// This must equal the number of capacity indices above. With one index, only slot 0
        /// exists.
        /// </summary>
        private const int AXIAL_TENSION_COUNT = 1;

        // Initalise the list of capacities to only have the count for axial tension capacities
        public CAxialTensionCapacities(int ForceCount) : base(ForceCount, AXIAL_TENSION_COUNT) { }

        // Expose the capacities with their correct names.
        public ICapacityList PhiNt { get { return this[AXIAL_TENSION_PHINT]; } }
    }
}
