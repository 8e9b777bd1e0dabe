using Bentley.Geometry;
using Bentley.Geometry.Common;
using Bentley.Structural.Ism.Api_3_0;
using ClipperLib;
using RAMDATAACCESSLib;
using System;
using System.Collections.Generic;
using System.Linq;
using IsmPoint = Bentley.Structural.Ism.Api_3_0.IIsmPoint3D;
using IsmPoint2D = Bentley.Structural.Ism.Api_3_0.IIsmPoint2D;
using IsmPoint3D = Bentley.Structural.Ism.Api_3_0.IIsmPoint3D;


namespace Bentley.IsmRssLink.Utils
{
  /// <summary>
  /// This class is used for polygon specific functions
  /// </summary>
  internal static class PolygonUtils
  {

    /// <summary>
    /// Scale applied to coordinates before handing them to Clipper, which works on integer points;
    /// 1e6 keeps six decimal places, so with metre units 1.2345678 becomes 1234568.
    /// </summary>
    public static double CLIPPER_POINT_MULTIPLIER = 1e6;

    /// <summary>
    /// Area below which a clipped leftover is ignored; it is compared against areas computed after
    /// converting back from Clipper units, so it is in squared model units.
    /// </summary>
    public static double CLIPPED_POLYGON_AREA_THRESHOLD = 0.5;

    /// <summary>
    /// The maximum distance between two points where we want to consider them as same points - 1mm 
    /// </summary>
    public static double PointDistanceTolerance = 0.001;
    /// <summary>
    /// Cached square of the tolerance, for comparisons against squared distances without taking a
    /// root.
    /// </summary>
    public static double PointDistanceToleranceSquared = PointDistanceTolerance * PointDistanceTolerance;

