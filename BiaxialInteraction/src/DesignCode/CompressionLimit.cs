/*
 * Caps the axial load P of each point on an interaction surface at a per-angle limit supplied by a
 * subclass. It builds a new ForceLimit grid and wraps it in a surface with the same sections and
 * balanced strain index.
 */
using MathExtensions;

namespace BiaxialInteraction.DesignCode
{
    abstract class CompressionLimit
    {
        private readonly BiaxialInteraction.Surface.InteractionSurface m_interactionSurface;

        protected abstract double GetCompressionLimit(int thetaIndex);

        public CompressionLimit(BiaxialInteraction.Surface.InteractionSurface interactionSurface)
        {
            m_interactionSurface = interactionSurface;
        }

        public Surface.InteractionSurface EnforceCompressionLimit()
        {
            var newSurface = new Surface.ForceLimit[m_interactionSurface.ThetaLength, m_interactionSurface.StrainLength];

            for (int thetaIndex = 0; thetaIndex < m_interactionSurface.ThetaLength; thetaIndex++)
            {
                // The limit is computed once per angle, before walking that angle's strain steps.
                double compressionLimit = GetCompressionLimit(thetaIndex);

                // The first strain step is copied unchanged and never capped.
                newSurface[thetaIndex, 0] = m_interactionSurface.Surface[thetaIndex, 0];
                for (int strainIndex = 1; strainIndex < m_interactionSurface.StrainLength; strainIndex++)
                {
                    if (MathEx.IsGreaterThan(m_interactionSurface.Surface[thetaIndex, strainIndex].P, compressionLimit))
                    {
                        // Interpolates from the previous point already placed in the new surface,
                        // so after one cap the following capped points start from the capped point
                        // rather than the original.
                        var point = Surface.SurfaceTools.InterpolateParallelToXYPlane(compressionLimit,
                            newSurface[thetaIndex, strainIndex - 1],
                            m_interactionSurface.Surface[thetaIndex, strainIndex]);
                        newSurface[thetaIndex, strainIndex] = point;
                    }
                    else
                    {
                        newSurface[thetaIndex, strainIndex] = m_interactionSurface.Surface[thetaIndex, strainIndex];
                    }
                }
            }
            return new Surface.InteractionSurface(m_interactionSurface.Sections, newSurface, m_interactionSurface.BalancedStrainIndex);
        }
    }
}
