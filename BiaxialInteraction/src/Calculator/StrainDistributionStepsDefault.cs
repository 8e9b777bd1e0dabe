/*
 * Produces the ordered sequence of strain distributions that sweeps a section through fixed step
 * counts. The compression-only sweep moves the neutral axis from the top down to the full depth,
 * then adds nine StrainDistribution steps whose first strain rises in ninths to the compression
 * limit. The mixed sweep starts with a pure-tension step, then adds steps that hold the tension
 * limit while the second strain grows. Compression steps from the balanced neutral axis follow,
 * and the same nine uniform steps end it.
 */
using System.Collections.Generic;
using BiaxialInteraction;

namespace BiaxialInteraction.Calculator
{
    class StrainDistributionStepsDefault : IStrainDistributionSteps
    {
        private const int NRO_PURE_TENSION = 1;
        private const int NRO_TENSION = 10;
        private const int NRO_CONPRESSION = 10;
        private const int NRO_PURE_CONPRESSION = 9;

        private readonly double m_compressionStrainLimit;
        private readonly double m_tensionStrainLimit;

        public StrainDistributionStepsDefault(double compressionStrainLimit, double tensionStrainLimit)
        {
            m_compressionStrainLimit = compressionStrainLimit;
            m_tensionStrainLimit = tensionStrainLimit;
        }

        public IStrainDistribution[] CalculateStepsCompressionOnly(double depth)
        {
            // Capacity 2·10 + 9 + 1 = 30 matches the 21 neutral-axis steps plus the 9 uniform
            // steps.
            List<IStrainDistribution> strainDistributions = new List<IStrainDistribution>(2 * NRO_CONPRESSION + NRO_PURE_CONPRESSION + 1);
            
            //20 pasos
            for (int i = 0; i <= 2 * NRO_CONPRESSION; i++)
            {
                // The neutral axis sits at depth·i/20 for i = 0..20, so the first step has zero
                // neutral axis depth, and therefore zero strain limits, and the last step reaches
                // the full depth.
                strainDistributions.Add(
                    new StrainDistributionCompression(m_compressionStrainLimit,
                                                      depth,
                                                      depth * i / (2 * NRO_CONPRESSION)));
            }

            //Compresion uniforme
            for (int i = 1; i <= NRO_PURE_CONPRESSION; i++)
            {
                strainDistributions.Add(
                    new StrainDistribution(m_compressionStrainLimit * i / NRO_PURE_CONPRESSION,
                                           m_compressionStrainLimit,
                                           depth));
            }

            return strainDistributions.ToArray();
        }

        public IStrainDistribution[] CalculateStepsCompressionAndTension(double depth, double depthToRebar)
        {
            // Capacity 1 + 10 + 1 + 10 + 9 = 31, the exact count of steps added below.
            List<IStrainDistribution> strainDistributions = new List<IStrainDistribution>(NRO_PURE_TENSION + NRO_TENSION + 1 + NRO_CONPRESSION + NRO_PURE_CONPRESSION);

            //Tension uniforme
            for (int i = NRO_PURE_TENSION; i > 0; i--)
            {
                strainDistributions.Add(
                    new StrainDistribution(m_tensionStrainLimit,
                                     m_tensionStrainLimit * i/NRO_PURE_TENSION,
                                     depthToRebar));
            }

            //del 10 al 13
            for (int i = 0; i <= NRO_TENSION; i++)
            {
                // Eleven steps, i = 0..10, keep the tension limit and raise the second strain from
                // 0 to the compression limit. With one pure-tension step before them, the last of
                // these lands at index 11, which BalancedStrainIndex reports.
                strainDistributions.Add(
                    new StrainDistribution(m_tensionStrainLimit,
                                           m_compressionStrainLimit * i / NRO_TENSION,
                                           depthToRebar));
            }

            // The neutral axis of that last step is where the compression sweep starts.
            double balancedStrainDepth = strainDistributions[strainDistributions.Count - 1].NeutralAxisDepth;

            for (int i = 1; i <= NRO_CONPRESSION; i++)
            {
                // Steps i = 1..10 move the neutral axis linearly from the balanced depth to the
                // full depth: balanced 0.2 and depth 0.5 give 0.23, 0.26, up to 0.5. depthToRebar
                // is passed as their depth.
                strainDistributions.Add(
                    new StrainDistributionCompression(m_compressionStrainLimit,
                                                      depthToRebar,
                                                      balancedStrainDepth + (depth - balancedStrainDepth) * i / NRO_CONPRESSION));
            }

            for (int i = 1; i <= NRO_PURE_CONPRESSION; i++)
            {
                strainDistributions.Add(
                    new StrainDistribution(m_compressionStrainLimit * i / NRO_PURE_CONPRESSION,
                                           m_compressionStrainLimit,
                                           depth));
            }

            return strainDistributions.ToArray();
        }

        /// <summary>
        /// This matches the mixed sweep's step order only while NRO_PURE_TENSION is 1.
        /// </summary>
        public int BalancedStrainIndex { get { return NRO_TENSION + 1; } }
    }
}
