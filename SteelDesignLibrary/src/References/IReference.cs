/*
 * A single reference identified only by its integer Value.
 */
namespace SteelDesignLibrary.References
{
    public interface IReference
    {
        int Value
        {
            get;
        }
    }
}
