using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction.Calculator;

namespace BiaxialInteraction.DesignCode.NBR_6118
    {
    /// <summary>
    /// 17.2.2 Hipóteses básicas
    /// 
    /// As deformações das seções ao longo do elemento estrutural devem
    /// obedecer a uma lei de variação que respeite as condições de equilíbrio
    /// e compatibilidade, e seja admissível para o material.
    /// 
    /// Página 100.
    /// 
    /// O encurtamento de ruptura do concreto é identificado pela deformação
    /// específica de 3.5‰ na flexão ou de 2,0‰ na compressão simples.
    /// </summary>
    class StrainDistributionStepsNBR_6118_04 : IStrainDistributionSteps
        {
        private const int STEPS_ZONE_1 = 1;
        private const int STEPS_ZONE_2 = 10;
        private const int STEPS_ZONE_3_4_4a = 10;
        private const int STEPS_ZONE_5 = 9;

        private const double MAX_TENSION_STRAIN = -0.010;
        private const double MAX_COMPRESSION_STRAIN0 = 0.0035;
        private const double MAX_COMPRESSION_STRAIN1 = 0.002;

        public IStrainDistribution[] CalculateStepsCompressionOnly(double depth)
            {
            List<IStrainDistribution> strainDistributions = new List<IStrainDistribution>(30);
            // linha neutra varia  0 até o valor "depth"
            for (int i = 0; i <= 20; i++)
                {
                // Produces 21 distributions with the neutral axis moving from 0 to depth in
                // twentieths, always with 0.0035 at the top fibre.
                strainDistributions.Add(new StrainDistributionCompression(MAX_COMPRESSION_STRAIN0, depth, depth * i / 20));
                }

            //    Steps 1 to 5:      Compression strains ranging from 2.0‰ to 3.5‰; (page 101 17.2.2)
            //    Steps 6 to 10:     The concrete fibers are under uniform compression.(page 101 17.2.2) 
            for (int i = 1; i < 9; i++)
                {
                // i runs from 1 to 8, so the factor stays strictly between 0 and 1. The end cases,
                // 0.0035 at the top or uniform 0.002, are not added here.
                double factor = i / 9.0;
                strainDistributions.Add(new StrainDistribution(MAX_COMPRESSION_STRAIN1 * factor, MAX_COMPRESSION_STRAIN0 - (MAX_COMPRESSION_STRAIN0 - MAX_COMPRESSION_STRAIN1) * factor, depth));
                }
            return strainDistributions.ToArray();
            }

        public IStrainDistribution[] CalculateStepsCompressionAndTension(double depth, double depthToRebar)
            {
            List<IStrainDistribution> strainDistributions = new List<IStrainDistribution>(11);
            {
            // linha neutra varia de -depthToRebar até 0            
            int i = 0;
            // Zone 1 with one step adds two entries: uniform tension at -0.010, then -0.010 at the
            // rebar with zero at the top.
            for (i = STEPS_ZONE_1; i >= 0; i--)
                {
                strainDistributions.Add(new StrainDistribution(MAX_TENSION_STRAIN, MAX_TENSION_STRAIN * i / STEPS_ZONE_1, depthToRebar));
                }

            for (i = 1; i <= STEPS_ZONE_2; i++)
                {
                // Zone 2 keeps the rebar at -0.010 while the top strain rises to 0.0035 in ten
                // steps. The last entry fixes the neutral axis depth used next.
                strainDistributions.Add(new StrainDistribution(MAX_TENSION_STRAIN, MAX_COMPRESSION_STRAIN0 * i / STEPS_ZONE_2, depthToRebar));
                }
            // From step 11 until step 20 (Zone 3, 4 and 4a)
            // the following conditions apply: The position of the neutral axis must be equal or larger -45/245h while not larger than -h.
            double neutralAxisDepth = strainDistributions[strainDistributions.Count - 1].NeutralAxisDepth;
            for (i = 1; i <= STEPS_ZONE_3_4_4a; i++)
                {
                // Moves the neutral axis from its end-of-zone-2 position down to the full depth in
                // ten steps, keeping 0.0035 at the top.
                strainDistributions.Add(new StrainDistributionCompression(MAX_COMPRESSION_STRAIN0, depthToRebar, neutralAxisDepth + (depth - neutralAxisDepth) * i / STEPS_ZONE_3_4_4a));
                }

            // From step 21 to 29 (corresponding to Zone 5, define for this Zone 9 steps)
            //    Steps 1 to 5:      Compression strains ranging from 2.0‰ to 3.5‰;  (page 101 17.2.2)
            //    Steps 6 to 10:     The concrete fibers are under uniform compression.(page 101 17.2.2)
            for (i = 1; i < STEPS_ZONE_5; i++)
                {
                double factor = i / (STEPS_ZONE_5 + 0.0);
                strainDistributions.Add(new StrainDistribution(MAX_COMPRESSION_STRAIN1 * factor, MAX_COMPRESSION_STRAIN0 - (MAX_COMPRESSION_STRAIN0 - MAX_COMPRESSION_STRAIN1) * factor, depth));
                }
            }
            // The result has 2 + 10 + 10 + 8 = 30 entries, although the list was sized for 11.
            return strainDistributions.ToArray();
            }

        public int BalancedStrainIndex
            {
            // A fixed index into the 30 tension steps. It must be kept in step with the zone
            // counts above.
            get { return 11; }
            }
        }
    }
