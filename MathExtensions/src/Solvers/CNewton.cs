/*
 * Newton iteration on the base-class function that updates x in place. The derivative comes from a
 * backward difference, with optional damping and optional MinX and MaxX bounds.
 */
using System;

namespace MathExtensions.Solvers {

    public class CNewton : CNonLinearEquation {

        /// <summary>
        /// Inicial approach is very important
        /// </summary>
        public bool Root(ref double x, double Tolerance, int MaxIterations, bool Damping) {            
            double damping = 1;

            for (int i = 0; i <= MaxIterations; i++) {
                double xa = x;
                double ya = GetFunctionY(x);
                if (Math.Abs(ya) < Tolerance) {
                    return true;
                }

                // The slope is (f(x) - f(x - Tolerance)) / Tolerance, and a near-zero slope ends
                // the loop with false.
                double yLinha = (ya - GetFunctionY(x - Tolerance)) / Tolerance;
                if (MathEx.IsZero(yLinha)) {
                    break;
                }
                damping = ya / yLinha;
                // Damping scales the Newton step d by 1/(1+|d|), so a step of 3 becomes 0.75.
                double dampingFactor = Damping ? 1 / (1 + Math.Abs(damping)) : 1;

                x = xa - dampingFactor * damping;

                if (this.MaxX != null) {
                    // Overshooting a bound moves x halfway from the previous estimate to that
                    // bound instead.
                    if (MathEx.IsGreaterOrEqualThan(x, (double)MaxX)) {
                        x = (xa + (double)MaxX) / 2.0;
                    }
                }

                if (this.MinX != null) {
                    if (MathEx.IsLessOrEqualThan(x, (double)MinX)) {
                        x = (xa + (double)MinX) / 2.0;
                    }
                }
            }

            return false;
        }
                
    }
}
