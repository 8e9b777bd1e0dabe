using System;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    // ----------------------------------------------------------------

    static class IIsolatedFndExtensionMethods
    {
        /// <summary>
        /// Builds a segment between the midpoints of two footing edges, (i0, j0) and (i1, j1). The
        /// indices refer to the corner order from GetFootingPolygon: 0 bottom-left, 1 bottom-right,
        /// 2 top-right, 3 top-left. These are local positions before rotation.
        /// </summary>
        private static IIsmCurve3D GetLocationLine(
            this RAMDATAACCESSLib.IIsolatedFnd rssIsolatedFnd,
            int i0, int j0, int i1, int j1)
        {
            var polyPoints = rssIsolatedFnd.GetFootingPolygon();
            var vertLine0 = GeometryUtils.Api.NewLineSegment3D(
                polyPoints[i0], polyPoints[j0]);
            var vertMid0 = vertLine0.PointAlongRatio(0.5);

            var vertLine1 = GeometryUtils.Api.NewLineSegment3D(
                polyPoints[i1], polyPoints[j1]);
            var vertMid1 = vertLine1.PointAlongRatio(0.5);

            return GeometryUtils.Api.NewLineSegment3D(vertMid0, vertMid1);
        }

        // ------------------------------------------------------------

        /// <summary>
        /// Gets the vertical location line of the specified RAM/SSD
        /// isolated footing element as an <see cref="IIsmCurve3D"/>
        /// object. The local coordinate system matches the one in
        /// RAM/SSD in which the Z-axis is directed vertically up and
        /// the units are in inches.
        /// </summary>
        /// <param name="rssIsolatedFnd">A RAM/SSD isolated footing
        /// element.</param>
        /// <returns>An <see cref="IIsmCurve3D"/> object that
        /// represents the location line of the specified isolated
        /// footing element.</returns>
        public static IIsmCurve3D GetVLocationLine(this
            RAMDATAACCESSLib.IIsolatedFnd rssIsolatedFnd)
        {
            // The segment runs from the midpoint of the top edge (3–2) to the midpoint of the
            // bottom edge (1–0), so it crosses the footing along local Y. Its local X is (dRight -
            // dLeft) / 2, so it passes through the footing point only when dLeft equals dRight.
            return rssIsolatedFnd.GetLocationLine(3, 2, 1, 0);
        }

        // ------------------------------------------------------------

        /// <summary>
        /// Gets the horizontal location line of the specified RAM/SSD
        /// isolated footing element as an <see cref="IIsmCurve3D"/>
        /// object. The local coordinate system matches the one in
        /// RAM/SSD in which the Z-axis is directed vertically up and
        /// the units are in inches.
        /// </summary>
        /// <param name="rssIsolatedFnd">A RAM/SSD isolated footing
        /// element.</param>
        /// <returns>An <see cref="IIsmCurve3D"/> object that
        /// represents the location line of the specified isolated
        /// footing element.</returns>
        public static IIsmCurve3D GetHLocationLine(this
            RAMDATAACCESSLib.IIsolatedFnd rssIsolatedFnd)
        {
            // The segment runs from the midpoint of the left edge (0–3) to the midpoint of the
            // right edge (1–2), along local X. Its local Y is (dTop - dBottom) / 2.
            return rssIsolatedFnd.GetLocationLine(0, 3, 1, 2);
        }

        // ------------------------------------------------------------

        /// <summary>
        /// Gets the polygon points of the specified RAM/SSD isolated
        /// footing element. The local coordinate system matches the
        /// one in RAM/SSD in which the Z-axis is directed vertically
        /// up and the units are in inches.
        /// </summary>
        /// <param name="rssIsolatedFnd">A RAM/SSD isolated footing
        /// element.</param>
        /// <returns>An array of <see cref="IIsmPoint3D"/> objects
        /// that represents the polygon points of the specified
        /// isolated footing element.</returns>
        public static IIsmPoint3D[] GetFootingPolygon(this
            RAMDATAACCESSLib.IIsolatedFnd rssIsolatedFnd)
        {
            var coord = new RAMDATAACCESSLib.SCoordinate();
            rssIsolatedFnd.GetCoordinate(ref coord);

            var polyPoints = new IIsmPoint3D [4];

            // Corners are offsets from the footing point, listed counterclockwise from
            // bottom-left. The location lines depend on this order.
            var x = new double [4] { -rssIsolatedFnd.dLeft,
                rssIsolatedFnd.dRight, rssIsolatedFnd.dRight,
                -rssIsolatedFnd.dLeft };
            var y = new double [4] { -rssIsolatedFnd.dBottom,
                -rssIsolatedFnd.dBottom, rssIsolatedFnd.dTop,
                rssIsolatedFnd.dTop };
            // dOrientation is in degrees. The corners are rotated counterclockwise about the
            // footing point before it is added. For example, with dLeft = 12, dBottom = 6 and 90°,
            // corner 0 at (-12, -6) becomes (6, -12).
            var angle = rssIsolatedFnd.dOrientation * Math.PI / 180.0;

            for (int i = 0; i < 4; i++)
            {
                double initX = x [i];
                double initY = y [i];
                double finalX = (initX * Math.Cos(angle)) - (initY *
                    Math.Sin(angle));
                double finalY = (initX * Math.Sin(angle)) + (initY *
                    Math.Cos(angle));
                x [i] = finalX + coord.dXLoc;
                y [i] = finalY + coord.dYLoc;
            }

            // All corners share the footing point's Z, so the polygon is flat at that elevation.
            var z = new double [4] { coord.dZLoc, coord.dZLoc, coord.dZLoc,
                coord.dZLoc };

            for (int i = 0; i < 4; i++)
            {
                polyPoints [i] = GeometryUtils.Api.NewPoint3D(x [i], y [i],
                    z [i]);
            }

            return polyPoints;
        }
    }
}
