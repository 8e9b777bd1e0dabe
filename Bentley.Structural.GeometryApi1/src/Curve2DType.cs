#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    /// <summary>
    /// Specifies the types of curves currently supported
    /// </summary>
    public enum Curve2DType
    {
        /// <summary>
        /// The values have gaps between them, so code must compare by name and never assume the
        /// values are consecutive.
        /// </summary>
        Unset = 0,
        CurveChain = 200,
        EllipticalArc = 250,
        LineSegment = 300,
        Polyline = 400,
        MultiCurve = CurveChain,
        LineSegmentType = LineSegment,
        Polyline2D = Polyline,
    }
}
