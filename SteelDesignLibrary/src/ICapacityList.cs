/*
 * Indexed capacity list that also exposes an integer CriticalForce value.
 */
namespace SteelDesignLibrary
{
    public interface ICapacityList : IResultList<ICapacity>
    {
        int CriticalForce
        {
            get;
        }
    }
}
