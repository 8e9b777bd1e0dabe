/*
 * Builds biaxial interaction surfaces for a set of sections by sweeping the neutral axis angle
 * theta from startTheta to endTheta in stepsNumber equal steps. At each angle the sections are
 * rotated, a list of strain distributions is produced for the rotated depth, and the force and
 * moments for every distribution are summed over all sections. The results are then rotated back
 * into the original axes. One path computes everything at once. The other splits the work:
 * concrete-only surfaces come from CalculateConcreteInteractionSurface, and the last
 * CalculateInteractionSurface overloads add rebar forces to them. Those concrete arrays must
 * therefore come from the same angles, step count and strain steps. Rows are indexed [theta step,
 * strain step].
 */
using MathExtensions;
using XYZ = MathExtensions.XYZ;

using BiaxialInteraction.Sections;
using BiaxialInteraction.Surface;


namespace BiaxialInteraction.Calculator
    {
    public class SectionsCalculator
        {
        #region Private methods
        /// <summary>
        /// Fills the last theta row from row 0, keeping force, strain distribution and depth but
        /// stamping the end angle. It is used when the sweep closes a full circle, so the final row
        /// is not recomputed.
        /// </summary>
        private void CopyStartThetaToEndThetaCurve(ForceLimit[,] surface, double endTheta)
            {
            for (int j = 0; j < surface.GetLength(1); j++)
                {
                ForceLimit fl = surface[0, j];
                // Observe that the last angle represents 360 degrees and not the initial angle
                // which is zero by definition
                surface[surface.GetLength(0) - 1, j] = new ForceLimit(fl.Force, fl.StrainDistribution, fl.Depth, endTheta, 1.0);
                }
            }
        #endregion

        #region Public methods
        /// <summary>
        /// Full computation using CombinedCalculator for each rotated section. Output has
        /// stepsNumber + 1 theta rows; for example, 0 to 360 in 36 steps gives 37 rows 10° apart.
        /// </summary>
        public InteractionSurface CalculateInteractionSurface(Section[] sections, IStrainDistributionSteps strainDistributionSteps, double startTheta, double endTheta, int stepsNumber)
            {
            SectionsGeometry sectionsGeometry = new SectionsGeometry(sections);
            // If there is no tension rebar in this section, then the balanced strain index is zero
            int balancedStrainIndex = (MathEx.IsZero(sectionsGeometry.DepthToRebar) ? 0 : strainDistributionSteps.BalancedStrainIndex);
            ForceLimit[,] surface = null;
            // The sweep counts as closed when the start and end angles point the same way. For
            // example, 0 and 360 have equal cosine and sine, while 0 and 180 do not.
            bool complete360InteractionSurface = MathEx.IsEqual(MathEx.CosDeg(startTheta), MathEx.CosDeg(endTheta)) &&
                MathEx.IsEqual(MathEx.SinDeg(startTheta), MathEx.SinDeg(endTheta));
            for (int i = 0; i <= stepsNumber; i++)
                {
                // On a closed sweep the final step only copies row 0, so surface must already
                // exist; stepsNumber must be at least 1.
                if (complete360InteractionSurface && i == stepsNumber)
                    {
                    CopyStartThetaToEndThetaCurve(surface, endTheta);
                    break;
                    }
                // The step size in degrees; for example, (360 - 0)/36 = 10, so i = 3 gives theta
                // 30.
                double dTheta = (endTheta - startTheta) / stepsNumber;
                double theta = startTheta + dTheta * i;
                // The sections are rotated by theta so that the strain distributions can always be
                // laid out along the vertical axis of the rotated geometry.
                Section[] rotatedSections = sectionsGeometry.Rotated(theta);
                SectionsGeometry rotatedSectionGeometry = new SectionsGeometry(rotatedSections);

                IStrainDistribution[] strainDistributions;
                // If has no rebar tension, only the compression surface is calculated
                if (MathEx.IsZero(rotatedSectionGeometry.DepthToRebar))
                    strainDistributions = strainDistributionSteps.CalculateStepsCompressionOnly(rotatedSectionGeometry.Depth);
                else
                    strainDistributions = strainDistributionSteps.CalculateStepsCompressionAndTension(rotatedSectionGeometry.Depth, rotatedSectionGeometry.DepthToRebar);

                // Width is taken from the first angle's distribution count. Every later angle must
                // yield no more distributions than the first, or the row write runs past the
                // array.
                if (surface == null)
                    surface = new ForceLimit[stepsNumber + 1, strainDistributions.Length];

                for (int j = 0; j < strainDistributions.Length; j++)
                    {
                    XYZ.xyz force = XYZ.xyz.ZERO;
                    foreach (Section rotatedSection in rotatedSections)
                        {
                        CombinedCalculator combinedCalculator = new CombinedCalculator(rotatedSection, rotatedSectionGeometry, strainDistributions[j]);
                        force += combinedCalculator.CalculateLimitState();
                        }
                    // The force vector was computed in the rotated frame. Rotating about Z by
                    // -theta brings its two moment components back to the original axes, and the
                    // axial component in z is unchanged.
                    surface[i, j] = new ForceLimit(MathExtensions.XYZ.MathXYZ.RotateAboutZ(-theta, force), strainDistributions[j], rotatedSectionGeometry.Depth, theta, 1.0);
                    }
                }
            return new InteractionSurface(sections, surface, balancedStrainIndex);
            }

        /// <summary>
        /// Defaults to a full 0–360° sweep in 36 steps of 10°, with steps built from the two strain
        /// limits.
        /// </summary>
        public InteractionSurface CalculateInteractionSurface(Section[] sections, double concreteStrainLimit, double steelStrainLimit)
            {
            return CalculateInteractionSurface(sections, concreteStrainLimit, steelStrainLimit, 0, 360, 36);
            }

        public InteractionSurface CalculateInteractionSurface(Section[] sections, double concreteStrainLimit, double steelStrainLimit, double startTheta, double endTheta, int stepsNumber)
            {
            IStrainDistributionSteps strainDistributionSteps = new StrainDistributionStepsDefault(concreteStrainLimit, steelStrainLimit);
            return CalculateInteractionSurface(sections, strainDistributionSteps, startTheta, endTheta, stepsNumber);
            }

        /// <summary>
        /// Concrete-only pass using CurvesCalculator for each section's curves, with no rebar. When
        /// compressionOnly is false, the tension steps use 0.9 times the rotated depth as the rebar
        /// depth. Forces stay in the rotated frame here; the combining overload rotates them after
        /// rebars are added.
        /// </summary>
        public XYZ.xyz[,] CalculateConcreteInteractionSurface(Section[] sections, IStrainDistributionSteps strainDistributionSteps, double startTheta, double endTheta, int stepsNumber, bool compressionOnly)
            {
            SectionsGeometry sectionsGeometry = new SectionsGeometry(sections);
            XYZ.xyz[,] concreteSurface = null;
            bool complete360InteractionSurface = MathEx.IsEqual(MathEx.CosDeg(startTheta), MathEx.CosDeg(endTheta)) &&
                MathEx.IsEqual(MathEx.SinDeg(startTheta), MathEx.SinDeg(endTheta));
            for (int i = 0; i <= stepsNumber; i++)
                {
                if (complete360InteractionSurface && i == stepsNumber)
                    {
                    // Closed sweep: the last row reuses row 0 values.
                    for (int j = 0; j < concreteSurface.GetLength(1); j++)
                        concreteSurface[i, j] = concreteSurface[0, j];
                    break;
                    }
                double dTheta = (endTheta - startTheta) / stepsNumber;
                double theta = startTheta + dTheta * i;
                Section[] rotatedSections = sectionsGeometry.Rotated(theta);
                SectionsGeometry rotatedSectionGeometry = new SectionsGeometry(rotatedSections);
                IStrainDistribution[] strainDistributions = compressionOnly ? strainDistributionSteps.CalculateStepsCompressionOnly(rotatedSectionGeometry.Depth) :
                                                            strainDistributionSteps.CalculateStepsCompressionAndTension(rotatedSectionGeometry.Depth, 0.9 * rotatedSectionGeometry.Depth);

                if (concreteSurface == null)
                    concreteSurface = new XYZ.xyz[stepsNumber + 1, strainDistributions.Length];

                for (int j = 0; j < strainDistributions.Length; j++)
                    {
                    XYZ.xyz force = XYZ.xyz.ZERO;
                    for (int k = 0; k < rotatedSections.Length; k++)
                        {
                        Section rotatedSection = rotatedSections[k];
                        CurvesCalculator curvesCalculator = new CurvesCalculator(strainDistributions[j],
                                                                                        rotatedSection.Curves,
                                                                                        rotatedSection.Material,
                                                                                        rotatedSectionGeometry);
                        force += curvesCalculator.CalculateLimitState();
                        }
                    concreteSurface[i, j] = force;
                    }
                }
            return concreteSurface;
            }

        /// <summary>
        /// Builds default strain steps from the two limits, then defers to the overload above.
        /// </summary>
        public XYZ.xyz[,] CalculateConcreteInteractionSurface(Section[] sections, double compressionStrainLimit, double tensionStrainLimit, double startTheta, double endTheta, int stepsNumber, bool compressionOnly)
            {
            IStrainDistributionSteps strainDistributionSteps = new StrainDistributionStepsDefault(compressionStrainLimit, tensionStrainLimit);
            return CalculateConcreteInteractionSurface(sections, strainDistributionSteps, startTheta, endTheta, stepsNumber, compressionOnly);
            }

        /// <summary>
        /// Adds rebar forces to a precomputed concrete surface. Cell [i, j] of the chosen concrete
        /// array is used as the starting force, so its angle and strain indexing must match this
        /// loop exactly. The 0.9 * depth rebar depth must also match the one used in
        /// CalculateConcreteInteractionSurface.
        /// </summary>
        public InteractionSurface CalculateInteractionSurface(Section[] sections, IStrainDistributionSteps strainDistributionSteps, XYZ.xyz[,] concreteSurfaceCompressionOnly, XYZ.xyz[,] concreteSurfaceCompressionAndTension, double startTheta, double endTheta, int stepsNumber)
            {
            SectionsGeometry sectionsGeometry = new SectionsGeometry(sections);
            // The choice of concrete array is made once, from the unrotated geometry, and holds
            // for every angle.
            bool compressionOnly = MathEx.IsZero(sectionsGeometry.DepthToRebar);
            ForceLimit[,] surface = null;
            bool complete360InteractionSurface = MathEx.IsEqual(MathEx.CosDeg(startTheta), MathEx.CosDeg(endTheta)) &&
                MathEx.IsEqual(MathEx.SinDeg(startTheta), MathEx.SinDeg(endTheta));
            for (int i = 0; i <= stepsNumber; i++)
                {
                if (complete360InteractionSurface && i == stepsNumber)
                    {
                    CopyStartThetaToEndThetaCurve(surface, endTheta);
                    break;
                    }
                double dTheta = (endTheta - startTheta) / stepsNumber;
                double theta = startTheta + dTheta * i;
                Section[] rotatedSections = sectionsGeometry.Rotated(theta);
                SectionsGeometry rotatedSectionGeometry = new SectionsGeometry(rotatedSections);

                IStrainDistribution[] strainDistributions = compressionOnly ?
                                                                    strainDistributionSteps.CalculateStepsCompressionOnly(rotatedSectionGeometry.Depth) :
                                                                    strainDistributionSteps.CalculateStepsCompressionAndTension(rotatedSectionGeometry.Depth, 0.9 * rotatedSectionGeometry.Depth);
                if (surface == null)
                    surface = new ForceLimit[stepsNumber + 1, strainDistributions.Length];

                for (int j = 0; j < strainDistributions.Length; j++)
                    {
                    XYZ.xyz force = compressionOnly ? concreteSurfaceCompressionOnly[i, j] : concreteSurfaceCompressionAndTension[i, j];

                    for (int k = 0; k < rotatedSections.Length; k++)
                        {
                        Section rotatedSection = rotatedSections[k];
                        RebarsCalculator rebarCalculator = new RebarsCalculator(strainDistributions[j],
                                                                                    rotatedSection,
                                                                                    rotatedSectionGeometry);
                        XYZ.xyz[] rebarForces = rebarCalculator.CalculateLimitState();
                        // Both entries returned by RebarsCalculator for the section are added to
                        // the running force.
                        force += rebarForces[0] + rebarForces[1];
                        }
                    surface[i, j] = new ForceLimit(MathExtensions.XYZ.MathXYZ.RotateAboutZ(-theta, force), strainDistributions[j], rotatedSectionGeometry.Depth, theta, 1.0);
                    }
                }
            // As in the first overload, the balanced index is 0 when there is no tension
            // rebar.
            return new InteractionSurface(sections, surface, compressionOnly ? 0 : strainDistributionSteps.BalancedStrainIndex);
            }

        /// <summary>
        /// Builds default strain steps from the limits and defers to the combining overload.
        /// </summary>
        public InteractionSurface CalculateInteractionSurface(Section[] sections, XYZ.xyz[,] concreteSurfaceCompressionOnly,
            XYZ.xyz[,] concreteSurfaceCompressionAndTension, double compressionStrainLimit,
            double tensionStrainLimit, double startTheta, double endTheta, int stepsNumber)
            {
            IStrainDistributionSteps strainDistributionSteps = new StrainDistributionStepsDefault(compressionStrainLimit, tensionStrainLimit);
            return CalculateInteractionSurface(sections, strainDistributionSteps, concreteSurfaceCompressionOnly, concreteSurfaceCompressionAndTension, startTheta, endTheta, stepsNumber);
            }
        #endregion


        }
    }
