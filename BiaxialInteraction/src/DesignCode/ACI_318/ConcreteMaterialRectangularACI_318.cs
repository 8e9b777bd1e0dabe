/*
 * Gives the equivalent rectangular concrete stress block: 0.85·fc for strains at or above (1 −
 * beta1)·Epsilon and zero below, with beta1 set from fc.
 */
using System;
using MathExtensions;

namespace BiaxialInteraction.DesignCode.ACI_318
{
    public class ConcreteMaterialRectangularACI_318 : Materials.IMaterial
    {
        private readonly double m_epsilon;
        private readonly double m_fc;
            
        public ConcreteMaterialRectangularACI_318(double epsilon, double fc)
        {
            m_epsilon = epsilon;
            m_fc = fc;
        }

        public double GetStress(double strain)
        {
            double beta1;

            if (MathEx.IsLessOrEqualThan(m_fc, 4D * BiaxialUnits.Base.Stress.Ksi))
                beta1 = 0.85;
            else
                beta1 = Math.Max(0.65, 0.2 * (1D - m_fc / (4D * BiaxialUnits.Base.Stress.Ksi)) + 0.85);

            if (strain < (1D - beta1) * m_epsilon)
                return 0.0;

            return 0.85 * m_fc;
        }
        
        public Double Epsilon
        {
            get { return m_epsilon; }
        }

        public Double fc
        {
            get { return m_fc; }
        }
    }
}
