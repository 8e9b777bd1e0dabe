/*
 * Adds the applied demand and its ratio to an intermediate result.
 */
using SteelDesignLibrary.References;
namespace SteelDesignLibrary
{
    public interface ICapacity : IIntermediateResult
    {
        double Demand
        {
            get;
        }
        double Ratio
        {
            get;
        }
    }
}
