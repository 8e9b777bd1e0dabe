/*
 * Concrete compression stress as a rectangular block. Strains below (1 - λ)·εcu3 carry no stress,
 * and anything at or above carries η·fcd. λ and η are reduced from 0.8 and 1.0 when fck exceeds 50
 * MPa.
 */
using BiaxialInteraction.Materials;

namespace BiaxialInteraction.DesignCode.EN_1992
    {
    /// <summary>
    /// Represents the stress-strain curve of the concrete in compression according to EN 1992-04
    /// </summary>
    public class ConcreteMaterialRectangularEN_1992 : IMaterial
        {
        #region Private fields
        private readonly double m_lambda;
        private readonly double m_eta;
        private readonly double m_fcd;
        private readonly double m_ecu3;
        #endregion

        #region IMaterial implementation
        /// <summary>
        /// For example, with λ 0.8 and εcu3 0.0035, strains under 0.0007, negative ones included,
        /// give zero.
        /// </summary>
        public double GetStress(double strain)
            {
            if (strain < (1-m_lambda)*m_ecu3)
                return 0;
            return m_eta * m_fcd;
            }
        #endregion

        #region Constructors and initializer
        public ConcreteMaterialRectangularEN_1992(double ecu3, double fck, double alphacc, double gammac)
            {
            m_ecu3 = ecu3;
            double fck_MPa = fck / BiaxialUnits.Base.Stress.MPa;
            // For example, fck 70 MPa gives λ = 0.8 - 20/400 = 0.75 and η = 1.0 - 20/200 = 0.9.
            m_lambda = fck_MPa <= 50 ? 0.8 : 0.8 - (fck_MPa - 50) / 400;
            m_eta = fck_MPa <= 50 ? 1.0 : 1.0 - (fck_MPa - 50) / 200;
            m_fcd = alphacc * fck / gammac;
            }
        #endregion

        }
    }
