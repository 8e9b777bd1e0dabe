/*
 * Applies the strain-based ACI reduction factor to an interaction surface and keeps the
 * compression limit of the ACI 318-99 design code class it derives from.
 */
using BiaxialInteraction.Sections;
using BiaxialInteraction.Materials;
using MathExtensions;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.ACI_318
{
    public class DesignCodeACI_318_05 : DesignCodeACI_318_99
    {
        /// <summary>
        /// Stored again here because the base class keeps its own copy private.
        /// </summary>
        private readonly TransverseReinforcement m_transverseReinforcement;
        public DesignCodeACI_318_05(TransverseReinforcement transverseReinforcement)
            : base(transverseReinforcement)
        {
            m_transverseReinforcement = transverseReinforcement;
        }

        /// <summary>
        /// Replaces the load-based factor of the base class with ReductionFactorACI_318_05, which
        /// reads each point's tension strain limit instead of its axial load.
        /// </summary>
        public override InteractionSurface EnforceReductionFactor(
            InteractionSurface interactionSurface)
        {
            ReductionFactorACI_318_05 reductionFactorACI = new ReductionFactorACI_318_05(interactionSurface, m_transverseReinforcement);
            return reductionFactorACI.EnforceReductionFactor ();
        }
	}
}
