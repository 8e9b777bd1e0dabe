/*
 * Solves a nonlinear system by Newton-Raphson. Each iteration reads the variables and stores the
 * negated residuals. It then builds a forward-difference Jacobian by setting perturbed copies
 * through SetVars and re-evaluating, solves it with Matrixes.SolverGaussPivot, and writes back the
 * variables after adding the step. EvaluateEquation must therefore read whatever was last passed
 * to SetVars.
 */
using System;
using MathExtensions;

namespace MathExtensions.Solvers
{
    public class CNewtonRaphson
    {
        private int mSize = 0;
        private IEquationSystem mInter = null;

        private double Module(double[] V1, double[] V2)
        {
            double Temp = 0.0;
            for (int i = 0; i < V1.Length; i++)
            {
                bool Condition = System.Math.Abs(V1[i]) < MathEx.ZERO && System.Math.Abs(V2[i]) < MathEx.ZERO;
                if (!Condition)
                {
                    Temp += MathEx.Sqr(V1[i] / System.Math.Abs(V2[i]) < MathEx.ZERO ? MathEx.ZERO : V2[i]);
                }
            }
            return Math.Sqrt(Temp);
        }

        /// <summary>
        /// Euclidean distance of two equal-length vectors; against a zero vector it is the norm of
        /// V1.
        /// </summary>
        private double Module1(double[] V1, double[] V2)
        {
            double Temp = 0.0;
            for (int i = 0; i < V1.Length; i++)
            {
                Temp += MathEx.Sqr(V1[i] - V2[i]);
            }
            return Math.Sqrt(Temp);
        }

        private bool AreEqual(double[] V1, double[] V2, double Tolerance)
        {
            for (int i = 0; i < V1.Length; i++)
            {
                if (Math.Abs(V1[i] - V2[i]) > Tolerance)
                {
                    return false;
                }
            }
            return true;
        }

        public CNewtonRaphson(IEquationSystem EquationSystem)
        {
            mInter = EquationSystem;
            mSize = EquationSystem.Count;
        }

        public bool Root(double Tolerance, int MaxIterations, bool Damping)
        {
            double[,] Jacobian = new double[mSize, mSize];
            double Incsz = Tolerance;
            double[] Vars = new double[mSize];
            double[] Vars1 = new double[mSize];
            double[] F = new double[mSize];
            double[] V = new double[mSize];

            for (int Iterator = 1; Iterator <= MaxIterations; Iterator++)
            {
                // With CEquationSystem this is the system's own array, so the update below changes
                // it in place.
                mInter.GetVars(out Vars);
                for (int i = 0; i < mSize; i++)
                {
                    F[i] = -mInter.EvaluateEquation(i);
                }

                for (int i = 0; i < mSize; i++)
                {
                    for (int j = 0; j < mSize; j++)
                    {
                        for (int k = 0; k < mSize; k++)
                        {
                            Vars1[k] = Vars[k];
                        }
                        // Since F[i] holds −f_i(x), this yields (f_i(x + h·e_j) − f_i(x)) / h with
                        // h = Tolerance. For example, f = x² − 4 at x = 1 with h = 0.001 gives F =
                        // 3, and (−2.998999 + 3) / 0.001 = 1.001.
                        Jacobian[i, j] = F[i];
                        Vars1[j] = Vars1[j] + Incsz;
                        mInter.SetVars(Vars1);
                        Jacobian[i, j] = (mInter.EvaluateEquation(i) + Jacobian[i, j]) / Incsz;
                    }
                }

                // V keeps the variables from the latest odd iteration, so the AreEqual test spans
                // one step on odd iterations and two on even ones.
                if ((Iterator & 1) != 0)
                {
                    for (int i = 0; i < mSize; i++)
                    {
                        V[i] = Vars[i];
                    }
                }

                // Overwrites both arrays; afterwards F holds the step.
                if (!Matrixes.SolverGaussPivot(ref Jacobian, ref F))
                {
                    return false;
                }

                for (int i = 0; i < mSize; i++)
                {
                    // Per-component damping: a step of 1 is halved, a step of 3 becomes 0.75.
                    double Factor = Damping ? (1.0 / (1 + Math.Abs(F[i]))) : 1.0;
                    Vars[i] = Vars[i] + Factor * F[i];
                }
                mInter.SetVars(Vars);

                if ((Module1(F, new double[mSize]) < Tolerance) ||
                     AreEqual(V, Vars, Tolerance))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
