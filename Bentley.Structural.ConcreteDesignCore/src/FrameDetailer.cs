using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    // This class is abstract and partially implements the interface IFrameDetailer.
    public abstract class FrameDetailer
        <Fr, Sp, SpSeg, ConcSect, ConcSectComp, ConcSectProp, FrDes, SpDes, SectDes,
        FrAnalys, SpAnalys, SectAnalys, RebSect, RebSectComp, SectForce,
        SpForce, FrForce, FrForceSet, FrDesSpec, SectDesSpec, SectDesData, RebDesSpec, RebDesData,
        SSD, SD, FD, ExpType, SSCType, ShpType, RuleType, IndRebSect, RebMat,
        ErrType, WarnType, Crit, Crits, BarPos>
        where Fr : IFrame<Sp>
        where Sp : ISpan<SD, SpSeg, ConcSect, SSCType>
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where FrDes : IFrameDesign<FrDes, SpDes, ErrType, WarnType>
        where SpDes : ISpanDesign<SpDes, SectDes, ErrType, WarnType>, new()
        where SectDes : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>, new()
        where FrAnalys : IFrameAnalysis<FrAnalys, SpAnalys, ErrType, WarnType, Crits>
        where SpAnalys : ISpanAnalysis<SpAnalys, SectAnalys, ErrType, WarnType, Crits>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>, new()
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where SectForce : ICrossSectionForce<SectForce>
        where SpForce : ISpanForce<SectForce>
        where FrForce : IFrameForce<SpForce>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where SD : ISpanData
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where Crits : ICriteria<Crit, Crits>, new()
    {
        private readonly Crit m_criterion; 

        public abstract FrDes Detail(Fr frame, FrDes frameRebar,
                                        IList<FrForce> frameForces, FrDesSpec designSpec);

        // The criterion is stored for the derived detailers to use.
        public FrameDetailer(Crit criterion) 
        {
            m_criterion = criterion;
        }

        // this is a generic method for defining locations along the span for the
        // purposes of locating the maximum support moments and the maximum mid-span moment
        private void DefineSupportAndSpanRegions(SD spanData,
                    out double leftSupportMaxSpanRatio, out double rightSupportMinSpanRatio,
                    out double spanMinSpanRatio, out double spanMaxSpanRatio)
        {
            // first find the ratio of supported length/ span length on each end
            double startWeight = spanData.SupportLengthStart / spanData.SpanLength;
            double endWeight = spanData.SupportLengthEnd / spanData.SpanLength;
            // get the "middle" section of the beam
            double middleWeight = 1.0 - startWeight - endWeight;
            // Clamped so that supports longer than the span do not create a negative middle
            // region.
            if (middleWeight < 0.0) middleWeight = 0.0;
            // split the middle section into three parts - support at start, span, support at end
            // each support region and the span region extend 15% of middleWeight
            leftSupportMaxSpanRatio = startWeight + 0.15 * middleWeight;
            rightSupportMinSpanRatio = 1.0 - endWeight - 0.15 * middleWeight;
            double spanMiddle = (startWeight + 1.0 - endWeight) / 2.0;
            spanMinSpanRatio = spanMiddle - middleWeight * 0.15;
            spanMaxSpanRatio = spanMiddle + middleWeight * 0.15;
            // special cases
            // span unsupported at both start and end - don't look at support moments
            if (!spanData.SupportedAtStart && !spanData.SupportedAtEnd)
            {
                // Thresholds set outside 0 to 1 make the support tests never match, so every force
                // between 0 and 1 is treated as span.
                leftSupportMaxSpanRatio = -1.0;
                rightSupportMinSpanRatio = 2.0;
                spanMinSpanRatio = 0.0;
                spanMaxSpanRatio = 1.0;
            }
            // cantilevers - don't look at span moments, only support moments
            if ((!spanData.SupportedAtStart && spanData.SupportedAtEnd)
                        || (spanData.SupportedAtStart && !spanData.SupportedAtEnd))
            {
                leftSupportMaxSpanRatio = 1.0;
                rightSupportMinSpanRatio = 0.0;
                spanMinSpanRatio = -1.0;
                spanMaxSpanRatio = -1.0;
            }
            // Snapped so that comparisons with force span ratios use the same grid.
            leftSupportMaxSpanRatio = SpanRatioTools.SnapSpanRatio(leftSupportMaxSpanRatio);
            rightSupportMinSpanRatio = SpanRatioTools.SnapSpanRatio(rightSupportMinSpanRatio);
            spanMinSpanRatio = SpanRatioTools.SnapSpanRatio(spanMinSpanRatio);
            spanMaxSpanRatio = SpanRatioTools.SnapSpanRatio(spanMaxSpanRatio);
        }

        // The envelope (incorporated rebar) of the section designs in the left support, mid-span and
        // right support regions of a span; a region without sections gives empty rebar.
        protected void CalculatePeakDesigns(Sp span, SpDes spanDesign, out RebSect leftSupportRebar,
            out RebSect spanRebar, out RebSect rightSupportRebar)
        {
            double leftSupportMaxSpanRatio, rightSupportMinSpanRatio;
            double spanMinSpanRatio, spanMaxSpanRatio;
            DefineSupportAndSpanRegions(span.SpanData, out leftSupportMaxSpanRatio,
                                    out rightSupportMinSpanRatio, out spanMinSpanRatio,
                                    out spanMaxSpanRatio);
            RebSect left = default(RebSect), right = default(RebSect), middle = default(RebSect);
            for (int i = 0; i < spanDesign.SpanRatios.Count; i++)
            {
                double spanRatio = spanDesign.SpanRatios[i];
                RebSect rebar = spanDesign.SectionDesigns[i].Rebar;
                if (spanRatio <= leftSupportMaxSpanRatio)
                    left = left == null ? rebar : left.WithOtherRebarIncorporated(rebar);
                if (spanRatio >= rightSupportMinSpanRatio)
                    right = right == null ? rebar : right.WithOtherRebarIncorporated(rebar);
                if (spanRatio >= spanMinSpanRatio && spanRatio <= spanMaxSpanRatio)
                    middle = middle == null ? rebar : middle.WithOtherRebarIncorporated(rebar);
            }
            leftSupportRebar = left == null ? EmptyRebar() : left;
            spanRebar = middle == null ? EmptyRebar() : middle;
            rightSupportRebar = right == null ? EmptyRebar() : right;
        }

        private static RebSect EmptyRebar()
        {
            RebSect rebar = new RebSect();
            rebar.FinishedBuilding();
            return rebar;
        }

        // this is a fairly complex method because we need to find the maximum moments
        // at several locations along the span - at both supports and in the middle
        // of the span
        protected void DefineSupportAndSpanMaxMoments
            (Sp span, bool aboutXAxis, SpForce spanForce,
            ref double peakLeftSupportMoment, ref double peakRightSupportMoment, ref double peakSpanMoment)
        {
            SD spanData = span.SpanData;
            double leftSupportMaxSpanRatio, rightSupportMinSpanRatio;
            double spanMinSpanRatio, spanMaxSpanRatio;
            DefineSupportAndSpanRegions(spanData, out leftSupportMaxSpanRatio,
                                    out rightSupportMinSpanRatio, out spanMinSpanRatio,
                                    out spanMaxSpanRatio);
            // now we can search through the forces
            IReadOnlyList<double> forceSpanRatios = spanForce.SpanRatios;
            for (int force = 0; force < forceSpanRatios.Count; force++)
            {
                double forceSpanRatio = forceSpanRatios[force];
                SectForce sectionForce = spanForce.SectionForces[force];
                double sectionForceMoment = aboutXAxis ? sectionForce.Mx : sectionForce.My;
                // Support tests come first and use continue, so a point inside a support zone is
                // never counted toward the span peak.
                if (forceSpanRatio <= leftSupportMaxSpanRatio)
                {
                    // Support peaks keep the most negative moment, while the span peak keeps the
                    // most positive.
                    peakLeftSupportMoment = Math.Min(sectionForceMoment, peakLeftSupportMoment);
                    continue;
                }
                // For a cantilever, every ratio above 0 lands here, because the left test only
                // takes ratios up to 1.0 and catches everything first.
                if (forceSpanRatio >= rightSupportMinSpanRatio)
                {
                    peakRightSupportMoment = Math.Min(sectionForceMoment, peakRightSupportMoment);
                    continue;
                }
                if (forceSpanRatio >= spanMinSpanRatio && forceSpanRatio <= spanMaxSpanRatio)
                {
                    peakSpanMoment = Math.Max(sectionForceMoment, peakSpanMoment);
                }
            }
        }
    }
}
