/*
 * Exposes this namespace's geometry types through the IGeometryService factory interface and
 * registers one shared instance with GeometryServiceSingleton. Installing this instance again is
 * harmless, but installation fails if a different service was set first. Each interface method is
 * implemented explicitly, so it is reachable only through the interface. Each forwards to a
 * constructor or static factory, passing interface-typed arguments through SC.Cast first.
 */
using System;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
    public class GeometryService : IGeometryService
    {
        #region *** Installation

        /// <summary>
        /// The only instance, since the constructor is private; the reference check in
        /// InstallForApi1 relies on this.
        /// </summary>
        static GeometryService s_singleton = new GeometryService();

        private GeometryService()
        {
        }

        /// <summary>
        /// Installs this particular GeometryService so all API 1 callers will use it to create instances.
        /// </summary>
        public static void InstallForApi1()
        {
            if (GeometryServiceSingleton.IsServiceAvailable())
            {
                IGeometryService existing = GeometryServiceSingleton.GetService();
                // Compared by reference: a second install of this same instance just returns,
                // while any other registered service counts as a conflict.
                if ((object)existing != (object)s_singleton)
                {
                    throw new Exception("Conflicting geometry service already set.");
                }
                return;
            }
            GeometryServiceSingleton.SetService(s_singleton);
        }

        /// <summary>
        /// Installs this particular GeometryService so that all APIs (current and future) will use it to create
        /// instances. This is undefined in case of conflicts.
        /// </summary>
        public static void InstallForAllApis()
        {
            // Delegates to InstallForApi1, so the same conflict rule applies.
            InstallForApi1();
        }

        #endregion

        #region *** IGeometryService

        IBoundingBox2D IGeometryService.NewBoundingBox2D(double x0, double y0, double x1, double y1)
        {
            return new BoundingBox2D(x0, y0, x1, y1);
        }

        IBoundingBox2D IGeometryService.NewBoundingBox2D(IPoint2D point0, IPoint2D point1)
        {
            return new BoundingBox2D(SC.Cast(point0), SC.Cast(point1));
        }

        ISurface2D IGeometryService.NewCircle2D(IPoint2D center, double radius)
        {
            return PerimeterSurface2D.NewCircle2D(SC.Cast(center), radius);
        }

        ISurface2D IGeometryService.NewCircle2D(double centerX, double centerY, double radius)
        {
            return PerimeterSurface2D.NewCircle2D(centerX, centerY, radius);
        }

        IEllipticalArc2D IGeometryService.NewCircularArc2D(double centerX, double centerY, double radius,
            double startAngle, double sweepAngle)
        {
            return new EllipticalArc2D(centerX, centerY, radius, startAngle, sweepAngle);
        }

        IEllipticalArc2D IGeometryService.NewCircularArc2D(IPoint2D center, double radius,
            double startAngle, double sweepAngle)
        {
            return new EllipticalArc2D(SC.Cast(center), radius, startAngle, sweepAngle);
        }

        IPolyline2D IGeometryService.NewClosedPolyline2D(IPoint2D[] points)
        {
            // Differs from NewPolyline2D only in passing AddPointToClose instead of None.
            return new Polyline2D(SC.Cast(points), Geometry.PolylineCreationFlags.AddPointToClose);
        }

        IPolyline2D IGeometryService.NewClosedPolyline2D(double[] x, double[] y)
        {
            return new Polyline2D(x, y, Geometry.PolylineCreationFlags.AddPointToClose);
        }

        ICurveChain2D IGeometryService.NewCurveChain2D(ICurve2D[] curves)
        {
            return new CurveChain2D(SC.Cast(curves));
        }

        IEllipticalArc2D IGeometryService.NewEllipticalArc2D(IPoint2D center, IVector2D vector0, IVector2D vector90, double startAngle, double sweepAngle)
        {
            return new EllipticalArc2D(SC.Cast(center), SC.Cast(vector0), SC.Cast(vector90), startAngle, sweepAngle);
        }

        ILineSegment2D IGeometryService.NewLineSegment2D(IPoint2D point0, IPoint2D point1)
        {
            return new LineSegment2D(SC.Cast(point0), SC.Cast(point1));
        }

        ILineSegment2D IGeometryService.NewLineSegment2D(double x0, double y0, double x1, double y1)
        {
            return new LineSegment2D(x0, y0, x1, y1);
        }

        IMultiSurface2D IGeometryService.NewMultiSurface2D(ISurface2D[] surfaces)
        {
            return new MultiSurface2D(SC.Cast(surfaces));
        }

        IPoint2D IGeometryService.NewPoint2D(double x, double y)
        {
            return new Point2D(x, y);
        }

        IVector2D IGeometryService.NewVector2D(double x, double y)
        {
            return new Vector2D(x, y);
        }

        IVector2D IGeometryService.NewVector2D(IPoint2D pointA, IPoint2D pointB)
        {
            return new Vector2D(SC.Cast(pointA), SC.Cast(pointB));
        }

        ISurface2D IGeometryService.NewPolygon2D(IPoint2D[] points)
        {
            return PerimeterSurface2D.NewPolygon2D(SC.Cast(points));
        }

        ISurface2D IGeometryService.NewPolygon2D(double[] x, double[] y)
        {
            return PerimeterSurface2D.NewPolygon2D(x, y);
        }

        IPolyline2D IGeometryService.NewPolyline2D(IPoint2D[] points)
        {
            return new Polyline2D(SC.Cast(points), Geometry.PolylineCreationFlags.None);
        }

        IPolyline2D IGeometryService.NewPolyline2D(double[] x, double[] y)
        {
            return new Polyline2D(x, y, Geometry.PolylineCreationFlags.None);
        }

        ISurface2D IGeometryService.NewSurface2D(ICurve2D outerPerimeter, ICurve2D[] holes)
        {
            // Without a tolerance argument the surface is built with DontCheckClosure; the
            // overloads that take closureTolerance pass the caller's value instead.
            return new PerimeterSurface2D(SC.Cast(outerPerimeter), SC.Cast(holes), Geometry.PerimeterSurface2D.DontCheckClosure);
        }

        ISurface2D IGeometryService.NewSurface2D(ICurve2D outerPerimeter, ICurve2D[] holes, double closureTolerance)
        {
            return new PerimeterSurface2D(SC.Cast(outerPerimeter), SC.Cast(holes), closureTolerance);
        }

        ISurface2D IGeometryService.NewSurface2D(ICurve2D outerPerimeter)
        {
            // The cast gives the null literal the Curve2D[] type, which fixes the constructor
            // overload that receives it as the holes array.
            return new PerimeterSurface2D(SC.Cast(outerPerimeter), (Curve2D[])null, Geometry.PerimeterSurface2D.DontCheckClosure);
        }

        ISurface2D IGeometryService.NewSurface2D(ICurve2D outerPerimeter, double closureTolerance)
        {
            return new PerimeterSurface2D(SC.Cast(outerPerimeter), (Curve2D[])null, closureTolerance);
        }

        #endregion

    }
}
