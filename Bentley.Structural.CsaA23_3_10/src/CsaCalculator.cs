using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.UnitsApi1;
using System.Threading.Tasks;
using Bentley.Structural.Threading;
namespace Bentley.Structural.CsaA23_3_10
{
    using CoreDesignerHelper = Bentley.Structural.ConcreteDesignCore.DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup, CsaIndividualRebarGeometry, CsaTransverseRebarZone,
                                                                                    IInternalCsaFrameDesigner, CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData,
                                                                                    CsaFrameAnalysis, CsaSpanAnalysis, CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment,
                                                                                    CsaFrameDesignSpec, CsaTempFrameDesignSpecData, CsaCrossSectionDesigner, CsaCrossSectionDesign,
                                                                                    CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce,
                                                                                    CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial,
                                                                                    CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial,
                                                                                    CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                                                                                    CsaTempRebarDesignSpecData, IInternalCsaDesignFunction, CsaCode,
                                                                                    CsaBendingInfo, CsaError, CsaWarning, CsaCriterion, CsaCriteria, BarPosition,
                                                                                    CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                                                                                    CsaResultName, StressStrainCurveType, DesignRule, CsaShapeType, HookType>;

    /// <summary>
    /// Singleton class to allow basic Csa Design functionality.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This calculator needs access to classes throughout the design area.")]
    internal class CsaCalculator : Calculator<CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis,
                          CsaAnalysisResult,
                          CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties,
                          CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection,
                          CsaCrossSectionForce, CsaCrossSectionForceSet, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData,
                          IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData,
                          BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData,
                          CsaError, CsaWarning, CsaCriterion, CsaCriteria, CsaResultName, StressStrainCurveType, DesignRule,
                          CsaShapeType>, ICsaCalculator
    {
        #region ICsaCalculator implementations
        #region Consruction methods
        /// <summary>
        /// Creates an ICsaConcreteMaterial, using Csa's Ec calculation.
        /// </summary>
        /// <param name="fc">The compressive strength of the concrete.</param>
        /// <param name="Wc">The unit weight of the concrete.</param>
        /// <param name="maxAggregateSize">The size of the largest aggregate in the mix.</param>
        /// <returns>The ICsaConcreteMaterial.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull", MessageId = "0", Justification = "Argument validated inside.")]
        public ICsaConcreteMaterial CreateConcreteMaterial(double fc, double Wc, double maxAggregateSize)
        {
            // Ec is derived from fc and Wc by the code formula. The overload below takes Ec
            // directly and skips this step.
            double Ec = CsaCode.ModulusOfElasticity(fc, Wc);
            return new CsaConcreteMaterial(Wc, fc, Ec, maxAggregateSize);
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull", MessageId = "0", Justification = "Argument validated inside.")]
        public ICsaConcreteMaterial CreateConcreteMaterial(double fc, double Ec, double Wc, double maxAggregateSize)
        {
            // Note that the constructor argument order is Wc, fc, Ec, which differs from this
            // method's parameter order.
            return new CsaConcreteMaterial(Wc, fc, Ec, maxAggregateSize);
        }

        public ICsaFrameDesignSpec CreateFrameDesignSpec(ICsaFrame frame, IEnumerable<ICsaSpanDesignSpec> spanDesignSpecs)
        {
            // The frame argument is not used; the spec is built from the span specs alone.
            return new CsaFrameDesignSpec(SC.Cast(spanDesignSpecs.ToList()));
        }

        /// <summary>
        /// Create an ICsaRebarMaterial.
        /// </summary>
        /// <param name="fy">The yield stress of the rebar.</param>
        /// <param name="Es">The (tension and compression) modulus of elasticity of the rebar.</param>
        /// <returns>An ICsaRebarMaterial.</returns>
        public ICsaRebarMaterial CreateRebarMaterial(double fy, double Es)
        {
            return new CsaRebarMaterial(fy, Es);
        }

        /// <summary>
        /// Create an ICsaIndividualRebarSection.
        /// </summary>
        /// <param name="As">The cross section area of the rebar being defined.</param>
        /// <param name="rebarMaterial">The ICsaRebarMaterial that the rebar is made from.</param>
        /// <param name="barCoating">Bar coating (epoxy or galvanized)</param>
        /// <returns>An ICsaIndividualRebarSection.</returns>
        public ICsaIndividualRebarSection CreateIndividualRebarSection(double As, ICsaRebarMaterial rebarMaterial, BarCoating barCoating)
        {
            return new CsaIndividualRebarSection(As, SC.Cast(rebarMaterial), barCoating);
        }

        /// <summary>
        /// Create an ICsaSpanSegmentData.
        /// </summary>
        /// <param name="memberType">The MemberType of the model.</param>
        /// <param name="exposureType">The ExposureType of the model.</param>
        /// <returns>An ICsaSpanSegmentData.</returns>
        public ICsaSpanSegmentData CreateSpanSegmentData(MemberType memberType, ExposureType exposureType)
        {
            return new CsaSpanSegmentData(memberType, exposureType);
        }

        /// <summary>
        /// Create an ICsaSpanData.
        /// </summary>
        /// <param name="spanLength">The span length.</param>
        /// <param name="supportedAtStart">Whether the start of the span is supported.</param>
        /// <param name="supportedAtEnd">Whether the end of the span is supported.</param>
        /// <param name="supportLengthStart">The start of supported length.</param>
        /// <param name="supportLengthEnd">The end of supported length.</param>
        /// <param name="isStartSpan">Whether the span is the first span of a frame.</param>
        /// <param name="isEndSpan">Whether the span is the last span of a frame.</param>
        /// <returns>An ICsaSpanData.</returns>
        public ICsaSpanData CreateSpanData(double spanLength, bool supportedAtStart, bool supportedAtEnd, 
                                           double supportLengthStart, double supportLengthEnd, 
                                           double transverseSupportWidthStart, double transverseSupportWidthEnd,
                                           bool isStartSpan, bool isEndSpan)
        {
            return new CsaSpanData(spanLength, supportedAtStart, supportedAtEnd, 
                                   supportLengthStart, supportLengthEnd, 
                                   transverseSupportWidthStart, transverseSupportWidthEnd,
                                   isStartSpan, isEndSpan);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull", MessageId = "0", Justification = "Spec says that the concrete is required.")]
        public ICsaConcreteSectionComponent CreateConcreteSectionComponent(IShape2D componentShape,
                                                                           ICsaConcreteMaterial concrete,
                                                                           bool shearCoreX, bool shearCoreY, bool torsionCore)
        {
            return new CsaConcreteSectionComponent(componentShape, SC.Cast(concrete), shearCoreX, shearCoreY, torsionCore);
        }

        /// <summary>
        /// Create an ICsaConcreteSection.
        /// </summary>
        /// <param name="shape">The Shape geometry.</param>
        /// <param name="shapeType">The type of shape (rectangular, circular, or irregular -- determines how rebar is placed).</param>
        /// <param name="concrete">The ICsaConcreteMaterial.</param>
        /// <param name="topCover">The top rebar cover distance.</param>
        /// <param name="bottomCover">The bottom rebar cover distance.</param>
        /// <param name="leftCover">The left rebar cover distance.</param>
        /// <param name="rightCover">The right rebar cover distance.</param>
        /// <param name="spanSegmentData">The span segment data.</param>
        /// <param name="spanData">The span data.</param>
        /// <param name="frameData">The frame data.</param>
        /// <param name="shearCoreX">Whether to include shear in the X direction.</param>
        /// <param name="shearCoreY">Whether to include shear in the Y direction.</param>
        /// <param name="torsionCore">Whether to include torsion.</param>
        /// <returns>An ICsaConcreteSection.</returns>
        public ICsaConcreteSection CreateConcreteSection(IShape2D shape, CsaShapeType shapeType, ICsaConcreteMaterial concrete,
                                                         bool shearCoreX, bool shearCoreY, bool torsionCore,
                                                         double topCover, double bottomCover, double leftCover, double rightCover,
                                                         ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, ICsaFrameData frameData)
        {
            // A single shape becomes a one-component section. The covers are passed in left,
            // right, top, bottom order, unlike the parameter order.
            CsaConcreteSectionComponent section = new CsaConcreteSectionComponent(shape, SC.Cast(concrete), shearCoreX, shearCoreY, torsionCore);
            return new CsaConcreteSection(section, leftCover, rightCover, topCover, bottomCover, 
                                          SC.Cast(spanSegmentData), SC.Cast(spanData), SC.Cast(frameData), shapeType);
        }

        /// <summary>
        /// Create an ICsaConcreteSection by combining other ICsaConcreteSections.
        /// </summary>
        /// <param name="components">The other ICsaConcreteSections.</param>
        /// <param name="shapeType">The shape type.</param>
        /// <param name="topCover">The top rebar cover distance.</param>
        /// <param name="bottomCover">The bottom rebar cover distance.</param>
        /// <param name="leftCover">The left rebar cover distance.</param>
        /// <param name="rightCover">The right rebar cover distance.</param>
        /// <param name="spanSegmentData">The span segment data.</param>
        /// <param name="spanData">The span data.</param>
        /// <param name="frameData">The frame data.</param>
        /// <returns>An ICsaConcreteSection.</returns>
        public ICsaConcreteSection CreateConcreteSection(IEnumerable<ICsaConcreteSectionComponent> components, 
                                                         CsaShapeType shapeType,
                                                         double topCover, double bottomCover, double leftCover, double rightCover,
                                                         ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, ICsaFrameData frameData)
        {
            // Covers are reordered to left, right, top, bottom here as well.
            return new CsaConcreteSection(SC.Cast(components.ToList()), leftCover, rightCover, topCover, bottomCover, 
                                          SC.Cast(spanSegmentData), SC.Cast(spanData), SC.Cast(frameData), shapeType);
        }

        /// <summary>
        /// Create ICsaSpan.
        /// </summary>
        /// <param name="concreteSection">The concrete section of the span.</param>
        /// <param name="spanSegmentData">The span segment data.</param>
        /// <param name="spanData">The span data.</param>
        /// <param name="numDivisions">The number of interval divisions in the span.</param>
        /// <returns>An ICsaSpan.</returns>
        public ICsaSpan CreateSpan(ICsaConcreteSection concreteSection, ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, int numDivisions)
        {
            // Support lengths are turned into span ratios so the single segment starts and ends at
            // the support faces. For example, span 6.0 with 0.3 at each end gives ratios 0.05 to
            // 0.95. A zero span length makes these ratios infinite or NaN.
            double startSpanRatio = spanData.SupportLengthStart / spanData.SpanLength;
            double endSpanRatio = 1.0 - (spanData.SupportLengthEnd / spanData.SpanLength);

            CsaSpanSegment[] csaSpanSegments = { new CsaSpanSegment(SC.Cast(concreteSection), startSpanRatio, endSpanRatio, numDivisions, SC.Cast(spanSegmentData)) };
            return new CsaSpan(csaSpanSegments, SC.Cast(spanData));
        }

        /// <summary>
        /// Create ICsaSpan.
        /// </summary>
        /// <param name="concreteSection">The concrete section of the span.</param>
        /// <param name="spanSegmentData">The span segment data.</param>
        /// <param name="spanData">The span data.</param>
        /// <param name="spanRatios">The locations in the span to use.</param>
        /// <returns>An ICsaSpan.</returns>
        public ICsaSpan CreateSpan(ICsaConcreteSection concreteSection, ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, IEnumerable<double> spanRatios)
        {
            CsaSpanSegment[] csaSpanSegments = { new CsaSpanSegment(SC.Cast(concreteSection), spanRatios, SC.Cast(spanSegmentData)) };
            return new CsaSpan(csaSpanSegments, SC.Cast(spanData));
        }

        /// <summary>
        /// Create an ICsaFrame.
        /// </summary>
        /// <param name="spans">The spans in the frame.</param>
        /// <param name="fd">The frame data defining the general frame-level model parameters.</param>
        /// <returns>An ICsaFrame.</returns>
        public ICsaFrame CreateFrame(IEnumerable<ICsaSpan> spans, ICsaFrameData fd)
        {
            return new CsaFrame(SC.Cast(spans.ToList()), SC.Cast(fd));
        }

        /// <summary>
        /// Create an ICsaFrameForce.
        /// </summary>
        /// <param name="name">The name of the force (or force group).</param>
        /// <param name="areConsistentAlongFrame">Whether the forces will be the same along the frame.</param>
        /// <param name="spanForces">The spanForces describing the forces.</param>
        /// <returns>An ICsaFrameForce.</returns>
        public ICsaFrameForce CreateFrameForce(string name, bool areConsistentAlongFrame, IEnumerable<ICsaSpanForce> spanForces)
        {
            return new CsaFrameForce(name, SC.Cast(spanForces.ToList()), areConsistentAlongFrame);
        }

        public ICsaFrameForceSet CreateFrameForceSet(string name, IEnumerable<ICsaFrameForce> forces, IEnumerable<DesignRule> designRules)
        {
            return new CsaFrameForceSet(name, SC.Cast(forces.ToList()), designRules);
        }

        #region Enveloped Forces

        public IList<ICsaFrameForce> EnvelopedForces(IEnumerable<ICsaFrameForce> frameForces)
        {
            // An empty input has no first frame force, so the empty list is returned unchanged and
            // no envelope names are produced.
            ICsaFrameForce allSpanForce = frameForces.FirstOrDefault();
            if (allSpanForce == null)
            {
                return frameForces.ToList();
            }
            //Redistribute the values into lists dictated by Mx, My, Pz, Vx, Vy, Tz
            List<CsaSpanForce> minMxList = new List<CsaSpanForce>();
            List<CsaSpanForce> maxMxList = new List<CsaSpanForce>();
            List<CsaSpanForce> minMyList = new List<CsaSpanForce>();
            List<CsaSpanForce> maxMyList = new List<CsaSpanForce>();
            List<CsaSpanForce> minPzList = new List<CsaSpanForce>();
            List<CsaSpanForce> maxPzList = new List<CsaSpanForce>();
            List<CsaSpanForce> minVxList = new List<CsaSpanForce>();
            List<CsaSpanForce> maxVxList = new List<CsaSpanForce>();
            List<CsaSpanForce> minVyList = new List<CsaSpanForce>();
            List<CsaSpanForce> maxVyList = new List<CsaSpanForce>();
            List<CsaSpanForce> minTzList = new List<CsaSpanForce>();
            List<CsaSpanForce> maxTzList = new List<CsaSpanForce>();
            // The first frame force sets the span count. Every other frame force must have the
            // same number of span forces or the loop throws, so spans are matched by index.
            for (int iSpanForce = allSpanForce.SpanForces.Count(), kSpan = 0; kSpan < iSpanForce; kSpan++)
            {
                List<ICsaSpanForce> spanForcesForOneSpan = new List<ICsaSpanForce>(frameForces.Count());
                foreach (ICsaFrameForce eachFrameForce in frameForces)
                {
                    // Span forces are paired by position across frame forces. A frame force with a
                    // different span count cannot be enveloped and is rejected rather than
                    // truncated.
                    if (eachFrameForce.SpanForces.Count() != iSpanForce)
                    {
                        throw new Exception("Inconsistent ICsaFrameForce in CsaCalculator::EnvelopedForces()");
                    }
                    ICsaSpanForce spanForceAlongFrame = eachFrameForce.SpanForces[kSpan];
                    spanForcesForOneSpan.Add(spanForceAlongFrame);
                }
                // Each span is enveloped separately with the span-level overload, which returns
                // twelve span forces in the fixed order min/max Mx, My, Pz, Vx, Vy, Tz.
                IReadOnlyList<ICsaSpanForce> envelopeOfOneSpanForces = EnvelopedForces(spanForcesForOneSpan).ToList();
                // The index mapping below relies on exactly twelve results in that order. Any
                // other count means the per-span envelope changed shape, so this throws instead of
                // mislabelling forces.
                if (envelopeOfOneSpanForces.Count() != 12)
                {
                    throw new Exception("incorrect number of envelope forces in CsaCalculator::EnvelopedForces()");
                }
                minMxList.Add(SC.Cast(envelopeOfOneSpanForces[0]));
                maxMxList.Add(SC.Cast(envelopeOfOneSpanForces[1]));
                minMyList.Add(SC.Cast(envelopeOfOneSpanForces[2]));
                maxMyList.Add(SC.Cast(envelopeOfOneSpanForces[3]));
                minPzList.Add(SC.Cast(envelopeOfOneSpanForces[4]));
                maxPzList.Add(SC.Cast(envelopeOfOneSpanForces[5]));
                minVxList.Add(SC.Cast(envelopeOfOneSpanForces[6]));
                maxVxList.Add(SC.Cast(envelopeOfOneSpanForces[7]));
                minVyList.Add(SC.Cast(envelopeOfOneSpanForces[8]));
                maxVyList.Add(SC.Cast(envelopeOfOneSpanForces[9]));
                minTzList.Add(SC.Cast(envelopeOfOneSpanForces[10]));
                maxTzList.Add(SC.Cast(envelopeOfOneSpanForces[11]));
            }
            // Each enveloped frame force collects one span force per span in span order. For
            // example, three frames over two spans give twelve frame forces of two span forces
            // each. They are marked not consistent along the frame because each span holds its own
            // extremes.
            CsaFrameForce minMxFrameForce = new CsaFrameForce("min Mx", minMxList, false);
            CsaFrameForce maxMxFrameForce = new CsaFrameForce("max Mx", maxMxList, false);
            CsaFrameForce minMyFrameForce = new CsaFrameForce("min My", minMyList, false);
            CsaFrameForce maxMyFrameForce = new CsaFrameForce("max My", maxMyList, false);
            CsaFrameForce minPzFrameForce = new CsaFrameForce("min Pz", minPzList, false);
            CsaFrameForce maxPzFrameForce = new CsaFrameForce("max Pz", maxPzList, false);
            CsaFrameForce minVxFrameForce = new CsaFrameForce("min Vx", minVxList, false);
            CsaFrameForce maxVxFrameForce = new CsaFrameForce("max Vx", maxVxList, false);
            CsaFrameForce minVyFrameForce = new CsaFrameForce("min Vy", minVyList, false);
            CsaFrameForce maxVyFrameForce = new CsaFrameForce("max Vy", maxVyList, false);
            CsaFrameForce minTzFrameForce = new CsaFrameForce("min Tz", minTzList, false);
            CsaFrameForce maxTzFrameForce = new CsaFrameForce("max Tz", maxTzList, false);

            ICsaFrameForce[] results = { minMxFrameForce, maxMxFrameForce, minMyFrameForce, maxMyFrameForce, minPzFrameForce, maxPzFrameForce, 
                                           minVxFrameForce, maxVxFrameForce, minVyFrameForce, maxVyFrameForce, minTzFrameForce, maxTzFrameForce };
            return results.ToList();
        }

        public IList<ICsaSpanForce> EnvelopedForces(IEnumerable<ICsaSpanForce> spanForces)
        {
            // An empty input returns an empty list. Otherwise the first span force supplies the
            // span ratios that every other span force must match.
            ICsaSpanForce allCrossSectionForce = spanForces.FirstOrDefault();
            if (allCrossSectionForce == null)
            {
                return spanForces.ToList();
            }
            //Redistribute the values into lists dictated by Mx, My, Pz, Vx, Vy, Tz
            List<CsaCrossSectionForce> minMxList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> maxMxList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> minMyList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> maxMyList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> minPzList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> maxPzList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> minVxList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> maxVxList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> minVyList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> maxVyList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> minTzList = new List<CsaCrossSectionForce>();
            List<CsaCrossSectionForce> maxTzList = new List<CsaCrossSectionForce>();
            IReadOnlyList<double> spanRatios = allCrossSectionForce.SpanRatios;
            // Cross-section forces are paired by index along the span, so all span forces must use
            // the same station ratios.
            for (int i = 0; i < spanRatios.Count(); i++)
            {
                double spanRatio = spanRatios[i];
                List<CsaCrossSectionForce> crossSectionForcesForOneSpan = new List<CsaCrossSectionForce>(spanForces.Count());
                foreach (ICsaSpanForce eachSpanForce in spanForces)
                {
                    IReadOnlyList<double> spanRatioAlongSpan = eachSpanForce.SpanRatios;
                    // This is an exact double comparison, so ratios that differ only by rounding
                    // are treated as inconsistent and throw. A span force with fewer ratios than
                    // the first one fails on the index instead.
                    double spanRatioTest = spanRatioAlongSpan[i];
                    if (spanRatio != spanRatioTest)
                    {
                        throw new Exception("Inconsistent ICsaSpanForce in CsaCalculator::EnvelopedForces()");
                    }
                    CsaCrossSectionForce crossSection = SC.Cast(eachSpanForce.SectionForces[i]);
                    crossSectionForcesForOneSpan.Add(crossSection);
                }
                // The base envelope works on cross-section forces at a single station and must
                // return twelve forces in min/max Mx, My, Pz, Vx, Vy, Tz order.
                IReadOnlyList<CsaCrossSectionForce> envelopeOfOneSectionForces = base.EnvelopedForces(crossSectionForcesForOneSpan).ToList();
                if (envelopeOfOneSectionForces.Count() != 12)
                {
                    throw new Exception("incorrect number of envelope forces in CsaCalculator::EnvelopedForces()");
                }
                minMxList.Add(SC.Cast(envelopeOfOneSectionForces[0]));
                maxMxList.Add(SC.Cast(envelopeOfOneSectionForces[1]));
                minMyList.Add(SC.Cast(envelopeOfOneSectionForces[2]));
                maxMyList.Add(SC.Cast(envelopeOfOneSectionForces[3]));
                minPzList.Add(SC.Cast(envelopeOfOneSectionForces[4]));
                maxPzList.Add(SC.Cast(envelopeOfOneSectionForces[5]));
                minVxList.Add(SC.Cast(envelopeOfOneSectionForces[6]));
                maxVxList.Add(SC.Cast(envelopeOfOneSectionForces[7]));
                minVyList.Add(SC.Cast(envelopeOfOneSectionForces[8]));
                maxVyList.Add(SC.Cast(envelopeOfOneSectionForces[9]));
                minTzList.Add(SC.Cast(envelopeOfOneSectionForces[10]));
                maxTzList.Add(SC.Cast(envelopeOfOneSectionForces[11]));
            }
            // Enveloped span forces vary along the span because each station takes its own
            // extreme. The result reuses the first span force's ratios.
            bool areConsistentAlongSpan = false;
            CsaSpanForce minMxSpanForce = new CsaSpanForce("min Mx", areConsistentAlongSpan, minMxList, spanRatios);
            CsaSpanForce maxMxSpanForce = new CsaSpanForce("max Mx", areConsistentAlongSpan, maxMxList, spanRatios);
            CsaSpanForce minMySpanForce = new CsaSpanForce("min My", areConsistentAlongSpan, minMyList, spanRatios);
            CsaSpanForce maxMySpanForce = new CsaSpanForce("max My", areConsistentAlongSpan, maxMyList, spanRatios);
            CsaSpanForce minPzSpanForce = new CsaSpanForce("min Pz", areConsistentAlongSpan, minPzList, spanRatios);
            CsaSpanForce maxPzSpanForce = new CsaSpanForce("max Pz", areConsistentAlongSpan, maxPzList, spanRatios);
            CsaSpanForce minVxSpanForce = new CsaSpanForce("min Vx", areConsistentAlongSpan, minVxList, spanRatios);
            CsaSpanForce maxVxSpanForce = new CsaSpanForce("max Vx", areConsistentAlongSpan, maxVxList, spanRatios);
            CsaSpanForce minVySpanForce = new CsaSpanForce("min Vy", areConsistentAlongSpan, minVyList, spanRatios);
            CsaSpanForce maxVySpanForce = new CsaSpanForce("max Vy", areConsistentAlongSpan, maxVyList, spanRatios);
            CsaSpanForce minTzSpanForce = new CsaSpanForce("min Tz", areConsistentAlongSpan, minTzList, spanRatios);
            CsaSpanForce maxTzSpanForce = new CsaSpanForce("max Tz", areConsistentAlongSpan, maxTzList, spanRatios);
            ICsaSpanForce[] results = { minMxSpanForce, maxMxSpanForce, minMySpanForce, maxMySpanForce, minPzSpanForce, maxPzSpanForce, 
                                           minVxSpanForce, maxVxSpanForce, minVySpanForce, maxVySpanForce, minTzSpanForce, maxTzSpanForce };
            return results.ToList();
        }
        #endregion // end of Enveloped Forces
        #region Create Rebar

        /// <summary>
        /// Create an ICsaRebarSection.
        /// </summary>
        /// <param name="components">The ICsaRebarSectionComponents over which to distribute the rebar.</param>
        /// <param name="transverseRebarMaterialX">The rebar material type of the transverse rebar in X.</param>
        /// <param name="transverseRebarMaterialY">The rebar material type of the transverse rebar in Y.</param>
        /// <param name="AsvDensityX">The distribution of Asv in X over the shapeable variable.</param>
        /// <param name="AsvDensityY">The distribution of Asv in Y over the shapeable variable.</param>
        /// <param name="shearMaxSpacingX">The spacing from the tension face to the first transverse bar in spacings (absolute measurement) - X.</param>
        /// <param name="shearMaxSpacingY">The spacing from the tension face to the first transverse bar in spacings (absolute measurement) - Y.</param>
        /// <param name="transverseTypeX">The shape type in X of the transverse rebar (common values are 1 for square stirrups and 2 for hoops).</param>
        /// <param name="transverseTypeY">The shape type in Y of the transverse rebar (common values are 1 for square stirrups and 2 for hoops).</param>
        /// <returns>An ICsaRebarSection.</returns>
        public ICsaRebarSection CreateRebarSection(IEnumerable<ICsaRebarSectionComponent> components,
                                                   ICsaIndividualRebarSection transverseRebarMaterialX, ICsaIndividualRebarSection transverseRebarMaterialY,
                                                   IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY,
                                                   double shearMaxSpacingX, double shearMaxSpacingY,
                                                   IEnumerable<TransverseRebarType> transverseTypeX,
                                                   IEnumerable<TransverseRebarType> transverseTypeY)
        {
            // Null density and type inputs become empty lists so the constructor always receives
            // lists.
            List<double> asvDensityX = (AsvDensityX == null) ? new List<double>() : AsvDensityX.ToList();
            List<double> asvDensityY = (AsvDensityY == null) ? new List<double>() : AsvDensityY.ToList();
            List<TransverseRebarType> transverseTypeListX = (transverseTypeX == null) ? new List<TransverseRebarType>() : transverseTypeX.ToList();
            List<TransverseRebarType> transverseTypeListY = (transverseTypeY == null) ? new List<TransverseRebarType>() : transverseTypeY.ToList();

            CsaRebarSection result = new CsaRebarSection(SC.Cast(components.ToList()), SC.Cast(transverseRebarMaterialX), SC.Cast(transverseRebarMaterialY),
                                                         asvDensityX, asvDensityY, shearMaxSpacingX, shearMaxSpacingY, SC.Cast(transverseTypeListX), SC.Cast(transverseTypeListY));
            // FinishedBuilding is called only after construction is complete and before the
            // section is handed out.
            result.FinishedBuilding();
            return result;
        }

        /// <summary>
        /// Returns an ICsaRebarSection that is the combination of two ICsaRebarSections.
        /// </summary>
        /// <param name="rebarSection">The base ICsaRebarSection.</param>
        /// <param name="otherRebarSection">The ICsaRebarSection to add to the base ICsaRebarSection.</param>
        /// <returns>The combined ICsaRebarSection.</returns>
        public ICsaRebarSection AddRebarSections(ICsaRebarSection rebarSection, ICsaRebarSection otherRebarSection)
        {
            return rebarSection.WithOtherRebarAdded(otherRebarSection);
        }

        /// <summary>
        /// Returns an ICsaFrameDesign that is the combination of two ICsaFrameDesigns.
        /// </summary>
        /// <param name="frameDesign">The base ICsaFrameDesign.</param>
        /// <param name="otherFrameDesign">The ICsaFrameDesign to add to the base ICsaFrameDesign.</param>
        /// <returns>The combined ICsaFrameDesign.</returns>
        public ICsaFrameDesign AddFrameDesigns(ICsaFrameDesign frameDesign, ICsaFrameDesign otherFrameDesign)
        {
            // A null on either side returns the other design unchanged. If both are null the
            // result is null.
            if (frameDesign == null)
            {
                return otherFrameDesign;
            }
            else if (otherFrameDesign == null)
            {
                return frameDesign;
            }
            return SC.Cast(frameDesign).WithDesignAdded(SC.Cast(otherFrameDesign));
        }

        public ICsaRebarSectionComponent CreateRebarSectionComponent(ICurve2D reinforcedGeometric, double AsDevTension, double AsRaw, ICsaIndividualRebarSection rebarType, BarPosition barPosition, IEnumerable<double> fixedBarLocation)
        {
            bool coverConstraint = false;
            bool constraintCircular = false;
            // A curve that closes within 0.01 is treated as a circular constraint. Cover
            // constraints are always off for user-entered rebar.
            if (reinforcedGeometric.IsClosed(0.01, 0.0))
            {
                constraintCircular = true;
            }
            // Both areas are tagged with the user criterion. fixedBarLocation is not passed
            // through.
            return new CsaRebarSectionComponent(reinforcedGeometric, AsDevTension, new CsaCriteria(CsaCriterion.cUser), AsRaw, new CsaCriteria(CsaCriterion.cUser), SC.Cast(rebarType), barPosition, null, 0, double.PositiveInfinity, coverConstraint, constraintCircular, null, false);
        }
        #endregion // End Create Rebar

        #region Detailing
        /// <summary>
        /// Create an ICsaIndividualRebarGroup.
        /// </summary>
        /// <param name="barLocationsXY">barLocationsXY.</param>
        /// <param name="startFrameRatio">start Frame Ratio.</param>
        /// <param name="endFrameRatio">end Frame Ratio.</param>
        /// <param name="startHook">start Hook.</param>
        /// <param name="endHook">end Hook.</param>
        /// <param name="individualRebarSection">The ICsaIndividualRebarSection used for the created rebar.</param>
        /// <returns>An ICsaIndividualRebarGroup.</returns>
        public ICsaIndividualRebarGroup CreateIndividualRebarGroup(IEnumerable<IPoint2D> barLocationsXY, double startFrameRatio, double endFrameRatio,
                                                                   HookType startHook, HookType endHook, ICsaIndividualRebarSection individualRebarSection, BarPosition barPosition)
        {
            // Every bar in the group shares the same frame ratios and hooks; only the XY location
            // differs.
            List<CsaIndividualRebarGeometry> barGeometries = new List<CsaIndividualRebarGeometry>(barLocationsXY.Count());
            foreach (IPoint2D eachPt in barLocationsXY)
            {
                CsaIndividualRebarGeometry barGeometry = new CsaIndividualRebarGeometry(eachPt, startFrameRatio, endFrameRatio, startHook, endHook);
                barGeometries.Add(barGeometry);
            }
            return new CsaIndividualRebarGroup(barGeometries, SC.Cast(individualRebarSection), barPosition, null);
        }

        public ICsaTransverseRebarZone CreateTransverseRebarZone(double startFrameRatio, double endFrameRatio, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY,
                                                                 IEnumerable<TransverseRebarType> transverseBarShape, double maxSpacing, ICsaIndividualRebarSection individualRebarSection)
        {
            // The bar shape enum values are passed on as their integer codes.
            var typesAsInts = transverseBarShape.Cast<int>();
            return new CsaTransverseRebarZone(startFrameRatio, endFrameRatio, AsvDensityX, AsvDensityY, typesAsInts, maxSpacing, SC.Cast(individualRebarSection));
        }

        public ICsaIndividualRebarDesign CreateIndividualRebarDesign(IEnumerable<ICsaIndividualRebarGroup> rebarGroups, IEnumerable<ICsaTransverseRebarZone> transverseRebarZones)
        {
            return new CsaIndividualRebarDesign(SC.Cast(rebarGroups.ToList()), SC.Cast(transverseRebarZones.ToList()));
        }
        #endregion
        #endregion # end of Create methods
        #region Code Values 
        /// <summary>
        /// Returns the allowable center-to-center spacing of bars when bundling is not present.
        /// </summary>
        /// <param name="maxAggregateSize">The maximum coarse-aggregate diameter.</param>
        /// <param name="rebars">The rebars for which the spacings are being calculated.</param>
        /// <returns>The allowable bar spacings.</returns>
        public IList<double> CodeMinBarCenterSpacings(double maxAggregateSize, IEnumerable<ICsaIndividualRebarSection> rebars)
        {
            // One spacing is returned per rebar, in input order.
            List<double> minCenterSpacings = new List<double>(rebars.Count());
            foreach (ICsaIndividualRebarSection eachRebar in rebars)
            {
                minCenterSpacings.Add(CsaCode.MinCenterSpacing(maxAggregateSize, SC.Cast(eachRebar)));
            }
            return minCenterSpacings;
        }
        /// <summary>
        /// Returns the maximum allowable center-to-center spacing of bars for crack control.
        /// </summary>
        /// <param name="memberType">The MemberType of the model.</param>
        /// <param name="rebars">The rebars for which the maximum spacings are being calculated.</param>
        /// <returns>The maximum allowable bar spacings.</returns>
        public IList<double> CodeMaxBarCenterSpacings(MemberType memberType, IEnumerable<ICsaIndividualRebarSection> rebars)
        {
            // One maximum spacing is returned per rebar, in input order.
            List<double> maxCenterSpacings = new List<double>(rebars.Count());
            foreach (ICsaIndividualRebarSection eachRebar in rebars)
            {
                maxCenterSpacings.Add(CsaCode.MaxCenterSpacing(memberType, SC.Cast(eachRebar)));
            }
            return maxCenterSpacings;
        }
        #endregion
        #region Rebar Design Specs
        /// <summary>
        /// Create with LinearRebarDesignSpec line.
        /// </summary>
        /// <param name="startPoint">Start point of the line in local coordinates (X and Y values (in meters)).</param>
        /// <param name="endPoint">End point of the line in local coordinates (X and Y values (in meters)).</param>
        /// <param name="barPosition">Indicates whether rebar is at top, bot, left, right or side (both left and right) of concrete section.</param>
        /// <param name="validRebar">Valid rebar sizes.</param>
        /// <param name="minCenterSpacings">Code minimum rebar center spacing.</param>
        /// <param name="minNumBars">The minimum number of bars of a given constraint.</param>
        /// <param name="maxNumLayers">The maximum number of layers of a given constraint. This is only used by the Linear and Closed ICsaRebarDesignSpecs.</param>
        /// <param name="fixedBarLocationRatios">The number of bars so far placed before this constraint. Only used by the Circular ICsaRebarDesignSpec.</param>
        /// <param name="skipStartBar">a Boolean expressing whether we want to not put a bar at the start.</param>
        /// <param name="skipEndBar">a Boolean expressing whether we want to not put a bar at the end.</param>
        /// <returns>An ICsaRebarDesignSpec.</returns>
        public ICsaRebarDesignSpec CreateLinearRebarDesignSpec(IPoint2D startPoint, IPoint2D endPoint, BarPosition barPosition,
                                                               IEnumerable<ICsaIndividualRebarSection> validRebar,
                                                               IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings,
                                                               IEnumerable<DesignOption> designOptions, int designGroup, LateralOffset lateralOffset,
                                                               int minNumBars, int maxNumLayers, bool skipStartBar, bool skipEndBar, IEnumerable<double> fixedBarLocationRatios, Offset endOffset)
        {
            return new CsaLinearRebarDesignSpec(startPoint, endPoint, fixedBarLocationRatios, lateralOffset, endOffset, maxNumLayers, skipStartBar, skipEndBar,
                                   barPosition, SC.Cast(validRebar.ToList()), minCenterSpacings.ToList(),
                                   maxCenterSpacings.ToList(), minNumBars, designOptions, designGroup);
        }

        /// <summary>
        /// Create with CircularRebarDesignSpec .
        /// </summary>
        /// <param name="centerPoint">Center point of the circular in local coordinates (X and Y values (in meters)).</param>
        /// <param name="radius">Circular geometry radius.</param>
        /// <param name="startAngle">Start angle of the circular.</param>
        /// <param name="sweepAngle">Sweep angle of the circular.</param>
        /// <param name="barPosition">Indicates whether rebar is at top, bot, left, right or side (both left and right) of concrete section.</param>
        /// <param name="validRebar">Valid rebar sizes.</param>
        /// <param name="minCenterSpacings">Code minimum rebar center spacing.</param>
        /// <param name="minNumBars">The minimum number of bars of a given constraint.</param>
        /// <param name="fixedBarLocationRatios">The number of bars so far placed before this constraint. Only used by the Circular ICsaRebarDesignSpec.</param>
        /// <param name="skipStartBar">a Boolean expressing whether we want to not put a bar at the start.</param>
        /// <param name="skipEndBar">a Boolean expressing whether we want to not put a bar at the end.</param>
        /// <returns>An ICsaRebarDesignSpec.</returns>
        public ICsaRebarDesignSpec CreateCircularRebarDesignSpec(IPoint2D centerPoint, double radius, double startAngle, double sweepAngle, BarPosition barPosition,
                                                                 IEnumerable<ICsaIndividualRebarSection> validRebar,
                                                                 IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings,
                                                                 IEnumerable<DesignOption> designOptions, int designGroup, Offset offset,
                                                                 int minNumBars, bool skipStartBar, bool skipEndBar, IEnumerable<double> fixedBarLocationRatios)
        {
            return new CsaCircularRebarDesignSpec(centerPoint, radius, startAngle, sweepAngle, fixedBarLocationRatios, offset, skipStartBar, skipEndBar,
                                                  barPosition, SC.Cast(validRebar.ToList()), minCenterSpacings.ToList(),
                                                  maxCenterSpacings.ToList(), minNumBars, designOptions, designGroup);
        }

        /// <summary>
        /// Create with ClosedCurveRebarDesignSpec .
        /// </summary>
        /// <param name="closedGeometric">The ICurve2D defining the rebar export (must be a closed shape).</param>
        /// <param name="barPosition">Indicates whether rebar is at top, bot, left, right or side (both left and right) of concrete section.</param>
        /// <param name="validRebar">Valid rebar sizes.</param>
        /// <param name="minCenterSpacings">Code minimum rebar center spacing.</param>
        /// <param name="minNumBars">The minimum number of bars of a given constraint.</param>
        /// <param name="fixedBarLocationRatios">The number of bars so far placed before this constraint. Only used by the Circular ICsaRebarDesignSpec.</param>
        /// <returns>An ICsaRebarDesignSpec.</returns>
        public ICsaRebarDesignSpec CreateRebarDesignSpec(ICurve2D closedGeometric, BarPosition barPosition,
                                                         IEnumerable<ICsaIndividualRebarSection> validRebar,
                                                         IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings,
                                                         IEnumerable<DesignOption> designOptions, int designGroup, LateralOffset lateralOffset,
                                                         int minNumBars, IEnumerable<double> fixedBarLocationRatios)
        {
            return new CsaClosedCurveRebarDesignSpec(closedGeometric, fixedBarLocationRatios, lateralOffset, barPosition,
                                                     SC.Cast(validRebar.ToList()), minCenterSpacings.ToList(),
                                                     maxCenterSpacings.ToList(), minNumBars, designOptions, designGroup);
        }

        #endregion
        #region Cross Section Design Spec
        /// <summary>
        /// Create an ICsaCrossSectionDesignSpec.
        /// </summary>
        /// <param name="rebarDesignSpecs">The ICsaRebarDesignSpecs.</param>
        /// <param name="transverseBarTypeX">transverseBarTypeX.</param>
        /// <param name="transverseBarTypeY">transverseBarTypeY.</param>
        /// <param name="barType">The TransverseRebarType used for the transverse rebar.</param>
        /// <returns>An ICsaCrossSectionDesignSpec.</returns>
        public ICsaCrossSectionDesignSpec CreateCrossSectionDesignSpec(IEnumerable<ICsaRebarDesignSpec> rebarDesignSpecs,
                                                                       ICsaIndividualRebarSection transverseBarTypeX,
                                                                       ICsaIndividualRebarSection transverseBarTypeY,
                                                                       TransverseRebarType barType)
        {
            // Rebar specs are added in enumeration order, and then FinishedBuilding closes the
            // spec.
            CsaCrossSectionDesignSpec csaSectionDesignSpec = new CsaCrossSectionDesignSpec(SC.Cast(transverseBarTypeX), SC.Cast(transverseBarTypeY), barType);
            foreach (ICsaRebarDesignSpec eachSpec in rebarDesignSpecs)
            {
                csaSectionDesignSpec.AddRebarDesignSpec(SC.Cast(eachSpec));
            }
            csaSectionDesignSpec.FinishedBuilding();
            return csaSectionDesignSpec;
        }
        #endregion
        #region Forces
        /// <summary>
        /// Create an ICsaCrossSectionForce.
        /// </summary>
        /// <param name="name">The name of the forces (or group of forces).</param>
        /// <param name="forceLocation">The location of the force application.</param>
        /// <param name="Pz">The axial force (tension positive).</param>
        /// <param name="Mx">The bending moment at in Y at the forceLocation.</param>
        /// <param name="Vy">The shear force Y at the forceLocation.</param>
        /// <param name="My">The bending moment X at the forceLocation.</param>
        /// <param name="Vx">The shear force X at the forceLocation.</param>
        /// <param name="Tz">The torsion moment at the forceLocation.</param>
        /// <returns>An ICsaCrossSectionForce.</returns>
        public ICsaCrossSectionForce CreateSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, double My, double Vx, double Tz)
        {
            // The constructor takes My before Vy, which differs from this method's parameter
            // order.
            return new CsaCrossSectionForce(name, forceLocation, Pz, Mx, My, Vy, Vx, Tz);
        }

        /// <summary>
        /// Create an ICsaSpanForce.
        /// </summary>
        /// <param name="name">The name of the forces (or group of forces).</param>
        /// <param name="areConsistentAlongSpan">Whether the forces will be the same along the span.</param>
        /// <param name="sectionForces">The list of CsaCrossSectionForces.</param>
        /// <param name="spanRatios">The positions (ratios as a percentage of span length) of the forces.</param>
        /// <returns>An ICsaSpanForce.</returns>
        public ICsaSpanForce CreateSpanForce(string name, bool areConsistentAlongSpan, IEnumerable<ICsaCrossSectionForce> sectionForces, IEnumerable<double> spanRatios)
        {
            return new CsaSpanForce(name, areConsistentAlongSpan, SC.Cast(sectionForces.ToList()), spanRatios);
        }

        /// <summary>
        /// Create an ICsaSpanDesignSpec.
        /// </summary>
        /// <param name="span">The ICsaSpan.</param>
        /// <param name="defaultSpec">The default ICsaCrossSectionDesignSpec used if not overridden by another ICsaCrossSectionDesignSpec.</param>
        /// <returns>An ICsaSpanDesignSpec.</returns>
        public ICsaSpanDesignSpec CreateSpanDesignSpec(ICsaSpan span, ICsaCrossSectionDesignSpec defaultSpec)
        {
            return new CsaSpanDesignSpec(SC.Cast(span), SC.Cast(defaultSpec));
        }

        /// <summary>
        /// Create an ICsaCrossSectionForceSet.
        /// </summary>
        /// <param name="name">The name of the forces (or group of forces).</param>
        /// <param name="forces">The forces.</param>
        /// <param name="designRules">The design rules applied to the forces.</param>
        /// <returns>An ICsaCrossSectionForceSet.</returns>
        public ICsaCrossSectionForceSet CreateSectionForceSet(string name, IEnumerable<ICsaCrossSectionForce> forces, IEnumerable<DesignRule> designRules)
        {
            return new CsaCrossSectionForceSet(name, SC.Cast(forces.ToList()), designRules);
        }
        #endregion
        #region Design
        /// <summary>
        /// Designs a particular cross section, returning the variables required to achieve the design.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="concreteSection">The Concrete Section.</param>
        /// <param name="forceSets">The force sets.</param>
        /// <param name="designSpec">The design spec.</param>
        /// <param name="spanRatio">The Span Ratio.</param>
        /// <param name="fixedRebar">Rebar that must be incorporated into every design.</param>
        /// <returns>The cross section design.</returns>
        public Task<ICsaCrossSectionDesign> DesignTask(IEnumerable<CsaCriterion> criteria,
                                             ICsaConcreteSection concreteSection,
                                             IEnumerable<ICsaCrossSectionForceSet> forceSets,
                                             ICsaCrossSectionDesignSpec designSpec,
                                             double spanRatio, ICsaRebarSection fixedRebar = null)
        {
            // Design runs on the long-running scheduler so callers can await it without tying up
            // the pool threads.
            return LongRunningTaskScheduler.FactorySingleton.StartNew<ICsaCrossSectionDesign>(() =>
            {
                return Design(criteria, concreteSection, forceSets, designSpec, spanRatio, fixedRebar);
            });
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Few overloads don't count towards this.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This calculator needs access to classes throughout the design area.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This is an entry-point to the app.")]
        public ICsaCrossSectionDesign Design(IEnumerable<CsaCriterion> criteria,
                                             ICsaConcreteSection concreteSection,
                                             IEnumerable<ICsaCrossSectionForceSet> forceSets,
                                             ICsaCrossSectionDesignSpec designSpec,
                                             double spanRatio, ICsaRebarSection fixedRebar)
        {
            // Criteria that have no catalog designer produce null entries, which are dropped
            // below. An empty list is still passed on.
            List<CsaCrossSectionDesigner> designers = new List<CsaCrossSectionDesigner>(criteria.Count());
            foreach (CsaCriterion criterion in criteria)
            {
                CsaCrossSectionDesigner designer = CsaCrossSectionDesignerCatalog.GetDesigner(criterion);
                designers.Add(designer);
            }
            designers.RemoveAll(x => x == null);
            CsaRebarSection rebarSection = null;
            if (fixedRebar != null)
            {
                rebarSection = SC.Cast(fixedRebar);
            }
            return CoreDesignerHelper.Design(designers, SC.Cast(concreteSection), rebarSection, SC.Cast(forceSets.ToList()), SC.Cast(designSpec), spanRatio);
        }
        #endregion
        #region Frame Design
        public ICsaFrameDesign Design(IEnumerable<CsaCriterion> criteria,
                                              ICsaFrame frame, IEnumerable<ICsaFrameForceSet> forceSets,
                                              ICsaFrameDesignSpec designSpec, ICsaFrameDesign fixedRebar)
        {
            List<IInternalCsaFrameDesigner> designers = new List<IInternalCsaFrameDesigner>(criteria.Count());
            foreach (CsaCriterion criterion in criteria)
            {
                IInternalCsaFrameDesigner designer = CsaFrameDesignerCatalog.GetDesigner(criterion);
                designers.Add(designer);
            }
            designers.RemoveAll(x => x == null);
            ICsaFrameDesign frameDesign = CoreDesignerHelper.Design(designers, SC.Cast(frame), SC.Cast(fixedRebar), SC.Cast(forceSets.ToList()), SC.Cast(designSpec));
            
            // Bar detailing runs only after a successful design and only when span detailing is
            // requested. It uses the force sets flattened across all sets.
            if (frameDesign != null && criteria.Contains(CsaCriterion.cSpanDetailing))
            {
                CsaFrameDetailer detailer = new CsaFrameDetailer();
                List<CsaFrameForce> allForceSets = new List<CsaFrameForce>();
                foreach (ICsaFrameForceSet forceSet in forceSets)
                {
                    allForceSets.AddRange(SC.Cast(forceSet.FrameForces.ToList()));
                }
                ICsaFrameDesign barDesign = detailer.Detail(SC.Cast(frame), SC.Cast(frameDesign), allForceSets, SC.Cast(designSpec));
                // The detailed bar layout is merged into the design rather than replacing it.
                frameDesign = frameDesign.WithDesignIncorporated(barDesign);
            }
            return frameDesign;
        }

        public Task<ICsaFrameAnalysis> AnalyzeTask(IEnumerable<CsaCriterion> criteria,
                                                   ICsaFrame frame,
                                                   ICsaIndividualRebarDesign rebar,
                                                   IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations)
        {
            return LongRunningTaskScheduler.FactorySingleton.StartNew<ICsaFrameAnalysis>(() =>
            {
                return Analyze(criteria, frame, rebar, forceSets, includeEquations);
            });
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull", MessageId="0")]
        public ICsaFrameAnalysis Analyze(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, ICsaIndividualRebarDesign rebar, 
                                                      IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations)
        {
            // Individual bars are first converted into a frame design so that the frame-design
            // analysis path does the work.
            ICsaFrameDesign frameRebar = FrameDesign(frame, rebar);
            return Analyze(criteria, frame, frameRebar, forceSets, includeEquations);
        }

        public Task<ICsaFrameDesign> DesignTask(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, IEnumerable<ICsaFrameForceSet> forceSets,
                                                ICsaFrameDesignSpec designSpec, ICsaFrameDesign fixedRebar)
        {
            return LongRunningTaskScheduler.FactorySingleton.StartNew<ICsaFrameDesign>(() =>
            {
                return Design(criteria, frame, forceSets, designSpec, fixedRebar);
            });
        }

        public ICsaFrameDesign[] DesignAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frame, IEnumerable<ICsaFrameForceSet>[] forceSets, ICsaFrameDesignSpec[] designSpec,
                                        ICsaFrameDesign[] fixedRebar, ProgressReport progressReport)
        {
            int numFrames = criteria.Length;
            // fixedRebar may be null for all frames. Otherwise every array must have one entry per
            // frame.
            if (frame.Length != numFrames || forceSets.Length != numFrames || (fixedRebar != null && fixedRebar.Length != numFrames || designSpec.Length != numFrames))
                throw new Exception("All parameter arrays must be same length.");

            // Progress is checked before and after the loop so that a cancellation can surface
            // outside the parallel work.
            ProgressReportManager progressManager = new ProgressReportManager(progressReport, numFrames);
            progressManager.CheckProgress();
            ICsaFrameDesign[] frameDesigns = new ICsaFrameDesign[numFrames];
            var options = new ParallelOptions();
            options.MaxDegreeOfParallelism = System.Environment.ProcessorCount;
            try
            {
                // Each iteration writes only its own slot, so results stay in the same order as
                // the inputs.
                Parallel.For(0, numFrames, options, iFrame =>
                {
                    ICsaFrameDesign currentFixedRebar = fixedRebar == null ? null : fixedRebar[iFrame];
                    ICsaFrameDesign frameDesign = Design(criteria[iFrame], frame[iFrame], forceSets[iFrame], designSpec[iFrame], currentFixedRebar);
                    frameDesigns[iFrame] = frameDesign;
                    progressManager.MakeProgress();
                });
            } 
            catch (AggregateException)
            {
                // A user cancellation is reported as OperationCanceledException rather than as the
                // aggregate of task failures.
                if (progressManager.UserCancelled)
                    throw new OperationCanceledException();
                else
                    throw;
            }
            progressManager.CheckProgress();
            return frameDesigns;
        }

        public ICsaIndividualRebarDesign[] DesignAndBarDetailAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frame, IEnumerable<ICsaFrameForceSet>[] forceSets,
                                                                 ICsaFrameDesignSpec[] designSpec, double longBarFraction, ICsaFrameDesign[] fixedRebar, ProgressReport progressReport)
        {
            ICsaFrameDesign[] designs = DesignAll(criteria, frame, forceSets, designSpec, fixedRebar, progressReport);
            List<ICsaIndividualRebarDesign> results = new List<ICsaIndividualRebarDesign>();
            // Bar detailing runs sequentially after all the designs are complete.
            for (int iFrame = 0; iFrame < frame.Count(); iFrame++)
            {
                results.Add(BarDetailedDesign(frame[iFrame], designs[iFrame], designSpec[iFrame], longBarFraction));
            }
            return results.ToArray();
        }

        /// <summary>
        /// Analyze a frame, returning the base quantities of stress, reduction factors, and capacity as an ICsaFrameAnalysis.
        /// </summary>
        /// <param name="criteria">The criteria for which to anaylze the frame.</param>
        /// <param name="frame">The frame.</param>
        /// <param name="rebar">The ICsaFrameDesign whose results will be analyzed.</param>
        /// <param name="forceSets">The force sets with which to analyze the frame.</param>
        /// <param name="includeEquations">Whether to include equations in the results.</param>
        /// <returns>An ICsaFrameAnalysis.</returns>
        public ICsaFrameAnalysis[] AnalyzeAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frame, ICsaFrameDesign[] rebar, IEnumerable<ICsaFrameForceSet>[] forceSets, bool includeEquations,
                                        ProgressReport progressReport)
        {
            int numFrames = criteria.Length;
            // rebar must not be null here, and it must have one entry per frame.
            if (frame.Length != numFrames || rebar.Length != numFrames || forceSets.Length != numFrames)
                throw new Exception("All parameter arrays must be same length.");

            ProgressReportManager progressManager = new ProgressReportManager(progressReport, numFrames);
            progressManager.CheckProgress();
            ICsaFrameAnalysis[] frameAnalyses = new ICsaFrameAnalysis[numFrames];
            var options = new ParallelOptions();
            options.MaxDegreeOfParallelism = System.Environment.ProcessorCount;
            try
            {
                Parallel.For(0, numFrames, options, iFrame =>
                {
                    ICsaFrameAnalysis frameAnalysis = Analyze(criteria[iFrame], frame[iFrame], rebar[iFrame], forceSets[iFrame], includeEquations);
                    frameAnalyses[iFrame] = frameAnalysis;
                    progressManager.MakeProgress();
                });
            } 
            catch (AggregateException)
            {
                if (progressManager.UserCancelled)
                    throw new OperationCanceledException();
                else
                    throw;
            }
            progressManager.CheckProgress();
            return frameAnalyses;
        }

        public ICsaFrameAnalysis[] AnalyzeAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frames, ICsaIndividualRebarDesign[] rebar, IEnumerable<ICsaFrameForceSet>[] forceSets,
                                        bool includeEquations, ProgressReport progressReport)
        {
            List<ICsaFrameDesign> designs = new List<ICsaFrameDesign>();
            // Bar designs are converted sequentially before the parallel analysis runs.
            for (int iFrame = 0; iFrame < frames.Count(); iFrame++)
            {
                ICsaFrame frame = frames[iFrame];
                designs.Add(FrameDesign(frame, rebar[iFrame]));
            }
            return AnalyzeAll(criteria, frames, designs.ToArray(), forceSets, includeEquations, progressReport);
        }

