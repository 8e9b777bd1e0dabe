#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    /// <summary>
    /// Represents a closed 2D simple surface. Holes are not allowed, caller should use the Surface2D
    /// if holes (or possible holes) are needed.
    /// </summary>
    public interface IPerimeterSurface2D : ISurface2D
    {
        new IPerimeterSurface2D Translated(IVector2D distance);
        new IPerimeterSurface2D RotatedAbout(IPoint2D center, double angle);
        new IPerimeterSurface2D Rotated(double angle);
        new IPerimeterSurface2D MirroredAboutYAxis();
        new IPerimeterSurface2D Scaled(double scaleFactor);
    }
}
