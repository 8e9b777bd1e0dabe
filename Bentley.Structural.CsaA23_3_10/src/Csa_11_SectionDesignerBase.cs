/*
 * Designs and checks shear and torsion reinforcement for one concrete cross-section, one force at
 * a time, with the crack angle θ and the factor β taken from a longitudinal strain ex read at
 * mid-section. Design first finds the shear dimensions (d, dv, bw) from a cracked bending state,
 * then ex and θ, then stirrup densities for shear and torsion, then longitudinal bars for the
 * extra tension that shear and torsion cause, repeating until θ stops falling. Analysis follows
 * the same path with the bars given: it records demand and capacity results and ends with a
 * strength check on the force plus that added tension. A shear core with zero area is replaced by
 * the torsion core for dimensions and several limits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Threading;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.CsaA23_3_10
{
    using CsaGenericDesignerHelper = Bentley.Structural.ConcreteDesignCore.DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup, CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner, CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis, CsaSpanAnalysis, CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec, CsaTempFrameDesignSpecData, CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion, CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult, CsaResultName, StressStrainCurveType, DesignRule, CsaShapeType, HookType>;

    /// <summary>
    /// Abstract base that holds the whole shear and torsion procedure; a derived class passes the
    /// criterion and the transverse-only choice to the constructor. The per-force InternalDesign
    /// may call itself when the longitudinal bars it adds shrink the shear area.
    /// m_transverseDesignOnly, set here, changes both where that design stops and how ex is taken.
    /// </summary>
    internal abstract class Csa_11_SectionDesignerBase : CsaCrossSectionDesigner
    {
        #region constants

        /// <summary>
        /// Lower clamp on ex. Through ThetaValue it gives θ = 29 + 7000·(-0.0002) = 27.6 degrees,
        /// the smallest angle used.
        /// </summary>
        private const double m_minEx = -0.0002;
        /// <summary>
        /// Upper clamp on ex, and also the value ShearExStrain returns when there is no
        /// equilibrium. At this bound θ = 29 + 7000·0.003 = 50 degrees, and with sze of 300 mm β =
        /// 0.40/5.5 ≈ 0.073.
        /// </summary>
        private const double m_maxEx = 0.003;

        #endregion

        #region constructor

        /// <summary>
        /// transverseDesignOnly is stored for the per-force design, which returns right after the
        /// stirrup step when it is set and never adds longitudinal bars.
        /// </summary>
        protected Csa_11_SectionDesignerBase(CsaCriterion criterion, bool transverseDesignOnly)
            : base(criterion, 4, DesignRule.StrengthDesign)
        {
            this.m_transverseDesignOnly = transverseDesignOnly;
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Threshold below which a shear component counts as absent for design: 0.007 MPa over the
        /// core area. For example, 100,000 mm² of core gives 700 N. Both InternalDesign and
        /// InternalAnalyze compare Vf against it to set their per-axis design flags.
        /// </summary>
        private double ForceTolerance(CsaConcreteSection shearCore)
        {
            // shear resistance is limited by the area of shear core concrete
            // use a small fraction of the max. possible resistance
            double shear = shearCore.SectionProperties.Ac * 0.007 * CsaUnits.MPa;
            return shear;
        }

        /// <summary>
        /// Absolute shear along one axis (axisY picks Vy, otherwise Vx), snapped to zero when
        /// within one millionth of the larger component, with the tolerance never below 1 N. For
        /// example, with Vy = 200 kN and Vx = 0.1 N the tolerance of 0.2 N is raised to 1 N, so Vx
        /// reads as 0.
        /// </summary>
        private double Vf(CsaCrossSectionForce force, bool axisY)
        {
            double vf = axisY ? Math.Abs(force.Vy) : Math.Abs(force.Vx);
            double tol = Math.Max(Math.Abs(force.Vy), Math.Abs(force.Vx))*1e-6;
            tol = Math.Max(tol, 1*CsaUnits.Newton);
            // Returning an exact zero matters: callers test Vf == 0 or Vf > 0 to decide whether a
            // missing core is an error and whether stirrups can be skipped.
            if (vf.ToleranceEquals(0, tol)) return 0;
            return vf;
        }

        /// <summary>
        /// Absolute torsion, read after the force is re-expressed at the torsion core centroid when
        /// the core has one; otherwise Tz is taken at the force's own location.
        /// </summary>
        private double Tf(CsaConcreteSection torsionCore, CsaCrossSectionForce force)
        {
            double tf;
            if (torsionCore.SectionProperties.Centroid == null)
            {
                tf = Math.Abs(force.Tz);
            }
            else
            {
                CsaCrossSectionForce transformedForce = force.TransformedToLocation(torsionCore.SectionProperties.Centroid);
                tf = Math.Abs(transformedForce.Tz);
            }
            // The zero tolerance is a torque: 0.01 mm times a force of one millionth of the larger
            // shear, with that force at least 1 N. For shears up to 1000 kN this is 0.01 N·mm; at
            // Vy = 10,000 kN it becomes 10 N × 0.01 mm = 0.1 N·mm.
            double tol = 0.01*CsaUnits.Millimeter;
            double A = Math.Max(Math.Abs(force.Vy), Math.Abs(force.Vx))*1e-6;
            A = Math.Max(A, 1*CsaUnits.Newton);
            double shearTol = A*tol;
            if (tf.ToleranceEquals(0, shearTol)) return 0;
            return tf;
        }

        /// <summary>
        /// β = 0.40/(1 + 1500·ex) · 1300/(1000 + sze), with sze converted to millimetres. For
        /// example, ex = 0.001 and sze = 300 mm give 0.40/2.5 · 1300/1300 = 0.16, while ex = 0 with
        /// the same sze gives 0.40. ex is not clamped here; every caller takes it from
        /// ShearExStrain, which clamps it.
        /// </summary>
        private double BetaValue(double ex, double sze)
        {
            double beta = 0.40/(1.0 + 1500.0*ex)*(1300.0/(1000.0 + sze*CsaUnits.ToMillimeter));
            return beta;
        }

        /// <summary>
        /// Crack spacing sze. It is a fixed 300 mm when minimum stirrups are assumed or dv is not
        /// positive. Otherwise it is dv times 35/(15 + ag), with ag the maximum aggregate size in
        /// mm and the factor never below 0.85. For example, ag = 20 mm gives 35/35 = 1.0, so sze =
        /// dv; ag = 40 mm gives 0.636, which is raised to 0.85·dv.
        /// </summary>
        private double SzeValue(CsaConcreteSection concreteSection, double dv, bool minStirrupsProvided)
        {
            if (minStirrupsProvided || dv <= 0) return 300*CsaUnits.Millimeter;

            double localDepth = dv;

            double fcMin = concreteSection.SectionProperties.FcMin;
            double maxAggregateSize = concreteSection.SectionProperties.MaxAggregateSize;
            // Above 60 MPa the aggregate size shrinks linearly and reaches zero at 70 MPa. For
            // example, fc = 65 MPa halves a 20 mm aggregate to 10 mm, so the factor becomes 35/25
            // = 1.4.
            if (fcMin > 60*CsaUnits.MPa)
            {
                maxAggregateSize *= Math.Max(0, 1 - (fcMin - 60*CsaUnits.MPa)/(10*CsaUnits.MPa));
            }
            // With ag at zero (fc of 70 MPa or more) the factor is 35/15 ≈ 2.33, the largest it
            // can be.
            double fn = 35*CsaUnits.Millimeter/(15*CsaUnits.Millimeter + maxAggregateSize);
            double sze = Math.Max(fn, 0.85)*localDepth;
            return sze;
        }

        /// <summary>
        /// θ = 29 + 7000·ex in degree units, with ex first clamped to [m_minEx, m_maxEx], so θ
        /// stays between 27.6 and 50 degrees. For example, ex = 0.001 gives 36 degrees, and ex =
        /// 0.005 is clamped to 0.003 and gives 50. Callers convert θ with ToRadian before taking
        /// its tangent.
        /// </summary>
        private double ThetaValue(double ex)
        {
            double acceptableEx = Math.Min(ex, m_maxEx);
            acceptableEx = Math.Max(acceptableEx, m_minEx);
            double thetaInDegrees = (29 + 7000*acceptableEx)*CsaUnits.Degree;
            return thetaInDegrees;
        }

        /// <summary>
        /// For one axis, finds the effective depth d, the shear depth dv = max(0.9·d, 0.72·h), the
        /// web width bw, and the overall depth h used by the 750 mm beam rule. They are read from a
        /// bending state of the shear core under the gross section's slightly reduced cracked
        /// equilibrium strain. All outputs stay zero when the core has no area, or when no
        /// equilibrium exists (noEquilibriumError is then set). useFutureLongShearDesign adds a
        /// token tension bar so that a section without curvature still has a tension side.
        /// </summary>
        private void CalcShearDimensions(CsaConcreteSection concreteSection, CsaConcreteSection concreteShearCore, CsaRebarSection rebar,
                                                 CsaCrossSectionForce force, double spanRatio, bool axisY, out double effectiveDepth, out double effectiveWidth, out double dv,
                                                 out double maxSectionDepth, out bool noEquilibriumError, bool useFutureLongShearDesign = false, CsaCrossSectionDesignSpec designSpec = null)
        {
            effectiveDepth = 0;
            effectiveWidth = 0;
            dv = 0;
            maxSectionDepth = 0;
            noEquilibriumError = false;
            if (concreteShearCore.SectionProperties.Ac <= 0)
            {
                return;
            }

            var strain = CsaDesignerHelper.SlightlyReducedCrackedEquilibriumStrain(concreteSection, rebar, force, GetCurveType());
            if (!strain.HasEquilibrium)
            {
                noEquilibriumError = true;
                return;
            }
            CsaRebarSection modifiedRebar = rebar;
            // With no curvature, for example under pure axial load, there is no tension face to
            // measure depth from. A curvature of ±1e-20 is therefore imposed toward the face the
            // shear thrust points to; it is too small to change any strain, but it fixes which
            // side the bending info treats as tension. For BarPosition.None (zero shear) both
            // curvatures stay zero.
            if (!strain.HasCurvature)
            {
                BarPosition position = CalcShearThrustDirection(spanRatio, force, axisY);
                double curvatureAboutX = 0;
                double curvatureAboutY = 0;
                switch (position)
                {
                    case BarPosition.Bottom:
                        curvatureAboutX = 1e-20;
                        break;
                    case BarPosition.Top:
                        curvatureAboutX = -1e-20;
                        break;
                    case BarPosition.Right:
                        curvatureAboutY = 1e-20;
                        break;
                    case BarPosition.Left:
                        curvatureAboutY = -1e-20;
                        break;
                }
                strain = new CrossSectionStrain(strain.ControlPoint, strain.StrainAtControlPoint, curvatureAboutX, curvatureAboutY);

                IReadOnlyList<ICsaRebarSectionComponent> rebarAtPosition = new List<ICsaRebarSectionComponent>();
                // The trial rebar is built with the largest allowed bar diameters, and only its
                // bars at the thrust face are used. Their design group is set to a token 1 mm²
                // developed in tension, so the bending info sees a tension bar on that face
                // without gaining real strength. If the trial has no bar at that position, the
                // rebar passed on is left as the caller gave it.
                if (useFutureLongShearDesign && designSpec != null)
                {
                    //first put in a quick design for the flexural reinforcement.
                    var tempdata = new CsaTempCrossSectionDesignSpecData(designSpec);
                    tempdata.SetMaxRebarDiameter();
                    CsaRebarSection modRebar = designSpec.CreateDesignableRebarSection(new CsaCriteria(), new CsaCriteria(), tempdata);
                    rebarAtPosition = modRebar.RebarAtPosition(position);
                    if (rebarAtPosition.Count > 0)
                    {
                        CsaRebarSectionComponent comp = SC.Cast(rebarAtPosition[0]);
                        var designSpec2 = comp.DesignSpec;
                        int designGroup = designSpec2.DesignGroup;

                        modRebar.SetAs(designGroup, 1.0 * CsaUnits.Millimeter * CsaUnits.Millimeter, SC.Cast(DevelopmentType.Tension));
                        modRebar.FinishedBuilding();
                        modifiedRebar = SC.Cast(rebar.WithOtherRebarAdded(modRebar));
                    }
                }
            }

            // The bending info is taken on the shear core, not the gross section, but with the
            // gross-section strain and the rebar that may carry the token bar.
            CsaBendingInfo bendingInfo = new CsaBendingInfo(concreteShearCore, modifiedRebar, strain, GetCurveType());

            // work-around for sections with no rebar
            bool parallel = false;

            // EffectiveDepth 0 means no bar is in tension. When, in addition, minStrain and
            // maxStrain are both zero or negative, no point of the core has positive strain; the
            // depth to the farthest bar then replaces the tension-side effective depth.
            if (bendingInfo.EffectiveDepth == 0)
            {
                double minStrain, maxStrain;
                strain.CalcMinMaxStrain(concreteShearCore.SectionShape, out minStrain, out maxStrain);
                if (minStrain <= 0 && maxStrain <= 0) // parallel case - without reinforcement 
                {
                    //set dv to shear core depth instead of 0.
                    parallel = true;
                }
            }

            // Y shear uses depths measured along Y and X shear uses depths along X. Each depth is
            // capped by the section depth on the same axis.
            if (axisY)
            {
                if (parallel)
                {
                    effectiveDepth = Math.Min(bendingInfo.MaxRebarDepthY, bendingInfo.MaxSectionDepthY);
                }
                else
                {
                    effectiveDepth = Math.Min(bendingInfo.EffectiveDepthY, bendingInfo.MaxSectionDepthY);
                }
                maxSectionDepth = bendingInfo.MaxSectionDepthY;
            }
            else
            {
                if (parallel)
                {
                    effectiveDepth = Math.Min(bendingInfo.MaxRebarDepthX, bendingInfo.MaxSectionDepthX);
                }
                else
                {
                    effectiveDepth = Math.Min(bendingInfo.EffectiveDepthX, bendingInfo.MaxSectionDepthX);
                }
                maxSectionDepth = bendingInfo.MaxSectionDepthX;
            }
            // For example, d = 540 mm and h = 600 mm give dv = max(486, 432) = 486 mm. A shallow d
            // = 300 mm in the same section gives max(270, 432) = 432 mm, so the 0.72·h term
            // governs.
            dv = Math.Max(0.9*effectiveDepth, 0.72*maxSectionDepth);

            // Width depends on the gross section's shape type. Flanged and Round sections use
            // SimpleShearEffectiveWidth on the core; General uses the core area within 0.9·d of
            // the tension bars divided by dv; any other type gives width 0.
            switch (concreteSection.ShapeType)
            {
                case CsaShapeType.Flanged:
                case CsaShapeType.Round:
                    effectiveWidth = SimpleShearEffectiveWidth(concreteShearCore, bendingInfo, axisY);
                    break;
                case CsaShapeType.General:
                    double dvEffArea = GeneralShearEffectiveArea(concreteShearCore, bendingInfo, strain, axisY);
                    // dv is zero only when both depths are zero, and this guard keeps the area
                    // from being divided by zero.
                    if (dv == 0)
                    {
                        effectiveWidth = 0;
                    }
                    else
                    {
                        effectiveWidth = dvEffArea/dv;
                    }
                    break;
                default:
                    effectiveWidth = 0;
                    break;
            }
        }

        /// <summary>
        /// Width of the shear core across the shear direction, net of holes. For a round core it is
        /// the smaller bounding-box side less the merged hole widths; for example, a 500 mm circle
        /// with one 100 mm hole gives 400 mm. For a rectangular core it is the length shared by the
        /// two extreme faces normal to the shear, less holes. Any other core shape gives 0.
        /// </summary>
        private double SimpleShearEffectiveWidth(CsaConcreteSection shearCore, CsaBendingInfo bendingInfo, bool axisY)
        {
            if (shearCore.SectionShape == null) return 0;

            IBoundingBox2D bBox = shearCore.SectionShape.BoundingBox();
            if (shearCore.ShapeType == CsaShapeType.Round)
            {
                double width = bBox.Width();
                double height = bBox.Height();

                IList<double> holes = OverlappingHoleCoordinates(shearCore, axisY);
                double widthOffset = 0;
                // Every min/max pair of coordinates is visited, stepping by pair.
                for (int i = 0; i < holes.Count; i += 2)
                {
                    double length = holes[i + 1] - holes[i];
                    widthOffset += length;
                }

                // Clamped at zero so that merged holes wider than the core cannot give a negative
                // width.
                double effWidth = Math.Min(width, height) - widthOffset;
                return Math.Max(effWidth, 0);
            }
            else if (shearCore.ShapeType == CsaShapeType.Rectangular)
            {
                // maxY and minY hold the extreme coordinates along the shear direction: Y for
                // axisY, X otherwise. tempDim is the largest absolute bounding-box coordinate, so
                // cut lines running from -tempDim to +tempDim cross the whole shape.
                double maxY = axisY ? bBox.MaxPoint.Y : bBox.MaxPoint.X;
                double minY = axisY ? bBox.MinPoint.Y : bBox.MinPoint.X;
                double tempDim = Math.Max(Math.Abs(bBox.MaxPoint.Y), Math.Abs(bBox.MaxPoint.X));
                tempDim = Math.Max(Math.Abs(bBox.MinPoint.Y), tempDim);
                tempDim = Math.Max(Math.Abs(bBox.MinPoint.X), tempDim);
                ILineSegment2D maxCut;
                ILineSegment2D minCut;
                // Each cut is a line lying along one extreme face. Intersecting it with a surface
                // perimeter yields the boundary segments on that face.
                if (axisY)
                {
                    maxCut = Create.LineSegment2D(-tempDim, maxY, tempDim, maxY);
                    minCut = Create.LineSegment2D(-tempDim, minY, tempDim, minY);
                }
                else
                {
                    maxCut = Create.LineSegment2D(maxY, -tempDim, maxY, tempDim);
                    minCut = Create.LineSegment2D(minY, -tempDim, minY, tempDim);
                }

                List<ICurve2D> maxContainedCurves = new List<ICurve2D>();
                List<ICurve2D> minContainedCurves = new List<ICurve2D>();
                // Every surface is scanned, and null results from IntersectionCurves are skipped.
                for (int i = 0; i < shearCore.SectionShape.SurfaceCount; i++)
                {
                    ICurve2D perimeter = shearCore.SectionShape.Surface(i).Perimeter;
                    IList<ICurve2D> maxIntCurves = maxCut.IntersectionCurves(perimeter);
                    IList<ICurve2D> minIntCurves = minCut.IntersectionCurves(perimeter);
                    if (maxIntCurves != null) maxContainedCurves.AddRange(maxIntCurves);
                    if (minIntCurves != null) minContainedCurves.AddRange(minIntCurves);
                }
                
                // Each far-face segment is shifted onto the near face by maxY - minY and
                // overlapped with each near-face segment. Only the overlap counts as width, so a
                // 1000 mm face over a 300 mm face gives 300 mm.
                List<ICurve2D> intersectionCurves = new List<ICurve2D>();
                for (int i = 0; i < maxContainedCurves.Count; i++)
                {
                    ICurve2D maxCurve = maxContainedCurves[i];
                    for (int j = 0; j < minContainedCurves.Count; j++)
                    {
                        ICurve2D minCurve = minContainedCurves[j];
                        IVector2D transVector = axisY
                            ? Create.Vector2D(0, maxY - minY)
                            : Create.Vector2D(maxY - minY, 0);
                        minCurve = minCurve.Translated(transVector);
                        IList<ICurve2D> intCurves = maxCurve.IntersectionCurves(minCurve);
                        if (intCurves != null) intersectionCurves.AddRange(intCurves);
                    }
                }

                // Each hole pair is placed on the segment's line and turned into fractions along
                // it. A pair whose fractions fall outside the segment is skipped; otherwise the
                // length between the two fractions is removed.
                IList<double> holes = OverlappingHoleCoordinates(shearCore, axisY);
                double effectiveWidth = 0;
                for (int i = 0; i < intersectionCurves.Count; i++)
                {
                    ICurve2D curve = intersectionCurves[i];
                    double remove = 0;
                    for (int j = 0; j < holes.Count; j += 2)
                    {
                        double maxHolePts = holes[j];
                        double minHolePts = holes[j + 1];
                        IPoint2D holePoint1 = axisY
                            ? Create.Point2D(maxHolePts, curve.StartPoint.Y)
                            : Create.Point2D(curve.StartPoint.X, maxHolePts);
                        IPoint2D holePoint2 = axisY
                            ? Create.Point2D(minHolePts, curve.StartPoint.Y)
                            : Create.Point2D(curve.StartPoint.X, minHolePts);
                        double maxHoleCutoff = curve.FractionBounded(holePoint1);
                        double minHoleCutoff = curve.FractionBounded(holePoint2);
                        if (maxHoleCutoff >= 1 || minHoleCutoff <= 0) continue;
                        ICurve2D geoPortion = curve.Portion(maxHoleCutoff, minHoleCutoff);
                        remove += geoPortion.Length();
                    }
                    double length = curve.Length() - remove;
                    // Clamped per segment, so heavy hole removal on one segment cannot take width
                    // from another.
                    length = Math.Max(length, 0);
                    effectiveWidth += length;
                }
                return effectiveWidth;
            }
            return 0;
        }

        private double GeneralShearEffectiveArea(CsaConcreteSection section, CsaBendingInfo bendingInfo, CrossSectionStrain sectionStrain, bool axisY)
        {
            if (bendingInfo.RebarTensionLocation == null) return 0;

            // Ten times the diagonal makes sure the band's long sides reach past the section on
            // both sides of the tension location.
            double length = section.SectionShape.BoundingBox().DiagonalLength()*10;
            IVector2D offsetVector = axisY ? Create.Vector2D(length, 0) : Create.Vector2D(0, length);
            IPoint2D pt1 = bendingInfo.RebarTensionLocation.Translated(offsetVector);
            IPoint2D pt2 = bendingInfo.RebarTensionLocation.Translated(offsetVector.Times(-1));

            double dv = axisY ? bendingInfo.EffectiveDepthY : bendingInfo.EffectiveDepthX;
            // Sign rule as coded: for axisY a negative curvature about X flips the band; for the X
            // axis a positive curvature about Y does.
            double curvaturePointer = 1;
            if (axisY && sectionStrain.CurvatureAboutX < 0)
            {
                curvaturePointer = -1;
            }
            if (!axisY && sectionStrain.CurvatureAboutY > 0)
            {
                curvaturePointer = -1;
            }
            IVector2D verticalOffsetVector = axisY ? Create.Vector2D(0, 0.9*dv*curvaturePointer) : Create.Vector2D(0.9*dv*curvaturePointer, 0);
            IPoint2D pt3 = pt2.Translated(verticalOffsetVector);
            IPoint2D pt4 = pt1.Translated(verticalOffsetVector);

            IPoint2D[] pts = new[]
            {
                pt1,
                pt2,
                pt3,
                pt4,
            };
            ISurface2D dvRegion = Create.Polygon2D(pts);

            // Clipping the band to the section leaves only the section's own area inside it; no
            // overlap returns 0.
            IShape2D capacityShape = section.SectionShape.Intersection(dvRegion);
            if (capacityShape == null) return 0;
            return capacityShape.Area();
        }

        /// <summary>
        /// Returns hole extents across the width as flat min,max pairs. Each hole's bounding box is
        /// first shifted so it is centred on zero along the shear direction. Two holes at different
        /// depths therefore touch, and are merged, whenever their widths overlap. For example,
        /// holes spanning 0–50 mm and 40–100 mm across the width, at any depths, give the single
        /// pair (0, 100).
        /// </summary>
        private IList<double> OverlappingHoleCoordinates(CsaConcreteSection section, bool axisY)
        {
            List<IBoundingBox2D> holeBounds = new List<IBoundingBox2D>();
            IShape2D sectionShape = section.SectionShape;
            for (int i = 0; i < sectionShape.SurfaceCount; i++)
            {
                ISurface2D surface = sectionShape.Surface(i);
                for (int j = 0; j < surface.HoleCount; j++)
                {
                    ICurve2D hole = surface.HolePerimeter(j);
                    IBoundingBox2D holeBound = hole.BoundingBox();
                    double centerY = axisY
                        ? (holeBound.MinPoint.Y + holeBound.MaxPoint.Y)/2
                        : (holeBound.MinPoint.X + holeBound.MaxPoint.X)/2;
                    IVector2D translateVector = axisY ? Create.Vector2D(0, -centerY) : Create.Vector2D(-centerY, 0);
                    holeBound = holeBound.ToRectangle().Translated(translateVector).BoundingBox();
                    holeBounds.Add(holeBound);
                }
            }
            // After a merge the index steps back so the merged box is compared again with every
            // later box; at i = 0 it becomes -1 and the loop restarts at 0. Each merge shortens
            // the list, so the scan ends.
            for (int i = 0; i < holeBounds.Count; i++)
            {
                IBoundingBox2D bound = holeBounds[i];
                int j = i + 1;
                while (j < holeBounds.Count)
                {
                    IBoundingBox2D bound2 = holeBounds[j];
                    if (bound2.Touches(bound))
                    {
                        // The union replaces box i and box j is removed, so no hole width is
                        // counted twice.
                        holeBounds[i] = bound.UnionedWith(bound2);
                        holeBounds.RemoveAt(j);
                        i--;
                        break;
                    }
                    j++;
                }
            }
            IList<double> coords = new List<double>();
            foreach (IBoundingBox2D holeBound in holeBounds)
            {
                double minPt = axisY ? holeBound.MinPoint.X : holeBound.MinPoint.Y;
                double maxPt = axisY ? holeBound.MaxPoint.X : holeBound.MaxPoint.Y;
                coords.Add(minPt);
                coords.Add(maxPt);
            }
            return coords;
        }
        
        /// <summary>
        /// Concrete shear resistance φc·λ·β·√fc'·bw·dv, using the core's lowest concrete strength
        /// and density, with √fc' capped at 8 MPa (fc' of 64 MPa). β comes from ex and sze, and sze
        /// is 300 mm when minStirrupsProvided. For example, fc' = 36 MPa gives √fc' = 6 MPa; with β
        /// = 0.16, λ = 1, bw = 300 mm and dv = 486 mm the result is φc·0.96 MPa·300·486 ≈ φc·140
        /// kN. λ and β are returned for the equation text.
        /// </summary>
        private double Vc(CsaConcreteSection shearCore, double ex, double bw, double dv, bool minStirrupsProvided, out double lambda, out double beta)
        {
            double fcMin = shearCore.SectionProperties.FcMin;
            double wcMin = shearCore.SectionProperties.WcMin;
            double sze = SzeValue(shearCore, dv, minStirrupsProvided);
            double localBeta = BetaValue(ex, sze);
            double localLambda = CsaCode.LambdaFactor(wcMin);
            double sqrt = Math.Sqrt(fcMin*CsaUnits.ToMPa)*CsaUnits.MPa;
            double min = Math.Min(sqrt, 8*CsaUnits.MPa);
            lambda = localLambda;
            beta = localBeta;
            return CsaCode.PhiC(DesignRule.StrengthDesign)*localLambda*localBeta*min*bw*dv;
        }

        /// <summary>
        /// Crushing limit on shear resistance, 0.25·φc·fc·bw·dv. Callers reduce it further for
        /// torsion stress.
        /// </summary>
        private double VrMax(double fc, double dv, double bw)
        {
            return 0.25*CsaCode.PhiC(DesignRule.StrengthDesign)*fc*bw*dv;
        }

        /// <summary>
        /// Cracking torque Ac²/pc · 0.38·λ·φc·√fc', from the torsion core's own area and perimeter.
        /// If either is zero the result is 0, and CanIgnoreTorsion then accepts only a Tf that has
        /// snapped to zero. λ here uses the maximum density, while Vc uses the minimum.
        /// </summary>
        private double Tcr(CsaConcreteSection torsionCore)
        {
            double ac = torsionCore.SectionProperties.TorsionAc;
            double pc = torsionCore.SectionProperties.TorsionPc;
            if (ac == 0 || pc == 0) return 0;

            double fcMin = torsionCore.SectionProperties.FcMin;
            double wcMax = torsionCore.SectionProperties.WcMax;
            double sqrt = Math.Sqrt(fcMin*CsaUnits.ToMPa)*CsaUnits.MPa;
            double result = ac*ac/pc*0.38*CsaCode.LambdaFactor(wcMax)*CsaCode.PhiC(DesignRule.StrengthDesign)*sqrt;
            return result;
        }
        
        /// <summary>
        /// Torsion is neglected when Tf ≤ 0.25·Tcr. This test gates every torsion step: torsion
        /// densities, torsion tension and the torsion results all become zero when it holds. When
        /// it fails, MinStirrupsRequired returns true.
        /// </summary>
        private bool CanIgnoreTorsion(CsaConcreteSection torsionCore, CsaCrossSectionForce force)
        {
            double tf = Tf(torsionCore, force);
            double tcr = 0.25*Tcr(torsionCore);
            return tf <= tcr;
        }
        
        /// <summary>
        /// Required closed-stirrup density per axis from torsion, Tf·tanθ/(Ao·φs·fyt) with fyt
        /// capped at 500 MPa. It also returns the torsion stress Tf·ph/(1.7·Aoh²) that later cuts
        /// the crushing limit. This density is twice the At/s of the printed Tr equation, which is
        /// why the analysis text halves it. For example, Tf = 20 kN·m, θ = 36 degrees, Ao = 100,000
        /// mm² and fyt = 400 MPa give 0.363/φs mm²/mm. Missing Ao, Aoh or ph with torsion present
        /// sets all three outputs to infinity.
        /// </summary>
        private void TorsionShearDesign(CsaConcreteSection concreteTorsionCore, CsaCrossSectionForce force, double dvx,
            double dvy, double fyX, double fyY, double thetaX, double thetaY, out double torsionDensityX,
            out double torsionDensityY, out double torsionShearStress)
        {
            torsionDensityX = 0;
            torsionDensityY = 0;
            torsionShearStress = 0;
            if (CanIgnoreTorsion(concreteTorsionCore, force)) return;

            ICsaConcreteSectionProperties torsionSectionProperties = concreteTorsionCore.SectionProperties;
            double ao = torsionSectionProperties.TorsionAo;
            double aoh = torsionSectionProperties.TorsionAoh;
            double ph = torsionSectionProperties.TorsionPh;

            if (ao == 0 || aoh == 0 || ph == 0)
            {
                torsionDensityX = double.PositiveInfinity;
                torsionDensityY = double.PositiveInfinity;
                torsionShearStress = double.PositiveInfinity;
                return;
            }

            double fytX = Math.Min(fyX, 500*CsaUnits.MPa);
            double fytY = Math.Min(fyY, 500*CsaUnits.MPa);
            double tf = Tf(concreteTorsionCore, force);
            torsionDensityX = tf*Math.Tan(thetaX*CsaUnits.ToRadian)/(ao*fytX*CsaCode.PhiS(DesignRule.StrengthDesign));
            torsionDensityY = tf*Math.Tan(thetaY*CsaUnits.ToRadian)/(ao*fytY*CsaCode.PhiS(DesignRule.StrengthDesign));
            torsionShearStress = tf*ph/(1.7*aoh*aoh);
        }

        /// <summary>
        /// Checks torsion against the closed stirrups provided. torsionDensityX and torsionDensityY
        /// arrive holding the provided closed densities and leave holding what remains for shear.
        /// Where the minimum provisions hold, min(provided, required) is credited to torsion and
        /// removed; otherwise nothing is credited and a warning is raised. Tr is the smaller of the
        /// two directions' torques from the credited density, capped at 0.425·φc·fc'·Aoh²/ph.
        /// </summary>
        private void TorsionShearAnalysis(CsaConcreteSection concreteTorsionCore, CsaCrossSectionForce force, bool minRequirementsSatisfiedX,
            bool minRequirementsSatisfiedY, double dvx, double dvy, double fyX, double fyY, double thetaX, double thetaY, 
            bool includeEquations, ref double torsionDensityX, ref double torsionDensityY, out double torsionShearStress, CsaCrossSectionDesignRuleAnalysis analysis)
        {
            torsionShearStress = 0;
            // Neglected torsion records zero demand and capacity for Tr and for both torsion
            // densities. It leaves the closed densities whole for shear, and torsionShearStress
            // stays 0.
            if (CanIgnoreTorsion(concreteTorsionCore, force))
            {
                CsaAnalysisResult tResult = new CsaAnalysisResult(0, 0, 0, Criterion, force.Name);
                analysis.AddResult(CsaResultName.Tr, tResult);
                analysis.AddResult(CsaResultName.AsvTorsionDensityX, tResult);
                analysis.AddResult(CsaResultName.AsvTorsionDensityY, tResult);
                return;
            }

            ICsaConcreteSectionProperties torsionSectionProperties = concreteTorsionCore.SectionProperties;
            double ao = torsionSectionProperties.TorsionAo;
            double aoh = torsionSectionProperties.TorsionAoh;
            double ph = torsionSectionProperties.TorsionPh;

            // Without Ao, Aoh or ph, Tr gets zero capacity and the full closed densities are set
            // against an infinite requirement. torsionShearStress becomes infinite, which drives
            // the reduced crushing limit in ShearReinforcementAnalysis to 0.
            if (ao == 0 || aoh == 0 || ph == 0)
            {
                CsaAnalysisResult tResult = new CsaAnalysisResult(Tf(concreteTorsionCore, force), 0, 0, Criterion, force.Name);
                analysis.AddResult(CsaResultName.Tr, tResult);
                CsaAnalysisResult tdX = new CsaAnalysisResult(torsionDensityX, 0, double.PositiveInfinity, Criterion,
                    force.Name);
                analysis.AddResult(CsaResultName.AsvTorsionDensityX, tdX);
                CsaAnalysisResult tdY = new CsaAnalysisResult(torsionDensityY, 0, double.PositiveInfinity, Criterion,
                    force.Name);
                analysis.AddResult(CsaResultName.AsvTorsionDensityY, tdY);
                torsionShearStress = double.PositiveInfinity;
                return;
            }

            double fytX = Math.Min(fyX, 500*CsaUnits.MPa);
            double fytY = Math.Min(fyY, 500*CsaUnits.MPa);
            double tf = Tf(concreteTorsionCore, force);
            // tdX1 and tdY1 are the densities that exactly resist Tf. So tqX equals Tf when the
            // provided density covers the requirement, and is proportionally less when it does
            // not. For example, a requirement of 0.5 with 0.8 provided credits 0.5 to torsion,
            // gives tqX = Tf, and leaves 0.3 for shear.
            double tdX1 = (tf*Math.Tan(thetaX*CsaUnits.ToRadian))/(ao*fytX*CsaCode.PhiS(DesignRule.StrengthDesign));
            double tdY1 = (tf*Math.Tan(thetaY*CsaUnits.ToRadian))/(ao*fytY*CsaCode.PhiS(DesignRule.StrengthDesign));

            double tdX2 = minRequirementsSatisfiedX ? Math.Min(torsionDensityX, tdX1) : 0;
            double tdY2 = minRequirementsSatisfiedY ? Math.Min(torsionDensityY, tdY1) : 0;

            if (!minRequirementsSatisfiedX || !minRequirementsSatisfiedY)
            {
                analysis.AddWarning(CsaWarning.ShearMinimumDensityOrMaxSpacingRequirementsNotSatisifed);
            }

            torsionDensityX -= tdX2;
            torsionDensityY -= tdY2;

            double tqX = tdX2*ao*fytX*CsaCode.PhiS(DesignRule.StrengthDesign)/Math.Tan(thetaX*CsaUnits.ToRadian);
            double tqY = tdY2*ao*fytY*CsaCode.PhiS(DesignRule.StrengthDesign)/Math.Tan(thetaY*CsaUnits.ToRadian);

            // The weaker direction governs Tr.
            double torQuantity = Math.Min(tqX, tqY);
            double phiC = CsaCode.PhiC(DesignRule.StrengthDesign);
            // Upper limit on the torsion resistance read from the stirrups, 0.425·φc·fc'·Aoh²/ph.
            double tcrMax = 0.425*aoh*aoh*phiC*torsionSectionProperties.FcMin/ph;
            double torsionQuantity = Math.Min(torQuantity, tcrMax);
            
            //analysis
            if (includeEquations)
            {
                string torqEquation = "Tr = 2 · Ao · φs · (At/s) · fy · cotθ ≤ Tr,max (Eq. 11-17)";
                string torqResult;
                // The equation text follows whichever direction governs, found by comparing
                // torQuantity with tqX.
                if (torQuantity == tqX)
                {
                    torqResult = string.Format("Tr = 2 · {0:F2} · {1:F2} · {2:F4} · {3:F2} · {4:F2} = {5:F2} ≤ {6:F2} (Eq. 11-17)", torsionSectionProperties.TorsionAo, CsaCode.PhiS(DesignRule.StrengthDesign), tdX2/2, fytX, 1/Math.Tan(thetaX*CsaUnits.ToRadian), torQuantity, tcrMax);
                }
                else
                {
                    torqResult = string.Format("Tr = 2 · {0:F2} · {1:F2} · {2:F4} · {3:F2} · {4:F2} = {5:F2} ≤ {6:F2} (Eq. 11-17)", torsionSectionProperties.TorsionAo, CsaCode.PhiS(DesignRule.StrengthDesign), tdY2/2, fytY, 1/Math.Tan(thetaY*CsaUnits.ToRadian), torQuantity, tcrMax);
                }
                // Tr is reported as demand Tf against the symmetric band ±torsionQuantity.
                CsaAnalysisResult torResult = new CsaAnalysisResult(Tf(concreteTorsionCore, force), -torsionQuantity,torsionQuantity, Criterion, force.Name, torqEquation, torqResult);
                analysis.AddResult(CsaResultName.Tr, torResult);
            }
            else
            {
                CsaAnalysisResult torResult = new CsaAnalysisResult(Tf(concreteTorsionCore, force), -torsionQuantity, torsionQuantity, Criterion, force.Name);
                analysis.AddResult(CsaResultName.Tr, torResult);
            }

            // Each density result sets the credited density against the density required, so a
            // shortfall shows as credited below required.
            CsaAnalysisResult tdX3 = new CsaAnalysisResult(tdX2, tdX1, double.PositiveInfinity, Criterion, force.Name);
            CsaAnalysisResult tdY3 = new CsaAnalysisResult(tdY2, tdY1, double.PositiveInfinity, Criterion, force.Name);
            analysis.AddResult(CsaResultName.AsvTorsionDensityX, tdX3);
            analysis.AddResult(CsaResultName.AsvTorsionDensityY, tdY3);

            // The torsion stress uses the full Tf, however much of it the provided stirrups
            // resist.
            torsionShearStress = Tf(concreteTorsionCore, force)*ph/(1.7*aoh*aoh);
        }

        /// <summary>
        /// Minimum stirrup density 0.06·√fc·bw/fyt, with fyt capped at 500 MPa. For example, fc =
        /// 36 MPa, bw = 300 mm and fy = 400 MPa give 0.06·6·300/400 = 0.27 mm²/mm. Zero width gives
        /// 0; a yield of 0 gives infinity, which no provided density can meet.
        /// </summary>
        private double MinTransverseDensity(double fc, double bw, double fy)
        {
            if (bw <= 0) return 0;

            if (fy == 0) return double.PositiveInfinity;

            double fyt = Math.Min(fy, 500.0*CsaUnits.MPa);
            double sqrt = Math.Sqrt(fc*CsaUnits.ToMPa)*CsaUnits.MPa;
            return 0.06*sqrt*bw/fyt;
        }

        /// <summary>
        /// Largest stirrup spacing, min(0.7·dv, 600 mm). It is halved once if |Vf| exceeds
        /// 0.5·Vmax·λ or, failing that, if |Tf| exceeds 0.25·Tcr. For example, dv = 486 mm gives
        /// 340.2 mm, or 170.1 mm when halved; dv = 1000 mm gives 600 mm, or 300 mm.
        /// </summary>
        private double MaxTransverseSpacing(double wc, double Vf, double Vmax, double Tf, double Tcr, double dv)
        {
            double maxSpacing = Math.Min(0.7*dv, 600*CsaUnits.Millimeter);
            if (Math.Abs(Vf) > 0.5*Vmax*CsaCode.LambdaFactor(wc))
            {
                maxSpacing *= 0.5;
            }
            else if (Math.Abs(Tf) > 0.25*Tcr)
            {
                maxSpacing *= 0.5;
            }
            return maxSpacing;
        }

        /// <summary>
        /// Whether minimum stirrups apply on one axis, tested in this order. Non-negligible torsion
        /// requires them. A core with no area and zero shear does not. A beam deeper than 750 mm,
        /// beyond tolerance, does. Otherwise they are required only when Vf exceeds Vc computed
        /// from a crack spacing based on dv, not the 300 mm that minimum stirrups would allow.
        /// </summary>
        private bool MinStirrupsRequired(CsaConcreteSection shearCore, CsaConcreteSection torsionCore, double maxSectionDepth, CsaCrossSectionForce force, double ex, double bw,
            double dv, bool axisY)
        {
            if (!CanIgnoreTorsion(torsionCore, force)) return true;

            if (shearCore.SectionProperties.Ac <= 0)
            {
                // without a shear core and without shear, stirrups are not required
                if (Vf(force, axisY) == 0) return false;
            }
            
            // if beam, with h > 750mm, stirrups are required regardless of shear force
            if (shearCore.SpanSegmentData.SegMemberType == MemberType.Beam && !maxSectionDepth.ToleranceLessThanOrEqualTo(750*CsaUnits.Millimeter, Tolerances.StandardProportionalTol, Tolerances.StandardAbsoluteTol))
            {
                return true;
            }

            double vfVal = Vf(force, axisY);
            double beta, lambda;
            double vc = Vc(shearCore, ex, bw, dv, false, out lambda, out beta);
            if (vfVal > vc)
                return true;

            return false;
        }

        /// <summary>
        /// Checks provided stirrups against the minimum density and the maximum spacing, each with
        /// a relative tolerance of 1e-3. fcMax sets the density; fcMin sets the crushing limit used
        /// in the spacing rule, and wcMin sets its λ.
        /// </summary>
        private bool MinStirrupProvisionsSatisfied(CsaConcreteSection shearCore, CsaConcreteSection torsionCore, 
                                                   double Vf, double Tf, double bw, double dv, double fy, double transverseDensityProvided, double maxTransverseSpacingProvided)
        {
            double fcMin, fcMax, wcMin;
            if (shearCore.SectionProperties.Ac == 0)
            {
                // if it is absent, the torsion core will be used for shear anayses
                fcMin = torsionCore.SectionProperties.FcMin;
                fcMax = torsionCore.SectionProperties.FcMax;
                wcMin = torsionCore.SectionProperties.WcMin;
            }
            else
            {
                fcMin = shearCore.SectionProperties.FcMin;
                fcMax = shearCore.SectionProperties.FcMax;
                wcMin = shearCore.SectionProperties.WcMin;
            }
                                                       
            double minTransverseDensity = MinTransverseDensity(fcMax, bw, fy);
            double tcr = Tcr(torsionCore);
            double maxTransverseSpacing = MaxTransverseSpacing(wcMin, Vf, VrMax(fcMin, dv, bw), Tf, tcr, dv);
            double reqdVsigma = minTransverseDensity;
            if (!transverseDensityProvided.ToleranceGreaterThanOrEqualTo(reqdVsigma, 1e-3))
                return false;
            if (!maxTransverseSpacingProvided.ToleranceLessThanOrEqualTo(maxTransverseSpacing, 1e-3))
                return false;
            return true;
        }

        /// <summary>
        /// Splits one axis's provided stirrup density by bar type: closed, hoop and spiral count as
        /// closed, and every other type as open. barTypes and densities are parallel lists read
        /// with the same index.
        /// </summary>
        private void ProvidedAsvDensity(CsaRebarSection rebar, bool axisY, out double openStirrupDensity, out double closedStirrupDensity)
        {
            double openStirrup = 0;
            double closedStirrup = 0;
            var barTypes = axisY ? rebar.TransverseBarTypeY : rebar.TransverseBarTypeX;
            var densities = axisY ? rebar.AsvDensityY : rebar.AsvDensityX;
            for (int i = 0; i < barTypes.Count; i++)
            {
                TransverseRebarType type = barTypes[i];
                if (type == TransverseRebarType.Closed || type == TransverseRebarType.Hoop ||
                    type == TransverseRebarType.Spiral)
                {
                    closedStirrup += densities[i];
                }
                else
                {
                    openStirrup += densities[i];
                }
            }
            openStirrupDensity = openStirrup;
            closedStirrupDensity = closedStirrup;
        }

        /// <summary>
        /// Centre of the section's bounding box, where ShearExStrain reads ex. A section without a
        /// shape uses the origin.
        /// </summary>
        private IPoint2D MidPoint(CsaConcreteSection concreteSection)
        {
            if (concreteSection.SectionShape == null) return Create.Point2D(0, 0);

            IBoundingBox2D bb = concreteSection.SectionShape.BoundingBox();
            IPoint2D midPoint = Create.Point2D((bb.MinPoint.X + bb.MaxPoint.X)/2,
                                               (bb.MinPoint.Y + bb.MaxPoint.Y)/2);
            return midPoint;
        }

        /// <summary>
        /// Longitudinal tension from shear, 2·(Vf - 0.5·min(Vs, Vf))·cotθ. At 45 degrees, Vf = 100
        /// kN and Vs = 60 kN give 2·(100 - 30) = 140 kN, and any Vs ≥ Vf gives Vf itself. Callers
        /// pass 45 degrees; SectionForceIncludingShearTorsionTension then divides by tanθ again for
        /// the current angle.
        /// </summary>
        private double ShearTensionForce(double Vf, double Vs, double theta)
        {
            double reqdV = Math.Min(Vs, Vf);
            return 2*(Vf - 0.5*reqdV)/Math.Tan(theta*CsaUnits.ToRadian);
        }

        /// <summary>
        /// Longitudinal tension from torsion per direction, 0.9·Tf·ph/(2·Ao)·cotθ, using the share
        /// of the perimeter along that direction. For example, Tf = 20 kN·m, phX = 1200 mm, Ao =
        /// 100,000 mm² and θ = 45 degrees give 0.9·20e6·1200/200,000 = 108 kN. Neglected torsion
        /// gives zeros. Missing Ao or ph with torsion present gives infinity: InternalDesign
        /// reports that as a missing core, and InternalAnalyze then checks the bare force.
        /// </summary>
        private void CalculateTorsionTensionForce(CsaConcreteSection torsionCore, CsaCrossSectionForce force, double thetaX, double thetaY, out double torsionTensionX, out double torsionTensionY)
        {
            if (CanIgnoreTorsion(torsionCore, force))
            {
                torsionTensionX = 0;
                torsionTensionY = 0;
                return;
            }

            ICsaConcreteSectionProperties torsionSectionProperties = torsionCore.SectionProperties;
            if (torsionSectionProperties.TorsionAo <=0 || torsionSectionProperties.TorsionPh <=0)
            {
                torsionTensionX = double.PositiveInfinity;
                torsionTensionY = double.PositiveInfinity;
                return;
            }

            double tf = Tf(torsionCore, force);

            //H = 0.9*vu*ph/(2Ao)
            torsionTensionX = 0.9*tf*torsionSectionProperties.TorsionPhX/(2*torsionSectionProperties.TorsionAo)/Math.Tan(thetaX* CsaUnits.ToRadian);
            torsionTensionY = 0.9*tf*torsionSectionProperties.TorsionPhY/(2*torsionSectionProperties.TorsionAo)/Math.Tan(thetaY* CsaUnits.ToRadian);
        }

        /// <summary>
        /// Returns the force with one extra axial tension representing the longitudinal tension
        /// from shear on both axes and from torsion. Each shear tension is scaled by its support
        /// adjustment factor and by cotθ, then placed at its elevation on that axis and at the
        /// gross centroid across it. The torsion tension sits at the torsion core centroid, or at
        /// the origin when there is none.
        /// </summary>
        private CsaCrossSectionForce SectionForceIncludingShearTorsionTension(  CsaConcreteSection grossSection,
                                                                                CsaConcreteSection shearCoreX,
                                                                                CsaConcreteSection shearCoreY,
                                                                                CsaConcreteSection torsionCore, 
                                                                                CsaCrossSectionForce force, double thetaX, double thetaY, 
                                                                                double basicShearTensionForceX, double basicShearTensionForceY,
                                                                                double basicTorsionTensionForceX, double basicTorsionTensionForceY, 
                                                                                double effectiveDepthX, double effectiveDepthY, double dvX, double dvY, double spanRatio)
        {
            double shearTensionAdjustmentFactorX, shearTensionForceElevationX;
            CalcShearTensionForceAdjustmentFactor(shearCoreX, force, spanRatio, effectiveDepthX, dvX, thetaX, false, out shearTensionAdjustmentFactorX, out shearTensionForceElevationX);
            double yOffsetX = grossSection.SectionProperties.Centroid.Y;

            //adding shear tension force as couplets
            double adjustedShearTensionForceX = shearTensionAdjustmentFactorX * basicShearTensionForceX / Math.Tan(thetaX * CsaUnits.ToRadian);
            IPoint2D locationShearX = Create.Point2D(shearTensionForceElevationX, yOffsetX);
            CsaCrossSectionForce shearForceX = new CsaCrossSectionForce("shear tension x", locationShearX, adjustedShearTensionForceX, 0, 0, 0, 0, 0);

            double shearTensionAdjustmentFactorY, shearTensionForceElevationY;
            CalcShearTensionForceAdjustmentFactor(shearCoreY, force, spanRatio, effectiveDepthY, dvY, thetaY, true, out shearTensionAdjustmentFactorY, out shearTensionForceElevationY);
            double xOffsetY = grossSection.SectionProperties.Centroid.X;
            double adjustedShearTensionForceY = shearTensionAdjustmentFactorY * basicShearTensionForceY / Math.Tan(thetaY * CsaUnits.ToRadian);
            IPoint2D locationShearY = Create.Point2D(xOffsetY, shearTensionForceElevationY);
            CsaCrossSectionForce shearForceY = new CsaCrossSectionForce("shear tension y", locationShearY, adjustedShearTensionForceY, 0, 0, 0, 0, 0);

            CsaCrossSectionForce combinedShearForce = shearForceX.WithForceAddedIn(shearForceY);
            
            //adding torsion tension force as single force in core centroidal area
            double torsionAxialForceX = basicTorsionTensionForceX/Math.Tan(thetaX*CsaUnits.ToRadian);
            double torsionAxialForceY = basicTorsionTensionForceY/Math.Tan(thetaY*CsaUnits.ToRadian);
            double combinedTorsionAxialForce = torsionAxialForceX + torsionAxialForceY;
            IPoint2D locationTorsion = torsionCore.SectionProperties.Centroid ?? Create.Point2D(0, 0);
            CsaCrossSectionForce torsionForce = new CsaCrossSectionForce("torsion tension", locationTorsion,
                                                                         combinedTorsionAxialForce, 0, 0, 0, 0, 0);

            //combine the shear and torsion
            double combinedAxialForce = Math.Sqrt(combinedShearForce.Pz * combinedShearForce.Pz + combinedTorsionAxialForce * combinedTorsionAxialForce);
            CsaCrossSectionForce combinedShearAndTorsionForce = combinedShearForce.WithForceAddedIn(torsionForce);
            IPoint2D ccLocation = combinedShearAndTorsionForce.ResultantAxialForceLocation();
            CsaCrossSectionForce combinedAxialForceAtPosition = new CsaCrossSectionForce("shear/torsion tension force", ccLocation, combinedAxialForce, 0, 0, 0, 0, 0);

            return force.WithForceAddedIn(combinedAxialForceAtPosition);
        }

        /// <summary>
        /// Reduces the shear tension near a supported end and sets where it acts. By default the
        /// factor is 1 at the core centroid on this axis; columns and spans without data keep that,
        /// and a core without area gets factor 1 at elevation 0. Near a supported end, within the
        /// support length plus dv·cotθ, partOfMax is the share of that zone reached, never below 0.
        /// Where that end's flag (IsStartSpan, then IsEndSpan) is set the factor is 0.5 +
        /// 0.5·partOfMax, otherwise it is partOfMax; the smaller factor from the two ends is kept.
        /// </summary>
        private void CalcShearTensionForceAdjustmentFactor(CsaConcreteSection shearCoreSection, CsaCrossSectionForce force, double spanRatio, double effectiveDepth, double dv, double theta, bool axisY, out double factor, out double elevation)
        {
            if (shearCoreSection.SectionProperties.Ac == 0)
            {
                factor = 1.0;
                elevation = 0;
                return;
            }
            double neutralAxisElevation = axisY ? shearCoreSection.SectionProperties.Centroid.Y : shearCoreSection.SectionProperties.Centroid.X;
            factor = 1.0;
            elevation = neutralAxisElevation;
            if (shearCoreSection.SpanSegmentData.SegMemberType == MemberType.Column)
            {
                return;
            }
            ICsaSpanData spanData = shearCoreSection.SpanData;
            if (spanData == null)
            {
                return;
            }

            double spanLength = spanData.SpanLength;
            double dvOverTanTheta = dv/Math.Tan(theta*CsaUnits.ToRadian);
            // dv·cotθ expressed as a fraction of span length: the zone beyond the support over
            // which the reduction fades out.
            double dvOverL = dvOverTanTheta/spanLength;
            double supportLengthAtStartOverL = spanData.SupportLengthStart / spanLength;
            double supportLengthAtEndOverL = spanData.SupportLengthEnd / spanLength;

            bool[] isStart = {spanData.IsStartSpan, spanData.IsEndSpan};
            double[] supportReductionLengths = {supportLengthAtStartOverL, supportLengthAtEndOverL};
            bool[] isAtSupport = {spanData.SupportedAtStart, spanData.SupportedAtEnd};
            
                                   
            for (int count = 0; count < isAtSupport.Count(); count++)
            {
                // The distance from the start is spanRatio and from the end 1 - spanRatio, both as
                // fractions of span length.
                double spanPortion = (count == 0) ? spanRatio : (1 - spanRatio);
                bool atSupport = isAtSupport[count];

                if (atSupport && spanPortion < (supportReductionLengths[count] + dvOverL))
                {
                    // For example, a 6000 mm span with dv·cotθ = 600 mm (0.1) and a 300 mm start
                    // support (0.05): at spanRatio 0.1, 0.1 < 0.15, so partOfMax = (0.1 -
                    // 0.05)/0.1 = 0.5. The factor is then 0.75 when the flag is set and 0.5 when
                    // it is not.
                    double partOfMax = (spanPortion - supportReductionLengths[count])/dvOverL;
                    
                    //cannot have a negative reduction factor
                    partOfMax = Math.Max(partOfMax, 0);

                    bool atPositiveSupport = isStart[count];
                    if (atPositiveSupport)
                    { 
                        // we are at startSupport and xk <=L
                        factor = Math.Min(factor, 0.5+partOfMax*0.5);
                        // The reference elevation lies one effective depth in from the face
                        // opposite the thrust position, which is the bar level on the thrust side.
                        // The elevation then moves from it toward the neutral axis in proportion
                        // to partOfMax, for example halfway when partOfMax = 0.5.
                        BarPosition position = CalcShearThrustDirection(spanRatio, force, axisY);
                        double refPosition = neutralAxisElevation;
                        if (position == BarPosition.Bottom)
                        {
                            refPosition = shearCoreSection.SectionProperties.MaxY - effectiveDepth;
                        }
                        else if (position == BarPosition.Top)
                        {
                            refPosition = shearCoreSection.SectionProperties.MinY + effectiveDepth;
                        }
                        else if (position == BarPosition.Right)
                        {
                            refPosition = shearCoreSection.SectionProperties.MinX + effectiveDepth;
                        }
                        else if (position == BarPosition.Left)
                        {
                            refPosition = shearCoreSection.SectionProperties.MaxX - effectiveDepth;
                        }
                        // Equality holds when this end's value is the factor now kept, and only
                        // then does the elevation follow it.
                        if (factor == 0.5+partOfMax*0.5)
                        {
                            //match the elevation with the factor 
                            elevation = refPosition + (neutralAxisElevation - refPosition)*partOfMax;
                        }
                    }
                    else 
                    {
                        // we are at endSupport and xk <=L
                        factor = Math.Min(factor,partOfMax); 
                    }
                }
            }
        }

        /// <summary>
        /// Face toward which the shear thrust acts. It is Bottom or Right when the shear is
        /// positive in the first half of the span or negative in the second, Top or Left otherwise,
        /// and None for zero shear. For example, spanRatio 0.2 with Vy = +50 kN gives Bottom, while
        /// spanRatio 0.8 with the same Vy gives Top. A spanRatio of exactly 0.5 counts as the first
        /// half.
        /// </summary>
        private BarPosition CalcShearThrustDirection(double spanRatio, CsaCrossSectionForce force, bool axisY)
        {
            double shear = axisY ? force.Vy : force.Vx;
            if (shear == 0)
            {
                return BarPosition.None;
            }

            BarPosition[] yPositions = new[] { BarPosition.Top, BarPosition.Bottom };
            BarPosition[] xPositions = new[] {  BarPosition.Left, BarPosition.Right };
            
            BarPosition[] positions = axisY ? yPositions : xPositions;
            bool pointIsPositive = (spanRatio <= 0.5 && shear > 0) || (spanRatio > 0.5 && shear < 0);
            int index = pointIsPositive ? 1 : 0;

            return positions[index];
        }

        /// <summary>
        /// Sizes shear stirrups for one axis. shearAsvDensity arrives holding the minimum density
        /// less the torsion stirrups, and is raised only when the Vs it gives falls short of Vf -
        /// Vc. VMax is the crushing limit reduced for torsion, √(Vr,max² - (v_t·bw·dv)²), or 0 when
        /// the torsion term exceeds Vr,max.
        /// </summary>
        private void ShearReinforcementDesign(CsaConcreteSection shearCore, CsaConcreteSection torsionCore, CsaCrossSectionForce force, double ex, double bw, double dv, double maxSectionDepth, bool axisY, double Fy, double torsionShearStress, ref double shearAsvDensity,
            out double VcEff, out double VsEff, out double VMax)
        {
            double vf = Vf(force, axisY);
            bool minStirrupsRequired = MinStirrupsRequired(shearCore, torsionCore, maxSectionDepth, force, ex, bw, dv, axisY);
            double beta, lambda;
            // Vc uses the 300 mm crack spacing exactly when minimum stirrups are required, since
            // those stirrups will be provided.
            VcEff = Vc(shearCore, ex, bw, dv, minStirrupsRequired, out lambda, out beta);

            double fyt = Math.Min(Fy, 500*CsaUnits.MPa);
            double theta = ThetaValue(ex);
            double vMax = VrMax(shearCore.SectionProperties.FcMin, dv, bw);
            double shearTorsionStress = torsionShearStress*bw*dv;
            if (vMax*vMax < shearTorsionStress*shearTorsionStress)
            {
                VMax = 0;
            }
            else
            {
                VMax = Math.Sqrt(vMax*vMax - shearTorsionStress*shearTorsionStress);
            }

            double reqdVs = vf - VcEff;
            reqdVs = Math.Max(reqdVs, 0);
            VsEff = shearAsvDensity*CsaCode.PhiS(DesignRule.StrengthDesign)*fyt*dv/Math.Tan(theta*CsaUnits.ToRadian);
            // The new Vs is Vf - Vc, limited to the larger of VMax - Vc and the existing Vs, and
            // the density is worked back from it. For example, Vf = 300 kN, Vc = 120 kN, VMax =
            // 500 kN and an incoming Vs of 50 kN need 180 kN; the limit is max(380, 50) = 380, so
            // Vs = 180. With VMax = 250 kN the limit is max(130, 50) = 130, so Vs = 130.
            if (reqdVs > VsEff)
            {
                double vSminTemp = VMax - VcEff;
                vSminTemp = Math.Max(vSminTemp, VsEff);
                VsEff = Math.Min(vSminTemp, reqdVs);
                // Zero yield or zero dv cannot carry the extra shear, so the density is marked
                // infinite.
                if (fyt == 0 || dv == 0)
                {
                    shearAsvDensity = double.PositiveInfinity;
                }
                else
                {
                    shearAsvDensity = VsEff*Math.Tan(theta*CsaUnits.ToRadian)/(CsaCode.PhiS(DesignRule.StrengthDesign)*fyt*dv);
                }
            }
        }

        /// <summary>
        /// Checks shear on one axis with the stirrups given. Provided density counts only when the
        /// minimum provisions hold; otherwise Vs is 0, with a warning if any stirrups exist. Vs is
        /// capped at Vmax - Vc, and Vr = Vc + Vs is capped at Vmax, the crushing limit reduced for
        /// torsion stress. VsEff is returned so the caller can size the shear tension force.
        /// </summary>
        private void ShearReinforcementAnalysis(CsaConcreteSection shearCore, CsaCrossSectionForce force, double ex, double bw, double dv, double maxSectionDepth, bool axisY, bool minStirrupProvisionsSatisfied, 
            double FyUsable, double torsionShearStress, double providedShearAsvDensity, CsaCrossSectionDesignRuleAnalysis analysis, bool includeEquations, out double VsEff)
        {
            // The demand keeps the sign of the shear component, so it is compared with the band
            // ±Vr.
            double forceVf = axisY ? Math.Sign(force.Vy)*Vf(force, true) : Math.Sign(force.Vx)*Vf(force, false);
            CsaResultName asvResultName = axisY ? CsaResultName.AsvShearDensityY : CsaResultName.AsvShearDensityX;
            CsaResultName vMaxResultName = axisY ? CsaResultName.VcyMax : CsaResultName.VcxMax;
            CsaResultName vsResultName = axisY ? CsaResultName.VsEffY : CsaResultName.VsEffX;
            CsaResultName vcResultName = axisY ? CsaResultName.VcEffY : CsaResultName.VcEffX;
            CsaResultName vrResultName = axisY ? CsaResultName.VerY : CsaResultName.VerX;
            
            VsEff = 0;
            // Without a core, depth or width, every capacity is zero: the provided density faces a
            // zero requirement, and Vf is set against a zero band.
            if (shearCore.SectionProperties.Ac <= 0 || dv <= 0 || bw <= 0)
            {
                CsaAnalysisResult stress1 = new CsaAnalysisResult(providedShearAsvDensity, 0, double.PositiveInfinity, Criterion, force.Name);
                analysis.AddResult(asvResultName, stress1);
                CsaAnalysisResult cap1 = new CsaAnalysisResult(0, Criterion, force.Name);
                analysis.AddResult(vcResultName, cap1);
                analysis.AddResult(vsResultName, cap1);
                CsaAnalysisResult demand1 = new CsaAnalysisResult(forceVf, 0, 0, Criterion, force.Name);
                analysis.AddResult(vrResultName, demand1);
                CsaAnalysisResult r1 = new CsaAnalysisResult(0, Criterion, force.Name);
                analysis.AddResult(vMaxResultName, r1);
                return;
            }
            
            double beta, lambda;
            // Vc uses the 300 mm crack spacing only when the minimum provisions are actually met.
            double vc = Vc(shearCore, ex, bw, dv, minStirrupProvisionsSatisfied, out lambda, out beta);

            double providedAsvDensity = 0;
            if (minStirrupProvisionsSatisfied)
            {
                providedAsvDensity = providedShearAsvDensity;            
            }
            else if (providedShearAsvDensity > 0)
            {
                analysis.AddWarning(CsaWarning.ShearMinimumDensityOrMaxSpacingRequirementsNotSatisifed);
            }

            double vMax = VrMax(shearCore.SectionProperties.FcMin, dv, bw);

            //reduce vMax for torsion

            double shearTorsionStress = torsionShearStress * bw * dv;
            // An infinite or too large torsion stress makes temp ≤ 0 and Vmax 0. Vs is then capped
            // at 0 and Vr becomes 0.
            double temp = vMax*vMax - shearTorsionStress*shearTorsionStress;
            double Vmax = 0;
            if (temp > 0)
            {
                Vmax = Math.Sqrt(temp);
            }

            double reqdVs = Vmax - vc;
            reqdVs = Math.Max(reqdVs, 0);

            double theta = ThetaValue(ex);
            // Vs from the credited density is φs·(Av/s)·fy·dv·cotθ; only VsEff, capped at Vmax -
            // Vc, enters Vr.
            double VsStress1 = CsaCode.PhiS(DesignRule.StrengthDesign)*providedAsvDensity*FyUsable*dv/Math.Tan(theta*CsaUnits.ToRadian);
            VsEff = Math.Min(VsStress1, reqdVs);

            //capacity = Vc + Vs
            double Vr = vc + VsEff;
            Vr = Math.Min(Vr, Vmax);

            // Asv = (Vf - Vc)/(phi*fy*dv*cot@)

            double xVf = Math.Min(Math.Abs(forceVf), Vmax);
            double reqd = xVf - vc;
            reqd = Math.Max(reqd, 0);
            double reqdStress;
            if (reqd <= 0)
            {
                reqdStress = 0;
            }
            else if (FyUsable == 0)
            {
                reqdStress = double.PositiveInfinity;
            }
            else
            {
                reqdStress = (reqd*Math.Tan(theta*CsaUnits.ToRadian)/(CsaCode.PhiS(DesignRule.StrengthDesign)*FyUsable*dv));
            }
            
            if (includeEquations)
            {
                CsaAnalysisResult stress1 = new CsaAnalysisResult(providedShearAsvDensity, reqdStress, double.PositiveInfinity, Criterion, force.Name);
                analysis.AddResult(asvResultName, stress1);

                double fc = shearCore.SectionProperties.FcMin;
                // sqrtfc holds fc' capped at 64 MPa; it is printed under the root to match the 8
                // MPa cap on √fc' inside Vc.
                double sqrtfc = Math.Min(fc, 64*CsaUnits.MPa);
                string vuEquation = "Vc = φc · λ · β · √fc' · bw · dv (Eq. 11-6)";
                string vu = string.Format("Vc = {0:F2} · {1:F2} · {2:F3} · √{3:F2} · {4:F2} · {5:F2} = {6:F2} (Eq. 11-6)", CsaCode.PhiC(DesignRule.StrengthDesign), lambda, beta, sqrtfc, bw, dv, vc);
                CsaAnalysisResult cap1 = new CsaAnalysisResult(vc, double.NegativeInfinity, double.PositiveInfinity, Criterion, force.Name, vuEquation, vu);
                analysis.AddResult(vcResultName, cap1);

                string vsEquation = "Vs = φs · (Av/s) · fy · dv · cotθ (Eq. 11-7)";
                string vrPrime = string.Format("Vs = {0:F2} · {1:F2} · {2:F2} · {3:F2} · {4:F2} = {5:F2} (Eq. 11-7)",
                                               CsaCode.PhiS(DesignRule.StrengthDesign), providedAsvDensity, FyUsable, dv, 1/Math.Tan(theta*CsaUnits.ToRadian), VsStress1);


                CsaAnalysisResult cap2 = new CsaAnalysisResult(VsStress1, double.NegativeInfinity, double.PositiveInfinity, Criterion, force.Name, vsEquation, vrPrime);
                analysis.AddResult(vsResultName, cap2);
                string vrequation = "Vr = Vc + Vs ≤ Vr,max (Eq. 11-4)";
                // The text shows the sum vc + VsStress1, while the Vr stored with the result is
                // the capped value.
                string vr = string.Format("Vr = {0:F2} + {1:F2} = {2:F2} ≤ {3:F2} (Eq. 11-4)", vc, VsStress1, vc + VsStress1, Vmax);

                CsaAnalysisResult demand1 = new CsaAnalysisResult(forceVf, -Vr, Vr, Criterion, force.Name, vrequation, vr);
                analysis.AddResult(vrResultName, demand1);
                string vrMaxEquation;
                string vrMaxText;

                if (shearTorsionStress == 0)
                {
                    vrMaxEquation = "Vr,max = 0.25 · φc · fc' · bw · dv (Eq. 11-5)";
                    vrMaxText = string.Format("Vr,max = 0.25 · {0:F2} · {1:F2} · {2:F2} · {3:F2} = {4:F2} (Eq. 11-5)", CsaCode.PhiC(DesignRule.StrengthDesign), fc, bw, dv, Vmax);
                }
                else
                {
                    vrMaxEquation = "Vr,max = √ ( (0.25 · φc · fc')² - (Tf · ph / (1.7 · Aoh²) )² ) · bw · dv (Eq. 11-19)";
                    vrMaxText = string.Format("Vr,max = √ ( (0.25 · {0:F2} · {1:F2})² - {2:F2}² ) · {3:F2} · {4:F2} = {5:F2} (Eq. 11-19)", CsaCode.PhiC(DesignRule.StrengthDesign), fc, torsionShearStress, bw, dv, Vmax);
                }
                CsaAnalysisResult demand2 = new CsaAnalysisResult(Vmax, double.NegativeInfinity, double.PositiveInfinity, Criterion, force.Name, vrMaxEquation, vrMaxText);
                analysis.AddResult(vMaxResultName, demand2);
            }
            else
            {
                CsaAnalysisResult stress1 = new CsaAnalysisResult(providedShearAsvDensity, reqdStress, double.PositiveInfinity, Criterion, force.Name);
                analysis.AddResult(asvResultName, stress1);
                CsaAnalysisResult cap1 = new CsaAnalysisResult(vc, Criterion, force.Name);
                analysis.AddResult(vcResultName, cap1);
                CsaAnalysisResult cap2 = new CsaAnalysisResult(VsStress1, Criterion, force.Name);
                analysis.AddResult(vsResultName, cap2);
                CsaAnalysisResult demand1 = new CsaAnalysisResult(forceVf, -Vr, Vr, Criterion, force.Name);
                analysis.AddResult(vrResultName, demand1);
                CsaAnalysisResult r1 = new CsaAnalysisResult(Vmax, Criterion, force.Name);
                analysis.AddResult(vMaxResultName, r1);
            }
        }

        /// <summary>
        /// ex for one axis: the strain at the bounding-box centre of the gross section, under a
        /// cracked equilibrium with the service curve, clamped to [m_minEx, m_maxEx]. With
        /// includeShearTorsionTension, the tension estimated by
        /// ForceIncludingShearAndTorsionTensionForEx is added to the force first. No equilibrium
        /// returns m_maxEx, the value giving the largest θ and the smallest β.
        /// </summary>
        private double ShearExStrain(CsaConcreteSection concreteSection, CsaConcreteSection shearCore, CsaConcreteSection torsionCore, CsaRebarSection rebar, CsaCrossSectionForce force, bool axisY, double effectiveDepthX, double effectiveDepthY, double dvX, double dvY, double spanRatio, bool includeShearTorsionTension)
        {
            CsaCrossSectionForce modifiedForce = force;
            if (includeShearTorsionTension)
            {
                modifiedForce = ForceIncludingShearAndTorsionTensionForEx(concreteSection, shearCore, torsionCore, force, axisY, effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio);
            }

            // HasSignificantBending is tested on the force before the added tension, while the
            // scaling applies to the moments of the force after it.
            if (!CsaDesignerHelper.HasSignificantBending(concreteSection, force, axisY))
            {
                // fudge upwards to ensure that we can get a curvature for pretty much all sections
                // definitely having all sections at a small but positive ex is okay for shear designs
                double factor = 1.001;
                modifiedForce = new CsaCrossSectionForce(modifiedForce.Name, modifiedForce.ForceLocation, modifiedForce.Pz, modifiedForce.Mx*factor,modifiedForce.My*factor, modifiedForce.Vy, modifiedForce.Vx, modifiedForce.Tz);
            }

            // The service curve is used here; the minimum equilibrium bars use the strength curve.
            CrossSectionStrain strain = CsaGenericDesignerHelper.CrackedEquilibriumStrain(concreteSection, rebar, modifiedForce, StressStrainCurveType.Service);
            if (!strain.HasEquilibrium)
            {
                return m_maxEx;
            }
           
            double ex = strain.Strain(MidPoint(concreteSection));
            ex = Math.Max(ex, m_minEx);
            ex = Math.Min(ex, m_maxEx);
            return ex;
        }

        /// <summary>
        /// At 45 degrees every cotθ in SectionForceIncludingShearTorsionTension equals 1, so the
        /// added shear tension is the adjustment factor times 2·Vf. The same core is passed as both
        /// shear cores; the unused axis carries zero tension, so its factor has no effect. Torsion
        /// tension is doubled to match the doubled shear.
        /// </summary>
        private CsaCrossSectionForce ForceIncludingShearAndTorsionTensionForEx(CsaConcreteSection grossSection, CsaConcreteSection shearCore, CsaConcreteSection torsionCore, CsaCrossSectionForce sectionForce, bool axisY, double effectiveDepthX, double effectiveDepthY, double dvX, double dvY, double spanRatio)
        {
            double shear = 2*Vf(sectionForce,axisY);  //using 2 times the shear demand force
            double angle = 45*CsaUnits.Degree;  //to be conservative in cases where the primary ex value becomes high

            double adjustedShearTensionForceX = axisY ? 0 : shear;//adjusted to just x direction
            double adjustedShearTensionForceY = axisY ? shear : 0;//adjusted to just y direction

            double torsionTensionX, torsionTensionY;
            CalculateTorsionTensionForce(torsionCore, sectionForce, angle, angle, out torsionTensionX, out torsionTensionY);
            torsionTensionX *= 2;
            torsionTensionY *= 2;
            
            return SectionForceIncludingShearTorsionTension(grossSection, shearCore, shearCore, torsionCore, sectionForce, angle, angle, adjustedShearTensionForceX, adjustedShearTensionForceY, torsionTensionX, torsionTensionY, effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio);
        }


        #endregion

        #region core designer override

        /// <summary>
        /// Designs for a list of forces one at a time. Bars from an incoming working design are
        /// first merged into the fixed rebar. Each force's design is added into ccDesign, and
        /// ccDesign becomes the working design for the next force, so later forces are designed
        /// with the bars already found.
        /// </summary>
        protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign,
            IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            CsaRebarSection modifiedLongRebar;
            if (workingDesign == null)
            {
                modifiedLongRebar = fixedRebar;
            }
            else
            {
                CsaRebarSection fixedRebarTemp = SC.Cast(workingDesign.Rebar);
                modifiedLongRebar = SC.Cast(fixedRebarTemp.WithOtherRebarAdded(fixedRebar));
            }

            CsaCrossSectionDesign ccDesign = new CsaCrossSectionDesign();
            foreach (CsaCrossSectionForce force in forces)
            {
                // modifiedLongRebar stays the same for every force; only ccDesign grows.
                CsaCrossSectionDesign design = InternalDesign(concreteSection, modifiedLongRebar, ccDesign, force, designSpec, designData, spanRatio);
                ccDesign = ccDesign.WithDesignAdded(design);
            }
            return ccDesign;
        }

        /// <summary>
        /// Analyses each force on its own and merges the per-force analyses into one.
        /// </summary>
        protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            CsaCrossSectionDesignRuleAnalysis analysis = new CsaCrossSectionDesignRuleAnalysis();
            foreach (CsaCrossSectionForce force in forces)
            {
                CsaCrossSectionDesignRuleAnalysis analysis1 = InternalAnalyze(concreteSection, rebarSection, force, spanRatio, includeEquations);
                analysis = analysis.WithAnalysisIncorporated(analysis1);
            }
            return analysis;
        }

        #endregion

        #region control variables

        /// <summary>
        /// When set, the per-force design stops after stirrups, adds no minimum equilibrium bars,
        /// and always takes ex with the shear and torsion tension included.
        /// </summary>
        private readonly bool m_transverseDesignOnly;

        #endregion

        #region internal design

        /// <summary>
        /// Per-force design: checks, shear dimensions, ex and θ, stirrups, longitudinal bars for
        /// the shear and torsion tension, then a recheck that may redesign the stirrups or restart
        /// with the new bars. Each failed check returns an empty rebar with one error.
        /// shearTensionReinforcementIncluded is false on the first call, so ex comes from the bare
        /// force; restarts and transverse-only designers set it, so ex includes the tension
        /// estimate.
        /// </summary>
        private CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign,
            CsaCrossSectionForce force, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio, bool shearTensionReinforcementIncluded = false)
        {
            if (m_transverseDesignOnly) shearTensionReinforcementIncluded = true;

            CsaRebarSection modifiedLongRebar;
            if (workingDesign != null)
            {
                // On a restart, workingDesign carries the longitudinal bars from the level above,
                // so dimensions and ex see them.
                modifiedLongRebar = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));
            }
            else
            {
                modifiedLongRebar = fixedRebar;
            }


            double vf = Vf(force, true);
            double vfx = Vf(force, false);
            // Quick limit on the gross section: 0.25·φc·fcMax·Ac. Either shear component above it
            // fails the design at once, before any core is examined.
            double vsMax = concreteSection.SectionProperties.Ac*0.25*concreteSection.SectionProperties.FcMax*CsaCode.PhiC(DesignRule.StrengthDesign);
            if (vf > vsMax || vfx > vsMax)
            {
                var errors = new[] {CsaError.AboveMaximumShearCapacity};
                var warnings = new CsaWarning[0];
                return new CsaCrossSectionDesign(new CsaRebarSection(), errors, warnings);
            }

            CsaConcreteSection concreteShearCoreX = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            CsaConcreteSection concreteShearCoreY = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY));
            CsaConcreteSection concreteTorsionCore = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.TorsionCore));
            // A core without area is an error only when its action is present: X shear, Y shear or
            // torsion.
            if ((concreteShearCoreX.SectionProperties.Ac <= 0 && vfx > 0) || 
                (concreteShearCoreY.SectionProperties.Ac <= 0 && vf > 0) ||
                (concreteTorsionCore.SectionProperties.Ac <= 0 && Tf(concreteTorsionCore, force) > 0))
            {
                var errors = new[] {CsaError.NoShearTorsionCore};
                var warnings = new CsaWarning[0];
                return new CsaCrossSectionDesign(new CsaRebarSection(), errors, warnings);
            }

            // A shear within ForceTolerance counts as not designed on that axis. This decides
            // whether a token tension bar is added for dimensions and, when tension is included,
            // which ex values are computed.
            bool designForYAxis = vf > ForceTolerance(concreteShearCoreY);
            bool designForXAxis = vfx > ForceTolerance(concreteShearCoreX);

            // A shear core without area is replaced by the torsion core for dimensions.
            // CalculateExValues and ShearAndTorsionTransverseDesign still receive the cores as
            // they are.
            CsaConcreteSection modifiedConcreteShearCoreX = concreteShearCoreX.SectionProperties.Ac <= 0
                                                                ? concreteTorsionCore
                                                                : concreteShearCoreX;
            CsaConcreteSection modifiedConcreteShearCoreY = concreteShearCoreY.SectionProperties.Ac <= 0
                                                                ? concreteTorsionCore
                                                                : concreteShearCoreY;

            double effectiveDepthY, effectiveWidthY, dvY, heightY;
            bool noEquilibY;
            CalcShearDimensions(concreteSection, modifiedConcreteShearCoreY, modifiedLongRebar, force, spanRatio, true, out effectiveDepthY, out effectiveWidthY,
                                out dvY, out heightY, out noEquilibY, designForYAxis, designSpec);

            double effectiveDepthX, effectiveWidthX, dvX, heightX;
            bool noEquilibX;
            CalcShearDimensions(concreteSection, modifiedConcreteShearCoreX, modifiedLongRebar, force, spanRatio, false, out effectiveDepthX, out effectiveWidthX,
                                out dvX, out heightX, out noEquilibX, designForXAxis, designSpec);

            CsaCrossSectionDesign workingDesign2 = new CsaCrossSectionDesign();
            // Minimum bars for equilibrium are found with the strength curve and kept as
            // workingDesign2, which joins the result after the stirrup design. Dimensions are then
            // recomputed with these bars.
            if (noEquilibY || noEquilibX)
            {
                // without equilibrium, first add the minimum rebar that gives equilibrium at this force
                if (!m_transverseDesignOnly)
                {
                    CsaRebarSection flexureOnlyRebar = MinEquilibriumRebar(concreteSection, modifiedLongRebar, force, designSpec, designData, new CsaCriteria(Criterion));
                    workingDesign2 = new CsaCrossSectionDesign(flexureOnlyRebar);
                    modifiedLongRebar = SC.Cast(flexureOnlyRebar.WithOtherRebarAdded(modifiedLongRebar));
                    CalcShearDimensions(concreteSection, modifiedConcreteShearCoreY, modifiedLongRebar, force, spanRatio, true,
                                        out effectiveDepthY, out effectiveWidthY, out dvY, out heightY, out noEquilibY,
                                        designForYAxis, designSpec);
                    CalcShearDimensions(concreteSection, modifiedConcreteShearCoreX, modifiedLongRebar, force, spanRatio, false,
                                        out effectiveDepthX, out effectiveWidthX, out dvX, out heightX, out noEquilibX,
                                        designForXAxis, designSpec);
                }
            }

            double exX, exY;
            // θ from this first ex drives the longitudinal tension design; the stirrup design
            // derives θ from the same ex again.
            CalculateExValues(concreteSection, concreteShearCoreX, concreteShearCoreY, concreteTorsionCore, modifiedLongRebar, force, spanRatio, shearTensionReinforcementIncluded, designForXAxis, designForYAxis, effectiveDepthX, effectiveDepthY, dvX, dvY, out exX, out exY);
            
            double thetaX = ThetaValue(exX);
            double thetaY = ThetaValue(exY);

            // This error is raised only after ex is computed. In transverse-only mode no bars were
            // added, so a section lacking equilibrium ends here.
            if (noEquilibY || noEquilibX)
            {
                var errors = new[] {CsaError.NoEquilibriumCrackedSection};
                var warnings = new CsaWarning[0];
                return new CsaCrossSectionDesign(new CsaRebarSection(), errors, warnings);
            }

            // check for zero effective depth and zero effective width with non-zero shear demand
            if ((dvY <= 0 || effectiveWidthY <= 0) && vf > 0
                || (dvX <= 0 || effectiveWidthX <= 0) && vfx > 0)
            {
                var errors = new[] {CsaError.EffectiveShearDepthOrWidthEqualToZero};
                var warnings = new CsaWarning[0];
                return new CsaCrossSectionDesign(new CsaRebarSection(), errors, warnings);
            }

            double VsX, VsY;
            CsaCrossSectionDesign workingDesign1 = ShearAndTorsionTransverseDesign(concreteShearCoreX,
                                                                                   concreteShearCoreY,
                                                                                   concreteTorsionCore,
                                                                                   modifiedLongRebar,
                                                                                   force, dvX, dvY, effectiveWidthX,
                                                                                   effectiveWidthY, exX, exY, heightX,
                                                                                   heightY, designSpec, out VsX, out VsY);

            // Transverse-only designers return here, so workingDesign2 is not part of their
            // result.
            if (m_transverseDesignOnly)
            {
                return workingDesign1;
            }


            workingDesign1 = workingDesign1.WithDesignAdded(workingDesign2);

            // Shear tension uses 45 degrees here, and the current θ is applied on top later. vfx
            // pairs with VsX, and vf (the Y shear) pairs with VsY.
            double shearTension1 = ShearTensionForce(vfx, VsX, 45*CsaUnits.Degree);
            double shearTension2 = ShearTensionForce(vf, VsY, 45*CsaUnits.Degree);

            double torsionTensionX, torsionTensionY;
            CalculateTorsionTensionForce(concreteTorsionCore, force, 45*CsaUnits.Degree, 45*CsaUnits.Degree, out torsionTensionX, out torsionTensionY);

            // Infinite torsion tension means Ao or ph is missing while torsion matters, so it is
            // reported as a missing core.
            if (torsionTensionX == double.PositiveInfinity || torsionTensionY == double.PositiveInfinity)
            {
                var errors = new[] {CsaError.NoShearTorsionCore};
                var warnings = new CsaWarning[0];
                return new CsaCrossSectionDesign(new CsaRebarSection(), errors, warnings);
            }

            double resultingExX, resultingExY;
            CsaCrossSectionDesign modifiedTransDesign = LongitudinalShearTorsionTensionDesign(concreteSection,
                                                                                              concreteShearCoreX,
                                                                                              concreteShearCoreY,
                                                                                              concreteTorsionCore,
                                                                                              modifiedLongRebar,
                                                                                              designSpec, designData,
                                                                                              torsionTensionX,
                                                                                              torsionTensionY,
                                                                                              shearTension1,
                                                                                              shearTension2, force, thetaX,
                                                                                              thetaY, effectiveDepthX,
                                                                                              effectiveDepthY, dvX, dvY,
                                                                                              spanRatio,
                                                                                              designForXAxis,
                                                                                              designForYAxis, out resultingExX, out resultingExY);

            // Dimensions are recomputed with the new longitudinal bars, because those bars can
            // change d, dv and bw.
            CsaRebarSection designXRebar = SC.Cast(modifiedTransDesign.Rebar.WithOtherRebarAdded(modifiedLongRebar));
            double newEffectiveDepthY, newEffectiveWidthY, newDvY, newHeightY;
            CalcShearDimensions(concreteSection, modifiedConcreteShearCoreY, designXRebar, force, spanRatio, true,
                                out newEffectiveDepthY, out newEffectiveWidthY,
                                out newDvY, out newHeightY, out noEquilibY, designForYAxis, designSpec);
            double newEffectiveDepthX, newEffectiveWidthX, newDvX, newHeightX;
            CalcShearDimensions(concreteSection, modifiedConcreteShearCoreX, designXRebar, force, spanRatio, false,
                                out newEffectiveDepthX, out newEffectiveWidthX,
                                out newDvX, out newHeightX, out noEquilibX, designForXAxis, designSpec);

            //ensure that the transverse design completely satisfies the effective width and depth used in the initial transverse design
            //if it does not, do the transverse design again using torsion and shear tension effects, and incorporate into the modified transverse design
            // redo the transverse design if the resulting ex values are higher than the ones used in the initial transverse design
            double initDepth1 = effectiveWidthY*dvY;
            double initDepth2 = effectiveWidthX*dvX;
            double effResult = newEffectiveWidthY*newDvY;
            double effResult2 = newEffectiveWidthX*newDvX;
            // bw·dv is the shear area each pass used, compared with a relative tolerance of 1e-3
            // and no absolute tolerance. A smaller area on either axis restarts the design with
            // the longitudinal bars folded into the working design and ex taken with tension. The
            // result is then these bars plus whatever the restart finds.
            if (!effResult.ToleranceGreaterThanOrEqualTo(initDepth1, 1e-3, 0) ||
                !effResult2.ToleranceGreaterThanOrEqualTo(initDepth2, 1e-3, 0))
            {
                workingDesign = workingDesign?.WithDesignAdded(modifiedTransDesign) ?? modifiedTransDesign;
                return modifiedTransDesign.WithDesignAdded(InternalDesign(concreteSection, fixedRebar, workingDesign, force, designSpec, designData, spanRatio, true));
            }

            // Otherwise the stirrups are redesigned when ex grew on either axis or the area
            // changed at all, using the new bars, dimensions and ex. The redesign is incorporated
            // into the first stirrup design rather than added on top of it.
            if (resultingExX > exX || resultingExY > exY || (!effResult.ToleranceEquals(initDepth1, 1e-3, 0) || !effResult2.ToleranceEquals(initDepth2, 1e-3, 0)))
            {
                CsaCrossSectionDesign workingDesign3 = ShearAndTorsionTransverseDesign(concreteShearCoreX,
                                                                                       concreteShearCoreY,
                                                                                       concreteTorsionCore,
                                                                                       designXRebar, force,
                                                                                       newDvX, newDvY,
                                                                                       newEffectiveWidthX, newEffectiveWidthY,
                                                                                       resultingExX, resultingExY, newHeightX, newHeightY,
                                                                                       designSpec,
                                                                                       out VsX, out VsY);
                workingDesign1 = workingDesign1.WithDesignIncorporated(workingDesign3);
            }

            // The result holds the stirrups (possibly revised), the minimum equilibrium bars and
            // the longitudinal tension bars.
            return workingDesign1.WithDesignAdded(modifiedTransDesign);
        }

        /// <summary>
        /// Builds a designable rebar from the spec and lets the generic helper set the fewest bars
        /// that, together with fixedRebar, reach cracked equilibrium under the strength curve. The
        /// section is finished before it is returned.
        /// </summary>
        private CsaRebarSection MinEquilibriumRebar(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar,
            CsaCrossSectionForce force, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, CsaCriteria criteria)
        {
            CsaRebarSection workingRebar = designSpec.CreateDesignableRebarSection(criteria, criteria, designData);
            CsaGenericDesignerHelper.SetMinimumCrackedEquilibriumRebar(concreteSection, fixedRebar, workingRebar, force, designSpec, StressStrainCurveType.Strength);
            workingRebar.FinishedBuilding();
            return workingRebar;
        }

        /// <summary>
        /// Chooses which ex values to compute. Without tension, only the Y-axis ex is computed and
        /// both axes share it. With tension, an axis not designed for takes the other axis's value:
        /// Y when X is not designed, X when Y is not. Both are computed only when both axes are
        /// designed, and when neither is, the Y path is used.
        /// </summary>
        private void CalculateExValues(CsaConcreteSection concreteSection, CsaConcreteSection shearCoreX, CsaConcreteSection shearCoreY, CsaConcreteSection torsionCore, CsaRebarSection rebar, CsaCrossSectionForce sectionForce, double spanRatio, bool shearTensionReinforcementIncluded, bool designForXAxis, bool designForYAxis,
            double effectiveDepthX, double effectiveDepthY, double dvX, double dvY, out double exX, out double exY)
        {
            // includeShearTorsionTension is to prevent an infinite loop in this case
            if (!shearTensionReinforcementIncluded)
            {
                exX = ShearExStrain(concreteSection, shearCoreY, torsionCore, rebar, sectionForce, true, effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio, shearTensionReinforcementIncluded);
                //similarly
                exY = exX;
                return;
            }

            if (!designForXAxis)
            {
                exY = ShearExStrain(concreteSection, shearCoreY, torsionCore, rebar, sectionForce, true, effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio, shearTensionReinforcementIncluded);
                //similarly
                exX = exY;
                return;
            }

            if (!designForYAxis)
            {
                exX = ShearExStrain(concreteSection, shearCoreX, torsionCore, rebar, sectionForce, false, effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio, shearTensionReinforcementIncluded);
                //similarly
                exY = exX;
                return;
            }

            exX = ShearExStrain(concreteSection, shearCoreX, torsionCore, rebar, sectionForce, false,
                                effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio, shearTensionReinforcementIncluded);

            exY = ShearExStrain(concreteSection, shearCoreY, torsionCore, rebar, sectionForce, true, effectiveDepthX,
                                effectiveDepthY, dvX, dvY, spanRatio, shearTensionReinforcementIncluded);
        }

        /// <summary>
        /// Designs longitudinal bars for the tension that shear and torsion add, iterating on θ.
        /// Each pass builds the force with tension at the current θ, designs bars beside all bars
        /// so far, recomputes ex with the larger rebar, and takes a new θ. More bars lower ex and
        /// θ, and a lower θ raises cotθ and so the tension. The loop ends once neither θ falls, and
        /// throws after 50 passes.
        /// </summary>
        private CsaCrossSectionDesign LongitudinalShearTorsionTensionDesign(CsaConcreteSection concreteSection,
            CsaConcreteSection shearCoreX, CsaConcreteSection shearCoreY, CsaConcreteSection torsionCore,
            CsaRebarSection currentTotalRebar, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double basicTorsionTensionX,
            double basicTorsionTensionY, double basicShearTensionX, double basicShearTensionY,
            CsaCrossSectionForce force, double thetaX, double thetaY, double effectiveDepthX, double effectiveDepthY, double dvX, double dvY, double spanRatio,
            bool designForXAxis, bool designForYAxis, out double resultingEx, out double resultingEy)
        {
            CsaCrossSectionDesign workingDesign = new CsaCrossSectionDesign();
            // Starting at infinity makes the first pass run for any finite θ.
            double lastTx = double.PositiveInfinity;
            double lastTy = double.PositiveInfinity;
            double thetaTempX = thetaX;
            double thetaTempY = thetaY;
            int loopCounter = 0;
            double ex = 0;
            double ey = 0;
            while (thetaTempX < lastTx || thetaTempY < lastTy)
            {
                loopCounter++;
                if (loopCounter > 50)
                {
                    throw new Exception("too many iterations in LongitudinalShearTorsionTensionDesign");
                }
                lastTx = thetaTempX;
                lastTy = thetaTempY;
                CsaCrossSectionForce revisedForce = this.SectionForceIncludingShearTorsionTension(concreteSection, shearCoreX, shearCoreY, torsionCore, force, thetaTempX, thetaTempY, basicShearTensionX,  basicShearTensionY, basicTorsionTensionX, basicTorsionTensionY, effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio);
                CsaCrossSectionForce[] revisedForces = new[] { revisedForce };
                // Bars are designed under criterion c11 beside all current bars and added into
                // workingDesign, so each pass builds on the bars found before it.
                CsaCrossSectionDesign internalDesign = CsaDesignerHelper.StrengthDesign(concreteSection, currentTotalRebar, workingDesign, revisedForces, designSpec, designData, CsaCriterion.c11);
                workingDesign = workingDesign.WithDesignAdded(internalDesign);
                CsaRebarSection totalInternalDesign = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(currentTotalRebar));

                // ex is taken from the original force with the fixed 45-degree, doubled tension
                // estimate, not from revisedForce; between passes only the bars change.
                CalculateExValues(concreteSection, shearCoreX, shearCoreY, torsionCore, totalInternalDesign, force, spanRatio, true, designForXAxis, designForYAxis, effectiveDepthX, effectiveDepthY, dvX, dvY, out ex, out ey);

                thetaTempX = ThetaValue(ex);
                thetaTempY = ThetaValue(ey);
            }

            // The ex values returned come from the last pass, with the final bars.
            resultingEx = ex;
            resultingEy = ey;
            return workingDesign;
        }

        /// <summary>
        /// Stirrup design for both axes. Torsion density must be provided as closed stirrups. The
        /// shear requirement starts from the minimum density less the torsion stirrups, which count
        /// toward it, and ShearReinforcementDesign raises it when Vc is short. Stirrups already in
        /// the rebar are credited: closed ones to torsion first, then any leftover closed and all
        /// open ones to shear. What remains becomes a new stirrup-only rebar section with
        /// densities, types and maximum spacings per axis.
        /// </summary>
        private CsaCrossSectionDesign ShearAndTorsionTransverseDesign(CsaConcreteSection shearCoreX,
                                                                      CsaConcreteSection shearCoreY,
                                                                      CsaConcreteSection torsionCore,
                                                      CsaRebarSection rebar, CsaCrossSectionForce force, double dvX,
                                                      double dvY, double effectiveWidthX, double effectiveWidthY,
                                                      double exX, double exY, double overallDepthX, double overallDepthY,
                                                      CsaCrossSectionDesignSpec designSpec, out double VsX, out double VsY)
        {
            // axisY stands for Y and !axisY for X throughout this method.
            bool axisY = true;
            double thetaX = ThetaValue(exX);
            double thetaY = ThetaValue(exY);

            double fyX = designSpec.TransverseRebarMaterialX.RebarMaterial.Fy;
            double fyY = designSpec.TransverseRebarMaterialY.RebarMaterial.Fy;

            double torsionDensityY, torsionDensityX, torsionShearStress;
            TorsionShearDesign(torsionCore, force, dvX, dvY, designSpec.TransverseRebarMaterialX.RebarMaterial.Fy, designSpec.TransverseRebarMaterialY.RebarMaterial.Fy, thetaX, thetaY, out torsionDensityX, out torsionDensityY, out torsionShearStress);

            CsaConcreteSection modifiedConcreteShearCoreX = shearCoreX.SectionProperties.Ac <= 0
                                                                ? torsionCore
                                                                : shearCoreX;
            CsaConcreteSection modifiedConcreteShearCoreY = shearCoreY.SectionProperties.Ac <= 0
                                                                ? torsionCore
                                                                : shearCoreY;

            bool minStirrupsRequiredY = MinStirrupsRequired(shearCoreY, torsionCore, overallDepthY, force, exY, effectiveWidthY,
                                           dvY, axisY);
            bool minStirrupsRequiredX = MinStirrupsRequired(shearCoreX, torsionCore, overallDepthX, force, exX, effectiveWidthX,
                                           dvX, !axisY);

            double minDensityY = minStirrupsRequiredY ? MinTransverseDensity(modifiedConcreteShearCoreY.SectionProperties.FcMax, effectiveWidthY, fyY) : 0;
            double minDensityX = minStirrupsRequiredX ? MinTransverseDensity(modifiedConcreteShearCoreX.SectionProperties.FcMax, effectiveWidthX, fyX) : 0;


            // For example, a minimum of 0.27 with 0.20 of torsion stirrups starts shear at 0.07;
            // torsion above the minimum starts it at 0.
            double reqdShearDensitY = Math.Max(0, minDensityY - torsionDensityY); //torsionDensityY is an asv/s density
            double VcEffY, VerEffY;
            ShearReinforcementDesign(shearCoreY, torsionCore, force, exY, effectiveWidthY, dvY,
                                     overallDepthY, axisY, fyY, torsionShearStress, ref reqdShearDensitY, out VcEffY, out VsY, out VerEffY);

            double reqdShearDensitX = Math.Max(0, minDensityX - torsionDensityX); //torsionDensityX is an asv/s density
            double VcEffX, VerEffX;
            ShearReinforcementDesign(shearCoreX, torsionCore, force, exX, effectiveWidthX, dvX,
                                     overallDepthX, !axisY, fyX, torsionShearStress, ref reqdShearDensitX, out VcEffX, out VsX, out VerEffX);

            // Spacing uses VerEff, the crushing limit already reduced for torsion stress. An axis
            // without minimum stirrups gets no spacing limit.
            double maxTransverseSpacingY = minStirrupsRequiredY ? MaxTransverseSpacing(modifiedConcreteShearCoreY.SectionProperties.WcMin, Vf(force, axisY), VerEffY, Tf(torsionCore, force),
                                                       Tcr(torsionCore), dvY) : double.PositiveInfinity;
            double maxTransverseSpacingX = minStirrupsRequiredX ? MaxTransverseSpacing(modifiedConcreteShearCoreX.SectionProperties.WcMin, Vf(force, !axisY), VerEffX, Tf(torsionCore, force),
                                                       Tcr(torsionCore), dvX) : double.PositiveInfinity;

            double provOpenY, provClosedY, provOpenX, provClosedX;
            ProvidedAsvDensity(rebar, axisY, out provOpenY, out provClosedY);
            ProvidedAsvDensity(rebar, !axisY, out provOpenX, out provClosedX);

            // Existing stirrups must use a material equivalent to the spec's, or the design
            // throws.
            if (provClosedX + provOpenX > 0 && !designSpec.TransverseRebarMaterialX.IsEquivalent(rebar.TransverseRebarMaterialX))
            {
                throw new Exception("incompatible transverse rebar types in ShearAndTorsionTransverseDesign() - x direction");
            }
            if (provClosedY + provOpenY > 0 && !designSpec.TransverseRebarMaterialY.IsEquivalent(rebar.TransverseRebarMaterialY))
            {
                throw new Exception("incompatible transverse rebar types in ShearAndTorsionTransverseDesign() - y direction");
            }

            // For example, torsion needs 0.4 and 0.3 is provided closed: 0.1 closed is still
            // required, and no closed stirrups are left over for shear.
            double reqdClosedDensityX = torsionDensityX; //in asv/s
            double closedDX;
            if (provClosedX > 0)
            {
                closedDX = Math.Min(provClosedX, reqdClosedDensityX);
                reqdClosedDensityX -= closedDX;
                provClosedX -= closedDX;
            }

            double reqdClosedDensityY = torsionDensityY; //in asv/s
            double closedDY;
            if (provClosedY > 0)
            {
                closedDY = Math.Min(provClosedY, reqdClosedDensityY);
                reqdClosedDensityY -= closedDY;
                provClosedY -= closedDY;
            }

            // Leftover closed stirrups and all open stirrups reduce the shear requirement; for
            // example, 0.5 required less 0.2 open leaves 0.3.
            double reqdOpenDensityX = reqdShearDensitX - provClosedX - provOpenX; //in asv/s
            reqdOpenDensityX = Math.Max(reqdOpenDensityX, 0);

            double reqdOpenDensityY = reqdShearDensitY - provClosedY - provOpenY; //in asv/s
            reqdOpenDensityY = Math.Max(reqdOpenDensityY, 0);

            List<TransverseRebarType> yTypes = new List<TransverseRebarType>();
            List<TransverseRebarType> xTypes = new List<TransverseRebarType>();
            List<double> yDensities = new List<double>();
            List<double> xDensities = new List<double>();
            // A spec type of 2 or more moves the open requirement into the closed one, so a single
            // closed density covers both.
            int type = designSpec.TransverseBarType;
            if (type >= 2) //closed/hoop/spiral/robust
            {
                reqdClosedDensityX += reqdOpenDensityX;
                reqdOpenDensityX = 0;
                reqdClosedDensityY += reqdOpenDensityY;
                reqdOpenDensityY = 0;
            }

            // Closed entries use the spec type but at least 2, and open entries at least 1. Each
            // axis lists its closed density before its open one.
            if (reqdClosedDensityX > 0)
            {
                xDensities.Add(reqdClosedDensityX);
                int typeLocal = Math.Max(2, type);
                TransverseRebarType currentClosedType = (TransverseRebarType)typeLocal;
                xTypes.Add(currentClosedType);
            }
            if (reqdClosedDensityY > 0)
            {
                yDensities.Add(reqdClosedDensityY);
                int typeLocal = Math.Max(2, type);
                TransverseRebarType currentClosedType = (TransverseRebarType)typeLocal;
                yTypes.Add(currentClosedType);
            }
            if (reqdOpenDensityX > 0)
            {
                xDensities.Add(reqdOpenDensityX);
                int typeLocal = Math.Max(1, type);
                TransverseRebarType currentOpenType = (TransverseRebarType)typeLocal;
                xTypes.Add(currentOpenType);
            }
            if (reqdOpenDensityY > 0)
            {
                yDensities.Add(reqdOpenDensityY);
                int typeLocal = Math.Max(1, type);
                TransverseRebarType currentOpenType = (TransverseRebarType)typeLocal;
                yTypes.Add(currentOpenType);
            }

            // The section has no longitudinal components; it holds only the stirrup materials,
            // densities, spacings and types for each axis.
            CsaRebarSection modifiedTransverseRebar = new CsaRebarSection(new List<CsaRebarSectionComponent>(),
                                                                          designSpec.TransverseRebarMaterialX,
                                                                          designSpec.TransverseRebarMaterialY,
                                                                          xDensities, yDensities,
                                                                          maxTransverseSpacingX,
                                                                          maxTransverseSpacingY, SC.Cast(xTypes),
                                                                          SC.Cast(yTypes));

            CsaCrossSectionDesign workingDesign1 = new CsaCrossSectionDesign(modifiedTransverseRebar);
            return workingDesign1;
        }

        #endregion

        #region internal analysis

        /// <summary>
        /// Checks one force with the given bars, collecting errors, warnings and results into one
        /// analysis. Dimensions use the bars as they are, and ex includes the shear and torsion
        /// tension. Provided stirrups go to torsion first and then to shear. Shear and torsion
        /// tension at the current θ are added to the force for the final strength check; if any of
        /// them is infinite, the bare force is checked instead.
        /// </summary>
        protected CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, CsaCrossSectionForce force, double spanRatio, bool includeEquations)
        {
            CsaCrossSectionDesignRuleAnalysis ccAnalysis = new CsaCrossSectionDesignRuleAnalysis();
            CsaConcreteSection shearCoreX = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreX));
            CsaConcreteSection shearCoreY = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.ShearCoreY));
            CsaConcreteSection torsionCore = concreteSection.ConcreteSubSection(SC.Cast(SubsectionType.TorsionCore));


            // Here vf is the X shear and vfy the Y shear, the opposite of the naming in
            // InternalDesign.
            double vf = Vf(force, false);
            double vfy = Vf(force, true);
            bool designForY = vfy > ForceTolerance(shearCoreY);
            bool designForX = vf > ForceTolerance(shearCoreX);

            // Unlike design, a missing core only records an error, and the analysis carries on
            // with the torsion core in its place.
            if ((shearCoreY.SectionProperties.Ac <= 0 && Vf(force, true) > 0) || (shearCoreX.SectionProperties.Ac <= 0 && Vf(force, false) > 0) || (torsionCore.SectionProperties.Ac <= 0 && Tf(torsionCore, force) > 0))
            {
                ccAnalysis.AddError(CsaError.NoShearTorsionCore);
            }

            CsaConcreteSection modifiedConcreteShearCoreX = shearCoreX.SectionProperties.Ac <= 0 ? torsionCore : shearCoreX;
            CsaConcreteSection modifiedConcreteShearCoreY = shearCoreY.SectionProperties.Ac <= 0 ? torsionCore : shearCoreY;

            double effectiveDepthY, effectiveWidthY, dvY, heightY;
            bool noEquilY;
            CalcShearDimensions(concreteSection, modifiedConcreteShearCoreY, rebar, force, spanRatio, true, out effectiveDepthY, out effectiveWidthY, out dvY, out heightY, out noEquilY);

            double effectiveDepthX, effectiveWidthX, dvX, heightX;
            bool noEquilX;
            CalcShearDimensions(concreteSection, modifiedConcreteShearCoreX, rebar, force, spanRatio, false, out effectiveDepthX, out effectiveWidthX, out dvX, out heightX, out noEquilX);

            if (noEquilX || noEquilY)
            {
                ccAnalysis.AddWarning(CsaWarning.NoEquilibrium);
            }

            double exX, exY;
            // ex always includes the tension estimate here, as in a restarted design.
            CalculateExValues(concreteSection, shearCoreX, shearCoreY, torsionCore, rebar, force, spanRatio, true, designForX, designForY,
                              effectiveDepthX, effectiveDepthY, dvX, dvY, out exX, out exY);

            double thetaX = ThetaValue(exX);
            double thetaY = ThetaValue(exY);

            double provX, provY, provXClosed, provYClosed;
            // provY and provX are open densities, and provYClosed and provXClosed are closed ones.
            // The closed values go by ref to TorsionShearAnalysis and come back reduced by what
            // torsion uses.
            ProvidedAsvDensity(rebar, true, out provY, out provYClosed);
            ProvidedAsvDensity(rebar, false, out provX, out provXClosed);
            
            double providedAsvDensity = provX + provXClosed;
            double providedAsvDensityY = provY + provYClosed;

            //provided minimum rebar
            double fyX = rebar.TransverseRebarMaterialX == null ? 0 : Math.Min(rebar.TransverseRebarMaterialX.RebarMaterial.Fy, 500*CsaUnits.MPa);
            double fyY = rebar.TransverseRebarMaterialY == null ? 0 : Math.Min(rebar.TransverseRebarMaterialY.RebarMaterial.Fy, 500*CsaUnits.MPa);

            // minStirrupsRequired holds the Y result and minStirrupsRequiredX the X result.
            bool minStirrupsRequired = MinStirrupsRequired(shearCoreY, torsionCore, heightY, force, exY, effectiveWidthY,
                                           dvY, true);
            bool minStirrupsRequiredX = MinStirrupsRequired(shearCoreX, torsionCore, heightX, force, exX, effectiveWidthX,
                                           dvX, false);

            double minDensity = minStirrupsRequiredX ? MinTransverseDensity(modifiedConcreteShearCoreX.SectionProperties.FcMax, effectiveWidthX, fyX) : 0;
            double minDensityY = minStirrupsRequired ? MinTransverseDensity(modifiedConcreteShearCoreY.SectionProperties.FcMax, effectiveWidthY, fyY) : 0;
            // These spacing limits use the unreduced crushing limit, whereas design reduces it for
            // torsion stress.
            double maxTransverseSpacing = minStirrupsRequiredX ? MaxTransverseSpacing(modifiedConcreteShearCoreX.SectionProperties.WcMin, Vf(force, false), VrMax(shearCoreX.SectionProperties.FcMin, dvX, effectiveWidthX), Tf(torsionCore, force), Tcr(torsionCore), dvX) : double.PositiveInfinity;
            double maxTransverseSpacingY = minStirrupsRequired ? MaxTransverseSpacing(modifiedConcreteShearCoreY.SectionProperties.WcMin, Vf(force, true), VrMax(shearCoreY.SectionProperties.FcMin, dvY, effectiveWidthY), Tf(torsionCore, force), Tcr(torsionCore), dvY) : double.PositiveInfinity;
                                                                           
            //analysis
            string asvmatter = "Av/s = 0.06√fc' · bw / fy (Eq. 11-1)";

            // Equation text is attached only when the minimum applies; otherwise the result
            // carries a zero requirement.
            if (includeEquations && minStirrupsRequiredX != false)
            {
                string asvMinResult = string.Format("Av/s = 0.06√{0:F2} · {1:F2} / {2:F2} = {3:F2} (Eq. 11-1)", shearCoreX.SectionProperties.FcMax, effectiveWidthX, fyX, minDensity);
                CsaAnalysisResult stressAsv = new CsaAnalysisResult(providedAsvDensity, minDensity, double.PositiveInfinity, Criterion, force.Name, asvmatter, asvMinResult);
                ccAnalysis.AddResult(CsaResultName.AsvMinDensityX, stressAsv);
            }
            else
            {
                CsaAnalysisResult stressAsv = new CsaAnalysisResult(providedAsvDensity, minDensity, double.PositiveInfinity, Criterion, force.Name);
                ccAnalysis.AddResult(CsaResultName.AsvMinDensityX, stressAsv);
            }

            if (includeEquations && minStirrupsRequired != false)
            {
                string asvMinResult = string.Format("Av/s = 0.06√{0:F2} · {1:F2} / {2:F2} = {3:F2} (Eq. 11-1)", shearCoreY.SectionProperties.FcMax, effectiveWidthY, fyY, minDensityY);
                CsaAnalysisResult stressAsvY = new CsaAnalysisResult(providedAsvDensityY, minDensityY, double.PositiveInfinity, Criterion, force.Name, asvmatter, asvMinResult);
                ccAnalysis.AddResult(CsaResultName.AsvMinDensityY, stressAsvY);
            }
            else
            {
                CsaAnalysisResult stressAsvY = new CsaAnalysisResult(providedAsvDensityY, minDensityY, double.PositiveInfinity, Criterion, force.Name);
                ccAnalysis.AddResult(CsaResultName.AsvMinDensityY, stressAsvY);
            }

            // The provided maximum spacing is checked between 0 and the limit; without minimum
            // stirrups the limit is infinite.
            CsaAnalysisResult stressStirrupSpacing = new CsaAnalysisResult(rebar.ShearMaxSpacingX, 0,
                                                                    maxTransverseSpacing, Criterion, force.Name);
            ccAnalysis.AddResult(CsaResultName.MaxStirrupSpacingX, stressStirrupSpacing);
            CsaAnalysisResult stressStirrupSpacingY = new CsaAnalysisResult(rebar.ShearMaxSpacingY, 0,
                                                                     maxTransverseSpacingY, Criterion, force.Name);
            ccAnalysis.AddResult(CsaResultName.MaxStirrupSpacingY, stressStirrupSpacingY);

            // These results decide whether the provided stirrups count toward Vs and toward
            // torsion resistance.
            bool minStirrupProvisionsSatisfied = MinStirrupProvisionsSatisfied(shearCoreX, torsionCore, vf, Tf(torsionCore, force), effectiveWidthX, dvX, fyX, providedAsvDensity, rebar.ShearMaxSpacingX);
            bool minStirrupProvisionsSatisfiedY = MinStirrupProvisionsSatisfied(shearCoreY, torsionCore, vfy, Tf(torsionCore, force), effectiveWidthY, dvY, fyY, providedAsvDensityY, rebar.ShearMaxSpacingY);

            double torsionShearStress;
            TorsionShearAnalysis(torsionCore, force, minStirrupProvisionsSatisfied, minStirrupProvisionsSatisfiedY, dvX, dvY, fyX, fyY, thetaX, thetaY, includeEquations, ref provXClosed, ref provYClosed, out torsionShearStress, ccAnalysis);

            // After torsion takes its share, the open stirrups plus the remaining closed ones form
            // the shear density.
            double providedShearAsvDensity = provX + provXClosed;
            double providedShearAsvYDensity = provY + provYClosed;
            double VsX;
            ShearReinforcementAnalysis(shearCoreX, force, exX, effectiveWidthX, dvX, heightX, false, minStirrupProvisionsSatisfied, fyX, torsionShearStress, providedShearAsvDensity,
                                  ccAnalysis, includeEquations, out VsX);

            double VsY;
            ShearReinforcementAnalysis(shearCoreY, force, exY, effectiveWidthY, dvY, heightY, true, minStirrupProvisionsSatisfiedY, fyY, torsionShearStress, providedShearAsvYDensity, ccAnalysis, includeEquations, out VsY);

            // A missing shear core contributes no shear tension, so the torsion core used in its
            // place for dimensions adds none.
            double shearTensionForceX = shearCoreX.SectionProperties.Ac > 0 ? ShearTensionForce(Vf(force, false), VsX, 45*CsaUnits.Degree) : 0;
            double shearTensionForceY = shearCoreY.SectionProperties.Ac > 0 ? ShearTensionForce(Vf(force, true), VsY, (45) * CsaUnits.Degree) : 0;

            double torsionTensionX, torsionTensionY;
            CalculateTorsionTensionForce(torsionCore, force, 45 * CsaUnits.Degree, 45 * CsaUnits.Degree, out torsionTensionX, out torsionTensionY);

            CsaCrossSectionForce sectionForce;
            // An infinite tension, caused by missing torsion properties, leaves the bare force for
            // the strength check.
            if (shearTensionForceX == double.PositiveInfinity || shearTensionForceY == double.PositiveInfinity || torsionTensionX == double.PositiveInfinity || torsionTensionY == double.PositiveInfinity)
            {
                sectionForce = force;
            }
            else
            {
                sectionForce = SectionForceIncludingShearTorsionTension(concreteSection, shearCoreX, shearCoreY, torsionCore, force, thetaX, thetaY, shearTensionForceX, shearTensionForceY, torsionTensionX, torsionTensionY, effectiveDepthX, effectiveDepthY, dvX, dvY, spanRatio);
            }

            List<CsaCrossSectionForce> forces = new List<CsaCrossSectionForce> {sectionForce};
            
            // The strength check uses criterion c10_1 on the force carrying the added tension, and
            // its results are merged into this analysis.
            ccAnalysis = ccAnalysis.WithAnalysisIncorporated(CsaDesignerHelper.StrengthCheck(concreteSection, rebar, forces, includeEquations, CsaCriterion.c10_1));
            return ccAnalysis;
        }

        #endregion
    }
}
