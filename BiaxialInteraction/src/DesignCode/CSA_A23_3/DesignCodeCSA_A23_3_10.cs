/*
 * Bundles the CSA A23.3 settings: a fixed set of strain steps with 0.0035 compression and -0.01
 * tension limits, plus the transverse reinforcement type. It offers two post-processing steps on
 * an already computed interaction surface. One scales it by a reduction factor, and the other caps
 * its compressive capacity according to the reinforcement type. Each step returns a new surface
 * built by a helper object.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.CSA_A23_3
    {
    /// <summary>
    /// Example: 34.9.4 Example 18 on pg A23.3-04 108
    /// </summary>
    public class DesignCodeCSA_A23_3_10
        {
        #region Private fields

        //---------------------------------
        // From A.23.3–04, Clause 8.4.5 –
        // Distribution of strain for
        // combined bending and axial load –
        // Conservative approach
        private readonly IStrainDistributionSteps m_stressDistributionSteps = new StrainDistributionStepsDefault(0.0035, -0.01);
        /// <summary>
        /// Fixed at construction and passed to every compression limit this instance creates.
        /// </summary>
        private readonly TransverseReinforcement m_transverseReinforcement;
        #endregion

        #region Public properties

        /// <summary>
        /// Returns the single shared strain-steps instance built at field initialisation, so every
        /// caller sees the same object.
        /// </summary>
        public IStrainDistributionSteps StressDistributionSteps
            {
            get { return m_stressDistributionSteps; }
            }
        #endregion

        #region Constructors and initializers

        /// <summary>
        /// Only the reinforcement type varies per instance; the strain limits are the same for all
        /// instances.
        /// </summary>
        public DesignCodeCSA_A23_3_10(TransverseReinforcement transverseReinforcement)
            {
            m_transverseReinforcement = transverseReinforcement;
            }
        #endregion

        #region Public methods
        /// <summary>
        /// Applies one uniform factor to every point. ReductionFactor.EnforceReductionFactor fills
        /// a new ForceLimit array and returns a new surface with the same sections and balanced
        /// index. For example, a factor of 0.65 scales every stored force by 0.65.
        /// </summary>
        public virtual InteractionSurface EnforceReductionFactor(InteractionSurface interactionSurface, double reductionFactor)
            {
            ReductionFactorCSA_A23_3_10 reductionFactorObj = new ReductionFactorCSA_A23_3_10(interactionSurface, reductionFactor);
            return reductionFactorObj.EnforceReductionFactor();
            }

        /// <summary>
        /// Caps compressive capacity using the reinforcement type given to the constructor.
        /// </summary>
        public InteractionSurface EnforceCompressionLimit(InteractionSurface interactionSurface)
            {
            CompressionLimitCSA_A23_3_10 compressionLimit = new CompressionLimitCSA_A23_3_10(interactionSurface, m_transverseReinforcement);
            return compressionLimit.EnforceCompressionLimit();
            }
        #endregion

        }
    }
