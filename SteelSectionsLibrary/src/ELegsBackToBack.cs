/*
 * Lists two leg arrangements; eD is an alias equal to eLLBB, not a third value.
 */
namespace SteelSectionsLibrary
{
    public enum ELegsBackToBack
    {
        eLLBB,
        eSLBB,
        eD = eLLBB
    }
}
