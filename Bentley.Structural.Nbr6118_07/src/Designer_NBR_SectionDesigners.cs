/*
 * Holds the NBR 6118 cross-section designers, one subclass per clause, each passing its criterion,
 * design pass and design rule to the generic base and overriding InternalDesign, which proposes
 * rebar, and InternalAnalyze, which checks given rebar and records results and warnings. The
 * ductility designer hands all the work to the generic DesignerHelper through a ductility design
 * function built from FcMax. The minimum-flexure designer combines a minimum steel area of
 * 0.0015·Ac with a strength design or check under computed minimum cracking moments. The column
 * designer sizes a minimum area from axial compression, and the spacing, maximum-area and
 * transverse-bar designers only analyze, returning empty designs. The shared base helpers take the
 * loading type from the first force and the stress-strain curve from the design rule.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The top level cross section designer for NBR 6118.
    /// </summary>
    /// <seealso cref="CrossSectionDesigner{THIS, DESIGN, ANALYSIS, DRA, CONCRETE_SECTION, CONCRETE_SECTION_COMPONENT, CONCRETE_SECTION_PROPERTIES, REBAR_SECTION, REBAR_SECTION_COMPONENT, INDIVIDUAL_REBAR_SECTION, CROSS_SECTION_FORCE, CROSS_SECTION_FORCE_SET, CROSS_SECTION_DESIGN_SPEC, TEMP_CROSS_SECTION_DESIGN_SPEC_DATA, REBAR_DESIGN_SPEC, TEMP_REBAR_DESIGN_SPEC_DATA, SPAN_SEGMENT_DATA, SPAN_DATA, FRAME_DATA, ANALYSIS_RESULT, ERROR, WARNING, CRITERION, CRITERION_SET, RESULT_NAME, STRESS_STRAIN_CURVE_TYPE, DESIGN_RULE, SHAPE>" />
    internal abstract class NbrCrossSectionDesigner :
        CrossSectionDesigner<NbrCrossSectionDesigner,
            NbrCrossSectionDesign,
            NbrCrossSectionAnalysis,
            NbrCrossSectionDesignRuleAnalysis,
            NbrConcreteSection,
            NbrConcreteSectionComponent,
            NbrConcreteSectionProperties,
            NbrRebarSection,
            NbrRebarSectionComponent,
            NbrIndividualRebarSection,
            NbrCrossSectionForce,
            NbrCrossSectionForceSet,
            NbrCrossSectionDesignSpec,
            NbrTempCrossSectionDesignSpecData,
            IInternalNbrRebarDesignSpec,
            NbrTempRebarDesignSpecData,
            BarPosition,
            NbrSpanSegmentData,
            NbrSpanData,
            NbrFrameData,
            NbrAnalysisResult,
            NbrError,
            NbrWarning,
            NbrCriterion,
            NbrCriteria,
            NbrResultName,
            StressStrainCurveType,
            DesignRule,
            NbrShapeType>
    {
        /// <summary>
        /// Subclasses fix the criterion, design pass and design rule here, and the values go
        /// unchanged to the generic base designer; in this file only the 17.3.5.2.1 designer uses
        /// pass 1, all others use pass 0.
        /// </summary>
        protected NbrCrossSectionDesigner(NbrCriterion criterion, int designPass, DesignRule designRule)
            : base(criterion, designPass, designRule)
        {
        }


        /// <summary>
        /// Only the first force is read, so a list that mixes loading types is treated as if all
        /// had the first one's type; an empty list gives Transient, which GetCurveType then maps to
        /// the transient ULS curve.
        /// </summary>
        protected static LoadingType GetLoadingType(IList<NbrCrossSectionForce> forces)
        {
            LoadingType loadingType = forces.Count > 0 ? forces[0].LoadingType : LoadingType.Transient;
            return loadingType;
        }

        /// <summary>
        /// The design rule outranks the loading type: a designer whose Rule is ServiceDesign always
        /// gets the Service curve whatever the forces are. Otherwise each loading type maps to its
        /// own ULS curve, and any other value falls back to the transient curve, the same result an
        /// empty force list gives.
        /// </summary>
        protected StressStrainCurveType GetCurveType(LoadingType loadingType)
        {
            if (Rule == DesignRule.ServiceDesign)
                return StressStrainCurveType.Service;

            switch (loadingType)
            {
                case LoadingType.Persistent:
                    return StressStrainCurveType.ULSWithPersistentActions;
                case LoadingType.Transient:
                    return StressStrainCurveType.ULSWithTransientActions;
                case LoadingType.Accidental:
                    return StressStrainCurveType.ULSWithAccidentalActions;
                default:
                    return StressStrainCurveType.ULSWithTransientActions;
            }
        }

    }

    /// <summary>
    /// Ductility designer: design and check both build the same NbrDuctilityDesignFunction from the
    /// section's FcMax and the forces' loading type, so a design produced here is checked against
    /// the same limit depth ratio and curve.
    /// </summary>
    internal class Nbr_14_6_4_3_SectionDesigner : NbrCrossSectionDesigner
    {

        public Nbr_14_6_4_3_SectionDesigner()
            : base(NbrCriterion.c14_6_4_3, 0, DesignRule.DuctilityDesign)
        {
        }

        /// <summary>
        /// Bars already in the working design are merged with the fixed bars before the generic
        /// design runs, so the helper sees both as present; the helper's rebar, errors and warnings
        /// are then wrapped into the returned design.
        /// </summary>
        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            NbrRebarSection totalFixedRebar = fixedRebar;
            // With no working design yet, only the fixed bars are handed on.
            if (workingDesign != null)
                totalFixedRebar = SC.Cast<NbrRebarSection>(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));

            // The limit depth ratio here depends only on FcMax, with the second argument held at
            // 0; InternalAnalyze repeats these same steps, and changing one without the other
            // would make the check disagree with the design.
            double fck = concreteSection.SectionProperties.FcMax;
            double depthRatio = NbrCode.LimitDepthRatio(fck, 0);
            INbrDesignFunction designFunction = new NbrDuctilityDesignFunction(depthRatio, GetCurveType(GetLoadingType(forces)));

            NbrRebarSection rebar;
            IList<NbrError> generatedErrors;
            IList<NbrWarning> generatedWarnings;
            // The long generic argument list only binds the NBR types to the shared helper; the
            // three out parameters receive the designed rebar and its diagnostics.
            DesignerHelper<NbrIndividualRebarDesign,
                NbrIndividualRebarGroup,
                NbrIndividualRebarGeometry,
                NbrTransverseRebarZone,
                IInternalNbrFrameDesigner,
                NbrFrameDesign,
                NbrSpanDesign,
                NbrSpanDesignSpec,
                NbrTempSpanDesignSpecData,
                NbrFrameAnalysis,
                NbrSpanAnalysis,
                NbrFrameForceSet,
                NbrFrameForce,
                NbrFrame,
                NbrSpan,
                NbrSpanSegment,
                NbrFrameDesignSpec,
                NbrTempFrameDesignSpecData,
                NbrCrossSectionDesigner,
                NbrCrossSectionDesign,
                NbrCrossSectionAnalysis,
                NbrCrossSectionDesignRuleAnalysis,
                NbrCrossSectionForceSet,
                NbrCrossSectionForce,
                NbrConcreteSection,
                NbrConcreteSectionComponent,
                NbrConcreteSectionProperties,
                NbrConcreteMaterial,
                NbrRebarSection,
                NbrRebarSectionComponent,
                NbrIndividualRebarSection,
                NbrRebarMaterial,
                NbrCrossSectionDesignSpec,
                NbrTempCrossSectionDesignSpecData,
                IInternalNbrRebarDesignSpec,
                NbrTempRebarDesignSpecData,
                INbrDesignFunction,
                NbrCode,
                NbrBendingInfo,
                NbrError,
                NbrWarning,
                NbrCriterion,
                NbrCriteria,
                BarPosition,
                NbrSpanSegmentData,
                NbrSpanData,
                NbrFrameData,
                NbrAnalysisResult,
                NbrResultName,
                StressStrainCurveType,
                DesignRule,
                NbrShapeType,
                HookType>.
                GenericDesign(concreteSection, totalFixedRebar, forces, designSpec, designData, designFunction, out rebar, out generatedErrors, out generatedWarnings);

            NbrCrossSectionDesign section = new NbrCrossSectionDesign(rebar, generatedErrors, generatedWarnings);
            return section;
        }

        /// <summary>
        /// Checks the supplied rebar with GenericCheck using the same ductility function
        /// InternalDesign builds; includeEquations is forwarded to the helper unchanged.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            double fck = concreteSection.SectionProperties.FcMax;
            double depthRatio = NbrCode.LimitDepthRatio(fck, 0);
            INbrDesignFunction designFunction = new NbrDuctilityDesignFunction(depthRatio, GetCurveType(GetLoadingType(forces)));
            NbrCrossSectionDesignRuleAnalysis section = DesignerHelper<NbrIndividualRebarDesign,
                NbrIndividualRebarGroup,
                NbrIndividualRebarGeometry,
                NbrTransverseRebarZone,
                IInternalNbrFrameDesigner,
                NbrFrameDesign,
                NbrSpanDesign,
                NbrSpanDesignSpec,
                NbrTempSpanDesignSpecData,
                NbrFrameAnalysis,
                NbrSpanAnalysis,
                NbrFrameForceSet,
                NbrFrameForce,
                NbrFrame,
                NbrSpan,
                NbrSpanSegment,
                NbrFrameDesignSpec,
                NbrTempFrameDesignSpecData,
                NbrCrossSectionDesigner,
                NbrCrossSectionDesign,
                NbrCrossSectionAnalysis,
                NbrCrossSectionDesignRuleAnalysis,
                NbrCrossSectionForceSet,
                NbrCrossSectionForce,
                NbrConcreteSection,
                NbrConcreteSectionComponent,
                NbrConcreteSectionProperties,
                NbrConcreteMaterial,
                NbrRebarSection,
                NbrRebarSectionComponent,
                NbrIndividualRebarSection,
                NbrRebarMaterial,
                NbrCrossSectionDesignSpec,
                NbrTempCrossSectionDesignSpecData,
                IInternalNbrRebarDesignSpec,
                NbrTempRebarDesignSpecData,
                INbrDesignFunction,
                NbrCode,
                NbrBendingInfo,
                NbrError,
                NbrWarning,
                NbrCriterion,
                NbrCriteria,
                BarPosition,
                NbrSpanSegmentData,
                NbrSpanData,
                NbrFrameData,
                NbrAnalysisResult,
                NbrResultName,
                StressStrainCurveType,
                DesignRule,
                NbrShapeType,
                HookType>.GenericCheck(concreteSection, rebar, forces, designFunction, includeEquations);
            return section;
        }
    }

    /// <summary>
    /// Minimum flexural reinforcement designer: it adds bars up to 0.0015·Ac and also designs or
    /// checks strength under a minimum moment for each force that bends the section significantly
    /// about x or y.
    /// </summary>
    internal class Nbr_17_3_5_2_1_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_17_3_5_2_1_SectionDesigner()
            : base(NbrCriterion.c17_3_5_2_1, 1, DesignRule.MinimumDesign)
        {
        }

        /// <summary>
        /// Finds a minimum moment for sections with a sizeable product of inertia by bisection on a
        /// factor kM in [0, 1]: each trial moment ft·kM is applied at the centroid, the
        /// gross-section strain and stresses are computed, and f2 is compared with 0.8·fctk95. The
        /// interval starts at width 1 and halves each pass, so it drops below the 0.001 tolerance
        /// after 10 passes (1/1024 &lt; 0.001). The force returned is the last trial, not the
        /// midpoint of the final bracket.
        /// </summary>
        private NbrCrossSectionForce AsymmetricSectionMinimumDesignMoment(NbrConcreteSection concreteSection, LoadingType loadingType, bool positiveMoment, bool aboutXAxis, double fctk95)
        {
            INbrConcreteSectionProperties c = concreteSection.SectionProperties;
            // Width and height are taken from the bounding-box extents, not from the real outline
            // of the shape.
            double width = c.MaxX - c.MinX;
            double height = c.MaxY - c.MinY;
            // These are bounding-rectangle elastic section moduli: for width 300 and height 500,
            // Iw = 300²·500/6 = 7.5e6 and Ih = 500²·300/6 = 1.25e7; bending about x uses Ih.
            double Iw = Math.Pow(width, 2) * height / 6;
            double Ih = Math.Pow(height, 2) * width / 6;
            double I = aboutXAxis ? Ih : Iw;
            // ft is the largest moment the search can reach, so the result always lies between 0
            // and ft with the sign of kP.
            double ft = 0.8 * I * fctk95;
            double kP = positiveMoment ? 1 : -1;

            double lower = 0;
            double upper = 1;
            double tolerance = 0.001;
            int iterationCount = 0;
            NbrCrossSectionForce trialForce = null;
            while (upper - lower > tolerance)
            {
                double kM = (lower + upper) / 2;
                double M = ft * kM;
                if (aboutXAxis)
                {
                    // The trial moment goes only into the Mx or My slot at the centroid, with
                    // every other component zero, so the strain reflects pure bending about one
                    // axis.
                    trialForce = new NbrCrossSectionForce("Mx trial", c.Centroid, 0, M * kP, 0, 0, 0, 0, loadingType);
                }
                else
                {
                    trialForce = new NbrCrossSectionForce("My trial", c.Centroid, 0, 0, M * kP, 0, 0, 0, loadingType);
                }


                // Strain of the gross concrete section in equilibrium with the trial force; no
                // rebar is passed in, so the search depends only on the concrete section.
                CrossSectionStrain strain = DesignerHelper<NbrIndividualRebarDesign,
                    NbrIndividualRebarGroup,
                    NbrIndividualRebarGeometry,
                    NbrTransverseRebarZone,
                    IInternalNbrFrameDesigner,
                    NbrFrameDesign,
                    NbrSpanDesign,
                    NbrSpanDesignSpec,
                    NbrTempSpanDesignSpecData,
                    NbrFrameAnalysis,
                    NbrSpanAnalysis,
                    NbrFrameForceSet,
                    NbrFrameForce,
                    NbrFrame,
                    NbrSpan,
                    NbrSpanSegment,
                    NbrFrameDesignSpec,
                    NbrTempFrameDesignSpecData,
                    NbrCrossSectionDesigner,
                    NbrCrossSectionDesign,
                    NbrCrossSectionAnalysis,
                    NbrCrossSectionDesignRuleAnalysis,
                    NbrCrossSectionForceSet,
                    NbrCrossSectionForce,
                    NbrConcreteSection,
                    NbrConcreteSectionComponent,
                    NbrConcreteSectionProperties,
                    NbrConcreteMaterial,
                    NbrRebarSection,
                    NbrRebarSectionComponent,
                    NbrIndividualRebarSection,
                    NbrRebarMaterial,
                    NbrCrossSectionDesignSpec,
                    NbrTempCrossSectionDesignSpecData,
                    IInternalNbrRebarDesignSpec,
                    NbrTempRebarDesignSpecData,
                    INbrDesignFunction,
                    NbrCode,
                    NbrBendingInfo,
                    NbrError,
                    NbrWarning,
                    NbrCriterion,
                    NbrCriteria,
                    BarPosition,
                    NbrSpanSegmentData,
                    NbrSpanData,
                    NbrFrameData,
                    NbrAnalysisResult,
                    NbrResultName,
                    StressStrainCurveType,
                    DesignRule,
                    NbrShapeType,
                    HookType>.GrossEquilibriumStrain(concreteSection, trialForce);
                double f1, f2;
                // Both extreme stresses come back, but only f2 is compared with the limit.
                DesignerHelper<NbrIndividualRebarDesign,
                    NbrIndividualRebarGroup,
                    NbrIndividualRebarGeometry,
                    NbrTransverseRebarZone,
                    IInternalNbrFrameDesigner,
                    NbrFrameDesign,
                    NbrSpanDesign,
                    NbrSpanDesignSpec,
                    NbrTempSpanDesignSpecData,
                    NbrFrameAnalysis,
                    NbrSpanAnalysis,
                    NbrFrameForceSet,
                    NbrFrameForce,
                    NbrFrame,
                    NbrSpan,
                    NbrSpanSegment,
                    NbrFrameDesignSpec,
                    NbrTempFrameDesignSpecData,
                    NbrCrossSectionDesigner,
                    NbrCrossSectionDesign,
                    NbrCrossSectionAnalysis,
                    NbrCrossSectionDesignRuleAnalysis,
                    NbrCrossSectionForceSet,
                    NbrCrossSectionForce,
                    NbrConcreteSection,
                    NbrConcreteSectionComponent,
                    NbrConcreteSectionProperties,
                    NbrConcreteMaterial,
                    NbrRebarSection,
                    NbrRebarSectionComponent,
                    NbrIndividualRebarSection,
                    NbrRebarMaterial,
                    NbrCrossSectionDesignSpec,
                    NbrTempCrossSectionDesignSpecData,
                    IInternalNbrRebarDesignSpec,
                    NbrTempRebarDesignSpecData,
                    INbrDesignFunction,
                    NbrCode,
                    NbrBendingInfo,
                    NbrError,
                    NbrWarning,
                    NbrCriterion,
                    NbrCriteria,
                    BarPosition,
                    NbrSpanSegmentData,
                    NbrSpanData,
                    NbrFrameData,
                    NbrAnalysisResult,
                    NbrResultName,
                    StressStrainCurveType,
                    DesignRule,
                    NbrShapeType,
                    HookType>.CalcGrossConcreteStress(concreteSection, strain, out f1, out f2);
                // If f2 exceeds 0.8·fctk95 the trial moment is treated as too large and the upper
                // bound drops to kM; otherwise the lower bound rises.
                double minSigmaC = f2;
                if (minSigmaC > 0.8 * fctk95)
                    upper = kM;
                else
                    lower = kM;

                iterationCount++;

                //This should never happen, but if somehow it does, we don't want to loop forever. 
                //It is better to compute something slightly incorrect for display than to hang the
                //program.
                if (iterationCount > 100)
                    break;
            }


            // When the loop ends, trialForce holds the moment from the final midpoint, which lies
            // within ft·0.001 of the bracket found.
            return trialForce;
        }

        /// <summary>
        /// For sections below the product-of-inertia threshold the minimum moment is M =
        /// 0.8·fctk95·I/ymax. Example: a centered 300×500 rectangle about x has Ixx = 300·500³/12 =
        /// 3.125e9 and ymax = 250, so Kmin = 1.25e7, and with fctk95 = 3, M = 3.0e7, made negative
        /// for a negative moment.
        /// </summary>
        private NbrCrossSectionForce MinimumDesignMoment(NbrConcreteSection concreteSection, LoadingType loadingType, bool positiveMoment, bool aboutXAxis)
        {
            INbrConcreteSectionProperties c = concreteSection.SectionProperties;
            double FC = c.FcMax;

            double fctk95 = NbrCode.Fctk95(FC);

            // The threshold is 10 mm⁴ in NbrUnits, so only sections with a near-zero Ixy use the
            // closed-form branch.
            double minProductOfInertiaToBeAsymmetric = 10 * Math.Pow(NbrUnits.Millimeter, 4);
            if (Math.Abs(c.Ixy) > minProductOfInertiaToBeAsymmetric)
            {
                NbrCrossSectionForce m = AsymmetricSectionMinimumDesignMoment(concreteSection, loadingType, positiveMoment, aboutXAxis, fctk95);
                // The bisection result is rebuilt with just its Mx and My, keeping the trial
                // force's name, so the reported name is "Mx trial" or "My trial" rather than the
                // minimum-moment label.
                return new NbrCrossSectionForce(m.Name, m.ForceLocation, 0, m.Mx, m.My, 0, 0, 0, loadingType);
            }

            double I;
            double ymax;
            // The ymax used depends on the sign of the moment: about x, a positive moment measures
            // from the centroid to MinY and a negative one to MaxY; about y, positive uses MaxX
            // and negative uses MinX.
            if (aboutXAxis)
            {
                I = c.Ixx;
                ymax = positiveMoment ? Math.Abs(c.Centroid.Y - c.MinY) : Math.Abs(c.MaxY - c.Centroid.Y);
            }
            else
            {
                I = c.Iyy;
                ymax = positiveMoment ? Math.Abs(c.MaxX - c.Centroid.X) : Math.Abs(c.Centroid.X - c.MinX);
            }

            double Kmin = I / ymax;
            double M = 0.8 * fctk95 * Kmin;
            M *= positiveMoment ? 1 : -1;

            if (aboutXAxis)
                return new NbrCrossSectionForce("Mx Minimum Design Moment", c.Centroid, 0, M, 0, 0, 0, 0, loadingType);
            else
                return new NbrCrossSectionForce("My Minimum Design Moment", c.Centroid, 0, 0, M, 0, 0, 0, loadingType);
        }

        /// <summary>
        /// Non-flexural sections get an empty design. Otherwise the required area 0.0015·Ac is
        /// reduced by the tension-effective area of the fixed bars and of the working design's
        /// longitudinal bars, floored at 0, and split evenly across the rebar specs of the first
        /// design group. Example: Ac = 150000 gives 225; with 100 fixed and 50 from the working
        /// design, 75 remains, or 37.5 per spec for two specs.
        /// </summary>
        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            NbrCrossSectionDesign result = new NbrCrossSectionDesign();
            if (!NbrDesignerHelper.IsFlexuralMember(concreteSection))
                return result;

            double requiredSteel = concreteSection.SectionProperties.Ac * 0.0015;

            double fixedSteel = 0;
            if (fixedRebar != null)
                fixedSteel = fixedRebar.TotalAsDevTension;

            double designSteel = 0;
            if (workingDesign != null)
                foreach (NbrRebarSectionComponent component in workingDesign.Rebar.LongitudinalBars)
                designSteel += component.AsDevTension;

            requiredSteel -= fixedSteel + designSteel;
            requiredSteel = Math.Max(requiredSteel, 0);


            // Only the first design group receives the minimum-area bars.
            List<int> groupIndexes = designSpec.DesignGroupIndexes();
            int designGroupIndex = groupIndexes[0];

            List<IInternalNbrRebarDesignSpec> specs = designSpec.RebarDesignSpecs(designGroupIndex);
            double designSteelPerSpec = requiredSteel / specs.Count;
            List<NbrRebarSectionComponent> components = new List<NbrRebarSectionComponent>(1);
            foreach (IInternalNbrRebarDesignSpec spec in specs)
            {
                int designSpec_i = designSpec.IndexForRebarDesignSpec(spec);
                NbrTempRebarDesignSpecData specData = designData.RebarDesignSpecData(designSpec_i);
                // The same per-spec share is passed for both area arguments, each tagged with this
                // designer's criterion.
                components.AddRange(spec.CreateRebarSectionComponent(designSteelPerSpec, new NbrCriteria(Criterion), designSteelPerSpec, new NbrCriteria(Criterion), specData));
            }

            IList<NbrCrossSectionForce> designForces = new List<NbrCrossSectionForce>();
            // Axes x and y are tested independently for each force, so one force can add up to two
            // minimum moments, each with that force's loading type and sign.
            foreach (NbrCrossSectionForce force in forces)
            {
                if (NbrDesignerHelper.HasSignificantBending(concreteSection, force, true)) // about x
                {
                    bool positiveMoment = NbrDesignerHelper.PositiveMoment(force, true);
                    NbrCrossSectionForce designForce = MinimumDesignMoment(concreteSection, force.LoadingType, positiveMoment, true);
                    if (designForce != null)
                        designForces.Add(designForce);
                }

                if (NbrDesignerHelper.HasSignificantBending(concreteSection, force, false)) // about y
                {
                    bool positiveMoment = NbrDesignerHelper.PositiveMoment(force, false);
                    NbrCrossSectionForce designForce = MinimumDesignMoment(concreteSection, force.LoadingType, positiveMoment, false);
                    if (designForce != null)
                        designForces.Add(designForce);
                }
            }



            // The returned design comes from a strength design under the minimum moments, tagged
            // with this rule's criterion, raised to the bars still needed to reach the minimum area.
            NbrCrossSectionDesign section = NbrDesignerHelper.StrengthDesign(concreteSection, fixedRebar, workingDesign, designForces, designSpec, designData, NbrCriterion.c17_3_5_2_1);
            // When the existing bars already reach 0.0015·Ac, the strength-design result is
            // returned alone; otherwise the area components form the base design that the strength
            // result is folded into.
            if (requiredSteel > 0)
                section = new NbrCrossSectionDesign(new NbrRebarSection(components)).WithDesignIncorporated(section);
            return section;
        }

        /// <summary>
        /// For each force it collects the minimum moments, records an As result comparing the
        /// provided tension area with 0.0015·Ac (no upper limit) under that force's name, and warns
        /// when the area is short. The collected moments are then strength-checked and the result
        /// merged in.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            NbrCrossSectionDesignRuleAnalysis section = new NbrCrossSectionDesignRuleAnalysis();
            if (!NbrDesignerHelper.IsFlexuralMember(concreteSection))
                return section;

            IList<NbrCrossSectionForce> designForces = new List<NbrCrossSectionForce>();
            foreach (NbrCrossSectionForce force in forces)
            {   // most of the time this will not apply because of positive and negative moment regions, but could apply in cantilever situations.
                if (NbrDesignerHelper.HasSignificantBending(concreteSection, force, true)) // about x
                {
                    bool positiveMoment = NbrDesignerHelper.PositiveMoment(force, true);
                    NbrCrossSectionForce designForce = MinimumDesignMoment(concreteSection, force.LoadingType, positiveMoment, true);
                    if (designForce != null)
                        designForces.Add(designForce);
                }

                if (NbrDesignerHelper.HasSignificantBending(concreteSection, force, false)) // about y
                {
                    bool positiveMoment = NbrDesignerHelper.PositiveMoment(force, false);
                    NbrCrossSectionForce designForce = MinimumDesignMoment(concreteSection, force.LoadingType, positiveMoment, false);
                    if (designForce != null)
                        designForces.Add(designForce);
                }

                // The area check does not depend on the force, so the same result repeats for
                // every force, and the warning is added for each force or for none; with no
                // forces, no As result or warning is recorded.
                double minSteel = concreteSection.SectionProperties.Ac * 0.0015;
                double rebarSteel = rebar.TotalAsDevTension;
                if (rebarSteel < minSteel)
                    section.AddWarning(NbrWarning.AscProvidedBelowMinAscRequired);

                NbrAnalysisResult res = new NbrAnalysisResult(rebarSteel, minSteel, double.PositiveInfinity, NbrCriterion.c17_3_5_2_1, force.Name);
                section.AddResult(NbrResultName.As, res);
            }
            // The strength check under the minimum moments is tagged with 17.2.2, not with this
            // designer's own criterion.
            section = section.WithAnalysisIncorporated(NbrDesignerHelper.StrengthCheck(concreteSection, rebar, designForces, includeEquations, NbrCriterion.c17_2_2));
            // Results are only final after this call, so every AddWarning and AddResult must come
            // before it.
            section.FinishedBuilding();
            return section;
        }
    }

    /// <summary>
    /// Minimum and maximum longitudinal area designer whose limits depend on axial force and Ac.
    /// </summary>
    internal class Nbr_17_3_5_3_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_17_3_5_3_SectionDesigner()
            : base(NbrCriterion.c17_3_5_3, 0, DesignRule.MinimumDesign)
        {
        }

        /// <summary>
        /// The required area is the largest, over all forces, of max(0.15·(−Pz)/(fy/γs), 0.004·Ac),
        /// using the smallest fy among the fixed bars, the specs' current bar types and the
        /// working-design bars. Example: Pz = −2,000,000, fy = 500 and γs = 1.15 give
        /// 0.15·2,000,000/434.8 ≈ 690, while Ac = 200000 gives 800, so 800 governs. A tensile Pz
        /// makes the first term negative, leaving 0.004·Ac, and an empty force list leaves the
        /// requirement at 0.
        /// </summary>
        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            // fy starts from the bars the design specs lay, so it is finite with no fixed bars and
            // no working design yet.
            double fixedSteel = fixedRebar.TotalAsDevTension;
            double fy = fixedRebar.MinFy();
            // Each spec adds the fy of its currently selected bar index, so changing that index in
            // the design data can change the required area.
            foreach (IInternalNbrRebarDesignSpec spec in designSpec.RebarDesignSpecs(designSpec.DesignGroupIndexes()[0]))
                fy = Math.Min(fy, spec.BarType(designData.RebarDesignSpecData(designSpec.IndexForRebarDesignSpec(spec)).CurrentBarIndex).Material.Fy);

            double designSteel = 0;
            if (workingDesign != null)
            foreach (NbrRebarSectionComponent component in workingDesign.Rebar.LongitudinalBars)
            {
                designSteel += component.AsDevTension;
                // Working-design bars both add to the existing area and can lower fy, which raises
                // the required area before the existing area is subtracted.
                fy = Math.Min(fy, component.RebarType.Material.Fy);
            }

            // γs comes from this designer's rule and the first force's loading type, and is
            // applied to every force.
            double gammaS = NbrCode.GammaS(Rule, GetLoadingType(forces));
            double requiredSteel = 0;
            foreach (NbrCrossSectionForce force in forces)
                requiredSteel = Math.Max(requiredSteel, Math.Max(0.15 * -force.Pz / (fy / gammaS), concreteSection.SectionProperties.Ac * 0.004));

            // Existing area is subtracted and floored at 0, then the remainder is split evenly
            // over the specs of the first design group, as in the 17.3.5.2.1 designer.
            requiredSteel -= fixedSteel + designSteel;
            requiredSteel = Math.Max(requiredSteel, 0);


            List<int> groupIndexes = designSpec.DesignGroupIndexes();
            int designGroupIndex = groupIndexes[0];

            List<IInternalNbrRebarDesignSpec> specs = designSpec.RebarDesignSpecs(designGroupIndex);
            double designSteelPerSpec = requiredSteel / specs.Count;
            List<NbrRebarSectionComponent> components = new List<NbrRebarSectionComponent>(1);
            foreach (IInternalNbrRebarDesignSpec spec in specs)
            {
                int designSpec_i = designSpec.IndexForRebarDesignSpec(spec);
                NbrTempRebarDesignSpecData specData = designData.RebarDesignSpecData(designSpec_i);
                components.AddRange(spec.CreateRebarSectionComponent(designSteelPerSpec, new NbrCriteria(Criterion), designSteelPerSpec, new NbrCriteria(Criterion), specData));
            }
            NbrRebarSection section = new NbrRebarSection(components);



            return new NbrCrossSectionDesign(section);
        }

        /// <summary>
        /// Checks the provided tension area against an upper limit of 0.08·Ac and a lower limit
        /// that is a running maximum over the forces, so each force's result reports the largest
        /// requirement seen so far, not that force alone. Example: requirements of 800 and then 600
        /// give two results that both show 800.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            NbrCrossSectionDesignRuleAnalysis section = new NbrCrossSectionDesignRuleAnalysis();

            double rebarSteel = rebar.TotalAsDevTension;

            // The smallest fy in the provided rebar is used, unlike design, where spec and working
            // bars also count.
            double fy = rebar.MinFy();

            double gammaS = NbrCode.GammaS(Rule, GetLoadingType(forces));
            double requiredSteel = 0;
            double maxSteel = concreteSection.SectionProperties.Ac * 0.08;

            // The 8 % warning is checked once, independent of the forces.
            if (rebarSteel > maxSteel)
                section.AddWarning(NbrWarning.ColumnAscAbove8percent);

            NbrAnalysisResult res;
            foreach (NbrCrossSectionForce force in forces)
            {
                requiredSteel = Math.Max(requiredSteel, Math.Max(0.15 * -force.Pz / (fy / gammaS), concreteSection.SectionProperties.Ac * 0.004));
                // Because the requirement only grows, once a force triggers the shortfall warning
                // every later force triggers it as well.
                if (rebarSteel < requiredSteel)
                    section.AddWarning(NbrWarning.AscProvidedBelowMinAscRequired);

                res = new NbrAnalysisResult(rebarSteel, requiredSteel, maxSteel, NbrCriterion.c17_3_5_3, force.Name);
                section.AddResult(NbrResultName.As, res);
            }

            section.FinishedBuilding();
            return section;
        }
    }

    /// <summary>
    /// Maximum-area designer: design adds nothing, and analysis compares the provided area with
    /// 0.04·Ac.
    /// </summary>
    internal class Nbr_17_3_5_2_4_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_17_3_5_2_4_SectionDesigner()
            : base(NbrCriterion.c17_3_5_2_4, 0, DesignRule.MinimumDesign)
        {
        }

        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            return new NbrCrossSectionDesign();
        }

        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            NbrCrossSectionDesignRuleAnalysis section = new NbrCrossSectionDesignRuleAnalysis();

            // Example: Ac = 200000 gives a limit of 8000; the single result has a lower limit of 0
            // and no force name.
            double maxSteel = concreteSection.SectionProperties.Ac * 0.04;
            double rebarSteel = rebar.TotalAsDevTension;

            if (rebarSteel > maxSteel)
                section.AddWarning(NbrWarning.MemberAsAbove4percent);

            NbrAnalysisResult res = new NbrAnalysisResult(rebarSteel, 0, maxSteel, NbrCriterion.c17_3_5_2_4, null);
            section.AddResult(NbrResultName.As, res);

            section.FinishedBuilding();
            return section;
        }
    }

    /// <summary>
    /// Spacing-minimum designer: design adds nothing, and analysis records one result per
    /// longitudinal component.
    /// </summary>
    internal class Nbr_18_3_2_2_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_18_3_2_2_SectionDesigner()
            : base(NbrCriterion.c18_3_2_2, 0, DesignRule.MinimumDesign)
        {
        }

        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            return new NbrCrossSectionDesign();
        }

        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            NbrCrossSectionDesignRuleAnalysis section = new NbrCrossSectionDesignRuleAnalysis();
            // Without longitudinal bars an empty analysis is returned straight away.
            if (rebar.LongitudinalBars.Count == 0)
                return section;

            NbrCode code = NbrCode.Instance();
            foreach (NbrRebarSectionComponent component in rebar.LongitudinalBars)
            {
                // The component's MinCenterSpacing is checked against a lower bound only, with an
                // infinite upper bound.
                double c = component.MinCenterSpacing();
                double minSteelSpacing = 0;
                // Segments that VerticalCurveSegment identifies use the vertical minimum spacing
                // from the code; all others use the general minimum.
                if (NbrDesignerHelper.VerticalCurveSegment(component.ReinforcedGeometric))
                    minSteelSpacing = code.MinVerticalCenterSpacing(concreteSection, component.RebarType);
                else
                    minSteelSpacing = code.MinCenterSpacing(concreteSection, component.RebarType);

                NbrAnalysisResult res = new NbrAnalysisResult(c, minSteelSpacing, double.PositiveInfinity, NbrCriterion.c18_3_2_2, null);
                section.AddResult(NbrResultName.BarClearSpacing, res);
            }

            section.FinishedBuilding();
            return section;
        }
    }

    /// <summary>
    /// Design adds nothing; analysis records, for every force and every longitudinal component, a
    /// minimum-spacing result with only a lower bound and a maximum centre-spacing result with only
    /// an upper bound.
    /// </summary>
    internal class Nbr_18_4_2_2_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_18_4_2_2_SectionDesigner()
            : base(NbrCriterion.c18_4_2_2, 0, DesignRule.MinimumDesign)
        {
        }

        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            return new NbrCrossSectionDesign();
        }

        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            NbrCrossSectionDesignRuleAnalysis section = new NbrCrossSectionDesignRuleAnalysis();
            if (rebar.LongitudinalBars.Count == 0)
                return section;

            NbrCode code = NbrCode.Instance();
            // The values do not depend on the force, so each component's pair of results repeats
            // once per force under that force's name, and with no forces no results are recorded.
            foreach (NbrCrossSectionForce force in forces)
            {
                foreach (NbrRebarSectionComponent component in rebar.LongitudinalBars)
                {
                    double minClearSpacing = component.MinCenterSpacing();
                    double maxCenterSpacing = component.MaxCenterSpacing();
                    double minClearSpacingLimit = code.MinCenterSpacing(concreteSection, component.RebarType);
                    double maxSpacingLimit = code.MaxCenterSpacing(concreteSection, component.RebarType);

                    NbrAnalysisResult minClearSpacingResult = new NbrAnalysisResult(minClearSpacing, minClearSpacingLimit, double.PositiveInfinity, NbrCriterion.c18_4_2_2, force.Name);
                    NbrAnalysisResult maxCenterSpacingresult = new NbrAnalysisResult(maxCenterSpacing, double.NegativeInfinity, maxSpacingLimit, NbrCriterion.c18_4_2_2, force.Name);

                    section.AddResult(NbrResultName.BarClearSpacing, minClearSpacingResult);
                    section.AddResult(NbrResultName.BarCenterSpacing, maxCenterSpacingresult);
                }
            }


            section.FinishedBuilding();
            return section;
        }
    }

    /// <summary>
    /// Transverse-bar designer: design adds nothing, and analysis raises warnings only, adding no
    /// results.
    /// </summary>
    internal class Nbr_18_4_3_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_18_4_3_SectionDesigner()
            : base(NbrCriterion.c18_4_3, 0, DesignRule.MinimumDesign)
        {
        }

        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            return new NbrCrossSectionDesign();
        }

        /// <summary>
        /// The smaller of the X and Y transverse diameters must be at least max(5 mm, largest
        /// longitudinal diameter / 4): a 20 mm bar needs 5 mm and a 25 mm bar needs 6.25 mm.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            //get the diameter of the longitudinal bars
            double lbarDiameter = rebar.MaxLongitudinalBarDiameter;
            //get the diameter of the trasverse bar
            double tbarDiameter = Math.Min(rebar.TransverseRebarMaterialX.Diameter, rebar.TransverseRebarMaterialY.Diameter);

            //Diameter of the transverse bars shall be at least 1/4 of that of the largest longitudinal bar and no smaller than 5 mm.
            double tbarDiameterMin = Math.Max(5 * NbrUnits.Millimeter, lbarDiameter / 4);

            //Transverse bar spacing data
            double minLongitudinalSpacing = rebar.MinLongitudinalBarDiameter;
            // These are the largest transverse spacings along X and Y, each compared with the same
            // limit below.
            double maxShearSpacingX = rebar.ShearMaxSpacingX;
            double maxShearSpacingY = rebar.ShearMaxSpacingY;

            //get the minimum section dimension
            NbrConcreteSectionProperties section = SC.Cast<NbrConcreteSectionProperties>(concreteSection.SectionProperties);
            double sectionWidth = section.MaxX - section.MinX;
            double sectionDepth = section.MaxY - section.MinY;
            double minSectionDimension = Math.Min(sectionWidth, sectionDepth);
            double minSectionDimensionLimit = 200 * NbrUnits.Millimeter;

            //the spacing ratio depends on the steel strength
            double fy = rebar.MaxFy();
            // The ratio is 24 when the largest fy is at most 30·NbrUnits.MPa, otherwise 12.
            double dbRRatio = fy <= 30 * NbrUnits.MPa ? 24 : 12;

            // Spacing limit = min(ratio·MinLongitudinalBarDiameter, smallest bounding-box side,
            // 200 mm). Example: 12.5 mm with ratio 12 gives 150, and a 300×500 section gives
            // min(150, 300, 200) = 150.
            double maxSpacing = Math.Min(Math.Min(dbRRatio * minLongitudinalSpacing, minSectionDimension), minSectionDimensionLimit);

            NbrCrossSectionDesignRuleAnalysis crossSectionAnalysis = new NbrCrossSectionDesignRuleAnalysis();

            if (tbarDiameter < tbarDiameterMin)
                crossSectionAnalysis.AddWarning(NbrWarning.TransverseBarSizeLessThanMinTransverseBarSize);


            // One warning covers either direction exceeding the limit, so it is added at most
            // once.
            if (maxShearSpacingX > maxSpacing || maxShearSpacingY > maxSpacing)
            {
                crossSectionAnalysis.AddWarning(NbrWarning.TiesSpacingExceedingMinSpacing);
            }

            return crossSectionAnalysis;
        }
    }
}
