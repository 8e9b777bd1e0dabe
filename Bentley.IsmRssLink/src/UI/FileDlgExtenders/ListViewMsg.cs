/*
 * List-view message IDs as offsets from LVM_FIRST, so LVM_GETHEADER is 0x101F.
 */
namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    internal enum ListViewMsg : uint
    {
        LVM_FIRST = 0x1000,
        LVM_GETHEADER = (LVM_FIRST + 31),
        LVM_SETITEM = (LVM_FIRST + 76),
        LVM_INSERTITEM = (LVM_FIRST + 77)
    }
}
