/*
 * Entry point for ACI 318-99 checks on an interaction surface. Each call builds a fresh
 * reduction-factor or compression-limit object from the surface and the stored transverse
 * reinforcement kind, then returns what that object produces.
 */
using BiaxialInteraction.Sections;
using BiaxialInteraction.Materials;
using MathExtensions;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.ACI_318
{
    public class DesignCodeACI_318_99
    {
        private readonly TransverseReinforcement m_transverseReinforcement;

        public DesignCodeACI_318_99(TransverseReinforcement transverseReinforcement)
        {
            m_transverseReinforcement = transverseReinforcement;
        }

        /// <summary>
        /// Virtual so that DesignCodeACI_318_05 can substitute its strain-based factor.
        /// </summary>
        public virtual InteractionSurface EnforceReductionFactor(
            InteractionSurface interactionSurface)
        {
            ReductionFactorACI_318_99 reductionFactorACI = new ReductionFactorACI_318_99(interactionSurface, m_transverseReinforcement);
            return reductionFactorACI.EnforceReductionFactor ();
        }

        /// <summary>
        /// Not virtual, so derived design code classes use this ACI 318-99 compression limit
        /// unchanged.
        /// </summary>
        public InteractionSurface EnforceCompressionLimit (
            InteractionSurface interactionSurface)
        {
            CompressionLimitACI_318_99 compLimitACI_318_99 = new CompressionLimitACI_318_99(interactionSurface, m_transverseReinforcement);
            return compLimitACI_318_99.EnforceCompressionLimit ();
        }
    }
}
