using System;
using System.Collections.Generic;
using Bentley.Structural.UnitsApi1;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.ConcreteDesignCore;
using System.Linq;

namespace Bentley.Structural.Nbr6118_07
{
    using DesignerHelper = Bentley.Structural.ConcreteDesignCore.DesignerHelper
        <NbrIndividualRebarDesign
        , NbrIndividualRebarGroup
        , NbrIndividualRebarGeometry
        , NbrTransverseRebarZone
        , IInternalNbrFrameDesigner
        , NbrFrameDesign
        , NbrSpanDesign
        , NbrSpanDesignSpec
        , NbrTempSpanDesignSpecData
        , NbrFrameAnalysis
        , NbrSpanAnalysis
        , NbrFrameForceSet
        , NbrFrameForce
        , NbrFrame
        , NbrSpan
        , NbrSpanSegment
        , NbrFrameDesignSpec
        , NbrTempFrameDesignSpecData
        , NbrCrossSectionDesigner
        , NbrCrossSectionDesign
        , NbrCrossSectionAnalysis
        , NbrCrossSectionDesignRuleAnalysis
        , NbrCrossSectionForceSet
        , NbrCrossSectionForce
        , NbrConcreteSection
        , NbrConcreteSectionComponent
        , NbrConcreteSectionProperties
        , NbrConcreteMaterial
        , NbrRebarSection
        , NbrRebarSectionComponent
        , NbrIndividualRebarSection
        , NbrRebarMaterial
        , NbrCrossSectionDesignSpec
        , NbrTempCrossSectionDesignSpecData
        , IInternalNbrRebarDesignSpec
        , NbrTempRebarDesignSpecData
        , INbrDesignFunction
        , NbrCode
        , NbrBendingInfo
        , NbrError
        , NbrWarning
        , NbrCriterion
        , NbrCriteria
        , BarPosition
        , NbrSpanSegmentData
        , NbrSpanData
        , NbrFrameData
        , NbrAnalysisResult
        , NbrResultName
        , StressStrainCurveType
        , DesignRule
        , NbrShapeType
        , HookType
        >;

