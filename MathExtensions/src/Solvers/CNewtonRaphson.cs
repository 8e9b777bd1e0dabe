/*
 * Solves a system of equations by Newton-Raphson through IEquationSystem. Each iteration reads the
 * variables and builds a finite-difference Jacobian by perturbing one variable at a time through
 * SetVars. It then solves for the step with Matrixes.SolverGaussPivot and writes the updated
 * variables back. The system's variables change during the Jacobian loop and, whatever the result,
 * hold the last estimate or the last perturbed point when the method returns.
 */
using System;

namespace MathExtensions.Solvers {
    /// <summary>
    /// Defines a Method do calculate the equation sistem using Newton-Raphson
    /// </summary>
    public class CNewtonRaphson {
        private int mSize;
        private IEquationSystem mInter;

        private double Module(Double[] V1, Double[] V2) {
            Double result = 0;

            for (int i = 0; i < V1.Length; i++) {
                if (!MathEx.IsZero(V1[i]) || !MathEx.IsZero(V2[i])) {
                    result = result + MathEx.Sqr(V1[i] / (MathEx.IsZero(V2[i]) ? MathEx.ZERO : V2[i]));
                }
            }

            return Math.Sqrt(result);
        }

        private double MinimumSquare(double[] V1) {
            double result = 0;

            for (int i = 0; i < V1.Length; i++) {
                result = result + MathEx.Sqr(V1[i]);
            }

            return Math.Sqrt(result);
        }

        private bool AreEqual(double[] V1, double[] V2) {
            for (int i = 0; i < V1.Length; i++) {
                if (!MathEx.IsEqual(V1[i], V2[i], double.Epsilon)) {
                    return false;
                }
            }
            return true;
        }

        public CNewtonRaphson(IEquationSystem EquationSystem) {
            mInter = EquationSystem;
            mSize = EquationSystem.Count;
        }
        public bool Root(Double Tolerance, int MaxIterations, bool Damping) {
            Double[,] D = new double[mSize, mSize];
            Double[] X;
            Double[] X1;
            Double[] Y;
            Double[] XB;
            // The Jacobian perturbation uses the same value as the convergence tolerance.
            Double delta = Tolerance;

            X = new double[mSize];
            X1 = new double[mSize];
            Y = new double[mSize];
            XB = new double[mSize];

            for (int k = 1; k <= MaxIterations; k++) {

                mInter.GetVars(out X);
                for (int i = 0; i < mSize; i++) {
                    Y[i] = -mInter.EvaluateEquation(i);
                }

                for (int i = 0; i < mSize; i++) {
                    for (int j = 0; j < mSize; j++) {
                        for (int ii = 0; ii < mSize; ii++) {
                            X1[ii] = X[ii];
                        }

                        // Y[i] holds -F_i(X), so adding F_i at the perturbed point gives the
                        // forward difference (F_i(X + delta·e_j) - F_i(X)) / delta.
                        D[i, j] = Y[i];
                        X1[j] = X1[j] + delta;

                        mInter.SetVars(X1);

                        D[i, j] = (mInter.EvaluateEquation(i) + D[i, j]) / delta;
                    }
                }

                // XB is copied on odd iterations only. After an odd step it holds the previous
                // estimate, and after an even step it holds the one from two steps back, so an
                // exact match signals a stall or a two-step cycle.
                if ((k & 1) == 1) {
                    for (int ii = 0; ii < mSize; ii++) {
                        XB[ii] = X[ii];
                    }
                }

                // SolverGaussPivot overwrites D, which is rebuilt every iteration, and replaces Y
                // with the step.
                if (!Matrixes.SolverGaussPivot(ref D, ref Y)) {
                    return false;
                }

                for (int i = 0; i < mSize; i++) {
                    double damping = Damping ? 1.0 / (1.0 + Math.Abs(Y[i])) : 1;
                    X[i] = X[i] + damping * Y[i];
                }

                mInter.SetVars(X);
                
                // Convergence is judged on the Euclidean length of the step, not on the residuals.
                if (MinimumSquare(Y) < Tolerance) {
                    return true;
                }

                if (AreEqual(XB, X)) {
                    return false;
                }
            }

            return false;
        }
    }
}
