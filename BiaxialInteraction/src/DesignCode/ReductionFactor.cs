using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode
    {
    /// <summary>
    /// Represents a strength reduction factor, can be used to calculate limit state combinations such as (UD=1.2 and LL=0.8)
    /// </summary>
    abstract class ReductionFactor
        {
       
        #region Private fields
        private readonly InteractionSurface m_interactionSurface;
        #endregion

        #region Protected abstract methods
        /// <summary>
        /// Gets the reduction factor to be applied in a special stress-strain limit state
        /// </summary>
        /// <param name="thetaIndex"></param>
        /// <param name="strainIndex"></param>
        /// <returns>Reduction factor</returns>
        protected abstract double GetPhi(int thetaIndex, int strainIndex);
        #endregion

        #region Constructors and initializer
        public ReductionFactor(InteractionSurface interactionSurface)
            {
            m_interactionSurface = interactionSurface;
            }
        #endregion

        #region Public methods
        public InteractionSurface EnforceReductionFactor()
            {
            // The reduced grid has the same theta by strain shape as the source surface, so the
            // index-based lookups keep working.
            ForceLimit[,] reducedStrainCurves = new ForceLimit[m_interactionSurface.ThetaLength, m_interactionSurface.StrainLength];
            for (int i = 0; i < m_interactionSurface.ThetaLength; i++)
                {
                for (int j = 0; j < m_interactionSurface.StrainLength; j++)
                    {
                    // The subclass decides phi per point, which allows a strain-dependent factor.
                    double phi = GetPhi(i, j);
                    reducedStrainCurves[i, j] = SurfaceTools.MultiplyForceAndFactor(phi, m_interactionSurface.Surface[i, j]);
                    }
                }
            // Sections and the balanced strain index are carried over unchanged. Only the force
            // values are scaled.
            return new InteractionSurface(m_interactionSurface.Sections, reducedStrainCurves, m_interactionSurface.BalancedStrainIndex);
            }
        #endregion


        }
    }
