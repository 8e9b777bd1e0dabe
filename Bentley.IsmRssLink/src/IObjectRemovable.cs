/*
 * Contract for objects that carry out their own remove step.
 */
namespace Bentley.IsmRssLink
{
    internal interface IObjectRemovable
    {
        void Remove();
    }
}
