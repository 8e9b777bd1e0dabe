/*
 * Result of a curve point query: the point, its unit tangent, its fraction along the curve, and
 * that curve.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface ICurvePointDetails2D
    {
        IPoint2D       Point          { get; }
        IVector2D      UnitTangent    { get; }
        double         Fraction       { get; }
        ICurve2D       Curve          { get; }
    }
}
