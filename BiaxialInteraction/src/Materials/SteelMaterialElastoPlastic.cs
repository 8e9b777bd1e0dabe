/*
 * Elastic steel whose stress is clamped to the range -fy to fy.
 */
using System;

namespace BiaxialInteraction.Materials
{
    public class SteelMaterialElastoPlastic : SteelMaterialElastic
    {
        public SteelMaterialElastoPlastic(double E, double fy) : base(E, fy)
        {
        }

        /// <summary>
        /// Stress del material de acero
        /// </summary>
        public override double GetStress(double strain)
        {
            // With E = 200000 and fy = 500: strain 0.001 gives 200, strain 0.003 gives 500, and
            // strain -0.003 gives -500.
            return Math.Min(fy, Math.Max(-fy, E * strain));
        }
    }
}
