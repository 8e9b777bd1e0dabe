/*
 * Parabola–rectangle concrete with design strength fcd = alphacc·fc/gammac. Negative strain gives
 * zero stress. Up to εc2 the stress follows fcd·(1 − (1 − ε/εc2)^n), and beyond it the stress
 * stays at fcd. fc is converted to MPa only to choose εc2 and n, which are 0.002 and 2 up to 50
 * MPa.
 */
using System;

namespace BiaxialInteraction.Materials
{
    internal class CConcreteMaterialENParabola : CConcreteMaterial
    {
        private readonly double mGammaC;
        private readonly double mEc2;
        private readonly double mN;
        private readonly double mAlphaCC;
        private readonly double mFcd;

        public CConcreteMaterialENParabola(double Ecu2, double fc, double alphacc, double gammac)
            : base(Ecu2, fc)
        {
            mAlphaCC = alphacc;
            mGammaC = gammac;

            double fc_mpa = fc / UnitConversions.Stress.MPa;
            if (fc_mpa <= 50)
                mEc2 = 0.002;
            else
                mEc2 = 0.002 + 0.085 * Math.Pow(fc_mpa - 50, 0.53) / 1000;

            if (fc_mpa <= 50)
                mN = 2;
            else
                mN = 1.4 + 23.4 * Math.Pow((90 - fc_mpa) / 100, 4);

            mFcd = mAlphaCC * fc / mGammaC;
        }

        public override double GetStress(double Strain)
        {
            if (Strain < 0) return 0;
            // Example: ε = 0.001 with εc2 0.002 and n 2 gives fcd·(1 − 0.25) = 0.75·fcd.
            if (Strain < mEc2)
                return mFcd * (1 - Math.Pow(1 - Strain / mEc2, mN));
            return mFcd;
        }
    }
}