        public Task<ICsaFrameAnalysis> AnalyzeTask(IEnumerable<CsaCriterion> criteria,
                                                           ICsaFrame frame,
                                                           ICsaFrameDesign rebar,
                                                           IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations)
        {
            return LongRunningTaskScheduler.FactorySingleton.StartNew<ICsaFrameAnalysis>(() =>
            {
                return Analyze(criteria, frame, rebar, forceSets, includeEquations);
            });
        }

        /// <summary>
        /// Analyze a frame, returning the base quantities of stress, reduction factors, and capacity as an ICsaFrameAnalysis.
        /// </summary>
        /// <param name="criteria">The criteria for which to anaylze the frame.</param>
        /// <param name="frame">The frame.</param>
        /// <param name="rebar">The ICsaFrameDesign whose results will be analyzed.</param>
        /// <param name="forceSets">The force sets with which to analyze the frame.</param>
        /// <param name="includeEquations">Whether to include equations in the results.</param>
        /// <returns>An ICsaFrameAnalysis.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull", MessageId = "0")]
        public ICsaFrameAnalysis Analyze(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, ICsaFrameDesign rebar,
                                         IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations)
        {
            List<IInternalCsaFrameDesigner> designers = new List<IInternalCsaFrameDesigner>(criteria.Count());
            foreach (CsaCriterion eachCriterion in criteria)
            {
                designers.Add(CsaFrameDesignerCatalog.GetDesigner(eachCriterion));
            }
            designers.RemoveAll(x => x == null);
            ICsaFrameAnalysis result = CoreDesignerHelper.Analyze(designers, SC.Cast(frame), SC.Cast(rebar), SC.Cast(forceSets.ToList()), includeEquations);
            // A null core result is replaced by an empty analysis, so callers always get an object
            // back.
            if (result == null)
                result = CsaFrameAnalysis.EmptyAnalysis(SC.Cast(frame));

            return result;
        }
        #endregion #end of Design/Analyze Methods
        #region Cross Section Analysis
        public Task<ICsaCrossSectionAnalysis> AnalyzeTask(IEnumerable<CsaCriterion> criteria, ICsaConcreteSection concreteSection, ICsaRebarSection rebar, IEnumerable<ICsaCrossSectionForceSet> forceSets, double spanRatio, bool includeEquations)
        {
            return LongRunningTaskScheduler.FactorySingleton.StartNew<ICsaCrossSectionAnalysis>(() =>
            {
                return Analyze(criteria, concreteSection, rebar, forceSets, spanRatio, includeEquations);
            });
        }
        /// <summary>
        /// Analyzes a particular cross section.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="concreteSection">The Concrete Section.</param>
        /// <param name="rebar">The rebar of the cross section.</param>
        /// <param name="forceSets">The force sets.</param>
        /// <param name="spanRatio">The Span Ratio.</param>
        /// <param name="includeEquations">Whether to include equations in the results.</param>
        /// <returns>The cross section analysis.</returns>
        public ICsaCrossSectionAnalysis Analyze(IEnumerable<CsaCriterion> criteria, ICsaConcreteSection concreteSection, ICsaRebarSection rebar, IEnumerable<ICsaCrossSectionForceSet> forceSets, double spanRatio, bool includeEquations)
        {
            List<CsaCrossSectionDesigner> designers = new List<CsaCrossSectionDesigner>(criteria.Count());
            foreach (CsaCriterion eachCriterion in criteria)
            {
                designers.Add(CsaCrossSectionDesignerCatalog.GetDesigner(eachCriterion));
            }
            designers.RemoveAll(x => x == null);
            return CoreDesignerHelper.Analyze(designers, SC.Cast(concreteSection), SC.Cast(rebar), SC.Cast(forceSets.ToList()), spanRatio, includeEquations);
        }
        #endregion
        #region Code Methods

