/*
 * Generic list that is read and written by integer force index.
 */
namespace SteelDesignLibrary
{
    public interface IResultList<IR>
    {
        IR this[int ForceIndex]
        {
            get;
            set;
        }
    }
}
