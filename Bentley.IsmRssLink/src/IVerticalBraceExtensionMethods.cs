/*
 * Builds an ISM line segment for an RSS vertical brace from its two end coordinates. The segment's
 * first point is the brace's end coordinate and its second point is the start coordinate.
 */
using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    using RSSDataAccess = RAMDATAACCESSLib;

    internal static class IVerticalBraceExtensionMethods
    {
        public static IIsmLineSegment3D GetLocationLine(this RSSDataAccess.IVerticalBrace rssVerticalBrace)
        {
            RSSDataAccess.SCoordinate start = new RSSDataAccess.SCoordinate();
            RSSDataAccess.SCoordinate end = new RSSDataAccess.SCoordinate();
            rssVerticalBrace.GetEndCoordinates(ref start, ref end);
            return GeometryUtils.Api.NewLineSegment3D(end.dXLoc, end.dYLoc, end.dZLoc, start.dXLoc, start.dYLoc, start.dZLoc);
        }
    }
}
