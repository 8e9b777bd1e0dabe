/*
 * Converts between the library's CurveVector and CurvePrimitive geometry and this namespace's 2D
 * types, in both directions. Shapes become regions in three steps: each surface's perimeter
 * becomes a counter-clockwise outer loop, each hole is removed with AreaDifference, and several
 * surfaces are joined with AreaUnion. Regions come back by splitting union regions into separate
 * surfaces and parity regions into a perimeter plus holes. Primitives map one by one to segments,
 * polylines and arcs, while nested curve vectors are either flattened or turned into curve chains.
 * Many results keep the source region or primitive cached on the new object, and unsupported
 * primitive types end in ExceptionHelper.ThrowInternalError.
 */
using System.Collections.Generic;

using Bentley.GeometryNET;

namespace Bentley.Structural.Geometry
{
    public static class BGConverter
    {
        #region Curve vector.

        /// <summary>
        /// Simplifies a curve vector by consolidating adjacent primitives. This method does no vertex merging.
        /// </summary>
        public static void CleanupCurveVector(ref CurveVector curveVector)
        {
            // A null vector is left as it is, so the result of a conversion that returned null can
            // be passed straight in.
            if (curveVector == null)
            {
                return;
            }

            curveVector.ConsolidateAdjacentPrimitives();
        }

        /// <summary>
        /// Builds one region for a whole shape; a shape with no surfaces yields null rather than an
        /// empty region.
        /// </summary>
        public static CurveVector ToBGCurveVector(Shape2D shape)
        {
            if (shape == null)
            {
                return null;
            }

            int numSurfaces = shape.SurfaceCount;
            if (numSurfaces == 0)
            {
                return null;
            }
            else if (numSurfaces == 1)
            {
                return ToBGCurveVector(shape.Surface(0));
            }
            else
            {
                // Surfaces are folded in from left to right: for three surfaces A, B and C the
                // result is AreaUnion(AreaUnion(A, B), C).
                CurveVector result = ToBGCurveVector(shape.Surface(0));
                for (int currentSurface = 1; currentSurface < numSurfaces; currentSurface++)
                {
                    CurveVector thisSurfaceVector = ToBGCurveVector(shape.Surface(currentSurface));
                    result = CurveVector.AreaUnion(result, thisSurfaceVector);
                }

                return result;
            }
        }

