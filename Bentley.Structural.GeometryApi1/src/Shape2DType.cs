/*
 * Tags IShape2D.ShapeType; names ending in 2D are aliases that share values, so Surface2D equals
 * Surface (200).
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public enum Shape2DType
    {
        Unset = 0,
        MultiSurface = 100,
        Surface = 200,
        MultiSurface2D = MultiSurface,
        Surface2D = Surface
    }
}
