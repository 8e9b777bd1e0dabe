/*
 * Builds the model objects for concrete design and runs the checks on them. Materials feed bar
 * types and concrete components, components and shapes feed concrete sections, sections feed
 * spans, and spans feed a frame. Forces grow the same way, from section forces to span and frame
 * forces, and then to force sets that pair those forces with DesignRule values. Analyze checks
 * given rebar against a list of NbrCriterion. Design produces rebar for a design spec on top of
 * the given fixed rebar. SetCurrentUnitSystem takes the UnitSystemSpec in use.
 */
using System.Collections.Generic;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.UnitsApi1;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Creates the design objects and analyzes and designs concrete cross-sections and frames.
    /// </summary>
    public interface INbrCalculator
    {
        /// <summary>
        /// spanRatio places the section along its span, the same kind of value that
        /// INbrSpan.SectionSpanRatios holds. Results come back per DesignRule through
        /// INbrCrossSectionAnalysis.DesignRuleAnalysis.
        /// </summary>
        INbrCrossSectionAnalysis Analyze(IEnumerable<NbrCriterion> criteria, INbrConcreteSection concreteSection, INbrRebarSection rebar, IEnumerable<INbrCrossSectionForceSet> forceSets, double spanRatio, bool includeEquations);

        /// <summary>
        /// The rebar to check is typed as an INbrFrameDesign, the same type the frame Design
        /// overload returns, so a design result can be passed straight back in for analysis.
        /// </summary>
        INbrFrameAnalysis Analyze(IEnumerable<NbrCriterion> criteria, INbrFrame frame, INbrFrameDesign rebar, IEnumerable<INbrFrameForceSet> forceSets, bool includeEquations);

        /// <summary>
        /// Takes the same inputs as CreateSectionForce except Tz. CreateUniaxialSectionForce also
        /// drops My and Vx, leaving Pz, Mx and Vy.
        /// </summary>
        INbrCrossSectionForce CreateBiaxialSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, double My, double Vx, LoadingType loadingType);

        INbrConcreteMaterial CreateConcreteMaterial(double fc, double Ec, double Wc, double maxAggregateSize);

        /// <summary>
        /// Same as the overload above, but without Ec.
        /// </summary>
        INbrConcreteMaterial CreateConcreteMaterial(double fc, double Wc, double maxAggregateSize);

        /// <summary>
        /// Builds a section from one shape. The overload below takes several components, each made
        /// by CreateConcreteSectionComponent with its own material and core flags. In both forms,
        /// covers and span, segment and frame data are given once for the whole section.
        /// </summary>
        INbrConcreteSection CreateConcreteSection(IShape2D shape, INbrConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore, double topCover, double bottomCover, double leftCover, double rightCover, INbrSpanSegmentData spanSegmentData, INbrSpanData spanData, INbrFrameData frameData, NbrShapeType shapeType);

        INbrConcreteSection CreateConcreteSection(List<INbrConcreteSectionComponent> components, double topCover, double bottomCover, double leftCover, double rightCover, INbrSpanSegmentData spanSegmentData, INbrSpanData spanData, INbrFrameData frameData, NbrShapeType shapeType);

        INbrConcreteSectionComponent CreateConcreteSectionComponent(IShape2D componentShape, INbrConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore);

        INbrFrame CreateFrame(IEnumerable<INbrSpan> spans, INbrFrameData fd);

        /// <summary>
        /// rebarDesignSpecs are the results of CreateLinearRebarDesignSpec or
        /// CreateCircularRebarDesignSpec.
        /// </summary>
        INbrCrossSectionDesignSpec CreateCrossSectionDesignSpec(List<INbrRebarDesignSpec> rebarDesignSpecs, INbrIndividualRebarSection transverseBarTypeX, INbrIndividualRebarSection transverseBarTypeY, TransverseRebarType rebarType);

        INbrFrameData CreateFrameData();

        /// <summary>
        /// Each span spec comes from CreateSpanDesignSpec, which pairs one span with a default
        /// cross-section spec.
        /// </summary>
        INbrFrameDesignSpec CreateFrameDesignSpec(INbrFrame frame, IEnumerable<INbrSpanDesignSpec> spanDesignSpecs);

        INbrFrameForce CreateFrameForce(string name, bool areConsistentAlongFrame, IEnumerable<INbrSpanForce> spanForces);

        /// <summary>
        /// Pairs frame forces with the design rules they are checked under. CreateSectionForceSet
        /// does the same for single cross-sections.
        /// </summary>
        INbrFrameForceSet CreateFrameForceSet(string name, IEnumerable<INbrFrameForce> forces, IEnumerable<DesignRule> designRules);

        /// <summary>
        /// Takes the same parameter types as CreateRebarType.
        /// </summary>
        INbrIndividualRebarSection CreateIndividualRebarSection(double As, INbrRebarMaterial rebarMaterial, BarCoating barCoating, RebarSurfaceType barType);

        /// <summary>
        /// Places the bars along the segment from startPoint to endPoint.
        /// CreateCircularRebarDesignSpec instead places them on an arc set by a center point,
        /// radius, start angle and sweep angle.
        /// </summary>
        INbrRebarDesignSpec CreateLinearRebarDesignSpec(INbrConcreteSection concreteSection, IPoint2D startPoint, IPoint2D endPoint, List<double> fixedBarLocationRatios, LateralOffset lateralOffset, Offset endOffset, int maxNumLayers, bool skipStartBar, bool skipEndBar, BarPosition barPosition, List<INbrIndividualRebarSection> rebarTypes, List<double> minCenterSpacings, List<double> maxCenterSpacings, int minNumBars, List<DesignOption> designOptions, int designGroup);

        /// <summary>
        /// Uses a single concreteSection for the whole stretch from startSpanRatio to endSpanRatio.
        /// </summary>
        INbrSpan CreatePrismaticSpan(INbrConcreteSection concreteSection, double startSpanRatio, double endSpanRatio, int numDivisions, INbrSpanSegmentData ssd, INbrSpanData sd);

        INbrRebarDesignSpec CreateCircularRebarDesignSpec(INbrConcreteSection concreteSection, IPoint2D centerPoint, double radius, double startAngle, double sweepAngle, List<double> fixedBarLocationRatios, Offset offset, bool skipStartBar, bool skipEndBar, BarPosition barPosition, List<INbrIndividualRebarSection> rebarTypes, List<double> minCenterSpacings, List<double> maxCenterSpacings, int minNumBars, List<DesignOption> designOptions, int designGroup);

        INbrRebarMaterial CreateRebarMaterial(double fy, double Es);

        INbrRebarSection CreateRebarSection(List<INbrRebarSectionComponent> components, INbrIndividualRebarSection transverseRebarMaterialX, INbrIndividualRebarSection transverseRebarMaterialY, List<double> AsvDensityX, List<double> AsvDensityY, double shearMaxSpacingX, double shearMaxSpacingY, List<TransverseRebarType> transverseTypeX, List<TransverseRebarType> transverseTypeY);

        /// <summary>
        /// Takes the same pair of inputs as INbrRebarSection.WithOtherRebarAdded.
        /// </summary>
        INbrRebarSection AddRebarSections(INbrRebarSection rebarSection, INbrRebarSection anotherRebar);

        /// <summary>
        /// AsDevTension and AsRaw are the two areas that DevelopmentType.Tension and
        /// DevelopmentType.Raw refer to.
        /// </summary>
        INbrRebarSectionComponent CreateRebarSectionComponent(ICurve2D reinforcedGeometric, List<double> fixedBarLocation, double AsDevTension, double AsRaw, INbrIndividualRebarSection rebarType, BarPosition barPosition);

        INbrIndividualRebarSection CreateRebarType(double unitAs, INbrRebarMaterial rebarMaterial, BarCoating barCoating, RebarSurfaceType barType);

        INbrCrossSectionForce CreateSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, double My, double Vx, double Tz, LoadingType loadingType);

        INbrCrossSectionForceSet CreateSectionForceSet(string name, IEnumerable<INbrCrossSectionForce> forces, IEnumerable<DesignRule> designRules);

        INbrSpanData CreateSpanData(double spanLength, bool supportedAtStart, bool supportedAtEnd, double supportLengthStart, double supportLengthEnd, double transverseSupportWidthStart, double transverseSupportWidthEnd, bool isStartSpan, bool isEndSpan);

        INbrSpanSegmentData CreateSpanSegmentData(MemberType memberType, ExposureType exposureType);

        /// <summary>
        /// sectionForces and spanRatios are passed as separate sequences. INbrSpanForce exposes
        /// both and can look up a force by span ratio.
        /// </summary>
        INbrSpanForce CreateSpanForce(string name, bool areConsistentAlongSpan, IEnumerable<INbrCrossSectionForce> sectionForces, IEnumerable<double> spanRatios);

        INbrSpanDesignSpec CreateSpanDesignSpec(INbrSpan span, INbrCrossSectionDesignSpec defaultSpec);

        INbrCrossSectionForce CreateUniaxialSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, LoadingType loadingType);

        /// <summary>
        /// fixedRebar is passed alongside the designSpec. The returned design carries its own
        /// Errors and Warnings lists.
        /// </summary>
        INbrCrossSectionDesign Design(IEnumerable<NbrCriterion> criteria, INbrConcreteSection concreteSection, INbrRebarSection fixedRebar, IEnumerable<INbrCrossSectionForceSet> forceSets, INbrCrossSectionDesignSpec designSpec, double spanRatio);

        INbrFrameDesign Design(IEnumerable<NbrCriterion> criteria, INbrFrame frame, INbrFrameDesign fixedRebar, IEnumerable<INbrFrameForceSet> forceSets, INbrFrameDesignSpec designSpec);

        /// <summary>
        /// Details a frame design into the bars laid over each span, from the peak designs at the
        /// supports and mid-span and the frame forces.
        /// </summary>
        INbrFrameDesign Detail(INbrFrame frame, INbrFrameDesign frameRebar, IEnumerable<INbrFrameForce> frameForces, INbrFrameDesignSpec designSpec);

        void SetCurrentUnitSystem(UnitSystemSpec unitSystem);
    }
}
