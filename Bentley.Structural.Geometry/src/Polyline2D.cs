/*
 * Represents a 2D polyline as an array of vertices, where segment i runs from vertex i to vertex
 * i+1. The constructors check and copy their input and can append the first point again to close
 * the shape. They then hand the object to CacheManager.ManageCaches. Two lazily built caches, one
 * of segment objects and one of cumulative lengths before each segment, serve length, fraction
 * mapping, closest-point, portion, tangent and equality code. Curve fractions are measured by arc
 * length, and FractionToSegmentFraction and SegmentFractionToFraction convert between a
 * whole-curve fraction and a (segment index, segment fraction) pair. The explicit IPolyline2D
 * members forward to the public ones, converting interface arguments with StaticCaster.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
   {
   /// <summary>
   /// A polyline, specified through the coordinates of its vertices. 
   /// </summary>
   public class Polyline2D : Curve2D<Polyline2D>, IPolyline2D
      {
      /// <summary>
      /// Vertex storage: its length is PointCount, and one less is SegmentCount, so after
      /// construction it always holds at least 2 points. A closed polyline stores its first point
      /// again as the last element. Nothing in this class reassigns or edits the array after
      /// construction, which is what lets the caches stay valid.
      /// </summary>
      private Point2D[] m_points;

      int IPolyline2D.PointCount
         {
         get
            {
            return PointCount;
            }
         }


      IPoint2D IPolyline2D.Point(int index)
         {
         return Point(index);
         }


      int IPolyline2D.SegmentCount
         {
         get
            {
            return SegmentCount;
            }
         }


      ILineSegment2D IPolyline2D.Segment(int index)
         {
         return Segment(index);
         }


      IPolyline2D IPolyline2D.Translated(IVector2D distance)
         {
         return Translated(SC.Cast(distance));
         }


      IPolyline2D IPolyline2D.RotatedAbout(IPoint2D center, double angle)
         {
         return RotatedAbout(SC.Cast(center), angle);
         }


      IPolyline2D IPolyline2D.Rotated(double angle)
         {
         return Rotated(angle);
         }


      IPolyline2D IPolyline2D.MirroredAboutYAxis()
         {
         return MirroredAboutYAxis();
         }


      IPolyline2D IPolyline2D.Scaled(double scaleFactor)
         {
         return Scaled(scaleFactor);
         }


      IPolyline2D IPolyline2D.Reversed()
         {
         return Reversed();
         }
      

      /// <summary>
      /// Create a polyline from arrays of x and y coordinates.
      /// </summary>
      public Polyline2D(double[] x, double[] y, PolylineCreationFlags creationFlags)
         {
         // Both arrays must be the same length, with at least 2 entries. For example, x={0,1,1}
         // and y={0,0,1} with AddPointToClose give 4 stored points, the last equal to the first,
         // and 3 segments.
         int pointCount = x.Length;

         if (pointCount != y.Length)
            {
            ExceptionHelper.ThrowArgumentInvalid("y", "X and Y coordinate arrays must be same length.");
            }

         if (pointCount < 2)
            {
            ExceptionHelper.ThrowArgumentInvalid("x", "Polyline2D requires at least 2 coordinates.");
            }

         // The flag is tested as a bit mask, so it still takes effect when combined with other
         // flags.
         bool addPointToClose
            = (creationFlags & PolylineCreationFlags.AddPointToClose)
            == PolylineCreationFlags.AddPointToClose;

         if (addPointToClose)
            {
            m_points = new Point2D[pointCount + 1];
            }
         else
            {
            m_points = new Point2D[pointCount];
            }

         for (int pointInd = 0; pointInd < pointCount; ++pointInd)
            {
            m_points[pointInd] = new Point2D(x[pointInd], y[pointInd]); 
            }

         if (addPointToClose)
            {
            // Reusing the first point makes StartPoint equal EndPoint, so IsClosed reports true
            // for any closed result of 3 or more points.
            m_points[pointCount] = m_points[0];
            }

         // This must run last, after m_points is fully filled, because cache building reads the
         // vertices.
         FinishConstruction();
         }


      /// <summary>
      /// Create a polyline from an array of points.
      /// </summary>
      public Polyline2D(Point2D[] point, PolylineCreationFlags creationFlags)
         {
         // The points are copied into a new array, so later changes to the caller's array do not
         // affect this polyline.
         int pointCount = point.Length;

         if (pointCount < 2)
            {
            ExceptionHelper.ThrowArgumentInvalid("point", "Polyline2D requires at least 2 coordinates.");
            }

         bool addPointToClose
            = (creationFlags & PolylineCreationFlags.AddPointToClose)
            == PolylineCreationFlags.AddPointToClose;

         if (addPointToClose)
            {
            m_points = new Point2D[pointCount + 1];
            }
         else
            {
            m_points = new Point2D[pointCount];
            }

         for (int pointInd = 0; pointInd < pointCount; ++pointInd)
            {
            m_points[pointInd] = point[pointInd];
            }

         if (addPointToClose)
            {
            m_points[pointCount] = m_points[0];
            }

         FinishConstruction();
         }


      /// <summary>
      /// Reads the layout that ToXml writes: a Polyline2D element whose children are each parsed by
      /// Point2D.New until the end tag. No closing point is added, because a closed polyline's XML
      /// already lists its repeated last point. Fewer than 2 children throws through the
      /// constructor.
      /// </summary>
      public static Polyline2D New(XmlReader reader)
         {
         Geometric.CheckAtElementType(reader, "Polyline2D");

         reader.ReadStartElement();

         List<Point2D> pointList = new List<Point2D>();

         while (reader.NodeType != XmlNodeType.EndElement)
            {
            pointList.Add(Point2D.New(reader));
            }

         reader.ReadEndElement();

         return new Polyline2D(pointList.ToArray(), PolylineCreationFlags.None);
         }


      private void FinishConstruction()
         {
         CacheManager.ManageCaches(this);
         }



      public override bool Equals(object other)
         {
         // Passes zero tolerances, so equality is exact, segment by segment; a non-polyline
         // argument gives false.
         return Equals(other as Polyline2D, 0.0, 0.0);
         }


      public override int GetHashCode()
         {
         int pointCount = PointCount;

         int hashCode = 11;
         hashCode = hashCode * 17 + pointCount;

         // Samples about every quarter of the vertices, which keeps the cost bounded for long
         // polylines. For example, 10 points give a step of 2 and hash indices 0, 2, 4, 6 and 8; 3
         // points give max(0,1)=1, so every point is hashed.
         int everyNthPoint = Math.Max(pointCount / 4, 1);

         for (int pointInd = 0; pointInd < pointCount; pointInd += everyNthPoint)
            {
            hashCode = hashCode * 17 + m_points[pointInd].GetHashCode();
            }

         return hashCode;
         }


      /// <summary>
      /// Builds the caches.
      /// </summary>
      public override void BuildCaches()
         {
         // Asking for index 0 forces both lazy caches to be built. Segments are built first, since
         // the length cache reads them.
         Segment(0);
         LengthBeforeSegment(0);

         base.BuildCaches();
         }

      public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
         {
         Polyline2D otherPolyline = other as Polyline2D;

         if (otherPolyline == null)
            {
            return false;
            }

         int segmentCount = SegmentCount;

         if (segmentCount != otherPolyline.SegmentCount)
            {
            return false;
            }

         // Segments are compared in order, so a reversed copy of the same path is not equal, and
         // neither is a polyline that has a different segment count.
         for (int segmentInd = 0; segmentInd < segmentCount; ++segmentInd)
            {
            if (!Segment(segmentInd).Equals(otherPolyline.Segment(segmentInd), proportionalTolerance, absoluteTolerance))
               {
               return false;
               }
            }

         return true;
         }


      public override string ToXml(int significantFigures)
         {
         System.Text.StringBuilder xmlBuilder = new System.Text.StringBuilder();

         xmlBuilder.Append("<Polyline2D>");

         // Every stored vertex is written, including a closing duplicate, so New rebuilds the same
         // point count.
         foreach (Point2D point in m_points)
            {
            xmlBuilder.Append(point.ToXml(significantFigures));
            }

         xmlBuilder.Append("</Polyline2D>");

         return xmlBuilder.ToString();
         }


      public override BoundingBox2D BoundingBox()
         {
         BoundingBox2D isectBoundingBox = null;

         int pointCount = PointCount;

         for (int pointInd = 0; pointInd < pointCount; ++pointInd)
            {
            Point2D point = Point(pointInd);

            // Starts with a zero-size box at the first vertex and grows it to include each point.
            // The result is never null, because there are always at least 2 points.
            if (isectBoundingBox == null)
               {
               isectBoundingBox = new BoundingBox2D(point, point);
               }
            else
               {
               isectBoundingBox = isectBoundingBox.ExpandedToInclude(point);
               }
            }

         return isectBoundingBox;
         }


      protected override Geometric2D InternalTransformed(Bentley.GeometryNET.DTransform3d transform)
         {
         int pointCount = PointCount;
         Point2D[] point = new Point2D[pointCount];

         for (int pointInd = 0; pointInd < pointCount; ++pointInd)
            {
            point[pointInd] = Point(pointInd).Transformed(transform);
            }

         // The vertex array already contains any closing point, so no flag is needed to keep a
         // closed polyline closed.
         return new Polyline2D(point, PolylineCreationFlags.None);
         }


      protected override CurvePrimitive BuildCurvePrimitive()
         {
         return BGConverter.ToBGCurvePrimitive(this);
         }


      protected override Point2D BuildStartPoint()
         {
         return m_points[0];
         }


      protected override Point2D BuildEndPoint()
         {
         return m_points[PointCount - 1];
         }


      /// <summary>
      /// Curve type
      /// </summary>
      public override Curve2DType CurveType
         {
         get { return Curve2DType.Polyline2D; }
         }

      public override double Length()
         {
         // The final entry of the cumulative length cache is the total length.
         return LengthBeforeSegment(SegmentCount);
         }

      /// <summary>
      /// Determines whether the curve is closed.
      /// </summary>
      public override bool IsClosed(double proportionalTolerance, double absoluteTolerance)
         {
         // A single segment is never reported as closed, even if its two endpoints coincide.
         if (PointCount <= 2)
            {
            return false;
            }

         return StartPoint.Equals(EndPoint, proportionalTolerance, absoluteTolerance);
         }


      protected override Curve2D InternalReversed()
         {
         int pointCount = PointCount;
         Point2D[] point = new Point2D[pointCount];

         for (int pointInd = 0; pointInd < pointCount; ++pointInd)
            {
            // Point i goes to index count-1-i; with 4 points, 0 goes to 3 and 1 goes to 2.
            int mirroredPointInd = pointCount - pointInd - 1;
            point[mirroredPointInd] = Point(pointInd);
            }

         return new Polyline2D(point, PolylineCreationFlags.None);
         }


      internal override DPoint3d InternalClosestPoint(DPoint3d point, bool boundedAtStart, bool boundedAtEnd, out double fraction)
         {
         int bestSegmentIndex = -1;
         double bestDistance = Double.MaxValue;
         DPoint3d bestPoint = new DPoint3d();
         double bestSegmentFraction = 0.0;
         int segmentCount = SegmentCount;

         for (int segmentInd = 0; segmentInd < segmentCount; ++segmentInd)
            {
            bool isFirstSegment = segmentInd == 0;
            bool isLastSegment = segmentInd == segmentCount - 1;
            // Only the polyline's own open ends can be left unbounded. The first segment's start
            // follows boundedAtStart, the last segment's end follows boundedAtEnd, and every
            // interior end is bounded. With one segment, both flags pass straight through.
            bool boundedAtSegmentStart = boundedAtStart || !isFirstSegment;
            bool boundedAtSegmentEnd = boundedAtEnd || !isLastSegment;

            LineSegment2D segment = Segment(segmentInd);

            double segmentFraction;
            DPoint3d segmentClosestPoint = segment.InternalClosestPoint(point, boundedAtSegmentStart, boundedAtSegmentEnd, out segmentFraction);
            double segmentDistance = segmentClosestPoint.Distance(point);

            // The strict less-than keeps the earlier segment on ties, so a point nearest a shared
            // vertex is reported on the earlier segment at segment fraction 1.
            if (segmentDistance < bestDistance)
               {
               bestDistance = segmentDistance;
               bestSegmentIndex = segmentInd;
               bestSegmentFraction = segmentFraction;
               bestPoint = segmentClosestPoint;
               }
            }

         // Converts to an arc-length fraction of the whole curve. For example, with segment
         // lengths 3 and 1 and the best point at 0.5 on segment 1, this gives (3+0.5*1)/4 = 0.875.
         fraction = SegmentFractionToFraction(bestSegmentIndex, bestSegmentFraction);
         return bestPoint;
         }


      protected override Curve2D InternalPortion(double startFraction, double endFraction)
         {
         // An empty portion is returned as null rather than as a zero-length curve.
         if (startFraction == endFraction)
            {
            return null;
            }

         if (startFraction > endFraction)
            {
            // The reversed request is answered by taking the forward portion through Portion and
            // reversing it.
            return Portion(endFraction, startFraction).Reversed();
            }

         double startSegmentFraction;
         int startSegmentIndex = FractionToSegmentFraction(startFraction, out startSegmentFraction);

         double endSegmentFraction;
         int endSegmentIndex = FractionToSegmentFraction(endFraction, out endSegmentFraction);

         List<Point2D> pointList = new List<Point2D>(endSegmentIndex - startSegmentIndex + 2);

         // For example, with segment lengths 3, 1 and 2 and the portion from 0.25 to 0.75 (lengths
         // 1.5 to 4.5), the start is segment 0 at 0.5 and the end is segment 2 at 0.25. The list
         // gets the cut point, the end of segment 0, the end of segment 1 and the final cut point.
         for (int segmentIndex = startSegmentIndex; segmentIndex <= endSegmentIndex; ++segmentIndex)
            {
            LineSegment2D segment = Segment(segmentIndex);
            bool isFirstSegmentInPortion = (segmentIndex == startSegmentIndex);
            bool isLastSegmentInPortion = (segmentIndex == endSegmentIndex);

            if (isFirstSegmentInPortion)
               {
               pointList.Add(segment.PointAtFraction(startSegmentFraction));
               if (isLastSegmentInPortion)
                  {
                  pointList.Add(segment.PointAtFraction(endSegmentFraction));
                  break;
                  }
               else
                  {
                  pointList.Add(segment.EndPoint);
                  }
               }
            else if (isLastSegmentInPortion)
               {
               pointList.Add(segment.PointAtFraction(endSegmentFraction));
               }
            else
               {
               pointList.Add(segment.EndPoint);
               }
            }

         // A cut that falls exactly on a vertex gives the same point as that segment's EndPoint.
         // Removing repeats leaves 2 points, which become a LineSegment2D, or fewer, which give
         // null; otherwise the result is a polyline.
         pointList.RemoveAdjacentDuplicates();

         if (pointList.Count < 2)
            {
            return null;
            }

         else if (pointList.Count == 2)
            {
            return new LineSegment2D(pointList[0], pointList[1]);
            }

         else
            {
            return new Polyline2D(pointList.ToArray(), PolylineCreationFlags.None);
            }
         }


      public override Polyline2D ToPolyline(double maxError)
         {
         // A polyline is already exact, so maxError is not needed and the same object is returned.
         return this;
         }


      /// <summary>
      /// Unit tangent at the end of the curve.
      /// </summary>
      public override Vector2D EndUnitTangent
         {
         get
            {
            return Segment(SegmentCount - 1).EndUnitTangent;
            }
         }


      /// <summary>
      /// Unit tangent at the start of the curve.
      /// </summary>
      public override Vector2D StartUnitTangent
         {
         get
            {
            return Segment(0).StartUnitTangent;
            }
         }


      /// <summary>
      /// Point at specified fraction along the curve.
      /// </summary>
      public override Point2D PointAtFraction(double fraction)
         {
         double segmentFraction;
         int segmentIndex = FractionToSegmentFraction(fraction, out segmentFraction);
         LineSegment2D segment = Segment(segmentIndex);

         return segment.PointAtFraction(segmentFraction);
         }


      /// <summary>
      /// Point, tangent and curvature at specified fraction along the curve.
      /// </summary>
      public override CurvePointDetails2D PointDetailsAtFraction(double fraction)
         {
         double segmentFraction;
         // At an interior vertex, the earlier segment is chosen at fraction 1, so the tangent
         // there is the incoming segment's direction.
         int segmentIndex = FractionToSegmentFraction(fraction, out segmentFraction);
         LineSegment2D segment = Segment(segmentIndex);

         Point2D point = segment.PointAtFraction(segmentFraction);
         // Every segment is straight, so the segment's direction is its tangent at any fraction.
         Vector2D tangent = segment.StartUnitTangent;

         return new CurvePointDetails2D(point, fraction, tangent, this);
         }


      /// <summary>
      /// Return intersection points with a segment
      /// </summary>
      /// <param name="segment">Query segment</param>
      /// <returns>List of interesction points.</returns>
      public override List<Point2D> IntersectionPoints(LineSegment2D segment)
         {
         // Stays null when no segment intersects, so callers get null rather than an empty list.
         List<Point2D> point = null;

         for (int segmentInd = 0, segmentCount = SegmentCount; segmentInd < segmentCount; ++segmentInd)
            {
            Point2D myPoint = Segment(segmentInd).Intersection(segment);

            if (myPoint != null)
               {
               if (point == null)
                  {
                  // Avoid allocating a list if we never find any intersection points
                  point = new List<Point2D>();
                  }
               point.Add(myPoint);
               }
            }

         // A hit on a vertex shared by two segments is found by both segments, so duplicates are
         // removed.
         if (point != null && point.Count > 1)
            {
            point.RemoveDuplicates();
            }

         return point;
         }


      /// <summary>
      /// The point at the specified index.
      /// </summary>
      public Point2D Point(int index)
         {
         if (index < 0 || index >= PointCount)
            {
            ExceptionHelper.ThrowArgumentInvalid("index", "Index must be non-negative and less than PointCount");
            }

         return m_points[index];
         }


      /// <summary>
      /// Point count
      /// </summary>
      public int PointCount
         {
         get
            {
            return m_points.Length;
            }
         }

      /// <summary>
      /// A lazily built cache with one LineSegment2D per pair of consecutive vertices.
      /// </summary>
      LineSegment2D[] m_cachedSegments;

      public LineSegment2D Segment(int index)
         {
         if (index < 0 || index >= SegmentCount)
            {
            ExceptionHelper.ThrowArgumentInvalid("index", "Index must be non-negative and less than SegmentCount.");
            }

         if (m_cachedSegments == null)
            {
            int segmentCount = PointCount - 1;
            LineSegment2D[] segment = new LineSegment2D[segmentCount];

            for (int segmentInd = 0;segmentInd < segmentCount;++segmentInd)
               {
               segment[segmentInd] = new LineSegment2D(Point(segmentInd), Point(segmentInd + 1));
               }

            // Two threads may both build an array. Only the first one is stored, and every caller
            // reads the stored array; the other array is discarded, and both arrays describe the
            // same segments.
            Interlocked.CompareExchange(ref m_cachedSegments, segment, null);
            }

         return m_cachedSegments[index];
         }


      /// <summary>
      /// Segment count
      /// </summary>
      public int SegmentCount
         {
         get
            {
            return m_points.Length - 1;
            }
         }

      private int FractionToSegmentFraction(double polylineFraction, out double segmentFraction)
         {
         // Finds the segment whose cumulative length range holds the target, using a binary search
         // over the length cache. Fractions below 0 fall into the first segment and fractions
         // above 1 into the last, which gives a segment fraction outside [0,1] on that segment.
         double lengthAlongPolyline = polylineFraction * Length();

         // bisection algorithm
         int upperIndex = SegmentCount - 1;
         int lowerIndex = 0;

         // The first and last segments are resolved directly; the loop below runs only for a
         // target inside an interior segment.
         if (LengthBeforeSegment(lowerIndex + 1) >= lengthAlongPolyline)
            {
            upperIndex = lowerIndex;
            }

         else if (LengthBeforeSegment(upperIndex) < lengthAlongPolyline)
            {
            lowerIndex = upperIndex;
            }

         else
            {
            // The target stays between LengthBeforeSegment(lowerIndex) and
            // LengthBeforeSegment(upperIndex), so the range shrinks and the loop ends. For
            // example, with cumulative lengths 0,1,2,3,4 and a target of 2.5, middle 1 moves
            // lowerIndex to 1, then middle 2 sets both indices to 2, giving a segment fraction of
            // 0.5.
            while (lowerIndex < upperIndex)
               {
               int middleIndex = (upperIndex + lowerIndex) / 2;

               if (LengthBeforeSegment(middleIndex) > lengthAlongPolyline)
                  {
                  upperIndex = middleIndex;
                  }
               else if (LengthBeforeSegment(middleIndex + 1) >= lengthAlongPolyline)
                  {
                  lowerIndex = middleIndex;
                  upperIndex = middleIndex;
                  }
               else
                  {
                  lowerIndex = middleIndex;
                  }
               }
            }

         segmentFraction = (lengthAlongPolyline - LengthBeforeSegment(lowerIndex)) / SegmentLength(lowerIndex);
         return lowerIndex;
         }


      private double SegmentFractionToFraction(int segmentIndex, double segmentFraction)
         {
         // Inverse of FractionToSegmentFraction: the cumulative length before the segment plus the
         // part within it, divided by the total length.
         double length = LengthBeforeSegment(segmentIndex) + (segmentFraction * SegmentLength(segmentIndex));
         return length / Length();
         }


      /// <summary>
      /// Entry i is the length of all segments before segment i, and the extra last entry is the
      /// total. For example, vertices (0,0), (3,0) and (3,4) give [0, 3, 7].
      /// </summary>
      double[] m_cachedLengthBeforeSegment;

      private double LengthBeforeSegment(int segmentIndex)
         {
         // The index may equal SegmentCount, so that the total length can be read.
         if (segmentIndex < 0 || segmentIndex > SegmentCount)
            {
            ExceptionHelper.ThrowArgumentInvalid("index", "Index must be non-negative and no more than SegmentCount.");
            }

         if (m_cachedLengthBeforeSegment == null)
            {
            int segmentCount = SegmentCount;
            double[] lengthBeforeSegment = new double[segmentCount + 1];  // last element gets total length

            double lengthAlongPoly = 0.0;
            for (int segmentInd = 0; segmentInd < segmentCount; ++segmentInd)
               {
               lengthBeforeSegment[segmentInd] = lengthAlongPoly;
               lengthAlongPoly += Segment(segmentInd).Length();
               }
            lengthBeforeSegment[segmentCount] = lengthAlongPoly;

            // Published like the segment cache, so concurrent builders read the same array.
            Interlocked.CompareExchange(ref m_cachedLengthBeforeSegment, lengthBeforeSegment, null);
            }

         return m_cachedLengthBeforeSegment[segmentIndex];
         }


      private double SegmentLength(int segmentIndex)
         {
         // Taken from the cumulative length cache, so segment lengths are not measured again.
         return LengthBeforeSegment(segmentIndex + 1) - LengthBeforeSegment(segmentIndex);
         }
      }
   }
