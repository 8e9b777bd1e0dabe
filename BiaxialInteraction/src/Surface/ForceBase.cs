using System;
using System.Globalization;
using MathExtensions.XYZ;
using MathEx = MathExtensions.MathEx;

namespace BiaxialInteraction.Surface
{
    /// <summary>
    /// The Base for creation of ForceData and Forces in the Surface.
    /// </summary>
    public class ForceBase
    {
        readonly xyz m_force;
        double? m_alpha;
        double? m_mu;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="force">The force</param>
        public ForceBase(xyz force)
        {
            m_force = force;
        }

        #endregion

        #region Force Data Properties

        /// <summary>
        /// The force value associated with this object.
        /// </summary>
        public xyz Force
        {
            get { return m_force; }
        }

        /// <summary>
        /// The axial force component of the associated force.
        /// </summary>
        public double P 
        { 
            get { return m_force.z; } 
        }

        /// <summary>
        /// The X direction bending moment component of the associated force.
        /// </summary>
        public double Mxx 
        {
            get { return m_force.x; }
        }

        /// <summary>
        /// The Y direction bending moment component of the associated force.
        /// </summary>
        public double Myy 
        {
            get { return m_force.y; }
        }

        /// <summary>
        /// The magnitude of the moment component of the force
        /// </summary>
        public double Mu
        {
            // Computed once and cached; Mxx 3 and Myy 4 give 5.
            get { return m_mu ?? (m_mu = Math.Sqrt(MathEx.Sqr(m_force.x) + MathEx.Sqr(m_force.y))).Value; }
        }

        /// <summary>
        /// Defines the angle of the moment vector to the X axis
        /// </summary>
        public double Alpha
        {
            // Degrees in (-180, 180] from Atan2; Mxx 3 and Myy 4 give about 53.13, and a zero
            // moment gives 0.
            get { return m_alpha ?? (m_alpha = Math.Atan2(m_force.y, m_force.x) * 180 / Math.PI).Value; }
        }

        /// <summary>
        /// Defines the eccentricity of the force. 
        /// Moment component divided by axial force component.
        /// </summary>
        public double Eccentricity 
        { 
            // Takes the sign of P since Mu is never negative; Mu 5 over P 10 gives 0.5, and a P
            // that IsZero gives INFINITE instead of dividing.
            get { return !MathEx.IsZero(m_force.z) ? Mu / m_force.z : MathEx.INFINITE; } 
        }

        #endregion

        #region Operators

        /// <summary>
        /// Returns string represemntation of the force.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Invariant culture keeps the decimal point fixed; the order is Mxx, Myy, P, not the
            // axial-first order of the ForceData constructor.
            return string.Format("{0}, {1}, {2}", 
                Mxx.ToString("g", CultureInfo.InvariantCulture),
                Myy.ToString("g", CultureInfo.InvariantCulture),
                P.ToString("g", CultureInfo.InvariantCulture));
        }

        #endregion

    }
}
