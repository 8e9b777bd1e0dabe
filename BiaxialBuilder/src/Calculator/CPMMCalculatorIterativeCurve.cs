/*
 * Builds one P–M curve of STEPS limit points for a fixed moment direction Alpha. Slot 0 holds the
 * pure-tension point with depth 0, and the last slot holds the pure-compression point, computed
 * with an infinite neutral-axis depth. The points in between sit at evenly spaced axial loads, and
 * each is solved by the inherited iterative search. That search needs the section already turned
 * to Alpha, and it leaves the section rotation changed after each point.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Section;
using BiaxialInteraction.Surface;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator
{
    internal class CPMMCalculatorIterativeCurve : CPMMCalculatorIterativePoint
    {
        /// <summary>
        /// Count of points per curve, including both end points, so there are STEPS - 2 interior
        /// points.
        /// </summary>
        const int STEPS = 20;

        public CPMMCalculatorIterativeCurve(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial)
            : base(Section, SteelMaterial, ConcreteMaterial)
        { }
        public void CalculatePMMCurve(double Epsilon, double Alpha, out IForceLimit[] CurveForces)
        {
            double Mxx;
            double Myy;
            double PTarget;
            double P;
            CurveForces = new IForceLimit[STEPS];

            //Tension
            this.CalculatePMMForTension(out P, out Mxx, out Myy);
            CurveForces[0] = new SForceLimit(new xyz(Mxx, Myy, P), 0, this.GetSectionDepth(), this.GetSectionDepthToReinforcing(), this.GetSectionRotation(), 1);

            //Compression
            double PEnd;
            this.CalculatePMMForCompression(Epsilon, out PEnd, out Mxx, out Myy);
            CurveForces[STEPS - 1] = new SForceLimit(new xyz(Mxx, Myy, PEnd), MathEx.INFINITE,
                this.GetSectionDepth(),
                this.GetSectionDepthToReinforcing(),
                this.GetSectionRotation(), 1);

            // Spacing of the interior loads. For example, P = -100 and PEnd = 900 give dP = 1000 /
            // 19 ≈ 52.6. With j running from 1 to 18, the targets never repeat an end value.
            double dP = (PEnd - P) / (STEPS - 1);
            // The first Newton start value is one twentieth of the section depth.
            double c = this.GetSectionDepth() / STEPS;
            // Passes the difference from the current rotation, so the section ends turned to Alpha
            // before the interior points are solved.
            this.RotateSection(Alpha - this.GetSectionRotation());
            for (int j = 1; j < STEPS - 1; j++)
            {
                PTarget = P + dP * j;
                // c carries the solved depth from one point to the next as the Newton start
                // value.
                this.CalculateForGivenPAndAlpha(PTarget, Epsilon, Alpha, ref c, out Mxx, out Myy);
                CurveForces[j] = new SForceLimit(new xyz(Mxx, Myy, PTarget), c, this.GetSectionDepth(), this.GetSectionDepthToReinforcing(), this.GetSectionRotation(), 1);
            }
        }
    }
}
