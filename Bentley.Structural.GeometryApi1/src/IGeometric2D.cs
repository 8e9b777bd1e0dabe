/*
 * Base for 2D geometry: a bounding box plus transforms, each redeclared in derived interfaces with
 * a narrower return type.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IGeometric2D : IGeometric
    {
        IBoundingBox2D BoundingBox();

        IGeometric2D Translated(IVector2D distance);
        IGeometric2D RotatedAbout(IPoint2D center, double angle);
        IGeometric2D Rotated(double angle);
        IGeometric2D MirroredAboutYAxis();
        IGeometric2D Scaled(double scaleFactor);
    }
}
