/*
 * Designs and checks skin reinforcement on the deep side faces of a concrete cross section,
 * separately for bending about each axis. An axis is handled only when the shear core is deeper
 * than 750 mm in that direction. For every force case with significant bending, a band is built
 * between mid-depth and a line set by the deepest bar. The section's side edges are clipped to
 * that band and to the shear core, and for each resulting face the longitudinal bars lying within
 * a quarter of the core width are measured. The design path tops up any shortfall in area ratio or
 * bar count through the matching rebar design specs, while the analysis path reports provided
 * area, ratio and largest bar spacing against a 200 mm limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Skin reinforcement design
    /// </summary>
    /// <seealso cref="CsaCrossSectionDesigner" />
    internal class Csa_10_6_2_SectionDesigner : CsaCrossSectionDesigner
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Csa_10_6_2_SectionDesigner"/> class.
        /// </summary>
        public Csa_10_6_2_SectionDesigner()
            : base(CsaCriterion.c10_6_2, 3, DesignRule.MinimumDesign)
        {
        }

        #region Internal
        /// <summary>
        /// Skins the reinforcement area ratio.
        /// </summary>
        /// <param name="exposureType">Type of the exposure.</param>
        /// <returns></returns>
        private double SkinReinforcementAreaRatio(ExposureType exposureType)
        {
            // Returns the required skin reinforcement area ratio: 0.008 for interior exposure.
            // Exterior exposure, and any other exposure value through the fallback after the
            // switch, gets 0.010.
            switch (exposureType)
            {
                case ExposureType.Interior:
                    return 0.008;
                case ExposureType.Exterior:
                    return 0.010;
            }
            return 0.010;
        }

        /// <summary>
        /// Determines whether [requires skin reinforcement] [the specified concrete section].
        /// </summary>
        /// <param name="concreteSection">The concrete section.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <returns></returns>
        private bool RequiresSkinReinforcement(CsaConcreteSection concreteSection, bool aboutXAxis)
        {
            // Bending about X is checked with the ShearCoreY subsection and its Y extent, and
            // bending about Y with ShearCoreX and its X extent. The measured spacing is therefore
            // the core depth in the bending direction.
            CsaConcreteSection shearCore = aboutXAxis ? concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY)) : concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            CsaConcreteSectionProperties shearCoreProp = (CsaConcreteSectionProperties) shearCore.SectionProperties;
            double spacing = aboutXAxis ? shearCoreProp.MaxY - shearCoreProp.MinY : shearCoreProp.MaxX - shearCoreProp.MinX;
            // True only when that depth exceeds 750 mm beyond the standard tolerances. For
            // example, an 800 mm core needs skin reinforcement, while a 700 mm or 750 mm core does
            // not.
            return !spacing.ToleranceLessThanOrEqualTo(750 * CsaUnits.Millimeter, Tolerances.StandardProportionalTol, Tolerances.StandardAbsoluteTol);
        }

        /// <summary>
        /// Applicables the side faces.
        /// </summary>
        /// <param name="grossSection">The gross section.</param>
        /// <param name="shearCore">The shear core.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <param name="reinforcedRegion">The reinforced region.</param>
        /// <returns></returns>
        private List<ILineSegment2D> ApplicableSideFaces(CsaConcreteSection grossSection, CsaConcreteSection shearCore, bool aboutXAxis, IShape2D reinforcedRegion)
        {
            // Select unshared edges of section.
            if (shearCore == null || shearCore.ComponentCount == 0)
                return new List<ILineSegment2D>(0);

            // Get section shape.
            IShape2D shape = grossSection.SectionShape;
            // The chord length is a twentieth of the smaller bounding-box side, for example 20 mm
            // for a 400 × 900 mm section. Curved perimeters are therefore broken into fine chords
            // before simplification.
            IBoundingBox2D boundary = shape.BoundingBox();
            double segmentLength = Math.Min(boundary.Width(), boundary.Height()) / 20;
            IPolyline2D polyline = shape.Surface(0).Perimeter.ToPolyline(segmentLength); // this polyline has duplicate points at the same edges of segments
            // Only flanged, round and general shapes are simplified. Any other shape type keeps
            // the raw polyline, including its split collinear pieces.
            switch (grossSection.ShapeType)
            {
                case CsaShapeType.Flanged:
                    polyline = SimplifyFlangedPolylineCurves(polyline);
                    break;
                case CsaShapeType.Round:
                    polyline = SimplifyRoundPolylineCurves(polyline, grossSection.SectionProperties.Centroid);
                    break;
                case CsaShapeType.General:
                    polyline = SimplifyGeneralPolylineCurves(polyline);
                    break;
            }

            // normBase is the depth direction: Y for bending about X, X for bending about Y.
            IVector2D normBase = aboutXAxis ? Create.Vector2D(0, 1) : Create.Vector2D(1, 0);
            List<ILineSegment2D> sideFaces = new List<ILineSegment2D>(10);
            for(int i = 0 ; i < polyline.SegmentCount ; i++)
            {
                ILineSegment2D segment = polyline.Segment(i);
                // Keeps segments within about 45 degrees of the depth direction (absolute cosine
                // above 0.707), which are the side faces. Flatter top and bottom edges are
                // dropped.
                if (Math.Abs(segment.UnitVector().DotProduct(normBase.UnitVector())) > 0.707)
                {
                    // Each side segment is clipped to the reinforced band, so only the part lying
                    // in the band survives. A null result means no overlap.
                    IList<ICurve2D> curves = reinforcedRegion.IntersectionCurves(segment);
                    if (curves == null)
                        continue;
                    foreach (ICurve2D curve in curves)
                    {
                        // The cast relies on the intersection of a straight segment with a region
                        // coming back as straight pieces.
                        ILineSegment2D lineSegment = (ILineSegment2D) curve;
                        sideFaces.Add(lineSegment);
                    }
                }
            }

            // A second clip against the shear core keeps only the face portions that also lie
            // within the core. One side segment may therefore yield several pieces or none.
            IShape2D shearShape = shearCore.SectionShape;
            List<ILineSegment2D> results = new List<ILineSegment2D>(sideFaces.Count());
            foreach (ILineSegment2D sideFace in sideFaces)
            {
                IList<ICurve2D> curves = shearShape.IntersectionCurves(sideFace);
                if (curves == null)
                    continue;
                foreach(ICurve2D curve in curves)
                    results.Add((ILineSegment2D) curve);
            }
            return results;
        }

        /// <summary>
        /// avoid the segmentation caused by [Shape.Surface].ToPolyline()
        /// if collinear consecutive points are found in the polyline, will compress them
        /// </summary>
        /// <param name="polyline">The polyline.</param>
        /// <returns></returns>
        private IPolyline2D SimplifyFlangedPolylineCurves(IPolyline2D polyline)
        {
            int numPoints = polyline.PointCount;
            // With fewer than three points there is no interior vertex to test, so the polyline is
            // returned unchanged.
            if (numPoints < 3)
                return polyline;

            const double relativeTol = 1e-6;
            List<IPoint2D> pts = new List<IPoint2D>(20);
            // The loop stops before the last point because the closed polyline repeats its first
            // point at the end. For the same reason, at i = 0 the predecessor is taken from
            // numPoints - 2, the last distinct point.
            for (int i = 0; i < numPoints - 1; i++)
            {
                IPoint2D ptA = i == 0 ? polyline.Point(numPoints - 2) : polyline.Point(i - 1);
                IPoint2D ptB = polyline.Point(i);
                IPoint2D ptC = polyline.Point(i + 1);
                IVector2D vecAB = Create.Vector2D(ptA, ptB).UnitVector();
                IVector2D vecBC = Create.Vector2D(ptB, ptC).UnitVector();
                double dotProduct = vecAB.DotProduct(vecBC);
                // A vertex whose incoming and outgoing unit directions match within a 1e-6
                // relative tolerance lies on a straight run and is dropped. For example, five 20
                // mm pieces of one flange edge merge into a single 100 mm segment.
                if (dotProduct.ToleranceEquals(1, relativeTol))
                    continue;

                pts.Add(ptB);
            }
            // Repeating the first kept point closes the simplified polyline again.
            pts.Add(pts.First());
            return Create.Polyline2D(pts.ToArray());
        }

        /// <summary>
        /// Simplify Round polyline curves, avoid the segmentation caused by [Shape.Surface].ToPolyline()
        /// if polyline contains none round-cross segments, it becomes a true circle
        /// </summary>
        /// <param name="polyline">The polyline.</param>
        /// <param name="center">The center.</param>
        /// <returns></returns>
        private IPolyline2D SimplifyRoundPolylineCurves(IPolyline2D polyline, IPoint2D center)
        {
            int numPoints = polyline.PointCount;
            if (numPoints < 3)
                return polyline;

            // radius is set from the first point's distance to the centroid, and every later point
            // is compared against it with the 0.01 tolerance.
            double? radius = null;
            for (int i = 0; i < polyline.PointCount; i++)
            {
                double distance = polyline.Point(i).Distance(center);
                if (radius == null)
                    radius = distance;

                // A point off that circle means the perimeter is not a pure circle, so the general
                // simplification is used instead.
                if (!distance.ToleranceEquals(radius.Value, 0, 0.01))
                    return SimplifyGeneralPolylineCurves(polyline);
            }

            // A true circle is replaced by a regular 16-sided polygon of the same radius. With
            // radius 300 the first vertex sits at (center.X + 300, center.Y), and each following
            // vertex is 22.5 degrees further round.
            const int NUM_SEGMENTS = 16;
            List<IPoint2D> pts = new List<IPoint2D>(NUM_SEGMENTS + 1);
            for (int i = 0; i < NUM_SEGMENTS; i++)
            {
                double angle = (double)i / (double)NUM_SEGMENTS * Math.PI * 2;
                IPoint2D pt = Create.Point2D(center.X + radius.Value * Math.Cos(angle), center.Y + radius.Value * Math.Sin(angle));
                pts.Add(pt);
            }
            // Appending the first vertex closes the polygon, giving 17 points and 16 segments.
            pts.Add(pts.First());
            return Create.Polyline2D(pts.ToArray());
        }

        /// <summary>
        /// Simplify General polyline curves, avoid the segmentation caused by [Shape.Surface].ToPolyline()
        /// points are filtered if they are about a straight line, but limited on a certain distance to its last one.
        /// </summary>
        /// <param name="polyline">The polyline.</param>
        /// <returns></returns>
        private IPolyline2D SimplifyGeneralPolylineCurves(IPolyline2D polyline)
        {
            // Gently bending chains are merged only until their accumulated length reaches 100 mm,
            // so long curves still keep vertices at intervals.
            double segmentLengthLimit = 100 * CsaUnits.Millimeter;
            int numPoints = polyline.PointCount;
            if (numPoints < 3)
                return polyline;

            const double relativeTol = 1e-6; 
            const double limitCosineTheta = 0.866; // consine theta = 30 degrees.
            List<IPoint2D> pts = new List<IPoint2D>(20);
            double straightLength = 0;
            // Wraps like the flanged version: the predecessor of the first point is the last
            // distinct point at numPoints - 2.
            for (int i = 0; i < numPoints - 1; i++)
            {
                IPoint2D ptA = i == 0 ? polyline.Point(numPoints - 2) : polyline.Point(i - 1);
                IPoint2D ptB = polyline.Point(i);
                IPoint2D ptC = polyline.Point(i + 1);
                IVector2D vecAB = Create.Vector2D(ptA, ptB).UnitVector();
                IVector2D vecBC = Create.Vector2D(ptB, ptC).UnitVector();
                double lineSegmentLength = ptB.Distance(ptC);
                double dotProduct = vecAB.DotProduct(vecBC);
                // straightLength is the run since the last kept vertex. It includes the segment B
                // to C being tested, and it also grows while vertices are being skipped.
                straightLength += lineSegmentLength;
                // Exactly collinear vertices are always dropped. Vertices turning less than 30
                // degrees are dropped only while the run is under 100 mm. For example, 30 mm
                // chords turning 10 degrees each give runs of 30, 60 and 90 mm, which are dropped;
                // at 120 mm the vertex is kept.
                if (dotProduct.ToleranceEquals(1, relativeTol))
                    continue;
                else if (dotProduct > limitCosineTheta && (straightLength < segmentLengthLimit) )
                    continue;
                else
                {
                    // Keeping a vertex restarts the accumulated run at zero.
                    straightLength = 0;
                    pts.Add(ptB);
                }
            }
            // Closes the polyline by repeating the first kept vertex.
            pts.Add(pts.First());
            return Create.Polyline2D(pts.ToArray());
        }

        /// <summary>
        /// Applicables the side specs.
        /// </summary>
        /// <param name="crossSectionSpec">The cross section spec.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <param name="reinforcedRegion">The reinforced region.</param>
        /// <returns></returns>
        private List<IInternalCsaRebarDesignSpec> ApplicableSideSpecs(CsaCrossSectionDesignSpec crossSectionSpec, bool aboutXAxis, IShape2D reinforcedRegion)
        {
            // normalBase is the depth direction for the chosen axis, the same one used to pick
            // side faces.
            IVector2D normalBase = aboutXAxis ? Create.Vector2D(0, 1) : Create.Vector2D(1, 0);
            List<IInternalCsaRebarDesignSpec> sideSpecs = new List<IInternalCsaRebarDesignSpec>(2);
            int count = crossSectionSpec.DesignSpecCount;
            for (int i = 0; i < count; i++)
            {
                IInternalCsaRebarDesignSpec designSpec = crossSectionSpec.RebarDesignSpecs()[i];
                ICurve2D curve = designSpec.ReinforcedGeometric;
                // Specs whose reinforced geometry never meets the band are skipped.
                IList<ICurve2D> intersections = reinforcedRegion.IntersectionCurves(curve);
                if (intersections == null || intersections.Count() == 0)
                    continue;

                // Orientation is judged from the straight chord between the geometry's start and
                // end points. A curved geometry therefore counts as a side spec when that chord is
                // within about 45 degrees of the depth direction.
                ILineSegment2D lineSegment = Create.LineSegment2D(curve.StartPoint, curve.EndPoint);
                if (Math.Abs(lineSegment.UnitVector().DotProduct(normalBase.UnitVector())) > 0.707) 
                    sideSpecs.Add(designSpec);
            }
            return sideSpecs;
        }

        /// <summary>
        /// Applicables the side components.
        /// </summary>
        /// <param name="rebar">The rebar.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <param name="reinforcedRegion">The reinforced region.</param>
        /// <returns></returns>
        private List<CsaRebarSectionComponent> ApplicableSideComponents(CsaRebarSection rebar, bool aboutXAxis, IShape2D reinforcedRegion)
        {
            // Applies the same band and orientation filter as ApplicableSideSpecs to the existing
            // longitudinal bar components. The cast expects every longitudinal bar entry to be a
            // CsaRebarSectionComponent.
            IVector2D normalBase = aboutXAxis ? Create.Vector2D(0, 1) : Create.Vector2D(1, 0);
            List<CsaRebarSectionComponent> sideComponents = new List<CsaRebarSectionComponent>(2);
            int count = rebar.LongitudinalBars.Count;
            for (int i = 0; i < count; i++)
            {
                CsaRebarSectionComponent component = (CsaRebarSectionComponent)rebar.LongitudinalBars[i];
                ICurve2D curve = component.ReinforcedGeometric;
                IList<ICurve2D> intersections = reinforcedRegion.IntersectionCurves(curve);
                if (intersections == null || intersections.Count() == 0)
                    continue;

                // As for the specs, only the start-to-end chord decides the orientation.
                ILineSegment2D lineSegment = Create.LineSegment2D(curve.StartPoint, curve.EndPoint);
                if (Math.Abs(lineSegment.UnitVector().DotProduct(normalBase.UnitVector())) > 0.707) 
                    sideComponents.Add(component);
            }
            return sideComponents;
        }

        /// <summary>
        /// Reinforceds the region.
        /// </summary>
        /// <param name="concreteSection">The concrete section.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <param name="bendingInfo">The bending information.</param>
        /// <param name="strain">The strain.</param>
        /// <returns></returns>
        private IShape2D ReinforcedRegion(CsaConcreteSection concreteSection, bool aboutXAxis, CsaBendingInfo bendingInfo, CrossSectionStrain strain)
        {
            // maxRebarDepth is the deepest bar measured in the bending direction. centerValue is
            // the section's bounding-box size in that direction.
            double maxRebarDepth = aboutXAxis ? bendingInfo.MaxRebarDepthY : bendingInfo.MaxRebarDepthX;
            IBoundingBox2D box = concreteSection.SectionShape.BoundingBox();
            IPoint2D centerPoint;
            double centerValue = aboutXAxis ? box.Height() : box.Width();
            // Returns null when the deepest bar lies at or within 75% of the section size. For
            // example, a 750 mm depth in a 1000 mm section gives null, while 900 mm continues.
            if (maxRebarDepth / centerValue <= 0.75)
                return null;

            // rebarDepth is 2d - h, measured from the reference corner. With d = 900 and h = 1000
            // it is 800, so the band runs from 500 mm (mid-depth) to 800 mm from that corner.
            double rebarDepth = 2 * maxRebarDepth - centerValue;
            double tempX;
            double corY;
            // The curvature signs pick the reference corner. Non-negative curvature about X
            // measures from the top edge and negative curvature from the bottom edge. Non-negative
            // curvature about Y measures from the left edge and negative curvature from the right
            // edge.
            if (strain.CurvatureAboutX >= 0)
            {
                if (strain.CurvatureAboutY >= 0)
                {
                    centerPoint = Create.Point2D(box.MinPoint.X, box.MaxPoint.Y);
                    tempX = centerPoint.X + rebarDepth;
                }
                else
                {
                    centerPoint = (box.MaxPoint);
                    tempX = centerPoint.X - rebarDepth;
                }
                corY = centerPoint.Y - rebarDepth;
            }
            else
            {
                if (strain.CurvatureAboutY >= 0)
                {
                    centerPoint = (box.MinPoint);
                    tempX = centerPoint.X + rebarDepth;
                }
                else
                {
                    centerPoint = Create.Point2D(box.MaxPoint.X, box.MinPoint.Y);
                    tempX = centerPoint.X - rebarDepth;
                }
                corY = centerPoint.Y + rebarDepth;
            }

            ILineSegment2D lineSegment1, lineSegment2;
            double midY;
            IPoint2D startPoint;
            IPoint2D endPoint;
            // The band is a quadrilateral between a line through mid-depth and a parallel line at
            // the computed offset. Both lines extend 10 units past the bounding box, so side faces
            // at the box edges are fully covered. Bending about X uses horizontal lines at midY
            // and corY; otherwise vertical lines at midX and tempX are used.
            if (aboutXAxis)
            {
                midY = (box.MinPoint.Y + box.MaxPoint.Y) / 2;
                startPoint = Create.Point2D(box.MinPoint.X - 10, midY);
                endPoint = Create.Point2D(box.MaxPoint.X + 10, midY);
                lineSegment1 = Create.LineSegment2D(startPoint, endPoint);
                startPoint = Create.Point2D(box.MinPoint.X - 10, corY);
                endPoint = Create.Point2D(box.MaxPoint.X + 10, corY);
                lineSegment2 = Create.LineSegment2D(startPoint, endPoint);
            }
            else
            {
                double midX = (box.MinPoint.X + box.MaxPoint.X) / 2;
                startPoint = Create.Point2D(midX, box.MinPoint.Y - 10);
                endPoint = Create.Point2D(midX, box.MaxPoint.Y + 10);
                lineSegment1 = Create.LineSegment2D(startPoint, endPoint);
                startPoint = Create.Point2D(tempX, box.MinPoint.Y - 10);
                endPoint = Create.Point2D(tempX, box.MaxPoint.Y + 10);
                lineSegment2 = Create.LineSegment2D(startPoint, endPoint);
            }
            // The point order (start1, end1, end2, start2) walks around the quadrilateral without
            // its edges crossing.
            IPoint2D[] polyPoints = new IPoint2D[] { lineSegment1.StartPoint, lineSegment1.EndPoint, lineSegment2.EndPoint, lineSegment2.StartPoint };
            IShape2D reinforcedShape = Create.Polygon2D(polyPoints);
            return reinforcedShape;
        }

        /// <summary>
        /// Reinforceds the region.
        /// </summary>
        /// <param name="concreteSection">The concrete section.</param>
        /// <param name="rebarSection">The rebar section.</param>
        /// <param name="forces">The forces.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <returns></returns>
        private IShape2D ReinforcedRegion(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, IList<CsaCrossSectionForce> forces, bool aboutXAxis, out bool noEquilibriumCase)
        {
            // Stays null when no force bends significantly about this axis, or when every case's
            // band is null.
            IShape2D reinforcedRegion = null;
            noEquilibriumCase = false;
            foreach (CsaCrossSectionForce csaForce in forces)
            {
                if (CsaDesignerHelper.HasSignificantBending(concreteSection, csaForce, aboutXAxis))
                {
                    // Each bending case is solved for a cracked equilibrium strain on the service
                    // stress-strain curve, and that strain drives both the bar depth and the
                    // corner choice.
                    CrossSectionStrain strain = CsaDesignerHelper.SlightlyReducedCrackedEquilibriumStrain(concreteSection, rebarSection, csaForce, StressStrainCurveType.Service);
                    // A case without equilibrium is flagged through noEquilibriumCase and skipped.
                    // Both callers then replace the whole region with the shear core shape.
                    if (!strain.HasEquilibrium)
                    {
                        noEquilibriumCase = true;
                        continue;
                    }
                    CsaBendingInfo bendingInfo = new CsaBendingInfo(concreteSection, rebarSection, strain, GetCurveType());
                    // The single-strain overload can return null. Such a case adds nothing to the
                    // union when a later case's bars stay shallower than the 75% limit.
                    IShape2D caseRegion = ReinforcedRegion(concreteSection, aboutXAxis, bendingInfo, strain);
                    // The result is the union of the bands from all cases. Opposite curvature
                    // signs therefore produce bands on both sides of mid-depth.
                    if (reinforcedRegion == null)
                        reinforcedRegion = caseRegion;
                    else if (caseRegion != null)
                        reinforcedRegion = reinforcedRegion.Union(caseRegion);
                }
            }
            return reinforcedRegion;
        }

        /// <summary>
        /// Calculates the reinforced geometry for side segment.
        /// </summary>
        /// <param name="sideSegment">The side segment.</param>
        /// <param name="reinforcedGeometric">The reinforced geometric.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <param name="maxSectionDimension">Maximum dimension of the section.</param>
        /// <param name="searchWidth">Width of the search.</param>
        /// <param name="reinforcedGeometricStartRatio"></param>
        /// <param name="reinforcedGeometricEndRatio"></param>
        /// <param name="halfReinforcedZone">The half reinforced zone.</param>
        /// <returns></returns>
        private bool CalcReinforcedGeometryForSideSegment(ILineSegment2D sideSegment, ICurve2D reinforcedGeometric, bool aboutXAxis, double maxSectionDimension, double searchWidth, out double reinforcedGeometricStartRatio, out double reinforcedGeometricEndRatio, out IShape2D halfReinforcedZone)
        {
            // The outputs are set first, so every false return leaves them at no zone and zero
            // ratios.
            halfReinforcedZone = null;
            reinforcedGeometricStartRatio = 0;
            reinforcedGeometricEndRatio = 0;
            // dir runs perpendicular to the depth direction. The edge lines pass through the
            // face's ends and the cut lines through the geometry's ends, each reaching
            // maxSectionDimension to both sides so they span the whole section.
            IVector2D dir = aboutXAxis ? Create.Vector2D(1, 0) : Create.Vector2D(0, 1);
            ILineSegment2D edgeLine1 = Create.LineSegment2D(sideSegment.StartPoint.Translated(dir.Scaled(maxSectionDimension)), sideSegment.StartPoint.Translated(dir.Scaled(-maxSectionDimension)));
            ILineSegment2D edgeLine2 = Create.LineSegment2D(sideSegment.EndPoint.Translated(dir.Scaled(maxSectionDimension)), sideSegment.EndPoint.Translated(dir.Scaled(-maxSectionDimension)));
            ILineSegment2D cutLine1 = Create.LineSegment2D(reinforcedGeometric.StartPoint.Translated(dir.Scaled(maxSectionDimension)), reinforcedGeometric.StartPoint.Translated(dir.Scaled(-maxSectionDimension)));
            ILineSegment2D cutLine2 = Create.LineSegment2D(reinforcedGeometric.EndPoint.Translated(dir.Scaled(maxSectionDimension)), reinforcedGeometric.EndPoint.Translated(dir.Scaled(-maxSectionDimension)));

            // The limits start inverted at 1 and 0 and are then widened. They become 0 or 1 when a
            // geometry end projects onto the face; leftPt and rightPt record the matching points
            // on the face.
            double leftLimitRatio = 1;
            double rightLimitRatio = 0;
            IPoint2D leftPt = null;
            IPoint2D rightPt = null;
            IPoint2D pt = sideSegment.Intersection(cutLine1);
            if (pt != null)
            {
                leftLimitRatio = 0;
                leftPt = pt;
            }
            pt = sideSegment.Intersection(cutLine2);
            if (pt != null)
            {
                rightLimitRatio = 1;
                rightPt = pt;
            }

            IList<IPoint2D> intersections = reinforcedGeometric.IntersectionPoints(edgeLine1);
            IList<IPoint2D> intersections2 = reinforcedGeometric.IntersectionPoints(edgeLine2);
            // Only the first crossing of each edge line is used. Its fraction along the geometry
            // lowers the left limit or raises the right limit and pairs that limit with the face
            // end. For example, with crossings at 0.2 and then 0.7 and no geometry end on the
            // face, the limits end at 0.2 and 0.7.
            if (intersections != null && intersections.Count() > 0)
            {
                pt = intersections[0];
                double ratio = reinforcedGeometric.FractionUnbounded(pt);
                if (ratio < leftLimitRatio)
                {
                    leftLimitRatio = ratio;
                    leftPt = sideSegment.StartPoint;
                }
                if (ratio > rightLimitRatio)
                {
                    rightLimitRatio = ratio;
                    rightPt = sideSegment.StartPoint;
                }
            }
            if (intersections2 != null && intersections2.Count() > 0)
            {
                pt = intersections2[0];
                double ratio = reinforcedGeometric.FractionUnbounded(pt);
                if (ratio < leftLimitRatio)
                {
                    leftLimitRatio = ratio;
                    leftPt = sideSegment.EndPoint;
                }
                if (ratio > rightLimitRatio)
                {
                    rightLimitRatio = ratio;
                    rightPt = sideSegment.EndPoint;
                }
            }

            // A zone needs both a left and a right point. If either is missing, the method returns
            // false.
            if (leftPt == null && rightPt == null)
                return false;
            if (leftPt == null || rightPt == null)
                return false;

            // Both ends must lie within searchWidth of the geometry, so bars further than a
            // quarter of the core width from the face are ignored.
            double distLeft = leftPt.Distance(reinforcedGeometric.PointAtFraction(leftLimitRatio));
            double distRight = rightPt.Distance(reinforcedGeometric.PointAtFraction(rightLimitRatio));
            if (distLeft <= searchWidth && distRight <= searchWidth)
            {
                reinforcedGeometricStartRatio = leftLimitRatio;
                reinforcedGeometricEndRatio = rightLimitRatio;
                // The ratios reported to the caller are snapped to 0 or 1 when within 0.001 of
                // them. The zone below is built from the unsnapped limits.
                if (reinforcedGeometricStartRatio.ToleranceEquals(0, 0.001))
                    reinforcedGeometricStartRatio = 0;
                if (reinforcedGeometricEndRatio.ToleranceEquals(1, 0.001))
                    reinforcedGeometricEndRatio = 1;

                // The zone is a closed region bounded by the geometry portion, a line across to
                // rightPt, the face back to leftPt, and a line across to the geometry start.
                // Callers double its area.
                ICurve2D curve1 = reinforcedGeometric.Portion(leftLimitRatio, rightLimitRatio);
                ILineSegment2D curve2 = Create.LineSegment2D(reinforcedGeometric.PointAtFraction(rightLimitRatio), rightPt);
                ILineSegment2D curve3 = Create.LineSegment2D(rightPt, leftPt);
                ILineSegment2D curve4 = Create.LineSegment2D(leftPt, reinforcedGeometric.PointAtFraction(leftLimitRatio));
                ICurve2D[] curves = new ICurve2D[] { curve1, curve2, curve3, curve4 };
                ICurveChain2D cc = Create.CurveChain2D(curves);
                halfReinforcedZone = Create.Surface2D(cc);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Bases the design.
        /// </summary>
        /// <param name="concreteSection">The concrete section.</param>
        /// <param name="rebarSection">The rebar section.</param>
        /// <param name="forces">The forces.</param>
        /// <param name="designSpec">The design spec.</param>
        /// <param name="designData">The design data.</param>
        /// <param name="aboutXAxis">if set to <c>true</c> [about x axis].</param>
        /// <returns></returns>
        private CsaCrossSectionDesign BasicDesign(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, bool aboutXAxis)
        {
            List<CsaError> errors = new List<CsaError>();
            List<CsaWarning> warnings = new List<CsaWarning>();
            bool noEquilibriumCase;
            IShape2D reinforcedRegion = ReinforcedRegion(concreteSection, rebarSection, forces, aboutXAxis, out noEquilibriumCase);
            CsaConcreteSection shearCore = aboutXAxis ? concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY)) : concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            // If any case lacked equilibrium, the whole shear core replaces the computed band.
            if (noEquilibriumCase)
                reinforcedRegion = shearCore.SectionShape;
            // With no band for this axis, the design returns an empty rebar section with no errors
            // or warnings.
            if (reinforcedRegion == null)
                return new CsaCrossSectionDesign(new CsaRebarSection(), errors, warnings);
            // A shear core with zero or negative area falls back to the full section for face
            // clipping and search width.
            if (shearCore.SectionProperties.Ac <= 0)
                shearCore = concreteSection;
            List<ILineSegment2D> sideFaces = ApplicableSideFaces(concreteSection, shearCore, aboutXAxis, reinforcedRegion);
            List<IInternalCsaRebarDesignSpec> sideSpecs = ApplicableSideSpecs(designSpec, aboutXAxis, reinforcedRegion);
            List<CsaRebarSectionComponent> sideComponents = ApplicableSideComponents(rebarSection, aboutXAxis, reinforcedRegion);

            // maxSectionDimension makes the crossing lines long enough. searchWidth is a quarter
            // of the core size across the depth, for example 100 mm for a 400 mm wide core.
            double maxSectionDimension = Math.Max(concreteSection.SectionShape.BoundingBox().Width(), concreteSection.SectionShape.BoundingBox().Height());
            double reinforcedSectionDimension = aboutXAxis ? shearCore.SectionShape.BoundingBox().Width() : shearCore.SectionShape.BoundingBox().Height();
            double searchWidth = reinforcedSectionDimension / 4;

            List<CsaRebarSectionComponent> designedSectionComponents = new List<CsaRebarSectionComponent>(2);
            for (int i = 0; i < sideFaces.Count; i++)
            {
                ILineSegment2D sideFace = sideFaces[i];
                double skinReinforcementAreaRatio = SkinReinforcementAreaRatio(concreteSection.SpanSegmentData.Exposure);
                // The bar-count target is the face length over 200 mm. A 900 mm face gives 4.5, so
                // the check below needs at least 5.5, which in practice means six bars.
                double sectionBarLimit = sideFace.Length() / (200 * CsaUnits.Millimeter);

                // (1) calculate the reinforced geometry
                IShape2D componentShape = null;
                double designedLongitudinalRebarArea = 0;
                double designedLongitudinalRebarNum = 0;
                foreach (CsaRebarSectionComponent rebarSectionComponent in sideComponents)
                {
                    IReadOnlyList<IPoint2D> barLocs = rebarSectionComponent.BarLocations();
                    if (barLocs.Count == 0)
                        continue;

                    // The bar strip spans from the first to the last bar location, widened at each
                    // end by half the maximum centre spacing. For example, 150 mm spacing on a
                    // 1200 mm geometry widens each end by 0.0625.
                    double fraction1 = rebarSectionComponent.ReinforcedGeometric.FractionUnbounded(barLocs.First());
                    double fraction2 = rebarSectionComponent.ReinforcedGeometric.FractionUnbounded(barLocs.Last());
                    double spaceCorrection = rebarSectionComponent.MaxCenterSpacing() / rebarSectionComponent.ReinforcedGeometric.Length() / 2;
                    ICurve2D longitudinalBarStrip = rebarSectionComponent.ReinforcedGeometric.Portion(fraction1 - spaceCorrection, fraction2 + spaceCorrection);
                    double startRatio;
                    double endRatio;
                    IShape2D haflReinforcedZone;
                    // Components that cannot bound a zone with this face are skipped.
                    if (!CalcReinforcedGeometryForSideSegment(sideFace, longitudinalBarStrip, aboutXAxis, maxSectionDimension, searchWidth, out startRatio, out endRatio, out haflReinforcedZone))
                        continue;

                    // The strip-relative limits are mapped back to bounded fractions of the
                    // component's full geometry, which is what the area and bar-count queries
                    // take.
                    double startFraction = rebarSectionComponent.ReinforcedGeometric.FractionBounded(longitudinalBarStrip.PointAtFraction(startRatio));
                    double endFraction = rebarSectionComponent.ReinforcedGeometric.FractionBounded(longitudinalBarStrip.PointAtFraction(endRatio));

                    if (startFraction.ToleranceEquals(0, 0.001))
                        startFraction = 0;
                    if (endFraction.ToleranceEquals(1, 0.001))
                        endFraction = 1;

                    // (2) calculate the designed rebar area and number.
                    double rebarArea = rebarSectionComponent.AsWithinRegion(startFraction, endFraction, SC.Cast(DevelopmentType.Tension));
                    int numBarLocs = rebarSectionComponent.NumBarLocationsWithinRegion(startFraction, endFraction);
                    designedLongitudinalRebarArea += rebarArea;
                    designedLongitudinalRebarNum += numBarLocs;
                    // The zones from all components are unioned into one covered shape for the
                    // face.
                    if (componentShape == null)
                        componentShape = haflReinforcedZone;
                    else
                        componentShape = componentShape.Union(haflReinforcedZone);
                }

                if (componentShape != null)
                {
                    // Existing bars alone satisfy the face when three conditions hold. The ratio
                    // over the doubled zone must reach the requirement (800 mm² over 80,000 mm²
                    // gives 0.010). The count must reach face length over 200 mm plus one. The
                    // zone must span the face's full depth range.
                    double requiredRatio = designedLongitudinalRebarArea / (componentShape.Area() * 2);
                    IBoundingBox2D box = componentShape.BoundingBox();
                    double Xmin = aboutXAxis ? box.MinPoint.Y : box.MinPoint.X;
                    double Xmax = aboutXAxis ? box.MaxPoint.Y : box.MaxPoint.X;
                    double leftXmax = aboutXAxis ? Math.Min(sideFace.StartPoint.Y, sideFace.EndPoint.Y) : Math.Min(sideFace.StartPoint.X, sideFace.EndPoint.X);
                    double rightXmin = aboutXAxis ? Math.Max(sideFace.StartPoint.Y, sideFace.EndPoint.Y) : Math.Max(sideFace.StartPoint.X, sideFace.EndPoint.X);
                    if (requiredRatio >= skinReinforcementAreaRatio && designedLongitudinalRebarNum >= sectionBarLimit + 1 && Xmax >= rightXmin && Xmin <= leftXmax)
                        continue;
                }

                // (3) check the provided layout
                bool foundValidSkinDesignSpec = false;
                for (int j = 0; j < sideSpecs.Count; j++)
                {
                    IInternalCsaRebarDesignSpec sideDesignSpec = sideSpecs[j];
                    int specIndex = designSpec.IndexForRebarDesignSpec(sideDesignSpec);
                    CsaTempRebarDesignSpecData rebarDesignSpecData = designData.RebarDesignSpecData(specIndex);
                    // Gets the spec's current layout lines over its full range, using the runtime
                    // data for this spec.
                    List<ICurve2D> curves = sideDesignSpec.CurrentLayoutGeometricLines(0, 1, rebarDesignSpecData);
                    // Over the used layout lines, livRatioMax ends as the smallest start fraction
                    // and livRatioMin as the largest end fraction. They stay at 1 and 0 if no line
                    // is used.
                    double livRatioMax = 1;
                    double livRatioMin = 0;
                    List<int> usedIndices = new List<int>();
                    // The search starts from the existing-bar coverage, so coverage from existing
                    // bars and new layout lines is combined.
                    IShape2D componentShape2 = componentShape;
                    for (int k = 0; k < curves.Count; k++)
                    {
                        ICurve2D curve = curves[k];
                        double neuAxisRatio1;
                        double neuAxisRatio2;
                        IShape2D halfReinforcedZone;
                        if (!CalcReinforcedGeometryForSideSegment(sideFace, curve, aboutXAxis, maxSectionDimension, searchWidth, out neuAxisRatio1, out neuAxisRatio2, out halfReinforcedZone))
                            continue;

                        // Fractions are mapped onto the spec's own reinforced geometry, so the
                        // range passed to component creation is in spec terms.
                        double ratioStart = sideSpecs[j].ReinforcedGeometric.FractionBounded(curve.PointAtFraction(neuAxisRatio1));
                        double ratioEnd = sideSpecs[j].ReinforcedGeometric.FractionBounded(curve.PointAtFraction(neuAxisRatio2));
                        livRatioMax = Math.Min(livRatioMax, ratioStart);
                        livRatioMin = Math.Max(livRatioMin, ratioEnd);

                        if (componentShape2 == null)
                            componentShape2 = halfReinforcedZone;
                        else
                            componentShape2 = componentShape2.Union(halfReinforcedZone);

                        // usedIndices records which layout lines reach this face; its size drives
                        // the scaling below.
                        usedIndices.Add(k);
                    }

                    // A spec with no zone and no existing coverage cannot serve this face.
                    if (componentShape2 == null)
                        continue;

                    // (4) check the limit.
                    IBoundingBox2D box = componentShape2.BoundingBox();
                    double Xmin = aboutXAxis ? box.MinPoint.Y : box.MinPoint.X;
                    double Xmax = aboutXAxis ? box.MaxPoint.Y : box.MaxPoint.X;
                    double leftXmax = aboutXAxis ? Math.Min(sideFace.StartPoint.Y, sideFace.EndPoint.Y) : Math.Min(sideFace.StartPoint.X, sideFace.EndPoint.X);
                    double rightXmin = aboutXAxis ? Math.Max(sideFace.StartPoint.Y, sideFace.EndPoint.Y) : Math.Max(sideFace.StartPoint.X, sideFace.EndPoint.X);
                    // The spanning test allows 0.1% of the box diagonal, for example 1 mm for a
                    // 1000 mm diagonal.
                    double error = box.DiagonalLength() * 1E-3;
                    if (Xmax.ToleranceGreaterThanOrEqualTo(rightXmin, error) && Xmin.ToleranceLessThanOrEqualTo(leftXmax, error))
                    {
                        // The accepted coverage is stored in componentShape. If this spec
                        // contributed no layout lines, the next spec starts from this coverage.
                        componentShape = componentShape2;
                        // Coverage that came only from existing bars gives nothing to create for
                        // this spec, so the next spec is tried.
                        if (usedIndices.Count == 0)
                            continue;

                        // calculate the provided ratio
                        double shapeArea = componentShape.Area() * 2;
                        // The requested area is the larger of two shortfalls, never below zero.
                        // For example, 100,000 mm² of doubled zone at 0.010 needs 1000 mm², or 400
                        // mm² with 600 mm² existing. A 900 mm face with three bars needs 2.5 more
                        // bars, which at 200 mm² each is 500 mm², so 500 mm² is requested.
                        double area1 = shapeArea * SkinReinforcementAreaRatio(concreteSection.SpanSegmentData.Exposure) - designedLongitudinalRebarArea;
                        double area2 = (sideFace.Length() / (200 * CsaUnits.Millimeter) + 1 - designedLongitudinalRebarNum) * sideDesignSpec.BarType(rebarDesignSpecData.CurrentBarIndex).UnitAs;
                        area1 = Math.Max(area1, area2);
                        area1 = Math.Max(area1, 0);

                        // The request is multiplied by the ratio of layout lines to used lines.
                        // For example, it is doubled when one of two lines reaches the face.
                        double indexRatio = (double)curves.Count / (double)usedIndices.Count;
                        // s keeps the bar index before creation, so a change made during creation
                        // can be detected.
                        int s = rebarDesignSpecData.CurrentBarIndex;
                        // Creates components at a 200 mm spacing, passing the scaled area for both
                        // area arguments and tagging both with criterion c10_6_2.
                        List<CsaRebarSectionComponent> components1 = sideSpecs[j].CreateRebarSectionComponent(area1 * indexRatio, new CsaCriteria(CsaCriterion.c10_6_2), area1 * indexRatio, new CsaCriteria(CsaCriterion.c10_6_2), livRatioMin, livRatioMax, 200 * CsaUnits.Millimeter, rebarDesignSpecData, false);
                        designedSectionComponents.AddRange(components1);
                        // If creation advanced the current bar index or returned more components
                        // than layout lines, the whole design for this axis is redone with the
                        // updated data. Components gathered so far are discarded.
                        if ((rebarDesignSpecData.CurrentBarIndex > s) || (components1.Count() > curves.Count()))
                        {
                            return BasicDesign(concreteSection, rebarSection, forces, designSpec, designData, aboutXAxis);
                        }

                        // Only the first accepted spec supplies bars for a face.
                        foundValidSkinDesignSpec = true;
                        break;
                    }
                }
                // Each face that no side spec could cover adds one
                // NoSkinReinforcementDesignSpecError.
                if (!foundValidSkinDesignSpec)
                    errors.Add(CsaError.NoSkinReinforcementDesignSpecError);
            }

            // The result holds new components from every face, together with all errors collected.
            CsaRebarSection rebarResult = new CsaRebarSection(designedSectionComponents);
            return new CsaCrossSectionDesign(rebarResult, errors, warnings);
        }

        /// <summary>
        /// Analysis counterpart of BasicDesign for one axis. It uses the same band, faces and bar
        /// zones, but sums provided area and doubled zone area across all faces and tracks the
        /// widest bar spacing. It flags the criterion for faces that are not fully covered.
        /// </summary>
        private CsaCrossSectionDesignRuleAnalysis BasicAnalysis(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, IList<CsaCrossSectionForce> forces, bool aboutXAxis, bool includeEquations)
        {
            double asSum = 0;
            double asAtfSum = 0; 
            double maxSectionBarSpacing = 0;
            double smallestRequiredRatio = 0; 
            CsaCrossSectionDesignRuleAnalysis results = new CsaCrossSectionDesignRuleAnalysis();
            // The ratio result is filed under ALFaX for bending about X and ALFaY otherwise.
            CsaResultName resultType = aboutXAxis ? CsaResultName.ALFaX : CsaResultName.ALFaY;
            bool noEquilibriumCase;
            IShape2D reinforcedRegion = ReinforcedRegion(concreteSection, rebarSection, forces, aboutXAxis, out noEquilibriumCase);
            CsaConcreteSection shearCore = aboutXAxis ? concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY)) : concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            // As in design, any case without equilibrium makes the whole shear core the band.
            if (noEquilibriumCase)
                reinforcedRegion = shearCore.SectionShape;
            // When skin reinforcement is not required, every sum and the required ratio stay zero,
            // and the results below report zeros.
            if (RequiresSkinReinforcement(concreteSection, aboutXAxis))
            {
                smallestRequiredRatio = SkinReinforcementAreaRatio(concreteSection.SpanSegmentData.Exposure);
                // With no band, the same three results are reported with zero values, the spacing
                // still limited to 200 mm, and the method returns early.
                if (reinforcedRegion == null)
                {
                    CsaAnalysisResult resultAlf = new CsaAnalysisResult(0, 0, double.PositiveInfinity, Criterion, "");
                    results.AddResult(resultType, resultAlf);
                    CsaAnalysisResult resultAs = new CsaAnalysisResult(0, 0, double.PositiveInfinity, Criterion, "");
                    results.AddResult(CsaResultName.As, resultAs);
                    CsaAnalysisResult resultSmax = new CsaAnalysisResult(0, double.NegativeInfinity, 200 * CsaUnits.Millimeter, Criterion, "");
                    results.AddResult(CsaResultName.BarCenterSpacing, resultSmax);
                    results.FinishedBuilding();
                    return results;
                }
                if (shearCore.SectionProperties.Ac <= 0)
                    shearCore = concreteSection;
                List<ILineSegment2D> sideFaces = ApplicableSideFaces(concreteSection, shearCore, aboutXAxis, reinforcedRegion);
                List<CsaRebarSectionComponent> sideComponents = ApplicableSideComponents(rebarSection, aboutXAxis, reinforcedRegion);
                double maxSectionDimension = Math.Max(concreteSection.SectionShape.BoundingBox().Width(), concreteSection.SectionShape.BoundingBox().Height());
                double reinforcedSectionDimension = aboutXAxis ? shearCore.SectionShape.BoundingBox().Width() : shearCore.SectionShape.BoundingBox().Height();
                double searchWidth = reinforcedSectionDimension / 4;

                for (int i = 0; i < sideFaces.Count; i++)
                {
                    ILineSegment2D sideFace = sideFaces[i];
                    // 1. calculate reinforced geometry
                    IShape2D componentShape = null;
                    double designedLongitudinalRebarArea = 0;
                    double designedLongitudinalRebarNum = 0;
                    foreach (CsaRebarSectionComponent rebarSectionComponent in sideComponents)
                    {
                        IReadOnlyList<IPoint2D> barLocs = rebarSectionComponent.BarLocations();
                        if (barLocs.Count == 0)
                            continue;

                        double fraction1 = rebarSectionComponent.ReinforcedGeometric.FractionUnbounded(barLocs.First());
                        double fraction2 = rebarSectionComponent.ReinforcedGeometric.FractionUnbounded(barLocs.Last());
                        double spaceCorrection = rebarSectionComponent.MaxCenterSpacing() / rebarSectionComponent.ReinforcedGeometric.Length() / 2;
                        ICurve2D longitudinalBarStrip = rebarSectionComponent.ReinforcedGeometric.Portion(fraction1 - spaceCorrection, fraction2 + spaceCorrection);
                        double startRatio;
                        double endRatio;
                        IShape2D haflReinforcedZone;
                        if (!CalcReinforcedGeometryForSideSegment(sideFace, longitudinalBarStrip, aboutXAxis, maxSectionDimension, searchWidth, out startRatio, out endRatio, out haflReinforcedZone))
                            continue;

                        double startFraction = rebarSectionComponent.ReinforcedGeometric.FractionBounded(longitudinalBarStrip.PointAtFraction(startRatio));
                        double endFraction = rebarSectionComponent.ReinforcedGeometric.FractionBounded(longitudinalBarStrip.PointAtFraction(endRatio));
                        if (startFraction.ToleranceEquals(0, 0.001))
                            startFraction = 0;
                        if (endFraction.ToleranceEquals(1, 0.001))
                            endFraction = 1;
                        // Components whose bounded range is empty or reversed are skipped, so they
                        // add neither area nor zone.
                        if (!(endFraction > startFraction))
                            continue;

                        // 2. calculate the designed rebar area and number.                        
                        double rebarArea = rebarSectionComponent.AsWithinRegion(startFraction, endFraction, SC.Cast(DevelopmentType.Tension));
                        int numBarLocs = rebarSectionComponent.NumBarLocationsWithinRegion(startFraction, endFraction);
                        designedLongitudinalRebarArea += rebarArea;
                        designedLongitudinalRebarNum += numBarLocs;
                        if (componentShape == null)
                            componentShape = haflReinforcedZone;
                        else
                            componentShape = componentShape.Union(haflReinforcedZone);
                    }

                    if (componentShape != null)
                    {
                        // Provided area and doubled zone area accumulate over all faces, giving a
                        // section-wide ratio instead of a per-face one.
                        asSum += designedLongitudinalRebarArea;
                        asAtfSum += componentShape.Area() * 2;
                        double maxBarRebarSpacing;
                        // Spacing is face length over gaps. For example, 900 mm with four bars
                        // gives 300 mm, which exceeds the 200 mm limit. One bar gives the full
                        // face length, and no matched bars gives infinity.
                        if (designedLongitudinalRebarNum > 1)
                            maxBarRebarSpacing = sideFace.Length() / (designedLongitudinalRebarNum - 1);
                        else if (designedLongitudinalRebarNum == 1)
                            maxBarRebarSpacing = sideFace.Length();
                        else
                            maxBarRebarSpacing = double.PositiveInfinity;
                        // The largest spacing over all faces is the value reported.
                        maxSectionBarSpacing = Math.Max(maxSectionBarSpacing, maxBarRebarSpacing);

                        IBoundingBox2D box = componentShape.BoundingBox();
                        double Xmin = aboutXAxis ? box.MinPoint.Y : box.MinPoint.X;
                        double Xmax = aboutXAxis ? box.MaxPoint.Y : box.MaxPoint.X;
                        double leftXmax = aboutXAxis ? Math.Min(sideFace.StartPoint.Y, sideFace.EndPoint.Y) : Math.Min(sideFace.StartPoint.X, sideFace.EndPoint.X);
                        double rightXmin = aboutXAxis ? Math.Max(sideFace.StartPoint.Y, sideFace.EndPoint.Y) : Math.Max(sideFace.StartPoint.X, sideFace.EndPoint.X);
                        // The criterion is flagged when the zone does not span the face's depth
                        // range, and also when no component formed a zone with the face.
                        if (Xmax < rightXmin || Xmin > leftXmax)
                            results.AddCriterion(Criterion);
                    }
                    else
                        results.AddCriterion(Criterion);
                }
            }

            // The provided ratio is zero when no zone area was found, which avoids dividing by
            // zero.
            double requiredRatioSum = 0; 
            if (asAtfSum > 0) 
                requiredRatioSum = asSum / asAtfSum;
            if (includeEquations)
            {
                string equation = "As ≥ ρ · Acs (10.6.2)";
                // Renders the check with numbers, for example "1200.00 ≥ 0.008 · 100000.00 =
                // 800.00 (10.6.2)".
                string result = string.Format("{0:F2} ≥ {1:F3} · {2:F2} = {3:F2} (10.6.2)", asSum, smallestRequiredRatio, asAtfSum, asAtfSum * smallestRequiredRatio);
                CsaAnalysisResult asResult = new CsaAnalysisResult(asSum, asAtfSum * smallestRequiredRatio, double.PositiveInfinity, Criterion, "", equation, result);
                results.AddResult(CsaResultName.As, asResult);
            }
            else
            {
                CsaAnalysisResult asResult = new CsaAnalysisResult(asSum, asAtfSum * smallestRequiredRatio, double.PositiveInfinity, Criterion, "");
                results.AddResult(CsaResultName.As, asResult);
            }
            // Compares the section-wide provided ratio against the exposure ratio.
            CsaAnalysisResult provideRatioResult = new CsaAnalysisResult(requiredRatioSum, smallestRequiredRatio, double.PositiveInfinity, Criterion, "");
            results.AddResult(resultType, provideRatioResult);
            // Reports the largest bar spacing against the 200 mm upper limit.
            CsaAnalysisResult limitResult = new CsaAnalysisResult(maxSectionBarSpacing, double.NegativeInfinity, 200 * CsaUnits.Millimeter, Criterion, "");
            results.AddResult(CsaResultName.BarCenterSpacing, limitResult);
            // The analysis is marked finished before it is returned.
            results.FinishedBuilding();
            return results;
        }
        #endregion


        #region Protected
        /// <summary>
        /// Internals the design that performs the runtime design procedure for this designer.
        /// </summary>
        /// <param name="concreteSection">The concrete section to design against the forces.</param>
        /// <param name="fixedRebar">The rebar section that is fixed in the section.  It can be null.</param>
        /// <param name="workingDesign">The previously iterated design.  Generally this is null until the first iteration
        /// is performed.</param>
        /// <param name="designSpec">The rebar design specification for the cross section.</param>
        /// <param name="designData">The runtime rebar design specification data.</param>
        /// <param name="forces">The forces that the rebar section will be sized for.</param>
        /// <param name="spanRatio">The span ratio.</param>
        /// <returns></returns>
        protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            CsaCrossSectionDesign results = new CsaCrossSectionDesign();
            // Fixed and previously designed rebar are merged into one section, so bars from both
            // count as existing bars on each face.
            CsaRebarSection rebarSection = new CsaRebarSection();
            if (fixedRebar != null)
                rebarSection = (CsaRebarSection)rebarSection.WithOtherRebarAdded(fixedRebar);
            if (workingDesign != null)
                rebarSection = (CsaRebarSection)rebarSection.WithOtherRebarAdded(workingDesign.Rebar);
            // The two axes are designed independently, each only when its core depth needs skin
            // reinforcement, and the results are combined.
            if (RequiresSkinReinforcement(concreteSection, true))
                results = results.WithDesignIncorporated(BasicDesign(concreteSection, rebarSection, forces, designSpec, designData, true));
            if (RequiresSkinReinforcement(concreteSection, false))
                results = results.WithDesignIncorporated(BasicDesign(concreteSection, rebarSection, forces, designSpec, designData, false));
            return results;
        }

        /// <summary>
        /// Internals the analyze.
        /// </summary>
        /// <param name="concreteSection">The concrete section to analyze.</param>
        /// <param name="rebar">The rebar.</param>
        /// <param name="forces">The forces.</param>
        /// <param name="spanRatio">The span ratio.</param>
        /// <param name="includeEquations">if set to <c>true</c> [include equations].</param>
        /// <returns></returns>
        protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            CsaCrossSectionDesignRuleAnalysis results = new CsaCrossSectionDesignRuleAnalysis();
            // The empty analysis is finished first, so a valid result is returned even when
            // neither axis needs skin reinforcement.
            results.FinishedBuilding();
            if (RequiresSkinReinforcement(concreteSection, true))
                results = results.WithAnalysisIncorporated(BasicAnalysis(concreteSection, rebar, forces, true, includeEquations));
            // The Y-axis analysis is merged into whatever the X-axis pass produced.
            if (RequiresSkinReinforcement(concreteSection, false))
                results = results.WithAnalysisIncorporated(BasicAnalysis(concreteSection, rebar, forces, false, includeEquations));
            return results;
        }
        #endregion
    }
}
