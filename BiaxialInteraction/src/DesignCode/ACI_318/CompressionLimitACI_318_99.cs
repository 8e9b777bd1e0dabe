/*
 * Caps the compressive capacity of an interaction surface at a fixed fraction of its
 * CompressiveStrength. The fraction depends only on the transverse reinforcement type: 0.85 for
 * spiral, 0.80 for tie or other, and 1.0 for any other value. The base CompressionLimit calls
 * GetCompressionLimit for each theta index.
 */
using BiaxialInteraction.Surface;
using BiaxialInteraction.Materials;

namespace BiaxialInteraction.DesignCode.ACI_318
    {
    class CompressionLimitACI_318_99 : CompressionLimit
        {
        #region Private fields
        private readonly InteractionSurface m_interactionSurface;
        private readonly TransverseReinforcement m_transverseReinforcement;
        #endregion

        #region Protected methods
        /// <summary>
        /// thetaIndex is ignored, so every angle gets the same limit. For example, a
        /// CompressiveStrength of 5000 with ties gives 4000.
        /// </summary>
        protected override double GetCompressionLimit(int thetaIndex)
            {
            switch (m_transverseReinforcement)
                {
                case TransverseReinforcement.Spiral:
                    {
                    return 0.85*m_interactionSurface.CompressiveStrength;
                    }
                case TransverseReinforcement.Tie:
                case TransverseReinforcement.Other:
                    {
                    return 0.80*m_interactionSurface.CompressiveStrength;
                    }
                // Reinforcement types not listed above, Hoop among them, keep the full
                // CompressiveStrength.
                default:
                    return m_interactionSurface.CompressiveStrength;
                }
            }
        #endregion

        #region Constructors and initializer
        public CompressionLimitACI_318_99(InteractionSurface interactionSurface, TransverseReinforcement transverseReinforcement)
            : base(interactionSurface)
            {
            m_interactionSurface = interactionSurface;
            m_transverseReinforcement = transverseReinforcement;
            }
        #endregion
        }
    }
