/*
 * Connects the generic concrete-design core to the Nbr types. Two design functions turn one
 * section's interaction-surface results into checked analysis results, and frame-level classes
 * hold designs, analyses, forces and specs. NbrFrameDesignerCatalog maps each criterion to an
 * NbrFrameDesignerBySection. That designer walks every span and section, gathers each load case's
 * force at the section's span ratio, and passes the set to its cross-section designer. Designs and
 * analyses from several runs are merged span by span, so the span counts must match.
 * NbrFrameDetailer then turns a finished frame design into span rebar plus scaled support rebar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction;
using BiaxialInteraction.Surface;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Flexural and axial strength check for one criterion. It turns a critical force and its
    /// projected points on the interaction surface into two results, each a signed demand paired
    /// with a minimum and maximum capacity.
    /// </summary>
    internal class NbrFlexuralStrengthDesignFunction : FlexuralStrengthDesignFunction<NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrConcreteMaterial,
        NbrRebarSection, NbrRebarSectionComponent, NbrCrossSectionDesignSpec,
        NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData,
        NbrIndividualRebarSection, NbrRebarMaterial, NbrSpanSegmentData, NbrSpanData, NbrFrameData,
        NbrCrossSectionAnalysis, NbrCrossSectionDesignRuleAnalysis, NbrAnalysisResult,
        NbrError, NbrWarning, NbrResultName, NbrCrossSectionForce, 
        NbrCriterion, NbrCriteria, BarPosition, StressStrainCurveType, NbrShapeType, DesignRule>, INbrDesignFunction
    {
        /// <summary>
        /// Reported through CriteriaType and stamped on every result GetAnalysis builds; it
        /// defaults to c17_2_2 when the constructor is called without a criterion.
        /// </summary>
        readonly NbrCriterion m_criterion;
        readonly StressStrainCurveType m_stressStrainCurveType;
        public NbrFlexuralStrengthDesignFunction(StressStrainCurveType stressStrainCurveType, NbrCriterion criterion=NbrCriterion.c17_2_2)
        {
            m_criterion = criterion;
            m_stressStrainCurveType = stressStrainCurveType;
        }
        
        /// <summary>
        /// The surface comes from the shared NbrBiaxialInteractionCalculations instance using this
        /// function's curve type, so two functions built with different curve types give different
        /// surfaces for the same section and rebar.
        /// </summary>
        public override InteractionSurface InteractionSurface(NbrConcreteSection concreteSection, NbrRebarSection rebarSection)
        {
            return NbrBiaxialInteractionCalculations.Instance().InteractionSurface(concreteSection, rebarSection, m_stressStrainCurveType);
        }

        public override NbrCriterion CriteriaType
        {
            get { return m_criterion; }
        }     

        public override StressStrainCurveType CurveType
        {
            get { return m_stressStrainCurveType; }
        }

        
        /// <summary>
        /// Moments are given a sign from their alpha angle, so demand and capacities on either side
        /// of the surface share one axis. The axial demand is the negated P, so it can be compared
        /// with the supplied axial capacity range. Results are built only after the consistency
        /// checks below pass.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis GetAnalysis(NbrConcreteSection concreteSection, double minAxialCapacity,
            double maxAxialCapacity, ForceData criticalForce, ForceResult criticalForceResult, ForceResult opposingCriticalMomentResult, string forceName)
        {
            NbrCrossSectionDesignRuleAnalysis designAnalysis = new NbrCrossSectionDesignRuleAnalysis();

            // Example: Mu = 120 with an alpha whose sign factor is -1 gives a desired moment of
            // -120.
            double desiredMoment = criticalForce.Mu*NbrBiaxialInteractionCalculations.SignFactorForAlphaAngle(criticalForce.Alpha);

            // Snapping a near-zero demand to exactly 0 keeps a tiny signed residue from falling
            // just outside a range whose bound is 0, for example when no projected points exist.
            if (desiredMoment.ToleranceEquals(0.0, NbrBiaxialInteractionCalculations.SmallMomentTolerance(concreteSection, criticalForce)))
                desiredMoment = 0.0;

            // Both capacities stay 0 unless both projected points exist. In that case the moment
            // range is just [0, 0], and any nonzero demand lies outside it.
            double minMomentCapacity = 0.0;
            double maxMomentCapacity = 0.0;
            if (criticalForceResult.HorizontalProjectedPoint != null && opposingCriticalMomentResult.HorizontalProjectedPoint != null)
            {
                // The two points come from the critical result and the opposing result, so one may
                // carry a negative sign. Taking min and max makes the range independent of which
                // side the critical force lies on.
                double mu1 = criticalForceResult.HorizontalProjectedPoint.Mu*
                                    NbrBiaxialInteractionCalculations.SignFactorForAlphaAngle(criticalForceResult.HorizontalProjectedPoint.Alpha);
                double mu2 = opposingCriticalMomentResult.HorizontalProjectedPoint.Mu*
                               NbrBiaxialInteractionCalculations.SignFactorForAlphaAngle(opposingCriticalMomentResult.HorizontalProjectedPoint.Alpha);
                minMomentCapacity = Math.Min(mu1,mu2);
                maxMomentCapacity = Math.Max(mu1, mu2);
            }

            double desiredAxialForce = -criticalForce.P;

            // A ratio above 1 (with tolerance 0.001) means the section fails. A failing demand
            // must then lie outside the moment or the axial capacity range. Finding it inside both
            // means the projected points contradict the ratio, so this throws rather than
            // reporting a wrong result.
            if (!criticalForceResult.Ratio.ToleranceLessThanOrEqualTo(1.0, 0.001))
            {
                // For a failing ratio, this throws only when the demand sits inside both ranges. A
                // demand outside either range is consistent with failure and is reported as is.
                if (maxMomentCapacity >= desiredMoment && minMomentCapacity <= desiredMoment
                    && maxAxialCapacity >= desiredAxialForce && minAxialCapacity <= desiredAxialForce)
                    throw new Exception("invalid horizontal projected points in GetAnalysis()");
            }
            else
            {
                // When Pu_Pn is within 0.02 of 1, the moment range is stretched to include the
                // demand, so the moment check below cannot throw. Example: range [-50, 80], demand
                // 85 and Pu_Pn 0.99 give [-50, 85].
                if (criticalForceResult.Pu_Pn.ToleranceEquals(1.0, 0.02))
                {
                    minMomentCapacity = Math.Min(minMomentCapacity, desiredMoment);
                    maxMomentCapacity = Math.Max(maxMomentCapacity, desiredMoment);
                }
                // A passing ratio requires the demand inside both ranges; the moment range is
                // checked first, so a demand outside both gets the moment message.
                if (maxMomentCapacity < desiredMoment || minMomentCapacity > desiredMoment)
                    throw new Exception("invalid horizontal projected points in GetAnalysis()");
                if (maxAxialCapacity < desiredAxialForce || minAxialCapacity > desiredAxialForce)
                    throw new Exception("invalid calculated axial capacity in GetAnalysis()");
            }

            // Each result holds the demand, the lower and upper capacity, the criterion and the
            // force name, and is keyed by its result name in the analysis.
            NbrAnalysisResult flexureStrength = new NbrAnalysisResult(desiredMoment, minMomentCapacity, maxMomentCapacity, CriteriaType, forceName);
            designAnalysis.AddResult(NbrResultName.FlexureStrength, flexureStrength);

            NbrAnalysisResult axialStrength = new NbrAnalysisResult(desiredAxialForce, minAxialCapacity, maxAxialCapacity, CriteriaType, forceName);
            designAnalysis.AddResult(NbrResultName.AxialStrength, axialStrength);

            // Called only after both results are added, so the analysis is complete before it is
            // returned.
            designAnalysis.FinishedBuilding();

            return designAnalysis;
        }
    }

    /// <summary>
    /// Ductility check that reports the neutral-axis depth ratio x/d against an upper limit. It
    /// always reports criterion c14_6_4_3, whatever the limit or curve type it was built with.
    /// </summary>
    internal class NbrDuctilityDesignFunction : DuctilityDesignFunction<NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrConcreteMaterial,
        NbrRebarSection, NbrRebarSectionComponent, NbrCrossSectionDesignSpec,
        NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData,
        NbrIndividualRebarSection, NbrRebarMaterial, NbrSpanSegmentData, NbrSpanData, NbrFrameData,
        NbrCrossSectionAnalysis, NbrCrossSectionDesignRuleAnalysis, NbrAnalysisResult,
        NbrError, NbrWarning, NbrResultName, NbrCrossSectionForce,
        NbrCriterion, NbrCriteria, BarPosition, StressStrainCurveType, NbrShapeType, DesignRule>, INbrDesignFunction
    {
        readonly StressStrainCurveType m_stressStrainCurveType;
        /// <summary>
        /// Exposed through NeutralAxisDepthRatioLimit. GetAnalysis itself uses the limit passed to
        /// it as a parameter, not this field.
        /// </summary>
        readonly double m_neutralAxisDepthRatioLimit;
        public NbrDuctilityDesignFunction(double neutralAxisDepthRatioLimit, StressStrainCurveType curveType)
        {
            m_stressStrainCurveType = curveType;
            m_neutralAxisDepthRatioLimit =  neutralAxisDepthRatioLimit;
        }

        public override InteractionSurface InteractionSurface(NbrConcreteSection concreteSection, NbrRebarSection rebarSection)
        {
            return NbrBiaxialInteractionCalculations.Instance().InteractionSurface(concreteSection, rebarSection, m_stressStrainCurveType);
        }

        /// <summary>
        /// Reports x/d against the range 0 to the limit. NBR results carry no equation text, so
        /// includeEquation changes nothing.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis GetAnalysis(double neutralAxisDepthRatio, double neutralAxisDepth, double effectiveDepth, double neutralAxisDepthRatioLimit, NbrCriterion criterion, NbrCrossSectionForce force, bool includeEquation)
        {
            var ret = new NbrCrossSectionDesignRuleAnalysis();
            // The range is fixed at 0 to the limit. A ratio of 0.3 with limit 0.45 lies inside it;
            // 0.5 lies above the upper bound.
            var result = new NbrAnalysisResult(neutralAxisDepthRatio, 0, neutralAxisDepthRatioLimit, CriteriaType, force.Name);
            ret.AddResult(NbrResultName.NeutralAxisDepthRatio, result);
            ret.FinishedBuilding();
            return ret;
        }

        public override NbrCriterion CriteriaType
        {
            get { return NbrCriterion.c14_6_4_3; }
        }
        public override StressStrainCurveType CurveType
        {
            get { return m_stressStrainCurveType; }
        }

        public override double NeutralAxisDepthRatioLimit
        {
            get { return m_neutralAxisDepthRatioLimit; }
        }
    }

    /// <summary>
    /// Frame of NbrSpan objects that also exposes its spans through the INbrFrame interface.
    /// </summary>
    internal class NbrFrame: Frame<NbrSpan>, INbrFrame
    {
        public NbrFrame(List<NbrSpan> spans, NbrFrameData frameData)
            : base(spans, frameData)
        {

        }
        #region INbrFrame
        public IReadOnlyList<INbrSpan> Spans
        {
            get
            {
                return base.Spans;
            }
        }
        #endregion
    }

    /// <summary>
    /// Frame-level analysis holding one span analysis per span, in span order.
    /// </summary>
    internal class NbrFrameAnalysis : FrameAnalysis<NbrFrameAnalysis, NbrSpanAnalysis, NbrCrossSectionAnalysis,
        NbrError, NbrWarning, NbrCriterion,
        NbrCriteria>, INbrFrameAnalysis
    {
        public NbrFrameAnalysis(IEnumerable<NbrSpanAnalysis> spanAnalyses)
            : base(spanAnalyses)
        {

        }
        #region INbrFrameAnalysis Members       
        public IReadOnlyList<INbrSpanAnalysis> SpanAnalyses
        {
            get
            {
                return base.SpanAnalyses;
            }
        }
        #endregion

        /// <summary>
        /// Merges two analyses span by span into a new analysis. An empty analysis returns the
        /// other argument unchanged, even when that argument is null. A null or empty argument
        /// returns this. Differing span counts throw. Otherwise span i of this is combined with
        /// span i of the other.
        /// </summary>
        public override NbrFrameAnalysis WithAnalysisIncorporated(NbrFrameAnalysis otherAnalysis)
        {
            if (SpanAnalyses.Count == 0)
                return otherAnalysis;
            if (otherAnalysis == null || otherAnalysis.SpanAnalyses.Count == 0)
                return this;

            if (SpanAnalyses.Count != otherAnalysis.SpanAnalyses.Count)
                throw new Exception("inconsistent spans in analyses in CsaFrameAnalysis.WithAnalysisIncorporated()");
            List<NbrSpanAnalysis> spanAnalyses = new List<NbrSpanAnalysis>();
            for (int i = 0; i < SpanAnalyses.Count; i++)
            {
                NbrSpanAnalysis thisSpan = SpanAnalyses[i] as NbrSpanAnalysis;
                NbrSpanAnalysis otherSpan = otherAnalysis.SpanAnalyses[i] as NbrSpanAnalysis;
                NbrSpanAnalysis newSpan = thisSpan.WithAnalysisIncorporated(otherSpan);
                spanAnalyses.Add(newSpan);
            }
            return new NbrFrameAnalysis(spanAnalyses);
        }
    }

    internal class NbrFrameData : FrameData, INbrFrameData
    {
        public NbrFrameData()
        {
        }


    }

    /// <summary>
    /// Frame-level design holding one span design per span. The interface-typed and class-typed
    /// merge methods follow the same rules. Incorporated and Added differ only in which
    /// NbrSpanDesign method combines each pair of spans.
    /// </summary>
    internal class NbrFrameDesign : FrameDesign<NbrFrameDesign, NbrSpanDesign, NbrCrossSectionDesign,
        NbrError, NbrWarning>, INbrFrameDesign
    {
        public NbrFrameDesign(IEnumerable<NbrSpanDesign> spanDesigns)
            : base(spanDesigns)
        {
        }

        #region INbrFrameDesign Members        
        public IReadOnlyList<INbrSpanDesign> SpanDesigns
        {
            get
            {
                return base.SpanDesigns;
            }
        }

        /// <summary>
        /// A null or empty argument returns this, and an empty this returns the argument. Differing
        /// span counts throw. Otherwise a new design is built from span i of each merged with
        /// WithDesignIncorporated, so the result keeps this design's span order.
        /// </summary>
        public INbrFrameDesign WithDesignIncorporated(INbrFrameDesign otherDesign)
        {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0)
                return this;
            if (SpanDesigns.Count == 0)
                return otherDesign;
             
            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count)
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            List<NbrSpanDesign> newSpanDesigns = new List<NbrSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++)
            {
                NbrSpanDesign thisSpanDesign = SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign otherSpanDesign = otherDesign.SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign newSpan = thisSpanDesign.WithDesignIncorporated(otherSpanDesign);
                newSpanDesigns.Add(newSpan);
            }
            return new NbrFrameDesign(newSpanDesigns);
        }
        /// <summary>
        /// Same rules as the interface-typed overload, for callers holding the concrete type.
        /// </summary>
        public override NbrFrameDesign WithDesignIncorporated(NbrFrameDesign otherDesign)
        {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0)
                return this;
            if (SpanDesigns.Count == 0)
                return otherDesign;

            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count)
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            List<NbrSpanDesign> newSpanDesigns = new List<NbrSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++)
            {
                NbrSpanDesign thisSpanDesign = SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign otherSpanDesign = otherDesign.SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign newSpan = thisSpanDesign.WithDesignIncorporated(otherSpanDesign);
                newSpanDesigns.Add(newSpan);
            }
            return new NbrFrameDesign(newSpanDesigns);
        }

        /// <summary>
        /// Same null, empty and count checks as WithDesignIncorporated, but each span pair is
        /// combined with NbrSpanDesign.WithDesignAdded.
        /// </summary>
        public INbrFrameDesign WithDesignAdded(INbrFrameDesign otherDesign)
        {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0)
                return this;
            if (SpanDesigns.Count == 0)
                return otherDesign;

            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count)
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            List<NbrSpanDesign> newSpanDesigns = new List<NbrSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++)
            {
                NbrSpanDesign thisSpanDesign = SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign otherSpanDesign = otherDesign.SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign newSpan = thisSpanDesign.WithDesignAdded(otherSpanDesign);
                newSpanDesigns.Add(newSpan);
            }
            return new NbrFrameDesign(newSpanDesigns);
        }
        /// <summary>
        /// Same rules as the interface-typed WithDesignAdded, for callers holding the concrete
        /// type.
        /// </summary>
        public override NbrFrameDesign WithDesignAdded(NbrFrameDesign otherDesign)
        {
            if (otherDesign == null || otherDesign.SpanDesigns.Count == 0)
                return this;
            if (SpanDesigns.Count == 0)
                return otherDesign;

            if (SpanDesigns.Count != otherDesign.SpanDesigns.Count)
                throw new Exception("Inconsistent number of span designs in CsaFrameDesign.WithDesignIncorporated");
            List<NbrSpanDesign> newSpanDesigns = new List<NbrSpanDesign>();
            for (int i = 0; i < SpanDesigns.Count; i++)
            {
                NbrSpanDesign thisSpanDesign = SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign otherSpanDesign = otherDesign.SpanDesigns[i] as NbrSpanDesign;
                NbrSpanDesign newSpan = thisSpanDesign.WithDesignAdded(otherSpanDesign);
                newSpanDesigns.Add(newSpan);
            }
            return new NbrFrameDesign(newSpanDesigns);
        }

        #endregion
    }

    /// <summary>
    /// Frame designer that designs each cross section on its own with the single section designer
    /// passed to the constructor, then assembles the sections into span and frame designs.
    /// </summary>
    internal class NbrFrameDesignerBySection : FrameDesignerBySection<
        IInternalNbrFrameDesigner, NbrFrame, NbrSpan, NbrSpanSegment, NbrConcreteSection,
        NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrFrameDesign, NbrSpanDesign,
        NbrCrossSectionDesign, NbrFrameAnalysis, NbrSpanAnalysis, NbrCrossSectionAnalysis, 
        NbrCrossSectionDesignRuleAnalysis, NbrRebarSection, NbrRebarSectionComponent, 
        NbrIndividualRebarSection, NbrCrossSectionDesigner,
        NbrCrossSectionForce, NbrCrossSectionForceSet,
        NbrSpanForce, NbrFrameForce, NbrFrameForceSet,
        NbrFrameDesignSpec, NbrTempFrameDesignSpecData,
        NbrSpanDesignSpec, NbrTempSpanDesignSpecData, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData,
        IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData,
        BarPosition, NbrSpanSegmentData, NbrSpanData, NbrFrameData,
        NbrAnalysisResult, NbrResultName, StressStrainCurveType, NbrShapeType, DesignRule, NbrCriterion, NbrCriteria, NbrError, NbrWarning>, IInternalNbrFrameDesigner
    {
        #region Constructors

        public NbrFrameDesignerBySection(NbrCrossSectionDesigner designer)
            : base(designer)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Spans and sections are matched by index across the frame, fixedRebar, workingDesign,
        /// designSpec and designData, so all of them must share the frame's span and section
        /// layout. fixedRebar and workingDesign may be null.
        /// </summary>
        public override NbrFrameDesign Design(NbrFrame frame, NbrFrameDesign fixedRebar, NbrFrameDesign workingDesign,
            IList<NbrFrameForce> frameForces, NbrFrameDesignSpec designSpec, NbrTempFrameDesignSpecData designData)
        {
            //step 1: cycle through spans
            List<NbrSpanDesign> spanDesigns = new List<NbrSpanDesign>();
            for (int spanIndex = 0; spanIndex < frame.Spans.Count; spanIndex++)
            {
                NbrSpan span = (NbrSpan)frame.Spans[spanIndex];
                NbrSpanDesign spanDesign = new NbrSpanDesign();

                NbrSpanDesign fixedRebarSpan = null;
                if (fixedRebar != null) fixedRebarSpan = (NbrSpanDesign)fixedRebar.SpanDesigns[spanIndex];
                NbrSpanDesign workingSpan = null;
                if (workingDesign != null) workingSpan = (NbrSpanDesign)workingDesign.SpanDesigns[spanIndex];
                
                NbrSpanDesignSpec spanDesignSpec = designSpec.SpanDesignSpecAt(spanIndex);

                NbrTempSpanDesignSpecData spanDesignData = designData.SpanDesignData(spanIndex);

                //cycle through sections
                IReadOnlyList<double> spanRatiosList = span.SectionSpanRatios;
                // Sections and span ratios are parallel lists: the section at index i sits at span
                // ratio i, for example 0.5 at midspan.
                IReadOnlyList<NbrConcreteSection> sections = span.ConcreteSections.ToList().Cast<NbrConcreteSection>().ToList();

                for (int sectionIndex = 0; sectionIndex < sections.Count; sectionIndex++)
                {
                    NbrConcreteSection section = sections[sectionIndex];
                    double sectionRatio = spanRatiosList[sectionIndex];
                    // Without fixed rebar for the span, this stays an empty design. Reading its
                    // Rebar below then gives whatever an empty design holds, rather than failing
                    // on null.
                    NbrCrossSectionDesign fixedRebarSection = new NbrCrossSectionDesign();
                    if (fixedRebarSpan != null) fixedRebarSection = fixedRebarSpan.SectionDesigns[sectionIndex] as NbrCrossSectionDesign;
                    NbrCrossSectionDesign workingSection = null;
                    if (workingSpan != null) workingSection = workingSpan.SectionDesigns[sectionIndex] as NbrCrossSectionDesign;
                    NbrCrossSectionDesignSpec csaSectionDesignSpec = spanDesignSpec.SectionDesignSpec(sectionIndex);

                    NbrTempCrossSectionDesignSpecData spanSectionDesignData = spanDesignData.SectionDesignData(sectionIndex);
                    
                    //cycle through forces to create forceCollection.
                    int forceCount = frameForces.Count;
                    List<NbrCrossSectionForce> forceCollection = new List<NbrCrossSectionForce>(forceCount);
                    // One force per frame force, in frameForces order, each taken from that load
                    // case's span force at this section's span ratio.
                    for (int forceIndex = 0; forceIndex < forceCount; forceIndex++)
                    {
                        NbrFrameForce factoredFrameForce = frameForces[forceIndex];
                        NbrSpanForce factoredSpanForce = factoredFrameForce.SpanForces[spanIndex] as NbrSpanForce;
                        NbrCrossSectionForce factoredCrossSectionForce = factoredSpanForce.SectionForceAtSpanRatio(sectionRatio) as NbrCrossSectionForce;
                        forceCollection.Add(factoredCrossSectionForce);
                    }

                    NbrRebarSection currentRebarSection = null;
                    if (fixedRebarSection != null)
                        currentRebarSection = fixedRebarSection.Rebar as NbrRebarSection;

                    // The section designer receives the section, its fixed rebar (possibly null),
                    // the working section (possibly null), all load-case forces and the section's
                    // spec and data.
                    NbrCrossSectionDesign sectionDesign = SectionDesigner.Design(section, currentRebarSection, workingSection,
                        forceCollection, csaSectionDesignSpec, spanSectionDesignData, sectionRatio);

                    spanDesign.AddSectionDesign(sectionDesign, sectionRatio, true);
                }
                // Called only after every section of the span is added; the span design is then
                // appended in span order.
                spanDesign.FinishedBuilding();
                spanDesigns.Add(spanDesign);
            }
            return new NbrFrameDesign(spanDesigns);
        }


        /// <summary>
        /// For each span, gathers that span's force from every frame force and pairs the span with
        /// its rebar from frameRebar, which must have a span design per span. SpanAnalysisData
        /// fills the section analyses, errors and warnings, and includeEquations is passed straight
        /// through.
        /// </summary>
        public override NbrFrameAnalysis Analyze(NbrFrame frame, NbrFrameDesign frameRebar, IList<NbrFrameForce> frameForces, bool includeEquations)
        {
            List<NbrSpanAnalysis> spanAnalyses = new List<NbrSpanAnalysis>();
            for (int spanIndex = 0; spanIndex < frame.Spans.Count; spanIndex++)
            {
                List<NbrSpanForce> spanForces = new List<NbrSpanForce>();
                foreach (NbrFrameForce frameForce in frameForces)
                {
                    spanForces.Add(frameForce.SpanForces[spanIndex] as NbrSpanForce);
                }

                List<NbrCrossSectionAnalysis> sectionAnalyses;
                List<NbrError> errors;
                List<NbrWarning> warnings;
                SpanAnalysisData(frame.Spans[spanIndex] as NbrSpan, frameRebar.SpanDesigns[spanIndex] as NbrSpanDesign, spanForces, includeEquations, out sectionAnalyses, out errors, out warnings);

                // The span analysis reuses the frame span's section ratios, so section analysis i
                // belongs to the section at ratio i.
                NbrSpanAnalysis spanAnalysis = new NbrSpanAnalysis(sectionAnalyses, frame.Spans[spanIndex].SectionSpanRatios,
                    errors, warnings);
                spanAnalyses.Add(spanAnalysis);
            }
            return new NbrFrameAnalysis(spanAnalyses);
        }



        #endregion
    }

    /// <summary>
    /// Static registry mapping each criterion to the frame designer for it. It is filled once by
    /// the static constructor before first use and only read afterwards.
    /// </summary>
    internal class NbrFrameDesignerCatalog
    {
        private static readonly NbrFrameDesignerCatalog catalog;
        private static readonly Dictionary<NbrCriterion, IInternalNbrFrameDesigner> m_designers;
        #region Methods
        static NbrFrameDesignerCatalog()
        {
            catalog = new NbrFrameDesignerCatalog();
            // 18 is only the initial capacity; Init registers twelve designers.
            m_designers = new Dictionary<NbrCriterion, IInternalNbrFrameDesigner>(18);
            Init();
        }

        private static void AddDesigner(IInternalNbrFrameDesigner designer)
        {
            // Dictionary.Add throws on a duplicate key. Every registered designer must report a
            // distinct Criterion, or the static constructor fails and the class cannot be used.
            m_designers.Add(designer.Criterion, designer);
        }

        private static void Init()
        {
            // Each entry wraps one section designer in a by-section frame designer. The key is
            // whatever criterion that designer reports, not the order here.
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_3_5_2_1_SectionDesigner()));
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_3_5_2_3_SectionDesigner()));
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_3_5_3_SectionDesigner()));
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_3_5_2_4_SectionDesigner()));
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_18_3_2_2_SectionDesigner()));

            AddDesigner(new NbrFrameDesignerBySection(new Nbr_18_4_2_2_SectionDesigner()));
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_18_4_3_SectionDesigner()));

            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_3_3_2_SectionDesigner()));
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_2_SectionDesigner()));  
            
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_4_2_2_and_5_MinTheta_SectionDesigner()));
            AddDesigner(new NbrFrameDesignerBySection(new Nbr_17_4_2_3_and_5_MaxTheta_SectionDesigner()));


            AddDesigner(new NbrFrameDesignerBySection(new Nbr_14_6_4_3_SectionDesigner()));
        }
        /// <summary>
        /// Returns null for a criterion with no registered designer; the calculator drops those.
        /// </summary>
        public static IInternalNbrFrameDesigner GetDesigner(NbrCriterion criterion)
        {
            IInternalNbrFrameDesigner designer;
            // TryGetValue leaves designer null when the criterion is absent, which is how a
            // missing criterion becomes a null return.
            m_designers.TryGetValue(criterion, out designer);
            return designer;
        }
        #endregion

    }

    /// <summary>
    /// Frame spec built from a list of span specs, added in list order so that index i lines up
    /// with span i, as SpanDesignSpecAt expects. FinishedBuilding is called after the last one is
    /// added.
    /// </summary>
    internal class NbrFrameDesignSpec : FrameDesignSpec<NbrSpanDesignSpec, NbrCrossSectionDesignSpec>, INbrFrameDesignSpec
    {
        public NbrFrameDesignSpec(IList<NbrSpanDesignSpec> spanDesignSpecs)
        {
            foreach (NbrSpanDesignSpec designSpec in spanDesignSpecs)
            {
                AddSpanDesignSpec(designSpec);
            }
            FinishedBuilding();
        }

    }

    /// <summary>
    /// Detailer registered under cSpanDetailing. It works on an already designed frame and produces
    /// span rebar from the peak designs and the load-case moments.
    /// </summary>
    internal class NbrFrameDetailer : FrameDetailer<
        NbrFrame, NbrSpan, NbrSpanSegment, NbrConcreteSection,
        NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrFrameDesign, NbrSpanDesign,
        NbrCrossSectionDesign, NbrFrameAnalysis, NbrSpanAnalysis, NbrCrossSectionAnalysis, NbrRebarSection,
        NbrRebarSectionComponent, NbrCrossSectionForce, NbrSpanForce,
        NbrFrameForce, NbrFrameForceSet, NbrFrameDesignSpec, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData,
        IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData, NbrSpanSegmentData, NbrSpanData, NbrFrameData, ExposureType,
        StressStrainCurveType, NbrShapeType, DesignRule, NbrIndividualRebarSection, NbrRebarMaterial, NbrError, NbrWarning, NbrCriterion, NbrCriteria, BarPosition>
    {

        public NbrFrameDetailer()
            : base(NbrCriterion.cSpanDetailing)
        {
        }

        /// <summary>
        /// Per span, it picks the left-support, span and right-support peak rebar, then tracks the
        /// support and span moments across all load cases. The support rebar is scaled by a factor
        /// those moments select, and a new two-end span design is built.
        /// </summary>
        public override NbrFrameDesign Detail(
            NbrFrame frame, NbrFrameDesign frameRebar, IList<NbrFrameForce> frameForces,
            NbrFrameDesignSpec designSpec) 
        {
            List<NbrSpanDesign> spanDesigns = new List<NbrSpanDesign>();
            int spanCount = frame.Spans.Count;
            for (int spanIndex = 0; spanIndex < spanCount; spanIndex++)
            {
                NbrSpan span = (NbrSpan)frame.Spans[spanIndex];
                IReadOnlyList<double> spanRatiosList = span.SectionSpanRatios;
                NbrSpanDesign spanDesign = (NbrSpanDesign)frameRebar.SpanDesigns[spanIndex];

                //Get the LeftSupport, RightSupport and SpanRebar 
                NbrRebarSection leftSupportRebarSection = null;
                NbrRebarSection rightSUpportRebarSection = null;
                NbrRebarSection spanRebarSection = null;
                CalculatePeakDesigns(span, spanDesign, out leftSupportRebarSection, out spanRebarSection,
                    out rightSUpportRebarSection);

                // All three moments start at 0 and are updated by reference across every load case
                // for the span. A span with no forces keeps them all at 0, which gives factor 1/3.
                double leftSupportM = 0.0;
                double rightSupportM = 0.0;
                double spanM = 0.0;

                foreach (NbrFrameForce force in frameForces)
                {
                    NbrSpanForce spanForce = (NbrSpanForce)force.SpanForces[spanIndex];
                    DefineSupportAndSpanMaxMoments(span, true, spanForce, ref leftSupportM, ref rightSupportM, ref spanM);
                }
                // The larger of the two support moments. The branch below runs only if it is
                // negative, meaning both supports have negative moments.
                double maxSupportM = Math.Max(leftSupportM, rightSupportM);
                
                //Apply dual reinforcing
                double distFactor = 1 / 3.0;
                if (maxSupportM < 0.0 && Math.Abs(maxSupportM) > 0.5 * spanM)
                {
                    distFactor = 1 / 4.0; //if the the support rebar tension is > 0.5 * span moment use 1/4 supportAs
                }
                
                // All three rebar sections are normalized and their deviation data cleared before
                // any scaling, so the scaled support rebar starts from the cleaned sections.
                spanRebarSection = spanRebarSection.WithNormalizedAndClearedAsDev();
                leftSupportRebarSection = leftSupportRebarSection.WithNormalizedAndClearedAsDev(); 
                rightSUpportRebarSection = rightSUpportRebarSection.WithNormalizedAndClearedAsDev(); 

                // Each support's rebar is scaled on its own; the scaled rebar is tagged with the
                // span-detailing criterion only.
                NbrCriteria spanOnlyCriteria = new NbrCriteria(NbrCriterion.cSpanDetailing);
                NbrRebarSection leftSupportReducedRebarSection = leftSupportRebarSection.Scaled(distFactor, spanOnlyCriteria);
                NbrRebarSection rightSupportReducedRebarSection = rightSUpportRebarSection.Scaled(distFactor, spanOnlyCriteria);

                //set bottom rebar in both supports
                NbrSpanDesign newSpanRebar = new NbrSpanDesign(); 
                // These are exact comparisons against 0.0 and 1.0. They only record whether the
                // span's ratio list holds end sections, and that flag is passed along with each
                // end design.
                bool hasLeftCut = spanRatiosList.Contains(0.0);
                bool hasRightCut = spanRatiosList.Contains(1.0);


                // The cast assumes the span's data is NbrSpanData, since IsUnsupported is read
                // from it directly.
                NbrSpanData spanData = span.SpanData as NbrSpanData;
                
                // The unsupported and supported branches both place the span rebar at both ends; the
                // supported branch incorporates each support's scaled rebar at its own end.
                if (spanData.IsUnsupported)
                {
                    // The unsupported span gets only the span rebar at ratios 0.0 and 1.0, with no
                    // support rebar.
                    NbrRebarSection leastCheapestRebarSection = new NbrRebarSection();
                    leastCheapestRebarSection = spanRebarSection;
                    NbrSpanDesign noCutSpanRebar = new NbrSpanDesign();
                    noCutSpanRebar.AddSectionDesign(new NbrCrossSectionDesign(leastCheapestRebarSection), 0.0, hasLeftCut);
                    noCutSpanRebar.AddSectionDesign(new NbrCrossSectionDesign(leastCheapestRebarSection), 1.0, hasRightCut);
                    noCutSpanRebar.FinishedBuilding();
                    spanDesigns.Add(noCutSpanRebar);
                }
                else
                {
                    // The span rebar goes at both ends first; the reduced support rebar is then
                    // merged over it end by end with WithDesignIncorporated.
                    newSpanRebar.AddSectionDesign(new NbrCrossSectionDesign(spanRebarSection), 0.0, hasLeftCut);
                    newSpanRebar.AddSectionDesign(new NbrCrossSectionDesign(spanRebarSection), 1.0, hasRightCut);
                    newSpanRebar.FinishedBuilding();
                    NbrSpanDesign supportSpanRebar = new NbrSpanDesign();
                    supportSpanRebar.AddSectionDesign(new NbrCrossSectionDesign(leftSupportReducedRebarSection), 0.0, hasLeftCut);
                    supportSpanRebar.AddSectionDesign(new NbrCrossSectionDesign(rightSupportReducedRebarSection), 1.0, hasRightCut);
                    supportSpanRebar.FinishedBuilding();
                    // Left support rebar merges at ratio 0.0 and right support rebar at ratio 1.0,
                    // so each end gets its own support's scaled rebar.
                    spanDesigns.Add(newSpanRebar.WithDesignIncorporated(supportSpanRebar));
                }
            }
            return new NbrFrameDesign(spanDesigns);
        }
    }

    /// <summary>
    /// One load case across the frame, holding one span force per span in span order, and exposing
    /// them through the interface.
    /// </summary>
    internal class NbrFrameForce : FrameForce<NbrSpanForce,NbrCrossSectionForce>, INbrFrameForce
    {
        public NbrFrameForce(string name, IEnumerable<NbrSpanForce> spanForces, bool areConsistentAlongFrame)
            : base(name, spanForces, areConsistentAlongFrame)
        {
        }

        public IReadOnlyList<INbrSpanForce> SpanForces
        {
            get
            {
                return base.SpanForces;
            }
        }
    }

    /// <summary>
    /// Named group of frame forces together with the design rules they apply to.
    /// </summary>
    internal class NbrFrameForceSet : FrameForceSet<NbrFrameForce, DesignRule>, INbrFrameForceSet
    {
        public NbrFrameForceSet(string name, IEnumerable<NbrFrameForce> forces, IEnumerable<DesignRule> applicableDesignRules)
            : base(name, forces, applicableDesignRules)
        {
        }

        public IReadOnlyList<INbrFrameForce> FrameForces
        {
            get { return base.FrameForces; }
        }
    }

    /// <summary>
    /// Individual rebar design made of rebar groups and transverse zones, passed straight to the
    /// base class.
    /// </summary>
    internal class NbrIndividualRebarDesign :IndividualRebarDesign<NbrIndividualRebarDesign, NbrIndividualRebarGroup, NbrTransverseRebarZone, NbrIndividualRebarSection>
    {
        public NbrIndividualRebarDesign(IEnumerable<NbrIndividualRebarGroup> rebarGroups, IEnumerable<NbrTransverseRebarZone> transverseZones)
            : base(rebarGroups, transverseZones)
        {
        }
    }

}
