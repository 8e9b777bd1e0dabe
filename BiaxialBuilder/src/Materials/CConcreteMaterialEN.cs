/*
 * Three concrete stress–strain models, all returning zero for negative strain. The EN bilinear
 * model rises linearly to the design strength alphacc * fc / gammac at mEc3, then stays constant.
 * The BS rectangular model gives a constant 0.67 fc / gammam above one tenth of Epsilon. The BS
 * parabolic model rises along a parabola until it meets that same constant.
 */
using MathExtensions;
using System;
using UnitConversions;

namespace BiaxialInteraction.Materials
{
    /// <summary>
    /// See: http://www.eurocodeapplied.com/design/en1992/concrete-design#123-partial-factors-for-materials
    /// </summary>
    internal class CConcreteMaterialENBilinear : CConcreteMaterial
    {
        #region Fields

        readonly double mGammaC;
        readonly double mEc3;
        readonly double mAlphaCC;
        readonly double mFcd;
        #endregion

        public CConcreteMaterialENBilinear(double Ecu3, double fc, double alphacc, double gammac)
            : base(Ecu3, fc)
        {
            this.mAlphaCC = alphacc;
            this.mGammaC = gammac;

            // Converts fc to MPa, because the mEc3 rule is stated in MPa.
            double mpaFc = fc / Stress.MPa;
            // mEc3 is 0.00175 up to 50 MPa and grows 0.00055 per 40 MPa above that. For example,
            // 90 MPa gives 0.00175 + 0.00055 = 0.0023.
            this.mEc3 = ((mpaFc <= 50) ? (0.00175) : (0.00175 + 0.55 * (mpaFc - 50) / 40 / 1000));
            this.mFcd = this.mAlphaCC * fc / this.mGammaC;
        }

        public override double GetStress(double Strain)
        {
            if (Strain < 0) return 0;
            if (Strain < this.mEc3)
            {
                // Linear branch up to mEc3, then constant; negative strain gives zero stress.
                return this.mFcd * (Strain / this.mEc3);
            }
            else
            {
                return this.mFcd;
            }
        }
    }

    internal class CConcreteMaterialBSRectangular : CConcreteMaterial
    {
        readonly double mGammam;

        public CConcreteMaterialBSRectangular(double e, double fc, double Gammam)
            : base(e, fc)
        {
            this.mGammam = Gammam;
        }

        public override double GetStress(double Strain)
        {
            // Below one tenth of Epsilon, including all tension, the stress is zero.
            if (Strain < 0.1 * this.Epsilon) return 0;
            return 0.67 * (this.fc / this.mGammam);
        }
    }

    internal class CConcreteMaterialBSParabola : CConcreteMaterial
    {
        readonly double mGammam;

        public CConcreteMaterialBSParabola(double e, double fc, double Gammam)
            : base(e, fc)
        {
            this.mGammam = Gammam;
        }

        public override double GetStress(double Strain)
        {
            double sqrt_fc = Math.Sqrt(this.fc / this.mGammam);
            // E2 carries units of mm / sqrt(N). E2 times the square root of a stress is therefore
            // a pure strain.
            double E2 = 0.00024 * Length.mm / Math.Sqrt(Force.N);

            if (Strain < 0) return 0;
            if (Strain < E2 * sqrt_fc)
            {
                // At Strain = E2 * sqrt_fc this equals 1.34 s² - 0.67 s² = 0.67 fc / gammam, so
                // the curve meets the plateau without a jump.
                return 1.34 / E2 * sqrt_fc * Strain - 0.67 / MathEx.Sqr(E2) * Strain * Strain;
            }
            return 0.67 * (this.fc / this.mGammam);
        }
    }
}