        /// <summary>
        /// Determines the development length for tension.
        /// </summary>
        /// <param name="hookType">The HookType considered.</param>
        /// <param name="concreteSection">The ICsaConcreteSection.</param>
        /// <param name="rebarSection">The ICsaRebarSection being checked.</param>
        /// <param name="rebarSectionComponent">The specific ICsaRebarSectionComponent being checked.</param>
        /// <param name="barIndex">The specific bar being checked in the ICsaRebarSectionComponent.</param>
        /// <returns>The development length of the ICsaRebarSectionComponent.</returns>
        public double TensionDevelopmentLength(HookType hookType, ICsaConcreteSection concreteSection, ICsaRebarSection rebarSection,
                                               ICsaRebarSectionComponent rebarSectionComponent, int barIndex)
        {
            return CsaCode.Instance().TensionDevelopmentLength((int)hookType, SC.Cast(concreteSection), SC.Cast(rebarSection),
                                                               SC.Cast(rebarSectionComponent), barIndex);
        }
        #endregion

        #region Conversions

        public Task<ICsaIndividualRebarDesign> BarDetailedDesignTask(ICsaFrame frame, ICsaFrameDesign frameDesign, ICsaFrameDesignSpec frameDesignSpec, double longBarFraction)
        {
            return LongRunningTaskScheduler.FactorySingleton.StartNew<ICsaIndividualRebarDesign>(() =>
            {
                return BarDetailedDesign(frame, frameDesign, frameDesignSpec, longBarFraction);
            });
        }

