/*
 * Supplies a single constant reduction factor for every point of an interaction surface to the
 * ReductionFactor base, which builds the scaled surface.
 */
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.CSA_A23_3
    {
    class ReductionFactorCSA_A23_3_10 : ReductionFactor
        {

        #region Private fields
        private readonly InteractionSurface m_interactionSurface;
        private readonly double m_reductionFactor;
        #endregion

        #region Protected methods
        /// <summary>
        /// The factor is the same for every theta and strain index.
        /// </summary>
        protected override double GetPhi(int thetaIndex, int strainIndex)
            {
            return m_reductionFactor;
            }
        #endregion

        #region Constructors and initializer
        /// <summary>
        /// The surface is passed to the base, which walks it in EnforceReductionFactor.
        /// </summary>
        public ReductionFactorCSA_A23_3_10(InteractionSurface interactionSurface, double reductionFactor)
            : base(interactionSurface)
            {
            m_interactionSurface = interactionSurface;
            m_reductionFactor = reductionFactor;
            }
        #endregion
        }
    }
