using BiaxialInteraction.Calculator;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
    /// <summary>
    /// Defines a force limit. 
    /// </summary>
    public class ForceLimit : ForceBase
    {
        #region Fields
        readonly IStrainDistribution m_strainDistribution;
        readonly double m_depth;
        readonly double m_theta;
        readonly double m_reductionFactor;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="force">Intermediate Forces(Px, Mxx, Myy)</param>
        /// <param name="strainDistribution">Strain Distribution</param>
        /// <param name="depth">Neutral Axis depth (c)</param>
        /// <param name="theta">Theta</param>
        /// <param name="reductionFactor">Reduction Factor</param>
        public ForceLimit(xyz force, IStrainDistribution strainDistribution,
                          double depth, double theta, double reductionFactor ) 
            : base(force)
        {
            m_strainDistribution = strainDistribution;
            m_depth              = depth;
            m_theta              = theta;
            m_reductionFactor    = reductionFactor;
        }

        #endregion

        #region Limit Data

        /// <summary>
        /// Adds two ForceLimit and returns the result;
        /// </summary>
        /// <param name="force1">ForceLimit 1</param>
        /// <param name="force2">ForceLimit 2</param>
        /// <returns>ForceLimit</returns>
        public static ForceLimit operator +(ForceLimit force1, ForceLimit force2)
        {
            // Sums only the forces; strain distribution, depth, theta and reduction factor come
            // from force1, so swapping operands can change them, and a null operand throws.
            return new ForceLimit(force1.Force + force2.Force, 
                                  force1.m_strainDistribution, 
                                  force1.m_depth, force1.m_theta,
                                  force1.m_reductionFactor );
        }

        /// <summary>
        /// Strain distribution associated with the force
        /// </summary>
        public IStrainDistribution StrainDistribution
        {
            get { return m_strainDistribution; }
        }

        /// <summary>
        /// Depth of the neutral axis
        /// </summary>
        public double Depth
        {
            get { return m_depth; }
        }

        /// <summary>
        /// Theta
        /// </summary>
        public double Theta
        {
            get { return m_theta; }
        }
    
        /// <summary>
        /// Magnitude of the interaction force (distance to the origin).
        /// </summary>
        public double Length
        {
            // Norm of all three components (Mxx, Myy, P) together; 3, 4 and 12 give 13.
            get { return Force.Length(); }
        }

        /// <summary>
        /// The reduction factor associated with the force.
        /// </summary>
        public double ReductionFactor
        {
            get { return m_reductionFactor; }
        }
        #endregion
    }
}
