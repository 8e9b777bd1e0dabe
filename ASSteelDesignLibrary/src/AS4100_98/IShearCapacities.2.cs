/*
 * Adds four shear capacity lists to the shared capacities, plain and m-suffixed, for r and t.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IShearCapacities : ICapacities
    {
        ICapacityList PhiVvr { get; }
        ICapacityList PhiVvt { get; }
        ICapacityList PhiVvmr { get; }
        ICapacityList PhiVvmt { get; }
    }
}
