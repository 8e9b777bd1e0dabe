/*
 * Designs and checks transverse reinforcement of a concrete section for shear in two directions
 * and for torsion. It also runs a longitudinal design or check for the tension that torsion
 * induces. For each force, the design and analysis entry points take the ShearCoreX, ShearCoreY
 * and TorsionCore subsections and derive an effective depth and width per direction from the
 * cracked equilibrium strain. They pick a strut angle per direction and use the larger of the two
 * everywhere. Torsion is handled before shear: its share of strut capacity reduces what is left
 * for shear, and closed stirrups are spent on torsion before any remainder counts toward shear.
 * The calculation model fixed in the constructor is the only state shared between calls.
 */
using Bentley.Structural;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static System.Math;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Each entry point works one force at a time and keeps no per-force results in fields, so
    /// forces can be processed in any order without leftover state.
    /// </summary>
    internal class Nbr_17_4_and_5_SectionDesigner : NbrCrossSectionDesigner
    {
        /// <summary>
        /// Selects the strut model. Vc and calcTheta treat any value other than
        /// ModelI_With_Constant_Theta as Model II. The tan θ scaling in the stirrup routines
        /// applies only for ModelII_With_Variable_Theta.
        /// </summary>
        private ShearCalculationType m_calculationType;

        /// <summary>
        /// Only the calculation model is kept here. The criterion and the strength-design rule go
        /// to the base class, whose Rule later feeds GammaC, GammaS and Fctd.
        /// </summary>
        public Nbr_17_4_and_5_SectionDesigner(ShearCalculationType calculationType, NbrCriterion criterion) : base(criterion, 1, DesignRule.StrengthDesign) 
        {
            m_calculationType = calculationType;
        }

        private double ForceTolerance(NbrConcreteSection shearCore)
        {
            return shearCore.SectionProperties.Ac * 0.007 * NbrUnits.MPa;
        }

        /// <summary>
        /// Threshold below which torsion is ignored; it grows with the core's concrete area. For Ac
        /// = 100,000 mm² it is 4 MPa × 1 mm × 100,000 mm² = 400,000 N·mm.
        /// </summary>
        private double TorsionMomentTolerance(NbrConcreteSection torsionCore)
        {
            return 4 * NbrUnits.MPa * NbrUnits.Millimeter * torsionCore.SectionProperties.Ac;
        }

        /// <summary>
        /// Design shear as a magnitude: axisY selects Vy, otherwise Vx. Callers compare it with
        /// capacities without regard to sign.
        /// </summary>
        private double Vsd(NbrCrossSectionForce force, bool axisY)
        {
            if (axisY)
            {
                return Abs(force.Vy);
            }
            else
            {
                return Abs(force.Vx);
            }
        }

        /// <summary>
        /// Derives effective depth and width for one shear direction. The strain comes from the
        /// full section, while depths and widths are measured on the shear core passed in. Outputs
        /// start at zero, so the early return on missing equilibrium leaves zeros and sets
        /// noEquilibriumError, which the callers use to report an error.
        /// </summary>
        private void CalcShearDimensions(NbrConcreteSection concreteSection, NbrConcreteSection concreteShearCore, NbrRebarSection rebar, NbrCrossSectionForce force, bool axisY, 
            out double effectiveDepth, out double effectiveWidth, out double maxSectionDepth, out bool noEquilibriumError)
        {
            effectiveDepth = 0;
            effectiveWidth = 0;
            maxSectionDepth = 0;
            noEquilibriumError = false;

            // Strain is solved on the whole concrete section with all current rebar; the
            // stress-strain curve type follows the force's loading type.
            CrossSectionStrain sectionStrain = NbrDesignerHelper.SlightlyReducedCrackedEquilibriumStrain(concreteSection, rebar, force, GetCurveType(force.LoadingType));

            if (!sectionStrain.HasEquilibrium)
            {
                noEquilibriumError = true;
                return;
            }

            var bendingInfo = new NbrBendingInfo(concreteShearCore, rebar, sectionStrain, GetCurveType(force.LoadingType));

            bool stateOfCompressionWithoutTension = false;
            // A zero effective depth means no tension-rebar depth was found; only then is the
            // core's strain range examined. If both extreme strains are at most zero, the deepest
            // rebar replaces the effective depth.
            if (bendingInfo.EffectiveDepth == 0)
            {
                double sectionXMinStrain;
                double sectionXMaxStrain;
                sectionStrain.CalcMinMaxStrain(concreteShearCore.SectionShape, out sectionXMinStrain, out sectionXMaxStrain);

                if (sectionXMinStrain <= 0 && sectionXMaxStrain <= 0)
                {
                    stateOfCompressionWithoutTension = true;
                }
            }

            // Either depth is capped at the section depth along the chosen axis; axisY uses the Y
            // measures and otherwise the X measures.
            if (axisY)
            {
                if (stateOfCompressionWithoutTension)
                {
                    effectiveDepth = Min(bendingInfo.MaxRebarDepthY, bendingInfo.MaxSectionDepthY);
                }
                else
                {
                    effectiveDepth = Min(bendingInfo.EffectiveDepthY, bendingInfo.MaxSectionDepthY);
                }
                maxSectionDepth = bendingInfo.MaxSectionDepthY;
            }
            else
            {
                if (stateOfCompressionWithoutTension)
                {
                    effectiveDepth = Min(bendingInfo.MaxRebarDepthX, bendingInfo.MaxSectionDepthX);
                }
                else
                {
                    effectiveDepth = Min(bendingInfo.EffectiveDepthX, bendingInfo.MaxSectionDepthX);
                }
                maxSectionDepth = bendingInfo.MaxSectionDepthX;
            }

            // Lower bound of 0.8 times the section depth. A 500 mm deep section with a computed
            // depth of 350 mm gets 400 mm, while a computed 450 mm is kept.
            effectiveDepth = Max(effectiveDepth, 0.8 * maxSectionDepth);

            // The width rule follows the full section's shape type. Shape types other than
            // Flanged, Round and General get zero width.
            switch (concreteSection.ShapeType)
            {
                case NbrShapeType.Flanged:
                case NbrShapeType.Round:
                    effectiveWidth = SimpleShearEffectiveWidth(concreteShearCore, bendingInfo, axisY);
                    break;
                case NbrShapeType.General:
                    double effectiveArea = GeneralShearEffectiveArea(concreteShearCore, bendingInfo, sectionStrain, axisY);
                    // General shapes turn the strip area into a width. For example, an area of
                    // 60,000 mm² over a depth of 400 mm gives 150 mm.
                    effectiveWidth = effectiveArea / effectiveDepth;
                    break;
                default:
                    effectiveWidth = 0;
                    break;
            }
        }

        /// <summary>
        /// Web width for Round and Flanged cores, reduced by the width that holes occupy across the
        /// shear direction. A null shape or any other shape type gives zero.
        /// </summary>
        private double SimpleShearEffectiveWidth(NbrConcreteSection shearCore, NbrBendingInfo bendingInfo, bool axisY)
        {
            if (shearCore.SectionShape == null) return 0;

            var bbox = shearCore.SectionShape.BoundingBox();
            // Round cores take the smaller bounding-box side as the gross width.
            if (shearCore.ShapeType == NbrShapeType.Round)
            {
                double width = bbox.Width();
                double height = bbox.Height();

                IList<double> holesCoords = OverlappingHoleCoordinates(shearCore, axisY);
                double overlappingDiametersLength = 0;
                int i;
                double diameterLength;
                // Hole coordinates come as min/max pairs, so summing each pair's span gives the
                // total width blocked by holes; the i + 1 guard skips a trailing unpaired value.
                // Example: bands [100, 150] and [200, 240] remove 90.
                for (i = 0; i + 1 < holesCoords.Count; i += 2)
                {
                    diameterLength = holesCoords[i + 1] - holesCoords[i];
                    overlappingDiametersLength += diameterLength;
                }

                // Clamped so that holes wider than the section give zero rather than a negative
                // width.
                double effectiveWidth = Min(width, height) - overlappingDiametersLength;
                return Max(effectiveWidth, 0);
            }
            else if (shearCore.ShapeType == NbrShapeType.Flanged)
            {
                // The major coordinate runs along the shear direction (Y for axisY). The minor
                // half-length is the largest absolute bounding coordinate, so the probe lines span
                // the whole shape wherever it sits.
                double sectionMaxMajor = axisY ? bbox.MaxPoint.Y : bbox.MaxPoint.X;
                double sectionMinMajor = axisY ? bbox.MinPoint.Y : bbox.MinPoint.X;
                double sectionMaxMinor = Max(Abs(bbox.MaxPoint.Y), Abs(bbox.MaxPoint.X));
                sectionMaxMinor = Max(Abs(bbox.MinPoint.Y), sectionMaxMinor);
                sectionMaxMinor = Max(Abs(bbox.MinPoint.X), sectionMaxMinor);
                ILineSegment2D compressionLine;
                ILineSegment2D tensionLine;

                // Two lines cross the section at its extreme faces along the shear direction: the
                // compression line at the maximum major coordinate and the tension line at the
                // minimum.
                if (axisY)
                {
                    compressionLine = Create.LineSegment2D(-sectionMaxMinor, sectionMaxMajor, sectionMaxMinor, sectionMaxMajor);
                    tensionLine = Create.LineSegment2D(-sectionMaxMinor, sectionMinMajor, sectionMaxMinor, sectionMinMajor);
                }
                else
                {
                    compressionLine = Create.LineSegment2D(sectionMaxMajor, -sectionMaxMinor,  sectionMaxMajor, sectionMaxMinor);
                    tensionLine = Create.LineSegment2D(sectionMinMajor, -sectionMaxMinor, sectionMinMajor, sectionMaxMinor);
                }

                // Collects, across all surfaces, the curves each line shares with that surface's
                // perimeter; null results are skipped.
                List<ICurve2D> compressionIntersections = new List<ICurve2D>();
                List<ICurve2D> tensionIntersections = new List<ICurve2D>();
                for (int i = 0; i < shearCore.SectionShape.SurfaceCount; i++)
                {
                    ICurve2D perimeter = shearCore.SectionShape.Surface(i).Perimeter;
                    IList<ICurve2D> surfaceCompressionIntersections = compressionLine.IntersectionCurves(perimeter);
                    IList<ICurve2D> surfaceTensionIntersections = tensionLine.IntersectionCurves(perimeter);
                    if (surfaceCompressionIntersections != null)
                    {
                        compressionIntersections.AddRange(surfaceCompressionIntersections);
                    }
                    if (surfaceTensionIntersections != null)
                    {
                        tensionIntersections.AddRange(surfaceTensionIntersections);
                    }
                }

                // Each tension-side curve is moved onto the compression line and intersected with
                // each compression-side curve. This keeps only the width that appears on both
                // faces.
                List<ICurve2D> sectionIntersections = new List<ICurve2D>();
                for (int i = 0; i < compressionIntersections.Count; i++)
                {
                    var compressionIntersection = compressionIntersections[i];
                    for (int j = 0; j < tensionIntersections.Count; j++)
                    {
                        var tensionIntersection = tensionIntersections[j];
                        var vectorToCompressionLine = axisY ? Create.Vector2D(0, sectionMaxMajor - sectionMinMajor) : Create.Vector2D(sectionMaxMajor - sectionMinMajor, 0);
                        tensionIntersection = tensionIntersection.Translated(vectorToCompressionLine);
                        var intersectionCurves = compressionIntersection.IntersectionCurves(tensionIntersection);
                        if (intersectionCurves != null)
                        {
                            sectionIntersections.AddRange(intersectionCurves);
                        }
                    }
                }

                // Every kept curve adds its length to the width, minus its overlap with the merged
                // hole bands.
                IList<double> holesCoords = OverlappingHoleCoordinates(shearCore, axisY);
                double effectiveDepth = 0;
                for (int i = 0; i < sectionIntersections.Count; i++)
                {
                    var intersection = sectionIntersections[i];
                    double effectiveDepthToAdd = 0;
                    int j;
                    double holeMin, holeMax;
                    IPoint2D holeMinPoint, holeMaxPoint;
                    double holeMinParam, holeMaxParam;
                    // Hole bands are mapped onto the curve as fractions. A band starting at or
                    // past the curve's end (≥ 1) or ending at or before its start (≤ 0) is
                    // skipped; otherwise the covered portion's length is subtracted.
                    for (j = 0; j + 1 < holesCoords.Count; j += 2)
                    {
                        holeMin = holesCoords[j];
                        holeMax = holesCoords[j + 1];
                        holeMinPoint = axisY ? Create.Point2D(holeMin, intersection.StartPoint.Y) : Create.Point2D(intersection.StartPoint.X, holeMin);
                        holeMaxPoint = axisY ? Create.Point2D(holeMax, intersection.StartPoint.Y) : Create.Point2D(intersection.StartPoint.X, holeMax);
                        holeMinParam = intersection.FractionBounded(holeMinPoint);
                        holeMaxParam = intersection.FractionBounded(holeMaxPoint);
                        if (holeMinParam >= 1 || holeMaxParam <= 0) continue;
                        var overlapping = intersection.Portion(holeMinParam, holeMaxParam);
                        effectiveDepthToAdd += overlapping.Length();
                    }
                    // Clamped at zero per curve, so bands that together exceed one curve's length
                    // cannot reduce the others.
                    double curveLength = intersection.Length() - effectiveDepthToAdd;
                    curveLength = Max(curveLength, 0);
                    effectiveDepth += curveLength;
                }                

                // The accumulated length is returned as the effective width.
                return effectiveDepth;
            }
            // Shape types other than Round and Flanged yield zero width.
            return 0;
        }

        /// <summary>
        /// Area of the section inside a strip through the tension-rebar location. The strip runs
        /// far past the section on both sides across the shear direction and reaches 0.9 times the
        /// effective depth along it. GeneralShearEffectiveArea's caller divides this area by the
        /// effective depth to get a width.
        /// </summary>
        private double GeneralShearEffectiveArea(NbrConcreteSection section, NbrBendingInfo bendingInfo, CrossSectionStrain sectionStrain, bool axisY)
        {
            // Without a tension rebar location there is no strip, so the area and the resulting
            // width are zero.
            if (bendingInfo.RebarTensionLocation == null) return 0;
            // Ten times the bounding diagonal puts both strip ends well outside the section.
            double farOver = section.SectionShape.BoundingBox().DiagonalLength() * 10;
            var vectorFarOverAlongAxis = axisY ? Create.Vector2D(farOver, 0) : Create.Vector2D(0, farOver);
            
            var overPointA = bendingInfo.RebarTensionLocation.Translated(vectorFarOverAlongAxis);
            var overPointB = bendingInfo.RebarTensionLocation.Translated(vectorFarOverAlongAxis.Times(-1));

            double effectiveDepth = axisY ? bendingInfo.EffectiveDepthY : bendingInfo.EffectiveDepthX;
            // The strip extends in the positive major direction unless the curvature sign flips
            // it: a negative CurvatureAboutX flips it for axisY, and a positive CurvatureAboutY
            // flips it for the X direction.
            double factorCurvature = 1;
            if (axisY && sectionStrain.CurvatureAboutX < 0)
            {
                factorCurvature = -1;
            }
            else if (!axisY && sectionStrain.CurvatureAboutY > 0)
            {
                factorCurvature = -1;
            }

            var vector0_9EffectiveDepth = axisY ? Create.Vector2D(0, 0.9 * effectiveDepth * factorCurvature) : Create.Vector2D(0.9 * effectiveDepth * factorCurvature, 0);
            var underPointA = overPointB.Translated(vector0_9EffectiveDepth);
            var underPointB = overPointA.Translated(vector0_9EffectiveDepth);

            // The corner order A, B, then B shifted and A shifted traces the strip as a
            // non-crossing quadrilateral.
            var interceptionArea = Create.Polygon2D(new[] { overPointA, overPointB, underPointA, underPointB });
            var effectiveArea = section.SectionShape.Intersection((IShape2D)interceptionArea);
            // No overlap with the section yields zero area.
            if (effectiveArea == null) return 0;
            return effectiveArea.Area();
        }

        /// <summary>
        /// Projects every hole onto the axis across the shear direction and returns the merged
        /// bands as a flat list [min0, max0, min1, max1, …]. For axisY the bands are X ranges,
        /// otherwise Y ranges. A section without holes yields an empty list.
        /// </summary>
        private IList<double> OverlappingHoleCoordinates(NbrConcreteSection section, bool axisY)
        {
            List<IBoundingBox2D> holesBoxes = new List<IBoundingBox2D>();
            var sectionShape = section.SectionShape;
            for (int i = 0; i < sectionShape.SurfaceCount; i++)
            {
                var surface = sectionShape.Surface(i);
                for (int j = 0; j < surface.HoleCount; j++)
                {
                    var holePerimeter = surface.HolePerimeter(j);
                    var holePerimeterBbox = holePerimeter.BoundingBox();
                    // Each hole box is shifted so that its centre along the shear direction sits
                    // at zero. All boxes then share that coordinate, so two boxes touch exactly
                    // when their ranges across the shear direction touch or overlap.
                    double axisMiddle = axisY ? (holePerimeterBbox.MinPoint.Y + holePerimeterBbox.MaxPoint.Y) / 2 : (holePerimeterBbox.MinPoint.X + holePerimeterBbox.MaxPoint.X) / 2;
                    var vectorToAxis = axisY ? Create.Vector2D(0, -axisMiddle) : Create.Vector2D(-axisMiddle, 0);
                    holePerimeterBbox = holePerimeterBbox.ToRectangle().Translated(vectorToAxis).BoundingBox();
                    holesBoxes.Add(holePerimeterBbox);
                }
            }

            // Merges touching boxes in place. On a hit, box i becomes the union, j is removed, and
            // i-- with break rescans the enlarged box against every later box. Example: X ranges
            // [0, 2], [1, 3] and [5, 6] become [0, 3] and [5, 6].
            for (int i = 0; i < holesBoxes.Count; i++)
            {
                var box = holesBoxes[i];
                for (int j = i + 1; j < holesBoxes.Count; j++)
                {
                    var other = holesBoxes[j];
                    if (other.Touches(box))
                    {
                        holesBoxes[i] = box.UnionedWith(other);
                        holesBoxes.RemoveAt(j);
                        i--;
                        break;
                    }
                }
            }

            // Only the coordinate across the shear direction is kept, two values per merged band.
            IList<double> holesCoords = new List<double>();
            foreach (var holeBox in holesBoxes)
            {
                var min = axisY ? holeBox.MinPoint.X : holeBox.MinPoint.Y;
                var max = axisY ? holeBox.MaxPoint.X : holeBox.MaxPoint.Y;
                holesCoords.Add(min);
                holesCoords.Add(max);
            }
            return holesCoords;
        }

        /// <summary>
        /// Constant-angle concrete shear term 0.6 · fctd · d · b, adjusted by the stress state of
        /// the section under the force.
        /// </summary>
        private double VcModelI(NbrConcreteSection concreteSection, NbrCrossSectionForce force, double effectiveDepth, double effectiveWidth)
        {
            StressState stress = NbrDesignerHelper.TypeOfStress(concreteSection, force);
            // Diagonal stress states get no concrete contribution.
            if (stress == StressState.Diagonal)
            {
                return 0;
            }

            double fcMin = concreteSection.SectionProperties.FcMin;
            double fctd = NbrCode.Fctd(fcMin, Rule, force.LoadingType);
            double Vc = 0.6 * fctd * effectiveDepth * effectiveWidth;

            if (stress == StressState.Bending)
            {
                return Vc;
            }
            else if (stress == StressState.Compression)
            {
                var M0 = NbrDesignerHelper.ZeroTensionFaceStressMoment(concreteSection, force);
                double beta = 1;
                // Under compression, β = 1 + M0/|Mmax| applies only when ServiceAxial is negative
                // and the span moment is non-zero, and it is kept within [1, 2]. Example: M0 = 50
                // with |Mmax| = 100 gives β = 1.5; M0 = 150 gives 2.
                if (NbrDesignerHelper.ServiceAxial(force) < 0 && Abs(force.MaxSpanMoment) > 0)
                {
                    beta = Min(1 + M0 / Abs(force.MaxSpanMoment), 2);
                    beta = Max(beta, 1);
                }
                return Vc * beta;
            }
            else
            {
                // Any stress state not handled above gives zero.
                return 0;
            }
        }

        private double VcVcModelII(NbrConcreteSection concreteSection, NbrCrossSectionForce force, double effectiveDepth, double effectiveWidth, double VRd2, bool axisY)
        {
            StressState stress = NbrDesignerHelper.TypeOfStress(concreteSection, force);
            if (stress == StressState.Diagonal)
            {
                return 0;
            }

            double fcMin = concreteSection.SectionProperties.FcMin;
            double fctd = NbrCode.Fctd(fcMin, Rule, force.LoadingType);
            double VcModelI = 0.6 * fctd * effectiveDepth * effectiveWidth;

            double Vc;
            double Vsd = this.Vsd(force, axisY);
            // Three cases: shear at or above VRd2 gives 0, shear between VcModelI and VRd2 is
            // interpolated, and shear at or below VcModelI keeps the full value. Example: VcModelI
            // = 100, VRd2 = 500 and Vsd = 300 give 100 · ((100 − 300)/400 + 1) = 50.
            if (Vsd >= VRd2)
            {
                Vc = 0;
            }
            else if (Vsd > VcModelI)
            {
                Vc = VcModelI * ((VcModelI - Vsd) / (VRd2 - VcModelI) + 1);
            }
            else
            {
                Vc = VcModelI;
            }

            if (stress == StressState.Bending)
            {
                return Vc;
            }
            else if (stress == StressState.Compression)
            {
                var M0 = NbrDesignerHelper.ZeroTensionFaceStressMoment(concreteSection, force);
                double beta = 1;
                // Here β is capped at 2 with no lower limit, so a negative M0 gives a β below 1.
                if (NbrDesignerHelper.ServiceAxial(force) < 0 && Abs(force.MaxSpanMoment) > 0)
                {
                    beta = Min(1 + M0 / Abs(force.MaxSpanMoment), 2);
                }
                return Vc * beta;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Dispatches on the calculation model; VRd2 and axisY matter only on the Model II path.
        /// </summary>
        private double Vc(NbrConcreteSection concreteSection, NbrCrossSectionForce force, double effectiveDepth, double effectiveWidth, double VRd2, bool axisY)
        {
            if (m_calculationType == ShearCalculationType.ModelI_With_Constant_Theta)
                return VcModelI(concreteSection, force, effectiveDepth, effectiveWidth);
            else
                return VcVcModelII(concreteSection, force, effectiveDepth, effectiveWidth, VRd2, axisY);
        }

        /// <summary>
        /// Strut-crushing capacity: v2 = 1 − fc/250 MPa and fcd = fc/γc, multiplied by the angle
        /// factor 0.54 · sin²θ / tanθ, the effective depth and the effective width. Example: fc =
        /// 30 MPa gives v2 = 0.88, and θ = 45° gives a factor of 0.54 · 0.5 / 1 = 0.27.
        /// </summary>
        private double VRd2(NbrConcreteSection concreteSection, LoadingType loadingType, double effectiveDepth, double effectiveWidth, double theta)
        {
            double fcMin = concreteSection.SectionProperties.FcMin;
            double fcd = fcMin / NbrCode.GammaC(Rule, loadingType);
            double v2 = 1 - fcMin / (250 * NbrUnits.MPa);
            double alpha2 = 1; // NOTE: Disregard alpha2.
            double cotTheta = 0.54 * Pow(Sin(theta * NbrUnits.ToRadian), 2) / Tan(theta * NbrUnits.ToRadian);
            return cotTheta * v2 * fcd * effectiveDepth * effectiveWidth * alpha2;
        }

        /// <summary>
        /// Torsional strut capacity 0.5 · v2 · fcd · Ae · he · sin 2θ, using the torsion core's Ae
        /// and he, with v2 and fcd formed as in VRd2.
        /// </summary>
        private double TRd2(NbrConcreteSection torsionCore, LoadingType loadingType, double theta)
        {
            var torsionProperties = SC.Cast(torsionCore.SectionProperties);
            double Ae = torsionProperties.TorsionAe;
            double he = torsionProperties.TorsionHe;
            double fcMin = torsionCore.SectionProperties.FcMin;
            double fcd = fcMin / NbrCode.GammaC(Rule, loadingType);
            double v2 = 1 - fcMin / (250 * NbrUnits.MPa);
            return 0.5 * v2 * fcd * Ae * he * Sin(2 * theta);
        }

        /// <summary>
        /// Torsion counts only once |Tz| reaches TorsionMomentTolerance. Every torsion routine
        /// checks this first, so small torques leave their outputs at zero.
        /// </summary>
        private bool CanIgnoreTorsion(NbrCrossSectionForce force, NbrConcreteSection torsionCore)
        {
            if (Abs(force.Tz) < TorsionMomentTolerance(torsionCore)) return true;
            return false;
        }

        /// <summary>
        /// Required closed-stirrup density per direction for torsion, plus the torsion share of
        /// strut capacity. Outputs stay zero when torsion is negligible. They become infinite when
        /// the core has no Ac, Ae or perimeter, which then forces a closed layer in the design.
        /// </summary>
        private void TorsionShearDesign(NbrConcreteSection torsionCore, NbrRebarSection rebar, NbrCrossSectionForce force, double fykX, double fykY, double minTheta,
            out double torsionDensityX, out double torsionDensityY, out double torsionShearRatio)
        {
            torsionDensityX = 0;
            torsionDensityY = 0;
            torsionShearRatio = 0;

            if (CanIgnoreTorsion(force, torsionCore)) return;

            var torsionProperties = SC.Cast(torsionCore.SectionProperties);
            double Ac = torsionProperties.TorsionAc;
            double Pc = torsionProperties.TorsionPc;
            double Ae = torsionProperties.TorsionAe;

            if (Ac == 0 || Ae == 0 || Pc == 0)
            {
                torsionDensityX = double.PositiveInfinity;
                torsionDensityY = double.PositiveInfinity;
                torsionShearRatio = double.PositiveInfinity;
                return;
            }

            double Tsd = Abs(force.Tz);
            // Steel design strength fyk/γs, capped at 435 MPa in each direction.
            double fywdX = Min(435 * NbrUnits.MPa, fykX / NbrCode.GammaS(Rule, force.LoadingType)); 
            double fywdY = Min(435 * NbrUnits.MPa, fykY / NbrCode.GammaS(Rule, force.LoadingType));

            double TRd2 = this.TRd2(torsionCore, force.LoadingType, minTheta);
            // Torque above TRd2 is not passed to the steel: the density is min(Tsd, TRd2) · tanθ /
            // (Ae · fywd).
            double rebarForceOffset = Min(Tsd, TRd2);
            torsionDensityX = rebarForceOffset * Tan(minTheta * NbrUnits.ToRadian) / (Ae * fywdX);
            torsionDensityY = rebarForceOffset * Tan(minTheta * NbrUnits.ToRadian) / (Ae * fywdY);
            // The ratio may exceed 1; ShearReinforcementDesign then leaves no strut capacity for
            // shear.
            torsionShearRatio = Tsd / TRd2;
        }

        /// <summary>
        /// Checks the provided closed stirrups against torsion and records the TRd3 and TRd2
        /// results. The ref densities enter as the provided closed densities and leave reduced by
        /// what torsion consumes, so the caller is left with what shear may still use.
        /// </summary>
        private void TorsionShearAnalysis(NbrConcreteSection torsionCore, NbrRebarSection rebar, NbrCrossSectionForce force, double fykX, double fykY, double minTheta,
            ref double torsionDensityX, ref double torsionDensityY, out double torsionShearRatio, NbrCrossSectionDesignRuleAnalysis analysis)
        {
            torsionShearRatio = 0;

            NbrAnalysisResult torsionWithRebarResult;
            NbrAnalysisResult torsionWithoutRebarResult;
            // Negligible torsion records zero results and consumes no stirrups.
            if (CanIgnoreTorsion(force, torsionCore))
            {
                torsionWithRebarResult = new NbrAnalysisResult(0, 0, 0, force.Name);
                torsionWithoutRebarResult = new NbrAnalysisResult(0, force.Name);
                torsionShearRatio = 0;
            }
            else
            {
                var torsionProperties = SC.Cast(torsionCore.SectionProperties);
                double Ac = torsionProperties.TorsionAc;
                double Pc = torsionProperties.TorsionPc;
                double Ae = torsionProperties.TorsionAe;

                // With degenerate torsion geometry, the with-rebar result places the actual Tz
                // against zero bounds and the ratio becomes infinite.
                if (Ac == 0 || Ae == 0 || Pc == 0)
                {
                    torsionWithRebarResult = new NbrAnalysisResult(force.Tz, 0, 0, Criterion, force.Name);
                    torsionWithoutRebarResult = new NbrAnalysisResult(0, force.Name);
                    torsionShearRatio = double.PositiveInfinity;
                }
                else
                {
                    double Tsd = Abs(force.Tz);
                    double fywdX = Min(435 * NbrUnits.MPa, fykX / NbrCode.GammaS(Rule, force.LoadingType));
                    double fywdY = Min(435 * NbrUnits.MPa, fykY / NbrCode.GammaS(Rule, force.LoadingType));

                    // Density needed to carry the full Tsd; no more than this much of the provided
                    // density is drawn.
                    var torsionDensityStrengthX = Tsd * Tan(minTheta * NbrUnits.ToRadian) / (Ae * fywdX);
                    var torsionDensityStrengthY = Tsd * Tan(minTheta * NbrUnits.ToRadian) / (Ae * fywdY);
                    var providedTorsionDensityX = Min(torsionDensityX, torsionDensityStrengthX);
                    var providedTorsionDensityY = Min(torsionDensityY, torsionDensityStrengthY);

                    // The consumed density is removed from the caller's closed densities through
                    // the ref parameters.
                    torsionDensityX -= providedTorsionDensityX;
                    torsionDensityY -= providedTorsionDensityY;
                    // Torque that each direction's consumed steel can carry, found by inverting
                    // the density formula. If only half the needed X density exists, TsdByRebarX
                    // is half of Tsd.
                    var TsdByRebarX = providedTorsionDensityX * Ae * fywdX / Tan(minTheta * NbrUnits.ToRadian);
                    var TsdByRebarY = providedTorsionDensityY * Ae * fywdY / Tan(minTheta * NbrUnits.ToRadian);

                    double TRd2 = this.TRd2(torsionCore, force.LoadingType, minTheta);
                    torsionWithoutRebarResult = new NbrAnalysisResult(TRd2, force.Name);
                    torsionShearRatio = Tsd / TRd2;

                    // Steel capacity is governed by the weaker direction and never exceeds TRd2.
                    // Tz is then placed between minus and plus that value.
                    var rebarProvidedTsd = Min(Min(TsdByRebarX, TsdByRebarY), TRd2);
                    torsionWithRebarResult = new NbrAnalysisResult(force.Tz, -rebarProvidedTsd, rebarProvidedTsd, Criterion, force.Name);
                }
            }
            // Results are written into the analysis object passed in, not into a new one.
            analysis.AddResult(NbrResultName.TRd3, torsionWithRebarResult);
            analysis.AddResult(NbrResultName.TRd2, torsionWithoutRebarResult);
        }

        /// <summary>
        /// Longitudinal tension from torsion per direction: Tsd · u/(2 Ae) / tanθ, with u the
        /// core's perimeter in that direction. It is zero when torsion is negligible and infinite
        /// when Ae or the total perimeter is not positive.
        /// </summary>
        private void CalculateTorsionTensionForce(NbrConcreteSection torsionCore, NbrCrossSectionForce force, double minTheta, out double torsionTensionX, out double torsionTensionY)
        {
            torsionTensionX = 0;
            torsionTensionY = 0;

            if (CanIgnoreTorsion(force, torsionCore)) return;

            var torsionProperties = SC.Cast(torsionCore.SectionProperties);
            double Ae = torsionProperties.TorsionAe;
            double uX = torsionProperties.TorsionPeX;
            double uY = torsionProperties.TorsionPeY;
            double u = torsionProperties.TorsionPe;

            if (Ae <= 0 || u <= 0)
            {
                torsionTensionX = double.PositiveInfinity;
                torsionTensionY = double.PositiveInfinity;
                return;
            }

            var Tsd = Abs(force.Tz);
            torsionTensionX = (Tsd * (uX / (2 * Ae))) / Tan(minTheta * NbrUnits.ToRadian);
            torsionTensionY = (Tsd * (uY / (2 * Ae))) / Tan(minTheta * NbrUnits.ToRadian);
        }

        /// <summary>
        /// Decides whether minimum stirrups apply. Significant torsion always requires them.
        /// Otherwise the concrete term is credited only for members wider than five times the depth
        /// or for compressed columns. Elsewhere Vc stays zero, so any non-zero shear requires
        /// stirrups.
        /// </summary>
        private bool MinStirrupsRequired(NbrConcreteSection concreteSection, NbrCrossSectionForce force, double effectiveDepth, double effectiveWidth, double theta, bool axisY)
        {
            var torsionCore = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.TorsionCore));
            if (!CanIgnoreTorsion(force, torsionCore)) return true;

            double Vc = 0;
            if (effectiveWidth > 5 * effectiveDepth ||
                (concreteSection.SpanSegmentData.SegMemberType == MemberType.Column &&
                NbrDesignerHelper.TypeOfStress(concreteSection, force) == StressState.Compression))
            {
                double VRd2 = this.VRd2(concreteSection, force.LoadingType, effectiveDepth, effectiveWidth, theta);
                Vc = this.Vc(concreteSection, force, effectiveDepth, effectiveWidth, VRd2, axisY);
            }

            bool minStirrupsRequired = false;
            if (Abs(Vsd(force, axisY)) > Vc)
            {
                minStirrupsRequired = true;
            }
            return minStirrupsRequired;
        }

        /// <summary>
        /// Splits one direction's provided transverse density into open and closed parts. The type
        /// list and the density list are read by the same index. Closed, Hoop and Spiral count as
        /// closed; every other type counts as open.
        /// </summary>
        private void ProvidedAsvDensity(NbrRebarSection rebar, bool axisY, out double openStirrupDensity, out double closedStirrupDensity)
        {
            double openStirrupDensityInternal = 0;
            double closedStirrupDensityInternal = 0;

            var rebarTypeForAsvDensity = axisY ? rebar.TransverseBarTypeY : rebar.TransverseBarTypeX;
            var asvDensity = axisY ? rebar.AsvDensityY : rebar.AsvDensityX;

            for (int i = 0; i < rebarTypeForAsvDensity.Count; i++)
            {
                var type = rebarTypeForAsvDensity[i];
                if (type == TransverseRebarType.Closed || 
                    type == TransverseRebarType.Hoop || 
                    type == TransverseRebarType.Spiral)
                {
                    closedStirrupDensityInternal += asvDensity[i];
                }
                else
                {
                    openStirrupDensityInternal += asvDensity[i];
                }
            }

            openStirrupDensity = openStirrupDensityInternal;
            closedStirrupDensity = closedStirrupDensityInternal;
        }

        /// <summary>
        /// Builds the force used for the longitudinal design or check. It is the original force
        /// plus a force named "torsion tension" at the midpoint of the torsion core's X and Y
        /// extents, carrying the summed X and Y torsion tension. With negligible torsion the added
        /// value is zero, but the force still goes through WithForceAddedIn.
        /// </summary>
        private void CalculateSectionForceIncludingTorsionTension(NbrConcreteSection torsionCore, NbrCrossSectionForce force, double minTheta, out double totalTorsionTension, out NbrCrossSectionForce modifiedForce)
        {
            totalTorsionTension = 0;
            
            if (!CanIgnoreTorsion(force, torsionCore))
            {
                double torsionTensionX, torsionTensionY;
                CalculateTorsionTensionForce(torsionCore, force, minTheta, out torsionTensionX, out torsionTensionY);
                totalTorsionTension = torsionTensionX + torsionTensionY;
            }

            var centroidX = (torsionCore.SectionProperties.MinX + torsionCore.SectionProperties.MaxX) / 2;
            var centroidY = (torsionCore.SectionProperties.MinY + torsionCore.SectionProperties.MaxY) / 2;
            var centroidPoint = Create.Point2D(centroidX, centroidY);
            var forceToAdd = new NbrCrossSectionForce("torsion tension", centroidPoint, totalTorsionTension, 0, 0,
                0, 0, 0, force.LoadingType);
            modifiedForce = force.WithForceAddedIn(forceToAdd);
        }

        private double calcTheta(NbrConcreteSection shearCore, NbrConcreteSection torsionCore, NbrRebarSection rebar, NbrCrossSectionForce force, double effectiveDepth, double effectiveWidth, bool axisY)
        {
            double min45 = PI / 6;
            double max45 = PI / 4;

            if (m_calculationType == ShearCalculationType.ModelI_With_Constant_Theta)
                return PI / 4;

            if (CanIgnoreTorsion(force, torsionCore))
            {
                double fcMin = shearCore.SectionProperties.FcMin;
                double fcd = fcMin / NbrCode.GammaC(Rule, force.LoadingType);
                double v2 = 1 - fcMin / (250 * NbrUnits.MPa);
                // cosArg is clamped to [√3/2, 1], so Asin gives π/3 to π/2 and the returned half
                // lies between π/6 and π/4. Example: cosArg = 0.9 gives Asin ≈ 1.120 and a result
                // of about 0.560.
                double cosArg = 2 * Vsd(force, axisY) / (0.54 * v2 * fcd * effectiveDepth * effectiveWidth);
                double minCosArg = Sqrt(3) / 2;
                double maxCosArg = 1;
                cosArg = Max(cosArg, minCosArg);
                cosArg = Min(cosArg, maxCosArg);

                return (Asin(cosArg)) / 2;
            }

            double Tsd = Abs(force.Tz);
            double VRd2at45 = this.VRd2(shearCore, force.LoadingType, effectiveDepth, effectiveWidth, min45);
            double TRd2at45 = this.TRd2(torsionCore, force.LoadingType, min45);

            // Interaction at the min45 bound is Vsd/VRd2 + Tsd/TRd2; if it is at most 1, that
            // bound is returned.
            var itera = Vsd(force, axisY) / VRd2at45 + Tsd / TRd2at45;

            if (itera <= 1)
            {
                return min45;
            }

            double VRd2at30 = this.VRd2(shearCore, force.LoadingType, effectiveDepth, effectiveWidth, max45);
            double TRd2at30 = this.TRd2(torsionCore, force.LoadingType, max45);

            var interaAt30 = Vsd(force, axisY) / VRd2at30 + Tsd / TRd2at30;

            // If the interaction is still above 1 at max45, that bound is returned without
            // searching.
            if (interaAt30 > 1)
            {
                return max45;
            }

            int iterations = 0;
            // The bisection interval starts π/12 wide and stops once it is at most π/360. That
            // takes five halvings, since π/12 / 32 = π/384; the 30-step cap also bounds the loop.
            while (max45 - min45 > PI / 360)
            {
                iterations += 1;
                if (iterations > 30)
                {
                    break;
                }

                double iterTheta = (min45 + max45) / 2;
                double VRd2atIterTheta = this.VRd2(shearCore, force.LoadingType, effectiveDepth, effectiveWidth, iterTheta);
                double TRd2atIterTheta = this.TRd2(torsionCore, force.LoadingType, iterTheta);

                var interation = Vsd(force, axisY) / VRd2atIterTheta + Tsd / TRd2atIterTheta;

                // An interaction above 1 raises the lower bound; otherwise the upper bound drops.
                // The value returned is therefore one whose evaluated interaction was at most 1.
                if (interation > 1)
                {
                    min45 = iterTheta;
                }
                else
                {
                    max45 = iterTheta;
                }
            }

            return max45;
        }

        /// <summary>
        /// Required stirrup density for one direction, plus the figures used later: VRd2, Vrc (the
        /// concrete term) and Vrs. Strut capacity left for shear is VRd2 scaled by one minus the
        /// torsion ratio. Steel carries Vsd − Vrc, limited to what that remaining capacity allows
        /// above Vrc.
        /// </summary>
        private void ShearReinforcementDesign(NbrConcreteSection shearCore, NbrRebarSection rebar, NbrCrossSectionForce force, double fyk, double theta, double effectiveDepth, double effectiveWidth, double torsionShearRatio, bool axisY,
            out double AsvDensity, out double minAsvDensity, out double minStirrupSpacing, out double maxStirrupSpacing, out double Vrd2, out double Vrs, out double Vrc, out double shearRatio)
        {
            double Vsd = this.Vsd(force, axisY);
            Vrd2 = this.VRd2(shearCore, force.LoadingType, effectiveDepth, effectiveWidth, theta);
            bool minStirrupRequired = MinStirrupsRequired(shearCore, force, effectiveDepth, effectiveWidth, theta, axisY);

            double AHVarSum = 0;
            maxStirrupSpacing = double.PositiveInfinity;
            // The spacing limit stays infinite unless minimum stirrups apply; the minimum spacing
            // is a fixed 20 mm.
            minStirrupSpacing = 20 * NbrUnits.Millimeter;
            var fcMin = shearCore.SectionProperties.FcMin;
            var fctm = NbrCode.MeanFlexuralTensionStrength(fcMin);
            var mininumShearRatio = 0.2 * fctm / fyk;
            Vrc = this.Vc(shearCore, force, effectiveDepth, effectiveWidth, Vrd2, axisY);
            minAsvDensity = 0;

            // A minimum density of 0.2 · fctm/fyk · b and a steel demand exist only when minimum
            // stirrups apply. Otherwise AHVarSum stays zero and the required density is zero.
            if (minStirrupRequired)
            {
                minAsvDensity = mininumShearRatio * effectiveWidth;
                AHVarSum = Max(Vsd - Vrc, 0);
                // Spacing limit is min(0.6 d, 300 mm) while Vsd ≤ 0.67 VRd2, and min(0.3 d, 200
                // mm) above that. With d = 400 mm this gives 240 mm or 120 mm.
                if (Vsd <= 0.67 * Vrd2)
                {
                    maxStirrupSpacing = Min(0.6 * effectiveDepth, 300 * NbrUnits.Millimeter);
                }
                else
                {
                    maxStirrupSpacing = Min(0.3 * effectiveDepth, 200 * NbrUnits.Millimeter);
                }
                // Columns also cap spacing at 200 mm, at the smaller of d and b, and at 24 times
                // the largest longitudinal bar diameter (12 when FcMax exceeds 25 MPa). For
                // example, 20 mm bars with 30 MPa concrete give 240 mm from that last term.
                if (shearCore.SpanSegmentData.SegMemberType == MemberType.Column)
                {
                    var depth = Min(effectiveDepth, effectiveWidth);
                    var alpha = shearCore.SectionProperties.FcMax <= 25 * NbrUnits.MPa ? 24 : 12;
                    maxStirrupSpacing = Min(Min(Min(200 * NbrUnits.Millimeter, depth), alpha * rebar.MaxLongitudinalBarDiameter), maxStirrupSpacing);
                }


            }

            // A torsion ratio of 1 or more leaves no strut capacity for shear.
            if (torsionShearRatio >= 1)
            {
                shearRatio = 0;
            }
            else
            {
                shearRatio = 1 - torsionShearRatio;
            }

            // Example: VRd2 = 1000, a torsion ratio of 0.2 and Vrc = 100 give Vswd = 700. A demand
            // of 300 − 100 = 200 fits within it, so 200 is provided.
            double Vswd = Max(Vrd2 * shearRatio - Vrc, 0);
            double provideAsvDensity = Min(AHVarSum, Vswd);
            var fywd = Min(fyk / NbrCode.GammaS(Rule, force.LoadingType), 435 * NbrUnits.MPa);
            // Force is converted to density over a lever arm of 0.9 d.
            AsvDensity = provideAsvDensity / (fywd * 0.9 * effectiveDepth);
            // Minimum density turned back into a force, fywd · 0.9 d times the density, and capped
            // at Vswd.
            var providedMinAsvDensity = Min(minAsvDensity * fywd * 0.9 * effectiveDepth, Vswd);

            // With a variable angle, the density is scaled by tanθ and the minimum-density force
            // by 1/tanθ.
            if (m_calculationType == ShearCalculationType.ModelII_With_Variable_Theta)
            {
                AsvDensity = AsvDensity * Tan(theta * NbrUnits.ToRadian);
                providedMinAsvDensity = providedMinAsvDensity / Tan(theta * NbrUnits.ToRadian);
            }

            // Vrs reports the larger of the steel force and the minimum-density force. AsvDensity
            // is not raised here; the caller applies the minimum afterwards.
            provideAsvDensity = Max(provideAsvDensity, providedMinAsvDensity);
            Vrs = provideAsvDensity;            
        }

        /// <summary>
        /// Records per-direction capacity, VRd2, Vc, Vsw, spacing and minimum-density results for
        /// the provided stirrups. providedAsvMinDensity, the total stirrups, is checked against the
        /// minimum. providedAsvStrengthDensity, what torsion left over, sets the steel capacity.
        /// </summary>
        private void ShearReinforcementAnalysis(NbrConcreteSection shearCore, NbrRebarSection rebar, NbrCrossSectionForce force, double fyk, double theta, double effectiveDepth, double effectiveWidth, double torsionShearRatio, bool axisY, double maxStirrupSpacing,
            double providedAsvMinDensity, double providedAsvStrengthDensity, double providedAsSpacing, NbrCrossSectionDesignRuleAnalysis analysis)
        {
            // Signed shear is kept for the reported demand, while the spacing rule below uses the
            // magnitude from Vsd().
            double Vsd = axisY ? force.Vy : force.Vx;
            NbrAnalysisResult ShearCapacityResult;
            double VRd2 = 0, Vc = 0, minAsvDensity = 0, Vsw = 0;
            // Without positive depth and width the capacity bounds are zero and the other results
            // keep their zero defaults. maxStirrupSpacing keeps the value passed in.
            if (effectiveDepth <= 0 || effectiveWidth <= 0)
            {
                ShearCapacityResult = new NbrAnalysisResult(Vsd, 0, 0, Criterion, force.Name);
            }
            else
            {
                VRd2 = this.VRd2(shearCore, force.LoadingType, effectiveDepth, effectiveWidth, theta);

                Vc = this.Vc(shearCore, force, effectiveDepth, effectiveWidth, VRd2, axisY);
                bool minStirrupRequired = MinStirrupsRequired(shearCore, force, effectiveDepth, effectiveWidth, theta, axisY);

                var fcMin = shearCore.SectionProperties.FcMin;
                double minShearRatio = 0;
                // An fyk of zero leaves the minimum ratio at zero instead of dividing by it.
                if (fyk > 0)
                {
                    var fctm = NbrCode.MeanFlexuralTensionStrength(fcMin);
                    minShearRatio = 0.2 * fctm / fyk;
                }
                if (minStirrupRequired)
                {
                    minAsvDensity = minShearRatio * effectiveWidth;

                    // Spacing limits follow the same rules as in ShearReinforcementDesign.
                    if (this.Vsd(force, axisY) <= 0.67 * VRd2)
                    {
                        maxStirrupSpacing = Min(0.6 * effectiveDepth, 300 * NbrUnits.Millimeter);
                    }
                    else
                    {
                        maxStirrupSpacing = Min(0.3 * effectiveDepth, 200 * NbrUnits.Millimeter);
                    }
                    if (shearCore.SpanSegmentData.SegMemberType == MemberType.Column)
                    {
                        var depth = Min(effectiveDepth, effectiveWidth);
                        var alpha = shearCore.SectionProperties.FcMax <= 25 * NbrUnits.MPa ? 24 : 12;
                        maxStirrupSpacing = Min(Min(Min(200 * NbrUnits.Millimeter, depth), alpha * rebar.MaxLongitudinalBarDiameter), maxStirrupSpacing);
                    }
                    
                }

                double shearRatio;
                if (torsionShearRatio >= 1)
                {
                    shearRatio = 0;
                }
                else
                {
                    shearRatio = 1 - torsionShearRatio;
                }

                // Vsw_Rd2 is the strut capacity left after torsion and caps the total. Vsw_Rd2_Vc
                // is what steel may add above Vc.
                var Vsw_Rd2 = Max(VRd2 * shearRatio, 0);
                var Vsw_Rd2_Vc = Vsw_Rd2 - Vc;
                Vsw_Rd2_Vc = Max(Vsw_Rd2_Vc, 0);

                var fywd = Min(fyk / NbrCode.GammaS(Rule, force.LoadingType), 435 * NbrUnits.MPa);
                // Steel capacity from the remaining density over a 0.9 d lever arm; with a
                // variable angle it is divided by tanθ.
                Vsw = providedAsvStrengthDensity * fywd * 0.9 * effectiveDepth;

                if (m_calculationType == ShearCalculationType.ModelII_With_Variable_Theta)
                {
                    Vsw = Vsw / Tan(theta * NbrUnits.ToRadian);
                }

                // Example: Vc = 100, Vsw = 500 and Vsw_Rd2 = 400 give providedVsw = min(500, 300)
                // = 300 and Vrd = min(400, 400) = 400.
                var providedVsw = Min(Vsw, Vsw_Rd2_Vc);
                var Vrd = Min(Vc + providedVsw, Vsw_Rd2);

                // Vsd keeps its sign, so it is checked against −Vrd and Vrd as the two bounds.
                ShearCapacityResult = new NbrAnalysisResult(Vsd, -Vrd, Vrd, Criterion, force.Name);
            }

            // Result names switch between the X and Y families; the same six results are written
            // for either direction.
            NbrResultName shearCapacityResultName;
            NbrResultName vcResultName;
            NbrResultName vswResultName;
            NbrResultName maxStirrupSpacingResultName;
            NbrResultName vRd2ResultName;
            NbrResultName minAsvDensityResultName;
            if (axisY)
            {
                shearCapacityResultName = NbrResultName.ShearCapacityY;
                vcResultName = NbrResultName.VcY;
                vswResultName = NbrResultName.VswY;
                maxStirrupSpacingResultName = NbrResultName.MaxStirrupSpacingY;
                vRd2ResultName = NbrResultName.VRd2Y;
                minAsvDensityResultName = NbrResultName.AsvMinDensityY;
            }
            else
            {
                shearCapacityResultName = NbrResultName.ShearCapacityX;
                vcResultName = NbrResultName.VcX;
                vswResultName = NbrResultName.VswX;
                maxStirrupSpacingResultName = NbrResultName.MaxStirrupSpacingX;
                vRd2ResultName = NbrResultName.VRd2X;
                minAsvDensityResultName = NbrResultName.AsvMinDensityX;
            }

            analysis.AddResult(shearCapacityResultName, ShearCapacityResult);

            // Provided spacing is passed with 0 and maxStirrupSpacing as bounds. The minimum
            // density below is passed with the required minimum and infinity.
            var providedMaxSpacing = new NbrAnalysisResult(providedAsSpacing, 0, maxStirrupSpacing, Criterion, force.Name);
            analysis.AddResult(maxStirrupSpacingResultName, providedMaxSpacing);

            var vRd2Result = new NbrAnalysisResult(VRd2, force.Name);
            analysis.AddResult(vRd2ResultName, vRd2Result);

            var minStirrupAsvDensity = new NbrAnalysisResult(providedAsvMinDensity, minAsvDensity, double.PositiveInfinity, Criterion, force.Name);
            analysis.AddResult(minAsvDensityResultName, minStirrupAsvDensity);

            var vswResult = new NbrAnalysisResult(Vsw, force.Name);
            analysis.AddResult(vswResultName, vswResult);

            var vcResult = new NbrAnalysisResult(Vc, force.Name);
            analysis.AddResult(vcResultName, vcResult);            
        }

        /// <summary>
        /// Designs the stirrup layers for one force. Torsion first yields the required closed
        /// densities and the torsion ratio, which reduces shear capacity in both directions.
        /// Existing closed stirrups are spent on torsion before anything counts toward shear.
        /// Shortfalls become new layers: closed for torsion, then open for shear.
        /// </summary>
        private NbrCrossSectionDesign ShearAndTorsionTransverseDesign(NbrConcreteSection shearCoreX, NbrConcreteSection shearCoreY, NbrConcreteSection torsionCore, NbrRebarSection rebar, NbrCrossSectionForce force,
            double effectiveDepthX, double effectiveDepthY, double effectiveWidthX, double effectiveWidthY, double minTheta, NbrCrossSectionDesignSpec designSpec)
        {
            bool axisY = true;

            // Torsion Design
            double shearForceOffsetX = 0;
            double shearForceOffsetY = 0;
            double torsionShearRatio = 0;
            // Each direction uses its own transverse material strength; the same minTheta serves
            // both.
            TorsionShearDesign(torsionCore, rebar, force, designSpec.TransverseRebarMaterialX.Material.Fy, designSpec.TransverseRebarMaterialY.Material.Fy, minTheta,
                out shearForceOffsetX, out shearForceOffsetY, out torsionShearRatio);

            // Shear Design
            //   Y
            double strengthAsvOpenDensityY;
            double minAsvDensityY;

            double minStirrupsSpacingY = 0;
            double asMaxSpacingY = double.PositiveInfinity;

            double VRd2y, Vrsy, Vrcy, shearRatioY;
            // Both shear directions receive the same torsion ratio.
            ShearReinforcementDesign(shearCoreY, rebar, force, designSpec.TransverseRebarMaterialY.Material.Fy, minTheta, effectiveDepthY, effectiveWidthY, torsionShearRatio,
               axisY, out strengthAsvOpenDensityY, out minAsvDensityY, out minStirrupsSpacingY, out asMaxSpacingY, out VRd2y, out Vrsy, out Vrcy, out shearRatioY);
            //   X
            double strengthAsvOpenDensityX;
            double minAsvDensityX;

            double minStirrupsSpacingX = 0;
            double asMaxSpacingX = double.PositiveInfinity;

            double VRd2x, Vrsx, Vrcx, shearRatioX;
            ShearReinforcementDesign(shearCoreX, rebar, force, designSpec.TransverseRebarMaterialX.Material.Fy, minTheta, effectiveDepthX, effectiveWidthX, torsionShearRatio,
                !axisY, out strengthAsvOpenDensityX, out minAsvDensityX, out minStirrupsSpacingX, out asMaxSpacingX, out VRd2x, out Vrsx, out Vrcx, out shearRatioX);
            //   Y-X combination
            strengthAsvOpenDensityX = Max(strengthAsvOpenDensityX, minAsvDensityX - shearForceOffsetX);
            strengthAsvOpenDensityY = Max(strengthAsvOpenDensityY, minAsvDensityY - shearForceOffsetY);
            // Existing arrangement
            double providedAsvDensityYOpen, providedAsvDensityYClosed, providedAsvDensityXOpen, providedAsvDensityXClosed;
            ProvidedAsvDensity(rebar, axisY, out providedAsvDensityYOpen, out providedAsvDensityYClosed);
            ProvidedAsvDensity(rebar, !axisY, out providedAsvDensityXOpen, out providedAsvDensityXClosed);
            // Existing stirrups in a direction must match the specified transverse material; a
            // mismatch throws a bare Exception and ends the design.
            if (providedAsvDensityXClosed + providedAsvDensityXOpen > 0
                && !designSpec.TransverseRebarMaterialX.IsEquivalent(rebar.TransverseRebarMaterialX))
            {
                throw new Exception();
            }

            if (providedAsvDensityYClosed + providedAsvDensityYOpen > 0
                && !designSpec.TransverseRebarMaterialY.IsEquivalent(rebar.TransverseRebarMaterialY))
            {
                throw new Exception();
            }

            // Existing closed density covers torsion first; only what is left of it counts toward
            // shear below.
            double missingTorsionDensityX = shearForceOffsetX;
            if (providedAsvDensityXClosed > 0)
            {
                double coveredTorsionDensityX = Min(providedAsvDensityXClosed, missingTorsionDensityX);
                missingTorsionDensityX -= coveredTorsionDensityX;
                providedAsvDensityXClosed -= coveredTorsionDensityX;
            }

            double missingTorsionDensityY = shearForceOffsetY;
            if (providedAsvDensityYClosed > 0)
            {
                double coveredTorsionDensityY = Min(providedAsvDensityYClosed, missingTorsionDensityY);
                missingTorsionDensityY -= coveredTorsionDensityY;
                providedAsvDensityYClosed -= coveredTorsionDensityY;
            }

            // Shear shortfall after all existing stirrups are counted, floored at zero.
            double missingStirrupsDensityX = strengthAsvOpenDensityX - providedAsvDensityXClosed - providedAsvDensityXOpen;
            missingStirrupsDensityX = Max(missingStirrupsDensityX, 0);
            double missingStirrupsDensityY = strengthAsvOpenDensityY - providedAsvDensityYClosed - providedAsvDensityYOpen;
            missingStirrupsDensityY = Max(missingStirrupsDensityY, 0);

            var layersX = new List<TransverseRebarType>();
            var layersY = new List<TransverseRebarType>();
            var densitiesX = new List<double>();
            var densitiesY = new List<double>();

            // Layer lists and density lists stay aligned by index, with the closed torsion layer
            // first when one is needed.
            if (missingTorsionDensityX > 0)
            {
                densitiesX.Add(missingTorsionDensityX);
                layersX.Add(TransverseRebarType.Closed);
            }

            if (missingTorsionDensityY > 0)
            {
                densitiesY.Add(missingTorsionDensityY);
                layersY.Add(TransverseRebarType.Closed);
            }

            if (missingStirrupsDensityX > 0)
            {
                densitiesX.Add(missingStirrupsDensityX);
                layersX.Add(TransverseRebarType.Open);
            }

            if (missingStirrupsDensityY > 0)
            {
                densitiesY.Add(missingStirrupsDensityY);
                layersY.Add(TransverseRebarType.Open);
            }

            // The new rebar section holds only transverse layers, with no longitudinal components,
            // and carries the spacing limits from the shear design.
            var transverseRebarSection = new NbrRebarSection(new List<NbrRebarSectionComponent>(), designSpec.TransverseRebarMaterialX, designSpec.TransverseRebarMaterialY,
                densitiesX, densitiesY, asMaxSpacingX, asMaxSpacingY,
                SC.Cast(layersX), SC.Cast(layersY));
            var shearAndTorsionDesign = new NbrCrossSectionDesign(transverseRebarSection);

            return shearAndTorsionDesign;
        }

        /// <summary>
        /// Design for one force: a gross-section crushing check, a core presence check, effective
        /// dimensions and an angle per direction, then a longitudinal design for the torsion
        /// tension force and the stirrup design, merged together. Each failed check returns an
        /// error design with empty rebar.
        /// </summary>
        protected NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, NbrCrossSectionForce force, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            NbrRebarSection rebar;
            // Working-design rebar is added to the fixed rebar so that the equilibrium strain sees
            // every bar placed so far.
            if (workingDesign != null)
            {
                rebar = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));
            }
            else
            {
                rebar = fixedRebar;
            }

            // Quick crushing check at 45° using the full bounding extents, with the Y extent as
            // depth and the X extent as width. The same value is compared with both Vx and Vy.
            var shearCapacityX = this.VRd2(concreteSection, force.LoadingType, concreteSection.SectionProperties.MaxY - concreteSection.SectionProperties.MinY, 
                concreteSection.SectionProperties.MaxX - concreteSection.SectionProperties.MinX, 45 * NbrUnits.Degree);

            if (Abs(force.Vy) > shearCapacityX || Abs(force.Vx) > shearCapacityX)
            {
                var aboveShearCapacityErr = new NbrError[] { NbrError.ShearAboveCompressionStrutsCrushing };
                var aboveShearCapacityWarn = new NbrWarning[] { };
                var aboveShearCapacityDes = new NbrCrossSectionDesign(new NbrRebarSection(), aboveShearCapacityErr, aboveShearCapacityWarn);
                return aboveShearCapacityDes;
            }

            var shearCoreX = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            var shearCoreY = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY));
            var torsionCore = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.TorsionCore));

            // A direction with shear, or a core with torsion, that has no concrete area cannot be
            // designed.
            if (shearCoreX.SectionProperties.Ac <= 0 && Vsd(force, false) > 0 ||
                shearCoreY.SectionProperties.Ac <= 0 && Vsd(force, true) > 0 ||
                torsionCore.SectionProperties.Ac <= 0 && Abs(force.Tz) > 0)
            {
                var noShearTorsionCoreErr = new NbrError[] { NbrError.NoShearTorsionCore };
                var noShearTorsionCoreWarn = new NbrWarning[] { };
                var noShearTorsionCoreDes = new NbrCrossSectionDesign(new NbrRebarSection(), noShearTorsionCoreErr, noShearTorsionCoreWarn);
                return noShearTorsionCoreDes;
            }

            double effectiveDepthX, effectiveWidthX, maxSectionDepthX, effectiveDepthY, effectiveWidthY, maxSectionDepthY;
            bool noEquilibriumY = false;
            effectiveDepthX = effectiveWidthX = effectiveDepthY = effectiveWidthY = 0;
            bool noEquilibriumX = false;
            // Each direction uses its own shear core; the X call passes axisY = false.
            CalcShearDimensions(concreteSection, shearCoreX, rebar, force, false, out effectiveDepthX, out effectiveWidthX, out maxSectionDepthX, out noEquilibriumX);
            CalcShearDimensions(concreteSection, shearCoreY, rebar, force, true, out effectiveDepthY, out effectiveWidthY, out maxSectionDepthY, out noEquilibriumY);

            var thetaX = calcTheta(shearCoreX, torsionCore, rebar, force, effectiveDepthX, effectiveWidthX, false);
            var thetaY = calcTheta(shearCoreY, torsionCore, rebar, force, effectiveDepthY, effectiveWidthY, true);

            // The larger of the two angles is used for torsion and shear in both directions.
            double minTheta = Max(thetaX, thetaY);

            // Missing equilibrium in either direction ends the design with an error.
            if (noEquilibriumY || noEquilibriumX)
            {
                var noEquilibriumErr = new NbrError[1]{ NbrError.NoEquilibrium};
                var noEquilibriumWarn = new NbrWarning[] { };
                var noEquilibriumDes = new NbrCrossSectionDesign(new NbrRebarSection(), noEquilibriumErr, noEquilibriumWarn);
                return noEquilibriumDes;
            }

            // Combine resulting minor moment from torsion with major moment
            double totalTorsionTension = 0;
            NbrCrossSectionForce torsionlikeForce;
            // Torsion tension is added to the force and designed longitudinally under criterion
            // c17_2_2 with no working design.
            CalculateSectionForceIncludingTorsionTension(torsionCore, force, minTheta, out totalTorsionTension, out torsionlikeForce);

            var torsionlikeForces = new List<NbrCrossSectionForce>();
            torsionlikeForces.Add(torsionlikeForce);
            var minorMomentRebarDesign = NbrDesignerHelper.StrengthDesign(concreteSection, rebar, null, torsionlikeForces, designSpec, designData, NbrCriterion.c17_2_2);

            // Stirrups are designed from the original force, and the longitudinal result is merged
            // into that design.
            var transverseShearDesign = ShearAndTorsionTransverseDesign(shearCoreX, shearCoreY, torsionCore, rebar, force,
                effectiveDepthX, effectiveDepthY, effectiveWidthX, effectiveWidthY, minTheta, designSpec);
            return transverseShearDesign.WithDesignIncorporated(minorMomentRebarDesign);
        }

        /// <summary>
        /// Check for one force, following the same steps as InternalDesign: warnings, effective
        /// dimensions, the angle, a torsion check that consumes closed stirrups, a shear check per
        /// direction, and a strength check for the torsion tension force.
        /// </summary>
        protected NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, NbrCrossSectionForce force, double spanRatio, bool includeEquations)
        {
            var analysis = new NbrCrossSectionDesignRuleAnalysis();

            // General warnings are incorporated first; the torsion and shear checks then add their
            // results to this same analysis object.
            analysis = analysis.WithAnalysisIncorporated(NbrDesignerHelper.CheckGeneralWarnings(concreteSection, rebar));

            var shearCoreX = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            var shearCoreY = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY));
            var torsionCore = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.TorsionCore));

            double effectiveDepthX, effectiveWidthX, maxSectionDepthX, effectiveDepthY, effectiveWidthY, maxSectionDepthY;
            bool noEquilibriumY = false;
            effectiveDepthX = effectiveWidthX = effectiveDepthY = effectiveWidthY = 0;
            bool noEquilibriumX = false;;
            CalcShearDimensions(concreteSection, shearCoreX, rebar, force, false, out effectiveDepthX, out effectiveWidthX, out maxSectionDepthX, out noEquilibriumX);
            CalcShearDimensions(concreteSection, shearCoreY, rebar, force, true, out effectiveDepthY, out effectiveWidthY, out maxSectionDepthY, out noEquilibriumY);

            var thetaX = calcTheta(shearCoreX, torsionCore, rebar, force, effectiveDepthX, effectiveWidthX, false);
            var thetaY = calcTheta(shearCoreY, torsionCore, rebar, force, effectiveDepthY, effectiveWidthY, true);

            double minTheta = Max(thetaX, thetaY);

            double asvDensityYClosed, asvDensityYOpen, asvDensityXClosed, asvDensityXOpen;
            // Provided densities are split so that torsion can draw only on closed stirrups.
            ProvidedAsvDensity(rebar, true, out asvDensityYOpen, out asvDensityYClosed);
            ProvidedAsvDensity(rebar, false, out asvDensityXOpen, out asvDensityXClosed);
            var asvDensityX = asvDensityXOpen + asvDensityXClosed;
            var asvDensityY = asvDensityYOpen + asvDensityYClosed;

            double rebarTorsionShearRatio;
            // After this call the closed densities hold only what torsion left.
            TorsionShearAnalysis(torsionCore, rebar, force, rebar.TransverseRebarMaterialX.Material.Fy, rebar.TransverseRebarMaterialY.Material.Fy, minTheta,
                ref asvDensityXClosed, ref asvDensityYClosed, out rebarTorsionShearRatio, analysis);
            var asvStrengthDensityX = asvDensityXOpen + asvDensityXClosed; // Torsion analysis removes the closed stirrup density it uses.
            var asvStrengthDensityY = asvDensityYOpen + asvDensityYClosed;

            // Spacing limits start infinite and are set inside the shear check when minimum
            // stirrups apply.
            double maxStirrupSpacingX = double.PositiveInfinity;
            double maxStirrupSpacingY = double.PositiveInfinity;

            // The total density, open plus closed before torsion, goes to the minimum check; the
            // remaining density goes to the strength check.
            ShearReinforcementAnalysis(shearCoreX, rebar, force, rebar.TransverseRebarMaterialX.Material.Fy, minTheta, effectiveDepthX, effectiveWidthX, rebarTorsionShearRatio,
                false, maxStirrupSpacingX, asvDensityX, asvStrengthDensityX, rebar.ShearMaxSpacingX, analysis);
            ShearReinforcementAnalysis(shearCoreY, rebar, force, rebar.TransverseRebarMaterialY.Material.Fy, minTheta, effectiveDepthY, effectiveWidthY, rebarTorsionShearRatio,
               true, maxStirrupSpacingY, asvDensityY, asvStrengthDensityY, rebar.ShearMaxSpacingY, analysis);

            // Minor moment check
            double totalTorsionTension = 0;
            NbrCrossSectionForce torsionlikeForce;
            CalculateSectionForceIncludingTorsionTension(torsionCore, force, minTheta, out totalTorsionTension, out torsionlikeForce);

            var torsionlikeForces = new List<NbrCrossSectionForce>();
            torsionlikeForces.Add(torsionlikeForce);
            // Longitudinal strength check with the torsion tension force under criterion c17_2_2.
            analysis = analysis.WithAnalysisIncorporated(NbrDesignerHelper.StrengthCheck(concreteSection, rebar, torsionlikeForces, includeEquations, NbrCriterion.c17_2_2));

            return analysis;
        }

        /// <summary>
        /// Designs the forces in turn. The growing design is passed as the working design, so each
        /// force sees the fixed rebar, any incoming working design and every layer added for
        /// earlier forces.
        /// </summary>
        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            NbrRebarSection rebar;
            if (workingDesign == null)
            {
                rebar = fixedRebar;
            }
            else
            {
                rebar = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));
            }
            // Starts empty; each force's design is added to it.
            var design = new NbrCrossSectionDesign();
            foreach (var force in forces)
            {
                var forceDesign = this.InternalDesign(concreteSection, rebar, design, force, designSpec, designData, spanRatio);
                design = design.WithDesignAdded(forceDesign);
            }
            return design;
        }

        /// <summary>
        /// Analyses each force independently with the same rebar and merges the results in force
        /// order.
        /// </summary>
        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebarSection, IList<NbrCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            var analysis = new NbrCrossSectionDesignRuleAnalysis();
            NbrCrossSectionDesignRuleAnalysis forceAnalysis;
            foreach (var force in forces)
            {
                forceAnalysis = this.InternalAnalyze(concreteSection, rebarSection, force, spanRatio, includeEquations);
                analysis = analysis.WithAnalysisIncorporated(forceAnalysis);
            }
            return analysis;
        }
    }
}
