/*
 * Section categories ISectionShape.GetTableSection reports; Unknown covers shapes outside the
 * others.
 */
namespace Bentley.IsmRssLink
{
    internal enum RssTableSection
    {
        I, Channel, L, TS, Pipe, Tee, Roundbar, Flatbar, Unknown
    }
}
