/*
 * Maps positions from a closed polyline onto an offset copy of it, and builds a section shape
 * whose four sides are offset by different distances. Both tasks rely on AlignedPolyline, which
 * re-starts a closed polyline at the vertex that best matches another polyline, and PolylineFit,
 * which scores that match as a sum of squared vertex distances. DifferentOffsetSectionShape makes
 * one offset per distinct side distance. It checks that they agree in surface and vertex counts
 * and lie inside the original. Otherwise it falls back to a single offset by the largest distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;

using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;
namespace Bentley.Structural.ConcreteDesignCore
{
	public static class GeometryHelper
	{
        /// <summary>
        /// Returns one fraction on offsetPolyline for each input fraction on the original closed
        /// polyline, in input order. Each original fraction is first turned into a point on the
        /// original, and that point is then mapped onto the offset.
        /// </summary>
        public static IList<double> CalcOffsetPolylineFractions(IPolyline2D originalClosedPolyline, IEnumerable<double> originalPolylineFractions,
            IPolyline2D offsetPolyline)
        {
            bool sameNumberVertices = originalClosedPolyline.PointCount == offsetPolyline.PointCount;
            if (sameNumberVertices)
            {
                // With equal vertex counts the offset polyline is re-started at the vertex best
                // matching the original's start, so the returned fractions are measured from that
                // aligned start and not from the caller's own starting vertex.
                offsetPolyline = AlignedPolyline(originalClosedPolyline, offsetPolyline);
            }
            List<double> newFractionsOnPerimeter = new List<double>();
            for (int i = 0; i < originalPolylineFractions.Count(); i++)
            {
                var originalPointOnPerimeter = originalClosedPolyline.PointAtFraction(originalPolylineFractions.ElementAt(i));

                // A point on an original corner maps to the nearest offset vertex instead of the
                // nearest offset point, so a corner bar stays on a corner. For example, if the
                // offset lies a distance d outside a square, the nearest point to an original
                // corner falls mid-side at distance d, while the offset corner is d·√2 away. This
                // is done only when vertex counts match, since only then do vertices correspond.
                if (CornerPoint(originalClosedPolyline, originalPointOnPerimeter) && sameNumberVertices != false)
                {
                    newFractionsOnPerimeter.Add(offsetPolyline.FractionBounded(ClosestCornerPoint(offsetPolyline, originalPointOnPerimeter)));
                    continue;
                }
                // Any other point is projected onto the offset polyline, and the fraction of that
                // closest point is used.
                newFractionsOnPerimeter.Add(offsetPolyline.FractionBounded(offsetPolyline.ClosestPointBounded(originalPointOnPerimeter)));
            }

            return newFractionsOnPerimeter;
        }

        /// <summary>
        /// True when the point lies within 0.1% of the polyline's length of any vertex; for a
        /// perimeter 4000 long that tolerance is 4 units.
        /// </summary>
        private static bool CornerPoint(IPolyline2D polyline, IPoint2D point)
        {
            var tolerance = polyline.Length() * 0.001;
            for (int i = 0; i < polyline.PointCount; i++)
            {
                var aPoint = polyline.Point(i);
                if (aPoint.Equals(point, 0.0, tolerance))
                {
                    return true;
                }
            }
                
            return false;
        }

        /// <summary>
        /// Linear scan for the vertex nearest by squared distance; on ties the lowest index wins
        /// because the comparison is strict. Null comes back only for a polyline with no points,
        /// since closestIndex then stays -1.
        /// </summary>
        private static IPoint2D ClosestCornerPoint(IPolyline2D testPolyline, IPoint2D point)
        {
            var closestDistanceSquared = double.PositiveInfinity;
            int closestIndex = -1;
            for (int i = 0; i < testPolyline.PointCount; i++)
            {
                var vertexPoint = testPolyline.Point(i);
                var distanceSquared = vertexPoint.DistanceSquared(point);
                if (distanceSquared < closestDistanceSquared)
                {
                    closestDistanceSquared = distanceSquared;
                    closestIndex = i;
                }
            }

            if (closestIndex == -1)
            {
                return null;
            }
            return testPolyline.Point(closestIndex);
        }

        /// <summary>
        /// Offsets each side of shape by its own distance, each negated before Offset. It rebuilds
        /// every surface as a polygon whose vertices are the crossings of consecutive edges, each
        /// edge taken from the offset for its direction. Returns null if any Offset call returns
        /// null. Whenever the per-side result cannot be built consistently, it returns the uniform
        /// offset by the largest of the four distances.
        /// </summary>
        public static IShape2D DifferentOffsetSectionShape(IShape2D shape, double offsetTopDistance, double offsetBottomDistance, 
            double offsetLeftDistance, double offsetRightDistance)
        {
            // No edge is longer than the bounding-box diagonal, so extending edges by it at both
            // ends lets neighbouring edges from different offsets still cross.
            var shapeDiagonalDimension = shape.BoundingBox().DiagonalLength();
            // 0.1 mm in the current length units; side distances closer than this count as equal.
            var distanceTolerance = .1 * UnitConverter.ConversionFactor(LengthUnit.Millimeter, CurrentUnits.CurrentUnitSystem.Length);

            // If all the offset distances are the same value, then just perform the offset
            if (offsetTopDistance.ToleranceEquals(offsetBottomDistance, distanceTolerance) &&
                offsetTopDistance.ToleranceEquals(offsetLeftDistance, distanceTolerance) && 
                offsetTopDistance.ToleranceEquals(offsetRightDistance, distanceTolerance))
            {
                return shape.Offset(-offsetTopDistance);
            }

            var offsetOnTopShape = shape.Offset(-offsetTopDistance);
            // A shape is reused when a side distance matches an earlier one, so equal sides share
            // one Offset call; with top = bottom = 20 and left = right = 30, only two offsets are
            // computed.
            var offsetOnBottomShape = offsetTopDistance.ToleranceEquals(offsetBottomDistance, distanceTolerance)
                                          ? offsetOnTopShape
                                          : shape.Offset(-offsetBottomDistance);
            var offsetOnLeftShape = offsetTopDistance.ToleranceEquals(offsetLeftDistance, distanceTolerance)
                                        ? offsetOnTopShape
                                        : offsetBottomDistance.ToleranceEquals(offsetLeftDistance, distanceTolerance)
                                              ? offsetOnBottomShape
                                              : shape.Offset(-offsetLeftDistance);
            var offsetOnRightShape = offsetTopDistance.ToleranceEquals(offsetRightDistance, distanceTolerance)
                                         ? offsetOnTopShape
                                         : offsetBottomDistance.ToleranceEquals(offsetRightDistance, distanceTolerance)
                                               ? offsetOnBottomShape
                                               : offsetLeftDistance.ToleranceEquals(offsetRightDistance, distanceTolerance)
                                                     ? offsetOnLeftShape
                                                     : shape.Offset(-offsetRightDistance);

            if (offsetOnTopShape == null || offsetOnBottomShape == null || offsetOnLeftShape == null || offsetOnRightShape == null)
            {
                return null;
            }
            // Surface i of each offset is later paired with surface i of the original, so every
            // offset must keep the original's surface count; an offset that splits or loses a
            // surface triggers the fallback.
            var shapeNumSurfaces = shape.SurfaceCount;
            var topOffsetShapeNumSurfaces = offsetOnTopShape.SurfaceCount;
            var bottomOffsetShapeNumSurfaces = offsetOnBottomShape.SurfaceCount;
            var leftOffsetShapeNumSurfaces = offsetOnLeftShape.SurfaceCount;
            var rightOffsetShapeNumSurfaces = offsetOnRightShape.SurfaceCount;

            if (topOffsetShapeNumSurfaces != shapeNumSurfaces || bottomOffsetShapeNumSurfaces != shapeNumSurfaces ||
                leftOffsetShapeNumSurfaces != shapeNumSurfaces || rightOffsetShapeNumSurfaces != shapeNumSurfaces)
            {
                // Not all the offset surfaces have the same shape
                // just offset by the maximum offset distance
                var maxOffsetDistance = Math.Max(offsetTopDistance, offsetBottomDistance);
                maxOffsetDistance = Math.Max(maxOffsetDistance, offsetLeftDistance);
                maxOffsetDistance = Math.Max(maxOffsetDistance, offsetRightDistance);
                return shape.Offset(-maxOffsetDistance);
            }

            IList<IPolyline2D> topOffsetPolylines = new List<IPolyline2D>();
            IList<IPolyline2D> bottomOffsetPolylines = new List<IPolyline2D>();
            IList<IPolyline2D> leftOffsetPolylines = new List<IPolyline2D>();
            IList<IPolyline2D> rightOffsetPolylines = new List<IPolyline2D>();

            var originalShapeSurface0IsCCW = offsetOnTopShape.Surface(0).Perimeter.IsCcw();
            // The same 0.1 mm is passed to ToPolyline for every perimeter, so all four offsets are
            // converted alike before their point counts are compared.
            var lineSegmentMinLengthForPerformance = .1 * UnitConverter.ConversionFactor(LengthUnit.Millimeter, CurrentUnits.CurrentUnitSystem.Length);
            for (int i = 0; i < topOffsetShapeNumSurfaces; i++)
            {
                var topOffsetPolyline = offsetOnTopShape.Surface(i).Perimeter.ToPolyline(lineSegmentMinLengthForPerformance);
                var bottomOffsetPolyline = offsetOnBottomShape.Surface(i).Perimeter.ToPolyline(lineSegmentMinLengthForPerformance);
                var leftOffsetPolyline = offsetOnLeftShape.Surface(i).Perimeter.ToPolyline(lineSegmentMinLengthForPerformance);
                var rightOffsetPolyline = offsetOnRightShape.Surface(i).Perimeter.ToPolyline(lineSegmentMinLengthForPerformance);

                // The rebuild below takes segment i from whichever offset a direction picks, so
                // vertex i must mean the same corner in all four; differing counts make that
                // impossible.
                if (topOffsetPolyline.PointCount != bottomOffsetPolyline.PointCount ||
                    topOffsetPolyline.PointCount != leftOffsetPolyline.PointCount ||
                    topOffsetPolyline.PointCount != rightOffsetPolyline.PointCount)
                {
                    // The polylines do not have the same number of points,
                    // just offset by the maximum offset distance
                    var maxOffsetDistance = Math.Max(offsetTopDistance, offsetBottomDistance);
                    maxOffsetDistance = Math.Max(maxOffsetDistance, offsetLeftDistance);
                    maxOffsetDistance = Math.Max(maxOffsetDistance, offsetRightDistance);
                    return shape.Offset(-maxOffsetDistance);
                }

                topOffsetPolylines.Add(topOffsetPolyline);
                bottomOffsetPolylines.Add(bottomOffsetPolyline);
                leftOffsetPolylines.Add(leftOffsetPolyline);
                rightOffsetPolylines.Add(rightOffsetPolyline);
            }

            for (int surfaceIndex = 0; surfaceIndex < shape.SurfaceCount; surfaceIndex++)
            {
                var surface = shape.Surface(surfaceIndex);
                var topOffsetSurface = offsetOnTopShape.Surface(surfaceIndex);
                var bottomOffsetSurface = offsetOnBottomShape.Surface(surfaceIndex);
                var leftOffsetSurface = offsetOnLeftShape.Surface(surfaceIndex);
                var rightOffsetSurface = offsetOnRightShape.Surface(surfaceIndex);
                // If every offset surface lies inside the original, their union is the original
                // and its area matches within the tolerance; a larger union area means some offset
                // reaches outside it.
                var offsetShapesUnionShape = surface.Union(topOffsetSurface).Union(bottomOffsetSurface).Union(leftOffsetSurface).Union(rightOffsetSurface);
                if (!offsetShapesUnionShape.Area().ToleranceEquals(surface.Area(), 0.0, 0.001))
                {
                    // offsetting to varied dimensions will cause this surface to self intersect
                    // We need to just offset by the maximum offset distance
                    var maxOffsetDistance = Math.Max(offsetTopDistance, offsetBottomDistance);
                    maxOffsetDistance = Math.Max(maxOffsetDistance, offsetLeftDistance);
                    maxOffsetDistance = Math.Max(maxOffsetDistance, offsetRightDistance);
                    return shape.Offset(-maxOffsetDistance);
                }
                var topOffsetPolyline = topOffsetPolylines[surfaceIndex];
                var bottomOffsetPolyline = bottomOffsetPolylines[surfaceIndex];
                var leftOffsetPolyline = leftOffsetPolylines[surfaceIndex];
                var rightOffsetPolyline = rightOffsetPolylines[surfaceIndex];
                // Bottom, left and right are re-started at the vertices best matching the top
                // polyline, so segment i of each describes the same edge; equal point counts,
                // which PolylineFit requires, were checked above.
                AlignPolylinePoints(ref topOffsetPolyline, ref bottomOffsetPolyline, ref leftOffsetPolyline, ref rightOffsetPolyline);
                topOffsetPolylines[surfaceIndex] = topOffsetPolyline;
                bottomOffsetPolylines[surfaceIndex] = bottomOffsetPolyline;
                leftOffsetPolylines[surfaceIndex] = leftOffsetPolyline;
                rightOffsetPolylines[surfaceIndex] = rightOffsetPolyline;
            }

            // Axes come from the winding of the first top-offset surface and are used for all
            // surfaces. On a counter-clockwise perimeter the top edge runs in -x and the left edge
            // in -y, so a positive dot product with these vectors means top or left; for clockwise
            // both flip.
            var leftVector = originalShapeSurface0IsCCW ? Create.Vector2D(-1, 0) : Create.Vector2D(1, 0);
            // In the clockwise case the top vector is reversed, as the left vector is.
            var topVector = originalShapeSurface0IsCCW ? Create.Vector2D(0, -1) : Create.Vector2D(0, 1);

            // cos 45°: an edge within 45° of horizontal is top or bottom, otherwise left or right.
            // For example, on a counter-clockwise rectangle the edge from (10,0) to (10,5) has
            // unit vector (0,1). Its dot product with leftVector is 0, below 0.7071, and with
            // topVector (0,-1) it is -1, so it is Right.
            var minCosAngleFromLeftVec = Math.Sqrt(2) / 2;
            
            IList<ISurface2D> newShapeSurfaces = new List<ISurface2D>();
            for (int surfaceIndex = 0; surfaceIndex < topOffsetShapeNumSurfaces; surfaceIndex++)
            {
                var segmentOffDirections = new List<int>();
                var topOffsetPolyline = topOffsetPolylines[surfaceIndex];
                var numSegments = topOffsetPolyline.SegmentCount;
                for (int segmentIndex = 0; segmentIndex < numSegments; segmentIndex++)
                {
                    var segment = topOffsetPolyline.Segment(segmentIndex);
                    var cosAngleFromLeftVector = leftVector.DotProduct(segment.UnitVector());
                    int direction;
                    if (Math.Abs(cosAngleFromLeftVector) >= minCosAngleFromLeftVec)
                    {
                        direction = cosAngleFromLeftVector > 0 ? (int) Direction.Top : (int) Direction.Bottom;
                    }
                    else
                    {
                        // edge is closer to vertical, now we need to tell if it offset left or right.
                        var cosAngleFromTopVector = topVector.DotProduct(segment.UnitVector());
                        direction = cosAngleFromTopVector > 0 ? (int) Direction.Left : (int) Direction.Right;
                    }
                    segmentOffDirections.Add(direction);
                }

                // Each segment's int direction indexes this array, choosing which offset supplies
                // that edge.
                var offsetPolylines = new[] { topOffsetPolylines[surfaceIndex], bottomOffsetPolylines[surfaceIndex], leftOffsetPolylines[surfaceIndex], rightOffsetPolylines[surfaceIndex] };        // index order matters-if you change the order of 0 through 3, make necessary changes to Direction enum
                var newShapePoints = new List<IPoint2D>();

                for (int segmentIndex = 0; segmentIndex < numSegments; segmentIndex++)
                {
                    var thisSegmentOffDir = segmentOffDirections[segmentIndex];
                    var nextSegmentIndex = segmentIndex + 1;

                    // The last segment pairs with segment 0, closing the loop, so the result has
                    // exactly one vertex per segment.
                    if (segmentIndex == numSegments - 1)
                    {
                        nextSegmentIndex = 0;
                    }

                    var nextSegmentOffDir = segmentOffDirections[nextSegmentIndex];
                    var originalShapeOffsetSegment = offsetPolylines[thisSegmentOffDir].Segment(segmentIndex);
                    var originalShapeOffsetSegmentForCorner = offsetPolylines[nextSegmentOffDir].Segment(nextSegmentIndex);
                    // Both edges are stretched by the diagonal at each end so that they meet even
                    // when their offsets differ and the original segments no longer touch.
                    originalShapeOffsetSegment = Create.LineSegment2D(
                        originalShapeOffsetSegment.StartPoint.Translated(originalShapeOffsetSegment.StartUnitTangent.Times(-shapeDiagonalDimension)),
                        originalShapeOffsetSegment.EndPoint.Translated(originalShapeOffsetSegment.EndUnitTangent.Times(shapeDiagonalDimension)));
                    originalShapeOffsetSegmentForCorner = Create.LineSegment2D(
                        originalShapeOffsetSegmentForCorner.StartPoint.Translated(originalShapeOffsetSegmentForCorner.StartUnitTangent.Times(-shapeDiagonalDimension)),
                        originalShapeOffsetSegmentForCorner.EndPoint.Translated(originalShapeOffsetSegmentForCorner.EndUnitTangent.Times(shapeDiagonalDimension)));

                    // The crossing becomes the new vertex at the end of segment i, joining the
                    // side offsets of two adjacent edges.
                    var intersectionPoint = originalShapeOffsetSegment.Intersection(originalShapeOffsetSegmentForCorner);

                    newShapePoints.Add(intersectionPoint);
                }

                var newShapeCurve = Create.ClosedPolyline2D(newShapePoints.ToArray());
                var newShapeSurface = Create.Surface2D(newShapeCurve);
                newShapeSurfaces.Add(newShapeSurface);
            }
            // Surfaces are returned in the same order as in the input shape.
            return Create.MultiSurface2D(newShapeSurfaces.ToArray());
        }

        /// <summary>
        /// Replaces polylines 2–4 through ref with copies re-started to best match polyline1, which
        /// is left unchanged; all four must have the same point count.
        /// </summary>
        private static void AlignPolylinePoints(ref IPolyline2D polyline1, ref IPolyline2D polyline2,
            ref IPolyline2D polyline3, ref IPolyline2D polyline4)
        {
            polyline2 = AlignedPolyline(polyline1, polyline2);
            polyline3 = AlignedPolyline(polyline1, polyline3);
            polyline4 = AlignedPolyline(polyline1, polyline4);
        }

        // Try shifting the dependent polyline's points (starting points) until it aligns as closely to the control polyline
        public static IPolyline2D AlignedPolyline(IPolyline2D controlPolyline, IPolyline2D dependentPolyline)
        {
            IPolyline2D bestPointAlignedPolyline = null;
            double minTotalPointMoveDistance = double.PositiveInfinity;

            // Tries each vertex as the new start. The last point is taken as a repeat of the
            // first, so the N-1 distinct points are read cyclically and then closed again. With N
            // = 5, start 1 gives points 1,2,3,0,1, and start 4 wraps to 0,1,2,3,0, the same as
            // start 0. Only the starting vertex changes, never the direction of travel.
            for (int i = 0; i < dependentPolyline.PointCount; i++)
            {
                var polyPoints = new List<IPoint2D>(dependentPolyline.PointCount);

                // start shifting points at point number i
                for (int j = 0; j < dependentPolyline.PointCount - 1; j++)
                {
                    var position = j + i;
                    if (position >= dependentPolyline.PointCount - 1)
                    {
                        // loop to the beginning of the points
                        position = position - (dependentPolyline.PointCount - 1);
                    }

                    polyPoints.Add(dependentPolyline.Point(position));
                }
                // close polyline
                polyPoints.Add(polyPoints.First());

                var newPolyline = Create.Polyline2D(polyPoints.ToArray());
                var alignedness = PolylineFit(controlPolyline, newPolyline);
                // The strict comparison keeps the earliest start on ties; with no points in
                // dependentPolyline no candidate is built and null is returned.
                if (alignedness < minTotalPointMoveDistance)
                {
                    bestPointAlignedPolyline = newPolyline;
                    minTotalPointMoveDistance = alignedness;
                }
            }

            return bestPointAlignedPolyline;
        }

        /// <summary>
        /// Sum of squared distances between same-index vertices; lower means better aligned. For
        /// example, vertex offsets of 1 and 2 give 1 + 4 = 5. Unequal point counts throw.
        /// </summary>
        private static double PolylineFit(IPolyline2D controlPolyline, IPolyline2D dependentPolyline)
        {
            if (controlPolyline.PointCount != dependentPolyline.PointCount)
            {
                throw new Exception("polylines must have same number of points in PolylineFit()");
            }

            var totalPointsMoveDistance = 0.0;
            for (int i = 0; i < controlPolyline.PointCount; i++)
            {
                var controlPoint = controlPolyline.Point(i);
                var dependentPoint = dependentPolyline.Point(i);
                totalPointsMoveDistance += controlPoint.DistanceSquared(dependentPoint);
            }
            return totalPointsMoveDistance;
        }
    }
}
