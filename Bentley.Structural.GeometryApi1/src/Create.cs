/*
 * Static factory that forwards each call to the service held by GeometryServiceSingleton, so
 * callers write Create.Point2D(...) instead of fetching the service themselves. Each method passes
 * its arguments through unchanged, so validation and the concrete types returned come entirely
 * from the registered IGeometryService. The service is looked up on every call, so any call made
 * before SetService throws InvalidOperationException.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public static class Create
    {
        /// <summary>
        /// Fetched on each use rather than stored in a field, so it always reflects the single
        /// instance that SetService accepted, with no copy to fall out of step.
        /// </summary>
        private static IGeometryService GeometryService { get { return GeometryServiceSingleton.GetService(); } }

        // IPoint

        public static IPoint2D Point2D(double x, double y)
        {
            return GeometryService.NewPoint2D(x, y);
        }

        // IVector

        public static IVector2D Vector2D(double x, double y)
        {
            return GeometryService.NewVector2D(x, y);
        }

        /// <summary>
        /// Both points go to the service unchanged, and the service decides which point is the
        /// tail.
        /// </summary>
        public static IVector2D Vector2D(IPoint2D pointA, IPoint2D pointB)
        {
            return GeometryService.NewVector2D(pointA, pointB);
        }

        // LineSegment2D

        public static ILineSegment2D LineSegment2D(double x0, double y0, double x1, double y1)
        {
            return GeometryService.NewLineSegment2D(x0, y0, x1, y1);
        }

        /// <summary>
        /// The points are forwarded as given, and the service applies any check for coincident
        /// points.
        /// </summary>
        public static ILineSegment2D LineSegment2D(IPoint2D point0, IPoint2D point1)
        {
            return GeometryService.NewLineSegment2D(point0, point1);
        }

        // Polyline2D

        public static IPolyline2D Polyline2D(double[] x, double[] y)
        {
            return GeometryService.NewPolyline2D(x, y);
        }

        public static IPolyline2D Polyline2D(IPoint2D[] points)
        {
            return GeometryService.NewPolyline2D(points);
        }

        /// <summary>
        /// Takes the same inputs as Polyline2D but calls NewClosedPolyline2D, so the service
        /// decides how the closing segment is formed from the vertices.
        /// </summary>
        public static IPolyline2D ClosedPolyline2D(double[] x, double[] y)
        {
            return GeometryService.NewClosedPolyline2D(x, y);
        }

        public static IPolyline2D ClosedPolyline2D(IPoint2D[] points)
        {
            return GeometryService.NewClosedPolyline2D(points);
        }

        // EllipticalArc2D

        public static IEllipticalArc2D CircularArc2D(IPoint2D center, double radius, double startAngle, double sweepAngle)
        {
            // A circular arc comes back typed as IEllipticalArc2D, so callers read it through that
            // interface, for example with IsCircular or Radius0 and Radius90.
            return GeometryService.NewCircularArc2D(center, radius, startAngle, sweepAngle);
        }

        public static IEllipticalArc2D CircularArc2D(double centerX, double centerY, double radius, double startAngle, double sweepAngle)
        {
            return GeometryService.NewCircularArc2D(centerX, centerY, radius, startAngle, sweepAngle);
        }

        public static IEllipticalArc2D EllipticalArc2D(IPoint2D center, IVector2D vector0, IVector2D vector90, double startAngle, double sweepAngle)
        {
            return GeometryService.NewEllipticalArc2D(center, vector0, vector90, startAngle, sweepAngle);
        }

        // CurveChain2D

        public static ICurveChain2D CurveChain2D(ICurve2D[] curves)
        {
            return GeometryService.NewCurveChain2D(curves);
        }

        // Polygon/Circle2D

        public static ISurface2D Polygon2D(double[] x, double[] y)
        {
            return GeometryService.NewPolygon2D(x, y);
        }

        /// <summary>
        /// Polygons and circles come back only as ISurface2D, so callers inspect them through
        /// Perimeter and HoleCount rather than a narrower type.
        /// </summary>
        public static ISurface2D Polygon2D(IPoint2D[] points)
        {
            return GeometryService.NewPolygon2D(points);
        }

        public static ISurface2D Circle2D(double centerX, double centerY, double radius)
        {
            return GeometryService.NewCircle2D(centerX, centerY, radius);
        }

        public static ISurface2D Circle2D(IPoint2D center, double radius)
        {
            return GeometryService.NewCircle2D(center, radius);
        }

        // Surface2D

        public static ISurface2D Surface2D(ICurve2D outerPerimeter)
        {
            return GeometryService.NewSurface2D(outerPerimeter);
        }

        /// <summary>
        /// closureTolerance is forwarded as given, and the overloads without it leave the choice of
        /// tolerance to the service.
        /// </summary>
        public static ISurface2D Surface2D(ICurve2D outerPerimeter, double closureTolerance)
        {
            return GeometryService.NewSurface2D(outerPerimeter, closureTolerance);
        }

        /// <summary>
        /// The holes array is passed as is, so the service decides how null or empty arrays are
        /// handled.
        /// </summary>
        public static ISurface2D Surface2D(ICurve2D outerPerimeter, ICurve2D[] holes)
        {
            return GeometryService.NewSurface2D(outerPerimeter, holes);
        }

        public static ISurface2D Surface2D(ICurve2D outerPerimeter, ICurve2D[] holes, double closureTolerance)
        {
            return GeometryService.NewSurface2D(outerPerimeter, holes, closureTolerance);
        }

        // MultiSurface2D

        public static IMultiSurface2D MultiSurface2D(ISurface2D[] surfaces)
        {
            return GeometryService.NewMultiSurface2D(surfaces);
        }

        // BoundingBox2D

        public static IBoundingBox2D BoundingBox2D(double x0, double y0, double x1, double y1)
        {
            // Corner coordinates are forwarded unchanged, and the service decides how the two
            // corners map to MinPoint and MaxPoint.
            return GeometryService.NewBoundingBox2D(x0, y0, x1, y1);
        }

        public static IBoundingBox2D BoundingBox2D(IPoint2D point0, IPoint2D point1)
        {
            return GeometryService.NewBoundingBox2D(point0, point1);
        }
    }
}
