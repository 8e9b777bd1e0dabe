/*
 * Contract for objects that carry out their own modify step.
 */
namespace Bentley.IsmRssLink
{
    internal interface IObjectModifiable
    {
        void Modify();
    }
}
