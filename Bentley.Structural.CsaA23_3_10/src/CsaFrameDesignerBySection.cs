/*
 * Designs and analyzes a frame one cross section at a time. Each span is walked, and within it
 * each section at its span ratio, with every section handed to the cross-section designer given to
 * the constructor. Design narrows the fixed rebar, the working design, the specs and every load
 * case's forces down to one section, then assembles the section results into span designs and a
 * new frame design. Analyze gathers each span's force from every load case and passes it, with the
 * span's rebar, to the base class's span analysis. Both methods index the frame's spans, designs
 * and forces by the same span index.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;
    using System.Collections.Generic;

    //! Frame designer that designs each cross section along the spans.
    internal class CsaFrameDesignerBySection
        : FrameDesignerBySection
            <
                IInternalCsaFrameDesigner, CsaFrame, CsaSpan, CsaSpanSegment, CsaConcreteSection,
                CsaConcreteSectionComponent, CsaConcreteSectionProperties,
                CsaFrameDesign, CsaSpanDesign, CsaCrossSectionDesign,
                CsaFrameAnalysis, CsaSpanAnalysis, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis,
                CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection,
                CsaCrossSectionDesigner, CsaCrossSectionForce, CsaCrossSectionForceSet,
                CsaSpanForce, CsaFrameForce, CsaFrameForceSet,
                CsaFrameDesignSpec, CsaTempFrameDesignSpecData,
                CsaSpanDesignSpec, CsaTempSpanDesignSpecData,
                CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData,
                IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData,
                BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData,
                CsaAnalysisResult, CsaResultName, StressStrainCurveType, CsaShapeType, DesignRule,
                CsaCriterion, CsaCriteria, CsaError, CsaWarning
            >,
        IInternalCsaFrameDesigner,
        IFrameDesigner
            <
                IInternalCsaFrameDesigner, CsaFrame, CsaFrameDesign, CsaFrameAnalysis, CsaFrameForce,
                CsaFrameDesignSpec, CsaTempFrameDesignSpecData, CsaCriterion, StressStrainCurveType, DesignRule
            >
    {
        #region Constructors

        // The designer becomes base.SectionDesigner, which Design calls once per section. The
        // catalog builds one of these frame designers around each section designer.
        public CsaFrameDesignerBySection(CsaCrossSectionDesigner designer)
            : base(designer)
        {
        }

        #endregion

        #region Design/Analysis

        // Returns a new CsaFrameDesign with one span design per frame span, in span order.
        // fixedRebar and workingDesign may be null. When they are given, they need a span design
        // at every span index. designSpec, designData and every frame force must also cover every
        // span index.
        public override CsaFrameDesign Design(CsaFrame frame, CsaFrameDesign fixedRebar, CsaFrameDesign workingDesign,
                                IList<CsaFrameForce> frameForces, CsaFrameDesignSpec designSpec, CsaTempFrameDesignSpecData designData)
        {
            List<CsaSpanDesign> spanDesigns = new List<CsaSpanDesign>();
            for (int spanIndex = 0; spanIndex < frame.Spans.Count; ++spanIndex)
            {
                CsaSpan span = (CsaSpan)frame.Spans[spanIndex];
                CsaSpanDesign spanDesign = new CsaSpanDesign();

                // Stays null when no fixed rebar is given, so the sections below keep their empty
                // fixed design.
                CsaSpanDesign fixedSpanDesign = null;
                if (fixedRebar != null)
                {
                    fixedSpanDesign = (CsaSpanDesign)fixedRebar.SpanDesigns[spanIndex];
                }

                CsaSpanDesign workingSpanDesign = null;
                if (workingDesign != null)
                {
                    workingSpanDesign = (CsaSpanDesign)workingDesign.SpanDesigns[spanIndex];
                }

                CsaSpanDesignSpec spanDesignSpec = designSpec.SpanDesignSpecAt(spanIndex);
                CsaTempSpanDesignSpecData spanDesignData = designData.SpanDesignData(spanIndex);

                // spanRatios and sections are read with the same index, so the ratio list must be
                // at least as long as the section list.
                IReadOnlyList<double> spanRatios = span.SectionSpanRatios;
                IReadOnlyList<ICsaConcreteSection> sections = span.ConcreteSections;
                for (int sectionIndex = 0; sectionIndex < sections.Count; ++sectionIndex)
                {
                    CsaConcreteSection section = (CsaConcreteSection)sections[sectionIndex];
                    double spanRatio = spanRatios[sectionIndex];

                    // Starts as an empty design rather than null, so the null check before reading
                    // Rebar passes even when no fixed rebar was supplied.
                    CsaCrossSectionDesign fixedSectionDesign = new CsaCrossSectionDesign();
                    if (fixedSpanDesign != null)
                    {
                        // Fixed and working designs are matched to this section by span ratio, not
                        // by section index.
                        fixedSectionDesign = (CsaCrossSectionDesign)fixedSpanDesign.SectionDesignAtSpanRatio(spanRatio);
                    }

                    CsaCrossSectionDesign workingSectionDesign = null;
                    if (workingSpanDesign != null)
                    {
                        workingSectionDesign = (CsaCrossSectionDesign)workingSpanDesign.SectionDesignAtSpanRatio(spanRatio);
                    }

                    CsaCrossSectionDesignSpec sectionDesignSpec = spanDesignSpec.SectionDesignSpec(sectionIndex);
                    CsaTempCrossSectionDesignSpecData sectionDesignData = spanDesignData.SectionDesignData(sectionIndex);

                    // Builds one section force per load case, in frameForces order. For example,
                    // three frame forces give a three-entry list of forces at this section's span
                    // ratio.
                    int forceCount = frameForces.Count;
                    List<CsaCrossSectionForce> sectionForces = new List<CsaCrossSectionForce>(forceCount);
                    for (int forceIndex = 0; forceIndex < forceCount; ++forceIndex)
                    {
                        CsaFrameForce frameForce = frameForces[forceIndex];
                        CsaSpanForce spanForce = (CsaSpanForce)frameForce.SpanForces[spanIndex];
                        CsaCrossSectionForce sectionForce = (CsaCrossSectionForce)spanForce.SectionForceAtSpanRatio(spanRatio);
                        sectionForces.Add(sectionForce);
                    }

                    // Only the fixed design's rebar goes to the section designer, while the
                    // working design goes in whole.
                    CsaRebarSection fixedSectionRebar = null;
                    if (fixedSectionDesign != null)
                    {
                        fixedSectionRebar = (CsaRebarSection)fixedSectionDesign.Rebar;
                    }

                    // spanRatio is also passed, so the section designer knows where along the span
                    // the section lies.
                    CsaCrossSectionDesign sectionDesign = base.SectionDesigner.Design(section, fixedSectionRebar, workingSectionDesign,
                                                            sectionForces, sectionDesignSpec, sectionDesignData, spanRatio);
                    // Recording the design at its span ratio is what later
                    // SectionDesignAtSpanRatio lookups on this span design rely on.
                    spanDesign.AddSectionDesign(sectionDesign, spanRatio, true);
                }

                // Called once per span, after all of its sections are added and before the span
                // design is stored.
                spanDesign.FinishedBuilding();
                spanDesigns.Add(spanDesign);
            }

            return
                new CsaFrameDesign(spanDesigns);
        }

        // Returns a frame analysis with one span analysis per frame span. frameRebar is
        // dereferenced, so it must not be null, and it must hold a span design for every span.
        // Each frame force must also cover every span index.
        public override CsaFrameAnalysis Analyze(CsaFrame frame, CsaFrameDesign frameRebar, IList<CsaFrameForce> frameForces, bool includeEquations)
        {
            List<CsaSpanAnalysis> spanAnalyses = new List<CsaSpanAnalysis>();

            // These are out parameters of SpanAnalysisData and are rebound on every pass, so they
            // only ever hold the current span's results.
            List<CsaCrossSectionAnalysis> sectionAnalyses = null;
            List<CsaError> errors = null;
            List<CsaWarning> warnings = null;

            for (int spanIndex = 0; spanIndex < frame.Spans.Count; ++spanIndex)
            {
                // Collects this span's force from each load case, keeping load-case order.
                List<CsaSpanForce> spanForces = new List<CsaSpanForce>();
                foreach (CsaFrameForce frameForce in frameForces)
                {
                    spanForces.Add((CsaSpanForce)frameForce.SpanForces[spanIndex]);
                }

                base.SpanAnalysisData((CsaSpan)frame.Spans[spanIndex], (CsaSpanDesign)frameRebar.SpanDesigns[spanIndex],
                                    spanForces, includeEquations, out sectionAnalyses, out errors, out warnings);

                // The ratios come from the span itself, so each section analysis is paired with
                // the ratio of the section it came from.
                CsaSpanAnalysis spanAnalysis = new CsaSpanAnalysis(sectionAnalyses, frame.Spans[spanIndex].SectionSpanRatios, errors, warnings);
                spanAnalyses.Add(spanAnalysis);
            }

            return
                new CsaFrameAnalysis(spanAnalyses);
        }

        #endregion
    }
}
