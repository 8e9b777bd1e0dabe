/*
 * Converts points, vectors and segments between the ISM API types, the geometry library's
 * DPoint3d/DSegment3d types and COM coordinate objects. It also adds small geometric tests built
 * on those conversions. ISM points and segments made here come from the Api property, which reads
 * the shared instance from BackgroundIsmStartup, while library types are built directly. The
 * intersection helpers lift ISM 2D segments into 3D library segments at Z = 0 and then hand off to
 * library routines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using Api_3_0 = Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    internal static class GeometryUtils
    {
        /// <summary>
        /// NewPoint3D on RSS is different than NewPoint3D on ISM end.
        /// </summary>
        public static Api_3_0.IIsmPoint3D ToIsmPoint3D(this DPoint3d pt)
        {
            return Api.NewPoint3D(pt.X, pt.Y, pt.Z);
        }

        /// <summary>
        /// Converts 2d vector on XY that ISM reports to the rotating angle in degree.
        /// </summary>
        public static double GetRotationAngle(this Api_3_0.IIsmPoint3D orientationVector)
        {
            if (orientationVector == null)
            {
                return 0.0;
            }

            // only care about X and Y direction, the rotation angle happens on XY plane
            DVector3d vector = new DVector3d(orientationVector.X, orientationVector.Y, 0.0);
            // The angle is measured from the global X axis, so an orientation along +X gives 0.
            DVector3d up = new DVector3d(1.0, 0.0, 0.0);
            Angle angle = up.AngleToXY(ref vector);
            // Normalizing returns a non-negative angle in degrees instead of a signed one.
            return angle.NormalizeToPositive().Degrees;
        }

        /// <summary>
        /// Sawps two points, pt1 = pt2, pt2 = pt1;
        /// </summary>
        public static void SwapPoints(ref IIsmPoint3D pt1, ref IIsmPoint3D pt2)
        {
            var sw = pt1;
            pt1 = pt2;
            pt2 = sw;
        }

        /// <summary>
        /// Points are left to right when:
        /// pStart.X is clearly smaller than pEnd.X
        /// and when X are about the same, then ...
        /// pStart.Y is smaller than pEnd.Y
        /// Actually, two points could be equal which wouldn't satisfy bellow conditions.
        /// </summary>
        /// <param name="pStart"></param>
        /// <param name="pEnd"></param>
        /// <returns></returns>
        public static bool IsLineLeftToRight(Api_3_0.IIsmPoint3D pStart, Api_3_0.IIsmPoint3D pEnd)
        {
            const double tol = 0.0001;
            // The check passes at once only when start X is left of end X by more than tol. For
            // example, start X 0 with end X 0.00005 is not decided here and falls through to the Y
            // comparison below.
            if (pStart.X < (pEnd.X - tol))
            {
                return true;
            }
            // When the X values are equal within tol, the line counts as left to right only if Y
            // increases. Equal points, and lines running right to left or downward, return false.
            return Math.Abs(pStart.X - pEnd.X) < tol && pStart.Y < pEnd.Y;
        }

        /// <summary>
        /// Converts COM point list to ISM point list, all points get their Z coordinate.
        /// </summary>
        public static List<Api_3_0.IIsmPoint3D> GetPoints(IPoints pts)
        {
            List<Api_3_0.IIsmPoint3D> points = new List<Api_3_0.IIsmPoint3D>();
            // The count is read from the COM list on each loop pass, and each converted point
            // keeps its Z as read.
            for (int j = 0; j < pts.GetCount(); j++)
            {
                IPoint jPoint = pts.GetAt(j);
                SCoordinate coord = new SCoordinate();
                jPoint.GetCoordinate(ref coord);
                points.Add(ConvertPoint(coord));
            }
            return points;
        }

        public static DSegment3d MakeSegment(DPoint3d pt, DVector3d v)
        {
            // The second point is pt moved by v, so pt (1, 2, 3) with v (1, 0, 0) gives a segment
            // ending at (2, 2, 3).
            var pt1 = new DPoint3d(pt.X + v.X, pt.Y + v.Y, pt.Z + v.Z);
            return new DSegment3d(ref pt, ref pt1);
        }

        public static Api_3_0.IIsmLineSegment3D CreateSegment(Api_3_0.IIsmCurve3D curve)
        {
            return CreateSegment(curve.StartPoint, curve.EndPoint);
        }

        public static Api_3_0.IIsmLineSegment3D CreateSegment(Api_3_0.IIsmPoint3D pt0, Api_3_0.IIsmPoint3D pt1)
        {
            return Api.NewLineSegment3D(pt0, pt1);
        }

        public static DSegment3d ConvertSegment(Api_3_0.IIsmLineSegment3D segment)
        {
            var p1 = ConvertPoint(segment.StartPoint);
            var p2 = ConvertPoint(segment.EndPoint);
            return new DSegment3d(ref p1, ref p2);
        }

        /// <summary>
        /// Sets Z to 0 at both ends, which puts the segment in the XY plane that the 2D
        /// intersection helpers work in.
        /// </summary>
        public static DSegment3d ToSegment3d(this Api_3_0.IIsmLineSegment2D segment)
        {
            var p1 = new DPoint3d(segment.StartPoint.X, segment.StartPoint.Y, 0);
            var p2 = new DPoint3d(segment.EndPoint.X, segment.EndPoint.Y, 0);
            return new DSegment3d(ref p1, ref p2);
        }

        public static Api_3_0.IIsmPoint3D ConvertPoint(this SCoordinate pt)
        {
            return Api.NewPoint3D(pt.dXLoc, pt.dYLoc, pt.dZLoc);
        }

        public static Api_3_0.IIsmPoint3D ConvertPoint(this DPoint3d pt)
        {
            return Api.NewPoint3D(pt.X, pt.Y, pt.Z);
        }

        public static DPoint3d ConvertPoint(this Api_3_0.IIsmPoint3D pt)
        {
            return new DPoint3d(pt.X, pt.Y, pt.Z);
        }

        public static DVector3d ToVector3d(this Api_3_0.IIsmPoint3D pt)
        {
            return new DVector3d(pt.X, pt.Y, pt.Z);
        }

        public static DPoint2d ToPoint2D(this Api_3_0.IIsmPoint2D pt)
        {
            return new DPoint2d(pt.X, pt.Y);
        }

        public static Api_3_0.IIsmPoint2D ToPoint2D(this Api_3_0.IIsmPoint3D pt)
        {
            return Api.NewPoint2D(pt.X, pt.Y);
        }

        public static DPoint3d ToDPoint3D(this Api_3_0.IIsmPoint3D pt)
        {
            return new DPoint3d(pt.X, pt.Y, pt.Z);
        }

        public static DPoint3d ToPoint3D(this DPoint2d pt)
        {
            return new DPoint3d(pt.X, pt.Y, 0);
        }

        public static DPoint3d ToPoint3D(this Api_3_0.IIsmPoint2D pt)
        {
            return new DPoint3d(pt.X, pt.Y, 0);
        }

        public static bool IsInsideOfLineSegment(this Api_3_0.IIsmLineSegment2D segment, double distance, double tolerance)
        {
            // distance is a length along the segment, not a fraction. With length 10 and tolerance
            // 0.1, 0.05 and 9.95 are rejected and 5 is accepted, so points within tolerance of
            // either end count as outside.
            return distance >= tolerance && distance <= segment.Length - tolerance;
        }

        /// <summary>
        /// Both 2D segments are lifted to Z = 0 so the library's XY intersection can be used.
        /// </summary>
        public static double[] IntersectionPoints(Api_3_0.IIsmLineSegment2D segment1, Api_3_0.IIsmLineSegment2D segment2)
        {
            DSegment3d seg1 = segment1.ToSegment3d();
            DSegment3d seg2 = segment2.ToSegment3d();
            return IntersectionPoints(seg1, seg2);
        }

        public static double[] IntersectionPoints(DSegment3d segment1, DSegment3d segment2)
        {
            double relativePos1 = 0;
            var pt1 = new DPoint3d();
            double relativePos2;
            var pt2 = new DPoint3d();
            // On success, the two fractions locate the crossing along segment1 and segment2 in
            // that order; two segments crossing at their midpoints give { 0.5, 0.5 }. Otherwise {
            // -1, -1 } is returned as the no-intersection result.
            if (DSegment3d.IntersectXY(ref segment1, ref segment2, out relativePos1, out pt1, out relativePos2, out pt2))
            {
                return new[] { relativePos1, relativePos2 };
            }
            
            // consistently we should not use the real intersection point here
            //  as it may be slightly different to the coordinates defined in segment
            return new[] { -1.0, -1.0};
        }

        public static DPoint3d IntersectionPoint(DSegment3d segment, DPoint3d pt)
        {
            double fraction = 0;
            var pointOnSegment = new DPoint3d();
            // Only the closest point on the segment to pt is returned; the fraction found with it
            // is discarded.
            segment.ClosestFractionAndPoint(ref pt, true, out fraction, out pointOnSegment);
            return pointOnSegment;
        }

        public static DPoint3d IntersectionPoint(DPlane3d plane, DSegment3d segment)
        {
            double fraction = 0;
            var pointOnPlane = new DPoint3d();
            // Only the point on the plane is returned; the fraction along the segment is
            // discarded.
            DPlane3d.Intersect(ref plane, ref segment, ref fraction, ref pointOnPlane);
            return pointOnPlane;
        }

        public static DVector3d PointToVector(Api_3_0.IIsmPoint3D pt)
        {
            return new DVector3d(pt.X, pt.Y, pt.Z);
        }

        public static Api_3_0.IIsmPoint3D VectorToPoint(DVector3d v)
        {
            return Api.NewPoint3D(v.X, v.Y, v.Z);
        }

        public static DVector3d SegmentToVector(DSegment3d seg)
        {
            // The vector is end minus start, so it runs from start to end and its length equals
            // the segment length.
            var pt2 = seg.EndPoint;
            return new DVector3d(pt2.X - seg.StartPoint.X,
                                 seg.EndPoint.Y - seg.StartPoint.Y,
                                 seg.EndPoint.Z - seg.StartPoint.Z);
        }

        public static bool AreSegmentsParallel(DSegment3d seg1, DSegment3d seg2)
        {
            DVector3d v1 = SegmentToVector(seg1);
            DVector3d v2 = SegmentToVector(seg2);
            return AreVectorsParallel(v1, v2);
        }

        public static bool AreVectorsParallel(DVector3d vec1, DVector3d vec2)
        {
            // Opposite directions count as parallel, so a segment and its reversed copy are
            // reported as parallel.
            return vec1.IsParallelOrOppositeTo(ref vec2);
        }

        /// Adds point pt   to each point of a list 'points'
        public static List<Api_3_0.IIsmPoint3D> AddPoint(List<Api_3_0.IIsmPoint3D> points, Api_3_0.IIsmPoint3D pt)
        {
            // A new list is filled so the caller's list keeps its original entries. Each slot is
            // replaced by the result of Plus; for example, (1, 1, 0) plus (0, 0, 2) gives (1, 1,
            // 2).
            List<Api_3_0.IIsmPoint3D> res = new List<Api_3_0.IIsmPoint3D>(points);
            for (int i = 0; i < res.Count; i++)
            {
                res[i] = res[i].Plus(pt);
            }
            return res;
        }

        /// Adds point pt   to each point of an array 'points'
        public static Api_3_0.IIsmPoint3D[] AddPoint(Api_3_0.IIsmPoint3D[] points, Api_3_0.IIsmPoint3D pt)
        {
            List<Api_3_0.IIsmPoint3D> list = new List<Api_3_0.IIsmPoint3D>(points);
            list = AddPoint(list, pt);
            return list.ToArray();
        }

        public static bool IsPointOnLineAndBetweenPoints(DPoint3d xyz1, DPoint3d xyz2, DPoint3d xyz3)
        {
            // Converts to ISM points so both overloads share one distance test.
            return IsPointOnLineAndBetweenPoints(ConvertPoint(xyz1), ConvertPoint(xyz2), ConvertPoint(xyz3));
        }

        /// <summary>
        /// xyz2 is the point being tested, and xyz1 and xyz3 are the ends.
        /// </summary>
        public static bool IsPointOnLineAndBetweenPoints(Api_3_0.IIsmPoint3D xyz1, Api_3_0.IIsmPoint3D xyz2, Api_3_0.IIsmPoint3D xyz3)
        {
            // see http://math.stackexchange.com/questions/274712/a-calculate-if-a-point-lies-on-a-given-line-determined-by-two-points-in-3d
            double d1 = xyz1.Distance(xyz2);
            double d2 = xyz2.Distance(xyz3);
            double d3 = xyz1.Distance(xyz3);

            // The point lies between the ends exactly when the two partial distances add up to the
            // whole. For example, (0,0,0), (1,0,0), (2,0,0) gives 1 + 1 - 2 = 0 and true. With a
            // middle point of (3,0,0) it gives 3 + 1 - 2 = 2 and false; 1e-6 is an absolute
            // distance tolerance.
            return Math.Abs(d1 + d2 - d3) <= 1e-6;
        }

        public static Api_3_0.IIsmApi Api
        {
            get
            {
                // Read on every access, so each factory call in this class uses whatever instance
                // BackgroundIsmStartup.IsmApi holds at that moment.
                return BackgroundIsmStartup.IsmApi;
            }
        }
    }
}
