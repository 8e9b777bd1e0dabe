using BiaxialInteraction.Materials;

namespace BiaxialInteraction.DesignCode.EN_1992
    {
    /// <summary>
    /// Represents the stress-strain curve of the concrete in compression according to EN 1992-04
    /// </summary>
    public class ConcreteMaterialBilinearEN_1992 : IMaterial
        {

        #region Private fields
        private readonly double m_gammaC;
        private readonly double m_Ec3;
        private readonly double m_alphaCC;
        private readonly double m_fcd;
        #endregion

        #region IMaterial implementation
        /// <summary>
        /// Strain is positive in compression. Below m_Ec3 the stress rises linearly to fcd, and
        /// above it the stress stays at fcd. Tension (negative strain) gives no stress.
        /// </summary>
        public double GetStress(double strain)
            {
            if (strain < 0)
                return 0;
            if (strain < m_Ec3)
                return m_fcd*(strain/m_Ec3);
            return m_fcd;
            }
        #endregion

        #region Constructors and initializer
        public ConcreteMaterialBilinearEN_1992(double fck, double alphacc, double gammac)
            {
            m_alphaCC = alphacc;
            m_gammaC = gammac;
            double fck_MPa = fck / BiaxialUnits.Base.Stress.MPa;
            // fck is first converted to MPa. For example, fck 70 MPa gives 0.00175 +
            // 0.55*(20/40)/1000 = 0.002025.
            m_Ec3 = fck_MPa <= 50 ? 0.0017500 : 0.00175 +  0.55*((fck_MPa - 50)/40)/1000 ;
            m_fcd = m_alphaCC * fck/m_gammaC;
            }
        #endregion

        }
    }