        public ICsaIndividualRebarDesign BarDetailedDesign(ICsaFrame frame, ICsaFrameDesign frameDesign, ICsaFrameDesignSpec frameDesignSpec, double longBarFraction)
        {
            return CsaDesignerHelper.BarDetailedDesign(SC.Cast(frame), SC.Cast(frameDesign), SC.Cast(frameDesignSpec), longBarFraction);
        }

        public Task<List<ICsaTransverseRebarZone>> TransverseBarDetailedDesignTask(ICsaFrameDesign frameDesign)
        {
            return LongRunningTaskScheduler.FactorySingleton.StartNew<List<ICsaTransverseRebarZone>>(() =>
            {
                return TransverseBarDetailedDesign(frameDesign);
            });
        }

        public List<ICsaTransverseRebarZone> TransverseBarDetailedDesign(ICsaFrameDesign rebarDesign)
        {
            return SC.Cast(CsaDesignerHelper.TransverseBarDetailedDesign(SC.Cast(rebarDesign)));
        }

        public Task<ICsaFrameDesign> FrameDesignTask(ICsaFrame frame, ICsaIndividualRebarDesign barDesign)
        {
            return LongRunningTaskScheduler.FactorySingleton.StartNew<ICsaFrameDesign>(() =>
            {
                return FrameDesign(frame, barDesign);
            });
        }

