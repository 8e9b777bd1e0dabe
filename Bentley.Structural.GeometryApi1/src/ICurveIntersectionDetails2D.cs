/*
 * Describes one intersection between CurveA and CurveB. IsPoint and IsCurve tell which of
 * IntersectionPoint and IntersectionCurve applies, and Intersection holds the result as
 * IGeometric2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface ICurveIntersectionDetails2D
    {
        IGeometric2D             Intersection              { get; }
        IPoint2D                 IntersectionPoint         { get; }
        ICurve2D                 IntersectionCurve         { get; }

        bool                     IsPoint                   { get; }
        bool                     IsCurve                   { get; }

        ICurve2D                 CurveA                    { get; }
        ICurve2D                 CurveB                    { get; }
        
        /// <summary>
        /// Start and end fractions place the intersection on each curve, in the same fraction
        /// measure that ICurve2D queries use.
        /// </summary>
        double                   StartFractionA            { get; }
        double                   EndFractionA              { get; }
        double                   StartFractionB            { get; }
        double                   EndFractionB              { get; }
    }
}
