/*
 * Finds a root of one function by Newton's method, with the slope taken as a backward difference
 * whose step is Tolerance. Each step can be damped and kept inside MinX/MaxX. Because x is updated
 * in place, on failure it holds the last iterate.
 */
using System;

namespace MathExtensions.Solvers
{
    public class CNewton: CNonLinearEquation
    {
        public bool Root(ref double x, double Tolerance, int MaxIterations, bool Damping)
        {
            double h = 1.0;
            for (int i = 0; i <= MaxIterations; i++)
            {
                double xprev = x;
                double Fx = GetFunctionY(x);

                if (Math.Abs(Fx) < Tolerance)
                {
                    return true;
                }

                double Fxconj = GetFunctionY(x - Tolerance);

                double Slope = (Fx - Fxconj) / Tolerance;

                if (MathEx.IsZero(Slope))
                {
                    break;
                }

                h = Fx / Slope;
                // Damping scales the step by 1/(1+|h|): for h = 3 the factor is 0.25 and x moves
                // 0.75.
                double FactorH = Damping ? (1.0 / (1.0 + Math.Abs(h))) : 1.0;
                x = xprev - FactorH * h;

                if (MaxX != null)
                {
                    // A step reaching a limit is replaced by the midpoint between the previous x
                    // and that limit.
                    if (MathEx.IsGreaterOrEqualThan(x, (double)MaxX))
                    {
                        x = (xprev + (double)MaxX) / 2.0;
                    }
                }
                if (MinX != null)
                {
                    if (MathEx.IsLessOrEqualThan(x, (double)MinX))
                    {
                        x = (xprev + (double)MinX) / 2.0;
                    }
                }
            }
            return false;
        }

    }
}
