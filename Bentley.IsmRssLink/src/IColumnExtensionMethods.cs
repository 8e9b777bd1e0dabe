/*
 * Extension method that gives an RSS column its location line as an ISM segment.
 */
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink
{
    static class IColumnExtensionMethods
    {
        public static IIsmLineSegment3D GetLocationLine(this IColumn rssColumn)
        {
            SCoordinate start = new SCoordinate();
            SCoordinate end = new SCoordinate();
            rssColumn.GetEndCoordinates(ref start, ref end);
            // The points are swapped: the segment starts at GetEndCoordinates' second output and
            // ends at its first.
            return GeometryUtils.Api.NewLineSegment3D(end.dXLoc, end.dYLoc, end.dZLoc, start.dXLoc, start.dYLoc, start.dZLoc);
        }
    }
}
