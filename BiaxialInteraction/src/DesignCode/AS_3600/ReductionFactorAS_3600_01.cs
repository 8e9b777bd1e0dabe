/*
 * Computes the strength reduction factor phi for each interaction-surface point from where that
 * point lies between tension, pure bending and the balanced load. GetPhi finds the balanced axial
 * force at the point's angle and returns 0.6 at or above it. Otherwise it finds the pure-bending
 * point in the same moment direction and has the nested calculator derive ku and a reduced moment
 * Mud there. It turns these into phi0 and interpolates linearly toward 0.8 in tension or toward
 * 0.6 at the balanced load.
 */
using System;
using MathExtensions;
using MathExtensions.XYZ;
using BiaxialInteraction.Surface;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Sections;

namespace BiaxialInteraction.DesignCode.AS_3600
{
    internal class ReductionFactorAS_3600_01 : ReductionFactor
    {
        private readonly InteractionSurface m_interactionSurface;

        /// <summary>
        /// A ku at or below 0.4 gives 0.8; above that, 0.8 is scaled by Mud/Muo capped at 1 and
        /// floored at 0.6, e.g. Mud/Muo = 0.9 gives 0.72.
        /// </summary>
        private double CalculatePhiO(double ku, double Mud, double Muo)
        {
            if (ku <= 0.4)
                return 0.8;
            return Math.Max(0.6, 0.8 * Math.Min(1.0, Mud / Muo));
        }

        private ForceLimit GetPureBendingForceLimit(ForceLimit Force)
        {
            // This is the moment curve of the surface at zero axial force; the given point's
            // moment ray is intersected with it to get the pure-bending limit in the same
            // direction.
            ForceLimit[] f0 = m_interactionSurface.MxxMyyPoints(0D);
            var m = new xyz(Force.Mxx, Force.Myy);
            if (m.Length() < MathEx.ZERO)
                m = new xyz(1, Force.Myy);
            ForceLimit result = SurfaceTools.IntersectionBetweenCurveAndLine(f0, xyz.ZERO, m);
            return result;
        }

        private ForceLimit GetBalancedForceLimit(ForceLimit force)
        {
            ForceLimit[] balancedPoints = m_interactionSurface.BalancedForces();

            // Each consecutive pair of balanced points is rotated by the point's angle and
            // interpolated where it crosses the XZ plane. The first crossing with non-negative Mxx
            // is taken, and null is returned when none crosses.
            double theta = force.Alpha;
            for (int i = 0; i < balancedPoints.Length - 1; i++)
            {
                ForceLimit result = SurfaceTools.InterpolateXZPlane(SurfaceTools.Rotated(theta, balancedPoints[i]), SurfaceTools.Rotated(theta, balancedPoints[i + 1]));

                if (result != null && result.Mxx > -MathEx.ZERO)
                    return result;
            }
            return null;
        }

        protected override double GetPhi(int thetaIndex, int strainIndex)
        {
            ForceLimit force = m_interactionSurface.Surface[thetaIndex, strainIndex];
            double P = force.P;
            ForceLimit FL = GetBalancedForceLimit(force);
            double Pb_IL = FL.P;

            if (P >= Pb_IL)
                return 0.6;

            ForceLimit FLimit = GetPureBendingForceLimit(force);
            double Muo = FLimit.Mu;
            double ku = 0D;
            double Mud = 0D;

            var calc = new PMMCalculatorPointAS_3600_01(m_interactionSurface.Sections);
            calc.CalculateReducedBendingForceLimit(FLimit.StrainDistribution, FLimit.Theta, out ku, out Mud);

            double phi0 = CalculatePhiO(ku, Mud, Muo);
            
            if (P < MathEx.ZERO)
            {
                double P1 = 0.8;
                double Pt = m_interactionSurface.TensileStrength;
                // Below zero axial force, phi runs linearly from phi0 at P = 0 to 0.8 when P
                // equals TensileStrength.
                return phi0 + (P1 - phi0) * (P / Pt);
            }

            // Between zero axial force and Pb, phi falls linearly from phi0 to 0.6, e.g. phi0 =
            // 0.8 and P = Pb/2 give 0.7.
            return 0.6 + (phi0 - 0.6) * (1.0 - Math.Max(0D, P / Pb_IL));
        }

        public ReductionFactorAS_3600_01(InteractionSurface interactionSurface)
            : base(interactionSurface)
        {
            m_interactionSurface = interactionSurface;
        }

        private class PMMCalculatorPointAS_3600_01
        {
            private readonly Section[] m_sections;

            /// <summary>
            /// Effective depth: the x total divided by the z total of the second limit-state vector
            /// that RebarsCalculator returns per section, added to the distance from the gravity
            /// center to MaxY. It is zero when the z total is zero.
            /// </summary>
            private double Getd(IStrainDistribution strainDistribution, Section[] sections, IGlobalSections globalSection)
            {
                double sumX = 0D;
                double sumZ = 0D;
                foreach (Section section in sections)
                {
                    var rebarsCalculator = new RebarsCalculator(strainDistribution, section, globalSection);
                    xyz limitState = rebarsCalculator.CalculateLimitState()[1];
                    sumZ += limitState.z;
                    sumX += limitState.x;
                }
                if (MathEx.IsZero(sumZ))
                {
                    return 0D;
                }
                return globalSection.MaxY - globalSection.GravityCenter.y + sumX / sumZ;
            }

            private double GetMud(IStrainDistribution strainDistribution, Section[] sections, IGlobalSections globalSection, double d)
            {
                // Concrete is evaluated with a compression strain distribution of depth 0.4·d; the
                // summed x moment is then moved to the level MaxY − d before its magnitude with
                // the y moment is taken.
                double depth = 0.4 * d;
                IStrainDistribution reducedStrainDistribution = new StrainDistributionCompression(strainDistribution.CompressionStrainLimit, d, depth);
                xyz total = xyz.ZERO;
                foreach (Section section in sections)
                {
                    var curvesCalculator = new CurvesCalculator(reducedStrainDistribution, section.Curves, section.Material, globalSection);
                    total += curvesCalculator.CalculateLimitState();
                    var rebarsCalculator = new RebarsCalculator(strainDistribution, section, globalSection);
                    total += rebarsCalculator.CalculateLimitState()[0];
                }
                double x = total.x - total.z * (globalSection.MaxY - d - globalSection.GravityCenter.y);
                return new xyz(x, total.y).Length();
            }

            public PMMCalculatorPointAS_3600_01(Section[] Sections)
            {
                m_sections = Sections;
            }

            public void CalculateReducedBendingForceLimit(IStrainDistribution strainDistribution, double theta, out double ku, out double mud)
            {
                // Sections are rotated by theta so that d and Mud are measured along the bending
                // direction of the surface point.
                Section[] rotatedSections = new SectionsGeometry(m_sections).Rotated(theta);
                var section = new SectionsGeometry(rotatedSections);
                double d = this.Getd(strainDistribution, rotatedSections, section);
                // A zero d gives ku = 0, which CalculatePhiO maps to 0.8.
                if (MathEx.IsZero(d))
                {
                    ku = 0D;
                }
                else
                {
                    ku = strainDistribution.NeutralAxisDepth / d;
                }
                mud = this.GetMud(strainDistribution, rotatedSections, section, d);
            }
        }
    }
}