        /// <summary>
        /// Makes a region from the outer perimeter and subtracts each hole in turn, so a hole only
        /// removes the area it actually overlaps.
        /// </summary>
        public static CurveVector ToBGCurveVector(Surface2D surface)
        {
            if (surface == null)
            {
                return null;
            }

            CurveVector result = ToBGOuterSolid(surface.Perimeter);

            int holeCount = surface.HoleCount;
            for (int hole = 0; hole < holeCount; hole++)
            {
                Curve2D holePerimeter = surface.HolePerimeter(hole);
                // The hole is built as a solid outer loop, not as an inner boundary, because
                // AreaDifference takes it as an area to remove.
                CurveVector bgHolePerimeter = ToBGOuterSolid(holePerimeter);
                result = CurveVector.AreaDifference(result, bgHolePerimeter);
                // Once a difference yields null there is nothing left to subtract from, so the
                // remaining holes are skipped and null is returned.
                if (result == null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Yields an Outer region whose loop runs counter-clockwise, whatever the perimeter's own
        /// direction. A perimeter whose primitive is itself a curve vector is flattened into that
        /// single loop rather than nested.
        /// </summary>
        private static CurveVector ToBGOuterSolid(Curve2D perimeter)
        {
            // Reversing a clockwise perimeter first keeps the loop direction consistent for an
            // outer boundary.
            if (!perimeter.IsCcw())
            {
                perimeter = perimeter.Reversed();
            }

            CurveVector solid = CurveVector.Create(CurveVector.BoundaryType.Outer);

            CurvePrimitive primitive = perimeter.BGCurvePrimitive();
            if (primitive.GetCurvePrimitiveType() == CurvePrimitive.CurvePrimitiveType.CurveVector)
            {
                AddPrimitivesToRegion(primitive.GetChildCurveVector(), solid);
            }
            else
            {
                solid.Add(perimeter.BGCurvePrimitive());
            }

            return solid;
        }

        /// <summary>
        /// Depth-first flattening: child curve vectors are walked recursively and only leaf
        /// primitives are appended, in their original order.
        /// </summary>
        private static void AddPrimitivesToRegion(CurveVector curveVector, CurveVector region)
        {
            int count = curveVector.Count;
            for (int primitiveIndex = 0; primitiveIndex < count; primitiveIndex++)
            {
                CurvePrimitive primitive = curveVector.GetAt(primitiveIndex);
                if (primitive.GetCurvePrimitiveType() == CurvePrimitive.CurvePrimitiveType.CurveVector)
                {
                    AddPrimitivesToRegion(primitive.GetChildCurveVector(), region);
                }
                else
                {
                    region.Add(primitive);
                }
            }
        }

        /// <summary>
        /// Union regions become one surface per child, wrapped in a MultiSurface2D when there are
        /// two or more. Outer and parity regions become a single surface, and an empty union yields
        /// null.
        /// </summary>
        public static Shape2D ToShape2D(CurveVector region)
        {
            if (region == null)
            {
                return null;
            }

            if (region.IsUnionRegion)
            {
                int count = region.Count;
                if (count == 0)
                {
                    return null;
                }
                else if (count == 1)
                {
                    // With one child the surface alone is returned, so no MultiSurface2D wraps it
                    // and no union region is cached at this level.
                    CurvePrimitive primitive = region.GetAt(0);
                    CurveVector childRegion = primitive.GetChildCurveVector();
                    return ToSurface2D(childRegion);
                }
                else  // Two or more children.
                {
                    Surface2D[] surfaces = new Surface2D[count];
                    for (int index = 0; index < count; index++)
                    {

                        CurvePrimitive primitive = region.GetAt(index);
                        CurveVector childRegion = primitive.GetChildCurveVector();
                        surfaces[index] = ToSurface2D(childRegion);
                    }

                    // The source union region is stored on the new shape, just as each child
                    // surface stores its own child region.
                    Shape2D result = new MultiSurface2D(surfaces);
                    result.SetCachedRegion(region);
                    return result;
                }
            }
            else
            {
                return ToSurface2D(region);
            }
        }

        /// <summary>
        /// Expects either an Outer region, or a region whose first child is the outer loop and
        /// whose later children are holes; an empty vector yields null.
        /// </summary>
        private static Surface2D ToSurface2D(CurveVector region)
        {
            if (region.Count == 0)
            {
                return null;
            }

            double tolerance = double.MaxValue;    // Disable closure assertion checks.

            Curve2D perimeter = null;
            Surface2D result = null;
            if (region.GetBoundaryType() == CurveVector.BoundaryType.Outer)
            {
                // For an Outer region the whole vector is one loop, so its primitives join into a
                // single curve or a curve chain.
                perimeter = ToCurve2D(region);

                result = new PerimeterSurface2D(perimeter, tolerance);
                result.SetCachedRegion(region);
                return result;
            }

            // In a parity region child 0 is the outer loop and every later child is a hole. A
            // region with three children gives a perimeter from child 0 and numHoles = 2, taken
            // from children 1 and 2.
            perimeter = ToCurve2D(
                region.GetAt(0),
                CurveVector.BoundaryType.Outer);
            int numHoles = region.Count - 1;
            Curve2D[] holes = new Curve2D[numHoles];
            for (int holeIndex = 0; holeIndex < numHoles; holeIndex++)
            {
                holes[holeIndex] = ToCurve2D(
                    region.GetAt(holeIndex + 1),
                    CurveVector.BoundaryType.Inner);
            }

            result = new PerimeterSurface2D(perimeter, holes, tolerance);
            result.SetCachedRegion(region);
            return result;
        }

        #endregion

        #region Curve primitive.

        /// <summary>
        /// Wraps one primitive in a new vector of the requested boundary type. If the primitive
        /// holds a child curve vector, its leaf primitives are added flat instead of the nested
        /// vector.
        /// </summary>
        public static CurveVector ToBGCurveVector(
            CurvePrimitive primitive,
            CurveVector.BoundaryType boundaryType)
        {
            CurveVector result = CurveVector.Create(boundaryType);

            if (primitive.GetCurvePrimitiveType() == CurvePrimitive.CurvePrimitiveType.CurveVector)
            {
                AddPrimitivesToVector(primitive.GetChildCurveVector(), result);
            }
            else
            {
                result.Add(primitive);
            }

            return result;
        }

        /// <summary>
        /// Same walk as AddPrimitivesToRegion; levels below the first are handed to that method.
        /// </summary>
        private static void AddPrimitivesToVector(
            CurveVector sourceCurveVector,
            CurveVector destinationCurveVector)
        {
            int count = sourceCurveVector.Count;
            for (int primitiveIndex = 0; primitiveIndex < count; primitiveIndex++)
            {
                CurvePrimitive primitive = sourceCurveVector.GetAt(primitiveIndex);
                if (primitive.GetCurvePrimitiveType() == CurvePrimitive.CurvePrimitiveType.CurveVector)
                {
                    AddPrimitivesToRegion(primitive.GetChildCurveVector(), destinationCurveVector);
                }
                else
                {
                    destinationCurveVector.Add(primitive);
                }
            }
        }

        /// <summary>
        /// A child curve vector converts through the CurveVector overload, giving null, one curve
        /// or a CurveChain2D according to its count; any other primitive goes through the per-type
        /// switch.
        /// </summary>
        public static Curve2D ToCurve2D(CurvePrimitive primitive, CurveVector.BoundaryType expectedBoundaryType)
        {
            CurvePrimitive.CurvePrimitiveType type = primitive.GetCurvePrimitiveType();
            if (type == CurvePrimitive.CurvePrimitiveType.CurveVector)
            {
                CurveVector childVector = primitive.GetChildCurveVector();

                return ToCurve2D(childVector);
            }
            else
            {
                return ToCurve2D(primitive);
            }
        }

        /// <summary>
        /// Maps one primitive to a Curve2D by its type. Lines, line strings and arcs convert
        /// directly, child curve vectors convert recursively, and partial curves convert after
        /// dereferencing; every other type throws.
        /// </summary>
        public static Curve2D ToCurve2D(CurvePrimitive primitive)
        {
            CurvePrimitive.CurvePrimitiveType type = primitive.GetCurvePrimitiveType();
            switch (type)
            {
                case CurvePrimitive.CurvePrimitiveType.Unknown:
                case CurvePrimitive.CurvePrimitiveType.Invalid:
                    // ThrowInternalError always throws, but the compiler cannot see that, so the
                    // return after it is still required.
                    ExceptionHelper.ThrowInternalError("Unexpected primitive curve type " + type.ToString());
                    return null;
                case CurvePrimitive.CurvePrimitiveType.Line:
                    return ToLineSegment2D(primitive);
                case CurvePrimitive.CurvePrimitiveType.LineString:
                    return ToPolylineOrLineSegment2D(primitive);
                case CurvePrimitive.CurvePrimitiveType.Arc:
                    return ToArc2D(primitive);
                case CurvePrimitive.CurvePrimitiveType.BsplineCurve:
                case CurvePrimitive.CurvePrimitiveType.InterpolationCurve:
                case CurvePrimitive.CurvePrimitiveType.AkimaCurve:
                case CurvePrimitive.CurvePrimitiveType.PointString:
                case CurvePrimitive.CurvePrimitiveType.Spiral:
                    ExceptionHelper.ThrowInternalError("Unsupported primitive curve type " + type.ToString());
                    return null;
                case CurvePrimitive.CurvePrimitiveType.CurveVector:
                    return ToCurve2D(primitive.GetChildCurveVector());
                case CurvePrimitive.CurvePrimitiveType.PartialCurve:
                    bool clone = true;  // Don't modify the original CurvePrimitive.
                    // The partial curve is dereferenced into a new primitive, which then goes
                    // through this same switch.
                    CurvePrimitive dereferenced = primitive.CloneDereferenced(!clone,
                        true);
                    return ToCurve2D(dereferenced);
                default:
                    ExceptionHelper.ThrowInternalError("Unknown primitive curve type " + type.ToString());
                    return null;
            }
        }

        /// <summary>
        /// Returns null when TryGetLine does not yield a line; on success the source primitive is
        /// cached on the segment.
        /// </summary>
        private static LineSegment2D ToLineSegment2D(CurvePrimitive primitive)
        {
            DSegment3d segment = new DSegment3d();
            if (primitive.TryGetLine(out segment))
            {
                LineSegment2D result = new LineSegment2D(segment);
                result.SetCachedCurvePrimitive(primitive);
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A two-point line string becomes a LineSegment2D with no cached primitive. Any other
        /// point count becomes a Polyline2D that caches the source, so 4 points give a three-edge
        /// polyline, and a failed TryGetLineString gives null.
        /// </summary>
        private static Curve2D ToPolylineOrLineSegment2D(CurvePrimitive primitive)
        {
            IList<DPoint3d> points = new List<DPoint3d>();
            if (primitive.TryGetLineString(points))
            {
                int numPoints = points.Count;
                if (numPoints == 2)
                {
                    return new LineSegment2D(
                        new Point2D(points[0]),
                        new Point2D(points[1]));
                }
                else
                {
                    Point2D[] result = new Point2D[numPoints];
                    for (int pointIndex = 0; pointIndex < numPoints; pointIndex++)
                    {
                        result[pointIndex] = new Point2D(points[pointIndex]);
                    }

                    Polyline2D polyline = new Polyline2D(
                        result,
                        PolylineCreationFlags.None);
                    polyline.SetCachedCurvePrimitive(primitive);
                    return polyline;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null if TryGetArc fails; otherwise the arc keeps the source primitive cached.
        /// </summary>
        private static EllipticalArc2D ToArc2D(CurvePrimitive primitive)
        {
            DEllipse3d ellipse = new DEllipse3d();
            if (primitive.TryGetArc(out ellipse))
            {
                EllipticalArc2D result = new EllipticalArc2D(ellipse);
                result.SetCachedCurvePrimitive(primitive);
                return result;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Curve.

        /// <summary>
        /// A null or empty vector gives null. A single primitive gives that curve alone rather than
        /// a one-item chain, and two or more give a CurveChain2D in vector order.
        /// </summary>
        private static Curve2D ToCurve2D(CurveVector curveVector)
        {
            if (curveVector == null)
            {
                return null;
            }

            int numCurves = curveVector.Count;
            if (numCurves == 0)
            {
                return null;
            }
            else if (numCurves == 1)
            {
                return ToCurve2D(curveVector.GetAt(0));
            }
            else
            {
                Curve2D[] curves = new Curve2D[numCurves];
                for (int curveIndex = 0; curveIndex < numCurves; curveIndex++)
                {
                    curves[curveIndex] = ToCurve2D(curveVector.GetAt(curveIndex));
                }

                CurveChain2D result = new CurveChain2D(curves);
                return result;
            }
        }

        public static CurvePrimitive ToBGCurvePrimitive(LineSegment2D segment)
        {
            DSegment3d result = segment.ToDSegment3d();
            return CurvePrimitive.CreateLine(result);
        }

        public static CurvePrimitive ToBGCurvePrimitive(EllipticalArc2D arc)
        {
            DEllipse3d ellipse = arc.ToDEllipse3d();
            return CurvePrimitive.CreateArc(ellipse);
        }

        /// <summary>
        /// Copies every polyline point, in order, into a line string; the list is sized up front to
        /// the point count.
        /// </summary>
        public static CurvePrimitive ToBGCurvePrimitive(Polyline2D polyline)
        {
            int numPoints = polyline.PointCount;
            List<DPoint3d> points = new List<DPoint3d>(numPoints);

            for (int pointIndex = 0; pointIndex < numPoints; pointIndex++)
            {
                points.Add(polyline.Point(pointIndex).ToDPoint3d());
            }

            return CurvePrimitive.CreateLineString(points);
        }

        /// <summary>
        /// The chain is flattened into a vector with no boundary type, and that vector is then held
        /// as the child of a single primitive.
        /// </summary>
        public static CurvePrimitive ToBGCurvePrimitive(CurveChain2D curveChain)
        {
            CurveVector vector = CurveVector.Create(CurveVector.BoundaryType.None);

            AddPrimitivesToVector(curveChain, vector);

            return CurvePrimitive.CreateChildCurveVectorSwapFromSource(vector);
        }

        /// <summary>
        /// Chains nested inside the chain are expanded recursively, so the vector only receives
        /// leaf curves, each converted through its own BGCurvePrimitive.
        /// </summary>
        private static void AddPrimitivesToVector(CurveChain2D curveChain, CurveVector vector)
        {
            int numCurves = curveChain.CurveCount;
            for (int curveIndex = 0; curveIndex < numCurves; curveIndex++)
            {
                Curve2D curve = curveChain.Curve(curveIndex);
                if (curve is CurveChain2D)
                {
                    AddPrimitivesToVector((CurveChain2D)curve, vector);
                }
                else
                {
                    vector.Add(curve.BGCurvePrimitive());
                }
            }
        }

        /// <summary>
        /// Like ToCurve2D, except that a child curve vector that is a union or parity region
        /// becomes a Shape2D instead of a curve. Curve types that ToCurve2D does not handle still
        /// end in its internal error.
        /// </summary>
        public static Geometric2D ToGeometric2D(CurvePrimitive primitive)
        {
            CurvePrimitive.CurvePrimitiveType type = primitive.GetCurvePrimitiveType();
            switch (type)
            {
                case CurvePrimitive.CurvePrimitiveType.Unknown:
                case CurvePrimitive.CurvePrimitiveType.Invalid:
                case CurvePrimitive.CurvePrimitiveType.PointString:
                    ExceptionHelper.ThrowInternalError("Unexpected CurvePrimitiveType " + type.ToString());
                    return null;
                case CurvePrimitive.CurvePrimitiveType.Line:
                case CurvePrimitive.CurvePrimitiveType.LineString:
                case CurvePrimitive.CurvePrimitiveType.Arc:
                case CurvePrimitive.CurvePrimitiveType.BsplineCurve:
                case CurvePrimitive.CurvePrimitiveType.InterpolationCurve:
                case CurvePrimitive.CurvePrimitiveType.AkimaCurve:
                case CurvePrimitive.CurvePrimitiveType.Spiral:
                case CurvePrimitive.CurvePrimitiveType.PartialCurve:
                    return ToCurve2D(primitive);
                case CurvePrimitive.CurvePrimitiveType.CurveVector:
                    CurveVector vector = primitive.GetChildCurveVector();

                    // Only union and parity regions take the shape path here; other curve vectors,
                    // including a lone Outer loop, come back as curves.
                    if (vector.IsUnionRegion || vector.IsParityRegion)
                    {
                        return ToShape2D(vector);
                    }
                    else
                    {
                        return ToCurve2D(vector);
                    }
                default:
                    ExceptionHelper.ThrowInternalError("Unknown CurvePrimitiveType " + type.ToString());
                    return null;
            }
        }

        /// <summary>
        /// Appends each converted primitive in order and skips any whose conversion gives null,
        /// such as a line that TryGetLine cannot read.
        /// </summary>
        internal static void AddCurvesToList(CurveVector curveVector, List<Curve2D> curveList)
        {
            int count = curveVector.Count;
            for (int index = 0; index < count; index++)
            {
                CurvePrimitive curve = curveVector.GetPrimitive(index);
                Curve2D curve2D = ToCurve2D(curve);
                if (curve2D != null)
                {
                    curveList.Add(curve2D);
                }
            }
        }

        #endregion

    }

}
