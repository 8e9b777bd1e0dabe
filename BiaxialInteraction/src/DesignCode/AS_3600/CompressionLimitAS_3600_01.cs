/*
 * For each angle of an interaction surface, finds the axial load P at which the surface's
 * eccentricity equals 0.05 times the depth of its first point. CompressionLimit then caps the
 * surface at that load.
 */
using MathExtensions;
using BiaxialInteraction.Materials;

namespace BiaxialInteraction.DesignCode.AS_3600
{
    class CompressionLimitAS_3600_01 : CompressionLimit
    {
        private readonly Surface.InteractionSurface m_interactionSurface;

        public CompressionLimitAS_3600_01(BiaxialInteraction.Surface.InteractionSurface interactionSurface)
            : base(interactionSurface)
        {
            m_interactionSurface = interactionSurface;
        }

        protected override double GetCompressionLimit(int thetaIndex)
        {
            var eccentricityRatio = 0.05;

            // 0.05 * depth
            double limitEccentricity = eccentricityRatio*m_interactionSurface.Surface[thetaIndex, 0].Depth;

            // Scans backward from the second-to-last strain step, so it uses the highest i whose
            // eccentricity is at least the limit, within tolerance, paired with step i + 1.
            for (int strainIndex = m_interactionSurface.StrainLength - 2; strainIndex >= 0 ; strainIndex--)
            {                
                if (!MathEx.IsGreaterThan(limitEccentricity, m_interactionSurface.Surface[thetaIndex, strainIndex].Eccentricity))
                {
                    // Depth 0.6 gives a limit of 0.03. Eccentricities 0.04 and 0.01 with P of 2000
                    // and 2500 then give P ≈ 2166.7.
                    return MathEx.Interpolate(limitEccentricity,
                                              m_interactionSurface.Surface[thetaIndex, strainIndex].Eccentricity,
                                              m_interactionSurface.Surface[thetaIndex, strainIndex + 1].Eccentricity,
                                              m_interactionSurface.Surface[thetaIndex, strainIndex].P,
                                              m_interactionSurface.Surface[thetaIndex, strainIndex + 1].P);
                }
            }
            // With no such step the limit is 0, so CompressionLimit caps every point with positive
            // P.
            return 0;
        }
    }
}
