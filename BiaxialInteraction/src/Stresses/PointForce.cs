using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Stresses
{
    /// <summary>
    /// Contains Point Force Info.
    /// </summary>
    public class PointForce
    {
        private readonly xyz m_point;
        private readonly double m_p;
        private readonly double m_mxx;
        private readonly double m_myy;

        public PointForce(xyz point, double p, double mxx, double myy)
        {
            m_point = point;
            m_p = p;
            m_mxx = mxx;
            m_myy = myy;
        }

        public PointForce(double x, double y, double p, double mxx, double myy) : 
            this(new xyz(x, y), p, mxx, myy) { }

        /// <summary>
        /// Gets Force Point.
        /// </summary>
        public xyz Point
        {
            get { return m_point; }
        }
        /// <summary>
        /// Gets Force P (Axial Force) at Point.
        /// </summary>
        public double P
        {
            get { return m_p; }
        }
        /// <summary>
        /// Gets Force Mxx (Moment X) at Point.
        /// </summary>
        public double Mxx
        {
            get { return m_mxx; }
        }
        /// <summary>
        /// Gets Force Myy (Moment Y) at Point.
        /// </summary>
        public double Myy
        {
            get { return m_myy; }
        }
    }
}
