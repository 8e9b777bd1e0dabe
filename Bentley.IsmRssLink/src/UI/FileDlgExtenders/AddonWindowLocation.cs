/*
 * Placement choices for an add-on window: bottom-right, right or bottom.
 */
namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    internal enum AddonWindowLocation
    {
        BottomRight = 0,
        Right = 1,
        Bottom = 2
    }
}
