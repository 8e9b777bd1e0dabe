/*
 * Static helpers for a generic reinforced-concrete design engine. They run designers pass by pass
 * over a cross section or a frame, size rebar by searching areas against a design function,
 * measure concrete cover, and compute gross and cracked equilibrium strains. They also turn a
 * frame's section-by-section rebar design into detailing data. Positions along a frame are frame
 * ratios: the integer part is the span index and the fraction is the position within that span,
 * snapped through SpanRatioTools. The region finders (CalcBarRegionInfo,
 * CalcTransverseBarRegionInfo) walk the section designs in order and return region bounds and
 * peaks; the region detailers take those and use FindConcreteSection, CalcFrameDistance and the
 * ratio-stepping helpers to place bar ends, hooks and sub-regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.UnitsApi1;
using Bentley.Structural.Units;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// The long type-parameter list lets one body serve every design code's concrete, rebar, force
    /// and design types. The constraints tie them together, so that a SectDesigner works on the
    /// same ConcSect and RebSect types the helpers build. All members shown are static and the
    /// class declares no fields.
    /// </summary>
    public abstract class DesignerHelper<IndRebDes, IndRebGrp, IndRebGeom, TransRebZone, FrDesigner, FrDes, SpDes, SpDesSpec, SpDesData, FrAnalys, SpAnalys, FrForceSet, FrForce, Fr, Sp, SpSeg, FrDesSpec, FrDesData, SectDesigner, SectDes, SectAnalys, SectDesRuleAnalys, SectForceSet, SectForce, ConcSect, ConcSectComp, ConcSectProp, ConcMat, RebSect, RebSectComp, IndRebSect, RebMat, SectDesSpec, SectDesData, RebDesSpec, RebDesData, DesFunc, Code, BendInfo, ErrType, WarnType, Crit, Crits, BarPos, SSD, SD, FD, AnalysRes, ResName, SSCType, RuleType, ShpType, HkType>
        where IndRebDes : IIndividualRebarDesign<IndRebDes, IndRebGrp, TransRebZone>
        where IndRebGrp : IIndividualRebarGroup<IndRebGrp, IndRebGeom, IndRebSect, RebDesSpec, TransRebZone>
        where IndRebGeom : IIndividualRebarGeometry<IndRebGeom, HkType>
        where TransRebZone : TransverseRebarZone<TransRebZone, IndRebSect>
        where FrDesigner : IFrameDesigner<FrDesigner, Fr, FrDes, FrAnalys, FrForce, FrDesSpec, FrDesData, Crit, SSCType, RuleType>
        where FrDes : IFrameDesign<FrDes, SpDes, ErrType, WarnType>
        where SpDes : ISpanDesign<SpDes, SectDes, ErrType, WarnType>, new()
        where SpDesSpec : ISpanDesignSpec<SectDesSpec>
        where SpDesData : TempSpanDesignSpecData<SpDesSpec, SectDesSpec, SectDesData, RebDesSpec, RebDesData, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()
        where FrAnalys : IFrameAnalysis<FrAnalys, SpAnalys, ErrType, WarnType, Crits>
        where FrForceSet : IFrameForceSet<FrForce, RuleType>
        where Fr : IFrame<Sp>
        where Sp : ISpan<SD, SpSeg, ConcSect, SSCType>
        where FrDesSpec : IFrameDesignSpec<SpDesSpec>
        where FrDesData : TempFrameDesignSpecData<FrDesSpec, SpDesSpec, SpDesData, SectDesSpec, SectDesData, RebDesSpec, RebDesData, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()
        where SectDesigner : CrossSectionDesigner<SectDesigner, SectDes, SectAnalys, SectDesRuleAnalys, ConcSect, ConcSectComp, ConcSectProp, RebSect, RebSectComp, IndRebSect, SectForce, SectForceSet, SectDesSpec, SectDesData, RebDesSpec, RebDesData, BarPos, SSD, SD, FD, AnalysRes, ErrType, WarnType, Crit, Crits, ResName, SSCType, RuleType, ShpType>
        where SectDes : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>, new()
        where SectAnalys : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>, new()
        where SectDesRuleAnalys : ICrossSectionDesignRuleAnalysis<SectDesRuleAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName>
        where SectForceSet : ICrossSectionForceSet<SectForce, RuleType>
        where SectForce : ICrossSectionForce<SectForce>
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectComp : IConcreteSectionComponent<ConcMat>
        where ConcSectProp : IConcreteSectionProperties
        where ConcMat : IConcreteMaterial<SSCType>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>, new()
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>, new()
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where SectDesData : TempCrossSectionDesignSpecData<SectDesSpec, SectDesData, RebDesData, RebDesSpec, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>, new()
        where DesFunc : IDesignFunction<ConcSect, RebSect, SectDesRuleAnalys, Crit, SectForce, SSCType>
        where Code : ICode<SSD, Fr, ConcSect, RebSect, RebSectComp, IndRebDes, IndRebGrp, TransRebZone, IndRebSect, HkType>
        where BendInfo : IBendingInfo
        where Crits : ICriteria<Crit, Crits>, new()
        where SD : ISpanData
    {
        // Returns the shortest distance in any direction from the bar centre to an edge of the
        // surface that contains it, either its outer perimeter or a hole. Unlike the directional
        // ConcreteCoverToBarCenter overloads, a bar outside the section throws instead of
        // returning a sentinel value.
        public static double MinConcreteCoverToBarCenter(ConcSect concreteSection, IPoint2D barLocation)
        {
            if (!concreteSection.SectionShape.Contains(barLocation))
            {
                throw new System.Exception("concrete section does not contain shape");
            }
            IShape2D concreteShape = concreteSection.SectionShape;
            // Stays positive infinity if no single surface of the shape reports containing the
            // point, so a caller can receive an unbounded cover.
            double minConcreteCover = double.PositiveInfinity;
            for (int i = 0; i < concreteShape.SurfaceCount; i++)
            {
                ISurface2D concreteSurface = concreteShape.Surface(i);
                if (concreteSurface.Contains(barLocation))
                {
                    // Cover is assigned, not minimised, for each containing surface: the outer
                    // perimeter distance is taken first and then only lowered by that same
                    // surface's holes. A bar 40 from the nearest outer edge with no closer hole
                    // yields 40.
                    minConcreteCover = concreteSurface.Perimeter.DistanceBounded(barLocation);
                    for (int j = 0; j < concreteSurface.HoleCount; j++)
                    {
                        ICurve2D holeCurve = concreteSurface.HolePerimeter(j);
                        minConcreteCover = Math.Min(minConcreteCover, holeCurve.DistanceBounded(barLocation));
                    }
                }
            }
            return minConcreteCover;
        }

        // Measures cover along one direction only: the distance from the bar centre to the nearest
        // boundary crossing met by a ray in coverDirection. A bar outside the section gives
        // negative infinity, and a ray that crosses no boundary gives positive infinity. Holes in
        // the containing surface count unless excludeHoles is set.
        public static double ConcreteCoverToBarCenter(ConcSect concreteSection, IPoint2D barLocation, IVector2D coverDirection, bool excludeHoles = false)
        {
            if (!concreteSection.SectionShape.Contains(barLocation))
            {
                return double.NegativeInfinity;
            }
            IShape2D concreteShape = concreteSection.SectionShape;
            //create a line segment through and past the entire concrete shape in the direction of the cover direction
            double lineLength = concreteShape.BoundingBox().DiagonalLength();
            // The segment starts at the bar and runs lineLength times coverDirection. With a unit
            // direction vector and a length equal to the bounding-box diagonal, a start point
            // inside the shape puts the far end at or beyond the box edge, so every boundary in
            // that direction is crossed.
            ILineSegment2D coverLine = Bentley.Structural.GeometryApi1.Create.LineSegment2D(barLocation, barLocation.Plus(coverDirection.Times(lineLength)));
            double minConcreteCover = double.PositiveInfinity;
            for (int i = 0; i < concreteShape.SurfaceCount; i++)
            {
                ISurface2D concreteSurface = concreteShape.Surface(i);
                // Only surfaces that contain the bar contribute; a bar in one of several disjoint
                // surfaces is never measured against the others.
                if (concreteSurface.Contains(barLocation))
                {
                    IList<IPoint2D> p;

                    //save minimum distance to concrete surface perimeter
                    p = concreteSurface.Perimeter.IntersectionPoints(coverLine);
                    // Every crossing along the ray is a candidate and the nearest one is the
                    // cover. For a bar 50 above the bottom of a 500-deep rectangle and a downward
                    // ray, the single crossing is 50 away, so 50 is returned.
                    foreach (IPoint2D point in p)
                    {
                        double coverDistance = barLocation.Distance(point);
                        minConcreteCover = Math.Min(minConcreteCover, coverDistance);
                    }
                    //save minimum distance to all holes of the concrete surface
                    if (!excludeHoles)
                    {
                        // Hole crossings are compared the same way, so a void lying between the
                        // bar and the outer face gives the smaller cover, measured to the void.
                        for (int j = 0; j < concreteSurface.HoleCount; j++)
                        {
                            ICurve2D holeCurve = concreteSurface.HolePerimeter(j);
                            p = holeCurve.IntersectionPoints(coverLine);
                            foreach (IPoint2D point in p)
                            {
                                double coverDistance = barLocation.Distance(point);
                                minConcreteCover = Math.Min(minConcreteCover, coverDistance);
                            }
                        }
                    }
                }
            }
            return minConcreteCover;
        }

        // Maps a bar position to a unit axis direction and delegates to the vector overload.
        // Bottom looks toward negative Y, Top toward positive Y, Left toward negative X and Right
        // toward positive X. Any other BarPosition value throws.
        public static double ConcreteCoverToBarCenter(ConcSect concreteSection, IPoint2D barLocation, BarPosition edgeDirection, bool excludeHoles = false)
        {
            IVector2D coverDirection;
            switch (edgeDirection)
            {
                case BarPosition.Bottom:
                    coverDirection = Bentley.Structural.GeometryApi1.Create.Vector2D(0, -1);
                    break;

                case BarPosition.Top:
                    coverDirection = Bentley.Structural.GeometryApi1.Create.Vector2D(0, 1);
                    break;

                case BarPosition.Left:
                    coverDirection = Bentley.Structural.GeometryApi1.Create.Vector2D(-1, 0);
                    break;

                case BarPosition.Right:
                    coverDirection = Bentley.Structural.GeometryApi1.Create.Vector2D(1, 0);
                    break;

                default:
                    throw new System.Exception("invalid edge direction in ConcreteCoverToBarCenter");
            }
            return ConcreteCoverToBarCenter(concreteSection, barLocation, coverDirection, excludeHoles);
        }

        // Designs a cross section: the designers run pass by pass (ascending DesignPass), each on the
        // forces of the force sets that use its rule. Designs of one pass are incorporated into each
        // other, and each pass adds its rebar to the working design the next pass starts from.
        public static SectDes Design(List<SectDesigner> designers, ConcSect concreteSection, RebSect fixedRebar,
            List<SectForceSet> forceSets, SectDesSpec designSpec, double spanRatio)
        {
            // One design data object is seeded with the spec once and then passed to every
            // designer in every pass, so whatever a designer records in it is visible to the
            // designers after it.
            SectDesData designData = new SectDesData();
            designData.SetDesignSpec(designSpec);
            SectDes workingDesign = default(SectDes);
            // GroupBy keeps designers in list order inside each group, and OrderBy sorts the
            // groups by ascending DesignPass. Passes keyed 0, 2, 1 therefore run as 0, 1, 2, while
            // designers within a pass keep their input order.
            foreach (var pass in designers.GroupBy(x => x.DesignPass).OrderBy(x => x.Key))
            {
                SectDes passDesign = default(SectDes);
                foreach (SectDesigner designer in pass)
                {
                    // workingDesign is default (null) during the first pass, so first-pass
                    // designers start from the fixed rebar alone; later passes receive everything
                    // added so far. Each designer sees only the forces of the sets that use its
                    // rule.
                    SectDes design = designer.Design(concreteSection, fixedRebar, workingDesign,
                        SectionForces(forceSets, designer.Rule), designSpec, designData, spanRatio);
                    passDesign = passDesign == null ? design : passDesign.WithDesignIncorporated(design);
                }
                workingDesign = workingDesign == null ? passDesign : workingDesign.WithDesignAdded(passDesign);
            }
            // An empty designer list yields a fresh design through the new() constraint instead of
            // null, unlike the frame overload.
            return workingDesign == null ? new SectDes() : workingDesign;
        }

        // The frame form of Design; with no designers the result is the default (null) design.
        public static FrDes Design(List<FrDesigner> designers, Fr frame, FrDes fixedRebar,
            List<FrForceSet> forceSets, FrDesSpec designSpec)
        {
            FrDesData designData = new FrDesData();
            // The frame design data is seeded through SetSpanData rather than SetDesignSpec. As in
            // the section form, one data object is shared by every designer and every pass.
            designData.SetSpanData(designSpec);
            FrDes workingDesign = default(FrDes);
            // Uses the same pass grouping as the section overload: ascending DesignPass, with
            // input order kept within a pass.
            foreach (var pass in designers.GroupBy(x => x.DesignPass).OrderBy(x => x.Key))
            {
                FrDes passDesign = default(FrDes);
                foreach (FrDesigner designer in pass)
                {
                    FrDes design = designer.Design(frame, fixedRebar, workingDesign,
                        FrameForces(forceSets, designer.DesignRule), designSpec, designData);
                    passDesign = passDesign == null ? design : passDesign.WithDesignIncorporated(design);
                }
                workingDesign = workingDesign == null ? passDesign : workingDesign.WithDesignAdded(passDesign);
            }
            return workingDesign;
        }

        // Checks a cross section: one rule analysis per designer, merged per rule.
        public static SectAnalys Analyze(List<SectDesigner> designers, ConcSect concreteSection, RebSect rebar,
            List<SectForceSet> forceSets, double spanRatio, bool includeEquations)
        {
            // The analysis starts empty and receives one result per designer, keyed by that
            // designer's rule. FinishedBuilding is called once, after the last AddResult.
            SectAnalys analysis = new SectAnalys();
            // OrderBy is a stable sort, so designers sharing a DesignPass are analysed in their
            // list order, matching the order Design uses.
            foreach (SectDesigner designer in designers.OrderBy(x => x.DesignPass))
            {
                // Each analysis gets the same forces the designer would design for; two designers
                // with the same rule both add a result under that rule.
                analysis.AddResult(designer.Rule, designer.Analyze(concreteSection, rebar,
                    SectionForces(forceSets, designer.Rule), spanRatio, includeEquations));
            }
            analysis.FinishedBuilding();
            return analysis;
        }

        // The frame form of Analyze; with no designers the result is the default (null) analysis.
        public static FrAnalys Analyze(List<FrDesigner> designers, Fr frame, FrDes rebar,
            List<FrForceSet> forceSets, bool includeEquations)
        {
            // Starts as default (null), so the first designer's analysis is taken as is and later
            // ones are merged into it with WithAnalysisIncorporated.
            FrAnalys analysis = default(FrAnalys);
            foreach (FrDesigner designer in designers.OrderBy(x => x.DesignPass))
            {
                FrAnalys designerAnalysis = designer.Analyze(frame, rebar, FrameForces(forceSets, designer.DesignRule), includeEquations);
                analysis = analysis == null ? designerAnalysis : analysis.WithAnalysisIncorporated(designerAnalysis);
            }
            return analysis;
        }

        // Concatenates, in set order, the section forces of every set that uses the rule. A force
        // present in two such sets appears twice. A rule no set uses gives an empty list, for
        // which GenericDesign skips its area search.
        private static List<SectForce> SectionForces(IEnumerable<SectForceSet> forceSets, RuleType designRule)
        {
            return forceSets.Where(x => x.UsesDesignRule(designRule)).SelectMany(x => x.SectionForces).ToList();
        }

        // Frame counterpart of SectionForces, with the same ordering, duplication and empty-result
        // behaviour.
        private static List<FrForce> FrameForces(IEnumerable<FrForceSet> forceSets, RuleType designRule)
        {
            return forceSets.Where(x => x.UsesDesignRule(designRule)).SelectMany(x => x.FrameForces).ToList();
        }

        // Finds the least added rebar laid by the design spec for which the design function's ratio is
        // at most 0 (its limit) together with the fixed rebar, as the two combine: one area for every
        // rebar design spec is found first (doubling, then bisection), then each design group is reduced
        // alone as far as the limit allows. Each trial is laid out by the specs from the bar size and
        // layers the design data held on entry; the final layout leaves its choice in the design data.
        // Areas are rounded to 0.002 % of Ac and capped at 10 % of Ac per spec. The errors and warnings
        // are those of the design function's check of the final rebar.
        public static void GenericDesign(ConcSect concreteSection, RebSect fixedRebar, IEnumerable<SectForce> sectionForces,
            SectDesSpec designSpec, SectDesData designData, DesFunc designFunction,
            out RebSect designedRebar, out IList<ErrType> errors, out IList<WarnType> warnings)
        {
            // The forces are materialised once because passes() enumerates them on every trial.
            List<SectForce> forces = sectionForces.ToList();
            // Criteria holding only the design function's criterion type, handed to every
            // component the layouts create.
            Crits criteria = new Crits().WithCriterionAdded(designFunction.CriteriaType);
            // One entry per design group. Several rebar design specs may share a group, and then
            // they always receive the same area.
            List<int> groups = designSpec.DesignGroupIndexes();
            // The rounding step and the cap both scale with the gross area. For Ac = 200000, the
            // search stops once the pass/fail bracket is within 4, and no group is given more than
            // 20000.
            double asRoundingFactor = concreteSection.SectionProperties.Ac * 0.00002;
            double asMax = concreteSection.SectionProperties.Ac * 0.1;
            // Every group starts at zero added area, so the first passes() call tests the fixed
            // rebar with nothing added.
            Dictionary<int, double> areas = groups.ToDictionary(x => x, x => 0.0);
            int[] barIndexes = new int[designSpec.DesignSpecCount];
            int[] numLayers = new int[designSpec.DesignSpecCount];
            // Snapshot of each spec's bar index and layer count as they stand on entry. The layout
            // passes these same values to SetData before every trial, so each trial is laid out
            // from the same starting bar index and layer count.
            for (int i = 0; i < designSpec.DesignSpecCount; i++)
            {
                barIndexes[i] = designData.RebarDesignSpecData(i).CurrentBarIndex;
                numLayers[i] = designData.RebarDesignSpecData(i).CurrentNumLayers;
            }

            Func<RebSect> layout = () =>
            {
                List<RebSectComp> components = new List<RebSectComp>();
                for (int i = 0; i < designSpec.DesignSpecCount; i++)
                {
                    RebDesSpec rebarDesignSpec = designSpec.RebarDesignSpec(i);
                    RebDesData rebarDesignData = designData.RebarDesignSpecData(i);
                    // Besides the snapshot values, SetData receives the spec's last bar type index
                    // and its MaxNumLayers, and this happens before CreateRebarSectionComponent
                    // reads the data.
                    rebarDesignData.SetData(barIndexes[i], numLayers[i], rebarDesignSpec.BarTypeCount - 1, rebarDesignSpec.MaxNumLayers);
                    // The area comes from the spec's design group, so all specs of one group are
                    // laid out with the same As. A group at zero adds no component at all.
                    double As = areas[rebarDesignSpec.DesignGroup];
                    if (As > 0)
                        components.AddRange(rebarDesignSpec.CreateRebarSectionComponent(As, criteria, As, criteria, 0.0, 1.0, double.PositiveInfinity, rebarDesignData, false));
                }

                // Built through NewRebarSection on a throwaway instance and then finished with
                // FinishedBuilding, before it is checked or returned.
                RebSect rebar = new RebSect().NewRebarSection(components);
                rebar.FinishedBuilding();
                return rebar;
            };
            Func<bool> passes = () =>
            {
                RebSect rebar = layout();
                // Fixed rebar, when present, is merged into every trial, so the added rebar only
                // has to cover what the fixed rebar leaves short.
                return designFunction.DesignRatio(concreteSection, fixedRebar == null ? rebar : rebar.WithOtherRebarAdded(fixedRebar), forces) <= 0.0;
            };
            // Sets the same area on each listed group. It is used both for all groups together
            // and, with a one-element array, during the per-group reduction.
            Action<IEnumerable<int>, double> setAreas = (setGroups, As) =>
            {
                foreach (int group in setGroups)
                    areas[group] = As;
            };

            // The search runs only when there are forces and groups and the entry state (every
            // group at zero) fails. Otherwise every group stays at zero and the layout produces
            // rebar with no components.
            if (forces.Count > 0 && groups.Count > 0 && !passes())
            {
                // Doubling phase, with the bracket starting at [0, rounding step]. With a step of
                // 2 and a true requirement of 50, trials run 2, 4, 8, 16 and 32 (all failing) and
                // then 64 (passing), leaving asFail = 32 and asPass = 64.
                double asFail = 0;
                double asPass = asRoundingFactor;
                setAreas(groups, asPass);
                while (!passes())
                {
                    asFail = asPass;
                    // When the cap itself fails, asFail and asPass both equal asMax. The bisection
                    // below then does nothing, the per-group reduction is skipped, and every group
                    // is left at the cap.
                    if (asPass >= asMax)
                        break;
                    // Doubling never overshoots the cap: with asMax 20000 and asPass 16384, the
                    // next trial is 20000, not 32768.
                    asPass = Math.Min(2 * asPass, asMax);
                    setAreas(groups, asPass);
                }
                // Continuing the example: 48 fails, 56 passes, 52 passes and 50 passes. The
                // bracket 48–50 is no wider than the step, so 50 is kept. The passing bound is
                // always the one retained.
                while (asPass - asFail > asRoundingFactor)
                {
                    double asNext = (asPass + asFail) / 2;
                    setAreas(groups, asNext);
                    if (passes())
                        asPass = asNext;
                    else
                        asFail = asNext;
                }
                // Puts the passing area back on every group, because the last bisection trial may
                // have been a failing one.
                setAreas(groups, asPass);

                // Each group alone is lowered towards zero while the others keep their areas.
                for (int i = 0; groups.Count > 1 && asPass > asFail && i < groups.Count; i++)
                {
                    // Reduction starts from the common area. Groups are visited in
                    // DesignGroupIndexes order, and each one sees the already lowered areas of the
                    // groups before it, so the visiting order can change the result. The loop is
                    // skipped for a single group or when the cap was hit.
                    int[] group = { groups[i] };
                    double groupPass = areas[groups[i]];
                    double groupFail = 0;
                    setAreas(group, 0.0);
                    // If the design still passes with this group at zero, the group is dropped
                    // entirely; the bisection below is then skipped because both bounds are zero.
                    if (passes())
                        groupPass = 0;
                    while (groupPass - groupFail > asRoundingFactor)
                    {
                        double asNext = (groupPass + groupFail) / 2;
                        setAreas(group, asNext);
                        if (passes())
                            groupPass = asNext;
                        else
                            groupFail = asNext;
                    }
                    // The group keeps the lowest passing area found, never a failing one.
                    setAreas(group, groupPass);
                }
            }

            // Final layout with the chosen areas. This is the rebar returned, and it does not
            // include the fixed rebar.
            designedRebar = layout();
            errors = new List<ErrType>();
            warnings = new List<WarnType>();
            // Without forces the lists stay empty and no check is run. Otherwise the check covers
            // the added plus the fixed rebar, without equations.
            if (forces.Count > 0)
            {
                SectDesRuleAnalys check = designFunction.DesignCheck(concreteSection, fixedRebar == null ? designedRebar : designedRebar.WithOtherRebarAdded(fixedRebar), forces, false);
                errors = check.Errors.ToList();
                warnings = check.Warnings.ToList();
            }
        }

        // Thin pass-through, so callers can check a section with the same DesFunc they design
        // with.
        public static SectDesRuleAnalys GenericCheck(ConcSect concreteSection, RebSect rebarSection, IList<SectForce> sectionForces, DesFunc designFunction, bool includeEquations)
        {
            return designFunction.DesignCheck(concreteSection, rebarSection, sectionForces, includeEquations);
        }

        // Delegates to BiaxialInteractionCalculations, closed over this class's type arguments.
        // Callers test HasEquilibrium on the returned strain plane before relying on it.
        public static CrossSectionStrain CrackedEquilibriumStrain(ConcSect concreteSection, RebSect rebarSection, SectForce sectionForce, SSCType sscType)
        {
            return BiaxialInteractionCalculations<ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce, RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, SSD, SD, FD, Crits, BarPos, SSCType, ShpType>.CrackedEquilibriumStrain(concreteSection, rebarSection, sectionForce, sscType);
        }

        // Linear elastic strain plane for the uncracked gross section. It gives the axial strain
        // at the centroid from Pz over AcE and two curvatures from the moments referred to the
        // centroid, solved with the full IxxE, IyyE, IxyE matrix so that unsymmetric sections are
        // handled.
        public static CrossSectionStrain GrossEquilibriumStrain(ConcSect concreteSection, SectForce sectionForce)
        {
            //calculate gross properties
            ConcSectProp concreteProp = concreteSection.SectionProperties;
            // Moves the axial force from ForceLocation to the centroid. A Pz applied 100 above the
            // centroid changes Mx by −100·Pz, and one applied 100 to its right changes My by
            // +100·Pz.
            double momentX = sectionForce.Mx - sectionForce.Pz * (sectionForce.ForceLocation.Y - concreteProp.Centroid.Y);
            double momentY = sectionForce.My + sectionForce.Pz * (sectionForce.ForceLocation.X - concreteProp.Centroid.X);

            // Determinant of the 2×2 second-moment matrix. When it is zero the matrix cannot be
            // inverted, and no strain plane is returned.
            double denom = concreteProp.IxxE * concreteProp.IyyE - Math.Pow(concreteProp.IxyE, 2);

            if (denom == 0.0)
            {
                return CrossSectionStrain.NoEquilibriumStrain();
            }
            
            // Inverts the matrix; with IxyE = 0 this reduces to phi1 = Mx/IxxE and phi2 = My/IyyE.
            double phi1 = (momentX * concreteProp.IyyE + momentY * concreteProp.IxyE) / denom;
            double phi2 = (momentY * concreteProp.IxxE + momentX * concreteProp.IxyE) / denom;
            double strain0 = sectionForce.Pz / concreteProp.AcE;

            // The plane is anchored at the centroid, so strain0 is the strain there and the
            // curvatures act about that point.
            return new CrossSectionStrain(concreteProp.Centroid, strain0, phi1, phi2);
        }

        // Scans each concrete component for its extreme fibres relative to the neutral axis. It
        // returns the smallest and largest elastic stress, each being strain times that
        // component's Ec. With no components the outputs stay +∞ and −∞.
        public static void CalcGrossConcreteStress(ConcSect concreteSection, CrossSectionStrain sectionStrain, out double minStress, out double maxStress)
        {
            //calc gross min/max stresses
            minStress = double.PositiveInfinity;
            maxStress = double.NegativeInfinity;

            IPoint2D centroid = concreteSection.SectionProperties.Centroid;
            for (int i = 0; i < concreteSection.ComponentCount; i++)
            {
                ConcSectComp concreteComp = concreteSection.Component(i);
                IShape2D compShape = concreteComp.Shape;
                // The neutral axis angle is the same for every component. Without a neutral axis
                // line, alpha stays 0 and an axis-aligned box is used.
                double alpha = 0.0;
                if (sectionStrain.NeutralAxisLine != null)
                {
                    alpha = sectionStrain.NeutralAxisLine.Vector().Angle();
                }
                // Rotating by −alpha lines the neutral axis up with the X axis. The bounding box's
                // top and bottom edges are then the fibres farthest to either side of it, and
                // every point on each edge has the same strain. The max and min corners are
                // rotated back to real coordinates before the strain is read.
                IShape2D shapeRotated = compShape.RotatedAbout(centroid, -alpha);
                IBoundingBox2D boundingBox = shapeRotated.BoundingBox();
                IPoint2D topRotated = boundingBox.MaxPoint.RotatedAbout(centroid, alpha);
                IPoint2D bottomRotated = boundingBox.MinPoint.RotatedAbout(centroid, alpha);

                // Despite the names, either fibre may be in tension or compression. Both stresses
                // feed the min and the max, so their sign alone decides which output each one
                // reaches.
                double tension = sectionStrain.Strain(topRotated);
                double compression = sectionStrain.Strain(bottomRotated);

                // Stress is strain times the component's Ec, so a strain of −0.0003 with Ec 30000
                // gives −9.
                double topCompStress = tension * concreteComp.Concrete.Ec;
                double bottomCompStress = compression * concreteComp.Concrete.Ec;
                minStress = Math.Min(minStress, topCompStress);
                minStress = Math.Min(minStress, bottomCompStress);
                maxStress = Math.Max(maxStress, topCompStress);
                maxStress = Math.Max(maxStress, bottomCompStress);
            }
        }

        // Applies the single-force method to each force in turn on the same workingRebar. Areas
        // raised for one force are the starting point for the next, so the order of the forces can
        // affect the result.
        public static void SetMinimumCrackedEquilibriumRebar(ConcSect concreteSection, RebSect fixedRebar, RebSect workingRebar, IList<SectForce> sectionForces, SectDesSpec sectionDesignSpec, SSCType sscType)
        {
            foreach (SectForce sectionForce in sectionForces)
            {
                SetMinimumCrackedEquilibriumRebar(concreteSection, fixedRebar, workingRebar, sectionForce, sectionDesignSpec, sscType);
            }
        }

        // Raises the working rebar until the cracked section, with the fixed rebar, reaches
        // equilibrium under one force. It first estimates design-group areas from a lever-arm
        // split of Pz and the resultant moment between the outermost bars. It then walks each of
        // those areas back down toward its entry value by bisection, as long as equilibrium holds.
        public static void SetMinimumCrackedEquilibriumRebar(ConcSect concreteSection, RebSect fixedRebar, RebSect workingRebar, SectForce sectionForce, SectDesSpec sectionDesignSpec, SSCType sscType)
        {
            ConcSectProp concreteProp = concreteSection.SectionProperties;

            // Uses the same rounding step and cap as GenericDesign (0.002 % and 10 % of Ac). The
            // step also serves as the minimum area any estimate is given.
            double asRoundingFactor = concreteProp.Ac * 0.00002;
            double asMax = concreteProp.Ac * 0.1;
            double asMin = asRoundingFactor;
            // Tolerance of 1 % of the larger section dimension. For a 600 × 300 section, bars
            // whose offsets across the moment axis span 6 or less count as one level.
            double forceLength = Math.Max(concreteProp.MaxY - concreteProp.MinY, concreteProp.MaxX - concreteProp.MinX) * 0.01;

            // Built once from the entry state and used for every equilibrium test below.
            RebSect comboRebar = (workingRebar).WithOtherRebarAdded(fixedRebar);
            //calc the strain
            CrossSectionStrain sectionStrain = CrackedEquilibriumStrain(concreteSection, comboRebar, sectionForce, sscType);
            // Nothing changes when equilibrium already holds, or, below, when there are no working
            // bars to enlarge.
            if (sectionStrain.HasEquilibrium)
            {
                //crack equilibrium already satisfied
                return;
            }

            if (workingRebar == null || workingRebar.LongitudinalBars.Count == 0)
            {
                //nowhere to apply reinforcement
                return;
            }

            IReadOnlyList<RebSectComp> barComps = workingRebar.LongitudinalBars;

            int barCount = barComps.Count;
            List<IPoint2D> centroids = new List<IPoint2D>(barCount);
            List<double> stresses = new List<double>(barCount);
            // For each working component, a representative point is the average of 20 points
            // sampled evenly along its geometry from fraction 0 to 1. Its stress is read from its
            // material's curve at 0.1.
            for (int i = 0; i < barCount; i++)
            {
                RebSectComp comp = barComps[i];
                StressStrainCurve ssCurve = comp.RebarType.Material.GetStressStrainCurve(sscType);
                double tempX = 0;
                double tempY = 0;
                for (int j = 0; j < 20; j++)
                {
                    double fract = j / 19.0;
                    IPoint2D barPoint = comp.ReinforcedGeometric.PointAtFraction(fract);
                    tempX += barPoint.X;
                    tempY += barPoint.Y;
                }
                centroids.Add(Bentley.Structural.GeometryApi1.Create.Point2D(tempX / 20.0, tempY / 20.0));
                stresses.Add(ssCurve.Stress(0.1));
            }
            double mx = sectionForce.Mx;
            double my = sectionForce.My;
            // Direction of the resultant moment vector. Mx = 3 and My = 4 give an angle of about
            // 53.13°, and magMoment below becomes 3·0.6 + 4·0.8 = 5.
            double ang = Math.Atan2(my, mx);

            int compIndexMin = -1;
            int compIndexMax = -1;
            double devMax = double.NegativeInfinity;
            double devMin = double.PositiveInfinity;
            // Each representative point is rotated about the force location by −ang, and its Y
            // offset from the force location is measured. Despite the names, compIndexMin ends on
            // the largest offset and compIndexMax on the smallest. The first bar seeds both.
            for (int i = 0; i < barCount; i++)
            {
                IPoint2D centroid = centroids[i];
                IPoint2D cRotated = centroid.RotatedAbout(sectionForce.ForceLocation, -ang);
                double dev = cRotated.Y - sectionForce.ForceLocation.Y;
                if (compIndexMin < 0)
                {
                    compIndexMin = i;
                    compIndexMax = i;
                    devMax = Math.Max(devMax, dev);
                    devMin = Math.Min(devMin, dev);
                }
                if (dev > devMax)
                {
                    compIndexMin = i;
                    devMax = dev;
                }
                if (dev < devMin)
                {
                    compIndexMax = i;
                    devMin = dev;
                }
            }
            // Lever arm between the two extreme bars.
            double devLength = devMax - devMin;

            double pz = sectionForce.Pz;
            double magMoment = mx * Math.Cos(ang) + my * Math.Sin(ang);

            //calc concrete force estimates
            double asStart = barComps[compIndexMin].AsDevTension;
            // Areas the two extreme components already have; the estimates are not lowered below
            // them.
            double asEnd = barComps[compIndexMax].AsDevTension;

            // All bars lie at one level (within forceLength), so no lever arm exists between bars.
            // Instead the lever arm is half the distance from the first bar to the farthest
            // rotated concrete fibre.
            if (DoubleExtensions.ToleranceEquals(devLength, 0, forceLength))
            {
                //moment probably about center, sum axial force equally into both bars
                IPoint2D startPoint = barComps[0].ReinforcedGeometric.PointAtFraction(0.5);
                // Rotating about the bar's own point leaves that point fixed, so devConc is
                // measured in the rotated frame from the bar up to the top of the rotated bounding
                // box.
                IShape2D rotatedConcreteShape = concreteSection.SectionShape.RotatedAbout(startPoint, -ang);
                IBoundingBox2D boundingBox = rotatedConcreteShape.BoundingBox();
                double maxConcreteDeviation = boundingBox.MaxPoint.Y;
                double devConc = maxConcreteDeviation - startPoint.Y;
                // A bar 400 below that fibre gets a lever arm of 200.
                double devRebar = 0.5 * devConc;

                //sum resultant needs to obey moment = Pz * e
                double forceT = pz * (-startPoint.Y / devRebar);
                // Pz is split into two forces, then the couple ±magMoment/devRebar is added. Only
                // forceC sizes the single group.
                double forceC = pz - forceT;

                double forceMo = (-magMoment / devRebar);
                forceT += forceMo;
                forceC -= forceMo;

                // Area = |force| / stress × 1.05. It is capped at asMax and then raised to at
                // least the existing area and the rounding step, in that order, so these floors
                // win over the cap.
                double asApprox = Math.Abs(forceC) / stresses[0] * 1.05;
                asApprox = Math.Min(asApprox, asMax);
                asApprox = Math.Max(asApprox, asEnd);
                asApprox = Math.Max(asApprox, asMin);

                // The whole area goes to the design group of the first component.
                int designGroup = barComps[0].DesignSpec.DesignGroup;
                workingRebar.SetAs(designGroup, asApprox, DevelopmentType.Tension);
            }
            else
            {
                // Two-level case. With Pz = 0, magMoment = 100 kN·m and devLength = 0.5 m, forceMo
                // = −200 kN, so forceT = −200 kN and forceC = +200 kN. At a stress of 500 MPa each
                // side then needs 400 mm² × 1.05 = 420 mm².
                double forceT = pz * (-devMin / devLength);
                double forceC = pz - forceT;

                double forceMo = (-magMoment / devLength);

                forceT += forceMo;
                forceC -= forceMo;

                // forceT sizes compIndexMin's group and forceC sizes compIndexMax's group. Each
                // uses its own bar's stress and is clamped as in the one-level case.
                double asStartApprox = Math.Abs(forceT) / stresses[compIndexMin] * 1.05;
                asStartApprox = Math.Min(asStartApprox, asMax);
                asStartApprox = Math.Max(asStartApprox, asStart);
                asStartApprox = Math.Max(asStartApprox, asMin);

                double asEndApprox = Math.Abs(forceC) / stresses[compIndexMax] * 1.05;
                asEndApprox = Math.Min(asEndApprox, asMax);
                asEndApprox = Math.Max(asEndApprox, asEnd);
                asEndApprox = Math.Max(asEndApprox, asMin);
                int compIndex1 = barComps[compIndexMin].DesignSpec.DesignGroup;
                int compIndex2 = barComps[compIndexMax].DesignSpec.DesignGroup;
                // When both extreme bars share a design group, a single SetAs with the larger of
                // the two estimates serves both.
                if (compIndex1 == compIndex2)
                {
                    double asApprox = Math.Max(asStartApprox, asEndApprox);
                    workingRebar.SetAs(compIndex1, asApprox, DevelopmentType.Tension);
                }
                else
                {
                    workingRebar.SetAs(compIndex1, asStartApprox, DevelopmentType.Tension);
                    workingRebar.SetAs(compIndex2, asEndApprox, DevelopmentType.Tension);
                }
            }

            // If any longitudinal component now sits exactly at the cap, the estimate is kept and
            // no reduction follows.
            foreach(RebSectComp c in workingRebar.LongitudinalBars)
            {
                if(c.AsDevTension == asMax)
                {
                    return;
                }
            }
            // Reduction order: the component whose entry area was asStart goes first unless
            // magMoment is negative, then the other. Each is given its entry area back as the
            // lower bound.
            RebSectComp[] comps = new RebSectComp[2];
            double[] amounts = new double[2];

            if (magMoment < 0)
            {
                comps[0] = barComps[compIndexMax];
                amounts[0] = asEnd;

                comps[1] = barComps[compIndexMin];
                amounts[1] = asStart;
            }
            else
            {
                comps[0] = barComps[compIndexMin];
                amounts[0] = asStart;

                comps[1] = barComps[compIndexMax];
                amounts[1] = asEnd;
            }

            for (int index = 0; index < 2; index++)
            {
                bool isStart = (index == 0);

                RebSectComp comp = comps[index];

                double asOld = comp.AsDevTension;
                double asNew = amounts[index];
                DevelopmentType developmentType = DevelopmentType.Tension;
                int designGroup = comp.DesignSpec.DesignGroup;
                //prefill the pile
                workingRebar.SetAs(designGroup, asNew, developmentType);
                // If equilibrium holds with the entry area restored, the raise was not needed for
                // this group and it stays at the entry area. Otherwise bisection runs between the
                // entry area (failing) and the estimate (passing).
                if (!CrackedEquilibriumStrain(concreteSection, comboRebar, sectionForce, sscType).HasEquilibrium)
                {
                    int counter = 0;
                    // Stops once the bracket is within the rounding step and then keeps the
                    // passing bound. An estimate of 420 with 100 on entry ends within one step of
                    // the least passing area.
                    while (asOld - asNew > asRoundingFactor)
                    {
                        counter++;
                        double asNext = (asOld + asNew) / 2.0;

                        // For the second component only, the first trial is 80 % of its estimate
                        // instead of the midpoint, when that is above the lower bound: 420 and 100
                        // try 336, not 260.
                        if (!isStart && counter == 1)
                        {
                            double asLimit = 0.8 * asOld;
                            if (asLimit > asNew)
                            {
                                asNext = asLimit;
                            }
                        }

                        workingRebar.SetAs(designGroup, asNext, developmentType);

                        if (CrackedEquilibriumStrain(concreteSection, comboRebar, sectionForce, sscType).HasEquilibrium)
                        {
                            asOld = asNext;
                        }
                        else
                        {
                            asNew = asNext;
                        }
                    }
                    workingRebar.SetAs(designGroup, asOld, developmentType);
                }
            }
        }

        // Gathers every rebar design spec referenced by the longitudinal bars of every section
        // design in every span, once each. It returns them sorted with the element type's default
        // comparer; List.Sort throws InvalidOperationException if that type has no comparison.
        protected static List<RebDesSpec> DistinctRebarDesignSpecs(FrDes rebarDesign)
        {
            List<RebDesSpec> specList = new List<RebDesSpec>();
            for (int spanIndex = 0; spanIndex < rebarDesign.SpanDesigns.Count; spanIndex++)
            {
                SpDes spanDesign = rebarDesign.SpanDesigns[spanIndex];
                for (int sectionIndex = 0; sectionIndex < spanDesign.SectionDesigns.Count; sectionIndex++)
                {
                    SectDes sectionDesign = spanDesign.SectionDesigns[sectionIndex];
                    RebSect rebarSection = sectionDesign.Rebar;
                    foreach (RebSectComp comp in rebarSection.LongitudinalBars)
                    {
                        RebDesSpec designSpec = comp.DesignSpec;
                        if (!specList.Contains(designSpec))
                        {
                            specList.Add(designSpec);
                        }
                    }
                }
            }
            specList.Sort();
            specList = specList.Distinct().ToList();
            return specList;
        }

        // Splits the frame into regions where any transverse reinforcement is present, reading
        // each section's total X and Y transverse area densities. For each region it returns the
        // start and end frame ratios and the frame ratios where the X and the Y densities peak,
        // plus the sorted distinct frame ratios of all sections. Regions never cross a span end:
        // an open region is closed at each span's last section.
        protected static void CalcTransverseBarRegionInfo(FrDes rebarDesign, out List<double> startRegionRatios, out List<double> endRegionRatios, out List<double> peakXLocationRatios, out List<double> peakYLocationRatios, out List<double> rebarFrameRatios)
        {
            rebarFrameRatios = new List<double>();
            startRegionRatios = new List<double>();
            endRegionRatios = new List<double>();
            peakXLocationRatios = new List<double>();
            peakYLocationRatios = new List<double>();
            // Walk state shared across all spans: whether a region is open, the peak densities
            // seen in it, and the previous section's frame ratio.
            bool inRegion = false;
            double peakAsvXValue = 0;
            double peakAsvYValue = 0;
            double lastRatio = 0;

            for (int spanIndex = 0; spanIndex < rebarDesign.SpanDesigns.Count; spanIndex++)
            {
                SpDes spanDesign = rebarDesign.SpanDesigns[spanIndex];
                IReadOnlyList<double> spanRatios = spanDesign.SpanRatios;

                for (int sectionIndex = 0; sectionIndex < spanDesign.SectionDesigns.Count; sectionIndex++)
                {
                    SectDes sectionDesign = spanDesign.SectionDesigns[sectionIndex];
                    double AsvDensityX;
                    double AsvDensityY;
                    RebSect rebarSection = sectionDesign.Rebar;

                    AsvDensityX = rebarSection.TotalAsvDensityX;
                    AsvDensityY = sectionDesign.Rebar.TotalAsvDensityY;
                    // Frame ratio of the section; span 2 at in-span ratio 0.25 gives 2.25 before
                    // snapping.
                    double currentRatio = spanIndex + spanRatios[sectionIndex];
                    currentRatio = SpanRatioTools.SnapSpanRatio(currentRatio);
                    rebarFrameRatios.Add(currentRatio);

                    // At a span's last section, an open region ends there even if the density is
                    // still positive. The peaks move to this section when it beats them.
                    if (sectionIndex == spanDesign.SectionDesigns.Count - 1 && inRegion != false)
                    {
                        //reached the end of the line
                        if (AsvDensityX > peakAsvXValue)
                        {
                            peakXLocationRatios[peakXLocationRatios.Count - 1] = currentRatio;
                        }
                        if (AsvDensityY > peakAsvYValue)
                        {
                            peakYLocationRatios[peakYLocationRatios.Count - 1] = currentRatio;
                        }
                        inRegion = false;
                        endRegionRatios.Add(currentRatio);
                        peakAsvXValue = 0;
                        peakAsvYValue = 0;
                    }
                    else if (sectionIndex == 0 && AsvDensityX + AsvDensityY > 0)
                    {
                        // At a span's first section, a region starts at this section's own ratio.
                        inRegion = true;
                        peakXLocationRatios.Add(currentRatio);
                        peakYLocationRatios.Add(currentRatio);
                        startRegionRatios.Add(currentRatio);
                        peakAsvXValue = AsvDensityX;
                        peakAsvYValue = AsvDensityY;
                    }
                    else if (inRegion && AsvDensityX + AsvDensityY > 0)
                    {
                        // Peaks move only on a strict increase, so the first section of a plateau
                        // keeps the peak.
                        if (AsvDensityX > peakAsvXValue)
                        {
                            peakXLocationRatios[peakXLocationRatios.Count - 1] = currentRatio;
                            peakAsvXValue = AsvDensityX;
                        }
                        if (AsvDensityY > peakAsvYValue)
                        {
                            peakYLocationRatios[peakYLocationRatios.Count - 1] = currentRatio;
                            peakAsvYValue = AsvDensityY;
                        }
                    }
                    else if (inRegion && AsvDensityX + AsvDensityY == 0)
                    {
                        // The region ends at the first section with no transverse area, so that
                        // section's ratio becomes the end.
                        endRegionRatios.Add(currentRatio);
                        inRegion = false;
                        peakAsvXValue = 0;
                        peakAsvYValue = 0;
                    }
                    else if (AsvDensityX + AsvDensityY > 0 && !inRegion)
                    {
                        inRegion = true;
                        peakAsvXValue = AsvDensityX;
                        peakAsvYValue = AsvDensityY;
                        peakXLocationRatios.Add(currentRatio);
                        peakYLocationRatios.Add(currentRatio);
                        // A region opened mid-span starts at the previous section's ratio, so the
                        // interval leading up to the first section with transverse area belongs to
                        // the region. Densities 0, 2 and 0 at 0, 0.5 and 1 of span 0 give one
                        // region from 0 to 1, with both peaks at 0.5.
                        startRegionRatios.Add(lastRatio);
                        // A region opened at a span's last section is closed at once, so its end
                        // is that same section.
                        if (sectionIndex == spanDesign.SectionDesigns.Count - 1)
                        {
                            //special case - reached the end of the line
                            inRegion = false;
                            endRegionRatios.Add(currentRatio);
                            peakAsvXValue = 0;
                            peakAsvYValue = 0;
                        }
                    }
                    lastRatio = currentRatio;
                }
            }
            // Sections of adjacent spans that fall on a shared ratio collapse to one entry.
            rebarFrameRatios.Sort();
            rebarFrameRatios = rebarFrameRatios.Distinct().ToList();
        }

        // Splits one transverse region into sub-regions and reports, for each, the governing
        // densities, bar, stirrup type and spacing. It reads the section designs at every frame
        // ratio inside the region and subtracts each direction's smallest non-zero density. It
        // cuts the region where the remainder switches between zero and positive, separately for X
        // and Y. The two sets of cuts are merged, and each consecutive pair becomes a sub-region
        // through AddSubRegionData. If both peaks have no transverse area, all outputs stay empty.
        protected static void CalcRegionTransverseBarDetailingInfo(FrDes rebarDesign, List<double> frameRatios, double startRegionRatio, double endRegionRatio, double peakRatioX, double peakRatioY, out List<double> subRegionStartRatios, out List<double> subRegionEndRatios, out List<double> subRegionAsvX, out List<double> subRegionAsvY, out List<IndRebSect> subRegionRebar, out List<int> subRegionStirrupType, out List<double> subRegionMaxSpacing)
        {
            subRegionStartRatios = new List<double>();
            subRegionEndRatios = new List<double>();
            subRegionAsvX = new List<double>();
            subRegionAsvY = new List<double>();
            subRegionRebar = new List<IndRebSect>();
            subRegionStirrupType = new List<int>();
            subRegionMaxSpacing = new List<double>();

            // Inclusive at both ends, so the region's start and end sections take part in every
            // scan below.
            List<double> frameRatiosLimited = frameRatios.Where(x => x >= startRegionRatio && x <= endRegionRatio).ToList(); ;
            int peakSpanRatioX;
            double peakAbsRatioX;
            // The peak ratios are split into a span index and an in-span ratio. A peak that snaps
            // to a span before the region's starting span is moved to ratio 0 of the next span
            // instead.
            SpanRatioTools.CalcSnappedSpanRatio(peakRatioX, out peakSpanRatioX, out peakAbsRatioX);
            int peakSpanRatioY;
            double peakAbsRatioY;
            SpanRatioTools.CalcSnappedSpanRatio(peakRatioY, out peakSpanRatioY, out peakAbsRatioY);
            if (peakSpanRatioX < (int)startRegionRatio)
            {
                //snapped range into another span - snap back
                peakSpanRatioX++;
                peakAbsRatioX = 0;
            }
            if (peakSpanRatioY < (int)startRegionRatio)
            {
                //snapped range into another span - snap back
                peakSpanRatioY++;
                peakAbsRatioY = 0;
            }

            SpDes spanDesignX = rebarDesign.SpanDesigns[peakSpanRatioX];
            SectDes sectionDesignX = spanDesignX.SectionDesignAtSpanRatio(peakAbsRatioX);
            RebSect rebarSectionX = sectionDesignX.Rebar;
            double valueX1 = rebarSectionX.TotalAsvDensityX;

            SpDes spanDesignY = rebarDesign.SpanDesigns[peakSpanRatioY];
            SectDes sectionDesignY = spanDesignY.SectionDesignAtSpanRatio(peakAbsRatioY);
            double valueY1 = sectionDesignY.Rebar.TotalAsvDensityY;

            // At least one direction must have transverse area at its peak. A direction without it
            // borrows the other direction's peak ratio.
            if (valueX1 == 0.0 && valueY1 == 0.0)
            {
                return;
            }
            if (valueY1 == 0.0)
            {
                peakRatioY = peakRatioX;
            }
            if (valueX1 == 0.0)
            {
                peakRatioX = peakRatioY;
            }
            frameRatiosLimited.IndexOf(peakRatioX);
            frameRatiosLimited.IndexOf(peakRatioY);

            // Per-ratio columns, all indexed like frameRatiosLimited.
            List<double> AsvXValues = new List<double>(frameRatiosLimited.Count);
            List<double> AsvYValues = new List<double>(frameRatiosLimited.Count);
            List<double> FyXValues = new List<double>(frameRatiosLimited.Count);
            List<double> FyYValues = new List<double>(frameRatiosLimited.Count);
            List<TransverseRebarType> criticalStirrupTypeX = new List<TransverseRebarType>(frameRatiosLimited.Count);
            List<TransverseRebarType> criticalStirrupTypeY = new List<TransverseRebarType>(frameRatiosLimited.Count);
            List<double> maxSpacingX = new List<double>(frameRatiosLimited.Count);
            List<double> maxSpacingY = new List<double>(frameRatiosLimited.Count);
            for (int iFrameRatio = 0; iFrameRatio < frameRatiosLimited.Count; iFrameRatio++)
            {
                int testSpanRatioIndex;
                double testAbsRatio;
                SpanRatioTools.CalcSnappedSpanRatio(frameRatiosLimited[iFrameRatio], out testSpanRatioIndex, out testAbsRatio);
                // A section at a span end can belong to either neighbouring span; the span holding
                // the integer part of the average region ratio is used. That span's end (ratio 1)
                // is read when the snap gave the following span, and its start (ratio 0) when the
                // snap gave the preceding one. Ratios 1.0 to 1.8 average 1.4, so a boundary
                // snapped into span 0 is read at span 1, ratio 0.
                if (testAbsRatio == 0 || testAbsRatio == 1)
                {
                    double avg = frameRatiosLimited.Average();
                    int test = (int)avg;
                    if (test == testSpanRatioIndex - 1)
                    {
                        testSpanRatioIndex = test;
                        testAbsRatio = 1;
                    }
                    if (test == testSpanRatioIndex + 1)
                    {
                        testSpanRatioIndex = test;
                        testAbsRatio = 0;
                    }
                }
                RebSect rebarSection = rebarDesign.SpanDesigns[testSpanRatioIndex].SectionDesignAtSpanRatio(testAbsRatio).Rebar;
                AsvXValues.Add(rebarSection.TotalAsvDensityX);
                AsvYValues.Add(rebarSection.TotalAsvDensityY);
                // Yield strength is taken from the direction's transverse material only where that
                // direction has area. Elsewhere it is 0, so it never wins the Fy maximum.
                if (rebarSection.TotalAsvDensityX > 0)
                {
                    FyXValues.Add(rebarSection.TransverseRebarMaterialX.Material.Fy);
                }
                else
                {
                    FyXValues.Add(0);
                }
                if (rebarSection.TotalAsvDensityY > 0)
                {
                    FyYValues.Add(rebarSection.TransverseRebarMaterialY.Material.Fy);
                }
                else
                {
                    FyYValues.Add(0);
                }
                criticalStirrupTypeX.Add(rebarSection.CriticalTypeX);
                criticalStirrupTypeY.Add(rebarSection.CriticalTypeY);
                maxSpacingX.Add(rebarSection.ShearMaxSpacingX);
                maxSpacingY.Add(rebarSection.ShearMaxSpacingY);
            }

            // Smallest positive density in the region. It is 0 when a direction has no area
            // anywhere, and then that direction's values are used unchanged.
            List<double> startAsvXValues = AsvXValues.FindAll(x => x > 0);
            double startXMinValue = 0;
            if (startAsvXValues.Count() > 0)
            {
                startXMinValue = startAsvXValues.Min();
            }
            List<double> startAsvYValues = AsvYValues.FindAll(y => y > 0);
            double startYMinValue = 0;
            if (startAsvYValues.Count() > 0)
            {
                startYMinValue = startAsvYValues.Min();
            }
            // After the subtraction, sections at the minimum read zero and only the excess above
            // the minimum stays positive: densities 2, 2, 5, 5, 2 become 0, 0, 3, 3, 0.
            List<double> modAsvXValues = new List<double>(AsvXValues);
            List<double> modAsvYValues = new List<double>(AsvYValues);
            for (int i = 0; i < frameRatiosLimited.Count; i++)
            {
                modAsvXValues[i] = Math.Max(0, modAsvXValues[i] - startXMinValue);
                modAsvYValues[i] = Math.Max(0, modAsvYValues[i] - startYMinValue);
            }

            // The cuts always include both ends of the region. The loop adds the ratio of the
            // first section after a positive run and of the last section before one. With the
            // example at ratios 1.0 to 1.8, the cuts are 1.0, 1.8 and 1.2, giving sub-regions
            // 1.0–1.2 and 1.2–1.8.
            List<double> frameRatioExtremesXSubRegion = new List<double>();
            frameRatioExtremesXSubRegion.Add(frameRatiosLimited.First());
            frameRatioExtremesXSubRegion.Add(frameRatiosLimited.Last());
            int subRegionStartIndex = 0;
            bool currentlyInRegion = modAsvXValues.First() > 0;
            while (subRegionStartIndex < frameRatiosLimited.Count - 1)
            {
                if (currentlyInRegion)
                {
                    //currently tracking a positive region.  Look for end
                    int nextNegativeIndex = modAsvXValues.FindIndex(subRegionStartIndex + 1, x => x <= 0);
                    // No further change in the X excess: the scan ends, and the last sub-region
                    // runs to the region end.
                    if (nextNegativeIndex < 0)
                    {
                        break;
                    }

                    frameRatioExtremesXSubRegion.Add(frameRatiosLimited[nextNegativeIndex]);
                    subRegionStartIndex = nextNegativeIndex;
                    currentlyInRegion = false;
                }
                else
                {
                    // Subtracting one puts the cut on the last zero section, so the positive run's
                    // sub-region starts where its density begins to rise. A result below zero
                    // means no positive section remains.
                    int nextPositiveIndex = modAsvXValues.FindIndex(subRegionStartIndex, x => x > 0) - 1;
                    if (nextPositiveIndex < 0)
                    {
                        break;
                    }
                    frameRatioExtremesXSubRegion.Add(frameRatiosLimited[nextPositiveIndex]);
                    subRegionStartIndex = nextPositiveIndex;
                    currentlyInRegion = true;
                }
            }

            // Same cut search, applied to the Y densities.
            List<double> frameRatioExtremesYSubRegion = new List<double>();
            frameRatioExtremesYSubRegion.Add(frameRatiosLimited.First());
            frameRatioExtremesYSubRegion.Add(frameRatiosLimited.Last());
            subRegionStartIndex = 0;
            currentlyInRegion = modAsvYValues.First() > 0;
            while (subRegionStartIndex < frameRatiosLimited.Count - 1)
            {
                if (currentlyInRegion)
                {
                    //currently tracking a positive region.  Look for end
                    int nextNegativeIndex = modAsvYValues.FindIndex(subRegionStartIndex + 1, y => y <= 0);
                    if (nextNegativeIndex < 0)
                    {
                        break;
                    }

                    frameRatioExtremesYSubRegion.Add(frameRatiosLimited[nextNegativeIndex]);
                    subRegionStartIndex = nextNegativeIndex;
                    currentlyInRegion = false;
                }
                else
                {
                    int nextPositiveIndex = modAsvYValues.FindIndex(subRegionStartIndex, y => y > 0) - 1;
                    if (nextPositiveIndex < 0)
                    {
                        break;
                    }
                    frameRatioExtremesYSubRegion.Add(frameRatiosLimited[nextPositiveIndex]);
                    subRegionStartIndex = nextPositiveIndex;
                    currentlyInRegion = true;
                }
            }

            // Merged, sorted and deduplicated, so a cut found in both directions appears once.
            // Adjacent sub-regions share their boundary ratio.
            List<double> combinedSubRegions = new List<double>();
            combinedSubRegions.AddRange(frameRatioExtremesXSubRegion);
            combinedSubRegions.AddRange(frameRatioExtremesYSubRegion);
            combinedSubRegions.Sort();
            combinedSubRegions = combinedSubRegions.Distinct().ToList();

            for (int subRegionIndex = 0; subRegionIndex < combinedSubRegions.Count() - 1; subRegionIndex++)
            {
                double subRegionStartRatio = combinedSubRegions[subRegionIndex];
                double subRegionEndRatio = combinedSubRegions[subRegionIndex + 1];

                // Each sub-region is summarised over the inclusive range of frame ratios between
                // its two cuts.
                AddSubRegionData(rebarDesign, frameRatiosLimited, subRegionStartRatio, subRegionEndRatio, AsvXValues, AsvYValues, FyXValues, FyYValues, criticalStirrupTypeX, criticalStirrupTypeY, maxSpacingX, maxSpacingY, ref subRegionStartRatios, ref subRegionEndRatios, ref subRegionAsvX, ref subRegionAsvY, ref subRegionRebar, ref subRegionStirrupType, ref subRegionMaxSpacing);
            }
        }

        // Appends one sub-region's summary to every output list. Over the inclusive range it takes
        // the maximum density in each direction, the bar of the direction with the higher yield
        // strength, the highest critical stirrup type and the smallest maximum spacing. The ref
        // parameters are the caller's out lists, grown in place.
        private static void AddSubRegionData(FrDes rebarDesign, List<double> frameRatiosLimited, double subRegionStartRatio, double subRegionEndRatio, List<double> AsvXValues, List<double> AsvYValues, List<double> FyXValues, List<double> FyYValues, List<TransverseRebarType> criticalStirrupTypeX, List<TransverseRebarType> criticalStirrupTypeY, List<double> maxSpacingX, List<double> maxSpacingY, ref List<double> subRegionStartRatios, ref List<double> subRegionEndRatios, ref List<double> subRegionAsvX, ref List<double> subRegionAsvY, ref List<IndRebSect> subRegionRebar, ref List<int> subRegionStirrupType, ref List<double> subRegionMaxSpacing)
        {
            subRegionStartRatios.Add(subRegionStartRatio);
            subRegionEndRatios.Add(subRegionEndRatio);

            // The cuts come from frameRatiosLimited itself, so exact-equality IndexOf finds them.
            // The range is inclusive: indices 1 to 4 cover four sections.
            int startIndex = frameRatiosLimited.IndexOf(subRegionStartRatio);
            int endIndex = frameRatiosLimited.IndexOf(subRegionEndRatio);
            int indexCount = endIndex - startIndex + 1;

            double maxAsvX = AsvXValues.GetRange(startIndex, indexCount).Max();
            double maxAsvY = AsvYValues.GetRange(startIndex, indexCount).Max();

            subRegionAsvX.Add(maxAsvX);
            subRegionAsvY.Add(maxAsvY);

            double maxFyX = FyXValues.GetRange(startIndex, indexCount).Max();
            double maxFyY = FyYValues.GetRange(startIndex, indexCount).Max();

            // X wins a tie in yield strength, including when neither direction has any bar and
            // both maxima are 0.
            double maxFy = Math.Max(maxFyX, maxFyY);
            // The index is found by IndexOf over the whole region list, so it points at the first
            // section in the region holding that Fy value.
            int maxFyXIndex = FyXValues.IndexOf(maxFyX);
            int maxFyYIndex = FyYValues.IndexOf(maxFyY);
            if (maxFy == maxFyX)
            {
                double peakRatioX = frameRatiosLimited[maxFyXIndex];
                int peakSpanIndexX;
                double peakAbsRatioX;
                SpanRatioTools.CalcSnappedSpanRatio(peakRatioX, out peakSpanIndexX, out peakAbsRatioX);
                //snap the point first
                if (frameRatiosLimited.Count > 0)
                {
                    // When the peak section's span differs from the integer part of the average
                    // region ratio, the section at the near end of the average's span is used
                    // instead. That is ratio 0 when the peak snapped to an earlier span and ratio
                    // 1 when it snapped to a later one. The Y branch below reads its section
                    // without this adjustment.
                    double avg = frameRatiosLimited.Average();
                    int test = (int)avg;
                    if (test > peakSpanIndexX)
                    {
                        peakSpanIndexX = test;
                        peakAbsRatioX = 0;
                    }
                    if (test < peakSpanIndexX)
                    {
                        peakSpanIndexX = test;
                        peakAbsRatioX = 1;
                    }
                }
                SpDes spanDesignXMax = rebarDesign.SpanDesigns[peakSpanIndexX];
                SectDes sectionDesignXMax = spanDesignXMax.SectionDesignAtSpanRatio(peakAbsRatioX);
                RebSect rebarSection = sectionDesignXMax.Rebar;
                subRegionRebar.Add(rebarSection.TransverseRebarMaterialX);
            }
            else
            {
                double peakRatioY = frameRatiosLimited[maxFyYIndex];
                int peakSpanIndexY;
                double peakAbsRatioY;
                SpanRatioTools.CalcSnappedSpanRatio(peakRatioY, out peakSpanIndexY, out peakAbsRatioY);
                SpDes spanDesignYMax = rebarDesign.SpanDesigns[peakSpanIndexY];
                SectDes sectionDesignYMax = spanDesignYMax.SectionDesignAtSpanRatio(peakAbsRatioY);
                RebSect rebarSection = sectionDesignYMax.Rebar;
                subRegionRebar.Add(rebarSection.TransverseRebarMaterialY);
            }

            // Critical types combine by the enum's underlying value: the larger one wins, first
            // across the range and then across the two directions.
            TransverseRebarType criticalTypeX = criticalStirrupTypeX.GetRange(startIndex, indexCount).Max();
            TransverseRebarType criticalTypeY = criticalStirrupTypeY.GetRange(startIndex, indexCount).Max();
            TransverseRebarType maxTStirrupType = (TransverseRebarType)Math.Max((int)criticalTypeX, (int)criticalTypeY);
            subRegionStirrupType.Add((int)maxTStirrupType);

            // The tightest limit governs: the smallest of all maximum spacings in both directions
            // over the range.
            double maxSpacingMinX = maxSpacingX.GetRange(startIndex, indexCount).Min();
            double maxSpacingMinY = maxSpacingY.GetRange(startIndex, indexCount).Min();
            subRegionMaxSpacing.Add(Math.Min(maxSpacingMinX, maxSpacingMinY));
        }

        // Splits the frame into regions where the longitudinal bars of one rebar design spec are
        // present. For each region it returns the start and end frame ratios and the span index
        // and in-span ratio of its peak (largest-area) section, plus the sorted distinct frame
        // ratios of all sections. Unlike the transverse version, regions run across span ends, and
        // a region is also split where the bars' weighted centroid moves along the spec's
        // reinforced curve.
        protected static void CalcBarRegionInfo(Fr frame, RebDesSpec rebarDesignSpec, FrDes rebarDesign, out List<double> startRegionRatios, out List<double> endRegionRatios, out List<int> peakLocationSpanIndexes, out List<double> peakLocationSpanRatios, out List<double> rebarFrameRatios)
        {
            rebarFrameRatios = new List<double>();
            startRegionRatios = new List<double>();
            endRegionRatios = new List<double>();
            IPoint2D lastPeakLocation1 = null;
            IPoint2D lastPeakLocation2 = null;
            peakLocationSpanIndexes = new List<int>();
            peakLocationSpanRatios = new List<double>();
            bool inRegion = false;
            double peakAreaValue = 0;
            double lastRatio = 0;

            // A null spec throws, since the bars are gathered by spec below.
            if (rebarDesignSpec == null)
            {
                throw new System.Exception("Cannot detail bars with no originating design spec info.  Are you trying to re-detail a design that was originally created manually?");
            }

            // Walk state shared across spans: whether a region is open, its peak area, the
            // previous section's frame ratio, and the centroids recorded at the last region start
            // or peak.
            for (int spanIndex = 0; spanIndex < rebarDesign.SpanDesigns.Count; spanIndex++)
            {
                SpDes spanDesign = rebarDesign.SpanDesigns[spanIndex];
                IReadOnlyList<double> spanRatios = spanDesign.SpanRatios;

                for (int sectionIndex = 0; sectionIndex < spanDesign.SectionDesigns.Count; sectionIndex++)
                {
                    SectDes sectionDesign = spanDesign.SectionDesigns[sectionIndex];
                    double currentRatio = spanIndex + spanRatios[sectionIndex];
                    currentRatio = SpanRatioTools.SnapSpanRatio(currentRatio);
                    rebarFrameRatios.Add(currentRatio);
                    // Only this spec's components at the section are read; an empty list gives
                    // zero areas and no centroids.
                    IReadOnlyList<RebSectComp> barComps = sectionDesign.Rebar.LongitudinalBarsForDesignSpec(rebarDesignSpec);
                    double totalAsRaw1 = 0;
                    double totalAsDev1 = 0;
                    double totalRatio1 = 0;
                    double totalDist1 = 0;
                    double totalRatio2 = 0;
                    double totalDist2 = 0;

                    foreach (RebSectComp comp in barComps)
                    {
                        // Components with neither raw nor tension-developed area are skipped, so
                        // they do not pull the centroids.
                        if (comp.AsRaw <= 0 && comp.AsDevTension <= 0)
                        {
                            //discontinuous reinforcing
                            continue;
                        }
                        // Two area-weighted centroids are built: raw areas at the raw
                        // reinforcement centroids, and tension-developed areas at the tension
                        // centroids. The sum names are crossed: totalDist1/2 feed the developed
                        // centroid and totalRatio1/2 the raw one.
                        totalAsRaw1 += comp.AsRaw;
                        totalAsDev1 += comp.AsDevTension;
                        IPoint2D barPoint1 = comp.ReinforcementCentroid(DevelopmentType.Tension);
                        IPoint2D barPoint2 = comp.ReinforcementCentroid(DevelopmentType.Raw);
                        totalDist1 += comp.AsDevTension * barPoint1.X;
                        totalDist2 += comp.AsDevTension * barPoint1.Y;
                        totalRatio1 += comp.AsRaw * barPoint2.X;
                        totalRatio2 += comp.AsRaw * barPoint2.Y;
                    }

                    // The section's demand is the larger of its raw and developed totals.
                    double totalAs = Math.Max(totalAsRaw1, totalAsDev1);

                    double ratioPeakX = 0;
                    IPoint2D peakLocation1 = null;
                    if (totalAsRaw1 > 0)
                    {
                        // peakLocation1 is the raw-weighted centroid and ratioPeakX its fraction
                        // along the reinforced curve. peakLocation2 and ratioPeakY are the
                        // developed counterparts, and ratioPeakY falls back to ratioPeakX when
                        // there is no developed area.
                        peakLocation1 = Bentley.Structural.GeometryApi1.Create.Point2D(totalRatio1 / totalAsRaw1, totalRatio2 / totalAsRaw1);
                        ratioPeakX = rebarDesignSpec.ReinforcedGeometric.FractionUnbounded(peakLocation1);
                    }

                    double ratioPeakY = ratioPeakX;
                    IPoint2D peakLocation2 = null;
                    if (totalAsDev1 > 0)
                    {
                        peakLocation2 = Bentley.Structural.GeometryApi1.Create.Point2D(totalDist1 / totalAsDev1, totalDist2 / totalAsDev1);
                        ratioPeakY = rebarDesignSpec.ReinforcedGeometric.FractionUnbounded(peakLocation2);
                    }

                    // A centroid counts as moved only if its curve fraction differs beyond the
                    // 0.05 tolerance and it also shifts further than 5 % of the curve length. On a
                    // 2000-long curve, a move from fraction 0.30 to 0.38 that is 160 long counts,
                    // while a move from 0.30 to 0.33 does not.
                    double locationMinDistance = 0.05 * rebarDesignSpec.ReinforcedGeometric.Length();
                    bool differentPeakX = false;
                    bool differentPeakY = false;

                    // lastPeakLocation1 holds the previous developed centroid and
                    // lastPeakLocation2 the previous raw one. So, despite their names,
                    // differentPeakX compares developed with developed and differentPeakY compares
                    // raw with raw.
                    if (lastPeakLocation1 != null && totalAsDev1 > 0)
                    {
                        double lastRatioPeakX = rebarDesignSpec.ReinforcedGeometric.FractionUnbounded(lastPeakLocation1);
                        differentPeakX = !DoubleExtensions.ToleranceEquals(ratioPeakY, lastRatioPeakX, 0.05) && !DoubleExtensions.ToleranceEquals(lastPeakLocation1.Distance(peakLocation2), 0, locationMinDistance);
                    }
                    if (lastPeakLocation2 != null && totalAsRaw1 > 0)
                    {
                        double lastRatioPeakY = rebarDesignSpec.ReinforcedGeometric.FractionUnbounded(lastPeakLocation2);
                        differentPeakY = !DoubleExtensions.ToleranceEquals(ratioPeakX, lastRatioPeakY, 0.05) && !DoubleExtensions.ToleranceEquals(lastPeakLocation2.Distance(peakLocation1), 0, locationMinDistance);
                    }

                    // A centroid shift inside an open region ends the current region at this
                    // section and starts a new one at the previous section. Consecutive regions
                    // therefore overlap by one section interval, and the new region's peak starts
                    // here.
                    if (inRegion && barComps.Count > 0 && (differentPeakX || differentPeakY))
                    {
                        endRegionRatios.Add(currentRatio);
                        inRegion = true;
                        peakAreaValue = totalAs;
                        startRegionRatios.Add(lastRatio);
                        peakLocationSpanIndexes.Add(spanIndex);
                        peakLocationSpanRatios.Add(spanRatios[sectionIndex]);
                        lastPeakLocation1 = peakLocation2;
                        lastPeakLocation2 = peakLocation1;
                        // At the frame's last section, the new region is also closed immediately.
                        if (spanIndex == rebarDesign.SpanDesigns.Count - 1 && sectionIndex == spanDesign.SectionDesigns.Count - 1)
                        {
                            inRegion = false;
                            endRegionRatios.Add(currentRatio);
                            peakAreaValue = 0;
                            lastPeakLocation1 = null;
                            lastPeakLocation2 = null;
                        }
                    }
                    else if (spanIndex == rebarDesign.SpanDesigns.Count - 1 && sectionIndex == spanDesign.SectionDesigns.Count - 1 && inRegion != false)
                    {
                        //increase for next candidate
                        if (totalAs > peakAreaValue)
                        {
                            // At the frame's last section an open region closes here, and the peak
                            // moves here if this section's area is larger.
                            int lastIndex = peakLocationSpanIndexes.Count - 1;
                            peakLocationSpanIndexes[lastIndex] = spanIndex;
                            peakLocationSpanRatios[lastIndex] = spanRatios[sectionIndex];
                        }
                        //reached the end of the line
                        inRegion = false;
                        endRegionRatios.Add(currentRatio);
                        peakAreaValue = 0;
                        lastPeakLocation1 = null;
                        lastPeakLocation2 = null;
                    }
                    else if (spanIndex == 0 && sectionIndex == 0 && !inRegion && totalAs > 0)
                    {
                        // The frame's first section opens a region at its own ratio when it has
                        // area.
                        inRegion = true;
                        peakLocationSpanIndexes.Add(spanIndex);
                        peakLocationSpanRatios.Add(spanRatios[sectionIndex]);
                        startRegionRatios.Add(currentRatio);
                        peakAreaValue = totalAs;
                        lastPeakLocation1 = peakLocation2;
                        lastPeakLocation2 = peakLocation1;
                    }
                    else if (inRegion && totalAs > 0)
                    {
                        //potential
                        if (totalAs * 0.9999 > peakAreaValue || (DoubleExtensions.ToleranceEquals(totalAs, peakAreaValue, 0.0001) && frame.Spans[spanIndex].SectionSpanRatios.Contains(spanRatios[sectionIndex])))
                        {
                            // A new peak needs more than 0.01 % extra area, or an area within
                            // 0.0001 of the peak at a ratio listed in the span's
                            // SectionSpanRatios, so ties favour the frame's own design sections.
                            // With a peak of 500, 500.04 does not move it (500.04 × 0.9999 ≈
                            // 499.99), while 500.06 does (≈ 500.01).
                            peakAreaValue = totalAs;
                            int lastIndex = peakLocationSpanIndexes.Count - 1;
                            peakLocationSpanIndexes[lastIndex] = spanIndex;
                            peakLocationSpanRatios[lastIndex] = spanRatios[sectionIndex];
                            lastPeakLocation1 = peakLocation2;
                            lastPeakLocation2 = peakLocation1;
                        }
                    }
                    else if (inRegion && totalAs == 0)
                    {
                        // The region ends at the first section without area for this spec.
                        endRegionRatios.Add(currentRatio);
                        inRegion = false;
                        peakAreaValue = 0;
                        lastPeakLocation1 = null;
                        lastPeakLocation2 = null;
                    }
                    else if (totalAs > 0 && !inRegion)
                    {
                        inRegion = true;
                        peakAreaValue = totalAs;
                        peakLocationSpanIndexes.Add(spanIndex);
                        peakLocationSpanRatios.Add(spanRatios[sectionIndex]);
                        // A region opened mid-frame starts at the previous section's ratio,
                        // covering the interval before the first section with area.
                        startRegionRatios.Add(lastRatio);
                        lastPeakLocation1 = peakLocation2;
                        lastPeakLocation2 = peakLocation1;
                        if (spanIndex == rebarDesign.SpanDesigns.Count - 1 && sectionIndex == spanDesign.SectionDesigns.Count - 1)
                        {
                            //special case - reached the end of the line
                            inRegion = false;
                            endRegionRatios.Add(currentRatio);
                            peakAreaValue = 0;
                            lastPeakLocation1 = null;
                            lastPeakLocation2 = null;
                        }
                    }
                    lastRatio = currentRatio;
                }
            }
            // Sections shared by adjacent spans at one ratio collapse to one entry.
            rebarFrameRatios.Sort();
            rebarFrameRatios = rebarFrameRatios.Distinct().ToList(); //take distinct
        }

        // Distances between consecutive points in list order: n points give n − 1 spacings, and
        // fewer than two points give an empty list.
        private static List<double> PointSpacing(List<IPoint2D> pointList)
        {
            int pointCount = pointList.Count;
            List<double> pointSpacingList = new List<double>();
            for (int i = 0; i < pointCount - 1; i++)
            {
                IPoint2D firstPoint = pointList[i];
                IPoint2D secondPoint = pointList[i + 1];
                pointSpacingList.Add(firstPoint.Distance(secondPoint));
            }
            return pointSpacingList;
        }

        // Sets how far each bar at the peak section runs toward one end of its region, and which
        // hook it needs there. It walks the frame ratios from the region's termination back toward
        // the peak. Bars marked 0 in continuousBarLocations stay at the peak until the first
        // section where the non-zero-marked bars fall short in area, spacing or count; from then
        // on all bars are extended and developed. directionFactor +1 works toward the frame end
        // and −1 toward the start, and barRatios and barHooks are updated in place.
        private static void ExtendAndDevelopBars(List<double> frameRatios, double regionTerminationRatio, double peakRatio, Fr frame, FrDes rebarDesign, RebDesSpec rebarDesignSpec, IndRebSect rebar, Code code, IEnumerable<int> hookTypes, RebSect peakRebarSection, List<IPoint2D> rebarLocations, List<double> availableExtensionRatios, List<int> continuousBarLocations, int directionFactor, ref List<double> barRatios, ref List<int> barHooks)
        {
            double minRatio = Math.Min(regionTerminationRatio, peakRatio);
            double maxRatio = Math.Max(regionTerminationRatio, peakRatio);

            // Every frame ratio between the peak and the termination, inclusive.
            List<double> limitedRatios = frameRatios.FindAll(x => x >= minRatio && x <= maxRatio);
            limitedRatios = limitedRatios.Distinct().ToList();

            // The list is sorted ascending, so reversing it for +1 makes both directions start at
            // the termination and move toward the peak.
            if (directionFactor > 0)
            {
                limitedRatios.Reverse();
            }
            // Position of each bar along the spec's reinforced curve, used to test whether a bar
            // falls within the extent of the components that need it.
            List<double> locationRatios = new List<double>();
            foreach (IPoint2D location in rebarLocations)
            {
                locationRatios.Add(rebarDesignSpec.ReinforcedGeometric.FractionBounded(location));
            }
            // Once true it stays true for the rest of the walk. From the first short section
            // inward, the 0-marked bars count as provided and are extended too.
            bool extend = false;

            //estimate local a required
            bool asNotDetermined = false;
            // Developed area demanded at the previously visited section, one step further out. It
            // is used to interpolate where the cut bars must end.
            double asMoment = 0;

            for (int ratioIndex = 0; ratioIndex < limitedRatios.Count; ratioIndex++)
            {
                double frameRatio = limitedRatios[ratioIndex];
                int spanRatioIndex;
                double spanRatio;
                SpanRatioTools.CalcSnappedSpanRatio(frameRatio, out spanRatioIndex, out spanRatio);
                SpDes spanDesign = rebarDesign.SpanDesigns[spanRatioIndex];
                SectDes sectionDesign = spanDesign.SectionDesignAtSpanRatio(spanRatio);
                RebSect rebarSection = sectionDesign.Rebar;
                // Components of this spec at the section. Their raw area sets the bar area needed,
                // and their developed area sets the area to develop.
                IReadOnlyList<RebSectComp> comps = rebarSection.LongitudinalBarsForDesignSpec(rebarDesignSpec);

                // Extents along the reinforced curve of the components with raw area (xMin–xMax)
                // and with developed area (yMin–yMax). With no such component the range stays
                // empty, because min starts at 1 and max at 0.
                double totalRawAs = 0;
                double totalDevTAs = 0;
                double xMin = 1;
                double xMax = 0;
                double yMin = 1;
                double yMax = 0;

                foreach (RebSectComp comp in comps)
                {
                    totalRawAs += comp.AsRaw;
                    totalDevTAs += comp.AsDevTension;
                    IReadOnlyList<IPoint2D> barLocations = comp.BarLocations();
                    IPoint2D firstLocation = barLocations.First();
                    IPoint2D lastLocation = barLocations.Last();
                    double firstFract = rebarDesignSpec.ReinforcedGeometric.FractionBounded(firstLocation);
                    double lastFract = rebarDesignSpec.ReinforcedGeometric.FractionBounded(lastLocation);
                    if (comp.AsRaw > 0)
                    {
                        xMin = Math.Min(xMin, firstFract);
                        xMin = Math.Min(xMin, lastFract);
                        xMax = Math.Max(xMax, firstFract);
                        xMax = Math.Max(xMax, lastFract);
                    }
                    if (comp.AsDevTension > 0)
                    {
                        yMin = Math.Min(yMin, firstFract);
                        yMin = Math.Min(yMin, lastFract);
                        yMax = Math.Max(yMax, firstFract);
                        yMax = Math.Max(yMax, lastFract);
                    }
                }

                // More than one component at a section sets this flag, which forces extension from
                // here on; it is never cleared.
                if (comps.Count > 1)
                {
                    asNotDetermined = true;
                }

                // At an interior span boundary the same ratio also has a section in the
                // neighbouring span. Whichever side demands more area supplies the totals and
                // extents.
                if (frameRatio > 0 && frameRatio < frame.Spans.Count && frameRatio % 1 == 0)
                {
                    //special case.  A "previous" section can be in the span prior because this could be land on an exact value on the big frame
                    SpDes prevSpanDesign;
                    SectDes prevSectionDesign;
                    RebSect previousRebar;
                    // A positive in-span ratio means the snap put the point at the end of a span,
                    // so the next span's start is read; otherwise the previous span's end is read.
                    if (spanRatio > 0)
                    {
                        //current value is at end of span - reference next span value
                        prevSpanDesign = rebarDesign.SpanDesigns[spanRatioIndex + 1];
                        prevSectionDesign = prevSpanDesign.SectionDesignAtSpanRatio(0);
                        previousRebar = prevSectionDesign.Rebar;
                    }
                    else
                    {
                        //current value is at beginning of span - reference previous span value
                        prevSpanDesign = rebarDesign.SpanDesigns[spanRatioIndex - 1];
                        prevSectionDesign = prevSpanDesign.SectionDesignAtSpanRatio(1);
                        previousRebar = prevSectionDesign.Rebar;
                    }
                    IReadOnlyList<RebSectComp> previousComps = previousRebar.LongitudinalBarsForDesignSpec(rebarDesignSpec);

                    double prevTotalRawAs = 0;
                    double prevTotalDevTAs = 0;
                    double prevXMin = 1;
                    double prevXMax = 0;
                    double prevYMin = 1;
                    double prevYMax = 0;
                    foreach (RebSectComp comp in previousComps)
                    {
                        prevTotalRawAs += comp.AsRaw;
                        prevTotalDevTAs += comp.AsDevTension;
                        IReadOnlyList<IPoint2D> barLocations = comp.BarLocations();
                        IPoint2D firstLocation = barLocations.First();
                        IPoint2D lastLocation = barLocations.Last();
                        double firstFract = rebarDesignSpec.ReinforcedGeometric.FractionBounded(firstLocation);
                        double lastFract = rebarDesignSpec.ReinforcedGeometric.FractionBounded(lastLocation);
                        if (comp.AsRaw > 0)
                        {
                            prevXMin = Math.Min(prevXMin, firstFract);
                            prevXMin = Math.Min(prevXMin, lastFract);
                            prevXMax = Math.Max(prevXMax, firstFract);
                            prevXMax = Math.Max(prevXMax, lastFract);
                        }
                        if (comp.AsDevTension > 0)
                        {
                            prevYMin = Math.Min(prevYMin, firstFract);
                            prevYMin = Math.Min(prevYMin, lastFract);
                            prevYMax = Math.Max(prevYMax, firstFract);
                            prevYMax = Math.Max(prevYMax, lastFract);
                        }
                    }

                    if (prevTotalRawAs > totalRawAs)
                    {
                        totalRawAs = prevTotalRawAs;
                        xMin = prevXMin;
                        xMax = prevXMax;
                        if (previousComps.Count > 1)
                        {
                            asNotDetermined = true;
                        }
                    }
                    if (prevTotalDevTAs > totalDevTAs)
                    {
                        totalDevTAs = prevTotalDevTAs;
                        yMin = prevYMin;
                        yMax = prevYMax;
                        if (previousComps.Count > 1)
                        {
                            asNotDetermined = true;
                        }
                    }
                }
                // Bars inside each extent are counted in two pairs, separately for the raw and the
                // developed extents. The barIndex counters count bars marked non-zero, and the
                // continuousBarCount counters count bars marked 0.
                int barIndexMin = 0;
                int barIndexMax = 0;
                int continuousBarCountMin = 0;
                int continuousBarCountMax = 0;
                for (int barIndex = 0; barIndex < rebarLocations.Count; barIndex++)
                {
                    double ratio = locationRatios[barIndex];

                    //discontinuous reinforcing should be respected exactly
                    if (continuousBarLocations[barIndex] == 0)
                    {
                        if (ratio >= xMin && ratio <= xMax)
                        {
                            continuousBarCountMin++;
                        }
                        if (ratio >= yMin && ratio <= yMax)
                        {
                            continuousBarCountMax++;
                        }
                    }
                    else
                    {
                        if (ratio >= xMin && ratio <= xMax)
                        {
                            barIndexMin++;
                        }
                        if (ratio >= yMin && ratio <= yMax)
                        {
                            barIndexMax++;
                        }
                    }
                }

                // Area provided here: the non-zero-marked bars inside the raw extent, plus the
                // 0-marked ones once extension has begun, times the unit bar area. Three plus two
                // bars of 314 give 1570.
                int totalBarCount = barIndexMin;
                if (extend)
                {
                    totalBarCount += continuousBarCountMin;
                }

                double localAs = totalBarCount * rebar.UnitAs;

                // Bars used for the spacing and count checks. Before extension, the 0-marked bars
                // are removed, so the remaining continuous bars must satisfy the spec on their
                // own.
                List<IPoint2D> extendingGroupBarLocations = new List<IPoint2D>(rebarLocations);

                if (!extend)
                {
                    for (int barIndex = rebarLocations.Count - 1; barIndex >= 0; barIndex--)
                    {
                        if (continuousBarLocations[barIndex] == 0)
                        {
                            extendingGroupBarLocations.RemoveAt(barIndex);
                        }
                    }
                }

                List<double> barSpacings = PointSpacing(extendingGroupBarLocations);
                double maxSpacing = barSpacings.Count == 0 ? double.PositiveInfinity : barSpacings.Max();

                // Index of this bar type within the spec, or −1 if absent, passed to
                // MaxCenterSpacing.
                int barTypeIndex = -1;
                for (int iDes = 0; iDes < rebarDesignSpec.BarTypeCount; iDes++)
                {
                    if (rebar.Equals(rebarDesignSpec.BarType(iDes)))
                    {
                        barTypeIndex = iDes;
                        break;
                    }
                }

                // Any of these conditions, or asNotDetermined, marks this as the first section
                // where the continuous bars alone are not enough.
                bool asViolated = localAs < totalRawAs;
                bool spacingViolated = maxSpacing > (rebarDesignSpec.MaxCenterSpacing(barTypeIndex));
                bool barCountViolated = extendingGroupBarLocations.Count < rebarDesignSpec.MinimumNumBars;
                if (!extend)
                {
                    if (asNotDetermined || asViolated || spacingViolated || barCountViolated)
                    {
                        extend = true;

                        // The cut bars end between the previous section and this one, where the
                        // linearly interpolated developed demand equals the provided area. Walking
                        // with +1 from 1.6 (demand 200) to 1.5 (demand 600) with 400 provided
                        // gives an offset of (600 − 400)/(600 − 200) = 0.5, so the bars end at
                        // 1.55 before snapping.
                        double fractionalOffset = 0;
                        if (ratioIndex > 0 && totalDevTAs > localAs)
                        {
                            if (totalDevTAs <= asMoment)
                            {
                                fractionalOffset = 1;
                            }
                            else
                            {
                                fractionalOffset = (totalDevTAs - localAs) / (totalDevTAs - asMoment);
                            }

                        }
                        // The offset is kept within [0, 1], so the end never passes the previous
                        // section. At the first visited section, the end is this section itself.
                        fractionalOffset = Math.Max(fractionalOffset, 0);
                        fractionalOffset = Math.Min(fractionalOffset, 1);
                        double fractionalSpacing = ratioIndex == 0 ? 0 : Math.Abs(frameRatio - limitedRatios[ratioIndex - 1]) * fractionalOffset;

                        // Only 0-marked bars move. With +1 the end snaps up and is capped at the
                        // bar's available end ratio; with −1 it snaps down and is held at or after
                        // the available start ratio.
                        for (int barIndex = 0; barIndex < barRatios.Count; barIndex++)
                        {
                            if (continuousBarLocations[barIndex] == 0)
                            {
                                if (directionFactor < 1)
                                {
                                    double newRatio = SpanRatioTools.SnapSpanRatioDown(frameRatio + fractionalSpacing * directionFactor);
                                    newRatio = Math.Max(newRatio, availableExtensionRatios[barIndex]);
                                    barRatios[barIndex] = newRatio;
                                }
                                else
                                {
                                    double newRatio = SpanRatioTools.SnapSpanRatioUp(frameRatio + fractionalSpacing * directionFactor);
                                    newRatio = Math.Min(newRatio, availableExtensionRatios[barIndex]);
                                    barRatios[barIndex] = newRatio;
                                }
                            }
                        }
                        // Recomputed with the 0-marked bars now counted, for the development step
                        // below.
                        localAs = (barIndexMin + continuousBarCountMin) * rebar.UnitAs;
                    }
                }

                // Saved for the interpolation at the next, more inward section.
                asMoment = totalDevTAs;
                List<bool> includeBar = new List<bool>(availableExtensionRatios.Count);
                for (int barIndex = 0; barIndex < availableExtensionRatios.Count; barIndex++)
                {
                    // A bar is developed at this ratio only when its available extension still
                    // reaches this point in the walking direction. A 0-marked bar also needs
                    // extension to have begun.
                    double delta = (availableExtensionRatios[barIndex] - frameRatio) * directionFactor;
                    if (delta < 0)
                    {
                        includeBar.Add(false);
                    }
                    else
                    {
                        includeBar.Add(true);
                    }

                    if (!extend && continuousBarLocations[barIndex] == 0)
                    {
                        includeBar[barIndex] = false;
                    }
                }

                // Gives, per hook type, the largest development length over the included bars of
                // the peak section's components, plus the code's requested extension length at
                // this ratio.
                CalculateDevAndExtensionLengths(frame, frameRatio, directionFactor,
                    peakRebarSection, code, hookTypes,
                    peakRebarSection.LongitudinalBarsForDesignSpec(rebarDesignSpec), rebarLocations,
                    includeBar, out IEnumerable<double> devLengths, out double extensionLength);

                for (int barIndex = 0; barIndex < rebarLocations.Count; barIndex++)
                {
                    // Bars marked 0 are skipped until extension has begun.
                    if (!(extend || continuousBarLocations[barIndex] != 0))
                    {
                        continue;
                    }
                    int startHookChoice = -1;
                    int hookIndex = 0;

                    while (true)
                    {
                        // Guards the hook retries: more attempts than the hook-type count plus two
                        // throws.
                        if (hookIndex > hookTypes.Count() + 2)
                        {
                            throw new System.Exception("maximum iterations reached in extendAndDevelopBars");
                        }

                        hookIndex++;
                        // The area to develop here is the unit area times the number of bars
                        // inside the developed extent.
                        double requiredDev = barIndexMax * rebar.UnitAs;
                        if (extend)
                        {
                            requiredDev += continuousBarCountMax * rebar.UnitAs;
                        }

                        //make sure we start at least with the uncracked transfer on the subsequent spans
                        double previousLocationAdjustMent = 1;
                        // The development length is scaled by the share of demand to provision:
                        // with 600 demanded and 800 to develop, only 75 % of the length is needed.
                        // With no demand, the current hook is recorded and nothing is extended.
                        if (totalDevTAs == 0)
                        {
                            previousLocationAdjustMent = 0;
                        }
                        else
                        {
                            if (requiredDev > 0)
                            {
                                previousLocationAdjustMent = Math.Min(1, totalDevTAs / requiredDev);
                            }
                        }

                        // The first attempt and the first retry both use hook index 0; each
                        // further retry moves to the next hook type.
                        int hook = startHookChoice == -1 ? 0 : startHookChoice;
                        if (previousLocationAdjustMent == 0)
                        {
                            barHooks[barIndex] = Math.Max(barHooks[barIndex], hookTypes.ElementAt(hook));
                            break;
                        }

                        double extendedDev = devLengths.ElementAt(hook) * previousLocationAdjustMent;

                        // Only the first attempt adds the code's requested extension. It adds all
                        // of it when the code makes extensions additive, otherwise only the part
                        // beyond the development length, so an extension of 200 against a
                        // development of 300 adds nothing.
                        double measuredOffsetDistance = 0;
                        if (startHookChoice == -1)
                        {
                            if (code.RequestedExtensionAdditive())
                            {
                                measuredOffsetDistance = extensionLength;
                            }
                            else
                            {
                                measuredOffsetDistance = Math.Max(0, extensionLength - extendedDev);
                            }
                        }

                        double totalRequested = extendedDev + measuredOffsetDistance;

                        // Length already available from this ratio to the bar's current end in the
                        // walking direction, floored at zero.
                        double availableDistance = directionFactor * CalcFrameDistance(frame, frameRatio, barRatios[barIndex]);
                        availableDistance = Math.Max(availableDistance, 0);

                        // There is enough length: the hook is recorded, keeping the larger hook
                        // value already set for the bar.
                        if (availableDistance >= totalRequested)
                        {
                            barHooks[barIndex] = Math.Max(barHooks[barIndex], hookTypes.ElementAt(hook));
                            break;
                        }

                        // Further length the bar could still gain before reaching its available
                        // limit.
                        double distanceFromBarRatioToFullyAvailableRatio = Math.Max(0, directionFactor * CalcFrameDistance(frame, barRatios[barIndex], availableExtensionRatios[barIndex]));
                        double distanceMissing = totalRequested - availableDistance;

                        // There is not enough room: the bar is run to its limit and the next hook
                        // option is tried while one remains. Once the options run out, the last
                        // result stands.
                        if (distanceMissing > distanceFromBarRatioToFullyAvailableRatio)
                        {
                            barRatios[barIndex] = availableExtensionRatios[barIndex];
                            barHooks[barIndex] = Math.Max(barHooks[barIndex], hookTypes.ElementAt(hook));
                            if (startHookChoice < devLengths.Count() - 1)
                            {
                                startHookChoice++;
                                continue;
                            }
                        }
                        else
                        {
                            // There is enough room: the bar end is pushed out by exactly the
                            // missing length along the frame.
                            if (directionFactor > 0)
                            {
                                barRatios[barIndex] = CalcFrameRatioTowardEnd(frame, barRatios[barIndex], distanceMissing);
                            }
                            else
                            {
                                barRatios[barIndex] = CalcFrameRatioTowardStart(frame, barRatios[barIndex], distanceMissing);
                            }
                            barHooks[barIndex] = Math.Max(barHooks[barIndex], hookTypes.ElementAt(hook));
                        }

                        break;
                    }
                }
            }
        }

        // Lays out the bars of one spec within one longitudinal region. It reads the components at
        // the region's peak section, sorts them along the spec's reinforced curve and lists every
        // bar location with its available extension limits. CalculateMostEffectiveBars marks which
        // bars run continuously, and ExtendAndDevelopBars then sets ends and hooks, first toward
        // the region end and then toward its start. All bars share the first component's bar type,
        // returned as rebar.
        protected static void CalcRegionBarDetailingInfo(List<double> rebarFrameRatios, double regionStartRatio, double regionEndRatio, int regionPeakSpan, double regionPeakSpanRatio, Fr frame, FrDes rebarDesign, RebDesSpec rebarDesignSpec, Code code, IEnumerable<int> hookTypes, double continuousBarFraction, out List<IPoint2D> rebarLocations, out List<double> startRatios, out List<double> endRatios, out List<int> startHooks, out List<int> endHooks, out IndRebSect rebar)
        {
            SpDes spanDesignMax = rebarDesign.SpanDesigns[regionPeakSpan];
            SectDes sectionDesignMax = spanDesignMax.SectionDesignAtSpanRatio(regionPeakSpanRatio);
            RebSect rebarMax = sectionDesignMax.Rebar;
            IReadOnlyList<RebSectComp> compsMax = rebarMax.LongitudinalBarsForDesignSpec(rebarDesignSpec);
            // Peak position as a single snapped frame ratio.
            double peakFrameRatio = SpanRatioTools.SnapSpanRatio(regionPeakSpan + regionPeakSpanRatio);
            rebarLocations = new List<IPoint2D>();
            rebar = default(IndRebSect);
            List<double> availableRatiosStart = new List<double>();
            List<double> availableRatiosEnd = new List<double>();
            startRatios = new List<double>();
            endRatios = new List<double>();
            startHooks = new List<int>();
            endHooks = new List<int>();
            // Each component is keyed by the lower curve fraction of its start and end points.
            List<double> startNumbers = new List<double>(compsMax.Count());

            for (int barIndex = 0; barIndex < compsMax.Count(); barIndex++)
            {
                var locationBar = compsMax[barIndex];
                var min1 = rebarDesignSpec.ReinforcedGeometric.FractionUnbounded(locationBar.ReinforcedGeometric.StartPoint);
                var min2 = rebarDesignSpec.ReinforcedGeometric.FractionUnbounded(locationBar.ReinforcedGeometric.EndPoint);
                startNumbers.Add(Math.Min(min1, min2));
            }
            // Components are reordered by ascending key, with ties keeping their input order. Each
            // component should be placed exactly once; otherwise the count check below throws.
            var startNumbersSorted = new List<double>(startNumbers);
            startNumbersSorted.Sort();
            startNumbersSorted = startNumbersSorted.Distinct().ToList();
            List<RebSectComp> compsSorted = new List<RebSectComp>(compsMax.Count());

            for (int foundCounter = 0; foundCounter < startNumbersSorted.Count(); foundCounter++)
            {
                double nextRatio = startNumbersSorted[foundCounter];
                int startIndex = 0;
                while (true)
                {
                    int foundIndex = startNumbers.FindIndex(startIndex, ratio => ratio == nextRatio);
                    if (foundIndex < 0)
                    {
                        break;
                    }
                    compsSorted.Add(compsMax[foundIndex]);
                    startIndex = foundIndex + 1;
                }
            }

            if (compsMax.Count() != compsSorted.Count())
            {
                throw new System.Exception("Sorting error in CalcRegionBarDetailingInfo()");
            }

            int counter = 0;

            foreach (RebSectComp comp in compsSorted)
            {
                var locations = comp.BarLocations();
                for (int iLocation = 0; iLocation < locations.Count; iLocation++)
                {
                    counter++;
                    var location = locations[iLocation];
                    // The bar type is taken from the first location of the first sorted component.
                    if (rebar == null)
                    {
                        rebar = comp.RebarType;
                    }
                    rebarLocations.Add(location);
                    // Each bar's own limits: how far back toward the frame start and forward
                    // toward the frame end the concrete lets it run from the peak.
                    var startRatioMin = AvailableExtensionRatioStart(frame, location, peakFrameRatio, code);
                    availableRatiosStart.Add(startRatioMin);
                    var startRatioMax = AvailableExtensionRatioEnd(frame, location, peakFrameRatio, code);
                    availableRatiosEnd.Add(startRatioMax);
                    // Every bar starts and ends at the peak with hook value 1 until the extension
                    // step changes them.
                    startRatios.Add(peakFrameRatio);
                    endRatios.Add(peakFrameRatio);
                    startHooks.Add(1);
                    endHooks.Add(1);
                }
            }

            // 1 marks bars kept continuous and 0 marks bars that may be cut. Continuous bars run
            // straight to the region ends, limited by their available ratios.
            var copyBarLocations = CalculateMostEffectiveBars(rebarLocations, rebarDesignSpec, continuousBarFraction);

            for (int i = 0; i < endRatios.Count; i++)
            {
                if (copyBarLocations[i] > 0)
                {
                    endRatios[i] = Math.Min(regionEndRatio, availableRatiosEnd[i]);
                    startRatios[i] = Math.Max(regionStartRatio, availableRatiosStart[i]);
                }
            }
            //package it
            ExtendAndDevelopBars(rebarFrameRatios, regionEndRatio, peakFrameRatio, frame, rebarDesign, rebarDesignSpec, rebar, code, hookTypes, rebarMax, rebarLocations, availableRatiosEnd, copyBarLocations, 1, ref endRatios, ref endHooks);
            // The end side runs first with +1, then this start side with −1. Both use the same
            // continuity marks, but each side decides on its own when the cut bars must extend.
            ExtendAndDevelopBars(rebarFrameRatios, regionStartRatio, peakFrameRatio, frame, rebarDesign, rebarDesignSpec, rebar, code, hookTypes, rebarMax, rebarLocations, availableRatiosStart, copyBarLocations, -1, ref startRatios, ref startHooks);

        }

        // For each hook type, in the given order, returns the largest tension development length
        // over the included bars of the given components. It also returns the code's requested
        // extension length for the section ahead.
        protected static void CalculateDevAndExtensionLengths(Fr frame, double frameRatio, int directionFactor, RebSect rebarSection, Code code, IEnumerable<int> hookTypes, IEnumerable<RebSectComp> components, IList<IPoint2D> rebarLocations, IList<bool> includeBar, out IEnumerable<double> devLengths, out double extensionLength)
        {
            int spanIndex;
            double spanRatio;
            // Sections ahead of and behind the ratio in the walking direction. The section ahead
            // is the default, and the extension length is based on it.
            ConcSect concreteSection = FindConcreteSection(frame, frameRatio, directionFactor, out spanIndex, out spanRatio);
            int spanIndex1;
            double spanRatio1;
            ConcSect concreteSection1 = FindConcreteSection(frame, frameRatio, -directionFactor, out spanIndex1, out spanRatio1);

            List<double> localDevLengthList = new List<double>(5);

            extensionLength = code.RequestedExtensionLength(concreteSection, rebarSection);

            for (int i = 0; i < hookTypes.Count(); i++)
            {
                double localDevLength = 0;
                foreach (RebSectComp comp in components)
                {
                    IReadOnlyList<IPoint2D> barLocations = comp.BarLocations();
                    for (int barIndex = 0; barIndex < barLocations.Count; barIndex++)
                    {
                        IPoint2D barLocation = barLocations[barIndex];
                        // Bars are matched to rebarLocations by IndexOf, so includeBar must be
                        // indexed like rebarLocations.
                        int locationIndex = rebarLocations.IndexOf(barLocation);
                        if (!includeBar[locationIndex])
                        {
                            continue;
                        }
                        ConcSect localConcreteSection = concreteSection;

                        // A bar closer than one bar diameter to the edge of the section ahead, or
                        // outside it, is developed in the section behind instead.
                        IShape2D concOffset = localConcreteSection.SectionShape.Offset(-comp.RebarType.Diameter);
                        if (!concOffset.Contains(barLocation))
                        {
                            localConcreteSection = concreteSection1;
                        }
                        localDevLength = Math.Max(localDevLength, code.TensionDevelopmentLength(hookTypes.ElementAt(i), localConcreteSection, rebarSection, comp, barIndex));
                    }
                }
                localDevLengthList.Add(localDevLength);
            }
            // An empty or fully excluded set of bars gives 0 for every hook type.
            devLengths = localDevLengthList;
        }

        // Picks the frame's concrete section at a ratio, looking forward (+1) or backward (−1).
        // Forward takes the first section at or beyond the in-span ratio, backward the last one at
        // or before it, falling back to the span's last or first section.
        public static ConcSect FindConcreteSection(Fr frame, double frameRatio, int directionFactor, out int spanNumber, out double spanRatio)
        {
            SpanRatioTools.CalcSnappedSpanRatio(frameRatio, out spanNumber, out spanRatio);
            // At an interior span boundary the lookup crosses into the span on the walking side.
            // If the snap gives the end of span 1 for 2.0 and the direction is +1, span 2 at ratio
            // 0 is used.
            if (frameRatio > 0 && frameRatio < frame.Spans.Count && frameRatio % 1 == 0)
            {
                //catch case where we are on a span break
                if (spanRatio == 1 && directionFactor > 0)
                {
                    spanNumber += 1;
                    spanRatio = 0;
                }
                else if (spanRatio == 0 && directionFactor < 0)
                {
                    spanNumber -= 1;
                    spanRatio = 1;
                }
            }

            Sp span = frame.Spans[spanNumber];
            List<double> sectionSpanRatios = span.SectionSpanRatios.ToList();
            double targetRatio = spanRatio;
            int index;
            if (directionFactor > 0)
            {
                index = sectionSpanRatios.FindIndex(x => x >= targetRatio);
                if (index < 0)
                {
                    index = sectionSpanRatios.Count - 1;
                }
            }
            else
            {
                index = sectionSpanRatios.FindLastIndex(x => x <= targetRatio);
                if (index < 0)
                {
                    index = 0;
                }
            }
            // ConcreteSections is read at the same index as SectionSpanRatios, so the two lists
            // are treated as parallel.
            return frame.Spans[spanNumber].ConcreteSections[index];
        }

        // Groups bar locations into layers by their distance from the spec's reinforced curve. It
        // returns each bar's layer index and the layer count, with layer 0 at the smallest
        // distance.
        protected static void CalcLayerInfo(IEnumerable<IPoint2D> rebarLocations, RebDesSpec rebarDesignSpec, out List<int> layerIndexes, out int numLayers)
        {
            //populate distances
            List<double> distances = new List<double>(rebarLocations.Count());
            foreach (IPoint2D location in rebarLocations)
            {
                distances.Add(rebarDesignSpec.ReinforcedGeometric.DistanceUnbounded(location));
            }

            // Each pass takes the first remaining distance as a layer and drops everything within
            // ±5 % of it, so 50, 51 and 100 give layers at 50 and 100.
            List<double> distinctDistances = new List<double>();
            List<double> tempDistances = new List<double>(distances);
            while (tempDistances.Count > 0)
            {
                double commonDistance = tempDistances[0];
                double minValue = commonDistance * 0.95;
                double maxValue = commonDistance * 1.05;
                tempDistances.RemoveAll(x => x >= minValue && x <= maxValue);
                distinctDistances.Add(commonDistance);
            }
            distinctDistances.Sort();
            numLayers = distinctDistances.Count;

            List<int> locationLayers = new List<int>(rebarLocations.Count());
            for (int barIndex = 0; barIndex < rebarLocations.Count(); barIndex++)
            {
                double currentLocation = distances[barIndex];
                double minValue = currentLocation * 0.95;
                double maxValue = currentLocation * 1.05;
                // A bar's layer is the first layer value within ±5 % of the bar's own distance. In
                // the example, 51 falls in layer 0 and 100 in layer 1.
                int index = distinctDistances.FindIndex(x => x >= minValue && x <= maxValue);
                locationLayers.Add(index);
            }
            layerIndexes = locationLayers;
        }

        // Marks each bar location 1 to keep it continuous or 0 to allow it to be cut. At least
        // continuousBarFraction of the bars, rounded up, stay 1. The others are taken whole layers
        // at a time, starting from the layer with the largest distance, and a partly taken layer
        // keeps bars spread evenly along the curve.
        private static List<int> CalculateMostEffectiveBars(IEnumerable<IPoint2D> rebarLocations, RebDesSpec rebarDesignSpec, double continuousBarFraction)
        {
            // Ten bars with a fraction of 0.4 keep 4 and leave 6 to be cut.
            int minIncludeBars = (int)Math.Ceiling(rebarLocations.Count() * continuousBarFraction);
            int includeInRun360 = rebarLocations.Count() - minIncludeBars;

            List<int> continuousBarIndex = new List<int>();
            ICurve2D reinforcedGeometric = rebarDesignSpec.ReinforcedGeometric;

            List<double> fractions = new List<double>();
            foreach (IPoint2D location in rebarLocations)
            {
                continuousBarIndex.Add(1);
                fractions.Add(reinforcedGeometric.FractionBounded(location));
            }

            // Nothing to cut, so every bar stays 1.
            if (includeInRun360 <= 0)
            {
                return continuousBarIndex;
            }

            CalcLayerInfo(rebarLocations, rebarDesignSpec, out List<int> locationLayers, out int numLayers);

            //first do layers
            for (int layerIndex = numLayers - 1; layerIndex >= 0; layerIndex--)
            {
                if (includeInRun360 <= 0)
                {
                    break;
                }

                //How many bars are in this layer?
                int barsInLayer = locationLayers.FindAll(i => i == layerIndex).Count;
                // A layer that fits entirely in the remaining count is cut whole; 4 bars in the
                // outer layer use 4 of the 6.
                if (barsInLayer <= includeInRun360)
                {
                    //consume all of these bars
                    for (int i = 0; i < locationLayers.Count; i++)
                    {
                        if (locationLayers[i] == layerIndex)
                        {
                            continuousBarIndex[i] = 0;
                        }
                    }
                    includeInRun360 -= barsInLayer;
                }
                else
                {
                    //only grab some of these bars - distribute them
                    int excessCount = barsInLayer - includeInRun360;
                    // Here only excessCount bars of the layer are kept. Targets are spaced evenly
                    // between the smallest and largest curve fraction of all bars (0.5 for a
                    // single bar), and the layer bar closest to each target is set back to 1. In
                    // the example the inner layer of 6 keeps 4, at the minimum, minimum plus one
                    // third of the range, and so on.
                    double interval = (fractions.Max() - fractions.Min()) / (double)(excessCount - 1);
                    List<int> addList = new List<int>();
                    for (int i = 0; i < excessCount; i++)
                    {
                        double targetValue = excessCount == 1 ? 0.5 : fractions.Min() + i * interval;
                        double minError = double.PositiveInfinity;
                        int minIndex = -1;

                        for (int barIndex = 0; barIndex < rebarLocations.Count(); barIndex++)
                        {
                            if (locationLayers[barIndex] == layerIndex)
                            {
                                //block out all of the bars in this layer
                                continuousBarIndex[barIndex] = 0;

                                double error = Math.Abs(fractions[barIndex] - targetValue);
                                if (error < minError)
                                {
                                    minError = error;
                                    minIndex = barIndex;
                                }
                            }
                        }
                        addList.Add(minIndex);
                    }
                    foreach (int index in addList)
                    {
                        continuousBarIndex[index] = 1;
                    }
                    includeInRun360 = 0;
                }
            }
            return continuousBarIndex;
        }

        // Furthest frame ratio toward the frame start that a bar at this location can reach from
        // frameRatio. It steps back over whole spans while each earlier span's first section has a
        // core shape containing the bar. It then stops inside the last such span at the lesser of
        // its first section ratio and the end cover over the span length. A bar outside the
        // section behind the ratio gets no extension.
        protected static double AvailableExtensionRatioStart(Fr frame, IPoint2D rebarLocation, double frameRatio, Code code)
        {
            int spanRatioIndex;
            double spanRatio;
            ConcSect concreteSection = FindConcreteSection(frame, frameRatio, -1, out spanRatioIndex, out spanRatio);
            if (!concreteSection.SectionShape.Contains(rebarLocation))
            {
                //not in this span at all.  For instance, a skewed bar that is continuous in other spans but skips this one
                return frameRatio;
            }
            // Stays at the current span when even the previous span's core does not contain the
            // bar.
            int finalSpanCheckIndex = spanRatioIndex;
            //Check for out of concrete section. ignore clear area
            for (int i = spanRatioIndex - 1; i >= 0; i--)
            {
                Sp span = frame.Spans[i];
                ConcSect concSection = span.ConcreteSections[0];
                if (concSection.CoreShape == null || !concSection.CoreShape.Contains(rebarLocation))
                {
                    //bar can't continue past here
                    break;
                }
                finalSpanCheckIndex = i;
            }
            Sp finalSpan = frame.Spans[finalSpanCheckIndex];
            double availableRatio1 = finalSpan.SectionSpanRatios.First();
            // End cover as a ratio of the span: 50 over a 5000 span is 0.01. With the first
            // section at 0, the limit is 0, the span start.
            double availableRatio2 = code.BarDetailingEndCover() / finalSpan.SpanData.SpanLength;

            double availableRatio3 = Math.Min(availableRatio1, availableRatio2);

            // Converted back to a frame ratio, never beyond frameRatio itself.
            double availableRatio4 = finalSpanCheckIndex + availableRatio3;
            availableRatio4 = Math.Min(availableRatio4, frameRatio);
            return SpanRatioTools.SnapSpanRatio(availableRatio4);
        }

        // Mirror image toward the frame end. The limit inside the last span is the greater of its
        // last section ratio and 1 minus end cover over span length (max(1, 0.99) = 1), and the
        // result is never before frameRatio.
        protected static double AvailableExtensionRatioEnd(Fr frame, IPoint2D rebarLocation, double frameRatio, Code code)
        {
            int spanRatioIndex;
            double spanRatio;
            ConcSect concreteSection = FindConcreteSection(frame, frameRatio, 1, out spanRatioIndex, out spanRatio);
            if (!concreteSection.SectionShape.Contains(rebarLocation))
            {
                //not in this span at all.  For instance, a skewed bar that is continuous in other spans but skips this one
                return frameRatio;
            }
            int finalSpanCheckIndex = spanRatioIndex;
            //Check for out of concrete section. ignore clear area
            for (int i = spanRatioIndex + 1; i < frame.Spans.Count; ++i)
            {
                Sp span = frame.Spans[i];
                ConcSect concSection = span.ConcreteSections[0];
                if (concSection.CoreShape == null || !concSection.CoreShape.Contains(rebarLocation))
                {
                    //bar can't continue past here
                    break;
                }
                finalSpanCheckIndex = i;
            }
            Sp finalSpan = frame.Spans[finalSpanCheckIndex];
            double availableRatio1 = finalSpan.SectionSpanRatios.Last();
            double availableRatio2 = 1 - code.BarDetailingEndCover() / finalSpan.SpanData.SpanLength;
            double availableRatio3 = Math.Max(availableRatio1, availableRatio2);
            double availableRatio4 = finalSpanCheckIndex + availableRatio3;
            availableRatio4 = Math.Max(availableRatio4, frameRatio);
            return SpanRatioTools.SnapSpanRatio(availableRatio4);
        }

        // The start limit expressed as a length. It is non-negative, since the limit never lies
        // beyond frameRatio toward the end.
        public static double AvailableExtensionDistanceStart(Fr frame, IPoint2D rebarLocation, double frameRatio, Code code)
        {
            double maxRay = AvailableExtensionRatioStart(frame, rebarLocation, frameRatio, code);
            return CalcFrameDistance(frame, maxRay, frameRatio);
        }

        // Length from frameRatio forward to the end limit.
        public static double AvailableExtensionDistanceEnd(Fr frame, IPoint2D rebarLocation, double frameRatio, Code code)
        {
            double minRay = AvailableExtensionRatioEnd(frame, rebarLocation, frameRatio, code);
            return CalcFrameDistance(frame, frameRatio, minRay);
        }

        // Signed length along the frame between two frame ratios, positive when the end ratio is
        // the larger. Both ratios must lie within 0 and the span count, or it throws.
        public static double CalcFrameDistance(Fr frame, double frameRatioStart, double frameRatioEnd)
        {
            if (frameRatioStart < 0 || frameRatioStart > frame.Spans.Count)
            {
                throw new System.Exception("frameRatioStart outside frame in CalcFrameDistance");
            }
            if (frameRatioEnd < 0 || frameRatioEnd > frame.Spans.Count)
            {
                throw new System.Exception("frameRatioEnd outside frame in CalcFrameDistance");
            }

            double directionFactor = frameRatioStart > frameRatioEnd ? -1 : 1;

            double partialRatioStart = Math.Min(frameRatioStart, frameRatioEnd);
            double partialRatioEnd = Math.Max(frameRatioStart, frameRatioEnd);

            int spanIndex1 = (int)Math.Floor(partialRatioStart);
            double spanRatio1 = partialRatioStart - spanIndex1;

            int spanIndex2 = (int)Math.Floor(partialRatioEnd);
            double spanRatio2 = partialRatioEnd - spanIndex2;
            // A ratio equal to the span count is read as ratio 1 of the last span, so the span
            // index stays valid.
            if (spanRatio1 == 0 && spanIndex1 > frame.Spans.Count - 1)
            {
                spanIndex1--;
                spanRatio1 = 1;
            }
            if (spanRatio2 == 0 && spanIndex2 > frame.Spans.Count - 1)
            {
                spanIndex2--;
                spanRatio2 = 1;
            }
            if (spanIndex1 == spanIndex2)
            {
                return directionFactor * (spanRatio2 - spanRatio1) * frame.Spans[spanIndex1].SpanData.SpanLength;
            }

            // Across different spans the length is the remainder of the first span, the used part
            // of the last span, and every span between. With spans of 4, 6 and 5, 0.5 to 2.2 gives
            // 2 + 1 + 6 = 9, and 2.2 to 0.5 gives −9.
            double totalLength = (1 - spanRatio1) * frame.Spans[spanIndex1].SpanData.SpanLength;
            totalLength += spanRatio2 * frame.Spans[spanIndex2].SpanData.SpanLength;
            for (int spanIndex = spanIndex1 + 1; spanIndex < spanIndex2; spanIndex++)
            {
                totalLength += frame.Spans[spanIndex].SpanData.SpanLength;
            }
            return directionFactor * totalLength;
        }

        // Frame ratio reached by moving a length forward from frameRatio, spilling into following
        // spans as needed. Each result is snapped up and capped at the end of the span it lands
        // in. A length longer than the rest of the frame returns 0.
        protected static double CalcFrameRatioTowardEnd(Fr frame, double frameRatio, double minExtensionLength)
        {
            if (frameRatio < 0 || frameRatio > frame.Spans.Count)
            {
                throw new System.Exception("frameRatio0 outside frame in CalcFrameDistance");
            }
            double startFractionalAbsRatio = frameRatio;
            double desiredExtension = minExtensionLength;

            SpanRatioTools.CalcSnappedSpanRatio(frameRatio, out var startSpanRatioIndex, out var startSpanAbsRatio);
            double startSpanLength = frame.Spans[startSpanRatioIndex].SpanData.SpanLength;
            double unusedRemainingStartSpan = (1 - startSpanAbsRatio) * startSpanLength;

            // With spans of 4 and 6, moving 1 forward from 0.5 gives 0.75 within span 0.
            if (desiredExtension <= unusedRemainingStartSpan)
            {
                double newFrameRatio = desiredExtension / startSpanLength;
                startFractionalAbsRatio += newFrameRatio;
                startFractionalAbsRatio = SpanRatioTools.SnapSpanRatioUp(startFractionalAbsRatio);
                double returnValue1 = (double)(startSpanRatioIndex + 1);
                return Math.Min(startFractionalAbsRatio, returnValue1);
            }
            //we will carry over
            desiredExtension -= unusedRemainingStartSpan;
            // From 0.5, a length of 5 uses the 2 left in span 0 and 3 of span 1, giving 1.5.
            startFractionalAbsRatio = startSpanRatioIndex + 1;
            for (int iSpan = startSpanRatioIndex + 1; iSpan < frame.Spans.Count; iSpan++)
            {
                double subsequentSpanLength = frame.Spans[iSpan].SpanData.SpanLength;
                if (desiredExtension <= subsequentSpanLength)
                {
                    //we found it
                    double additionalFrameRatio = desiredExtension / subsequentSpanLength;
                    startFractionalAbsRatio += additionalFrameRatio;
                    startFractionalAbsRatio = SpanRatioTools.SnapSpanRatioUp(startFractionalAbsRatio);
                    double returnValue2 = (double)(iSpan + 1);
                    return Math.Min(startFractionalAbsRatio, returnValue2);
                }
                //we will carry over
                desiredExtension -= subsequentSpanLength;
                startFractionalAbsRatio = iSpan + 1; //make sure it's integer
            }

            return 0; //we didn't find it - we reached the end of the line (less desired extension than we wanted!)
        }

        // Mirror of CalcFrameRatioTowardEnd toward the frame start. It snaps down and holds each
        // result at or after the start of the span it lands in; an overrun also returns 0.
        protected static double CalcFrameRatioTowardStart(Fr frame, double frameRatio, double minExtensionLength)
        {
            if (frameRatio < 0 || frameRatio > frame.Spans.Count)
            {
                throw new System.Exception("frameRatio0 outside frame in CalcFrameDistance");
            }
            double startFractionalAbsRatio = frameRatio;
            double desiredExtension = minExtensionLength;

            SpanRatioTools.CalcSnappedSpanRatio(frameRatio, out var startSpanRatioIndex, out var startSpanAbsRatio);
            double startSpanLength = frame.Spans[startSpanRatioIndex].SpanData.SpanLength;
            // Length between the span start and frameRatio. From 1.5 in spans of 4 and 6, there
            // are 3 behind it, so moving 5 backward uses those 3 and 2 of span 0, giving 0.5.
            double unusedRemainingStartSpan = startSpanAbsRatio * startSpanLength;

            if (desiredExtension <= unusedRemainingStartSpan)
            {
                double newFrameRatio = desiredExtension / startSpanLength;
                startFractionalAbsRatio -= newFrameRatio;
                startFractionalAbsRatio = SpanRatioTools.SnapSpanRatioDown(startFractionalAbsRatio);
                return Math.Max(startFractionalAbsRatio, (double)startSpanRatioIndex);
            }
            //we will carry over
            desiredExtension -= unusedRemainingStartSpan;
            startFractionalAbsRatio = startSpanRatioIndex;
            for (int iSpan = startSpanRatioIndex - 1; iSpan >= 0; iSpan--)
            {
                double previousSpanLength = frame.Spans[iSpan].SpanData.SpanLength;
                if (desiredExtension <= previousSpanLength)
                {
                    //we found it
                    double additionalFrameRatio = desiredExtension / previousSpanLength;
                    startFractionalAbsRatio -= additionalFrameRatio;
                    startFractionalAbsRatio = SpanRatioTools.SnapSpanRatioDown(startFractionalAbsRatio);
                    return Math.Max(startFractionalAbsRatio, (double)iSpan);
                }
                //we will carry over
                desiredExtension -= previousSpanLength;
                startFractionalAbsRatio = iSpan; //make sure it's integer
            }

            return 0; //we didn't find it - we reached the end of the line (less desired extension than we wanted!)
        }

        // Collects the frame ratios a detailing check must visit: every span section ratio, each
        // bar's start and end plus a point one snap step outside each, and each transverse zone's
        // start and end with points one snap step either side. The result is sorted, distinct and
        // clipped to the frame.
        protected static List<double> CriticalFrameRatios(IndRebDes rebarDesign, Fr frame)
        {
            List<double> frameRatios = new List<double>(40);
            //add all span section ratios
            for (int spanIndex = 0; spanIndex < frame.Spans.Count; spanIndex++)
            {
                Sp span = frame.Spans[spanIndex];
                IReadOnlyList<double> ratios = span.SectionSpanRatios;
                foreach (double ratio in ratios)
                {
                    double currentRatio = (double)ratio;
                    double frameRatio = SpanRatioTools.SnapSpanRatio(currentRatio + spanIndex);
                    frameRatios.Add(frameRatio);
                }
            }
            // One snapping step of SpanRatioTools, used as the offset for the extra points.
            double cover = SpanRatioTools.SnapValue;
            for (int groupIndex = 0; groupIndex < rebarDesign.RebarGroups.Count; groupIndex++)
            {
                IndRebGrp group = rebarDesign.RebarGroups[groupIndex];
                for (int locationIndex = 0; locationIndex < group.BarGeometry.Count; locationIndex++)
                {
                    IndRebGeom rebarLocation = group.BarGeometry[locationIndex];
                    //add cover zones at both ends of bar and
                    double coverStart = SpanRatioTools.SnapSpanRatio(rebarLocation.StartRatio - cover);
                    double coverEnd = SpanRatioTools.SnapSpanRatio(rebarLocation.StartRatio);
                    frameRatios.Add(coverStart);
                    frameRatios.Add(coverEnd);
                    //repeat for end of the bar goemetry for the end of the rebargroup
                    coverEnd = SpanRatioTools.SnapSpanRatio(rebarLocation.EndRatio);
                    coverStart = SpanRatioTools.SnapSpanRatio(rebarLocation.EndRatio + cover);
                    frameRatios.Add(coverEnd);
                    frameRatios.Add(coverStart);
                }
                // This loop sits inside the group loop, so the zones are added once per group; the
                // deduplication below removes the repeats.
                for (int transIndex = 0; transIndex < rebarDesign.TransverseRebarZones.Count; transIndex++)
                {
                    TransRebZone transZone = rebarDesign.TransverseRebarZones[transIndex];
                    //transverse zones help with clear coverzone endpoints
                    double coverStart = SpanRatioTools.SnapSpanRatio(transZone.StartRatio - cover);
                    double coverShortBarStart = SpanRatioTools.SnapSpanRatio(transZone.StartRatio + cover);
                    double coverEnd = SpanRatioTools.SnapSpanRatio(transZone.EndRatio - cover);
                    double coverShortBarEnd = SpanRatioTools.SnapSpanRatio(transZone.EndRatio + cover);
                    frameRatios.Add(coverStart);
                    frameRatios.Add(coverShortBarStart);
                    frameRatios.Add(coverEnd);
                    frameRatios.Add(coverShortBarEnd);
                }
            }

            // Points pushed below 0 or above the span count by the offsets are removed.
            double minFrameRatio = 0;
            double maxFrameRatio = frame.Spans.Count;

            frameRatios.Sort();
            frameRatios = frameRatios.Distinct().ToList();
            frameRatios.RemoveAll(x => x < minFrameRatio);
            frameRatios.RemoveAll(x => x > maxFrameRatio);
            return frameRatios;
        }

        // For one bar group at one frame ratio, lists per layer the raw unit area, the
        // tension-developed area and the location of each bar passing through the ratio. Bars at
        // the same location are merged, and duplicateBars reports whether any were.
        protected static void CalcRebarComponentInfo(Fr frame, IndRebDes rebarDesign, IndRebGrp group, double frameRatio, Code code, out List<List<double>> AsRawList, out List<List<double>> AsDevList, out List<List<IPoint2D>> barLocations, out bool duplicateBars)
        {
            List<IPoint2D> rebarLocations = new List<IPoint2D>();
            duplicateBars = false;
            // A bar is counted when its start and end ratios enclose frameRatio, except one that
            // starts exactly here with start hook value 6.
            for (int repIndex = 0; repIndex < group.BarGeometry.Count; repIndex++)
            {
                IndRebGeom rebarLocation = group.BarGeometry[repIndex];
                double frameRatio1 = rebarLocation.StartRatio;
                double frameRatio2 = rebarLocation.EndRatio;
                HkType startHook = rebarLocation.StartHookType;
                HkType endHook = rebarLocation.EndHookType;
                int iStartHook = Convert.ToInt32(startHook);
                if (frameRatio1 == frameRatio && iStartHook == 6)
                {
                    continue; //skip end bars
                }
                if (frameRatio1 > frameRatio || frameRatio2 < frameRatio)
                {
                    continue; //skip this one
                }
                rebarLocations.Add(rebarLocation.Location);
            }
            int numLayers = 1;
            List<int> locationLayers = null;
            // Without a design spec, all bars go to one layer and no per-bar layer indexes exist.
            if (group.DesignSpec != null)
            {
                CalcLayerInfo(rebarLocations, group.DesignSpec, out locationLayers, out numLayers);
            }

            AsRawList = new List<List<double>>(numLayers);
            AsDevList = new List<List<double>>(numLayers);
            barLocations = new List<List<IPoint2D>>(numLayers);
            //initialize for # layers
            for (int layerIndex = 0; layerIndex < numLayers; layerIndex++)
            {
                AsRawList.Add(new List<double>());
                AsDevList.Add(new List<double>());
                barLocations.Add(new List<IPoint2D>());
            }
            List<double> devLengths = null;
            //zero out the bars going in this column
            for (int iBar = 0; iBar < rebarLocations.Count(); iBar++)
            {
                int listIndex = 0;
                if (numLayers > 1)
                {
                    listIndex = locationLayers[iBar];
                }

                // Development factors are fetched once, on the first bar, from the transverse zone
                // at the ratio, the span's first concrete section and the code's extension length
                // there. They are then indexed by bar position in the collected list; with no bars
                // they are never fetched.
                if (devLengths == null)
                {
                    TransRebZone transZone = rebarDesign.TransverseZoneAtFrameRatio(frameRatio);
                    SpanRatioTools.CalcSnappedSpanRatio(frameRatio, out int spanIndex, out double fractionalAbsRatio);
                    ConcSect section = frame.Spans[spanIndex].ConcreteSections[0];
                    double hookDistance = code.RequestedExtensionLength(section, rebarDesign, frameRatio);
                    devLengths = code.TensionDevelopmentFactors(frame, group, transZone, hookDistance, frameRatio, locationLayers);
                }

                var barLocList = barLocations[listIndex];
                // A bar within 0.01 mm of one already listed in the same layer is merged: the raw
                // entry is not repeated, and the developed area becomes the larger of the two.
                int foundIndex = barLocList.FindIndex(p => DoubleExtensions.ToleranceEquals(p.Distance(rebarLocations[iBar]), 0, 0.01 * CoreUnits.Millimeter));
                if (foundIndex >= 0)
                {
                    AsDevList[listIndex][foundIndex] = Math.Max(AsDevList[listIndex][foundIndex], group.RebarType.UnitAs * devLengths[iBar]);
                    duplicateBars = true;
                    continue;
                }
                // Developed area is the unit area scaled by the bar's factor from the code.
                AsRawList[listIndex].Add(group.RebarType.UnitAs);
                AsDevList[listIndex].Add(group.RebarType.UnitAs * devLengths[iBar]);
                barLocations[listIndex].Add(rebarLocations[iBar]);
            }
        }
    }
}
