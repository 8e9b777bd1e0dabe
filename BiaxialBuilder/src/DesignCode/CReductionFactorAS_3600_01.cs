/*
 * Computes the AS 3600 capacity reduction factor for each point of an interaction surface. GetPhi
 * finds the balanced point in the same moment direction. At or above its axial force the factor is
 * 0.6. Otherwise it takes the pure-bending point at P = 0 and feeds its neutral axis depth and
 * angle to the nested point calculator, which yields ku and Mud. These give phio, and phio is then
 * interpolated toward 0.8 in tension or toward 0.6 as P approaches the balanced force. The nested
 * calculator rotates its section to each requested angle before computing, so its rotation changes
 * on every call.
 */
using System;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Surface;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.DesignCode
{
    /// <summary>
    /// Reduction factor for the Australian code
    /// </summary>
    internal class CReductionFactorAS_3600_01 : CReductionFactor
    {
        #region Private subclacess
        /// <summary>
        /// PMM calcultor for a point for australian code
        /// </summary>
        private class CPMMCalculatorPointAS_3600_01 : CPMMCalculatorPoint
        {
            #region Private
            /// <summary>
            /// Rotates by the difference from the current rotation so the section ends up at the
            /// absolute angle Theta.
            /// </summary>
            private double Getd(double c, double Theta)
            {
                RotateSection(Theta - GetSectionRotation());

                double[] steelstresses = CalculateSteelStresses(GetConcreteEpsilon(), c);
                double[] forces = CalculateSteelForces(steelstresses);

                // Collects the centroid height of rebars whose force is zero or negative, the
                // tension side given the sign convention GetPhi uses. d is the distance from the
                // top fibre MaxY down to that centroid.
                double afm1 = 0;
                double P1 = 0;
                for (int i = 0; i < forces.Length; i++)
                {
                    if (forces[i] <= 0)
                    {
                        P1 += forces[i];
                        afm1 += forces[i] * GetRebar(i).Y;
                    }
                }
                // With no tension force the depth is reported as 0, which
                // CalculateReducedBendingForceLimit turns into ku = 0.
                if (MathEx.IsZero(P1))
                    return 0;
                // Example: MaxY 500 and two bars of force −100 at Y 50 and 70 give afm1 = −12000
                // and P1 = −200, so d = 500 − 60 = 440.
                return GetCurvesMaxY() - afm1 / P1;
            }

            private double GetMud(double d, double Theta)
            {
                RotateSection(Theta - GetSectionRotation());

                //Just 60%  of the section contribute
                double c = 0.4 * d;

                //Concrete calculation
                xyz[] centroids;
                double[] areas;
                CalculateStripGravityCenterAndArea(c, out centroids, out areas);

                //Forces
                double[] steelstresses = CalculateSteelStresses(GetConcreteEpsilon(), c);
                double[] steelforces = CalculateSteelForces(steelstresses);

                double[] concretestresses = CalculateConcreteStresses(GetConcreteEpsilon(), c, centroids);
                double[] concreteforces = CalculateConcreteForces(concretestresses, areas);

                // Positive concrete and steel forces are summed into Mu, and their moments about
                // the gravity centre into Mux, which uses the y arm, and Muy, which uses the x
                // arm.
                double Mu = 0;
                double Mux = 0;
                double Muy = 0;
                double ConcreteP = 0;
                double ConcretMux = 0;
                double ConcretMuy = 0;
                for (int i = 0; i < concreteforces.Length; i++)
                {
                    if (concreteforces[i] < 0)
                    {
                        ConcreteP += concreteforces[i];
                        ConcretMuy += concreteforces[i] * (centroids[i].y - GetCurvesGravityCenter().Y);
                        ConcretMux += concreteforces[i] * (centroids[i].x - GetCurvesGravityCenter().X);
                    }
                    else
                    {
                        Mu += concreteforces[i];
                        Mux += concreteforces[i] * (centroids[i].y - GetCurvesGravityCenter().Y);
                        Muy += concreteforces[i] * (centroids[i].x - GetCurvesGravityCenter().X);
                    }
                }

                for (int i = 0; i < steelforces.Length; i++)
                {
                    if (steelforces[i] < 0)
                    {
                        ConcreteP += steelforces[i];
                        ConcretMuy += steelforces[i] * (GetRebar(i).Y - GetCurvesGravityCenter().Y);
                        ConcretMux += steelforces[i] * (GetRebar(i).X - GetCurvesGravityCenter().X);
                    }
                    else
                    {
                        Mu += steelforces[i];
                        Mux += steelforces[i] * (GetRebar(i).Y - GetCurvesGravityCenter().Y);
                        Muy += steelforces[i] * (GetRebar(i).X - GetCurvesGravityCenter().X);
                    }
                }
                // Shifts Mux from the gravity centre to the line at depth d below MaxY, the level
                // of the tension steel found by Getd.
                Mux -= Mu * (GetCurvesMaxY() - d - GetCurvesGravityCenter().Y);

                // Returns the magnitude of the combined moment vector.
                return new xyz(Mux, Muy).Length();
            }
            #endregion

            #region Public
            public CPMMCalculatorPointAS_3600_01(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial)
                :base(Section, SteelMaterial, ConcreteMaterial)
            {
            }
            
            /// <summary>
            /// The depth d is taken at the given neutral axis depth, and Mud is evaluated
            /// separately with its own neutral axis at 0.4·d.
            /// </summary>
            public void CalculateReducedBendingForceLimit(double c, double Theta, out double ku, out double Mud)
            {
                double d = Getd(c, Theta);

                if (MathEx.IsZero(d))
                    ku = 0;
                else
                    ku = c / d;

                Mud = GetMud(d, Theta);
            }
            #endregion
        }
        #endregion

        #region Private
        /// <summary>
        /// One point calculator, built in the constructor from the surface's section and materials,
        /// is reused for every GetPhi call.
        /// </summary>
        private CPMMCalculatorPointAS_3600_01 mPMMCalculator;

        /// <summary>
        /// Example: ku above 0.4 with Mud 300 and Muo 500 gives 0.48, raised to the 0.6 floor. Mud
        /// 450 gives 0.72.
        /// </summary>
        private double CalculatePhiO(double ku, double Mud, double Muo)
        {
            if (ku <= 0.4)
                return 0.8;
            else
                return Math.Max(0.6, 0.8 * Mud / Muo);
        }

        /// <summary>
        /// Retrieves the section force associated with pure bending of the section
        /// </summary>
        /// <param name="Point">Section force</param>
        /// <returns>Section force inducing only bending</returns>
        private IForceLimit GetPureBendingForceLimit(IForceLimit Point, IInteractionSurface InteractionSurface)
        {
            //Get the ultimate forces curve
            ICurveForcesLimit curvesforceslimit = InteractionSurface.MxxMyyPoints(0);

            // The moment direction of the point. A zero-length direction becomes the +x axis, so a
            // point with no moment still finds an intersection.
            xyz direction = new xyz(Point.Mxx, Point.Myy);
            if (direction.Length() < MathEx.ZERO)
                direction = new xyz(1, direction.y);

            //Look in the curves for a interpolation
            IForceLimit p;
            if (SurfaceTools.IntersectionBetweenCurveAndLine(SurfaceTools.ToArray(curvesforceslimit), xyz.ZERO, direction, out p))
                return p;
            
            return null;
        }

        /// <summary>
        /// Retrieves the section force associated with balanced failure of the section
        /// </summary>
        /// <param name="Point">Section force</param>
        /// <returns>Section force inducing balanced failure</returns>
        private IForceLimit GetBalancedForceLimit(IForceLimit Point, IInteractionSurface InteractionSurface)
        {
            ICurveForcesLimit curvesforceslimit = InteractionSurface.BalancedPoints;
            
            //Look in the curves for a interpolation
            IForceLimit p;
            // Moment angle in degrees. Each consecutive pair of balanced points, wrapping from the
            // last back to the first, is rotated by it, and a crossing of the XZ plane with Mxx
            // not below −ZERO is taken as the balanced point.
            double theta = Math.Atan2(Point.Myy, Point.Mxx) * 180 / Math.PI;
            int NextIndex;
            for (int i = 0; i < curvesforceslimit.Count; i++)
            {
                NextIndex = ((i == curvesforceslimit.Count - 1) ? 0 : i + 1);
                if (SurfaceTools.InterpolateXZPlane(curvesforceslimit[i].RotatedAboutZ(theta), curvesforceslimit[NextIndex].RotatedAboutZ(theta), out p))
                {
                    if (p.Mxx > -MathEx.ZERO)
                        return p;
                }
            }
            return null;
        }
        #endregion

        public CReductionFactorAS_3600_01(IInteractionSurface InteractionSurface)
        {
            mPMMCalculator = new CPMMCalculatorPointAS_3600_01(InteractionSurface.Section, InteractionSurface.SteelMaterial, InteractionSurface.ConcreteMaterial);
        }

        protected override double GetPhi(int ThetaIndex, int ForceIndex, IInteractionSurface InteractionSurface)
        {
            IForceLimit point = InteractionSurface.SurfaceData[ThetaIndex, ForceIndex];
            double P_bar = point.P;

            IForceLimit balancedpoint = GetBalancedForceLimit(point, InteractionSurface);
            double P_balance = balancedpoint.P;

            // At or above the balanced axial force the factor is a flat 0.6.
            if (P_bar >= P_balance)  //compression
                return 0.6;

            IForceLimit purepoint = GetPureBendingForceLimit(point, InteractionSurface);
            double Muo = purepoint.Mu;

            double ku;
            double Mud;
            // Uses the pure-bending point's neutral axis depth and angle, so ku and Mud describe
            // bending without axial force.
            mPMMCalculator.CalculateReducedBendingForceLimit(purepoint.c, purepoint.Theta, out ku, out Mud);
            double phio = CalculatePhiO(ku, Mud, Muo);

            if (P_bar < MathEx.ZERO)  //Tension
            {
                // Tension capacity of all rebars: the total bar area times the steel stress at an
                // infinitely negative strain. P_bar and P_t are both negative, so the ratio is
                // positive.
                double P_t = InteractionSurface.Section.Rebars.Area * InteractionSurface.SteelMaterial.GetStress(-MathEx.INFINITE);
                // Example: phio 0.7, P_bar −500 and P_t −1000 give 0.7 + 0.1·0.5 = 0.75.
                return phio + (0.8 - phio) * (P_bar / P_t);
            }
            // Example: phio 0.8, P_bar 200 and P_balance 800 give 0.6 + 0.2·0.75 = 0.75, falling
            // to 0.6 as P_bar reaches P_balance.
            return 0.6 + (phio - 0.6) * (1 - Math.Max(0, P_bar / P_balance));
        }
    }
}
