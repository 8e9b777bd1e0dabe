/*
 * Gives concrete stress from strain: a parabolic rise to the peak Wf·fc at EpsilonY, then a
 * straight drop to 85% of that peak at EpsilonU, then a constant 85% plateau beyond it. Negative
 * strain gives zero stress.
 */
using System;

namespace BiaxialInteraction.DesignCode.ACI_318
{
    public class ConcreteMaterialParabolaACI_318 : Materials.IMaterial
    {
        private readonly double m_epsilonY;
        private readonly double m_epsilonU;
        private readonly double m_fc;
        private readonly double m_Wf;
            
        public ConcreteMaterialParabolaACI_318(double epsilonY, double epsilonU, double fc, double wf)
        {
            m_epsilonY = epsilonY;
            m_epsilonU = epsilonU;
            m_fc = fc;
            m_Wf = wf;
        }

        public double GetStress(double strain)
        {
            double peakStress = m_Wf * m_fc;

            if (strain < 0)
                return 0;

            if (strain < m_epsilonY)
                return peakStress * strain / m_epsilonY * (2.0 - strain / m_epsilonY);

            if (strain < m_epsilonU)
                return peakStress * (1.0 - 0.15 * (m_epsilonY / (m_epsilonU - m_epsilonY)) * ((strain / m_epsilonY) - 1.0));

            return 0.85 * peakStress;
        }

        public Double EpsilonY
        {
            get { return m_epsilonY; }
        }

        public Double EpsilonU
        {
            get { return m_epsilonU; }
        }

        public Double fc
        {
            get { return m_fc; }
        }

        public Double Wf
        {
            get { return m_Wf; }
        }
    }
}