        public ICsaFrameDesign FrameDesign(ICsaFrame frame, ICsaIndividualRebarDesign barDesign)
        {
            return CsaDesignerHelper.FrameDesign(SC.Cast(barDesign), SC.Cast(frame));
        }


        #endregion

        #region XML Saving and Reading

        public void SaveData(string fileName, ICsaFrame frame)
        {
            CsaFrame frameToSave = SC.Cast(frame);
            // The 1 passed here must match the value that ReadData passes when deserializing.
            XmlDocument xmlDoc = CustomXmlSerializer.Serialize(frameToSave, 1, "CsaFrame");
            xmlDoc.Save(fileName);
        }

        public void SaveData(string fileName, ICsaFrameDesign rebar)
        {
            CsaFrameDesign rebarToSave = SC.Cast(rebar);
            XmlDocument xmlDoc = CustomXmlSerializer.Serialize(rebarToSave, 1, "CsaFrameDesign");
            xmlDoc.Save(fileName);
        }

        public void SaveData(string fileName, IEnumerable<CsaCriterion> designCriteria, IEnumerable<ICsaFrameForceSet> forceSets)
        {
            List<CsaFrameForceSet> forceSetsToSave = SC.Cast(forceSets.ToList());

            List<object> dataToSave = new List<object>();
            // The order matters: ReadData expects the criteria at index 0 and the force sets at
            // index 1.
            dataToSave.Add(designCriteria.ToList());
            dataToSave.Add(forceSetsToSave.ToList());
            XmlDocument xmlDoc = CustomXmlSerializer.Serialize(dataToSave, 1, "CsaDesignData");
            xmlDoc.Save(fileName);
        }

