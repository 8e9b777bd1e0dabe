/*
 * Section properties of a shape: area, the second moments Ixx, Ixy and Iyy, and the centroid.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IShapeProperties2D
    {
        double Area { get; }
        double Ixx { get; }
        double Ixy { get; }
        double Iyy { get; }
        IPoint2D Centroid { get; }
    }
}
