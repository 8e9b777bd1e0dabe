/*
 * Caps the compressive capacity of an interaction surface for the CSA rules, using a fraction of
 * the surface's CompressiveStrength chosen by the transverse reinforcement type. The base
 * CompressionLimit asks for the limit per theta index and applies it.
 */
using BiaxialInteraction.Surface;
using BiaxialInteraction.Materials;

namespace BiaxialInteraction.DesignCode.CSA_A23_3
    {
    class CompressionLimitCSA_A23_3_10 : CompressionLimit
        {
        #region Private fields
        /// <summary>
        /// The same surface that is passed to the base constructor; it is read here only for
        /// CompressiveStrength.
        /// </summary>
        private readonly InteractionSurface m_interactionSurface;
        private readonly TransverseReinforcement m_transverseReinforcement;
        #endregion

        #region Protected methods
        /// <summary>
        /// Same factors as the ACI version: 0.85 for spiral, 0.8 for tie, hoop or other, and the full
        /// strength otherwise. The limit does not vary with theta.
        /// </summary>
        protected override double GetCompressionLimit(int thetaIndex)
            {
            switch (m_transverseReinforcement)
                {
                case TransverseReinforcement.Spiral:
                    {
                    return 0.85*m_interactionSurface.CompressiveStrength;
                    }
                // Tie, hoop and other share one case. For example, a CompressiveStrength of 5000
                // becomes a limit of 4000.
                case TransverseReinforcement.Tie:
                case TransverseReinforcement.Hoop:
                case TransverseReinforcement.Other:
                    {
                    return 0.8*m_interactionSurface.CompressiveStrength;
                    }
                // Any reinforcement value outside the listed cases leaves the strength unreduced.
                default:
                    return m_interactionSurface.CompressiveStrength;
                }
            }
        #endregion

        #region Constructors and initializer
        public CompressionLimitCSA_A23_3_10(InteractionSurface interactionSurface, TransverseReinforcement transverseReinforcement)
            : base(interactionSurface)
            {
            m_interactionSurface = interactionSurface;
            m_transverseReinforcement = transverseReinforcement;
            }
        #endregion
        }
    }