    /// <summary>
    /// Performs calculations for the NBR 6118 code.  Used to create the NBR objects.
    /// </summary>
    /// <remarks>
    /// Note: All symbols and terminology in the comments are from the NBR spec's,
    /// NBR 6118 Section 19.
    /// </remarks>
    internal class NbrCalculator : Calculator
        <NbrCrossSectionDesigner
        , NbrCrossSectionDesign
        , NbrCrossSectionAnalysis
        , NbrCrossSectionDesignRuleAnalysis
        , NbrAnalysisResult
        , NbrConcreteSection
        , NbrConcreteSectionComponent
        , NbrConcreteSectionProperties
        , NbrRebarSection
        , NbrRebarSectionComponent
        , NbrIndividualRebarSection
        , NbrCrossSectionForce
        , NbrCrossSectionForceSet
        , NbrCrossSectionDesignSpec
        , NbrTempCrossSectionDesignSpecData
        , IInternalNbrRebarDesignSpec
        , NbrTempRebarDesignSpecData
        , BarPosition
        , NbrSpanSegmentData
        , NbrSpanData
        , NbrFrameData
        , NbrError
        , NbrWarning
        , NbrCriterion
        , NbrCriteria
        , NbrResultName
        , StressStrainCurveType
        , DesignRule
        , NbrShapeType
        >
        , INbrCalculator
    {
        #region INbrCalculator Members

        /// <summary>
        /// Create a concrete material
        /// </summary>
        public INbrConcreteMaterial CreateConcreteMaterial(double fc, double Wc, double maxAggregateSize)
        {
            // Ec is derived from fc with the code's secant modulus. Use the other overload to
            // supply Ec directly.
            double elasticModulus = NbrCode.SecantModulusOfElasticity(fc);

            // The constructor takes Wc before fc, which is the reverse of this method's parameter
            // order.
            return new NbrConcreteMaterial(Wc, fc, elasticModulus, maxAggregateSize);
        }

        /// <summary>
        /// Create a concrete material
        /// </summary>
        public INbrConcreteMaterial CreateConcreteMaterial(double fc, double Ec, double Wc, double maxAggregateSize)
        {
            return new NbrConcreteMaterial(Wc, fc, Ec, maxAggregateSize);
        }

        /// <summary>
        /// Create frame data used in the dynamics section of the NBR code
        /// </summary>
        public INbrFrameData CreateFrameData()
        {
            return new NbrFrameData();
        }        

        /// <summary>
        /// Create a frame design spec.
        /// </summary>
        public INbrFrameDesignSpec CreateFrameDesignSpec(INbrFrame frame, IEnumerable<INbrSpanDesignSpec> spanDesignSpecs)
        {
            // The frame argument is not used. Only the span specs define the frame spec.
            return new NbrFrameDesignSpec(spanDesignSpecs.ToList().Cast());
        }

        /// <summary>
        /// Create a rebar material.
        /// </summary>
        public INbrRebarMaterial CreateRebarMaterial(double fy, double Es)
        {
            return new NbrRebarMaterial(fy, Es);
        }

        /// <summary>
        /// Create a rebar type.
        /// </summary>
        public INbrIndividualRebarSection CreateIndividualRebarSection(double As, INbrRebarMaterial rebarMaterial, BarCoating barCoating, RebarSurfaceType barType)
        {
            // The same construction as CreateRebarType. Both overloads build an
            // NbrIndividualRebarSection from the same arguments.
            return new NbrIndividualRebarSection(As, rebarMaterial.Cast(), barCoating, barType);
        }

        /// <summary>
        /// Create frame span properties contains information about a span that can't define a section.
        /// </summary>
        public INbrSpanSegmentData CreateSpanSegmentData(MemberType memberType, ExposureType exposureType)
        {
            return new NbrSpanSegmentData(memberType, exposureType);
        }

        /// <summary>
        /// Create span data.
        /// </summary>
        public INbrSpanData CreateSpanData(
              double spanLength
            , bool supportedAtStart
            , bool supportedAtEnd
            , double supportLengthStart
            , double supportLengthEnd
            , double transverseSupportWidthStart
            , double transverseSupportWidthEnd
            , bool isStartSpan
            , bool isEndSpan)
        {
            return new NbrSpanData(spanLength, supportedAtStart, supportedAtEnd, supportLengthStart, supportLengthEnd, transverseSupportWidthStart, transverseSupportWidthEnd, isStartSpan, isEndSpan);
        }

        /// <summary>
        /// Create a concrete section component
        /// </summary>
        public INbrConcreteSectionComponent CreateConcreteSectionComponent(IShape2D componentShape, INbrConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore)
        {
            return new NbrConcreteSectionComponent(componentShape, concrete.Cast(), shearCoreX, shearCoreY, torsionCore);
        }

        /// <summary>
        /// Create a concrete section.
        /// </summary>
        public INbrConcreteSection CreateConcreteSection(IShape2D shape, INbrConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore, double topCover, double bottomCover, double leftCover, double rightCover, INbrSpanSegmentData spanSegmentData, INbrSpanData spanData, INbrFrameData frameData, NbrShapeType shapeType)
        {
            // The whole shape becomes a single component. Use the list overload for
            // multi-component sections.
            NbrConcreteSectionComponent component = new NbrConcreteSectionComponent(shape, concrete.Cast(), shearCoreX, shearCoreY, torsionCore);
            // Covers are passed in left, right, top, bottom order, which differs from this
            // method's top, bottom, left, right parameters.
            return new NbrConcreteSection(component, leftCover, rightCover, topCover, bottomCover, spanSegmentData.Cast(), spanData.Cast(), frameData.Cast(), shapeType);
        }

        /// <summary>
        /// Create a concrete section.
        /// </summary>
        public INbrConcreteSection CreateConcreteSection(List<INbrConcreteSectionComponent> components, double topCover, double bottomCover, double leftCover, double rightCover, INbrSpanSegmentData spanSegmentData, INbrSpanData spanData, INbrFrameData frameData, NbrShapeType shapeType)
        {
            return new NbrConcreteSection(components.Cast(), leftCover, rightCover, topCover, bottomCover, spanSegmentData.Cast(), spanData.Cast(), frameData.Cast(), shapeType);
        }

        /// <summary>
        /// Create a span.  
        /// </summary>
        public INbrSpan CreatePrismaticSpan(INbrConcreteSection concreteSection, double startSpanRatio, double endSpanRatio, int numDivisions, INbrSpanSegmentData ssd, INbrSpanData sd)
        {
            // A prismatic span has exactly one segment, covering startSpanRatio to endSpanRatio.
            NbrSpanSegment[] ss =
                    {
                new NbrSpanSegment(concreteSection.Cast(), startSpanRatio, endSpanRatio, numDivisions, ssd.Cast())
                    };

            return new NbrSpan(ss, sd.Cast());

        }

        /// <summary>
        /// Create a frame.
        /// </summary>
        public INbrFrame CreateFrame(IEnumerable<INbrSpan> spans, INbrFrameData fd)
        {
            return new NbrFrame(spans.ToList().Cast(), fd.Cast());
        }

        /// <summary>
        /// Create one or more section forces at the same location.
        /// </summary>
        public INbrFrameForce CreateFrameForce(string name, bool areConsistentAlongFrame, IEnumerable<INbrSpanForce> spanForces)
        {
            return new NbrFrameForce(name, spanForces.ToList().Cast(), areConsistentAlongFrame);
        }

        /// <summary>
        /// Create a set of one or more forces.
        /// </summary>
        public INbrFrameForceSet CreateFrameForceSet(string name, IEnumerable<INbrFrameForce> forces, IEnumerable<DesignRule> designRules)
        {
            return new NbrFrameForceSet(name, forces.ToList().Cast(), designRules);
        }

        /// <summary>
        /// Create a rebar section.
        /// </summary>
        public INbrRebarSection CreateRebarSection(List<INbrRebarSectionComponent> components, INbrIndividualRebarSection transverseRebarMaterialX, INbrIndividualRebarSection transverseRebarMaterialY, List<double> AsvDensityX, List<double> AsvDensityY, double shearMaxSpacingX, double shearMaxSpacingY, List<TransverseRebarType> transverseTypeX, List<TransverseRebarType> transverseTypeY)
        {
            return new NbrRebarSection(components.Cast(), transverseRebarMaterialX.Cast(), transverseRebarMaterialY.Cast(), AsvDensityX, AsvDensityY, shearMaxSpacingX, shearMaxSpacingY, transverseTypeX.Cast(), transverseTypeY.Cast());
        }

        /// <summary>
        /// Add two rebar sections together.
        /// </summary>
        /// <remarks>
        /// No original instances are modified.  The rebar is used for defining the fixed rebar in a section.
        /// </remarks>
        public INbrRebarSection AddRebarSections(INbrRebarSection rebarSection, INbrRebarSection anotherRebar)
        {
            // Returns a new combined section and leaves both inputs unchanged.
            return rebarSection.Cast().WithOtherRebarAdded(anotherRebar.Cast());
        }

        /// <summary>
        /// Create rebar section component using the "standard" input.  
        /// </summary>
        /// <remarks>
        /// This method will skip bars that will not fit at least 1 per layer in the section.
        /// </remarks>
        public INbrRebarSectionComponent CreateRebarSectionComponent(ICurve2D reinforcedGeometric, List<double> fixedBarLocation, double AsDevTension, double AsRaw, INbrIndividualRebarSection rebarType, BarPosition barPosition)
        {
            bool skipStart = false;
            bool skipEnd = false;
            // On a closed curve (tolerance 0.01) the end bar would sit on the start bar, so the
            // end bar is skipped to avoid a duplicate.
            if (reinforcedGeometric.IsClosed(0.01, 0.0))
            {
                skipEnd = true;
            }

            // Both area values are tagged as user criteria. fixedBarLocation is not used here.
            return new NbrRebarSectionComponent(reinforcedGeometric, AsDevTension, new NbrCriteria(NbrCriterion.cUser), AsRaw, new NbrCriteria(NbrCriterion.cUser), rebarType.Cast(), barPosition, null, 0, double.PositiveInfinity, skipStart, skipEnd, null, false);
        }

        /// <summary>
        /// Create a rebar type.
        /// </summary>
        public INbrIndividualRebarSection CreateRebarType(double unitAs, INbrRebarMaterial rebarMaterial, BarCoating barCoating, RebarSurfaceType barType)
        {
            return new NbrIndividualRebarSection(unitAs, rebarMaterial.Cast(), barCoating, barType);
        }

        /// <summary>
        /// Create a linear rebar design spec.
        /// </summary>
        public INbrRebarDesignSpec CreateLinearRebarDesignSpec(INbrConcreteSection concreteSection, IPoint2D startPoint, IPoint2D endPoint, List<double> fixedBarLocationRatios, LateralOffset lateralOffset, Offset endOffset, int maxNumLayers, bool skipStartBar, bool skipEndBar, BarPosition barPosition, List<INbrIndividualRebarSection> rebarTypes, List<double> minCenterSpacings, List<double> maxCenterSpacings, int minNumBars, List<DesignOption> designOptions, int designGroup)
        {
            // concreteSection is not passed on, so the spec does not depend on the section it was
            // requested for.
            return new NbrLinearRebarDesignSpec(startPoint, endPoint, fixedBarLocationRatios, lateralOffset, endOffset, maxNumLayers, skipStartBar, skipEndBar, barPosition, rebarTypes.Cast(), minCenterSpacings, maxCenterSpacings, minNumBars, designOptions, designGroup);
        }

        /// <summary>
        /// Create a circular rebar design spec.
        /// </summary>
        public INbrRebarDesignSpec CreateCircularRebarDesignSpec(INbrConcreteSection concreteSection, IPoint2D centerPoint, double radius, double startAngle, double sweepAngle, List<double> fixedBarLocationRatios, Offset offset, bool skipStartBar, bool skipEndBar, BarPosition barPosition, List<INbrIndividualRebarSection> rebarTypes, List<double> minCenterSpacings, List<double> maxCenterSpacings, int minNumBars, List<DesignOption> designOptions, int designGroup)
        {
            // As for the linear spec, concreteSection is not used.
            return new NbrCircularRebarDesignSpec(centerPoint, radius, startAngle, sweepAngle, fixedBarLocationRatios, offset, skipStartBar, skipEndBar, barPosition, rebarTypes.Cast(), minCenterSpacings, maxCenterSpacings, minNumBars, designOptions, designGroup);
        }

        /// <summary>
        /// Create a cross section design spec.
        /// </summary>
        public INbrCrossSectionDesignSpec CreateCrossSectionDesignSpec(List<INbrRebarDesignSpec> rebarDesignSpecs, INbrIndividualRebarSection transverseBarTypeX, INbrIndividualRebarSection transverseBarTypeY, TransverseRebarType barType)
        {
            NbrCrossSectionDesignSpec crossSectionDesignSpec = new NbrCrossSectionDesignSpec(transverseBarTypeX.Cast(), transverseBarTypeY.Cast(), barType);

            foreach (INbrRebarDesignSpec rebarDesignSpec in rebarDesignSpecs)
            {
                crossSectionDesignSpec.AddRebarDesignSpec(rebarDesignSpec.Cast());
            }

            // Must come after all rebar specs are added. Specs added after this call may not be
            // taken into account.
            crossSectionDesignSpec.FinishedBuilding();

            return crossSectionDesignSpec;
        }

        /// <summary>
        /// Create a uniaxial section force.
        /// </summary>
        public INbrCrossSectionForce CreateUniaxialSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, LoadingType loadingType)
        {
            // A uniaxial force sets My, Vx and Tz to zero.
            return CreateSectionForce(name, forceLocation, Pz, Mx, Vy, 0, 0, 0, loadingType);
        }

