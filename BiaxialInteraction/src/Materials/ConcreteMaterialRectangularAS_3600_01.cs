using System;

namespace BiaxialInteraction.Materials
{
    /// <summary>
    /// Material de hormigón según el código AS_3600
    /// </summary>
    public class ConcreteMaterialRectangularAS_3600_01 : IMaterial
    {
        private readonly double m_epsilon;
        private readonly double m_fc;

        /// <summary>
        /// Material de hormigón según el código AS_3600
        /// </summary>
        public ConcreteMaterialRectangularAS_3600_01(double epsilon, double fc)
        {
            m_epsilon = epsilon;
            m_fc = fc;
        }

        /// <summary>
        /// Stress del material de hormigón según el código AS_3600
        /// </summary>
        public double GetStress(double strain)
        {
            // Example: for fc of 40 MPa, gamma = 0.85 - 0.007*12 = 0.766, kept within the range
            // 0.65 to 0.85.
            var gamma = Math.Min(0.85, Math.Max(0.65, 0.85 - 0.007*(m_fc / BiaxialUnits.Base.Stress.MPa - 28.0)));
            // Rectangular stress block: zero over the first (1-gamma) share of the ultimate
            // strain, then a constant 0.85 fc; all tension gives 0.
            return strain < (1.0 - gamma) * m_epsilon ? 0.0 : 0.85 * m_fc;
        }

        public double Epsilon
        {
            get { return m_epsilon; }
        }

        public double fc
        {
            get { return m_fc; }
        }
    }
}
