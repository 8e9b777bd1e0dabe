/*
 * One surface bounded by an outer Perimeter curve plus HoleCount hole perimeters read by index,
 * with SurfaceType taken from Surface2DType; its transforms return ISurface2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    /// <summary>
    /// Describes a single (possibly complex) 2D surface.
    /// </summary>
    public interface ISurface2D : IShape2D
    {
        Surface2DType SurfaceType { get; }
        ICurve2D      Perimeter   { get; }
        int           HoleCount   { get; }
        ICurve2D      HolePerimeter(int index);

        new ISurface2D Translated(IVector2D distance);
        new ISurface2D RotatedAbout(IPoint2D center, double angle);
        new ISurface2D Rotated(double angle);
        new ISurface2D MirroredAboutYAxis();
        new ISurface2D Scaled(double scaleFactor);
    }
}
