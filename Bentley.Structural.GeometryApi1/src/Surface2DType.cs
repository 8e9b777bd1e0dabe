/*
 * Tags ISurface2D.SurfaceType; PerimeterSurface2D is an alias for PerimeterSurface (200).
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public enum Surface2DType
    {
        Unset = 0,
        PerimeterSurface = 200,
        PerimeterSurface2D = PerimeterSurface
    }
}
