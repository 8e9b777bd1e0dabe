/*
 * Folder view modes as consecutive IDs from 0x7028 to 0x702F; DefaultViewType reuses five of them.
 */
namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    internal enum FolderViewMode
    {
        Default = 0x7028,
        Icon = 0x7029,
        SmallIcon = 0x702A,
        List = 0x702B,
        Details = 0x702C,
        Thumbnails = 0x702D,
        Title = 0x702E,
        Thumbstrip = 0x702F
    }
}
