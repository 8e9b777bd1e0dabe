/*
 * Describes a planar strain profile over a depth by its two end strains: the compression strain at
 * the top fibre and the tension strain at distance m_depth below it. Strain at any level comes
 * from linear interpolation between them. The neutral axis depth is where that line crosses zero;
 * it is infinite when both ends are equal.
 */
using System;
using MathExtensions;

namespace BiaxialInteraction.Calculator
    {
    public class StrainDistribution : IStrainDistribution
        {
        #region Private fields
        private readonly double m_tensionStrainLimit;
        private readonly double m_compressionStrainLimit;
        private readonly double m_depth;
        #endregion

        #region Constructor and initializer
        public StrainDistribution(double tensionStrainLimit, double compressionStrainLimit, double depth)
            {
            m_compressionStrainLimit = compressionStrainLimit;
            m_tensionStrainLimit = tensionStrainLimit;
            m_depth = depth;
            }
        #endregion

        #region IStrainDistribution implementation
        /// <summary>
        /// depthY is 0 at the top and negative downward. For example, with compression 0.0035,
        /// tension -0.01 and depth 0.5, depthY -0.25 gives 0.0035 + 0.5*(-0.0135) = -0.00325.
        /// </summary>
        public double Strain(double depthY)
            {
            return MathEx.Interpolate(depthY, 0, -m_depth, m_compressionStrainLimit, m_tensionStrainLimit);
            }
        #endregion

        #region Public properties
        public double TensionStrainLimit { get { return m_tensionStrainLimit; } }
        public double CompressionStrainLimit { get { return m_compressionStrainLimit; } }
        public double Depth { get { return m_depth; } }
        /// <summary>
        /// Solves the linear profile for zero strain. With 0.0035, -0.01 and depth 0.5, the result
        /// is 0.0035/0.0135*0.5 ≈ 0.130. Equal end strains give no crossing, so a signed infinite
        /// depth is returned instead of dividing by zero.
        /// </summary>
        public double NeutralAxisDepth
            {
            get
                {
            // If neutral axis is at infinity, then the section -o no reinforcement- has zero moment.
                if(MathEx.IsEqual(m_compressionStrainLimit, m_tensionStrainLimit))
                    return Math.Sign(m_compressionStrainLimit) * MathEx.INFINITE;
                else
                    return MathEx.Interpolate(0, m_compressionStrainLimit, m_tensionStrainLimit, 0, m_depth);
                }
            }
        #endregion
        }
    }
