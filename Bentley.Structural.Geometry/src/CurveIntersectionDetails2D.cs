/*
 * Records one place where curve A and curve B meet, either as a single point or as a shared
 * stretch of curve, together with the fraction range on each input curve. The point constructor
 * sets each start and end fraction to the same value, while the curve constructor takes separate
 * ranges. Each constructor fills only its own kind of result, so IsPoint and IsCurve tell the two
 * apart and Intersection returns whichever is set. The explicit interface properties forward to
 * the public ones.
 */
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Geometry
{
    public class CurveIntersectionDetails2D : ICurveIntersectionDetails2D
    {
        IGeometric2D ICurveIntersectionDetails2D.Intersection
        {
            get { return this.Intersection; }
        }
        
        IPoint2D ICurveIntersectionDetails2D.IntersectionPoint
        {
            get { return this.IntersectionPoint; }
        }

        ICurve2D ICurveIntersectionDetails2D.IntersectionCurve
        {
            get { return this.IntersectionCurve; }
        }

        bool ICurveIntersectionDetails2D.IsPoint
        {
            get { return this.IsPoint; }
        }

        bool ICurveIntersectionDetails2D.IsCurve
        {
            get { return this.IsCurve; }
        }

        ICurve2D ICurveIntersectionDetails2D.CurveA
        {
            get { return this.CurveA; }
        }

        ICurve2D ICurveIntersectionDetails2D.CurveB
        {
            get { return this.CurveB; }
        }

        double ICurveIntersectionDetails2D.StartFractionA
        {
            get { return this.StartFractionA; }
        }

        double ICurveIntersectionDetails2D.EndFractionA
        {
            get { return this.EndFractionA; }
        }

        double ICurveIntersectionDetails2D.StartFractionB
        {
            get { return this.StartFractionB; }
        }

        double ICurveIntersectionDetails2D.EndFractionB
        {
            get { return this.EndFractionB; }
        }

        /// <summary>
        /// For a point result, each curve's start and end fractions are the same value, and the
        /// intersection curve stays null.
        /// </summary>
        public CurveIntersectionDetails2D(Point2D point, Curve2D curveA, double fractionA, Curve2D curveB, double fractionB)
        {
            m_intersectionPoint = point;
            m_curveA = curveA;
            m_startFractionA = fractionA;
            m_endFractionA = fractionA;
            m_curveB = curveB;
            m_startFractionB = fractionB;
            m_endFractionB = fractionB;
        }

        /// <summary>
        /// For a shared stretch, the fractions give where the overlap begins and ends on each input
        /// curve, and the intersection point stays null.
        /// </summary>
        public CurveIntersectionDetails2D(Curve2D curve, Curve2D curveA, double startFractionA, double endFractionA,
            Curve2D curveB, double startFractionB, double endFractionB)
        {
            m_intersectionCurve = curve;
            m_curveA = curveA;
            m_startFractionA = startFractionA;
            m_endFractionA = endFractionA;
            m_curveB = curveB;
            m_startFractionB = startFractionB;
            m_endFractionB = endFractionB;
        }

        public Geometric2D Intersection
        {
            // The point is tried first and the curve is the fallback. A null point passed to the
            // point constructor therefore makes this return null.
            get { return (Geometric2D) m_intersectionPoint ?? m_intersectionCurve; }
        }
        
        public Point2D IntersectionPoint
        {
            get { return m_intersectionPoint; }
        }

        public Curve2D IntersectionCurve
        {
            get { return m_intersectionCurve; }
        }

        /// <summary>
        /// IsPoint and IsCurve are each true only when their field was set by the matching
        /// constructor with a non-null value.
        /// </summary>
        public bool IsPoint
        {
            get { return m_intersectionPoint != null; }
        }

        public bool IsCurve
        {
            get { return m_intersectionCurve != null; }
        }

        private Point2D m_intersectionPoint;
        private Curve2D m_intersectionCurve;

        public Curve2D CurveA
        {
            get { return m_curveA; }
        }

        public Curve2D CurveB
        {
            get { return m_curveB; }
        }

        public double StartFractionA
        {
            get { return m_startFractionA; }
        }

        public double EndFractionA
        {
            get { return m_endFractionA; }
        }

        public double StartFractionB
        {
            get { return m_startFractionB; }
        }

        public double EndFractionB
        {
            get { return m_endFractionB; }
        }

        private Curve2D m_curveA, m_curveB;
        /// <summary>
        /// These fractions refer to CurveA and CurveB respectively, not to the intersection curve.
        /// </summary>
        private double m_startFractionA, m_endFractionA, m_startFractionB, m_endFractionB;
    }
}
