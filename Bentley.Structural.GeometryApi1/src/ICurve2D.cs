/*
 * Contract shared by the 2D curve types: line segments, polylines, elliptical arcs and curve
 * chains all extend it. Positions along a curve are given as double fractions, which
 * PointAtFraction, the Fraction queries and Portion use. The closest-point, distance and fraction
 * queries come in Bounded and Unbounded pairs with matching signatures.
 */
using System.Collections.Generic;

#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface ICurve2D : IGeometric2D
    {
        /// <summary>
        /// Tells callers which derived interface to cast to; values come from Curve2DType, where
        /// alias names share numbers, so MultiCurve equals CurveChain (200).
        /// </summary>
        Curve2DType               CurveType                 { get; }
        IPoint2D                  StartPoint                { get; }
        IPoint2D                  EndPoint                  { get; }
        IVector2D                 StartUnitTangent          { get; }
        IVector2D                 EndUnitTangent            { get; }

        double                    Length();
        
        IPoint2D                  PointAtFraction(double fraction);
        /// <summary>
        /// Returns the point together with its unit tangent, its fraction and the owning curve, as
        /// laid out in ICurvePointDetails2D.
        /// </summary>
        ICurvePointDetails2D      PointDetailsAtFraction(double fraction);
        
        IPoint2D                  ClosestPointBounded(IPoint2D point);
        ICurvePointDetails2D      ClosestPointBoundedDetails(IPoint2D point);
        
        IPoint2D                  ClosestPointUnbounded(IPoint2D point);
        ICurvePointDetails2D      ClosestPointUnboundedDetails(IPoint2D point);
        
        double                    DistanceBounded(IPoint2D point);
        double                    DistanceUnbounded(IPoint2D point);
        
        double                    FractionBounded(IPoint2D point);
        double                    FractionUnbounded(IPoint2D point);

        /// <summary>
        /// The list is typed IGeometric2D so it can hold both points and curves; IntersectionPoints
        /// and IntersectionCurves give each kind alone, and IntersectionDetails adds fractions on
        /// both curves.
        /// </summary>
        IList<IGeometric2D>       Intersections(ICurve2D otherCurve);
        IList<IPoint2D>           IntersectionPoints(ICurve2D otherCurve);
        IList<ICurve2D>           IntersectionCurves(ICurve2D otherCurve);
        IList<ICurveIntersectionDetails2D> IntersectionDetails(ICurve2D otherCurve);

        /// <summary>
        /// These hide the IGeometric2D transforms, so an ICurve2D reference gets an ICurve2D back;
        /// derived curve interfaces narrow them again with new.
        /// </summary>
        ICurve2D                  Translated(IVector2D distance);
        ICurve2D                  RotatedAbout(IPoint2D center, double angle);
        ICurve2D                  Rotated(double angle);
        ICurve2D                  MirroredAboutYAxis();
        ICurve2D                  Scaled(double scaleFactor);

        ICurve2D                  Reversed();

        // Returns a curve representing the given portion of the curve, ie from the start
        // point to the end point (if in proper order) or from the end point to the start
        // point (if the start fraction is greater then the end fraction).
        ICurve2D                  Portion(double startFraction, double endFraction);
        
        IPolyline2D               ToPolyline(double maxError);
        
        /// <summary>
        /// Takes the same pair of tolerances as IGeometric.Equals.
        /// </summary>
        bool                      IsClosed(double proportionalTolerance, double absoluteTolerance);

        bool                      IsCcw();
    }
}
