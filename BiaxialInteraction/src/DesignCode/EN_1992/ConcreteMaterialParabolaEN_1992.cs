/*
 * Concrete compression stress from strain as a parabola rising to a plateau: zero in tension,
 * fcd*(1 - (1 - ε/εc2)^n) up to εc2, and fcd beyond. εc2 and n depend on fck in MPa, with one
 * fixed pair up to 50 MPa and formula values above it.
 */
using System;
using BiaxialInteraction.Materials;

namespace BiaxialInteraction.DesignCode.EN_1992
    {
    /// <summary>
    /// Represents the stress-strain curve of the concrete in compression according to EN 1992-04
    /// </summary>
    public class ConcreteMaterialParabolaEN_1992 : IMaterial
        {
        #region Private fields
        private readonly double m_gammaC;
        private readonly double m_Ec2;
        private readonly double m_N;
        private readonly double m_alphaCC;
        private readonly double m_fcd;
        #endregion

        #region IMaterial implementation
        /// <summary>
        /// Strain is positive in compression. For example, with εc2 0.002 and n 2, strain 0.001
        /// gives fcd*(1 - 0.5²) = 0.75 fcd.
        /// </summary>
        public double GetStress(double strain)
            {
            if (strain < 0)
                return 0;
            if (strain < m_Ec2)
                return m_fcd*(1-Math.Pow(1-(strain/m_Ec2),m_N));
            return m_fcd;
            }
        #endregion

        #region Constructors and initializer
        public ConcreteMaterialParabolaEN_1992(double fck, double alphacc, double gammac)
            {
            m_alphaCC = alphacc;
            m_gammaC = gammac;
            // fck is given in the base stress unit; dividing by the MPa unit gives the plain
            // number the formulas expect.
            double fck_MPa = fck / BiaxialUnits.Base.Stress.MPa;
            // For example, fck 70 MPa gives εc2 = 0.002 + 0.085*20^0.53/1000 ≈ 0.00242 and n = 1.4
            // + 23.4*0.2^4 ≈ 1.437.
            m_Ec2 = fck_MPa <= 50 ? 0.0020 : 0.002 + 0.085*Math.Pow((fck_MPa - 50),0.53)/1000;
            m_N = fck_MPa <= 50 ? 2 : 1.4+23.4*Math.Pow((90-fck_MPa)/100,4);
            // fcd stays in the base stress unit, since fck is used here without conversion.
            m_fcd = m_alphaCC * fck / m_gammaC;
            }
        #endregion

        }
    }
