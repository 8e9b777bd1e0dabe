/*
 * Contract for objects that carry out their own export step.
 */
namespace Bentley.IsmRssLink
{
    internal interface IObjectExportable
    {
        void Export();
    }
}
