/*
 * Pairs a calculated numeric value with the references attached to it.
 */
using SteelDesignLibrary.References;
namespace SteelDesignLibrary
{
    public interface IIntermediateResult
    {
        double Value
        {
            get;
        }
        IReferences References
        {
            get;
        }
    }
}
