/*
 * Bar end conditions numbered from 1, so default 0 names nothing.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
    public enum HookType
    {
        Straight = 1,
        Hook90 = 2,
        Hook135 = 3,
        Hook180 = 4,
        Anchor = 5,
        Continuous = 6
    }
}
