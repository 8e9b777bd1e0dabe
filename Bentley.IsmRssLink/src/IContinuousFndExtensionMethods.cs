/*
 * Builds the four plan corners of a continuous footing from its centerline end points, side
 * extensions and orientation. Corners are laid out in a local frame centered on the segment
 * midpoint, rotated by dOrientation degrees about Z, then moved to the midpoint. All four share
 * the midpoint's Z.
 */
using System;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using Bentley.Geometry;

namespace Bentley.IsmRssLink
{
    static class IContinuousFndExtensionMethods
    {
        public static IIsmPoint3D[] GetFootingPolygon(this IContinuousFnd rssContinuousFnd)
        {
            SCoordinate Start = new SCoordinate(), End = new SCoordinate();
            rssContinuousFnd.GetCoordinates(ref Start, ref End);

            SCoordinate pCenter = new SCoordinate();

            //Get the direction vector, then halve it to find the center point
            DVector3d Direction = new DVector3d(End.dXLoc - Start.dXLoc, End.dYLoc - Start.dYLoc, End.dZLoc - Start.dZLoc);

            // Only the segment's length and midpoint shape the footprint; its direction in plan
            // does not enter the rotation below.
            double footingLength = Direction.Magnitude;
            double halfFootingLength = footingLength / 2;
            Direction.ScaleInPlace(0.5);

            pCenter.dXLoc = Start.dXLoc + Direction.X;
            pCenter.dYLoc = Start.dYLoc + Direction.Y;
            pCenter.dZLoc = Start.dZLoc + Direction.Z;

            //Apply offsets perpendicular to the line segment, then rotation.
            //First, get offsets independent of direction.
            Double[] x = new Double[4] { (-rssContinuousFnd.dLeft - halfFootingLength), (-rssContinuousFnd.dLeft - halfFootingLength), (rssContinuousFnd.dRight + halfFootingLength), (rssContinuousFnd.dRight + halfFootingLength) };
            // Local y is +dBottom on one side and -dTop on the other, giving corners ordered
            // (left, bottom), (left, top), (right, top), (right, bottom).
            Double[] y = new Double[4] { rssContinuousFnd.dBottom, (-1) * rssContinuousFnd.dTop, (-1) * rssContinuousFnd.dTop, rssContinuousFnd.dBottom };

            Double rotation = rssContinuousFnd.dOrientation * ((Math.PI) / (180.0));
            for (int i = 0; i < 4; i++)
            {
                Double xx = x[i];
                Double yy = y[i];
                // Counterclockwise 2D rotation: at 90 degrees the local corner (7, 0) becomes (0,
                // 7) before the center is added.
                Double newXX = xx * Math.Cos(rotation) - yy * Math.Sin(rotation);
                Double newYY = xx * Math.Sin(rotation) + yy * Math.Cos(rotation);
                x[i] = newXX + pCenter.dXLoc;
                y[i] = newYY + pCenter.dYLoc;
            }

            Double[] z = new Double[4] { pCenter.dZLoc, pCenter.dZLoc, pCenter.dZLoc, pCenter.dZLoc };
            IIsmPoint3D[] pointArray = new IIsmPoint3D[4];
            for (int i = 0; i < 4; i++)
            {
                pointArray[i] = GeometryUtils.Api.NewPoint3D(x[i], y[i], z[i]);
            }
            return pointArray;
        }
    }
}
