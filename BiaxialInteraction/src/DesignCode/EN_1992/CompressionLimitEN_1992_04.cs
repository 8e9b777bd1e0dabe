/*
 * Sets the compression limit for each theta curve of an interaction surface as the axial force P
 * at which the eccentricity reaches 5% of the section depth. P is linearly interpolated between
 * the two neighbouring strain steps.
 */
using BiaxialInteraction.Surface;
using BiaxialInteraction.Materials;

using MathExtensions;

namespace BiaxialInteraction.DesignCode.EN_1992
    {
    class CompressionLimitEN_1992_04 : CompressionLimit
        {
        private readonly InteractionSurface m_interactionSurface;
        public CompressionLimitEN_1992_04(InteractionSurface interactionSurface)
            : base(interactionSurface)
            {
            m_interactionSurface = interactionSurface;
            }
        protected override double GetCompressionLimit(int thetaIndex)
            {
            // Depth comes from the first strain step of that angle. For example, a depth of 0.5
            // gives a threshold of 0.025.
            double h_5Percent = 0.05 * m_interactionSurface.Surface[thetaIndex, 0].Depth;
            int i;
            // The scan runs backwards from the second-to-last step so that i + 1 is always valid.
            // It stops at the first step, from the end, whose eccentricity is at least the
            // threshold. For example, with e[i] 0.03, e[i+1] 0.02, P 1000 and P 1200, the
            // threshold 0.025 gives 1100.
            for (i = m_interactionSurface.StrainLength - 2; i >= 0; i--)
                {
                if (!MathEx.IsGreaterThan(h_5Percent, m_interactionSurface.Surface[thetaIndex, i].Eccentricity))
                    {
                    return MathEx.Interpolate(h_5Percent,
                        m_interactionSurface.Surface[thetaIndex, i].Eccentricity,
                        m_interactionSurface.Surface[thetaIndex, i + 1].Eccentricity,
                        m_interactionSurface.Surface[thetaIndex, i].P,
                        m_interactionSurface.Surface[thetaIndex, i + 1].P);
                    }
                }
            
            // No step's eccentricity reaches the threshold, so the limit falls back to zero.
            return 0.0;
            }
        }
    }
