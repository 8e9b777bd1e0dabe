/*
 * Defines the abstract base for 2D shapes built from indexed surfaces, each with a perimeter and
 * holes. Area, section properties, containment and boolean operations run on a GeometryNET
 * CurveVector region that BGConverter builds from the shape. That region and the bounding box are
 * computed on first use and stored once through Interlocked.CompareExchange, so concurrent first
 * callers all get the first stored value. Offset and boolean results go back through
 * BGConverter.ToShape2D. Explicit IShape2D members forward to the public methods via SC.Cast and
 * SC.Cast1, and Shape2D<T> casts the base's Internal* results to the concrete shape type.
 */
using System;
using System.Collections.Generic;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
    public abstract class Shape2D : Geometric2D<Shape2D>, IShape2D
    {
        /// <summary>
        /// Null until BGCurveVector or SetCachedRegion stores a non-null region; nothing in this
        /// class clears it afterwards.
        /// </summary>
        private CurveVector m_cachedRegion;
        /// <summary>
        /// Filled once by BoundingBox from CalcBoundingBox, under the same first-writer-wins rule.
        /// </summary>
        private BoundingBox2D m_cachedBoundingBox;

        #region IShape2D implementation

        /// <summary>
        /// Each explicit IShape2D member forwards to the public member of the same name. SC.Cast
        /// converts single interface arguments, and SC.Cast1 converts lists to and from interface
        /// element types.
        /// </summary>
        Shape2DType IShape2D.ShapeType
        {
            get { return ShapeType; }
        }

        int IShape2D.SurfaceCount
        {
            get { return SurfaceCount; }
        }

        ISurface2D IShape2D.Surface(int index)
        {
            return Surface(index);
        }

        IShape2D IShape2D.Translated(IVector2D distance)
        {
            return Translated(SC.Cast(distance));
        }

        IShape2D IShape2D.RotatedAbout(IPoint2D center, double angle)
        {
            return RotatedAbout(SC.Cast(center), angle);
        }

        IShape2D IShape2D.Rotated(double angle)
        {
            return Rotated(angle);
        }

        IShape2D IShape2D.MirroredAboutYAxis()
        {
            return MirroredAboutYAxis();
        }

        IShape2D IShape2D.Scaled(double scaleFactor)
        {
            return Scaled(scaleFactor);
        }

        double IShape2D.Area()
        {
            return Area();
        }

        IShapeProperties2D IShape2D.Properties()
        {
            return Properties();
        }

        IShape2D IShape2D.Offset(double offsetDistance)
        {
            return Offset(offsetDistance);
        }

        IList<ILineSegment2D> IShape2D.CrossHatchLines(double angle, double spacing)
        {
            return SC.Cast1(CrossHatchLines(angle, spacing));
        }

        bool IShape2D.Contains(IPoint2D point)
        {
            return Contains(SC.Cast(point));
        }

        bool IShape2D.Contains(IPoint2D point, bool boundaryIsIn)
        {
            return Contains(SC.Cast(point), boundaryIsIn);
        }

        IList<IGeometric2D> IShape2D.Intersections(ICurve2D curve)
        {
            return SC.Cast1(Intersections(SC.Cast(curve)));
        }

        IList<ICurve2D> IShape2D.IntersectionCurves(ICurve2D curve)
        {
            return SC.Cast1(IntersectionCurves(SC.Cast(curve)));
        }

        IShape2D IShape2D.ShapeRightOfLine(ILineSegment2D line)
        {
            return ShapeRightOfLine(SC.Cast(line));
        }

        IShape2D IShape2D.Union(IShape2D otherShape)
        {
            return Union(SC.Cast(otherShape));
        }

        IShape2D IShape2D.Intersection(IShape2D otherShape)
        {
            return Intersection(SC.Cast(otherShape));
        }

        IShape2D IShape2D.Subtract(IShape2D shapeToSubtract)
        {
            return Subtract(SC.Cast(shapeToSubtract));
        }

        #endregion

        /// <summary>
        /// Surfaces are compared pairwise by index, so shapes holding the same surfaces in a
        /// different order are unequal. A null or non-Shape2D argument gives false.
        /// </summary>
        public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
        {
            Shape2D otherShape = other as Shape2D;
            if (otherShape == null)
            {
                return false;
            }

            int surfaceCount = SurfaceCount;
            if (surfaceCount != otherShape.SurfaceCount)
            {
                return false;
            }

            for (int ii = 0; ii < surfaceCount; ii++)
            {
                if (!Surface(ii).Equals(otherShape.Surface(ii), proportionalTolerance, absoluteTolerance))
                {
                    return false;
                }
            }

            return true;
        }

        public override void BuildCaches()
        {
            // Calls both lazy getters only to fill their caches; the returned values are
            // discarded.
            BGCurveVector(); // encourage the cache to be produced
            BoundingBox();
        }

        public override BoundingBox2D BoundingBox()
        {
            // If two threads miss the cache at once, both compute a box, but CompareExchange
            // stores only the first. Each thread returns the stored field rather than its own
            // result, so callers share one instance.
            if (m_cachedBoundingBox != null)
            {
                return m_cachedBoundingBox;
            }

            BoundingBox2D boundingBox = CalcBoundingBox();
            System.Threading.Interlocked.CompareExchange(ref m_cachedBoundingBox, boundingBox, null);
            return m_cachedBoundingBox;
        }

        /// <summary>
        /// May run more than once under a race; only one result is kept.
        /// </summary>
        protected abstract BoundingBox2D CalcBoundingBox();

        //
        // General
        //
        public abstract Shape2DType ShapeType { get; }

        /// <summary>
        /// A geometrical representation of the Shape2D object, converted to Bentley's .NET CurveVector format.
        /// </summary>
        public Bentley.GeometryNET.CurveVector BGCurveVector()
        {
            if (m_cachedRegion != null)
            {
                return m_cachedRegion;
            }
            // When BGConverter returns null, nothing is stored and the conversion is retried on
            // the next call. The methods below treat a null region as a shape they cannot work on.
            SetCachedRegion(BGConverter.ToBGCurveVector(this));
            return m_cachedRegion;
        }

        internal void SetCachedRegion(Bentley.GeometryNET.CurveVector region)
        {
            // Stores the region only if none is cached yet; a later call with a different region
            // is ignored.
            System.Threading.Interlocked.CompareExchange(ref m_cachedRegion, region, null);
        }

        //
        // Shape Details
        //
        /// <summary>
        /// Calculate the total area of the shape 
        /// </summary>
        public double Area()
        {
            Bentley.GeometryNET.CurveVector boundary = BGCurveVector();
            if (null == boundary)
            {
                return 0;
            }

            DPoint3d centroid;
            double area;
            // Only the area is used and the centroid output is discarded. A shape without a region
            // reports area 0.
            boundary.CentroidAreaXY(out centroid, out area);
            return area;
        }

        public abstract Surface2D Surface(int index);

        public abstract int SurfaceCount { get; }

        public ShapeProperties2D Properties()
        {
            Bentley.GeometryNET.CurveVector boundary = BGCurveVector();
            if (null == boundary)
            {
                // Without a region, properties are built from DMatrix4d.Zero rather than returning
                // null.
                return new ShapeProperties2D(DMatrix4d.Zero);
            }

            DMatrix4d allProperties;
            // The library fills a 4x4 matrix of area moment products for the region, and
            // ShapeProperties2D is built from it.
            boundary.ComputeSecondMomentAreaProducts(out allProperties);

            return new ShapeProperties2D(allProperties);
        }

        /// <summary>
        /// Offset a 2D shape by a specific amount.  
        /// </summary>
        public Shape2D Offset(double offsetDistance)
        {
            // Both values are passed unchanged to every AreaOffset call made through
            // OffsetCurveIntoCurveVector.
            const double arcRadians = 2 * Math.PI;
            const double joinRadians = 1.6;

            // Possible scenarios:
            //   - Missing perimeter or any hole perimeters: invalid to not have those properly defined so return null
            //   - Offset distance would completely erase the shape, resulting in a null/empty boundary: return null
            //   - Finally, return the calculated result

            CurveVector boundary = BGCurveVector();
            // The region is fetched only so that a shape that cannot be converted returns null;
            // the offset itself is rebuilt surface by surface from the perimeter and hole curves.
            if (null == boundary)
            {
                return null;
            }

            CurveVector resultBoundary = null;

            int surfaceCount = SurfaceCount;
            for (int surfaceIndex = 0; surfaceIndex < surfaceCount; surfaceIndex++)
            {
                Surface2D surface = Surface(surfaceIndex);

                // Offset the entire perimeter.
                Curve2D perimeter = surface.Perimeter;                
                // The perimeter is offset by offsetDistance. When that returns null, the whole
                // surface, holes included, contributes nothing.
                CurveVector perimeterZero = OffsetCurveIntoCurveVector(perimeter, offsetDistance, arcRadians, joinRadians);
                if (null != perimeterZero)
                {
                    // Offset the holes, if any, by the same amount.
                    CurveVector surfaceBoundary = perimeterZero;
                    int holeCount = surface.HoleCount;
                    for (int holeIndex = 0; holeIndex < holeCount; holeIndex++)
                    {
                        Curve2D hole = surface.HolePerimeter(holeIndex);

                        // Each hole is offset as a standalone outer region, so its distance is
                        // negated to move it the opposite way from the perimeter.
                        CurveVector holeZero = OffsetCurveIntoCurveVector(hole, -offsetDistance, arcRadians, joinRadians);
                        if (null != holeZero)
                        {
                            // Subtract the hole from the perimeter.
                            surfaceBoundary = CurveVector.AreaDifference(surfaceBoundary, holeZero);
                            // If a subtraction yields null, the remaining holes are skipped and
                            // this surface is dropped.
                            if (null == surfaceBoundary)
                            {
                                break;
                            }
                        }
                    }

                    if (null != surfaceBoundary)
                    {
                        if (null == resultBoundary)
                        {
                            resultBoundary = surfaceBoundary;
                        }
                        else
                        {
                            // Surface results are merged with AreaUnion, so offset surfaces that
                            // now overlap combine into one region.
                            resultBoundary = CurveVector.AreaUnion(resultBoundary, surfaceBoundary);
                        }
                    }
                }
            }

            return BGConverter.ToShape2D(resultBoundary);
        }

        private static CurveVector OffsetCurveIntoCurveVector(Curve2D curve, double offsetDistance, double arcRadians, double joinRadians)
        {
            if (null == curve)
            {
                return null;
            }

            // Orienting every curve, perimeter or hole, counterclockwise before wrapping it as an
            // Outer boundary gives them all the same orientation. The sign of the distance passed
            // in then decides the direction of the offset.
            if (!curve.IsCcw())
            {
                curve = curve.Reversed();
            }

            CurvePrimitive convertedCurve = curve.BGCurvePrimitive();
            if (null == convertedCurve)
            {
                return null;
            }

            CurveVector boundary = BGConverter.ToBGCurveVector(convertedCurve, CurveVector.BoundaryType.Outer);
            CurveVector offsetCurve = boundary.AreaOffset(offsetDistance, arcRadians, joinRadians);
            return offsetCurve;
        }

        /// <summary>
        /// Return a shape that has been cut by a grid of parallel lines.
        /// </summary>
        public List<LineSegment2D> CrossHatchLines(double angle, double spacing)
        {
            ExceptionHelper.ThrowUnimplemented();
            return null;
        }

        public Shape2D Resolve()
        {
            Bentley.GeometryNET.CurveVector boundary = BGCurveVector();
            if (null == boundary)
            {
                return null;
            }

            // Intersects the region with itself and converts the result back into a new shape.
            CurveVector result = CurveVector.AreaIntersection(boundary, boundary);
            return BGConverter.ToShape2D(result);
        }

        public bool Contains(Point2D point)
        {
            // The one-argument overload counts points on the boundary as inside.
            const bool includeBoundary = true;
            return Contains(point, includeBoundary);
        }

        public bool Contains(Point2D point, bool boundaryIsIn)
        {
            Bentley.GeometryNET.CurveVector boundary = BGCurveVector();
            if (null == boundary)
            {
                return false;
            }
            
            // PointInOnOutXY classifies the point as IN, ON or OUT. ON counts only when
            // boundaryIsIn is true, and a shape without a region contains no point.
            CurveVector.InOutClassification boundaryType = boundary.PointInOnOutXY(point.ToDPoint3d());
            if ((boundaryIsIn) && (boundaryType == CurveVector.InOutClassification.ON))
            {
                return true;
            }

            return boundaryType == CurveVector.InOutClassification.IN;
        }

        public List<Geometric2D> Intersections(Curve2D curve)
        {
            ExceptionHelper.ThrowUnimplemented();
            return null;
        }


        public List<Curve2D> IntersectionCurves(Curve2D curve)
        {
            Bentley.GeometryNET.CurveVector boundary = BGCurveVector();
            if (null == boundary)
            {
                return null;
            }

            // The curve is converted to an open CurveVector and split by the region; only the
            // pieces placed in insidePortion reach the result.
            CurvePrimitive convertedCurve = curve.BGCurvePrimitive();
            CurveVector curveBoundary = BGConverter.ToBGCurveVector(convertedCurve, CurveVector.BoundaryType.None);
            CurveVector insidePortion = CurveVector.Create(CurveVector.BoundaryType.None); // Created just to be passed into the convenience intersection method.
            CurveVector junk = null; // Created just to be passed into the convenience intersection method.
            CurveVector outsidePortion = CurveVector.Create(CurveVector.BoundaryType.None);

            // May result in a null curve vector if entire curve is entirely in or entirely out.
            curveBoundary.AppendSplitCurvesByRegion(boundary, insidePortion, junk, outsidePortion);

            // Only the pieces inside the region (boundary included) are returned.
            int totalCount = insidePortion.Count;
            // Returns null rather than an empty list when nothing lies inside, and again below if
            // conversion adds no curves.
            if (totalCount == 0)
            {
                return null;
            }

            List<Curve2D> results = new List<Curve2D>(totalCount);
            BGConverter.AddCurvesToList(insidePortion, results);

            if (results.Count == 0)
            {
                return null;
            }

            return results;
        }

        /// <summary>
        /// Clips the shape with a rectangle on one side of the infinite line through line, large
        /// enough to cover every part of the shape on that side, and returns the Intersection of
        /// the two.
        /// </summary>
        public Shape2D ShapeRightOfLine(LineSegment2D line)
        {
            Bentley.GeometryNET.CurveVector blockBoundary = BGCurveVector();
            if (null == blockBoundary)
            {
                return null;
            }

            BoundingBox2D boundingBox = BoundingBox();
            Point2D blockCenter = boundingBox.Center();
            Point2D closestPointOnLine = line.ClosestPointUnbounded(blockCenter);
            double distanceLineToCenter = blockCenter.Distance(closestPointOnLine);
            double blockLength = boundingBox.DiagonalLength();

            // Add a more complex help box definition for
            // events where the line might be skew to the orientation 
            // of the bounding box diagonals.
            Vector2D toFront = line.UnitVector();
            // L is the bounding box diagonal and d the distance from the box centre to the line.
            // Every point of the shape lies within L/2 of the centre, so it projects within L/2 of
            // closestPointOnLine and lies at most d + L/2 from the line. The box spans L/2 each
            // way along the line and L + d away from it, against UnitVectorCCW. Example: a 4 by 3
            // box gives L = 5; with the centre 1.5 from the line, the helper box is 5 long and 6.5
            // deep.
            Vector2D toOutside = line.UnitVectorCCW();
            Vector2D backMove = toFront.Times(blockLength/2);
            Vector2D outsideMove = toOutside.Times(-1 * (blockLength + distanceLineToCenter));
            Point2D outHeadLeft = closestPointOnLine.Plus(backMove);
            Point2D outTailLeft = closestPointOnLine.Plus(backMove).Plus(outsideMove);
            Point2D outTailRight = closestPointOnLine.Minus(backMove).Plus(outsideMove);
            Point2D outHeadRight = closestPointOnLine.Minus(backMove);
            // AddPointToClose closes the four corners into a rectangle, so the surface is built
            // without a further closure check.
            Curve2D helperBoxPerimeter = new Polyline2D(new[] { outHeadLeft, outTailLeft, outTailRight, outHeadRight }, PolylineCreationFlags.AddPointToClose);

            Shape2D helperBox = new PerimeterSurface2D(helperBoxPerimeter, PerimeterSurface2D.DontCheckClosure);

            // Returns null under the same conditions as Intersection.
            return Intersection(helperBox);
        }

        /// <summary>
        /// A null other shape, or a missing region on either side, returns the other operand as the
        /// same instance, not a copy.
        /// </summary>
        public Shape2D Union(Shape2D otherShape)
        {
            // Flat out don't handle a null victim since it won't know which one to return.
            if (null == otherShape)
            {
                return this;
            }

            Bentley.GeometryNET.CurveVector thisBoundary = BGCurveVector();
            if (null == thisBoundary)
            {
                return otherShape;
            }

            Bentley.GeometryNET.CurveVector otherBoundary = otherShape.BGCurveVector();
            if (null == otherBoundary)
            {
                return this;
            }

            CurveVector result = CurveVector.AreaUnion(thisBoundary, otherBoundary);
            // CleanupCurveVector takes the result by reference and may replace it before
            // conversion.
            BGConverter.CleanupCurveVector(ref result);
            return BGConverter.ToShape2D(result);
        }

        /// <summary>
        /// Any null operand or missing region yields null.
        /// </summary>
        public Shape2D Intersection(Shape2D otherShape)
        {
            // Flat out don't handle either args being null, there is no way to determine
            // what the user would consider the intersection overlap result to be.
            if (null == otherShape)
            {
                return null;
            }

            Bentley.GeometryNET.CurveVector thisBoundary = BGCurveVector();
            if (null == thisBoundary)
            {
                return null;
            }

            Bentley.GeometryNET.CurveVector otherBoundary = otherShape.BGCurveVector();
            if (null == otherBoundary)
            {
                return null;
            }

            CurveVector result = CurveVector.AreaIntersection(thisBoundary, otherBoundary);
            BGConverter.CleanupCurveVector(ref result);
            return BGConverter.ToShape2D(result);
        }

        /// <summary>
        /// When there is nothing to subtract, this same instance is returned; only a failure to
        /// build this shape's own region gives null.
        /// </summary>
        public Shape2D Subtract(Shape2D shapeToSubtract)
        {
            // Just return the same shape if there isn't a valid shape to subtract.
            if (null == shapeToSubtract)
            {
                return this;
            }

            Bentley.GeometryNET.CurveVector thisBoundary = BGCurveVector();
            if (null == thisBoundary)
            {
                return null;
            }

            Bentley.GeometryNET.CurveVector otherBoundary = shapeToSubtract.BGCurveVector();
            if (null == otherBoundary)
            {
                return this;
            }

            CurveVector result = CurveVector.AreaDifference(thisBoundary, otherBoundary);
            return BGConverter.ToShape2D(result);
        }
    }

    /// <summary>
    /// Typed wrappers over the base class's Internal* operations. Each requires the subclass's
    /// Internal* result to be a T, because the cast throws InvalidCastException otherwise.
    /// </summary>
    public abstract class Shape2D<T> : Shape2D where T : Shape2D
    {
        public T Transformed(DTransform3d transform)
        {
            return (T)InternalTransformed(transform);
        }

        public T MirroredAboutYAxis()
        {
            return (T)InternalMirroredAboutYAxis();
        }

        public T Rotated(double angle)
        {
            return (T)InternalRotated(angle);
        }

        public T RotatedAbout(Point2D center, double angle)
        {
            return (T)InternalRotatedAbout(center, angle);
        }

        public T Scaled(double scaleFactor)
        {
            return (T)InternalScaled(scaleFactor);
        }

        public T Translated(Vector2D distance)
        {
            return (T)InternalTranslated(distance);
        }
    }
}
