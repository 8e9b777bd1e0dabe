/*
 * Exposes the governing capacity results, both overall and for each force index.
 */
namespace SteelDesignLibrary
{
    public interface ICapacities
    {
        ICapacityList Critical
        {
            get;
        }
        ICriticalCapacityPerForce CriticalPerForce
        {
            get;
        }
    }
}
