/*
 * Finds a root of the function supplied through the base class. It first steps from X0 in steps of
 * Dx until the sign of f changes, then halves that bracket until |f| at the midpoint falls below
 * Tolerance.
 */
using System;

namespace MathExtensions.Solvers {

    public class CBisections : CNonLinearEquation {
        /// <summary>
        /// Works only for continuous functions
        /// </summary>
        public bool Root(double X0, double Dx, double Tolerance, int MaxIterations, out double Xf) {
            double dx = Dx;
            double x1 = X0;
            double x2 = X0 + dx;
            double y1 = GetFunctionY(x1);
            double y2 = GetFunctionY(x2);
            // If the first step moves away from zero without a sign change, the direction is
            // reversed. The walk then goes back through X0 and continues below it. For example,
            // f(x) = x - 2.5 with X0 = 0 and Dx = 1 brackets [2, 3], and the first midpoint 2.5 is
            // returned.
            if ((Math.Abs(y1) < Math.Abs(y2)) && (y1 * y2 > 0)) {
                dx = -dx;
            }
            for (int i = 0; i < MaxIterations; i++) {
                if (y1 * y2 <= 0) {
                    break;
                }
                x1 = x2;
                y1 = y2;
                x2 = x2 + dx;
                y2 = GetFunctionY(x2);
            }

            for (int i = 0; i < MaxIterations; i++) {
                double Xm = (x1 + x2) / 2;
                double Ym = GetFunctionY(Xm);
                if (Math.Abs(Ym) < Tolerance) {
                    Xf = Xm;
                    return true;
                }
                if ((Ym * y2) <= 0) {
                    x1 = Xm;
                    y1 = Ym;
                } else {
                    x2 = Xm;
                    y2 = Ym;
                }
            }


            // Xf still receives the last midpoint when the tolerance is not reached.
            Xf = (x1 + x2) / 2;
            return false;
        }
    }
}
