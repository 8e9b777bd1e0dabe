using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using BiaxialInteraction.DesignCode;
using MathExtensions;
using MathExtensions.XYZ;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.Calculator
{
    /// <summary>
    /// PMM cross section action
    /// </summary>
    internal class CPMMCalculator : IPMMCalculator
    {
        /// <summary>
        /// Transforms into global coordinates
        /// </summary>
        /// <param name="Results">Results in local coordinates</param>
        /// <param name="Angle">Rotation angle</param>
        /// <returns></returns>
        private void ToGlobal(ref IForceLimit[] Results, double Angle)
        {
            // Each result is replaced by a rotated copy, so the caller's array ends up holding new
            // elements rather than mutated ones.
            for (int a = 0; a < Results.Length; a++)
            {
                Results[a] = Results[a].RotatedAboutZ(Angle);
            }
        }

        /// <summary>
        /// Calculales the PMM interaction surface in a non iterative way
        /// </summary>
        /// <param name="Epsilon">Ultimate tension to compression strain</param>
        /// <param name="Section">Section</param>
        /// <param name="SteelMaterial">Steel material</param>
        /// <param name="ConcreteMaterial">Concrete material</param>
        /// <param name="ThetaSteps">Number of angle positons</param>
        /// <param name="SurfaceForces">PMM for the interaction surface</param>
        /// <returns></returns>
        private void CalculateInteractionSurface(double Epsilon, IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial, int ThetaSteps, out IForceLimit[][] SurfaceForces)
        {
            // One slot more than ThetaSteps, because slot 0 is filled at the end with a copy of
            // the last curve to close the surface.
            SurfaceForces = new IForceLimit[ThetaSteps + 1][];

            CPMMCalculatorCurve Calculator = new CPMMCalculatorCurve(Section, SteelMaterial, ConcreteMaterial);
            // The section itself is rotated after each curve, so the caller's section is left
            // turned by ThetaSteps increments of 360/ThetaSteps, a full turn in total.
            for (int itheta = 0; itheta < ThetaSteps; itheta++)
            {
                IForceLimit[] CurveForces;
                Calculator.CalculatePMMCurve(Epsilon, out CurveForces);

                // Curves are computed in the rotated section frame and turned back by the current
                // rotation into global axes.
                ToGlobal(ref CurveForces, -Section.Rotation);
                // Stored in reverse order, so the first angle lands in the last slot and the
                // curves run from ThetaSteps down to 1.
                SurfaceForces[ThetaSteps - itheta] = CurveForces;
                Section.Rotate(360d / ThetaSteps);
            }

            // Every curve from CPMMCalculatorCurve has exactly 32 points, so the closing copy
            // assumes the same count.
            IForceLimit[] closingCurve = new IForceLimit[PMMConstants.NRO_TOTAL];
            for (int i = 0; i < PMMConstants.NRO_TOTAL; i++)
            {
                closingCurve[i] = new SForceLimit(new xyz(SurfaceForces[ThetaSteps][i].Mxx, SurfaceForces[ThetaSteps][i].Myy, SurfaceForces[ThetaSteps][i].P),
                    SurfaceForces[ThetaSteps][i].c, SurfaceForces[ThetaSteps][i].Depth, SurfaceForces[ThetaSteps][i].DepthToRebar, Section.Rotation, 1);
            }
            // Slot 0 repeats the curve in slot ThetaSteps, so the surface wraps around without a
            // gap between the last and first angles.
            SurfaceForces[0] = closingCurve;
        }

        /// <summary>
        /// Calculales the PMM interaction surface in an iterative way
        /// </summary>
        /// <param name="Epsilon">Ultimate tension to compression strain</param>
        /// <param name="Section">Section</param>
        /// <param name="SteelMaterial">Steel material</param>
        /// <param name="ConcreteMaterial">Concrete material</param>
        /// <param name="ThetaSteps">Number of angle positons</param>
        /// <param name="SurfaceForces">PMM for the interaction surface</param>
        /// <returns></returns>
        private void CalculateInteractionIterativeSurface(double Epsilon, IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial, int ThetaSteps, out IForceLimit[][] SurfaceForces)
        {
            // No closing copy is added here, so this surface has ThetaSteps curves and not
            // ThetaSteps + 1.
            SurfaceForces = new IForceLimit[ThetaSteps][];

            CPMMCalculatorIterativeCurve Calculator = new CPMMCalculatorIterativeCurve(Section, SteelMaterial, ConcreteMaterial);
            for (int itheta = 0; itheta < ThetaSteps; itheta++)
            {
                IForceLimit[] CurveForces;
                // Example: with ThetaSteps of 36, the angles run 0, 10, ... 350 degrees.
                double theta = itheta * 360d / ThetaSteps;
                Calculator.CalculatePMMCurve(Epsilon, theta, out CurveForces);

                // The iterative curve is also turned back by the section rotation, so the results
                // are in global axes.
                ToGlobal(ref CurveForces, -Section.Rotation);
                SurfaceForces[itheta] = CurveForces;
            }
        }

        #region Public
        /// <summary>
        /// Calcultes a interaction region
        /// </summary>
        /// <param name="Section">Section</param>
        /// <param name="SteelMaterial">Steel material</param>
        /// <param name="ConcreteMaterial">Concrete material</param>
        /// <param name="ThetaSteps">Number of angle positons</param>
        /// <returns>Interaction region</returns>
        public IInteractionSurface CalculateInteractionSurface(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial, int ThetaSteps)
        {
            IForceLimit[][] forceslimit = null;
            // An unknown calculation type gives a null surface instead of an exception.
            switch (mCalculationType)
            {
                case ECalculationType.Iterative:
                    CalculateInteractionIterativeSurface(ConcreteMaterial.Epsilon, Section, SteelMaterial, ConcreteMaterial, ThetaSteps, out forceslimit);
                    break;
                case ECalculationType.NonIterative:
                    CalculateInteractionSurface(ConcreteMaterial.Epsilon, Section, SteelMaterial, ConcreteMaterial, ThetaSteps, out forceslimit);
                    break;
                default:
                    return null;
            }

            return new CInteractionSurface(Section, SteelMaterial, ConcreteMaterial, forceslimit);
        }

        /// <summary>
        /// Calculates the stress distribution for a forces
        /// </summary>
        /// <param name="Section">Section</param>
        /// <param name="SteelMaterial">Steel material</param>
        /// <param name="ConcreteMaterial">Concrete material</param>
        /// <param name="Force">Force</param>
        /// <returns>Section stress distribution</returns>
        public IStressedSection CalculateStressedSection(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial, IForceData Force)
        {
            CPMMCalculatorStressedSection Calculator = new CPMMCalculatorStressedSection(Section, SteelMaterial, ConcreteMaterial);

            double concretemaxstrain;
            double c;
            double Theta;
            double MaxY;
            // Null is returned when no stress state satisfying the force is found.
            if (Calculator.Calculate(Force, out concretemaxstrain, out c, out Theta, out MaxY))
                return new CSectionStressResult(concretemaxstrain, c, Theta, MaxY, Force, Section, SteelMaterial, ConcreteMaterial);

            return null;
        }
        #endregion

        #region IPMMCalculator Members
        /// <summary>
        /// The non-iterative method is the default until it is changed.
        /// </summary>
        private ECalculationType mCalculationType = ECalculationType.NonIterative;
        public ECalculationType CalculationType
        {
            get
            {
                return mCalculationType;
            }
            set
            {
                mCalculationType = value;
            }
        }

        public bool Optimize(IBars Bars, IBiaxialSection Section, IConcreteMaterial ConcreteMaterial, ISteelMaterial SteelMaterial, IDesignCode DesignCode, ICurveForcesData Forces, int ThetaSteps)
        {
            //If there arn't rebars, there are not layout to optimize
            if (Bars.Count == 0)
                return true;

            CPMMOptimizer Optimizer;
            // Rectangular and circular sections get shape-specific optimizers, and every other
            // shape falls back to the general one.
            switch (Section.Shape)
            {
                case EShape.Rectangular:
                    Optimizer = new CPMMOptimizerRectangular(this, Bars, Section, ConcreteMaterial, SteelMaterial, DesignCode);
                    break;
                case EShape.Circular:
                    Optimizer = new CPMMOptimizerCircular(this, Bars, Section, ConcreteMaterial, SteelMaterial, DesignCode);
                    break;
                default:
                    Optimizer = new CPMMOptimizer(this, Bars, Section, ConcreteMaterial, SteelMaterial, DesignCode);
                    break;
            }

            return Optimizer.Optimize(Forces, ThetaSteps);
        }
        #endregion
    }
}
