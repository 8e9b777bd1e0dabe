/*
 * A linear strain profile that reaches the compression strain limit at the top fiber and zero at
 * the neutral axis depth; a zero neutral axis depth reports both strain limits as 0.
 */
using MathExtensions;

namespace BiaxialInteraction.Calculator
{
    public class StrainDistributionCompression : IStrainDistribution
    {
        private readonly double m_compressionStrainLimit;
        private readonly double m_neutralAxisDepth;
        private readonly double m_depth;

        public StrainDistributionCompression(double compressionStrainLimit, double depth, double neutralAxisDepth)
        {
            m_compressionStrainLimit = compressionStrainLimit;
            m_depth = depth;
            m_neutralAxisDepth = neutralAxisDepth;
        }

        public double Strain(double depthY)
        {
            // depthY is a negative offset below the top, so depthY = 0 gives the limit and depthY
            // = -neutralAxisDepth gives zero.
            return MathEx.Interpolate(depthY, 0, -m_neutralAxisDepth, m_compressionStrainLimit, 0);
        }

        public double CompressionStrainLimit
        {
            get { return MathEx.IsZero(m_neutralAxisDepth) ? 0.0 : m_compressionStrainLimit; }
        }

        public double TensionStrainLimit
        {
            // Strain at m_depth on the line through (neutral axis depth, 0) and (0, limit), which
            // uses positive depths, unlike Strain.
            get { return MathEx.IsZero(m_neutralAxisDepth) ? 0.0 : MathEx.Interpolate(m_depth, m_neutralAxisDepth, 0, 0, m_compressionStrainLimit); }
        }

        public double Depth
        {
            get { return m_depth; }
        }

        public double NeutralAxisDepth
        {
            get { return m_neutralAxisDepth; }
        }
    }
}
