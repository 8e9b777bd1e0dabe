/*
 * Finds the strain state of a section that carries a given axial force and biaxial moment.
 * Calculate stores the target force, then either solves one equation for a uniform strain when the
 * moment is negligible, or runs a three-unknown Newton-Raphson over scaled strain, neutral-axis
 * depth c and axis angle theta, retrying from four starting depths. Each trial turns the section
 * through RotateSection, integrates it with CalculatePMMForGivenNeutralAxis and turns the moments
 * back to global axes into mSectionForce, which the residuals read. The section's rotation is
 * shared state, so it is reset after the theta search and again on every exit from Calculate.
 */
using System;
using MathExtensions.Solvers;
using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Surface;
using MathExtensions;

namespace BiaxialInteraction.Calculator
{
    internal class CPMMCalculatorStressedSection :
        CPMMCalculatorPoint,
        IEquationSystem
    {
        #region Constants

        /// <summary>
        /// Largest change of theta accepted per SetVars call: two degrees in radians, about 0.0349.
        /// </summary>
        private const double MAX_DELTA_RADIANS = 2d * Math.PI / 180;
        /// <summary>
        /// Largest change of the scaled strain per SetVars call; with the factor of 1000 this is
        /// 0.0005 of real strain.
        /// </summary>
        private const double MAX_DELTA_EPSILON = 0.5;
        /// <summary>
        /// Number of starting depths tried; step k starts c at k/4 of the section's maximum
        /// distance, so at 0.25, 0.5, 0.75 and 1.0 of it.
        /// </summary>
        private const int MAX_STEP = 4;
        /// <summary>
        /// Strain is kept multiplied by this factor in mEpsilon and divided back out before any
        /// material or section call, so a strain of 0.003 is held as 3.
        /// </summary>
        private const double EPSILON_CORRECTION = 1000.0;

        #endregion

        #region Private vars

        private IForceBase mForce;
        /// <summary>
        /// Last computed section resultant in global axes: x is Mxx, y is Myy and z is P, the same
        /// order EvaluateEquation compares against the target.
        /// </summary>
        private MathExtensions.XYZ.xyz mSectionForce;
        /// <summary>
        /// Scaled strain unknown, real strain times EPSILON_CORRECTION.
        /// </summary>
        private double mEpsilon;
        private double mc;
        /// <summary>
        /// Neutral-axis angle unknown, in radians.
        /// </summary>
        private double mTheta;
        private double mCosAlpha;
        private double mSinAlpha;

        #endregion

        #region Private section

        #region Methods

        private void InitializeVars(int StepDepth)
        {
            // Each start takes the material's concrete strain, scaled.
            mEpsilon = GetConcreteEpsilon() * EPSILON_CORRECTION;
            // For example, a maximum distance of 600 and step 2 give c = 300.
            mc = StepDepth * GetSectionMaxDistance() / MAX_STEP;

            // Must follow the two lines above, because every theta trial computes the section
            // force from mEpsilon and mc.
            CalculateInitialTheta();
        }

        /// <summary>
        /// With strain and depth fixed, a one-dimensional Newton solve turns the section until the
        /// direction of its moment resultant matches the force angle Alpha, starting from Alpha
        /// minus 90 degrees. The angle is then read back from the rotation the last trial actually
        /// applied, and the section is reset so the main solve starts unrotated.
        /// </summary>
        private void CalculateInitialTheta()
        {
            ResetSectionRotation();

            var Solver = new CNewton();

            Solver.onGetFunctionY = new DonGetFunctionY(GetTheta);

            mTheta = (mForce.Alpha - 90.0) * Math.PI / 180;
            Solver.Root(ref mTheta, 0.00001, 50, false);

            mTheta = GetSectionRotation() * Math.PI / 180;

            ResetSectionRotation();
        }

        /// <summary>
        /// Residual for the theta search: the target angle minus atan2(Myy, Mxx) of the computed
        /// force, both in radians; equal moments with Alpha of 45 degrees give zero.
        /// </summary>
        private double GetTheta(double Theta)
        {
            mTheta = Theta;

            this.CalculateForce();

            return
                (mForce.Alpha) * Math.PI / 180
                - Math.Atan2(mSectionForce.y, mSectionForce.x);
        }

        private void CalculateForce()
        {
            // Passes the difference between theta in degrees and the current rotation, so the turn
            // is relative to where the section already stands.
            RotateSection(mTheta * 180.0 / Math.PI - GetSectionRotation());

            this.CalculatePMMForGivenNeutralAxis(
                mEpsilon / EPSILON_CORRECTION,
                mc,
                out double forceZ,
                out double forceX,
                out double forceY);
            mSectionForce = new MathExtensions.XYZ.xyz(forceX, forceY, forceZ);

            // Turning back by the current rotation puts Mxx and Myy in the same axes as mForce.
            mSectionForce = mSectionForce.RotatedAboutZ(-GetSectionRotation());
        }

        /// <summary>
        /// Axial residual for the concentric case: a uniform strain (scaled as mEpsilon) over both
        /// the concrete and the steel, minus P.
        /// </summary>
        private double GetAxialResidual(double Strain)
        {
            return GetConcreteStress(Strain / EPSILON_CORRECTION) * GetConcreteNetArea() +
                GetSteelStress(Strain / EPSILON_CORRECTION) * GetRebarArea() - mForce.P;
        }

        /// <summary>
        /// Concentric when Mu is below TinyMoment; with no moment there is no direction for theta
        /// to match.
        /// </summary>
        private bool IsConcentrical()
        {
            return mForce.Mu.IsLessThan(SurfaceTools.TinyMoment);
        }

        #endregion

        #endregion

        #region Interface IEquationSystem

        int IEquationSystem.Count
        {
            get { return 3; }
        }

        /// <summary>
        /// Residuals of axial force and the two moments; they read mSectionForce, which SetVars
        /// refreshes. Any index outside 0 to 2 gives 0.
        /// </summary>
        double IEquationSystem.EvaluateEquation(int i)
        {
            switch (i)
            {
                case 0:
                    return mSectionForce.z - mForce.P;
                case 1:
                    return mSectionForce.x - mForce.Mxx;
                case 2:
                    return mSectionForce.y - mForce.Myy;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Unknowns are ordered epsilon, c, theta; SetVars reads them in the same order.
        /// </summary>
        void IEquationSystem.GetVars(out double[] Vars)
        {
            Vars = new double[3];

            Vars[0] = mEpsilon;
            Vars[1] = mc;
            Vars[2] = mTheta;
        }

        /// <summary>
        /// Damps each proposed Newton step before applying it, then recomputes the section force.
        /// </summary>
        void IEquationSystem.SetVars(double[] Vars)
        {
            if (Vars[0] > MathEx.ZERO)
            {
                double EpsilonDelta = Vars[0] - mEpsilon;

                // For example, mEpsilon 3 and a proposal of 4.2 give a delta of 1.2, capped to
                // 0.5, so mEpsilon becomes 3.5.
                mEpsilon = Math.Sign(EpsilonDelta) * Math.Min(
                    MAX_DELTA_EPSILON,
                    Math.Abs(EpsilonDelta)) + mEpsilon;
            }
            else
            {
                // A proposal at or below zero is not taken; the current strain is halved instead,
                // so it stays positive.
                mEpsilon /= 2;
            }

            if (Vars[1] < 0)
            {
                // A negative depth is not taken; c is halved instead.
                mc /= 2;
            }
            else
            {
                double cDelta = Vars[1] - mc;

                // Each step is capped at a fiftieth of the section depth, for example 10 for a
                // depth of 500.
                mc = Math.Sign(cDelta) * Math.Min(
                (this.GetSectionDepth() / 50), // maximum step
                    Math.Abs(cDelta)) + mc;
            }

            double ThetaDelta = Vars[2] - mTheta;

            // For example, a proposed change of 0.1 rad is cut to 0.0349 rad in the same
            // direction.
            if (Math.Abs(ThetaDelta) > MAX_DELTA_RADIANS)
            {
                mTheta = Math.Sign(ThetaDelta) * MAX_DELTA_RADIANS + mTheta;
            }
            else
                mTheta = Vars[2];

            // Needed after every change so the next EvaluateEquation calls see the new unknowns.
            this.CalculateForce();
        }

        #endregion

        public CPMMCalculatorStressedSection(
            IBiaxialSection Section,
            ISteelMaterial SteelMaterial,
            IConcreteMaterial ConcreteMaterial)
            : base(Section, SteelMaterial, ConcreteMaterial)
        {
        }

        /// <summary>
        /// Returns true when a converged strain state was found; the out values are the unscaled
        /// strain, depth c, theta in degrees and MaxY from GetCurvesMaxY.
        /// </summary>
        public bool Calculate(
            IForceBase Force,
            out double Epsilon,
            out double c,
            out double Theta,
            out double MaxY)
        {
            mForce = Force;

            mCosAlpha = Math.Cos(mForce.Alpha * Math.PI / 180.0);
            mSinAlpha = Math.Sin(mForce.Alpha * Math.PI / 180.0);

            bool Result = false;

            try
            {
                if (this.IsConcentrical())
                {
                    // Starts one difference step into compression, so that the solver's backward
                    // difference sees the concrete, and rises from there.
                    mEpsilon = 1e-07;
                    // An infinite depth stands for uniform strain over the whole section, and
                    // theta is 0 because there is no bending.
                    mc = MathEx.INFINITE;
                    mTheta = 0;

                    var solver = new MathExtensions.Solvers.CNewton();

                    solver.onGetFunctionY =
                        new MathExtensions.Solvers.DonGetFunctionY(GetAxialResidual);

                    Result = solver.Root(ref mEpsilon, 1e-07, 50, false);
                }
                else
                {
                    // Returns at the first starting depth that converges; if none does, Result
                    // holds the last attempt's false.
                    for (int Step = 1; Step <= MAX_STEP; ++Step)
                    {
                        InitializeVars(Step);

                        Result =
                            new CNewtonRaphson(this).Root(1e-07, 100, false);

                        if (Result)
                        {
                            return true;
                        }
                    }
                }

                return Result;
            }
            finally
            {
                // The finally block runs on every exit, including the early return and exceptions,
                // so the outputs are always set and the rotation always reset.
                Epsilon = mEpsilon / EPSILON_CORRECTION;
                c = mc;
                Theta = mTheta * 180 / Math.PI;
                MaxY = GetCurvesMaxY();

                ResetSectionRotation();
            }
        }
    }
}
