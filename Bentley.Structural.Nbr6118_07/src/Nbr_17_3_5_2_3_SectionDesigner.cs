/*
 * Works out and checks skin reinforcement on the side faces of a concrete section, once for each
 * axis whose shear-core depth exceeds 600 mm. For each such axis the shear core is found,
 * perimeter edges running within about 45 degrees of the face direction are clipped to the core,
 * and the longitudinal bars and rebar design specs running the same way are picked out. Each face
 * then collects the bar area and bar count found beside it by probing across the section from the
 * face's ends. Design tops up any face short of its share of a 0.001 area ratio or of one bar per
 * 200 mm, using the first spec that reaches that face. Analysis reports the total area ratio and
 * the widest bar spacing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    // emphasis is on 'minimum' because the resulting design is dependent on the fixed rebar, which is iterated upon
    internal class Nbr_17_3_5_2_3_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_17_3_5_2_3_SectionDesigner()
            : base(NbrCriterion.c17_3_5_2_3, 1, DesignRule.MinimumDesign)
        {

        }

        /// <summary>
        /// Bending about the x axis reads the ShearCoreY subsection and its y extent; bending about
        /// the y axis reads ShearCoreX and its x extent. The test is strict, so a core exactly 600
        /// mm deep needs no skin bars.
        /// </summary>
        private bool RequiresSkinReinforcement(NbrConcreteSection concreteSection, bool aboutXAxis)
        {
            NbrConcreteSection subSec = aboutXAxis ? concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY)) : concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            NbrConcreteSectionProperties properties = SC.Cast(subSec.SectionProperties);
            double sectionDim = aboutXAxis ? properties.MaxY - properties.MinY : properties.MaxX - properties.MinX;

            return sectionDim > 600 * NbrUnits.Millimeter;
        }

        private List<ILineSegment2D> ApplicableSideFaces(NbrConcreteSection concreteSection, bool aboutXAxis, IShape2D reinforcedRegion)
        {
            // Returns the parts of the section's side faces that lie inside reinforcedRegion; a
            // null or componentless section gives an empty list, and the callers' per-face loops
            // then do nothing.
            if (concreteSection == null || concreteSection.ComponentCount == 0)
                return new List<ILineSegment2D>(0);

            IShape2D sectionShape = concreteSection.SectionShape;
            IBoundingBox2D bBox = sectionShape.BoundingBox();
            // The first surface's perimeter is turned into straight segments with a tolerance of
            // one twentieth of the smaller bounding-box side, e.g. 20 mm for a 400 x 900 mm
            // section, so every edge can be tested by direction.
            double lineTol = Math.Min(bBox.Width(), bBox.Height()) / 20;
            IPolyline2D sectionPerimeter = sectionShape.Surface(0).Perimeter.ToPolyline(lineTol);

            // About the x axis the faces of interest run along y; about the y axis they run along
            // x.
            IVector2D sectionDir = aboutXAxis ? Create.Vector2D(0, 1) : Create.Vector2D(1, 0);

            List<ILineSegment2D> applicableSideFaces = new List<ILineSegment2D>(10);
            for (int i = 0; i < sectionPerimeter.SegmentCount; ++i)
            {
                ILineSegment2D segment = sectionPerimeter.Segment(i);
                // An edge counts as a side face when the cosine of its angle to that direction
                // exceeds 0.707, i.e. within about 45 degrees; a vertical edge gives 1 and passes
                // when bending about x, a horizontal one gives 0 and fails.
                if (Math.Abs(segment.UnitVector().DotProduct(sectionDir.UnitVector())) > 0.707)
                {
                    // Only the pieces of the edge inside the region are kept, so one edge can
                    // yield several faces; a null result skips the edge.
                    IList<ICurve2D> curveIntersections = reinforcedRegion.IntersectionCurves(segment);
                    if (curveIntersections == null)
                        continue;
                    foreach (var curveIntersection in curveIntersections)
                    {
                        // The explicit cast throws InvalidCastException if an intersection is
                        // anything other than a line segment.
                        ILineSegment2D segmentInt = (ILineSegment2D)curveIntersection;// must by a line Segment
                        applicableSideFaces.Add(segmentInt);
                    }
                }
            }

            return applicableSideFaces;
        }

        /// <summary>
        /// Keeps the design specs whose reinforced curve touches the region and whose start-to-end
        /// chord runs within about 45 degrees of the face direction. Only the chord is tested, so a
        /// curved spec is judged by its end points. List order matters, because BasicDesign uses
        /// the first spec that reaches a face.
        /// </summary>
        private List<IInternalNbrRebarDesignSpec> ApplicableSideSpecs(NbrCrossSectionDesignSpec crossSectionSpec, bool aboutXAxis, IShape2D reinforcedRegion)
        {
            IVector2D sectionDir = aboutXAxis ? Create.Vector2D(0, 1) : Create.Vector2D(1, 0);

            List<IInternalNbrRebarDesignSpec> applicableSpecs = new List<IInternalNbrRebarDesignSpec>(2);
            int numRebarSpecs = crossSectionSpec.DesignSpecCount;
            for (int i = 0; i < numRebarSpecs; ++i)
            {
                IInternalNbrRebarDesignSpec rebarSpec = crossSectionSpec.RebarDesignSpecs()[i];
                ICurve2D specCurve = rebarSpec.ReinforcedGeometric;

                IList<ICurve2D> curveIntersections = reinforcedRegion.IntersectionCurves(specCurve);
                if (curveIntersections != null && curveIntersections.Count != 0)
                {
                    ILineSegment2D specSegment = Create.LineSegment2D(specCurve.StartPoint, specCurve.EndPoint);
                    if (Math.Abs(specSegment.UnitVector().DotProduct(sectionDir.UnitVector())) > 0.707)
                    {
                        applicableSpecs.Add(rebarSpec);
                    }
                }
            }
            return applicableSpecs;
        }

        /// <summary>
        /// Applies the same region test and 45-degree chord test to each existing longitudinal bar
        /// array, giving the arrays whose bars can count toward a face.
        /// </summary>
        private List<NbrRebarSectionComponent> ApplicableSideComponents(NbrRebarSection rebar, IShape2D reinforcedRegion, bool aboutXAxis)
        {
            IVector2D sectionDir = aboutXAxis ? Create.Vector2D(0, 1) : Create.Vector2D(1, 0);

            List<NbrRebarSectionComponent> applicableComponents = new List<NbrRebarSectionComponent>(2);
            int numComponents = rebar.LongitudinalBars.Count;
            for (int i = 0; i < numComponents; ++i)
            {
                NbrRebarSectionComponent barArray = SC.Cast(rebar.LongitudinalBars[i]);
                ICurve2D corner = barArray.ReinforcedGeometric;
                IList<ICurve2D> curveIntersections = reinforcedRegion.IntersectionCurves(corner);
                if (curveIntersections != null && curveIntersections.Count != 0)
                {
                    ILineSegment2D specSegment = Create.LineSegment2D(corner.StartPoint, corner.EndPoint);
                    if (Math.Abs(specSegment.UnitVector().DotProduct(sectionDir.UnitVector())) > 0.707)
                    {
                        applicableComponents.Add(barArray);
                    }
                }
            }
            return applicableComponents;
        }

        private bool CalcReinforcedGeometryForSideSegment(ILineSegment2D sideSegment, ICurve2D reinforcedGeometric, bool aboutXAxis, double maxSectionDimension, double searchWidth, out double reinforcedGeometricStartRatio, out double reinforcedGeometricEndRatio)
        {
            // Decides whether reinforcedGeometric runs beside sideSegment and, if so, which
            // fraction range of it lies alongside; both outputs stay 0 whenever false is returned.
            reinforcedGeometricStartRatio = 0;
            reinforcedGeometricEndRatio = 0;

            // The probe direction is perpendicular to the faces: along x when bending about x,
            // along y otherwise.
            IVector2D sectionDir = aboutXAxis ? Create.Vector2D(1, 0) : Create.Vector2D(0, 1);

            // Each probe passes through a face end and reaches maxSectionDimension either way, so
            // when given the section's largest dimension it crosses the whole section.
            ILineSegment2D lineNearStart = Create.LineSegment2D(sideSegment.StartPoint.Translated(sectionDir.Scaled(maxSectionDimension)), sideSegment.StartPoint.Translated(sectionDir.Scaled(-maxSectionDimension)));
            ILineSegment2D lineNearEnd = Create.LineSegment2D(sideSegment.EndPoint.Translated(sectionDir.Scaled(maxSectionDimension)), sideSegment.EndPoint.Translated(sectionDir.Scaled(-maxSectionDimension)));

            IList<IPoint2D> startIntersections = reinforcedGeometric.IntersectionPoints(lineNearStart);
            IList<IPoint2D> endIntersections = reinforcedGeometric.IntersectionPoints(lineNearEnd);

            // Both face ends must hit the curve; a curve that stops short of either end is not
            // treated as running alongside the face.
            if (startIntersections == null || startIntersections.Count == 0 || endIntersections == null || endIntersections.Count == 0)
                return false;

            // Only the first hit on each probe is used, and it must lie within searchWidth of the
            // face end, so a curve farther across the section is rejected.
            double startDist = startIntersections[0].Distance(sideSegment.StartPoint);
            double endDist = endIntersections[0].Distance(sideSegment.EndPoint);
            if (startDist <= searchWidth && endDist <= searchWidth)
            {
                double startRaw = reinforcedGeometric.FractionUnbounded(startIntersections[0]);//don't asssume the same side
                double endRaw = reinforcedGeometric.FractionUnbounded(endIntersections[0]);

                // The two fractions are ordered because the curve may run opposite to the face;
                // values within 0.001 of 0 or 1 are snapped to the exact curve ends.
                reinforcedGeometricStartRatio = Math.Min(startRaw, endRaw);
                reinforcedGeometricEndRatio = Math.Max(startRaw, endRaw);

                if (reinforcedGeometricStartRatio.ToleranceEquals(0, 0.001))
                    reinforcedGeometricStartRatio = 0;
                if (reinforcedGeometricEndRatio.ToleranceEquals(1, 0.001))
                    reinforcedGeometricEndRatio = 1;

                return true;
            }

            return false;

        }

        private NbrCrossSectionDesign BasicDesign(NbrConcreteSection concreteSection, NbrRebarSection rebarSection, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, bool aboutXAxis)
        {
            // Errors are collected per deficient face instead of being thrown, and are returned
            // with the design.
            List<NbrError> errors = new List<NbrError>();
            List<NbrWarning> warnings = new List<NbrWarning>();

            // determine the shear core
            NbrConcreteSection shearCore = aboutXAxis ? concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY)) : concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            IShape2D shearCoreShape = shearCore.SectionShape;
            // Used as the 200 mm bar spacing: it sets the required bar count, the missing-bar
            // shortfall and the spacing of new components.
            double maxSectionDimension = 200 * NbrUnits.Millimeter;
            // With no core shape there is nothing to design, so an empty design with no errors is
            // returned.
            if (shearCoreShape == null)
                return new NbrCrossSectionDesign(new NbrRebarSection(), errors, warnings);
            // When the core has no area, the whole section supplies the area and the core width
            // used below, but faces and bars are still clipped to the core shape.
            if (shearCore.SectionProperties.Ac <= 0)//the shear core is completely discontinuous
                shearCore = concreteSection;

            // groups for it
            List <ILineSegment2D> sideSegmentsAboutAxis = ApplicableSideFaces(concreteSection, aboutXAxis, shearCoreShape);
            List<IInternalNbrRebarDesignSpec> specsAboutAxis = ApplicableSideSpecs(designSpec, aboutXAxis, shearCoreShape);
            List<NbrRebarSectionComponent> componentsAboutAxis = ApplicableSideComponents(rebarSection, shearCoreShape, aboutXAxis);

            // constants for calculation
            double maxSectionDimensionAlongAxis = Math.Max(concreteSection.SectionShape.BoundingBox().Width(), concreteSection.SectionShape.BoundingBox().Height());
            double shearCoreDimensionAbAxis = aboutXAxis ? shearCore.SectionShape.BoundingBox().Width() : shearCore.SectionShape.BoundingBox().Height(); 
            // Bars count for a face only within a quarter of the core width measured across the
            // face, e.g. 100 mm for a 400 mm core.
            double searchWidthPerpendicularToAxis = shearCoreDimensionAbAxis / 4;

            List<NbrRebarSectionComponent> designComponents = new List<NbrRebarSectionComponent>();
            for (int i = 0; i < sideSegmentsAboutAxis.Count; ++i)
            {
                ILineSegment2D sideSegment = sideSegmentsAboutAxis[i];

                // The 0.001 minimum area ratio is shared equally among the faces, so with two
                // faces each needs 0.0005 of the core area.
                double targetRatio = 0.001 / sideSegmentsAboutAxis.Count;
                // Bars are needed at most every 200 mm along the face, plus one to close both ends;
                // a 900 mm face gives 5.5, compared against a bar count, so 6 bars satisfy it.
                double numRebarNeeded = sideSegment.Length() / maxSectionDimension + 1;

                double shrAs = 0;
                double numShrBars = 0;

                // Sums the area and bar count of every existing bar array found beside this face.
                foreach (var rebarComponent in componentsAboutAxis)
                {
                    IReadOnlyList<IPoint2D> barLocations = rebarComponent.BarLocations();
                    if (barLocations.Count == 0)
                        continue;
                    double doublyReinforcedFractionStart = rebarComponent.ReinforcedGeometric.FractionUnbounded(barLocations.First());
                    double doublyReinforcedFractionEnd = rebarComponent.ReinforcedGeometric.FractionUnbounded(barLocations.Last());
                    // The array's span from first to last bar is widened at each end by half its
                    // largest bar spacing, taken as a fraction of its length, so that probes at
                    // the face ends still hit it; e.g. 150 mm spacing on a 1500 mm curve adds
                    // 0.05.
                    double extension = rebarComponent.MaxCenterSpacing() / rebarComponent.ReinforcedGeometric.Length() / 2;//allow for two (or more) bars overlapping the start or end
                    ICurve2D localCurve = rebarComponent.ReinforcedGeometric.Portion(doublyReinforcedFractionStart - extension, doublyReinforcedFractionEnd + extension);
                    double startRatio, endRatio;
                    if (CalcReinforcedGeometryForSideSegment(sideSegment, localCurve, aboutXAxis, maxSectionDimensionAlongAxis,
                    searchWidthPerpendicularToAxis, out startRatio, out endRatio))
                    {                       
                        // Fractions found on the trimmed curve are mapped back onto the full
                        // curve, so area and bar count are read over the matching range of the
                        // original array.
                        double adjStartRatio = rebarComponent.ReinforcedGeometric.FractionBounded(localCurve.PointAtFraction(startRatio));
                        double adjEndRatio = rebarComponent.ReinforcedGeometric.FractionBounded(localCurve.PointAtFraction(endRatio));

                        if (adjStartRatio.ToleranceEquals(0, 0.001))
                            adjStartRatio = 0;
                        if (adjEndRatio.ToleranceEquals(1, 0.001))
                            adjEndRatio = 1;

                        // Area is counted with tension development over that range.
                        double component = rebarComponent.AsWithinRegion(adjStartRatio, adjEndRatio, SC.Cast(DevelopmentType.Tension));
                        int numComponentRebarBars = rebarComponent.NumBarLocationsWithinRegion(adjStartRatio, adjEndRatio);

                            shrAs += component;
                            numShrBars += numComponentRebarBars;
                    }
                }
                
                // A face passes only when both its share of the area ratio and its bar count are
                // met; e.g. a 900 mm face with 6 bars and enough area needs nothing, while 5 bars
                // trigger a top-up.
                double ratio = shrAs / shearCore.SectionProperties.Ac;
                if (ratio >= targetRatio && numShrBars >= numRebarNeeded)
                    continue;//rebar is good for this side face

                // otherwise the rebar is lacking. Find the bigger skin rebar element and add to it appropriately
                bool matchFound = false;
                // Specs are tried in list order, and the first one whose layout lines reach this
                // face receives all of the added steel.
                for (int j = 0; j < specsAboutAxis.Count; ++j)
                {
                    int origRebarIndex = designSpec.IndexForRebarDesignSpec(specsAboutAxis[j]);
                    NbrTempRebarDesignSpecData specData = designData.RebarDesignSpecData(origRebarIndex);
                    // Each current layout line of the spec is probed against the face, and matched
                    // lines widen one combined fraction range that starts empty, from 1 to 0.
                    List<ICurve2D> doublyReinforcedFractions = specsAboutAxis[j].CurrentLayoutGeometricLines(0, 1, specData);
                    double startRatioBest = 1;
                    double endRatioBest = 0;
                    var groupedIndices = new List<int>();
                    for (int k = 0; k < doublyReinforcedFractions.Count; ++k)
                    {
                        ICurve2D doublyReinforcedFraction = doublyReinforcedFractions[k];

                        double startRatio, endRatio;
                        if (CalcReinforcedGeometryForSideSegment(sideSegment, doublyReinforcedFraction, aboutXAxis, maxSectionDimensionAlongAxis,
                        searchWidthPerpendicularToAxis, out startRatio, out endRatio))
                        {
                            double adjStartRatio = specsAboutAxis[j].ReinforcedGeometric.FractionBounded(doublyReinforcedFraction.PointAtFraction(startRatio));
                            double adjEndRatio = specsAboutAxis[j].ReinforcedGeometric.FractionBounded(doublyReinforcedFraction.PointAtFraction(endRatio));

                            startRatioBest = Math.Min(startRatioBest, adjStartRatio);
                            endRatioBest = Math.Max(endRatioBest, adjEndRatio);

                            groupedIndices.Add(k);
                        }
                    }

                    // A spec with no layout line beside this face is skipped in favour of the
                    // next.
                    if (groupedIndices.Count == 0)
                        continue;//the bar does not match the size

                    // The amount needed is the larger of the area shortfall and the missing bar
                    // count times one current bar's area; e.g. a 900 mm face with 3 bars lacks 2.5
                    // bars, so it needs 2.5 unit areas unless the area gap is bigger.
                    double units = Math.Max((targetRatio - ratio) * shearCore.SectionProperties.Ac,0);
                    double minBarsSpacing = (sideSegment.Length() / maxSectionDimension + 1 - numShrBars) * specsAboutAxis[j].BarType(specData.CurrentBarIndex).UnitAs;// we want to start and end the bars on their normal spacing
                    units = Math.Max(units, minBarsSpacing);
                    units = Math.Max(units, 0);// just in case

                    // For example, 2 layout lines with only 1 beside this face double the amount
                    // requested.
                    double unitAdjustmentFactor = (double)doublyReinforcedFractions.Count / (double)groupedIndices.Count;// there are likely multiple bars. Assume we should add the same number of bars at the same relative position along the length

                    // The new component covers the combined fraction range at 200 mm spacing and
                    // is tagged with this criterion for both amounts.
                    designComponents.AddRange(specsAboutAxis[j].CreateRebarSectionComponent(units * unitAdjustmentFactor,
                            new NbrCriteria(NbrCriterion.c17_3_5_2_3), units * unitAdjustmentFactor, new NbrCriteria(NbrCriterion.c17_3_5_2_3), startRatioBest, endRatioBest, maxSectionDimension, specData, false));
                    matchFound = true;
                    break;
                }
                // Each deficient face that no spec reaches adds its own error, so several such
                // faces add several errors.
                if (!matchFound)//rebar is lacking, and no candidate exists to add to
                {
                    errors.Add(NbrError.NoSkinReinforcementDesignSpecError);
                }
            }

            // Only the newly created components are returned; the existing bars are not part of
            // this design.
            var designRebar = new NbrRebarSection(designComponents);
            return new NbrCrossSectionDesign(designRebar, errors, warnings);
        }

        /// <summary>
        /// Checks one axis and adds three results in both paths: the axis-specific area ratio, the
        /// total area, and the largest face bar spacing checked against 200 mm.
        /// </summary>
        private NbrCrossSectionDesignRuleAnalysis BasicAnalysis(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, bool aboutXAxis)
        {
            double totalAs = 0;
            double actualSpacing = 0;

            NbrCrossSectionDesignRuleAnalysis analysis = new NbrCrossSectionDesignRuleAnalysis();

            // nbr17.6.1, r, can be either 20 (from c17_3_5_2_3c) or 24 (from c17_3_5_2_6), but we'll use the more cautious min in both cases
            double _maxCSpacing = 200.0 * NbrUnits.Millimeter;
            // step 1. determine the shear core
            var resultName = (NbrResultName)(aboutXAxis ? 22 : 23);// yuck, switching to enum class would change too much of the library
            NbrConcreteSection shearCore = aboutXAxis ? concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY)) : concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            IShape2D shearCoreShape = shearCore.SectionShape;

            // Without a core shape, the results report zero provided values while keeping the 200
            // mm spacing limit.
            if (shearCoreShape == null)
            {
                NbrAnalysisResult result = new NbrAnalysisResult(0, 0, double.PositiveInfinity, Criterion, "");
                analysis.AddResult(resultName, result);
                NbrAnalysisResult noCoreAsResult = new NbrAnalysisResult(0, 0, double.PositiveInfinity, Criterion, "");
                analysis.AddResult(NbrResultName.As, noCoreAsResult);
                NbrAnalysisResult noCoreSpacingResult = new NbrAnalysisResult(0, double.NegativeInfinity, _maxCSpacing, Criterion, "");
                analysis.AddResult(NbrResultName.BarCenterSpacing, noCoreSpacingResult);
                analysis.FinishedBuilding();
                return analysis;
            }
            // When the core has no area, the whole section supplies the faces, the area and the
            // core width below.
            if (shearCore.SectionProperties.Ac <= 0)//the shear core is completely discontinuous
                shearCore = concreteSection;

            // step 2. get the groups for the shear core
            List<ILineSegment2D> sideSegmentsAboutAxis = ApplicableSideFaces(shearCore, aboutXAxis, shearCoreShape);
            List<NbrRebarSectionComponent> componentsAboutAxis = ApplicableSideComponents(rebar, shearCoreShape, aboutXAxis);

            // step 3. gather some constants
            double maxSectionDimensionAlongAxis = Math.Max(concreteSection.SectionShape.BoundingBox().Width(), concreteSection.SectionShape.BoundingBox().Height());
            double shearCoreDimensionAbAxis = aboutXAxis ? shearCore.SectionShape.BoundingBox().Width() : shearCore.SectionShape.BoundingBox().Height();
            double searchWidthPerpendicularToAxis = shearCoreDimensionAbAxis / 4;

            for (int i = 0; i < sideSegmentsAboutAxis.Count; ++i)
            {
                ILineSegment2D sideSegment = sideSegmentsAboutAxis[i];
                double shrAs = 0;
                double numShrBars = 0;

                // Area and bar count for each face are gathered the same way as in BasicDesign.
                foreach (var rebarComponent in componentsAboutAxis)
                {
                    IReadOnlyList<IPoint2D> barLocations = rebarComponent.BarLocations();
                    if (barLocations.Count == 0)
                        continue;
                    double doublyReinforcedFractionStart = rebarComponent.ReinforcedGeometric.FractionUnbounded(barLocations.First());//don't asssume the same side
                    double doublyReinforcedFractionEnd = rebarComponent.ReinforcedGeometric.FractionUnbounded(barLocations.Last());//don't asssume the same side
                    double extension = rebarComponent.MaxCenterSpacing() / rebarComponent.ReinforcedGeometric.Length() / 2;//allow for two (or more) bars overlapping the start or end
                    ICurve2D localCurve = rebarComponent.ReinforcedGeometric.Portion(doublyReinforcedFractionStart - extension, doublyReinforcedFractionEnd + extension);
                    double startRatio, endRatio;
                    if(CalcReinforcedGeometryForSideSegment(sideSegment, localCurve, aboutXAxis, maxSectionDimensionAlongAxis,
                        searchWidthPerpendicularToAxis, out startRatio, out endRatio))
                    {
                        double adjStartRatio = rebarComponent.ReinforcedGeometric.FractionBounded(localCurve.PointAtFraction(startRatio));
                        double adjEndRatio = rebarComponent.ReinforcedGeometric.FractionBounded(localCurve.PointAtFraction(endRatio));

                        if (adjStartRatio.ToleranceEquals(0, 0.001))
                            adjStartRatio = 0;
                        if (adjEndRatio.ToleranceEquals(1, 0.001))
                            adjEndRatio = 1;

                        double component = rebarComponent.AsWithinRegion(adjStartRatio, adjEndRatio, SC.Cast(DevelopmentType.Tension));
                        int numComponentRebarBars = rebarComponent.NumBarLocationsWithinRegion(adjStartRatio, adjEndRatio);

                        shrAs += component;
                        numShrBars += numComponentRebarBars;
                    }
                }
                // Area is added up over all faces and checked once as a total, not face by face.
                totalAs += shrAs;
                // With fewer than two bars the spacing is taken as infinite, which then exceeds
                // the 200 mm limit.
                double barSpacing = numShrBars > 1 ? sideSegment.Length() / (numShrBars - 1) : double.PositiveInfinity;
                // Spacing is the face length over the gaps between bars, e.g. 900 mm with 6 bars
                // gives 180 mm, and the worst face is kept; with no faces it stays 0.
                actualSpacing = Math.Max(actualSpacing, barSpacing);
            }

            // The ratio uses the core area, or the whole section's area when the core has none.
            double totalAsRatio = totalAs / shearCore.SectionProperties.Ac;// calculated
            double minAsRatio = 0.001;// required
            NbrAnalysisResult resultLines = new NbrAnalysisResult(totalAsRatio, minAsRatio, double.PositiveInfinity, Criterion, "");
            analysis.AddResult(resultName, resultLines);

            // Restates the same check in absolute terms: provided area against 0.001 times that
            // area.
            NbrAnalysisResult result2 = new NbrAnalysisResult(totalAs, shearCore.SectionProperties.Ac * minAsRatio, double.PositiveInfinity, Criterion, "");
            analysis.AddResult(NbrResultName.As, result2);
            NbrAnalysisResult result3 = new NbrAnalysisResult(actualSpacing, double.NegativeInfinity, _maxCSpacing, Criterion, "");
            analysis.AddResult(NbrResultName.BarCenterSpacing, result3);
            analysis.FinishedBuilding();
            return analysis;
        }

        #region NbrRebarSectionComponent
        /// <summary>
        /// Merges the working design's rebar with fixedRebar before designing; this line
        /// dereferences workingDesign, so a caller passing fixedRebar must also pass a working
        /// design. A null fixedRebar leaves an empty rebar section.
        /// </summary>
        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, 
            NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            // step 1. get the fixedRebar already designed. 
            NbrCrossSectionDesign xDesign = new NbrCrossSectionDesign();
            NbrRebarSection modFixedRebar = new NbrRebarSection();
            if (fixedRebar != null)// in this instance it always should be
            {
                modFixedRebar = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));
            }

            // step 2. find the required Skin Reinforcement 
            // nbr18.3.5.2.3
            if (RequiresSkinReinforcement(concreteSection, true))
            {
                // Each axis that needs skin bars contributes its own design, and the designs are
                // merged; if neither axis needs them, the empty design is returned.
                xDesign = xDesign.WithDesignIncorporated(BasicDesign(concreteSection, modFixedRebar, forces, designSpec, designData, true));
            }
            if (RequiresSkinReinforcement(concreteSection, false))
            {
                xDesign = xDesign.WithDesignIncorporated(BasicDesign(concreteSection, modFixedRebar, forces, designSpec, designData, false));
            }

            return xDesign;
        }

        /// <summary>
        /// Analyses each axis that needs skin reinforcement and merges the results; a section
        /// needing neither gets an empty analysis.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio,
            bool includeEquations)
        {
            NbrCrossSectionDesignRuleAnalysis analysis = new NbrCrossSectionDesignRuleAnalysis();
            if (RequiresSkinReinforcement(concreteSection, true))
            {
                analysis = analysis.WithAnalysisIncorporated(BasicAnalysis(concreteSection, rebar, forces, true));
            }
            if (RequiresSkinReinforcement(concreteSection, false))
            {
                analysis = analysis.WithAnalysisIncorporated(BasicAnalysis(concreteSection, rebar, forces, false));
            }

            return analysis;
        }

        #endregion
    }
}
