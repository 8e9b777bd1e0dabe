/*
 * Holds the outcome of checking one ForceData against an interaction surface: the applied force, a
 * point found at the same axial load, a projection from the origin, a normalised axial value and a
 * ratio. The stored values are fixed once built. Mn, Mu_Mn and NeutralAxisDepth are worked out
 * from the stored point and force each time they are read.
 */
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Sections;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
    public class ForceResult
    {
        #region Fields

        private readonly ForceData m_forceData;
        private readonly ForceLimit m_horizontalProjectedPoint;
        private readonly double m_pu_pn;
        private readonly ForceLimit m_projectedPointFromOrigin;
        private readonly double m_ratio;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// horizontalProjectedPoint may be null, and Mn and NeutralAxisDepth then fall back to
        /// fixed values.
        /// </summary>
        public ForceResult(ForceData forceData, ForceLimit horizontalProjectedPoint, double pu_pn, ForceLimit projectedPointFromOrigin, double ratio)
        {
            m_forceData = forceData;
            m_horizontalProjectedPoint = horizontalProjectedPoint;
            m_pu_pn = pu_pn;
            m_projectedPointFromOrigin = projectedPointFromOrigin;
            m_ratio = ratio;
        }

        #endregion Constructors

        #region Properties

        public ForceData ForceData
        {
            get
            {
                return m_forceData;
            }
        }

        public ForceLimit ProjectedPointFromOrigin
        {
            get
            {
                return m_projectedPointFromOrigin;
            }
        }

        public double Mn
        {
            get
            {
                // A null horizontal point gives Mn 0, which Mu_Mn then maps to INFINITE.
                return m_horizontalProjectedPoint == null ? 0 : m_horizontalProjectedPoint.Mxx;

            }
        }

        public double Mu_Mn
        {
            get
            {
                // Example: Mu 50 and Mn 200 give 0.25, while an Mn that MathEx.IsZero accepts
                // gives INFINITE instead of dividing.
                return MathExtensions.MathEx.IsZero(Mn) ? MathExtensions.MathEx.INFINITE : (m_forceData.Mu / Mn);

            }
        }

        public double Pu_Pn
        {
            get
            {
                return m_pu_pn;
            }
        }

        public double NeutralAxisDepth
        {
            get
            {
                // Without a horizontal point, a positive P gives an INFINITE depth and a zero or
                // negative P gives 0.
                if (m_horizontalProjectedPoint != null)
                    return m_horizontalProjectedPoint.StrainDistribution.NeutralAxisDepth;
                else if (m_forceData.P > 0)
                    return MathExtensions.MathEx.INFINITE;
                else
                    return 0;

            }
        }

        public double Ratio
        {
            get
            {
                return m_ratio;
            }
        }

        public ForceLimit HorizontalProjectedPoint
        {
            get
            {
                return m_horizontalProjectedPoint;
            }
        }

        #endregion Properties
    }
}
