/*
 * Returns a capacity list for each integer force index supplied.
 */
namespace SteelDesignLibrary
{
    public interface ICriticalCapacityPerForce
    {
        ICapacityList this[int ForceIndex]
        {
            get;
        }
    }
}
