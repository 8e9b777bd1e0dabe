/*
 * A shape made of several surfaces, read through SurfaceCount and Surface(index) from IShape2D;
 * its transforms return IMultiSurface2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IMultiSurface2D : IShape2D
    {
        new IMultiSurface2D Translated(IVector2D distance);
        new IMultiSurface2D RotatedAbout(IPoint2D center, double angle);
        new IMultiSurface2D Rotated(double angle);
        new IMultiSurface2D MirroredAboutYAxis();
        new IMultiSurface2D Scaled(double scaleFactor);
    }
}
