/*
 * Scalar root finders share a base holding the function as a delegate plus MinX/MaxX limits, which
 * CNewton reads and CBisections does not. CBisections walks from X0 in steps of Dx until the sign
 * changes, then halves that bracket.
 */
using System;
namespace MathExtensions.Solvers
{
    public abstract class CNonLinearEquation
    {
        protected DonGetFunctionY FonGetFunctionY = null;

        /// <summary>
        /// With no delegate set every X evaluates to 0.0, so a positive Tolerance makes the Root
        /// methods succeed at once.
        /// </summary>
        protected double GetFunctionY(double X)
        {
            double Result = 0.0;
            if (FonGetFunctionY != null)
            {
                Result = FonGetFunctionY(X);
            }
            return Result;
        }

        public DonGetFunctionY onGetFunctionY
        {
            set
            {
                FonGetFunctionY = value;
            }

            get
            {
                return FonGetFunctionY;
            }
        }

        private double? mMaxX = null;
        public double? MaxX
        {
            set
            {
                mMaxX = value;
            }

            get
            {
                return mMaxX;
            }
        }

        private double? mMinX = null;
        public double? MinX
        {
            set
            {
                mMinX = value;
            }

            get
            {
                return mMinX;
            }
        }

    }
    public class CBisections: CNonLinearEquation
    {
        public bool Root (double X0, double Dx, double Tolerance, int MaxIterations,out double Xf)
        {
            double delta_x = Dx;
            double x0 = X0;
            double x1 = X0 + delta_x;
            double fx0 = GetFunctionY(x0);
            double fx1 = GetFunctionY(x1);
            // When both values share a sign and |f| grows from X0 to X0 + Dx, the walk turns
            // around.
            if (Math.Abs(fx0) < Math.Abs(fx1) && fx0 * fx1 > 0) delta_x = -delta_x;

            // Example: for f(x) = x − 2.5, X0 = 0 and Dx = 1, the walk stops at x0 = 2, x1 = 3 and
            // the first midpoint 2.5 gives f = 0. Without a sign change, bisection still runs on
            // the last pair.
            for (int i = 0; i < MaxIterations; i++)
            {
                if (fx0 * fx1 < 0) break;
                x0 = x1;
                fx0 = fx1;
                x1 += delta_x;
                fx1 = GetFunctionY(x1);
            }

            for (int i = 0; i < MaxIterations; i++)
            {
                double x2 = (x0 + x1) / 2.0;
                double fx2 = GetFunctionY(x2);
                if (Math.Abs(fx2) < Tolerance)
                {
                    Xf = x2;
                    return true;
                }

                // Keeps the half whose ends differ in sign.
                if ((fx2 * fx1) < 0)
                {
                    x0 = x2;
                    fx0 = fx2;
                }
                else
                {
                    x1 = x2;
                    fx1 = fx2;
                }
            }
            Xf = (x0 + x1) / 2.0;
            return false;
        }
    }
}
