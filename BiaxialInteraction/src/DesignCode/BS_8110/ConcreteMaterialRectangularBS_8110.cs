using BiaxialInteraction.Materials;

namespace BiaxialInteraction.DesignCode.BS_8110
{
    /// <summary>
    /// Material de hormigón según el código BS_8110
    /// </summary>
    public class ConcreteMaterialRectangularBS_8110 : IMaterial
    {
        private readonly double m_epsilon;
        private readonly double m_fc;
        private readonly double m_gammam;

        /// <summary>
        /// Material de hormigón según el código BS_8110
        /// </summary>
        public ConcreteMaterialRectangularBS_8110(double epsilon, double fc, double gammam)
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
            // Stress block begins at 10% of the ultimate strain; tension always gives zero.
            if (strain < 0.1 * m_epsilon)
            {
                return 0.0;
            }
            return 0.67 * (m_fc / m_gammam);
        }
    }
}
