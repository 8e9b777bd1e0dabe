/*
 * Concrete compression stress for GB 50010 as a parabola-to-plateau curve. Stress is zero in
 * tension and rises as FC*(1 - (1 - ε/ε0)^n) up to ε0, then stays at FC. ε0, n and FC are all
 * derived from the cube strength held in MPa.
 */
using BiaxialInteraction.Materials;
using MathExtensions;
using System;

namespace BiaxialInteraction.DesignCode.GB50010
    {
    public class ConcreteMaterialRectangularGB_50010 : IMaterial
        {
        #region Private fields
        private readonly double m_fcu;
        #endregion

        #region Private auxiliar methods
        /// <summary>
        /// For example, fcu 50 gives 0.002 and fcu 80 gives 0.002 + 0.5*30e-5 = 0.00215.
        /// </summary>
        private double CalcEpsilon0()
            {
            return 0.002 + 0.5 * (m_fcu - 50) * 1e-5;
            }

        private double CalcN()
            {
            // At most 2. For example, fcu 50 gives 2, fcu 80 gives 1.5, and fcu 20 gives 2.
            return Math.Min(2, 2 - (m_fcu - 50) / 60);
            }

        /// <summary>
        /// Design strength in MPa from two fcu-dependent factors, rounded to one decimal and then
        /// scaled to the base stress unit. For example, fcu 30 gives 0.88*0.76*1*30/1.4 ≈ 14.33,
        /// which rounds to 14.3 MPa.
        /// </summary>
        private double GetConcreteFc()
            {
            double value;
            double alphaSP = 0.76;
            double alphaz = 1;
            // The small margin on 50 and 40 keeps values at or just above those limits, through
            // floating-point noise, on the lower branch.
            if (m_fcu < 50.0001)
                alphaSP = 0.76;
            else
                alphaSP = m_fcu / 500 + 0.66;

            if (m_fcu < 40.0001)
                alphaz = 1;
            else
                alphaz = 1.13 - 0.00325 * m_fcu;

            value = 0.88 * alphaSP * alphaz * m_fcu / 1.4;
            // Rounds to one decimal by adding half a unit and truncating; for example, 14.33 →
            // 143.8 → 143 → 14.3.
            value = (int)(value * 10 + 0.5) / 10.0;
            return value * BiaxialUnits.Base.Stress.MPa;
            }
        #endregion

        #region IMaterial implementation
        /// <summary>
        /// All three curve parameters are recomputed on every call from the stored fcu.
        /// </summary>
        public double GetStress(double strain)
            {
            double epsilon0 = CalcEpsilon0();
            double FC = GetConcreteFc();
            double n = CalcN();
            if (strain < 0)
                return 0;
            if (MathEx.IsLessOrEqualThan(strain, epsilon0))
                return FC * (1 - Math.Pow(1 - strain / epsilon0, n));

            return FC;
            }
        #endregion

        #region Constructors and initializer
        /// <param name="fcu">concrete cube compressive strength, in the base stress unit (kept in MPa)</param>
        public ConcreteMaterialRectangularGB_50010(double fcu)
            {
            // Stored as a plain MPa number so the helper formulas can use it directly.
            this.m_fcu = fcu / BiaxialUnits.Base.Stress.MPa;
            }
        #endregion
        }
    }
