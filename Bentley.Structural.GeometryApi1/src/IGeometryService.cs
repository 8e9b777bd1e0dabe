/*
 * Factory contract for every geometry type in this API. An implementation is registered once
 * through GeometryServiceSingleton.SetService and then reached by Create, Constants and any caller
 * of GetService. Coordinates can be given as raw doubles, parallel x and y arrays, or IPoint2D
 * values, and each form has a matching overload.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IGeometryService
    {
        IPoint2D          NewPoint2D(double x, double y);

        IVector2D         NewVector2D(double x, double y);
        IVector2D         NewVector2D(IPoint2D pointA, IPoint2D pointB);

        ILineSegment2D    NewLineSegment2D(double x0, double y0, double x1, double y1);
        ILineSegment2D    NewLineSegment2D(IPoint2D point0, IPoint2D point1);

        IPolyline2D       NewPolyline2D(double[] x, double[] y);
        IPolyline2D       NewPolyline2D(IPoint2D[] points);
        /// <summary>
        /// Closed polylines are still IPolyline2D; they differ from the open form only in which
        /// factory builds them.
        /// </summary>
        IPolyline2D       NewClosedPolyline2D(double[] x, double[] y);
        IPolyline2D       NewClosedPolyline2D(IPoint2D[] points);

        IEllipticalArc2D  NewCircularArc2D(IPoint2D center, double radius, double startAngle, double sweepAngle);
        IEllipticalArc2D  NewCircularArc2D(double centerX, double centerY, double radius, double startAngle, double sweepAngle);
        IEllipticalArc2D  NewEllipticalArc2D(IPoint2D center, IVector2D vector0, IVector2D vector90, double startAngle, double sweepAngle);

        ICurveChain2D     NewCurveChain2D(ICurve2D[] curves);

        /// <summary>
        /// Polygons and circles are returned as ISurface2D, the same type as general surfaces, so
        /// no separate polygon or circle interface exists.
        /// </summary>
        ISurface2D        NewPolygon2D(double[] x, double[] y);
        ISurface2D        NewPolygon2D(IPoint2D[] points);
        ISurface2D        NewCircle2D(double centerX, double centerY, double radius);
        ISurface2D        NewCircle2D(IPoint2D center, double radius);

        /// <summary>
        /// Each surface overload takes an outer perimeter curve, with optional hole curves and an
        /// optional closureTolerance that is passed separately.
        /// </summary>
        ISurface2D        NewSurface2D(ICurve2D outerPerimeter);
        ISurface2D        NewSurface2D(ICurve2D outerPerimeter, double closureTolerance);
        ISurface2D        NewSurface2D(ICurve2D outerPerimeter, ICurve2D[] holes);
        ISurface2D        NewSurface2D(ICurve2D outerPerimeter, ICurve2D[] holes, double closureTolerance);

        IMultiSurface2D   NewMultiSurface2D(ISurface2D[] surfaces);

        IBoundingBox2D    NewBoundingBox2D(double x0, double y0, double x1, double y1);
        IBoundingBox2D    NewBoundingBox2D(IPoint2D point0, IPoint2D point1);
    }
}
