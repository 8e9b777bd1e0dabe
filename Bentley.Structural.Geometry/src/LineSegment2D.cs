/*
 * Represents a 2D straight segment whose only stored geometry is a DSegment3d, which the length,
 * fraction, closest-point, transform and intersection code read directly. Each constructor ends by
 * registering the instance with CacheManager. Start and end points come from the base class, built
 * from m_segment through BuildStartPoint and BuildEndPoint unless the Point2D constructor seeded
 * them. Transforms leave this segment unchanged and build new segments from the transformed end
 * coordinates. Explicit ILineSegment2D members forward to the typed public methods through
 * SC.Cast. Segment intersection solves a 2x2 system, re-solves from the nearer end, then filters
 * by fraction range and snaps exactly shared endpoints.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Xml;
using Bentley.Structural.GeometryApi1;
using Bentley.GeometryNET;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
    public class LineSegment2D : Curve2D<LineSegment2D>, ILineSegment2D
    {
        /// <summary>
        /// The segment's geometry, read by every computation here and returned unchanged by
        /// ToDSegment3d. Constructors that take DPoint3d or DSegment3d values keep only their X and
        /// Y.
        /// </summary>
        private DSegment3d m_segment;

        #region IGeometric implementation
        /// <summary>
        /// Each explicit interface member forwards to the typed public method of the same name.
        /// SC.Cast turns interface-typed arguments into the concrete types those methods take.
        /// </summary>
        IVector2D ILineSegment2D.Vector() { return Vector(); }
        IVector2D ILineSegment2D.UnitVector() { return UnitVector(); }
        IVector2D ILineSegment2D.UnitVectorCCW() { return UnitVectorCCW(); }
        ILineSegment2D ILineSegment2D.Translated(IVector2D distance) { return Translated(SC.Cast(distance)); }
        ILineSegment2D ILineSegment2D.RotatedAbout(IPoint2D center, double angle) { return RotatedAbout(SC.Cast(center), angle); }
        ILineSegment2D ILineSegment2D.Rotated(double angle) { return Rotated(angle); }
        ILineSegment2D ILineSegment2D.MirroredAboutYAxis() { return MirroredAboutYAxis(); }
        ILineSegment2D ILineSegment2D.Scaled(double scaleFactor) { return Scaled(scaleFactor); }
        ILineSegment2D ILineSegment2D.SnappedToLine(ILineSegment2D line) { return SnappedToLine(SC.Cast(line)); }
        IPoint2D ILineSegment2D.Intersection(ILineSegment2D otherSegment) { return Intersection(SC.Cast(otherSegment)); }
        IPoint2D ILineSegment2D.Intersection(ILineSegment2D otherSegment, out double thisFraction, out double otherFraction) { return Intersection(SC.Cast(otherSegment), out thisFraction, out otherFraction); }
        ILineSegment2D ILineSegment2D.Reversed() { return Reversed(); }
        ILineSegment2D ILineSegment2D.Portion(double startFraction, double endFraction) { return Portion(startFraction, endFraction); }
        #endregion

        /// <summary>
        /// Hands the caller's Point2D instances to the base as the cached start and end points, so
        /// StartPoint and EndPoint need not be rebuilt through BuildStartPoint and BuildEndPoint.
        /// </summary>
        public LineSegment2D(Point2D pt0, Point2D pt1) 
        {
            m_segment = new DSegment3d(pt0.ToDPoint3d(), pt1.ToDPoint3d());
            SetCachedStartPoint(pt0);
            SetCachedEndPoint(pt1);
            FinishConstruction();
        }

        /// <summary>
        /// The chained Point2D constructor runs first and already sets m_segment, seeds the cached
        /// points and calls FinishConstruction. This body then rebuilds m_segment from the raw
        /// coordinates and calls FinishConstruction once more.
        /// </summary>
        public LineSegment2D(double x0, double y0, double x1, double y1) : this(new Point2D(x0, y0), new Point2D(x1, y1))
        {
            m_segment = new DSegment3d(x0, y0, x1, y1);
            FinishConstruction();
        }

        public LineSegment2D(DPoint3d startPoint, DPoint3d endPoint)
        {
            // Z is forced to 0, so any Z that a transform gives the points is discarded and the
            // segment stays in the XY plane.
            startPoint.Z = 0;
            endPoint.Z = 0;
            m_segment = new DSegment3d(startPoint, endPoint);
            FinishConstruction();
        }

        public LineSegment2D(DSegment3d lineSegment)
        {
            // Only X and Y of each end are copied, so any Z in the source segment is dropped.
            m_segment = new DSegment3d(lineSegment.StartPoint.X, lineSegment.StartPoint.Y, lineSegment.EndPoint.X, lineSegment.EndPoint.Y);
            FinishConstruction();
        }
        
        //
        // Static methods
        //
        public static LineSegment2D New(XmlReader reader)
        {
            // The reader must be positioned on a LineSegment2D element. Its children are read as
            // two Point2D elements in start-then-end order, the same layout ToXml writes.
            Geometric.CheckAtElementType(reader, "LineSegment2D");

            reader.ReadStartElement();
            Point2D startPoint = Point2D.New(reader);
            Point2D endPoint = Point2D.New(reader);
            reader.ReadEndElement();
            return new LineSegment2D(startPoint, endPoint);
        }

        //
        // Construction
        //

        void FinishConstruction()
        {
            // Each constructor calls this after setting m_segment, so CacheManager receives an
            // instance whose geometry is already in place.
            CacheManager.ManageCaches(this);
        }

        //
        // Override
        //
        public override bool Equals(object other)
        {
            // Exact comparison with both tolerances 0. A non-LineSegment2D becomes null through
            // the as cast, and the overload returns false for it.
            return Equals(other as LineSegment2D, 0, 0);
        }

        public override int GetHashCode()
        {
            // Combines the exact X and Y of both ends with seed 11 and multiplier 17. Z is left
            // out, and arithmetic overflow wraps in C#'s default unchecked context.
            int h = 11;
            h = h * 17 + m_segment.StartPoint.X.GetHashCode();
            h = h * 17 + m_segment.StartPoint.Y.GetHashCode();
            h = h * 17 + m_segment.EndPoint.X.GetHashCode();
            h = h * 17 + m_segment.EndPoint.Y.GetHashCode();
            return h;
        }

        public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
        {
            LineSegment2D otherLineSegment = other as LineSegment2D;
            if (null == otherLineSegment)
                return false;

            // Both ends must match within tolerance at the same positions, so a reversed copy is
            // unequal. The direction vectors must then also point the same way and match.
            if ((StartPoint.Equals(otherLineSegment.StartPoint, proportionalTolerance, absoluteTolerance)) &&
                (EndPoint.Equals(otherLineSegment.EndPoint, proportionalTolerance, absoluteTolerance)))
            {
                Vector2D vector = Vector();
                Vector2D otherVector = otherLineSegment.Vector();
                // A dot product of 0 or less rejects opposite directions and also any zero-length
                // vector, so a segment from a point to itself never equals anything, not even
                // itself.
                if (vector.DotProduct(otherVector) <= 0)
                {
                    return false;
                }
                return vector.Equals(otherVector, proportionalTolerance, absoluteTolerance);
            }

            return false;
        }

        public override string ToXml(int significantFigures)
        {
            StringBuilder xmlBuilder = new StringBuilder();

            // Start and end points are written in that order, matching what New reads back.
            xmlBuilder.Append(@"<LineSegment2D>");
            xmlBuilder.Append(StartPoint.ToXml(significantFigures));
            xmlBuilder.Append(EndPoint.ToXml(significantFigures));
            xmlBuilder.Append(@"</LineSegment2D>");
           
            return xmlBuilder.ToString();
        }

        public override BoundingBox2D BoundingBox()
        {
            return new BoundingBox2D(this);
        }

        protected override Geometric2D InternalTransformed(DTransform3d transform) 
        {
            // Transforming only the two ends is enough, because an affine transform maps a
            // straight segment onto the straight segment between the mapped ends.
            DPoint3d pt0 = transform * m_segment.StartPoint;
            DPoint3d pt1 = transform * m_segment.EndPoint;

            return new LineSegment2D(pt0, pt1);
        }

        protected override Geometric2D InternalMirroredAboutYAxis() 
        {
            // Negating X of both ends mirrors about the Y axis while keeping start and end in
            // their roles; for example, (1,2)-(3,4) becomes (-1,2)-(-3,4).
            return new LineSegment2D(-m_segment.StartPoint.X, m_segment.StartPoint.Y, -m_segment.EndPoint.X, m_segment.EndPoint.Y);
        }

        protected override Geometric2D InternalScaled(double scaleFactor) 
        {
            // Scaling multiplies both ends, so it is about the origin, not the midpoint:
            // (1,1)-(2,1) scaled by 2 becomes (2,2)-(4,2).
            DPoint3d pt0 = m_segment.StartPoint * scaleFactor;
            DPoint3d pt1 = m_segment.EndPoint * scaleFactor;
            return new LineSegment2D(pt0, pt1);
        }

        protected override Geometric2D InternalTranslated(Vector2D distance)
        {
            DVector3d dVector = distance.ToDVector3d();
            // The same offset moves both ends, so direction and length are unchanged.
            DPoint3d pt0 = m_segment.StartPoint + dVector;
            DPoint3d pt1 = m_segment.EndPoint + dVector;
            return new LineSegment2D(pt0, pt1);
        }

        protected override CurvePrimitive BuildCurvePrimitive()
        {
            return BGConverter.ToBGCurvePrimitive(this);
        }

        protected override Point2D BuildStartPoint()
        {
            // Builds a fresh Point2D from m_segment's start; BuildEndPoint below does the same for
            // the end.
            return new Point2D(m_segment.StartPoint);
        }

        protected override Point2D BuildEndPoint()
        {
            return new Point2D(m_segment.EndPoint);
        }

        //
        // Curve2D 
        //
        public override Curve2DType CurveType 
        {
            get { return Curve2DType.LineSegmentType; }
        }

        public override bool IsClosed(double proportionalTolerance, double absoluteTolerance)
        {
            // A segment counts as open whatever the tolerances, even when its ends coincide.
            return false;
        }

        public override double Length()
        {
            return m_segment.Length;
        }

        protected override Curve2D InternalReversed()
        {
            // Swapping the ends produces a new segment; this one is unchanged.
            return new LineSegment2D(this.EndPoint, this.StartPoint);
        }

        public override Polyline2D ToPolyline(double maxError)
        {
            // maxError only feeds the debug check, because the two end points already reproduce
            // the segment exactly.
            Debug.Assert(maxError >= 0);

            return new Polyline2D(new Point2D[] { StartPoint, EndPoint }, PolylineCreationFlags.None);
        }

        #region Intersections
        /// <summary>
        /// The intersection of the line segment with another line segment.
        /// </summary>
        public override List<Point2D> IntersectionPoints(LineSegment2D segment)
        {
            // Returns null rather than an empty list when Intersection finds no point within both
            // segments; otherwise it returns a one-element list.
            Point2D intersectionPoint = Intersection(segment);
            if (null == intersectionPoint)
            {
                return null;
            }

            return new List<Point2D>(1) { intersectionPoint };
        }
        #endregion

        //
        // Analysis
        //
        internal override DPoint3d InternalClosestPoint(DPoint3d point, bool boundedAtStart, bool boundedAtEnd, out double fraction) 
        {
            // The library call clamps only when both ends are bounded. With one bounded end, the
            // call runs unbounded and the bounded side is clamped below. Example: bounded at start
            // only, a fraction of -0.3 becomes 0 and StartPoint is returned, while 1.4 is kept and
            // yields a point on the extension past the end.
            bool boundedAtBoth = boundedAtStart && boundedAtEnd;
            DPoint3d closestPoint;
            
            m_segment.ClosestFractionAndPointXY(point, boundedAtBoth, out fraction, out closestPoint);
            if (fraction < 0)
            {
                if (boundedAtStart)
                {
                    fraction = 0;
                    return m_segment.StartPoint;
                }
            }
            if (fraction > 1)
            {
                if (boundedAtEnd)
                {
                    fraction = 1;
                    return m_segment.EndPoint;
                }
            }
            
            return closestPoint;
        }

        //
        // Curve Details
        //
        public override CurvePointDetails2D PointDetailsAtFraction(double fraction) 
        {
            DVector3d dir;
            DPoint3d pt = m_segment.PointAtFraction(fraction, out dir);
            // The success result is ignored, so for a zero-length segment the direction is
            // whatever the library leaves after a failed normalization.
            dir.TryNormalizeInPlace();
            return new CurvePointDetails2D(pt, fraction, dir, this);
        }

        //
        // Properties
        //
        public override Vector2D EndUnitTangent
        {
            // A straight segment has a single tangent, so both end tangents equal UnitVector.
            get { return UnitVector(); }
        }

        public override Vector2D StartUnitTangent
        {
            get { return UnitVector(); }
        }

        public override Point2D PointAtFraction(double fraction)
        {
            // The point is computed from m_segment on every call and passed, with its fraction, to
            // the base class's CachedPoint.
            return CachedPoint(fraction, m_segment.PointAtFraction(fraction));
        }
        #region BFunctions 

        protected override Curve2D InternalPortion(double startFraction, double endFraction)
        {
            // Fractions outside 0..1 extend the segment, and a startFraction above endFraction
            // reverses it. Example: on (0,0)-(4,0), Portion(0.75, 0.25) gives (3,0)-(1,0).
            DPoint3d pt0 = m_segment.PointAtFraction(startFraction);
            DPoint3d pt1 = m_segment.PointAtFraction(endFraction);
            return new LineSegment2D(new DSegment3d(pt0, pt1));
        }
        #endregion

        public DSegment3d ToDSegment3d() 
        {
            return m_segment; 
        }        

        public LineSegment2D SnappedToLine(LineSegment2D line)
        {
            // Each end is projected onto the infinite line through the other segment, so the
            // result lies on that line and keeps this segment's start-to-end order. Example:
            // (0,1)-(2,3) snapped to (0,0)-(10,0) gives (0,0)-(2,0).
            return new LineSegment2D(line.ClosestPointUnbounded(this.StartPoint), line.ClosestPointUnbounded(this.EndPoint));
        }

        public bool NearlyParallel(LineSegment2D otherSegment, double tolerance)
        {
            Vector2D unitVectorThis = UnitVector();
            Vector2D unitVectorOther = otherSegment.UnitVector();

            // For unit vectors, the cross product is the sine of the angle between them, so
            // tolerance bounds that sine. Opposite directions also count as parallel. Example:
            // segments 1 degree apart give about 0.01745.
            double xProd = unitVectorThis.CrossProduct(unitVectorOther);

            return Math.Abs(xProd) <= tolerance;
        }

        #region Operations

        public Vector2D Vector()
        {
            // Not normalized; its length equals Length().
            return EndPoint.Minus(StartPoint);
        }

        public Vector2D UnitVector()
        {
            return Vector().UnitVector();
        }

        public Vector2D UnitVectorCCW()
        {
            // Built with NormalVectorCCW from the unit vector; ShapeRightOfLine places its helper
            // box against this vector.
            return UnitVector().NormalVectorCCW();
        }
        public LineSegment2D Portion(double startFraction, double endFraction)
        {
            // The cast holds because InternalPortion always builds a LineSegment2D.
            return (LineSegment2D)InternalPortion(startFraction, endFraction);
        }

        public Point2D Intersection(LineSegment2D otherSegment)
        {
            double thisFraction;
            double otherFraction;
            return Intersection(otherSegment, out thisFraction, out otherFraction);
        }

        /// <summary>
        /// Solves baseA + fractionA*vectorA = baseB + fractionB*vectorB for the infinite lines,
        /// where each vector runs from start to end. If a first solution lies past the middle of a
        /// segment, that segment's base moves to its end point and the system is solved again. The
        /// fraction is then converted back to a start-based value. The output points are computed
        /// even when the solve fails, so callers must check the return value.
        /// </summary>
        private static bool IntersectXY(DSegment3d lineA, DSegment3d lineB, out double fractionA, out DPoint3d pointA, out double fractionB, out DPoint3d pointB)
        {
            DVector3d vectorA = new DVector3d(lineA.StartPoint, lineA.EndPoint);
            DVector3d vectorB = new DVector3d(lineB.StartPoint, lineB.EndPoint);
            DVector3d vectorC = new DVector3d(lineA.StartPoint, lineB.StartPoint);

            DPoint3d baseA = lineA.StartPoint;
            DPoint3d baseB = lineB.StartPoint;

            // Try to solve for scalar multiples of the direction vectors.
            double fractionA_;
            double fractionB_;
            // The rows are the X and Y parts of vectorA*fractionA - vectorB*fractionB = vectorC,
            // where vectorC runs from A's start to B's start.
            bool valid = Bentley.GeometryNET.Geometry.Solve2x2(out fractionA_, out fractionB_,
                               vectorA.X, -vectorB.X,
                               vectorA.Y, -vectorB.Y,
                               vectorC.X, vectorC.Y);

            fractionA = fractionA_;
            fractionB = fractionB_;

            if (valid)
            {
                // Perform a sanity check.  If the fractionA is reasonably larger than 0.5, then 
                // the participating side from the A line is the ending point.  Similarly for the fractionB
                // and the participating side from the B line.  Solve again using that participating ending
                // point.
                //
                // This happens in the CC case when two parallel lines are spread widely enough to  
                // differentiate between the starting or ending point. 
                //
                // For example, with A having ends (0,0) (1,0), B having ends (0.1, 1) (1.1, 1):
                //      - starting solution will be (0.1, 0) for A and (0.1, 1) for B
                //      - correct solution is (1, 0) for A and (1.1, 1) for B
                bool adjustedPointA = false;
                bool adjustedPointB = false;
                double cumulativeFractionA = 0;
                double cumulativeFractionB = 0;
                const double portionOfLength = 0.5;
                if (fractionA > portionOfLength)
                {
                    cumulativeFractionA = 1;
                    baseA = lineA.EndPoint;
                    adjustedPointA = true;
                }
                if (fractionB > portionOfLength)
                {
                    cumulativeFractionB = 1;
                    baseB = lineB.EndPoint;
                    adjustedPointB = true;
                }
                // Example: A (0,0)-(1,0) and B (0.8,-1)-(0.8,1) first give fractionA 0.8 and
                // fractionB 0.5, so only A's base moves, to (1,0). vectorD is then (-0.2,-1), and
                // the re-solve gives -0.2 and 0.5.
                if (adjustedPointA || adjustedPointB)
                {
                    DVector3d vectorD = new DVector3d(baseA, baseB);

                    // The second solve's success result replaces the first one's.
                    valid = Bentley.GeometryNET.Geometry.Solve2x2(out fractionA_, out fractionB_,
                                      vectorA.X, -vectorB.X,
                                      vectorA.Y, -vectorB.Y,
                                      vectorD.X, vectorD.Y);
                    // Adding 1 turns a fraction measured from the end point back into one measured
                    // from the start; in the example above, fractionA = 1 + (-0.2) = 0.8.
                    fractionA = cumulativeFractionA + fractionA_;
                    fractionB = cumulativeFractionB + fractionB_;
                }
            }
            
            
            // Get the intersection points.
            pointA = DPoint3d.Add(baseA, vectorA, fractionA_);
            // Both points use the local fraction from the last solve with the final base. In the
            // example, pointA is (1,0) + (-0.2)*(1,0) = (0.8,0).
            pointB = DPoint3d.Add(baseB, vectorB, fractionB_);
            
            return valid;            
        }

        /// <summary>
        /// A hit needs a successful solve with both fractions within 0..1 inclusive. Every miss
        /// returns null with both fractions set to 0, so fractions of 0 alone don't signal a hit at
        /// the starts.
        /// </summary>
        public Point2D Intersection(LineSegment2D otherSegment, out double thisFraction, out double otherFraction)
        {
            DSegment3d segmentA = m_segment;
            DSegment3d segmentB = otherSegment.m_segment;
            DPoint3d pointA, pointB;
            bool valid = IntersectXY(segmentA, segmentB, out thisFraction, out pointA, out otherFraction, out pointB);
            if (valid)
            {
                // Taking the min and max lets a single comparison on each side test both fractions
                // against the 0..1 range.
                double highFraction = Math.Max(thisFraction, otherFraction);
                double lowFraction = Math.Min(thisFraction, otherFraction);

                if (lowFraction < 0 || highFraction > 1)
                {
                    // Ignore any valid intersections if the fraction is not in appropriate limits.
                    thisFraction = 0;
                    otherFraction = 0;
                    return null;
                }
                else
                {
                    // Exact equality checks on the raw ends run in the order below. A shared
                    // endpoint overrides the solved point with that exact endpoint and with
                    // fractions of exactly 0 or 1.
                    DPoint3d a0 = segmentA.StartPoint;
                    DPoint3d a1 = segmentA.EndPoint;
                    DPoint3d b0 = segmentB.StartPoint;
                    DPoint3d b1 = segmentB.EndPoint;

                    // See if the segments share an endpoint.
                    if (a0 == b0)
                    {
                        thisFraction = 0;
                        otherFraction = 0;
                        return new Point2D(a0);
                    }
                    else if (a0 == b1)
                    {
                        thisFraction = 0;
                        otherFraction = 1;
                        return new Point2D(a0);
                    }
                    else if (a1 == b0)
                    {
                        thisFraction = 1;
                        otherFraction = 0;
                        return new Point2D(a1);
                    }
                    else if (a1 == b1)
                    {
                        thisFraction = 1;
                        otherFraction = 1;
                        return new Point2D(a1);
                    }

                    // Otherwise just return the intersection point.
                    return new Point2D(pointA);
                }
            }
            else
            {
                thisFraction = 0;
                otherFraction = 0;
                return null;
            }
        }

        /// <summary>
        /// Works on the infinite lines through both segments, so unlike Intersection, the point may
        /// lie outside either segment. Returns null when MathHelper reports no intersection.
        /// </summary>
        public Point2D LineIntersection(LineSegment2D otherLine)
        {
            double x1 = this.StartPoint.X;
            double y1 = this.StartPoint.Y;
            double x2 = this.EndPoint.X;
            double y2 = this.EndPoint.Y;
            double x3 = otherLine.StartPoint.X;
            double y3 = otherLine.StartPoint.Y;
            double x4 = otherLine.EndPoint.X;
            double y4 = otherLine.EndPoint.Y;
            double x5;
            double y5;
            bool valid = MathHelper.InfiniteLineIntersection(x1, y1, x2, y2, x3, y3, x4, y4, out x5, out y5);
            if (valid)
            {
                return new Point2D(x5, y5);
            }

            return null;
        }

        private int PointSorter(Point2D point1, Point2D point2)
        {
            // Orders points by their unbounded fraction along this segment, from the start side
            // first; points beyond either end sort before 0 or after 1.
            double fraction1 = this.FractionUnbounded(point1);
            double fraction2 = this.FractionUnbounded(point2);
            if (fraction1 < fraction2)
            {
                return -1;
            }
            else if (fraction1 == fraction2)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
#endregion
    }
}