        /// <summary>
        /// Create a biaxial section force.
        /// </summary>
        public INbrCrossSectionForce CreateBiaxialSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, double My, double Vx, LoadingType loadingType)
        {
            // Torsion Tz is zero for a biaxial force.
            return CreateSectionForce(name, forceLocation, Pz, Mx, Vy, My, Vx, 0, loadingType);
        }

        /// <summary>
        /// Create a biaxial section force.
        /// </summary>
        public INbrCrossSectionForce CreateSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, double My, double Vx, double Tz, LoadingType loadingType)
        {
            // The constructor takes My before Vy, which differs from this method's argument order.
            return new NbrCrossSectionForce(name, forceLocation, Pz, Mx, My, Vy, Vx, Tz, loadingType);
        }        
        
        /// <summary>
        /// Create a NbrSpanForce.  NbrSpanForce are used to define forces along one span.
        /// </summary>
        public INbrSpanForce CreateSpanForce(string name, bool areConsistentAlongSpan, IEnumerable<INbrCrossSectionForce> sectionForces, IEnumerable<double> spanRatios)
        {
            return new NbrSpanForce(name, areConsistentAlongSpan, sectionForces.ToList().Cast(), spanRatios);
        }        

        /// <summary>
        /// Create a NbrSpanDesignSpec.  NbrSpanDesignSpec are used to define variations in the section design within a single span.
        /// </summary>
        public INbrSpanDesignSpec CreateSpanDesignSpec(INbrSpan span, INbrCrossSectionDesignSpec defaultSpec)
        {
            return new NbrSpanDesignSpec(span.Cast(), defaultSpec.Cast());
        }        

        /// <summary>
        /// Create a new NbrCrossSectionForceSet instance
        /// </summary>
        public INbrCrossSectionForceSet CreateSectionForceSet(string name, IEnumerable<INbrCrossSectionForce> forces, IEnumerable<DesignRule> designRules)
        {
            return new NbrCrossSectionForceSet(name, forces.ToList().Cast(), designRules);
        }        
                
        /// <summary>
        /// Compute a cross section design by computing the reinforcing required to meet the requested criteria.
        /// </summary>
        /// <remarks>
        /// Sets the HasBeenDesigned flag to true.  Clears any previous errors and warnings.
        /// For each criteria in the criteria collection, the Design method will compute a cross section rebar design that meets the requested criteria.
        /// If a request design isn't available for a criteria (i.e. this Calculator doesn't have the designer required for a criteria), 
        /// then it will be skipped.
        /// The minimum error criteria is recorded.
        /// 
        /// The active rebar design will be compute for the requested concrete section, design spec, and the passed in span ratio.  Each of the force sets will
        /// then be analyzed to determine how they interact with the actual rebar generated by the Design method.
        /// </remarks>
        public INbrCrossSectionDesign Design(IEnumerable<NbrCriterion> criteria, INbrConcreteSection concreteSection, INbrRebarSection fixedRebar, IEnumerable<INbrCrossSectionForceSet> forceSets, INbrCrossSectionDesignSpec designSpec, double spanRatio)
        {
            // criteria is enumerated twice, once here and once in the loop. A lazy sequence may be
            // evaluated more than once.
            List<NbrCrossSectionDesigner> designers = new List<NbrCrossSectionDesigner>(criteria.Count());

            foreach (NbrCriterion criterion in criteria)
            {
                // The catalog may return null for a criterion with no designer. Those entries are
                // removed below, so that criterion is skipped silently.
                designers.Add(NbrCrossSectionDesignerCatalog.GetDesigner(criterion));
            }

            // Removing nulls means an empty or fully unsupported criteria list reaches
            // DesignerHelper with no designers at all.
            designers.RemoveAll(delegate (NbrCrossSectionDesigner x) { return x == null; });

            return DesignerHelper.Design(designers, concreteSection.Cast(), fixedRebar.Cast(), forceSets.ToList().Cast(), designSpec.Cast(), spanRatio);
        }

        /// <summary>
        /// Detail a frame design.
        /// </summary>
        public INbrFrameDesign Detail(INbrFrame frame, INbrFrameDesign frameRebar, IEnumerable<INbrFrameForce> frameForces, INbrFrameDesignSpec designSpec)
        {
            NbrFrameDetailer frameDetailer = new NbrFrameDetailer();
            return frameDetailer.Detail(frame.Cast(), frameRebar.Cast(), frameForces.ToList().Cast(), designSpec.Cast());
        }

        /// <summary>
        /// Compute a frame design by computing the reinforcing required to meet the requested criteria.
        /// </summary>
        /// <remarks>
        /// Sets the HasBeenDesigned flag to true.  Clears any previous errors and warnings.
        /// For each criteria in the criteria collection, the Design method will compute a frame rebar design that meets the requested criteria.
        /// If a request design isn't available for a criteria (i.e. this Calculator doesn't have the designer required for a criteria), 
        /// then it will be skipped.
        /// The minimum error criteria is recorded.
        /// 
        /// Each of the force sets will then be analyzed to determine how they interact with the actual rebar generated by the Design method.
        /// </remarks>
        public INbrFrameDesign Design(IEnumerable<NbrCriterion> criteria, INbrFrame frame, INbrFrameDesign fixedRebar, IEnumerable<INbrFrameForceSet> forceSets, INbrFrameDesignSpec designSpec)
        {
            List<IInternalNbrFrameDesigner> designers = new List<IInternalNbrFrameDesigner>(criteria.Count());

            foreach (NbrCriterion criterion in criteria)
            {
                // Frame designers come from a separate catalog from the cross section designers,
                // so support can differ per criterion.
                designers.Add(NbrFrameDesignerCatalog.GetDesigner(criterion));
            }

            // Unsupported criteria are dropped here, the same way as in the cross section Design.
            designers.RemoveAll(delegate (IInternalNbrFrameDesigner x) { return x == null; });

            return DesignerHelper.Design(designers, frame.Cast(), fixedRebar.Cast(), forceSets.ToList().Cast(), designSpec.Cast());
        }

        /// <summary>
        /// Perform a frame analysis.
        /// </summary>
        public INbrFrameAnalysis Analyze(IEnumerable<NbrCriterion> criteria, INbrFrame frame, INbrFrameDesign rebar, IEnumerable<INbrFrameForceSet> forceSets, bool includeEquations)
        {
            List<IInternalNbrFrameDesigner> designers = new List<IInternalNbrFrameDesigner>(criteria.Count());

            foreach (NbrCriterion criterion in criteria)
            {
                designers.Add(NbrFrameDesignerCatalog.GetDesigner(criterion));
            }

            // Criteria with no frame designer produce no analysis results rather than an error.
            designers.RemoveAll(delegate (IInternalNbrFrameDesigner x) { return x == null; });

            return DesignerHelper.Analyze(designers, frame.Cast(), rebar.Cast(), forceSets.ToList().Cast(), includeEquations);
        }

        /// <summary>
        /// Compute the section analysis for a given spanRatio.
        /// </summary>
        public INbrCrossSectionAnalysis Analyze(IEnumerable<NbrCriterion> criteria, INbrConcreteSection concreteSection, INbrRebarSection rebar, IEnumerable<INbrCrossSectionForceSet> forceSets, double spanRatio, bool includeEquations)
        {
            List<NbrCrossSectionDesigner> designers = new List<NbrCrossSectionDesigner>(criteria.Count());

            foreach (NbrCriterion criterion in criteria)
            {
                designers.Add(NbrCrossSectionDesignerCatalog.GetDesigner(criterion));
            }

            // Criteria with no section designer are dropped, so they do not appear in the
            // analysis.
            designers.RemoveAll(delegate (NbrCrossSectionDesigner x) { return x == null; });

            return DesignerHelper.Analyze(designers, concreteSection.Cast(), rebar.Cast(), forceSets.ToList().Cast(), spanRatio, includeEquations);
        }
        #endregion

        #region INbrCalculator Members

        /// <summary>
        /// Compute how much tension development length would be required to develop the provided rebar if reduced to AsRequired".
        /// </summary>
        /// <param name="hookType">Rebar hook type</param>
        /// <remarks>
        /// This method computes "Ld ajust" from section 9.2.2.3 a, b, and c.  The equation for Ld comes from NBR section 9.2.2.2I.
        /// </remarks>
        public double TensionDevelopmentLength(HookType hookType, INbrConcreteSection concreteSection, INbrRebarSection rebarSection, INbrRebarSectionComponent rebarSectionComponent, int barIndex, double AsRequiredToProvidedRatio)
        {
            // hookType is passed on as its integer value.
            return NbrCode.Instance().TensionDevelopmentLength((int)hookType, concreteSection.Cast(), rebarSection.Cast(), rebarSectionComponent.Cast(), barIndex, AsRequiredToProvidedRatio);            
        }

        #endregion

        #region INbrCalculator Members

        void INbrCalculator.SetCurrentUnitSystem(UnitSystemSpec us)
        {
            // Explicit interface member that forwards to the base unit handling. It does not reach
            // the biaxial singleton, which read the units once when it was built.
            base.SetCurrentUnitSystem(us);
        }       
        #endregion
    }
}
