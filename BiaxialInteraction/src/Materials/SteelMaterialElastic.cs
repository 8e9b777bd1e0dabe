using BiaxialInteraction.Materials;

namespace BiaxialInteraction.Materials
{
    /// <summary>
    /// Material de acero
    /// </summary>
    public class SteelMaterialElastic : IMaterial
    {
        private readonly double m_E;
        private readonly double m_fy;

        /// <summary>
        /// Material de acero
        /// </summary>
        public SteelMaterialElastic(double E, double fy)
        {
            m_E = E;
            m_fy = fy;
        }

        /// <summary>
        /// Stress del material de acero
        /// </summary>
        public virtual double GetStress(double strain)
        {
            // Linear with no yield cap, and fy is never applied here. Negative strain gives
            // compressive (negative) stress.
            return m_E * strain;
        }

        public double E
        {
            get { return m_E; }
        }

        public double fy
        {
            get{ return m_fy; }
        }
    }
}
