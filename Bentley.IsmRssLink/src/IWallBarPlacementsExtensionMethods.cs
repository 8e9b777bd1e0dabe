/*
 * Builds a four-corner boundary for a run of wall bar placements from the first and last
 * placements only. RSS X stays X, RSS Y becomes Z, and Y is fixed at zero, so every corner lies in
 * the XZ plane.
 */
using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    using RSSDataAccess = RAMDATAACCESSLib;

    internal static class IWallBarPlacementsExtensionMethods
    {
        public static IIsmPoint3D[] GetLayoutBoundary(this RSSDataAccess.IWallBarPlacements wallBarPlacements)
        {
            // Needs at least one placement. With exactly one, first and last are the same
            // placement, and the boundary repeats its two ends.
            RSSDataAccess.IWallBarPlacement first = wallBarPlacements.GetAt(0);
            RSSDataAccess.IWallBarPlacement last = wallBarPlacements.GetAt(wallBarPlacements.GetCount() - 1);

            IIsmPoint3D pt1 = GeometryUtils.Api.NewPoint3D(first.sCoordinateStart.dXLoc, 0, first.sCoordinateStart.dYLoc);
            IIsmPoint3D pt2 = GeometryUtils.Api.NewPoint3D(first.sCoordinateEnd.dXLoc, 0, first.sCoordinateEnd.dYLoc);
            IIsmPoint3D pt3 = GeometryUtils.Api.NewPoint3D(last.sCoordinateEnd.dXLoc, 0, last.sCoordinateEnd.dYLoc);
            IIsmPoint3D pt4 = GeometryUtils.Api.NewPoint3D(last.sCoordinateStart.dXLoc, 0, last.sCoordinateStart.dYLoc);

            // The corners go first start, first end, last end, last start, leading from the first
            // placement across to the last and back.
            return new IIsmPoint3D[] { pt1, pt2, pt3, pt4 };
        }
    }
}