    /// <summary>
    /// Compares two polygons by their projections on a plane, ignoring which vertex is first and
    /// whether the order runs forward or backward. Each vertex must match within
    /// PointDistanceTolerance.
    /// </summary>
    public static bool PolygonProjectionsOnPlaneEquals(Polygon poly1, Polygon poly2, DPlane3d plane)
    {
      // Both inputs are reduced first, so near-duplicate and collinear points do not make equal
      // shapes differ in point count.
      poly1 = poly1.Reduce();
      poly2 = poly2.Reduce();
      var numPoints = poly1.GetPointCount();
      if (numPoints != poly2.GetPointCount())
      {
        return false;
      }

      // Equal counts below 3 cannot form a polygon, so this throws rather than returning a result.
      if (numPoints < 3)
        throw new ArgumentException("Polygons are invalid");
      // Compute horizontal plane versions of the polygons
      DTransform3d localToWorld, worldToLocal;
      plane.GetTransforms(out localToWorld, out worldToLocal);


      // Moving into the plane's local frame makes the projected points comparable as 2D points.
      var horizPoly1 = GetHorizontalProjection(poly1, worldToLocal);
      var horizPoly2 = GetHorizontalProjection(poly2, worldToLocal);

      // Find start point
      var startPoint = horizPoly1[0];
      var startPointIdxOnPoly2 = -1;

      // Finds the vertex of poly2 that matches poly1's first vertex; that index becomes the offset
      // for the walk below.
      for (var i = 0; i < numPoints; i++)
      {
        var pt2 = horizPoly2[i];
        if (startPoint.Distance(ref pt2) < PointDistanceTolerance)
        {
          startPointIdxOnPoly2 = i;
          break;
        }
      }

      if (startPointIdxOnPoly2 == -1)
      {
        // No matching start point
        return false;
      }

      // We also need to know if the movement on poly2 is in the same direction as poly1
      var isMovementSameDirection = false;
      // If poly2's next vertex after the match equals poly1's second vertex, both run the same
      // way; otherwise poly2 is walked backward.
      var poly2NeighborOfStartPoint = horizPoly2[(startPointIdxOnPoly2 + 1) % numPoints];
      
      var poly1NeighborOfStartPoint = horizPoly1[1];

      if (poly1NeighborOfStartPoint.Distance(ref poly2NeighborOfStartPoint) < PointDistanceTolerance)
      {
        isMovementSameDirection = true;
      }

      // Then compare all points
      for (var i = 0; i < numPoints; i++)
      {
        var poly1CurrDist = i;
        // Adding numPoints before the modulo keeps the backward index non-negative; with 5 points
        // and start 1, i = 3 gives (1 - 3 + 5) % 5 = 3.
        var poly2CurrDist = isMovementSameDirection
                                ? (i + startPointIdxOnPoly2) % numPoints
                                : (startPointIdxOnPoly2 - i + numPoints) % numPoints;

        var pt2d1 = horizPoly1[poly1CurrDist];
        var pt2d2 = horizPoly2[poly2CurrDist];

        if (pt2d1.Distance(ref pt2d2) > PointDistanceTolerance)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Creates Polygon from IEnumerable<Geometry.DPoint3d> objects
    /// </summary>
    /// <param name="points">Points</param>
    /// <returns></returns>
    public static Polygon CreatePolygonFromPoints(IEnumerable<DPoint3d> points)
    {
      var polygon = new Polygon();

      foreach (var point in points)
      {
        polygon.AddPoint(point);
      }

      return polygon;
    }

    /// <summary>
    /// Reduce polygon - remove points that are practically the same
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Polygon Reduce(this IPolygon source)
    {
      // Using 0.1 mm will have minimum result on the finalised model.
      return source.Reduce(0.0001);
    }

    /// <summary>
    /// Reduce polygon - remove points that are practically the same
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<IsmPoint> Reduce(List<IsmPoint> points)
    {
      // Using 0.1 mm will have minimum result on the finalised model.
      return Reduce(points, 0.0001);
    }

    /// <summary>
    /// Reduce polygon - remove points that are practically the same
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<IsmPoint> Reduce(List<IsmPoint> points, double minPointDistance)
    {
      var pointsAsDPoint3d = points.ToPoint3d();

      return Reduce(pointsAsDPoint3d, minPointDistance).ToIsmPoint3d();
    }

    /// <summary>
    /// Reduce IEnumerable<Geometry.DPoint3d>
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<Geometry.DPoint3d> Reduce(List<Geometry.DPoint3d> points, double minPointDistance)
    {
      // Removes in place the middle point of each triple that sits too close to a neighbour or
      // lies on the line between them, treating the list as closed so indices wrap to the start.
      for (var i = 0; i < points.Count; i++)
      {
        var currPointIndex = i;
        // The modulo wraps the last points onto the first ones, so the closing edge is checked
        // too.
        var nextPointIndex = (i + 1) % points.Count;
        var next2PointIndex = (i + 2) % points.Count;

        var currentPoint = points[currPointIndex];
        var nextPoint = points[nextPointIndex];
        var next2Point = points[next2PointIndex];
        var toRemove = false;

        if (currentPoint.Distance(ref nextPoint) < minPointDistance)
        {
          toRemove = true;
        }

        if (next2Point.Distance(ref nextPoint) < minPointDistance)
        {
          toRemove = true;
        }

        if (GeometryUtils.IsPointOnLineAndBetweenPoints(currentPoint, nextPoint, next2Point))
        {
          toRemove = true;
        }

        if (toRemove == true)
        {
          // The middle point is removed and i steps back, so the same start point is tested again
          // against its new neighbours.
          points.RemoveAt(nextPointIndex);
          i--;
        }
      }
      // The list passed in is changed and also returned.
      return points;
    }

    /// <summary>
    /// Reduce polygon - remove points that are practically the same
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Polygon Reduce(this IPolygon source, double minPointDistance)
    {
      var points = new List<DPoint3d>(source.Points());

      return CreatePolygonFromPoints(Reduce(points, minPointDistance));
    }

    public static Polygon Reverse(this IPolygon source)
    {
      var points = new List<DPoint3d>(source.Points());
      var numPoints = points.Count;

      // Each pair is swapped once, so i only runs up to the midpoint.
      for (var i = 0; i < numPoints / 2; i++)
      {
        var pt = points[numPoints - 1 - i];
        var newPt = new DPoint3d(pt.X, pt.Y, pt.Z);
        points[numPoints - 1 - i] = points[i];
        points[i] = newPt;
      }

      return CreatePolygonFromPoints(points);
    }

    /// <summary>
    /// Clone polygon
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Polygon Clone(this IPolygon source)
    {
      var points = new List<DPoint3d>(source.Points());

      return CreatePolygonFromPoints(points);
    }

    /// <summary>
    /// Apply transform on polygon
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Polygon ApplyTransform(this IPolygon source, DTransform3d transform)
    {
      var points = new List<DPoint3d>(source.Points());
      var numPoints = points.Count;

      // Transform the points list
      for (var i = 0; i < numPoints; i++)
      {
        var pt = points[i];
        var newPt = new DPoint3d();
        // Multiply writes the transformed point into newPt; pt is left as read.
        transform.Multiply(ref newPt, ref pt);


        points[i] = newPt;
      }

      return CreatePolygonFromPoints(points);
    }

    /// <summary>
    /// Get projection of polygon on a given plane
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Polygon GetProjectionOnPlane(this IPolygon source, DPlane3d plane)
    {
      var projectedPolygon = new Polygon();
      foreach (var pt in source.Points())
      {
        // Calc the projection on plane
        var projectionOnPlan = pt;

        DPoint3d projectedPointOnPlane;
        plane.ClosestPoint(ref projectionOnPlan, out projectedPointOnPlane);
        projectedPolygon.AddPoint(projectedPointOnPlane);
      }

      return projectedPolygon;
    }

    /// <summary>
    /// Get horizontal plane version of polygon
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<DPoint2d> GetHorizontalProjection(this IPolygon source)
    {
      // A null transform projects the points as they are, dropping Z.
      return source.GetHorizontalProjection(null);
    }

    /// <summary>
    /// Convert list of IIsmPoint3D to list of DPoint3d
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<DPoint3d> ToPoint3d(this List<IsmPoint> source)
    {
      var pointsList = new List<DPoint3d>();
      foreach (var point in source)
      {
        pointsList.Add(GeometryUtils.ConvertPoint(point));
      }

      return pointsList;
    }

    /// <summary>
    /// Convert list of DPoint3d to list of IIsmPoint3D
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<IsmPoint> ToIsmPoint3d(this List<DPoint3d> source)
    {
      var pointsList = new List<IsmPoint>();
      foreach (var point in source)
      {
        pointsList.Add(GeometryUtils.ConvertPoint(point));
      }

      return pointsList;
    }

    /// <summary>
    /// Get horizontal plane version of polygon from list of DPoint3d
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<DPoint2d> GetHorizontalProjection(this List<DPoint3d> source)
    {
      var polygon = CreatePolygonFromPoints(source);
      return polygon.GetHorizontalProjection();
    }

    /// <summary>
    /// Get horizontal plane version of polygon
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static List<DPoint2d> GetHorizontalProjection(this IPolygon source, DTransform3d? transform)
    {
      // With no transform the points are projected directly, so Z is only zero when the caller's
      // points already lie on a horizontal plane.
      var projectedPoints = transform.HasValue ? source.ApplyTransform(transform.Value).Points() : source.Points();

      var result = new List<DPoint2d>();
      foreach (var pt in projectedPoints)
      {
        // we can skip the z. because the projection done by the transform, so the z parameter is zero.
        var point = pt;
        result.Add(new DPoint2d(ref point));
      }

      return result;
    }

    /// <summary>
    /// Calculate the polygon's bounding box
    /// </summary>
    /// <param name="source"></param>
    public static void GetBoundingBox(this IPolygon source, out DPoint3d pointMin, out DPoint3d pointMax)
    {
      var points = new List<DPoint3d>(source.Points());

      // Starts from the first point, so an empty polygon throws here instead of returning a box.
      pointMin = pointMax = points[0];
      foreach (var point in source.Points())
      {
        pointMin.X = Math.Min(pointMin.X, point.X);
        pointMin.Y = Math.Min(pointMin.Y, point.Y);
        pointMin.Z = Math.Min(pointMin.Z, point.Z);

        pointMax.X = Math.Max(pointMax.X, point.X);
        pointMax.Y = Math.Max(pointMax.Y, point.Y);
        pointMax.Z = Math.Max(pointMax.Z, point.Z);
      }
    }

    /// <summary>
    /// Check if 2D polygon is clockwise.
    /// </summary>
    /// <param name="source2d"></param>
    /// <returns></returns>
    public static bool IsClockWisePolygon2d(List<DPoint2d> source2d)
    {
      var boundaryPolygonClipper = PolygonToClipperPoly2d(source2d);

      // Winding is judged on the integer Clipper points, so coordinates are scaled and rounded
      // first.
      return Clipper.IsClockwise(boundaryPolygonClipper);
    }

    /// <summary>
    /// Convert list of 2D points from Bentley.Geometry.DPoint2d format to Clipper format
    /// </summary>
    /// <param name="polygon"></param>
    /// <returns></returns>
    public static List<IntPoint> PolygonToClipperPoly2d(IEnumerable<DPoint2d> polygon, double multiplier)
    {
      var result = new List<IntPoint>();
      var polygonEnumerator = polygon.GetEnumerator();

      // Add points
      polygonEnumerator.Reset();
      while (polygonEnumerator.MoveNext())
      {
        result.Add(polygonEnumerator.Current.ToClipperPoint(multiplier));
      }
      return result;
    }

    /// <summary>
    /// Convert list of 2D points from Bentley.Geometry.DPoint2d format to Clipper format
    /// </summary>
    /// <param name="polygon"></param>
    /// <returns></returns>
    public static List<IntPoint> PolygonToClipperPoly2d(this IEnumerable<DPoint2d> polygon)
    {
      return PolygonToClipperPoly2d(polygon, CLIPPER_POINT_MULTIPLIER);
    }

    /// <summary>
    /// iterates over input 2d polygon and find if there's a close point in the grid,
    /// if so- the point of the polygon is swapped with the grid point with a hope to create file where the polygons are split together
    /// if not- the point gets added to the grid
    /// </summary>
    /// <param name="distTolerance"></param>
    /// <param name="polygon"></param>
    /// <param name="pointGrid2d">grid of points in 2d</param>
    public static void PutPolygonPointsOnGrid(double distTolerance, List<DPoint2d> polygon, IList<DPoint2d> pointGrid2d)
    {
      // Points are snapped in place: each one either takes the first grid point within the
      // tolerance or joins the grid itself, so later polygons snap to earlier points.
      for (var i = 0; i < polygon.Count; i++)
      {
        var point = polygon[i];
        // new point might be the one we got from the grid, as it might be close enough to the input one.
        var newPoint = GetPointOnGrid2d(distTolerance, pointGrid2d, point);
        polygon[i] = newPoint;
      }
    }

    /// <summary>
    /// Check for close points in the grid with a given input point
    /// </summary>
    /// <param name="distTolerance"></param>
    /// <param name="pointGrid2d"></param>
    /// <param name="pointIn"></param>
    /// <returns>Point</returns>
    static private DPoint2d GetPointOnGrid2d(double distTolerance, IList<DPoint2d> pointGrid2d, DPoint2d pointIn)
    {
      // Returns the first grid point within tolerance, not the nearest one.
      foreach (var pointCurrGrid in pointGrid2d)
      {
        DPoint2d pointInGrid = pointCurrGrid;

        if (pointIn.Distance(ref pointInGrid) < distTolerance)
        {
          // set the polygon point as the grid's
          return pointInGrid;
        }
      }

      // add the current polygon's point to grid
      pointGrid2d.Add(pointIn);
      // point remains the same.
      return pointIn;
    }

    /// <summary>
    /// Moves each point of one polygon onto the first edge of any other polygon that lies within
    /// the tolerance, so shared boundaries line up.
    /// </summary>
    public static void PutPolygonPointsOnLineSegments(double distTolerance, List<DPoint2d>[] polygons, int currentPolygonIndex)
    {
      var currPolygon = polygons[currentPolygonIndex];

      for (var i = 0; i < currPolygon.Count; ++i)
      {
        var p = currPolygon[i];
        // new point might be one from line segments, as it might be close enough to the input one.
        currPolygon[i] = GetPointOnLineSegment(distTolerance, polygons, currentPolygonIndex, p);
      }
    }

    static private DPoint2d GetPointOnLineSegment(double distTolerance, List<DPoint2d>[] polygons, int currentPolygonIndex, DPoint2d pointIn)
    {
      for (var i = 0; i < polygons.Length; i++)
      {
        if (i != currentPolygonIndex)
        {
          var lineSegments = GetPolygonLineSegments(polygons[i]);

          foreach (var lineSegment in lineSegments)
          {
            double fractionOut;
            DPoint3d points3d;

            // Closest point on the 3D segment; only X and Y are kept, so this is a 2D test.
            lineSegment.ClosestPoint(GeometryUtils.ToPoint3D(pointIn), out fractionOut, out points3d);

            DPoint2d pointOut = new DPoint2d(points3d.X, points3d.Y);

            if (pointIn.Distance(ref pointOut) < distTolerance)
            {
              return pointOut;
            }
          }
        }
      }

      return pointIn;
    }

    /// <summary>
    /// Builds the closed edge list; the last edge joins the final point back to the first.
    /// </summary>
    static private List<LineSegment> GetPolygonLineSegments(List<DPoint2d> polygon)
    {
      var lineSegments = new List<LineSegment>();
      for (var iPoint = 1; iPoint < polygon.Count; ++iPoint)
      {
        lineSegments.Add(new LineSegment(GeometryUtils.ToPoint3D(polygon[iPoint - 1]), GeometryUtils.ToPoint3D(polygon[iPoint])));
      }
      // finish(or start)point.
      lineSegments.Add(new LineSegment(GeometryUtils.ToPoint3D(polygon[polygon.Count - 1]), GeometryUtils.ToPoint3D(polygon[0])));

      return lineSegments;
    }

    /// <summary>
    /// Convert list of 2D points from Clipper format to Bentley.Geometry.DPoint2d
    /// </summary>
    /// <param name="polygon"></param>
    /// <returns></returns>
    public static List<DPoint2d> ClipperPolyToPolygon2d(IEnumerable<IntPoint> polygon, double multiplier)
    {
      var result = new List<DPoint2d>();
      var polygonEnumerator = polygon.GetEnumerator();

      // Add points
      polygonEnumerator.Reset();
      while (polygonEnumerator.MoveNext())
      {
        result.Add(polygonEnumerator.Current.ToDPoint2d(multiplier));
      }
      return result;
    }

    ///<summery>Check if 2d Polygon2D[] poly1 intersect with Polygon2D[] poly2 </summery>
    ///<returns> return true if Polygons intersect at leat in one part</returns>
    public static bool CheckIntersection(List<IsmPoint> poly1, List<IsmPoint> poly2)
    {
      // Flatten the polygons
      var source1 = Flatten(poly1);
      var source2 = Flatten(poly2);

      // convert the polygons to DPoint2d
      var source1_DP = IsmPolygon2dToPolygon2d(source1);
      var source2_DP = IsmPolygon2dToPolygon2d(source2);

      // check poly intersection with ClipperLib
      return CheckIntersection(source1_DP, source2_DP);
    }

    /// <summary>
    /// Check if 2D polygon is either intersecting or inside another polygon
    /// </summary>
    /// <param name="poly1"></param>
    /// <param name="poly2"></param>
    /// <returns></returns>
    public static bool IsPolygonInside2d(List<IsmPoint> poly1, List<IsmPoint> poly2)
    {
      // need to flatten the polygon, otherwise the algorithm doesn't know what to do
      var source1 = Flatten(poly1);
      var source2 = Flatten(poly2);

      var poly1Dp = IsmPolygon2dToPolygon2d(source1);
      var poly2Dp = IsmPolygon2dToPolygon2d(source2);

      return IsPolygonInside2d(poly1Dp, poly2Dp);
    }

    /// <summery>Check if 2d Polygon2D[] poly1 intersect with Polygon2D[] poly2 </summery>
    /// <returns> return true if Polygons intersect at leat in one part</returns>
    public static bool CheckIntersection(List<DPoint2d> poly1, List<DPoint2d> poly2)
    {
      // convert to polyClipper structure for boolean operations
      var polyClipper1 = PolygonToClipperPoly2d(poly1);
      var polyClipper2 = PolygonToClipperPoly2d(poly2);

      // create Clipper object and add the 2 polygons
      var cl = new Clipper();
      cl.AddPolygon(polyClipper1, PolyType.ptSubject);
      cl.AddPolygon(polyClipper2, PolyType.ptClip);

      // attempt to find intersect polygon
      var retPoly = new List<List<IntPoint>>();
      // Non-empty results mean overlap, whether the intersection comes out as one piece or
      // several.
      cl.Execute(ClipType.ctIntersection, retPoly);

      // if there is an intersect polygon of the 2 Polygons
      //  return true
      return (retPoly.Count > 0);
    }

    /// <summary>
    /// Convert list of 2D points from Clipper format to Bentley.Geometry.DPoint2d
    /// </summary>
    /// <param name="polygon"></param>
    /// <returns></returns>
    public static List<DPoint2d> ClipperPolyToPolygon2d(this IEnumerable<IntPoint> polygon)
    {
      return ClipperPolyToPolygon2d(polygon, CLIPPER_POINT_MULTIPLIER);
    }

    /// <summary>
    /// Checks if polygon2 is inside polygon1. the definition of inside here contains overlapping polygons
    /// </summary>
    /// <param name="polygon1"></param>
    /// <param name="polygon2"></param>
    /// <returns></returns>
    public static bool IsPolygonInside2d(IEnumerable<DPoint2d> polygon1, IEnumerable<DPoint2d> polygon2)
    {
      return IsPolygonInside2d(polygon1, polygon2, CLIPPED_POLYGON_AREA_THRESHOLD);
    }

    /// <summary>
    /// Computes the area of overlapping area of polygan1 with polygon2
    /// </summary>
    /// <param name="polygon1"></param>
    /// <param name="polygon2"></param>
    /// <returns>the area of overlapping polygun1 with polygon2</returns>
    public static double PolygonOverlapArea(IEnumerable<DPoint2d> polygon1, IEnumerable<DPoint2d> polygon2)
    {
      var polyClipper1 = PolygonToClipperPoly2d(polygon1);
      var polyClipper2 = PolygonToClipperPoly2d(polygon2);

      var cl = new Clipper();
      // polygon2 is the subject and polygon1 is the clip; for intersection the order does not
      // change the result.
      cl.AddPolygon(polyClipper1, PolyType.ptClip);
      cl.AddPolygon(polyClipper2, PolyType.ptSubject);

      var retPoly = new List<ExPolygon>();
      // Only outer rings are summed, so holes inside an overlap region are counted as covered
      // area.
      cl.Execute(ClipType.ctIntersection, retPoly, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
      double interArea = 0;
      foreach (var p in retPoly)
      {
        // get the overlap area between polygon1 and polygon2 with clipper with outers only

        interArea += Math.Abs(GetSignedPolygonArea(ClipperPolyToPolygon2d(p.outer)));
      }

      return interArea;
    }

    /// <summary>
    /// Checks if polygon2 is inside polygon1. the definition of inside contains overlapping polygons, with a threshold for the overlap area
    /// </summary>
    /// <param name="polygon1"></param>
    /// <param name="polygon2"></param>
    /// <param name="areaThreshold"></param>
    /// <returns></returns>
    public static bool IsPolygonInside2d(IEnumerable<DPoint2d> polygon1, IEnumerable<DPoint2d> polygon2, double areaThreshold)
    {
      var polyClipper1 = PolygonToClipperPoly2d(polygon1);
      var polyClipper2 = PolygonToClipperPoly2d(polygon2);

      var cl = new Clipper();
      // The difference keeps the part of polygon2 that lies outside polygon1, so the result only
      // concerns polygon2 being inside polygon1.
      cl.AddPolygon(polyClipper1, PolyType.ptClip);
      cl.AddPolygon(polyClipper2, PolyType.ptSubject);

      var retPoly = new List<ExPolygon>();
      // With non-zero fill for both operands, self-overlapping rings are filled instead of
      // alternating.
      cl.Execute(ClipType.ctDifference, retPoly, PolyFillType.pftNonZero, PolyFillType.pftNonZero);


      foreach (var p in retPoly)
      {
        // Leftover pieces whose net area is at or below the threshold are taken as noise, so a
        // near-match still counts as inside.
        if (IsExPolygonSignificant(p, areaThreshold))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Checks whether point lies in polygon, using the winding number, that is also called the 'non-zero win rule'.
    /// With this implementation, a point on the edge of the polygon is considered inside.
    /// </summary>
    /// <param name="polygon">polygon coordinates onthe 2d horizontal plane</param>
    /// <param name="point">point coordinates on the 2d</param>
    /// <param name="tolerance">helps to define how much precesion is used for the calculation</param>
    /// <exception cref="ArgumentException"/>
    /// <returns>The return value indicates: 1 if point is inside polygon, -1 if point is outside the polygon and 0 if on the edge. </returns>
    public static int PointInPolygon2d(IList<DPoint2d> polygon, DPoint2d point, double tolerance)
    {
      var n = polygon.Count;
      // Fewer than 3 vertices throw instead of returning outside.
      if (n < 3) { throw new ArgumentException("Polygon contains less than 3 points"); }

      var wn = 0;

      // vt is the start of the current edge and v its end; the loop runs to n so the closing edge
      // back to vertex 0 is tested.
      var vt = polygon[0];

      for (var i = 1; i <= n; i++)
      {
        // A vertex within tolerance counts as on the boundary.
        if (point.Distance(ref vt) < tolerance)
        {
          return 0; //We are on the point
        }

        var v = polygon[i % n];
        var low = Math.Min(vt.y, v.y);
        var high = Math.Max(vt.y, v.y);

        if (MathUtils.DoubleEquals(point.y, low) || (MathUtils.DoubleEquals(point.y, high)))
        {
          if (MathUtils.DoubleEquals(point.y, v.y) && ((MathUtils.DoubleEquals(point.x, v.x) || point.x < v.x)))
          {

            // We are on the boundary
            // Check the neighboring pairs (previous and next)
            // On the boundary only counts if both of pairs in some direction are outside the bounds
            var vNext = polygon[(i + 1) % n];
            low = Math.Min(vt.y, vNext.y);
            high = Math.Max(vt.y, vNext.y);
            if ((MathUtils.DoubleEquals(point.y, low) || (MathUtils.DoubleEquals(point.y, high) || ((point.y > low) && (point.y < high)))))
            {
              wn++;
            }
            else
            {
              // Adds 2 so parity does not change when the ray only touches a vertex that both
              // neighbours leave on the same side.
              wn = wn + 2; // add 1 for the current duplication and one for nest, that means double the regular increment
            }
          }
        }
        else if ((point.y < Math.Min(vt.y, v.y)) || (point.y > Math.Max(vt.y, v.y)))
        {
          vt = v;
          continue;
        }

        low = Math.Min(vt.x, v.x);
        high = Math.Max(vt.x, v.x);
        if (MathUtils.DoubleEquals(point.x, high) || (point.x < high))
        {
          // If the edge is horizontal we already did everything relevant
          // At this point we are checking an edge that counts only if they intersect on the positive side of the bean
          if (MathUtils.DoubleEquals(vt.y, v.y))
          {
            if ((MathUtils.DoubleEquals(point.x, low) || ((point.x > low))))
            {
              return 0; // We are on the boundary
            }
          }

          if (MathUtils.DoubleEquals(vt.x, v.x))
          { //vertical line
            if (MathUtils.DoubleEquals(vt.x, point.x, tolerance))
            {
              return 0;  //We are on the line
            }
            wn++;

          }
          else
          {
            // Again, only counting lines that intersect on the positive side
            // of the 'beam'
            var xIntersect = ((point.y - vt.y) * (v.x - vt.x)) / (v.y - vt.y) + vt.x;
            // On a line
            if (Math.Abs(point.x - xIntersect) < tolerance)
            {
              return 0;
            }
            if (point.x < xIntersect)
            {
              // positive direction
              wn++;
            }
          }
        }
        vt = v;
      }

      // Odd (-1) or even (1)
      return (wn % 2 != 0) ? 1 : -1;
    }

    /// <summary>
    /// get the area of polygon with sign according to clockwise
    /// </summary>
    /// <param name="polygon">a polygon</param>
    /// <returns>>0 if clockwise</returns>
    public static double GetSignedPolygonArea(IList<DPoint2d> polygon)
    {
      // Shoelace sum written as x_i times (y_next - y_prev); for the square
      // (0,0),(1,0),(1,1),(0,1) it gives 1. Needs at least 3 points.
      double area;

      // get number of vertices in polygon
      var n = polygon.Count;

      var first_pt = polygon[0];
      // The first and last terms wrap around, so the closing point must not be repeated.
      area = first_pt.X * (polygon[1].Y - polygon[n - 1].Y); //P0.x * (P1.y - PN-1.y)
      for (var i = 1; i < n - 1; i++)
      {
        area += polygon[i].X * (polygon[i + 1].Y - polygon[i - 1].Y); // Pi.x * (Pi+1.y - Pi-1.y)
      }
      area += polygon[n - 1].X * (polygon[0].Y - polygon[n - 2].Y); // PN.x * (P0.y - PN-2.y)

      return 0.5 * area;
    }

    /// <summary>
    /// computer the center of 2d polygon 
    /// </summary>
    /// <param name="polygon"> up to 3d polygon CCW oriented</param>
    /// <returns>the center of mass of the polygon</returns>
    public static DPoint2d Compute2DPolygonCentroid(IList<DPoint2d> polygon)
    {
      // initialize the return value
      var vCResult = new DPoint2d(0.0, 0.0);

      //area of the polygon
      double area = 0;
      // Standard centroid: Cx = Σ(x_i + x_i+1)·cross_i / (6A); for the unit square this gives
      // (0.5, 0.5).
      double pSum, pSum2;

      double cs1, cs2, ce1, ce2;

      var n = polygon.Count;
      /* Calculate the sum of following from CS that is
     * equal to 2 times the signed area of the polygon.
      * 
      * Shoelace formula - https://en.wikipedia.org/wiki/Shoelace_formula
      *                      http://geomalgorithms.com/a01-_area.html    #area-of-2D-Polygons
      */
      for (var i = 0; i < n - 1; i++)
      {
        cs1 = polygon[i].x;
        ce1 = polygon[i + 1].x;

        cs2 = polygon[i].y;
        ce2 = polygon[i + 1].y;

        // Shoelace formula
        pSum = cs1 * ce2;
        pSum2 = ce1 * cs2;

        area = area + pSum - pSum2;

        vCResult.x = vCResult.x + ((cs1 + ce1) * (pSum - pSum2));
        vCResult.y = vCResult.y + ((cs2 + ce2) * (pSum - pSum2));

      }

      cs1 = polygon[n - 1].x;
      ce1 = polygon[0].x;

      cs2 = polygon[n - 1].y;
      ce2 = polygon[0].y;
      //Compute the last iteration indses indise
      pSum = cs1 * ce2;
      pSum2 = ce1 * cs2;

      area = area + pSum - pSum2;

      vCResult.x = vCResult.x + ((cs1 + ce1) * (pSum - pSum2));
      vCResult.y = vCResult.y + ((cs2 + ce2) * (pSum - pSum2));

      area *= 0.5;

      // A zero-area polygon makes this divide by zero.
      vCResult.x = vCResult.x / (6 * area);
      vCResult.y = vCResult.y / (6 * area);

      return vCResult;
    }

    /// <summary>
    /// checks if the clipped polygon with the clipper library is bigger than a given threshold
    /// </summary>
    /// <param name="exPolygon"></param>
    /// <param name="areaThreshold"></param>
    /// <returns></returns>
    public static bool IsExPolygonSignificant(ExPolygon exPolygon, double areaThreshold)
    {
      // Net area is the outer ring minus its holes, so hole orientation does not matter.
      var polygon = ClipperPolyToPolygon2d(exPolygon.outer);

      // add the outer polygon
      var area = Math.Abs(GetSignedPolygonArea(polygon));

      // subtract the holes
      foreach (var hole in exPolygon.holes)
      {
        area -= Math.Abs(GetSignedPolygonArea(ClipperPolyToPolygon2d(hole)));
      }

      if (area > areaThreshold)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// checks if the clipped polygon with the clipper library is bigger than 0.5 cm^2
    /// </summary>
    /// <param name="exPolygon"></param>
    /// <returns></returns>
    public static bool IsExPolygonSignificant(ExPolygon exPolygon)
    {

      return IsExPolygonSignificant(exPolygon, CLIPPED_POLYGON_AREA_THRESHOLD);
    }

    /// <summary>
    /// Converts a Geometry.DPoint2d to a Clipper.IntPoint
    /// </summary>
    /// <param name="pt2d"></param>
    /// <param name="multiplier"></param>
    /// <returns></returns>
    private static IntPoint ToClipperPoint(this DPoint2d pt2d, double multiplier)
    {
      // Rounds to the nearest integer before the cast, so values are not truncated toward zero;
      // huge coordinates times the multiplier can go past the long range.
      var newX = Math.Round(pt2d.X * multiplier, 0);
      var newY = Math.Round(pt2d.Y * multiplier, 0);

      return new IntPoint((long)newX, (long)newY);
    }

    /// <summary>
    /// Converts a Clipper.IntPoint to a Geometry.DPoint2d
    /// </summary>
    /// <param name="pt2d"></param>
    /// <param name="multiplier"></param>
    /// <returns></returns>
    private static DPoint2d ToDPoint2d(this IntPoint intPoint, double multiplier)
    {
      // Inverse of ToClipperPoint; the round trip loses anything finer than 1/multiplier.
      var newX = intPoint.X / multiplier;
      var newY = intPoint.Y / multiplier;

      return new DPoint2d(newX, newY);
    }

    /// <summery>Convert Polygon3D[] to Polygon2D[] </summery>
    /// <returns>retun Polygon2D[] with the X and Z values of Polygon3D[]</returns>
    public static List<IIsmPoint2D> Flatten(List<IsmPoint> poly)
    {
      var returnPoly2d = new List<IIsmPoint2D>();

      foreach (var pt in poly)
      {
        returnPoly2d.Add(GeometryUtils.ToPoint2D(pt));
      }

      return returnPoly2d;
    }

    /// <summery>
    /// Convert a Ism polygon2d to Bentley.Geometry.DPoint2d.
    /// </summery>
    /// <param name="poly">this polygon is suppose to already be on a plain</param>
    /// <returns>the polygone in "Bentley.Geometry.DPoint2d" class </returns>
    public static List<DPoint2d> IsmPolygon2dToPolygon2d(this List<IIsmPoint2D> poly)
    {
      var returnPoly2d = new List<DPoint2d>();

      foreach (var pt in poly)
      {
        returnPoly2d.Add(GeometryUtils.ToPoint2D(pt));
      }

      return returnPoly2d;
    }

    public static List<IIsmPoint2D> Polygon2dToIsmPolygon2d(this List<DPoint2d> poly)
    {
      var returnPoly2d = new List<IIsmPoint2D>();

      foreach (var pt in poly)
      {
        returnPoly2d.Add(GeometryUtils.Api.NewPoint2D(pt.X, pt.Y));
      }

      return returnPoly2d;
    }

    public static List<IIsmPoint3D> ConvertDPoint3dPolyToIsmPoint3dPoly(IEnumerable<DPoint3d> poly)
    {
      var pointsList = new List<IIsmPoint3D>();
      foreach (var point in poly)
      {
        pointsList.Add(GeometryUtils.ConvertPoint(point));
      }
      return pointsList;
    }

    public static List<DPoint3d> ConvertIsmPoint3dPolyToDPoint3dPoly(IEnumerable<IIsmPoint3D> poly)
    {
      var pointsList = new List<DPoint3d>();
      foreach (var point in poly)
      {
        pointsList.Add(GeometryUtils.ConvertPoint(point));
      }
      return pointsList;
    }

    public static List<IIsmPoint2D> ConvertDPoint3dPolyToIsmPoint2dPoly(IEnumerable<DPoint3d> poly)
    {
      var pointsList = new List<IIsmPoint2D>();
      foreach (var point in poly)
      {
        pointsList.Add(GeometryUtils.Api.NewPoint2D(point.X, point.Y));
      }
      return pointsList;
    }

    public static List<DPoint3d> ConvertIsmPoint2dPolyToDPoint3dPoly(IEnumerable<IIsmPoint2D> poly)
    {
      var pointsList = new List<DPoint3d>();
      foreach (var point in poly)
      {
        pointsList.Add(new DPoint3d(point.X, point.Y));
      }
      return pointsList;
    }
    /// <summary>
    ///  Transform polygon with 3D points on the same plane to 2D points on the horizontal plane.
    /// </summary>
    /// <param name="boundary">the polygon with 3D points- CCW oriented</param>
    /// <param name="plane">the plane on which the points lie on</param>
    /// <returns>polygon in 2D space</returns>
    public static List<IIsmPoint2D> TransformToPlane(this List<IsmPoint> boundary, DPlane3d plane)
    {
      // Only worldToLocal is used; points then lie near the plane's Z = 0, and the later
      // conversion keeps only X and Y.
      DTransform3d localToWorld, worldToLocal;
      plane.GetTransforms(out localToWorld, out worldToLocal);

      // Transform the points list
      var polygon = CreatePolygonFromPoints(boundary.ToPoint3d());
      // Reduce runs after transforming, so its 0.1 mm tolerance applies in the plane's units.
      var transformedPolygon = polygon.ApplyTransform(worldToLocal).Reduce();
      var transformedPointsList = transformedPolygon.Points();

      // Convert to IList<Ism Point2D>
      return ConvertDPoint3dPolyToIsmPoint2dPoly(transformedPointsList);
    }

    /// <summary>
    /// Transforms a polygon with 2D points on the plane to it's position in 3D space
    /// </summary>
    /// <param name="boundary"></param>
    /// <param name="plane"></param>
    /// <returns></returns>
    public static List<IsmPoint> TransformToWorld(this List<IIsmPoint2D> boundary, DPlane3d plane)
    {
      DTransform3d localToWorld, worldToLocal;
      plane.GetTransforms(out localToWorld, out worldToLocal);

      // Transform the points list
      var polygon = CreatePolygonFromPoints(ConvertIsmPoint2dPolyToDPoint3dPoly(boundary));
      // Points come in at local Z = 0 and are mapped back into world space on the plane.
      var transformedPolygon = polygon.ApplyTransform(localToWorld).Reduce();
      var transformedPointsList = transformedPolygon.Points();

      // Convert to IList<Ism Point3D>
      return ConvertDPoint3dPolyToIsmPoint3dPoly(transformedPointsList);
    }

    /// <summery>Calculate the normal vector from polygon on 3D plane</summery>
    /// <returns>Point3D- normal vector</returns>
    public static IsmPoint GetPolygonNormalVector(this IList<IsmPoint> points)
    {
      IsmPoint normalVector;
      double DFactor;

      FitPlaneToPoints(points, out normalVector, out DFactor);

      return normalVector;
    }

    /// <summary>Fits a plane to the points, given as its unit normal vector and its D factor</summary>
    public static void FitPlaneToPoints(IList<IsmPoint> points, out IsmPoint normalVector, out double dFactor)
    {
      // Get the points that make the triangle with the maximum area possible
      IsmPoint pointOne, pointTwo, pointThree;

      // The largest triangle gives the most stable normal when many points are almost collinear.
      FindMaximumAreaTrianglePoints(points, out pointOne, out pointTwo, out pointThree);

      var theArea = ThreePointArea(pointOne, pointTwo, pointThree);

      // The area needs to be not 0 to create the plane. if it is, then the points are colinear
      if (theArea <= 0)
        throw new Exception("Cannot calculate a plane when all the points are colinear");

      // Get vectors from 1 to 2 and 1 to 3
      var firstVector = pointTwo.Minus(pointOne);
      var secVector = pointThree.Minus(pointOne);

      // Cross product to get a normal vector - α
      normalVector = firstVector.CrossProduct(secVector).UnitVector();

      // Do a Dot product to get the "D" - α ∙ S
      dFactor = normalVector.DotProduct(pointOne);
    }

    /// <summary>
    /// Gets the area of a triangle defined by three points
    /// </summary>
    /// <param name="pointA"></param>
    /// <param name="pointB"></param>
    /// <param name="pointC"></param>
    /// <returns></returns>
    public static double ThreePointArea(IsmPoint pointA, IsmPoint pointB, IsmPoint pointC)
    {
      // Get the vectors in ISM format
      var AB = pointB.Minus(pointA);
      var AC = pointC.Minus(pointA);

      // Cross product to get the area size
      var area = AB.CrossProduct(AC);

      return area.Magnitude() / 2.0;
    }

    /// <summery>Find the three point that makes the triangle with the biggest area</summery>
    /// <returns> Retunt the three points as ref points!</returns>
    public static void FindMaximumAreaTrianglePoints(IList<IsmPoint> candidatePoints, out IsmPoint point0, out IsmPoint point1, out IsmPoint point2)
    {
      // Tests every triple, so cost grows with the cube of the point count.
      var candidatePointsLength = candidatePoints.Count;

      if (candidatePointsLength < 3)
        throw new Exception("Polygon must have at least 3 points");

      // Set default - for identical points!
      var areaCalculation = 0.0;
      // If every triangle has zero area, the first three points are returned and the caller
      // decides what to do.
      var iRes = 0;
      var jRes = 1;
      var kRes = 2;

      for (var i = 0; i < candidatePointsLength - 2; i++)
      {
        var candidatePointPoni = candidatePoints[i];

        for (var j = i + 1; j < candidatePointsLength - 1; j++)
        {
          var candidatePointPonj = candidatePoints[j];

          for (var k = j + 1; k < candidatePointsLength; k++)
          {
            var candidatePointPonk = candidatePoints[k];

            var currentTriangleArea = ThreePointArea(candidatePointPoni, candidatePointPonj, candidatePointPonk);

            // If we found a bigger area than the one we already have - update the values!
            if (currentTriangleArea > areaCalculation)
            {
              iRes = i;
              jRes = j;
              kRes = k;

              areaCalculation = currentTriangleArea;
            }
          }
        }
      }

      point0 = candidatePoints[iRes];
      point1 = candidatePoints[jRes];
      point2 = candidatePoints[kRes];
    }

    public static bool IsRectangular(List<SCoordinate> points)
    {
      // Four edges and three corners are checked; for four points the last corner follows when
      // three angles are right and the figure is planar.
      if (points.Count != 4) return false;

      var vector01 = new DVector3d(points[0].dXLoc - points[1].dXLoc,
        points[0].dYLoc - points[1].dYLoc,
        points[0].dZLoc - points[1].dZLoc);
      var vector12 = new DVector3d(points[2].dXLoc - points[1].dXLoc,
        points[2].dYLoc - points[1].dYLoc,
        points[2].dZLoc - points[1].dZLoc);
      var vector23 = new DVector3d(points[3].dXLoc - points[2].dXLoc,
        points[3].dYLoc - points[2].dYLoc,
        points[3].dZLoc - points[2].dZLoc);

      // Both vectors point away from their shared vertex for the first angle, but the second
      // compares edge 1→2 with edge 2→3, whose direction differs.
      var angle1 = vector01.AngleTo(ref vector12);
      var angle2 = vector12.AngleTo(ref vector23);
      var vector30 = new DVector3d(points[0].dXLoc - points[3].dXLoc,
        points[0].dYLoc - points[3].dYLoc,
        points[0].dZLoc - points[3].dZLoc);
      var angle3 = vector23.AngleTo(ref vector30);
      return ((Math.Abs(angle1.Degrees - 90.0) < 0.0001) && (Math.Abs(angle2.Degrees - 90.0) < 0.0001)
        && (Math.Abs(angle3.Degrees - 90.0) < 0.0001));
    }

    public static bool IsRectangular(IIsmPolyline2D points)
    {
      // A closed polyline repeats its first point, so a rectangle has 5 points; only the first
      // four are tested.
      if (points.IsClosed(0, 0.0001) && points.PointCount != 5) return false;
      if (!points.IsClosed(0, 0.0001) && points.PointCount != 4) return false;

      var arr = new[] { points.Point(0), points.Point(1), points.Point(2), points.Point(3) };
      return IsRectangular(arr);
    }

    public static bool IsRectangular(IIsmPoint2D[] points)
    {
      var arr = new IsmPoint3D[points.Length];
      for (var i = 0; i < arr.Length; i++)
      {
        arr[i] = GeometryUtils.Api.NewPoint3D(points[i].X, points[i].Y, 0);
      }
      return IsRectangular(arr);
    }

    public static bool IsRectangular(IsmPoint3D[] points)
    {
      var points2 = new List<SCoordinate>();
      for (var i = 0; i < points.Length; i++)
      {
        var pt2 = new SCoordinate { dXLoc = points[i].X, dYLoc = points[i].Y, dZLoc = points[i].Z };
        points2.Add(pt2);
      }
      return IsRectangular(points2);
    }

    /// <summary>
    /// Reduce polygon - remove points that are practically the same
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static void RemoveSurplusPoints(List<IsmPoint> points)
    {
      // Using 0.1 mm will have minimum result on the finalised model.
      var res = Reduce(points);
      // Refills the caller's list so the reduction is seen through the same reference.
      points.Clear();
      res.ForEach(x => { points.Add(x); });
    }

    public static bool CompareBoundaries(List<IsmPoint> a, List<IsmPoint> b)
    {
      // Both inputs are changed in place before comparing.
      RemoveSurplusPoints(a);
      RemoveSurplusPoints(b);
      if (CompareBoundaries(a, b, false))
      {
        return true;
      }
      // Tries the forward walk first, then the reversed one, so the same shape with opposite
      // winding still matches.
      return CompareBoundaries(a, b, true);
    }

    public static bool CompareBoundaries(List<IsmPoint> a, List<IsmPoint> b, bool bReversed)
    {
      var countA = a.Count;
      var countB = b.Count;
      
      if (countA != countB) return false;
      // Two empty boundaries count as equal.
      if (countA == 0) return true;

      var matchPoints = -1;
      for (var i = 0; i < countA; i++)
      {
        if (a[0].Equals(b[i],0,0.0001))
        {
          matchPoints = i;
          break;
        }
      }
      if (-1 == matchPoints) return false;

      for (var i = 0; i < countA; i++)
      {
        var iA = i;
        // Reversed index; with count 4 and match 1, i = 0..3 gives 3, 2, 1, 0, which walks
        // backward but does not start at the matched point.
        var iB = bReversed ? Math.Abs(i - matchPoints - countA) % (countA) : (i + matchPoints) % (countA);

        if (!a[iA].Equals(b[iB], 0, 0.0001)) return false;

      }

      return true;
    }
  }
}
