/*
 * View choices whose values each equal the matching FolderViewMode member.
 */
namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    internal enum DefaultViewType
    {
        Icons = 0x7029,
        List = 0x702B,
        Details = 0x702C,
        Thumbnails = 0x702D,
        Tiles = 0x702E
    }
}
