/*
 * Finds the neutral-axis depth c and the section rotation at which the section carries a target
 * axial load and its moment vector points along Alpha. A Newton solver adjusts c through
 * GetDeltaP, which reruns the full section calculation and caches the moments in fields. After
 * each solve, an outer loop turns the section by the remaining angle error and solves again. mP
 * and mEpsilon must be set before the solver runs, because the residual reads them.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Section;
using MathExtensions;
using MathExtensions.Solvers;
using MathExtensions.XYZ;
using System;

namespace BiaxialInteraction.Calculator
{
    internal class CPMMCalculatorIterativePoint : CPMMCalculatorPoint
    {
        readonly CNewton mDepthSolver;

        private double mP;
        private double mEpsilon;
        private double mPCalculated;
        private double mMxx;
        private double mMyy;


        /// <summary>
        /// Newton residual; as a side effect it stores the moments for the latest c, which
        /// CalculateForGivenPAndAlpha reads afterwards.
        /// </summary>
        private double GetDeltaP(double c)
        {
            this.CalculatePMMForGivenNeutralAxis(this.mEpsilon, c, out this.mPCalculated, out this.mMxx, out this.mMyy);
            // The residual is positive when the target exceeds the load the section carries at
            // this c.
            return this.mP - this.mPCalculated;
        }

        public CPMMCalculatorIterativePoint(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial)
            : base(Section, SteelMaterial, ConcreteMaterial)
        {
            this.mDepthSolver = new CNewton();
            this.mDepthSolver.onGetFunctionY = GetDeltaP;
        }

        public void CalculateForGivenPAndAlpha(double P, double Epsilon, double Alpha, ref double c, out double Mxx, out double Myy)
        {
            this.mP = P;
            this.mEpsilon = Epsilon;

            // Allows up to 501 passes and stops early once the angle error falls below 0.00001
            // degrees. If it never converges, the moments from the last pass are returned.
            for (int i = 0; i <= 500; i++)
            {
                double Old_c = c;
                // Tolerance is 0.00001 with at most 50 Newton iterations. On failure, c is halved
                // from its value before the attempt and the pass is retried.
                if (!this.mDepthSolver.Root(ref c, 0.00001, 50, false))
                {
                    c = Old_c / 2;
                    continue;
                }

                // Atan2 gives the current moment direction in degrees. Adding Alpha minus the
                // current rotation gives how far the section must still turn.
                double AlphaError = Math.Atan2(this.mMyy, this.mMxx) * 180 / Math.PI + Alpha - this.GetSectionRotation();
                this.RotateSection(AlphaError);
                if (Math.Abs(AlphaError) < 0.00001)
                    break;
            }

            // These are the moments cached by the last residual evaluation, not recomputed here.
            Mxx = this.mMxx;
            Myy = this.mMyy;
        }
    }
}
