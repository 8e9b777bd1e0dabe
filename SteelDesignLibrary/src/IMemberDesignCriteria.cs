/*
 * Design-criteria contract exposing only a read-only Length value.
 */
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    public interface IMemberDesignCriteria
    {
        double Length
        {
            get;
        }
    }
}
