/*
 * Contract for objects that carry out their own import step.
 */
namespace Bentley.IsmRssLink
{
    internal interface IObjectImportable
    {
        void Import();
    }
}
