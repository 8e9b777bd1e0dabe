using System;
using MathExtensions;

namespace BiaxialInteraction.DesignCode.BS_8110
{
    /// <summary>
    /// Material de hormigón según el código BS_8110
    /// </summary>
    public class ConcreteMaterialParabolaBS_8110 : Materials.IMaterial
    {
        private readonly double m_epsilon; //strain ultima de compresión del hormigón
        private readonly double m_fc;
        private readonly double m_gammam;

        /// <summary>
        /// Material de hormigón según el código BS_8110
        /// </summary>
        public ConcreteMaterialParabolaBS_8110(double epsilon, double fc, double gammam)
        {
            m_epsilon = epsilon;
            m_fc = fc;
            m_gammam = gammam;
        }

        /// <summary>
        /// Stress del material de hormigón según el código BS_8110
        /// </summary>
        public double GetStress(double strain)
        {
            // Transition strain is k2*sqrt(fc/gammam), where the parabola meets the plateau
            // 0.67*fc/gammam; k2 carries N and mm units into Base.
            var k1 = Math.Sqrt(m_fc / m_gammam);
            var k2 = 0.00024 * BiaxialUnits.Base.Length.Millimeter / Math.Sqrt(BiaxialUnits.Base.Force.Newton);

            if (strain < 0.0)
            {
                return 0.0;
            }
            // At strain = k2*k1 the parabola gives 1.34k1²-0.67k1² = 0.67k1², which matches the
            // plateau.
            return strain < k2*k1
                       ? 1.34/k2*k1*strain - 0.67/MathEx.Sqr(k2)*strain*strain
                       : 0.67*(m_fc/m_gammam);
        }
    }
}
