/*
 * Holds the strain-step generator for NBR 6118 and exposes it as an IStrainDistributionSteps for
 * the calculators.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.NBR_6118
    {
    public class DesignCodeNBR6118_04
        {
        #region Private fields

        //---------------------------------
        // From 17.2.2. Hipóteses básicas, Page 99
        // NBR 6118:2003 Projeto de estruturas de concreto – Procedimento
        private readonly StrainDistributionStepsNBR_6118_04 m_stressDistributionSteps = new StrainDistributionStepsNBR_6118_04();
        #endregion

        #region Public properties

        /// <summary>
        /// Returns the one instance created at field initialisation.
        /// </summary>
        public IStrainDistributionSteps StressDistributionSteps { get { return m_stressDistributionSteps; } }
        #endregion
        }
    }
