/*
 * Computes the ACI strength reduction factor phi for each surface point from the point's tension
 * strain limit. Spirals ramp from 0.70 and ties or other reinforcement from 0.65, each rising
 * linearly to 0.90. The rest of the reduction process comes from ReductionFactorACI_318_99 and the
 * ReductionFactor base.
 */
using System;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Materials;
using MathExtensions;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.ACI_318
{
    class ReductionFactorACI_318_05 : ReductionFactorACI_318_99
    {
        private readonly InteractionSurface m_interactionSurface;
        private readonly TransverseReinforcement m_transverseReinforcement;

        #region Implementation of ReductionFactorACI_318_99
        public ReductionFactorACI_318_05(InteractionSurface interactionSurface, TransverseReinforcement transverseReinforcement) :
            base(interactionSurface, transverseReinforcement)
        {
            m_interactionSurface = interactionSurface;
            m_transverseReinforcement = transverseReinforcement;
        }

        protected override double GetPhi(int ThetaIndex, int StrainIndex)
        {
            // The point's tension strain limit is negated before use; both ramps below rise with
            // epsilon.
            double epsilon = -m_interactionSurface.Surface [ThetaIndex, StrainIndex].StrainDistribution.TensionStrainLimit;
            switch (m_transverseReinforcement) {
            case TransverseReinforcement.Spiral:
                // Spiral ramp, clamped to [0.70, 0.90]: epsilon 0.002 gives 0.70, 0.0035 gives 0.7
                // + 0.0015*200/3 = 0.80, and 0.005 or more gives 0.90.
                return System.Math.Max (0.70, System.Math.Min (0.9, 0.7 + (epsilon- 0.002) * 200 / 3));
            case TransverseReinforcement.Tie:
	        case TransverseReinforcement.Other:
                // Tie ramp, clamped to [0.65, 0.90]: epsilon 0.002 gives 0.65 and 0.005 gives 0.65
                // + 0.003*250/3 = 0.90.
                return System.Math.Max (0.65, System.Math.Min (0.9, 0.65 + (epsilon - 0.002) * 250 / 3));
            default:
                // Any other reinforcement kind leaves the point unreduced.
                return 1;
            }
        }
        #endregion
    }
}
