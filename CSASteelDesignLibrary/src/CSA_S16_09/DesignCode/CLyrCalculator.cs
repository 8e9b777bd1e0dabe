/*
 * Finds the length L at which GetMu reaches zero, using Newton iteration from a starting guess of
 * one metre. The constructor stores the section and material values that GetMu reads each time the
 * solver evaluates it.
 */
using MathExtensions;
using MathExtensions.Solvers;
using System;
using UnitConversions;

namespace CSASteelDesignLibrary.CSA_S16_09.DesignCode
{
    internal class CLyrCalculator
    {
        private readonly double mMyr;
        private readonly double momega3;
        private double mE;
        private double mG;
        private double mIy;
        private double mJ;
        private double mCw;
        private double mBetax;

        private double GetMu(double L)
        {
            // Myr minus omega3 times the moment expression at length L, so the root is the length
            // where the two are equal. L divides the expression, so it cannot be zero.
            return mMyr - momega3 * MathEx.Sqr(Math.PI) * mE * mIy / (2.0 * MathEx.Sqr(L)) * (mBetax + Math.Sqrt(MathEx.Sqr(mBetax) + 4.0 * (mG * mJ * MathEx.Sqr(L) / (MathEx.Sqr(Math.PI) * mE * mIy) + mCw / mIy)));
        }

        public CLyrCalculator(double Myr, double omega3, double E, double G, double Iy, double J, double Cw, double Betax)
        {
            mMyr = Myr;
            momega3 = omega3;
            mE = E;
            mG = G;
            mIy = Iy;
            mJ = J;
            mCw = Cw;
            mBetax = Betax;
        }

        public double Lyr()
        {
            CNewton lNewton = new CNewton();
            lNewton.onGetFunctionY = GetMu;
            lNewton.MinX = 0.0;
            double x = 1.0 * UnitConversions.Length.m;
            // Root updates x in place; if it reports failure, 0.0 is returned instead of the last
            // trial length.
            if (lNewton.Root(ref x, 1E-4, 100, false))
                return x;
            else
                return 0.0;
        }
    }
}
