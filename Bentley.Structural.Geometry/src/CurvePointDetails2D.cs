/*
 * Holds an evaluated point on a curve: the point, its fraction, the unit tangent there and the
 * curve it belongs to. One constructor takes the finished 2D values, and the other takes 3D point
 * and vector types and converts them.
 */
using Bentley.Structural.GeometryApi1;
using Bentley.GeometryNET;

namespace Bentley.Structural.Geometry
{
    public class CurvePointDetails2D : ICurvePointDetails2D
    {
        IPoint2D ICurvePointDetails2D.Point
        {
            get { return this.Point; }
        }

        IVector2D ICurvePointDetails2D.UnitTangent
        {
            get { return this.UnitTangent; }
        }

        double ICurvePointDetails2D.Fraction
        {
            get { return this.Fraction; }
        }

        ICurve2D ICurvePointDetails2D.Curve
        {
            get { return this.Curve; }
        }

        public CurvePointDetails2D(Point2D point, double fraction, Vector2D unitTangent, Curve2D curve)
        {
            m_point = point;
            m_fraction = fraction;
            m_UnitTangent = unitTangent;
            m_curve = curve;
        }

        /// <summary>
        /// This constructor reads curve, so curve must not be null. The point is obtained through
        /// curve.CachedPoint for this fraction, and the 3D tangent is wrapped in a Vector2D.
        /// </summary>
        public CurvePointDetails2D(DPoint3d point, double fraction, DVector3d unitTangent, Curve2D curve)
        {
            m_point = curve.CachedPoint(fraction, point);
            m_fraction = fraction;
            m_UnitTangent = new Vector2D(unitTangent);
            m_curve = curve;
        }

        /// <summary>
        /// The properties return the stored values without recomputing them.
        /// </summary>
        public Point2D Point
        {
            get { return m_point; }
        }

        public Vector2D UnitTangent
        {
            get { return m_UnitTangent; }
        }

        public double Fraction
        {
            get { return m_fraction; }
        }

        public Curve2D Curve
        {
            get { return m_curve; }
        }

        private Point2D m_point;
        private Vector2D m_UnitTangent;
        private double m_fraction;
        private Curve2D m_curve;
    }
}