        public void SaveData(string fileName, ICsaFrameDesignSpec designSpec)
        {
            CsaFrameDesignSpec csaDesignSpec = SC.Cast(designSpec);

            XmlDocument xmlDoc = CustomXmlSerializer.Serialize(csaDesignSpec, 1, "CsaFrameDesignSpec");
            xmlDoc.Save(fileName);
        }

        public void SaveData(string fileName, ICsaFrameAnalysis analysis)
        {
            CsaFrameAnalysis csaAnalysis = SC.Cast(analysis);
            XmlDocument xmlDoc = CustomXmlSerializer.Serialize(csaAnalysis, 1, "CsaFrameAnalysis");
            xmlDoc.Save(fileName);
        }

        public void SaveData(string fileName, ICsaIndividualRebarDesign design)
        {
            CsaIndividualRebarDesign csaDesign = SC.Cast(design);
            XmlDocument xmlDoc = CustomXmlSerializer.Serialize(csaDesign, 1, "CsaIndividualRebarDesign");
            xmlDoc.Save(fileName);
        }

        public void ReadData(string fileName, out ICsaFrame frame)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external entities or DTDs.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            CsaFrame csaframe = (CsaFrame)CustomXmlDeserializer.Deserialize(xmlDoc.OuterXml, 1);
            frame = csaframe;
        }

        public void ReadData(string fileName, out ICsaFrameDesign rebar)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            CsaFrameDesign csaRebar = (CsaFrameDesign) CustomXmlDeserializer.Deserialize(xmlDoc.OuterXml, 1);
            rebar = csaRebar;
        }

        public void ReadData(string fileName, out IEnumerable<CsaCriterion> designCriteria, out IEnumerable<ICsaFrameForceSet> forceSets)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            List<object> data = (List<object>)CustomXmlDeserializer.Deserialize(xmlDoc.OuterXml, 1);         
            // The casts assume the file was written by the matching SaveData; any other layout
            // throws InvalidCastException.
            designCriteria = (List<CsaCriterion>)data[0];
            List<CsaFrameForceSet> forces = (List<CsaFrameForceSet>)data[1];
            forceSets = forces;
        }

        public void ReadData(string fileName, out ICsaFrameDesignSpec designSpec)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            CsaFrameDesignSpec csaDesignSpec = (CsaFrameDesignSpec) CustomXmlDeserializer.Deserialize(xmlDoc.OuterXml, 1);
            designSpec = csaDesignSpec;
        }

        public void ReadData(string fileName, out ICsaFrameAnalysis frameAnalysis)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            CsaFrameAnalysis csaFrameAnalysis = (CsaFrameAnalysis)CustomXmlDeserializer.Deserialize(xmlDoc.OuterXml, 1);
            frameAnalysis = csaFrameAnalysis;
        }

        public void ReadData(string fileName, out ICsaIndividualRebarDesign design)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            CsaIndividualRebarDesign csaDesign = (CsaIndividualRebarDesign)CustomXmlDeserializer.Deserialize(xmlDoc.OuterXml, 1);
            design = csaDesign;
        }
        #endregion
        #endregion

        #region partial weirdness, so you can override by name without finding the DLL.
        /// <summary>
        /// This is an explicit interface implementation that forwards to the base unit system
        /// setter.
        /// </summary>
        void ICsaCalculator.SetCurrentUnitSystem(UnitSystemSpec s)
        {
            base.SetCurrentUnitSystem(s);
        }
        #endregion
    }
}
