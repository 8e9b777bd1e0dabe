/*
 * Produces the minimum longitudinal reinforcement that must be carried along each span, starting
 * from a frame's existing rebar design and its forces. For each span it takes the peak support and
 * span rebar and scales them down. Cantilevers and unsupported spans get these shares uniformly
 * along the span. Other spans get support zones whose cut-off points follow the moment inflection
 * points plus a development length. The pieces are merged into one span design per span, and the
 * spans are collected in frame order into a new frame design.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;


namespace Bentley.Structural.CsaA23_3_10 {
    /// <summary>
    /// The CSA detailer for a frame.
    /// </summary>
    internal class CsaFrameDetailer : FrameDetailer<CsaFrame, CsaSpan, CsaSpanSegment, CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaFrameDesign, CsaSpanDesign, CsaCrossSectionDesign, CsaFrameAnalysis, CsaSpanAnalysis, CsaCrossSectionAnalysis, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionForce, CsaSpanForce, CsaFrameForce, CsaFrameForceSet, CsaFrameDesignSpec, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaSpanSegmentData, CsaSpanData, CsaFrameData, ExposureType, StressStrainCurveType, CsaShapeType, DesignRule, CsaIndividualRebarSection, CsaRebarMaterial, CsaError, CsaWarning, CsaCriterion, CsaCriteria, BarPosition> {
        /// <summary>
        /// Every detailed result is tied to the span detailing criterion.
        /// </summary>
        public CsaFrameDetailer() : base(CsaCriterion.cSpanDetailing) { }

        public override CsaFrameDesign Detail(CsaFrame frame, CsaFrameDesign frameRebar, IList<CsaFrameForce> frameForces, CsaFrameDesignSpec designSpec) {
            // Spans, existing span designs, the spec's span count and each force's span forces
            // must all line up by index, and a count mismatch throws.
            if (frame.Spans.Count != frameRebar.SpanDesigns.Count) {
                throw new Exception("Inconsistent data in CsaFrameDetailer.Detail()");
            }
            if (frame.Spans.Count != designSpec.SpanCount) {
                throw new Exception("Inconsistent data in CsaFrameDetailer.Detail()");
            }

            // At least 1/3 of the maximum support reinforcement is carried along the span.
            const double SupportValue = 1.0 / 3.0;

            int spanTotal = frame.Spans.Count;
            var csaSpanDesigns = new List<CsaSpanDesign>(spanTotal);
            for (int spanCount = 0; spanCount < spanTotal; spanCount++) {
                var currentSpan = SC.Cast(frame.Spans[spanCount]);
                var spanRatios = currentSpan.SectionSpanRatios;
                var spanDegignSpan = SC.Cast(frameRebar.SpanDesigns[spanCount]);

                //get peak rebar design
                CsaRebarSection supportTopLongitudinalRebar, supportBottomLongitudinalRebar, spanBottomLongitudinalRebar;
                // The out arguments come back in the order top support, span bottom, bottom
                // support, which differs from the declaration order above.
                CalculatePeakDesigns(currentSpan, spanDegignSpan, out supportTopLongitudinalRebar, out spanBottomLongitudinalRebar, out supportBottomLongitudinalRebar);
                // Interior spans carry a quarter of the span bottom peak, while a span that is
                // first or last carries a third.
                bool isSpanBottomRebarPercentageDependentOnSupportRebars = !currentSpan.SpanData.IsStartSpan && !currentSpan.SpanData.IsEndSpan;
                var spanBottomRebarPercentageAtSupports = isSpanBottomRebarPercentageDependentOnSupportRebars ? 0.25 : 1.0 / 3.0;
                // convert rebar design to as dev section after peak calculations (as dev section better represents actual top/bottom)
                supportTopLongitudinalRebar = supportTopLongitudinalRebar.WithNormalizedAndClearedAsDev();
                supportBottomLongitudinalRebar = supportBottomLongitudinalRebar.WithNormalizedAndClearedAsDev();
                spanBottomLongitudinalRebar = spanBottomLongitudinalRebar.WithNormalizedAndClearedAsDev();
                // The start support share comes from the top support peak and the end support
                // share from the bottom support peak, each scaled by SupportValue. The span share
                // uses the factor chosen above.
                var criteria = new CsaCriteria(CsaCriterion.cSpanDetailing);
                var supportStartBottomReinforcement = supportTopLongitudinalRebar.Scaled(SupportValue, criteria);
                var supportEndBottomReinforcement = supportBottomLongitudinalRebar.Scaled(SupportValue, criteria);
                var spanMidBottomReinforcement = spanBottomLongitudinalRebar.Scaled(spanBottomRebarPercentageAtSupports, criteria);

                var spanData = SC.Cast(currentSpan.SpanData);

                // Exact matches at 0.0 and 1.0 record whether the span's own ratio list already
                // has sections at its ends. These flags are passed along with the end section
                // designs.
                bool isStartOfSpanPresent = spanRatios.Contains(0.0);
                bool isEndOfSpanPresent = spanRatios.Contains(1.0);

                // Cantilevers and unsupported spans get one constant design at both ends instead
                // of support and mid zones.
                if (spanData.IsCantilever || spanData.IsUnsupported) {
                    // This stays an empty rebar section if the span is a cantilever but neither
                    // left nor right.
                    var rebarSectionToUse = new CsaRebarSection();

                    // A left cantilever uses the start support share, a right one the end support
                    // share, and an unsupported span the span bottom share.
                    if (spanData.IsCantileverLeft) {
                        rebarSectionToUse = supportStartBottomReinforcement;
                    } else if (spanData.IsCantileverRight) {
                        rebarSectionToUse = supportEndBottomReinforcement;
                    } else if (spanData.IsUnsupported) {
                        rebarSectionToUse = spanMidBottomReinforcement;
                    }

                    var csaSpanDesign = new CsaSpanDesign();
                    csaSpanDesign.AddSectionDesign(new CsaCrossSectionDesign(rebarSectionToUse), 0.0, isStartOfSpanPresent);
                    csaSpanDesign.AddSectionDesign(new CsaCrossSectionDesign(rebarSectionToUse), 1.0, isEndOfSpanPresent);
                    csaSpanDesign.FinishedBuilding();
                    csaSpanDesigns.Add(csaSpanDesign);
                } else {
                    // section divisions are calculated and assigned based on inflection points in the span moments and support lengths
                    var spanLength = spanData.SpanLength;
                    // Example: a span of 10000 with 300 supports at each end gives a clear span of
                    // 9400, support ratios 0.03 and 0.97, a mid clear span of 0.5, a clear span
                    // ratio of 0.94 and a sixteenth-span ratio of 0.05875.
                    var spanLengthMinusSupports = spanLength - spanData.SupportLengthStart - spanData.SupportLengthEnd;
                    var midEndSectionLength = spanLengthMinusSupports / 16 / spanLength;
                    var supportSectionEndRatio = spanData.SupportLengthStart / spanLength;
                    var supportSectionStartRatio = 1 - spanData.SupportLengthEnd / spanLength;
                    var midClearSpanRatio = (supportSectionEndRatio + supportSectionStartRatio) / 2;
                    // ratio of the span length between the supports
                    var supportedPartOfSpanRatioTotal = spanLengthMinusSupports / spanLength;
                    // Bar diameters become span ratios by dividing by the span length. For
                    // example, a 25 bar on a 10000 span gives 12 × 25 / 10000 = 0.03, which is
                    // below 0.05875, so the sixteenth-span value governs.
                    var partialSpacingDiameterLeft = supportTopLongitudinalRebar.MaxLongitudinalBarDiameter;
                    var partialSpacingDiameterRight = supportBottomLongitudinalRebar.MaxLongitudinalBarDiameter;
                    // section partial reinforcement division is 1/16th of the clear span length or 12 bar diameters, whichever is greater
                    var sectionPartialSpacingLeft = Math.Max(midEndSectionLength, 12 * partialSpacingDiameterLeft / spanLength);
                    var sectionPartialSpacingRight = Math.Max(midEndSectionLength, 12 * partialSpacingDiameterRight / spanLength);

                    // gather inflection points
                    var allInflectionPoints = new List<double>();
                    // Every force contributes inflection points. With no forces the list stays
                    // empty, and the fixed 0.15 offsets below decide the cut points.
                    foreach (var frameForce in frameForces) {
                        if (frame.Spans.Count != frameForce.SpanForces.Count) {
                            throw new Exception("Inconsistent data in CsaFrameDetailer.Detail()");
                        }
                        var csaSpanForce = SC.Cast(frameForce.SpanForces[spanCount]);
                        if (csaSpanForce.AreConsistentForces) {
                            IPoint2D centroid = null;
                            // Forces are moved to the centroid of the span's first concrete
                            // section when the span has any sections; otherwise they are used as
                            // they are.
                            if (frame.Spans[spanCount].ConcreteSections.Count > 0) {
                                centroid = frame.Spans[spanCount].ConcreteSections[0].SectionProperties.Centroid;
                            }

                            // If centroid is different than what it was at the time of the force calculation,
                            // then the internal method will build a new force to make it the same.
                            if (centroid != null) {
                                csaSpanForce = SC.Cast(csaSpanForce.TransformedToLocation(centroid));
                            }

                            allInflectionPoints.AddRange(csaSpanForce.InflectionPointRatios());
                        } else {
                            // if not consistent, add inflection points offset from the supports
                            allInflectionPoints.Add(supportSectionEndRatio + 0.25 * supportedPartOfSpanRatioTotal);
                            // For the example span, these fallbacks sit at 0.03 + 0.235 = 0.265
                            // and 0.97 - 0.235 = 0.735, a quarter of the clear span from each
                            // support face.
                            allInflectionPoints.Add(supportSectionStartRatio - 0.25 * supportedPartOfSpanRatioTotal);
                        }
                    }

                    // Only the largest point before and the smallest point after the mid clear
                    // span are used below.
                    allInflectionPoints.Sort();
                    allInflectionPoints = allInflectionPoints.Distinct().ToList();

                    // The start cut-off base is the later of 0.15 of the clear span past the
                    // support face and the last inflection before mid clear span. For example, it
                    // is 0.03 + 0.141 = 0.171, or 0.2 if an inflection lies at 0.2.
                    var firstSectionPartial = supportSectionEndRatio +
                                              // it should be after any inflection at the start support part of the span
                                              0.15 * supportedPartOfSpanRatioTotal;
                    if (allInflectionPoints.Count > 0) {
                        var supportedInflections = allInflectionPoints.FindAll(ratio => ratio < midClearSpanRatio);
                        if (supportedInflections.Count > 0) {
                            firstSectionPartial = Math.Max(firstSectionPartial, supportedInflections.Max());
                        }
                    }

                    // Mirrors the start: 0.97 - 0.141 = 0.829 in the example, pulled back to 0.8
                    // if an inflection lies there.
                    var lastSectionPartial = supportSectionStartRatio -
                                             // it should be before any inflection at the end support part of the span
                                             0.15 * supportedPartOfSpanRatioTotal;
                    if (allInflectionPoints.Count > 0) {
                        var supportedInflections = allInflectionPoints.FindAll(ratio => ratio > midClearSpanRatio);
                        if (supportedInflections.Count > 0) {
                            lastSectionPartial = Math.Min(lastSectionPartial, supportedInflections.Min());
                        }
                    }

                    // for the partial division calculate a new ratio depending on the required spacing
                    var leftPartialDivisionRatios = Math.Min(1.0, firstSectionPartial + sectionPartialSpacingLeft);
                    // The development spacing pushes each cut-off away from its support and is
                    // clamped to the span. In the example this gives 0.2 + 0.05875 = 0.25875 on
                    // the left and 0.8 - 0.05875 = 0.74125 on the right.
                    var rightPartialDivisionRatios = Math.Max(0.0, lastSectionPartial - sectionPartialSpacingRight);

                    // support and partial sections
                    var firstDesignSpan = new CsaSpanDesign();
                    // Snapping happens before the Contains test, so a cut-off that lands on an
                    // existing ratio can match it exactly.
                    leftPartialDivisionRatios = SpanRatioTools.SnapSpanRatio(leftPartialDivisionRatios);
                    var isSectionPartialSpanRatioExisting = spanRatios.Contains(leftPartialDivisionRatios);
                    firstDesignSpan.AddSectionDesign(new CsaCrossSectionDesign(supportStartBottomReinforcement), 0.0, isStartOfSpanPresent);
                    // The start support share is set at the span start and again at the split,
                    // where it is paired with an empty design.
                    firstDesignSpan.AddDesignSplit(new CsaCrossSectionDesign(supportStartBottomReinforcement), new CsaCrossSectionDesign(), leftPartialDivisionRatios, isSectionPartialSpanRatioExisting);
                    firstDesignSpan.FinishedBuilding();

                    var secondDesignSpan = new CsaSpanDesign();
                    rightPartialDivisionRatios = SpanRatioTools.SnapSpanRatio(rightPartialDivisionRatios);
                    var isSectionPartialSpanRatioExisting2 = spanRatios.Contains(rightPartialDivisionRatios);
                    // The split arguments are in reverse order here, with the empty design first
                    // and the end support share second. The end support share is also set at ratio
                    // 1.0.
                    secondDesignSpan.AddDesignSplit(new CsaCrossSectionDesign(), new CsaCrossSectionDesign(supportEndBottomReinforcement), rightPartialDivisionRatios, isSectionPartialSpanRatioExisting2);
                    secondDesignSpan.AddSectionDesign(new CsaCrossSectionDesign(supportEndBottomReinforcement), 1.0, isEndOfSpanPresent);
                    secondDesignSpan.FinishedBuilding();

                    // reinforcement carried along the whole span
                    var midSpanDesignSpan = new CsaSpanDesign();
                    // The span bottom share is placed at both ends so that it runs the full
                    // length.
                    midSpanDesignSpan.AddSectionDesign(new CsaCrossSectionDesign(spanMidBottomReinforcement), 0.0, isStartOfSpanPresent);
                    midSpanDesignSpan.AddSectionDesign(new CsaCrossSectionDesign(spanMidBottomReinforcement), 1.0, isEndOfSpanPresent);
                    midSpanDesignSpan.FinishedBuilding();

                    // The start zone, end zone and full-length designs are merged, in that order,
                    // into the span's single design.
                    var completeDesignSpan = firstDesignSpan.WithDesignIncorporated(secondDesignSpan);
                    completeDesignSpan = completeDesignSpan.WithDesignIncorporated(midSpanDesignSpan);
                    csaSpanDesigns.Add(completeDesignSpan);
                }
            }

            // Span designs were added in span order, so the result lines up with frame.Spans.
            var ret = new CsaFrameDesign(csaSpanDesigns);
            return ret;
        }
    }
}
