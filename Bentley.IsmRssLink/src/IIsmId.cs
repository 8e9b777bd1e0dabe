/*
 * Exposes a read-only IsmId string, the key RssApiUtils groups duplicate elements by.
 */
namespace Bentley.IsmRssLink
{
    internal interface IIsmId
    {
        string IsmId
        {
            get;
        }
    }

}
