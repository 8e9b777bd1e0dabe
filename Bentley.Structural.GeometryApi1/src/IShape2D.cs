/*
 * Common contract for region geometry. ISurface2D and IMultiSurface2D both extend it and are told
 * apart by ShapeType, while SurfaceCount and Surface(index) give the same access to component
 * surfaces for either kind. It adds containment tests, area and section properties, offsetting,
 * hatch lines, curve intersection, and union, intersection and subtraction, which return IShape2D
 * so the result can be either kind.
 */
using System.Collections.Generic;

#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IShape2D : IGeometric2D
    {
        Shape2DType         ShapeType             { get; }

        int                 SurfaceCount          { get; }
        ISurface2D          Surface(int index);

        new IShape2D Translated(IVector2D distance);
        new IShape2D RotatedAbout(IPoint2D center, double angle);
        new IShape2D Rotated(double angle);
        new IShape2D MirroredAboutYAxis();
        new IShape2D Scaled(double scaleFactor);

        bool                Contains(IPoint2D point);
        /// <summary>
        /// The boundaryIsIn flag chooses how points on the boundary count; the one-argument form
        /// leaves that choice to the implementation.
        /// </summary>
        bool                Contains(IPoint2D point, bool boundaryIsIn);
        
        double              Area();
        IShapeProperties2D  Properties();

        IShape2D ShapeRightOfLine(ILineSegment2D line);

        IShape2D            Offset(double offsetDistance);
        
        IList<ILineSegment2D> CrossHatchLines(double angle, double spacing);

        IList<IGeometric2D> Intersections (ICurve2D curve);
        IList<ICurve2D>     IntersectionCurves(ICurve2D curve);
        
        IShape2D            Union(IShape2D otherShape);
        IShape2D            Intersection(IShape2D otherShape);
        IShape2D            Subtract(IShape2D shapeToSubtract);
    }
}
