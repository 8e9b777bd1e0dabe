/*
 * Converts reinforcement read from the Rss model (walls, coupling beams, beams, columns and
 * isolated footings) into rebar objects on the matching members of the Ism model. It also reads
 * and writes per-member lists of rebar ids in named tables. The export methods turn a member's
 * stored id list into a stack, clear the list, and let GetRebarId pop one id for each rebar they
 * create; an id is reused when the shadow model holds an object of the same rebar type. New ids
 * are appended in creation order and the list is reversed at the end, so the next run pops them
 * back in the same order. Where positions come from Rss geometry, they are raised by OriginZ
 * before being placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
namespace Bentley.IsmRssLink.RssHandlers
{
    internal static class RebarUtils
    {
        /// <summary>
        /// Yield stress passed to every MaterialUtils.FindIsmRebarMaterial lookup in this class.
        /// </summary>
        private const double DefaultYieldStress = 60.0; // ksi
        /// <summary>
        /// Wall clear cover, used without unit conversion. It is passed to both panel property
        /// readers and used directly in the coupling beam tie sizes and layer offsets.
        /// </summary>
        private const double DefaultWallClearCoverDistance = .75;
        /// <summary>
        /// Fixed spacing given to every rectangle tie created for manually tied wall bar sets.
        /// </summary>
        private const double DefaultWallTieBarSpacing = 6.0;
        /// <summary>
        /// Cover used for columns and also for concrete beam bars. When Units is not EUnitsEnglish,
        /// the millimetre value on the next line divided by cMillimeterPerInch is used instead.
        /// </summary>
        private const double DefaultColumnClearCoveDistanceInches = 1.5;
        private const double DefaultColumnClearCoveDistanceMm = 37.5;
        /// <summary>
        /// Cover kept at each end of a coupling beam tie's layout path, chosen by unit system in
        /// the same way as the column cover.
        /// </summary>
        private const double DefaultCouplingBeamClearCoveDistanceInches = 1.5;
        private const double DefaultCouplingBeamClearCoveDistanceMm = 37.5;
        /// <summary>
        /// Surface type given to every rebar material lookup.
        /// </summary>
        private const IsmRebarSurface DefaultRebarSurface = IsmRebarSurface.RebarLong;
        /// <summary>
        /// Each table name pairs with a field name. The tables map a member's Ism id to its
        /// comma-joined rebar ids; GetRebarIdMapping reads them and StoreRebarIdMapping writes
        /// them.
        /// </summary>
        private const string BeamsRebarIdTableName = "BeamsRebarIdTable";
        private const string BeamsRebarIdTableFieldName = "RssIsmId";
        private const string WallsRebarIdTableName = "WallsRebarIdTable";
        private const string WallsRebarIdTableFieldName = "RssIsmId";
        private const string WallsCouplingBeamIdTableName = "WallsCouplingBeamIdTable";
        private const string WallsCouplingBeamIdTableFieldName = "RssIsmId";
        private const string ColumnRebarIdTableName = "ColumnRebarIdTable";
        private const string ColumnRebarIdTableFieldName = "RssIsmId";
        private const string IsolatedFndRebarIdTableName = "IsolatedFndRebarIdTable";
        private const string IsolatedFndRebarIdTableFieldName = "RssIsmId";

        /// <summary>
        /// Adds a layer parallel rebar to the surface member and derives its path and width from a
        /// four-cornered boundary. layoutBoundary must hold at least four points because index 3 is
        /// read. The path joins the midpoints of two opposite edges, so it runs across the bars.
        /// The width is the length of edge [1]-[2] in both branches.
        /// </summary>
        public static IIsmLayerParallelRebar CreateLayerParallelRebar(IIsmSurfaceMember ismSurfaceMember, IIsmPoint3D pVector, int barCount, double barSpacing, IIsmPoint3D barDirection, IsmRebarHook hookStart, IsmRebarHook hookEnd, double startHookDirection, double endHookDirection, IIsmPoint3D[] layoutBoundary, string ismId)
        {
            var rebar = ismSurfaceMember.AddLayerParallelRebar(ismId);

            rebar.BarCount = barCount;
            rebar.TAxis = pVector;

            // Figure out layout path and width from layout boundary

            double width;
            IIsmCurve3D layoutPath;

            // A direction whose Z is below 0.0001 counts as horizontal. Example: corners (0,0,0),
            // (0,0,10), (20,0,10), (20,0,0) with horizontal bars give a path from (10,0,0) to
            // (10,0,10) and a width of 20.
            if (Math.Abs(barDirection.Z) < 0.0001)
            {
                // Layout path goes from midpoint of [0] to [3] to midpoint of [1] to [2].
                var line0 = GeometryUtils.Api.NewLineSegment3D(layoutBoundary[0], layoutBoundary[3]);
                var pt0 = line0.PointAlongRatio(0.5);
                var line1 = GeometryUtils.Api.NewLineSegment3D(layoutBoundary[1], layoutBoundary[2]);
                var pt1 = line1.PointAlongRatio(0.5);
                layoutPath = GeometryUtils.Api.NewLineSegment3D(pt0, pt1);
                width = layoutBoundary[1].Distance(layoutBoundary[2]);
            }
            else
            {
                // Layout path goes from midpoint of [1] to [2] to midpoint of [0] to [3].
                var line0 = GeometryUtils.Api.NewLineSegment3D(layoutBoundary[1], layoutBoundary[2]);
                var pt0 = line0.PointAlongRatio(0.5);
                var line1 = GeometryUtils.Api.NewLineSegment3D(layoutBoundary[0], layoutBoundary[3]);
                var pt1 = line1.PointAlongRatio(0.5);
                layoutPath = GeometryUtils.Api.NewLineSegment3D(pt0, pt1);
                width = layoutBoundary[1].Distance(layoutBoundary[2]);
            }

            rebar.LayoutPath = layoutPath;
            rebar.Width = width;

            rebar.Use = IsmRebarUse.Longitudinal;

            rebar.StartHook = hookStart;
            rebar.EndHook = hookEnd;

            rebar.SetUniformStartHookDirection(startHookDirection);
            rebar.SetUniformEndHookDirection(endHookDirection);

            // Called only after the geometry, use and hooks above are assigned.
            rebar.PutInStandardForm();

            return rebar;
        }

        /// <summary>
        /// Adds an area surface rebar that fills the closed polygon layoutBoundary with bars of the
        /// given spacing and direction, with member openings considered. Each caller in this class
        /// passes the same angle for both hook directions. The id comes from GetRebarId and may be
        /// null.
        /// </summary>
        public static IIsmAreaSurfaceRebar CreateAreaSurfaceRebar(IIsmSurfaceMember ismSurfaceMember, double barSpacing, IIsmPoint3D barDirection, IsmRebarHook hookStart, IsmRebarHook hookEnd, double startHookDirection, double endHookDirection, IIsmPoint3D[] layoutBoundary, string ismId)
        {
            var rebar = ismSurfaceMember.AddAreaSurfaceRebar(ismId);
            // Runs before the assignments below, so any value it sets for those properties is
            // replaced by them.
            rebar.CopyAllShadowProperties();
            rebar.Use = IsmRebarUse.Longitudinal;
            rebar.BarSpacing = barSpacing;
            rebar.BarDirection = barDirection;
            rebar.StartHook = hookStart;
            rebar.EndHook = hookEnd;
            rebar.StartHookDirection = startHookDirection;
            rebar.EndHookDirection = endHookDirection;
            rebar.ConsiderMemberOpenings = true;
            // ExportWallAreaRebar passes these boundary points already moved by the curtain offset
            // and the model origin.
            rebar.LayoutBoundary = GeometryUtils.Api.NewClosedPolyline3D(layoutBoundary);
            rebar.PutInStandardForm();

            return rebar;
        }

        /// <summary>
        /// Rewrites, in place, the curtain offset vectors of each horizontal and vertical bar set
        /// so that bar centres sit against each other inside the wall. The diameter lists run
        /// parallel to the vector lists by index. Outer curtains keep their direction and get a
        /// shorter length; middle curtains are rebuilt along wallTAxis. The caller's
        /// maxHorBarRadius also counts the vertical bars of manually tied sets. This must run
        /// before the vectors reach ExportWallAreaRebar or ExportWallRectangleTies.
        /// </summary>
        public static void AdjustWallRebarPlacementVectors(List<double> horBarDiameters, List<double> verBarDiameters, List<IIsmPoint3D[]> horVectors, List<IIsmPoint3D[]> verVectors, double maxHorBarRadius, double maxVerBarRadius, IIsmPoint3D wallTAxis)
        {
            for (int i = 0; i < horBarDiameters.Count; i++)
            {
                var diameter = horBarDiameters[i];
                var radius = diameter / 2;

                for (int j = 0; j < horVectors[i].Length; j++)
                {
                    var vector = horVectors[i][j];

                    // Adjust start point
                    var placement = IWallPanelExtensionMethods.GetBarCurtainPlacement(j, horVectors[i].Length);
                    switch (placement)
                    {
                        case IWallPanelExtensionMethods.BarCurtainPlacement.Left:
                        case IWallPanelExtensionMethods.BarCurtainPlacement.Right:
                            // Outer curtains: the offset is shortened by the largest horizontal
                            // radius, and smaller bars are moved in by the difference in radius, so
                            // each bar's inner face lines up with the largest bar's inner face.
                            var length = vector.Magnitude() - maxHorBarRadius;
                            // Example: offset length 4.0, largest radius 0.375 and this radius
                            // 0.25 give 4.0 - 0.375 = 3.625, then 3.625 - 0.125 = 3.5.
                            if (!MathUtils.DoubleEqualsTiny(radius, maxHorBarRadius))
                            {
                                length -= maxHorBarRadius - radius;
                            }
                            vector = vector.UnitVector().Times(length);
                            break;
                        // Any placement other than Left or Right drops the original offset. The
                        // bar is placed at maxVerBarRadius + radius along the wall thickness axis,
                        // e.g. 0.3125 + 0.25 = 0.5625.
                        case IWallPanelExtensionMethods.BarCurtainPlacement.Middle:
                        default:
                            vector = wallTAxis.Times(maxVerBarRadius + radius);
                            break;
                    }

                    horVectors[i][j] = vector;
                }
            }

            for (int i = 0; i < verBarDiameters.Count; i++)
            {
                var diameter = verBarDiameters[i];
                var radius = diameter / 2;

                for (int j = 0; j < verVectors[i].Length; j++)
                {
                    var vector = verVectors[i][j];

                    // Adjust start point
                    var placement = IWallPanelExtensionMethods.GetBarCurtainPlacement(j, verVectors[i].Length);
                    switch (placement)
                    {
                        case IWallPanelExtensionMethods.BarCurtainPlacement.Left:
                        case IWallPanelExtensionMethods.BarCurtainPlacement.Right:
                            // Outer vertical bars go inside the horizontal layer: the length loses
                            // a full largest horizontal diameter plus this radius. Example: 4.0 -
                            // 2 x 0.375 - 0.3125 = 2.9375.
                            vector = vector.UnitVector().Times(vector.Magnitude() - (maxHorBarRadius * 2) - radius);
                            break;
                        case IWallPanelExtensionMethods.BarCurtainPlacement.Middle:
                        default:
                            // A middle vertical curtain is moved only when its radius differs from
                            // maxHorBarRadius. It then lies at maxVerBarRadius - radius along
                            // wallTAxis; otherwise its offset is kept as it was.
                            if (!MathUtils.DoubleEqualsTiny(radius, maxHorBarRadius))
                            {
                                vector = wallTAxis.Times(maxVerBarRadius - radius);
                            }
                            break;
                    }

                    verVectors[i][j] = vector;
                }
            }
        }

        /// <summary>
        /// Creates one area surface rebar per curtain of each bar set i, by moving the set's
        /// boundary by that curtain's vector. Every list argument is read with the same index i as
        /// boundaries. hookAngles needs an entry for every placement GetBarCurtainPlacement
        /// returns, or the lookup throws. One material is found per set and shared by its curtains,
        /// and each new id is appended to rebarIsmIds in creation order.
        /// </summary>
        private static void ExportWallAreaRebar(IIsmModel ismModel, IIsmSurfaceMember ismWall, IIsmPoint3D pVector, List<IIsmPoint3D[]> boundaries, List<string> barLabels, List<double> barDiameters, List<double> barSpacings, List<int> barCounts, List<double> barAreas, List<IIsmPoint3D[]> vectors, IIsmPoint3D barDirection, IsmRebarHook startHook, IsmRebarHook endHook, Dictionary<IWallPanelExtensionMethods.BarCurtainPlacement, double> hookAngles, Stack<string> rebarIsmIdsStack, List<string> rebarIsmIds)
        {
            // An empty count list means there are no bar sets, so nothing is created and no stored
            // id is popped.
            if (barCounts.Count == 0) return;

            for (int i = 0; i < boundaries.Count; i++)
            {
                var boundary = boundaries[i];
                var barDiameter = barDiameters[i];
                var barRadius = barDiameter / 2;
                var barSpacing = barSpacings[i];
                var barArea = barAreas[i];
                var barCount = barCounts[i];
                var barLabel = barLabels[i];

                var ismBarMaterial = MaterialUtils.FindIsmRebarMaterial(ismModel, barLabel, barArea, DefaultYieldStress, barDiameter, DefaultRebarSurface);

                for (int j = 0; j < vectors[i].Length; j++)
                {
                    // Curtain boundary = set boundary translated by the adjusted offset vector of
                    // curtain j.
                    var pts = GeometryUtils.AddPoint(boundary, vectors[i][j]);

                    var placement = IWallPanelExtensionMethods.GetBarCurtainPlacement(j, vectors[i].Length);

                    // The same angle becomes both the start and the end hook direction of this
                    // curtain.
                    var hookAngle = hookAngles[placement];

                    // Create rebar in IsmDesigner:
                    var id = GetRebarId<IIsmAreaSurfaceRebar>(ismModel, rebarIsmIdsStack);
                    var ismBar = CreateAreaSurfaceRebar(ismWall, barSpacing, barDirection, startHook, endHook,
                        hookAngle, hookAngle, pts, id);
                    ismBar.Material = ismBarMaterial;
                    rebarIsmIds.Add(ismBar.Id);
                }
            }
        }

        /// <summary>
        /// Adds one rectangle tie for each vertical bar set whose manualReinforcementTies flag is
        /// true; sets flagged false create nothing. The tie's width is boundary edge [0]-[1], its
        /// depth spans the set's outer curtains, and its path runs from boundary[3] to boundary[0].
        /// It expects verVectors already adjusted by AdjustWallRebarPlacementVectors and
        /// verBoundaries already raised by the origin, which is how ExportConcreteWallRebar calls
        /// it.
        /// </summary>
        private static void ExportWallRectangleTies(IIsmModel ismModel, IWall rssWall, List<IIsmPoint3D[]> verBoundaries, List<string> verBarLabels, List<double> verBarDiameters, List<double> verBarAreas, List<IIsmPoint3D[]> verVectors, List<bool> manualReinforcementTies, Stack<string> rebarIsmIdsStack, List<string> rebarIsmIds)
        {
            // The surface member is looked up again from the Rss wall's Ism id; the wall also
            // supplies the thickness axis.
            var ismWall = ismModel.FindSurfaceMember(rssWall.GetIsmId());
            var taxis = rssWall.TAxis();

            for (int i = 0; i < manualReinforcementTies.Count; i++)
            {
                if (!manualReinforcementTies[i]) continue;

                var boundary = verBoundaries[i];

                var width = boundary[0].Distance(boundary[1]);

                // find bar label
                var barLabel = verBarLabels[i];
                var barDiameter = verBarDiameters[i];
                // Depth is twice the first curtain's offset plus two bar diameters. Example:
                // offset 2.9375 and diameter 0.625 give 5.875 + 1.25 = 7.125.
                var barVector1 = verVectors[i][0].Magnitude() * 2;

                var w = width;
                var d = barVector1 + barDiameter * 2;

                var layoutPath = GeometryUtils.Api.NewLineSegment3D(boundary[3], boundary[0]);

                // Add CG shear reinforcement to IsmDesigner model
                var id = GetRebarId<IIsmRectangleTieRebar>(ismModel, rebarIsmIdsStack);
                var ismTie = ismWall.AddRectangleTieRebar(id);
                // Shadow properties are copied before the assignments that follow, so those
                // assignments take precedence.
                ismTie.CopyAllShadowProperties();

                ismTie.Depth = d;
                ismTie.Width = w;
                ismTie.LayoutPath = layoutPath;
                // S axis = wall thickness axis crossed with the path direction, normalised; T axis
                // stays the thickness axis.
                ismTie.SetSAxisTAxis(taxis.CrossProduct(layoutPath.Vector()).UnitVector(), taxis);
                ismTie.Material = MaterialUtils.FindIsmRebarMaterial(ismModel, barLabel, verBarAreas[i], DefaultYieldStress, verBarDiameters[i], DefaultRebarSurface);
                ismTie.Spacing = DefaultWallTieBarSpacing;
                ismTie.Use = IsmRebarUse.Shear;
                ismTie.PutInStandardForm();

                rebarIsmIds.Add(ismTie.Id);
            }
        }

        /// <summary>
        /// Adds one rectangle shear tie along a coupling beam. It spans the beam length less the
        /// end cover, and the wall thickness less the wall cover on each face. Nothing is created
        /// when the coupling beam has no surface member. The tie bar size and spacing come from the
        /// uniform fields when bUseUniformLayout is 1, and from the stirrup fields otherwise.
        /// </summary>
        private static void ExportConcreteWallCouplingBeamsTieRebar(RssData rssData, IsmData ismData, IWall rssWall, ICouplingBeam couplingBeam, Stack<string> rebarIsmIdsStack, List<string> rebarIsmIds)
        {
            var ismWall = couplingBeam.GetSurfaceMember(rssData, ismData);
            if (ismWall == null) return;

            var origin = GeometryUtils.Api.NewPoint3D(0, 0, rssData.OriginZ);
            var twallvec = rssWall.TAxis().UnitVector();
            var wallThickness = rssWall.dThickness;
            var wallThicknessHalf = wallThickness / 2;

            var uniform = couplingBeam.bUseUniformLayout == 1;

            IIsmPoint3D barlayout, cbLayoutVector, startPoint, endPoint;
            double depth, cbLength;
            double[] cbLongitBarSp;
            IIsmPoint3D[] cbBarStartPts;

            couplingBeam.GetCouplingBeamConfiguration(out barlayout, out cbLayoutVector, out startPoint, out endPoint, out depth,
                out cbLength, out cbBarStartPts, out cbLongitBarSp);

            var cblayout = cbLayoutVector.UnitVector();

            var tieBarSize = uniform ? couplingBeam.lStirrupSizeUniform : couplingBeam.lStirrupSize;
            var tieBarSpacing = uniform ? couplingBeam.dTransBarSpacingUniform : couplingBeam.dStirrupSpacing;
            // The bar size indexes both designation lists, so it must be within their range.
            var tieBarLabel = rssData.GetBarDesignationList()[tieBarSize];
            var tieBarDiameter = rssData.GetBarDesignationDataList()[tieBarSize][1]; // Diameter
            var tieBarArea = rssData.GetBarDesignationDataList()[tieBarSize][0]; // Area
            var tieBarRadius = tieBarDiameter / 2;

            // English units use 1.5 directly; otherwise 37.5 mm is converted to inches.
            var couplingBeamClearCoverDistance = (rssData.Units == EUnits.UnitsEnglish) ?
                DefaultCouplingBeamClearCoveDistanceInches :
                DefaultCouplingBeamClearCoveDistanceMm / UnitConversion.cMillimeterPerInch;

            // The path starts one cover along the beam from startPoint and ends one cover short of
            // cbLength, then is raised by OriginZ. Example: cbLength 48 and cover 1.5 give a path
            // from 1.5 to 46.5, 45 long.
            var layoutPath = GeometryUtils.CreateSegment(startPoint.Plus(cblayout.Times(couplingBeamClearCoverDistance)), startPoint.Plus(cblayout.Times(cbLength - couplingBeamClearCoverDistance))).Offset(origin);
            
            var id = GetRebarId<IIsmRectangleTieRebar>(ismData.Model, rebarIsmIdsStack);
            var ismTie = ismWall.AddRectangleTieRebar(id);

            ismTie.Spacing = tieBarSpacing;
            ismTie.LayoutPath = layoutPath;
            ismTie.SetSAxisTAxis(twallvec.CrossProduct(layoutPath.Vector()).UnitVector(), twallvec);
            // Width = beam depth less wall cover and tie radius at top and bottom; Depth = wall
            // thickness less the same amount on each face. Example: depth 30, thickness 12 and tie
            // diameter 0.5 give 30 - 2 x 1.0 = 28 and 2 x (6 - 0.75 - 0.25) = 10.
            ismTie.Width = depth - (2 * (DefaultWallClearCoverDistance + tieBarRadius));
            ismTie.Depth = (2 * (wallThicknessHalf - DefaultWallClearCoverDistance - tieBarRadius));
            ismTie.EndHook = IsmRebarHook.Hook135;
            ismTie.StartHook = IsmRebarHook.Hook135;
            ismTie.Material = MaterialUtils.FindIsmRebarMaterial(ismData.Model, tieBarLabel, tieBarArea, DefaultYieldStress, tieBarDiameter, DefaultRebarSurface);
            ismTie.Use = IsmRebarUse.Shear;
            ismTie.PutInStandardForm();

            rebarIsmIds.Add(ismTie.Id);
        }

        /// <summary>
        /// Adds the longitudinal bars of a coupling beam as concentrated surface rebars, one per
        /// bar layer of each segment start point from GetCouplingBeamConfiguration. The arrays from
        /// GetCouplingBeamInfo are indexed with the same i as cbBarStartPts, so they need at least
        /// as many entries. Layers are spread across the wall thickness inside the wall cover and
        /// the tie bar. Each layer point is raised by OriginZ when it is assigned.
        /// </summary>
        private static void ExportConcreteWallCouplingBeamsLongitudinalRebar(RssData rssData, IsmData ismData, IWall rssWall, ICouplingBeam couplingBeam, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            var ismWall = couplingBeam.GetSurfaceMember(rssData, ismData);
            if (ismWall == null) return;

            var origin = GeometryUtils.Api.NewPoint3D(0, 0, rssData.OriginZ);
            var twallvec = rssWall.TAxis().UnitVector();
            var wallThickness = rssWall.dThickness;
            var wallThicknessHalf = wallThickness / 2;

            var uniform = couplingBeam.bUseUniformLayout == 1;

            IIsmPoint3D barlayout, cblayout, startPoint, endPoint;
            double depth, cbLength;
            double[] cbLongitBarSp;
            IIsmPoint3D[] cbBarStartPts;
            
            couplingBeam.GetCouplingBeamConfiguration(out barlayout, out cblayout, out startPoint, out endPoint, out depth,
                out cbLength, out cbBarStartPts, out cbLongitBarSp);

            // Both vectors are normalised: barlayout becomes LayoutDirection and cblayout becomes
            // BarDirection below.
            barlayout = barlayout.UnitVector();
            cblayout = cblayout.UnitVector();

            int[] cbNoLayersLegs, barSizes, cbNoBarsPerLayer;
            double[] cbBarSpacings;
            couplingBeam.GetCouplingBeamInfo(out cbNoLayersLegs, out barSizes, out cbBarSpacings,
                out cbNoBarsPerLayer);

            // The tie size follows the same uniform switch as the tie export, so the layers clear
            // the tie that is actually drawn.
            var tieBarSize = uniform ? couplingBeam.lStirrupSizeUniform : couplingBeam.lStirrupSize;
            var tieBarDiameter = rssData.GetBarDesignationDataList()[tieBarSize][1]; // Diameter

            for (int i = 0; i < cbBarStartPts.Length; i++)
            {
                // i is the index for each segment of rebar
                var pt = cbBarStartPts[i];
                var barLabel = rssData.GetBarDesignationList()[barSizes[i]];
                var barDiameter = rssData.GetBarDesignationDataList()[barSizes[i]][1];
                var barArea = rssData.GetBarDesignationDataList()[barSizes[i]][0];
                var barRadius = barDiameter / 2;

                var ismBarMaterial = MaterialUtils.FindIsmRebarMaterial(ismData.Model, barLabel, barArea, DefaultYieldStress, barDiameter, DefaultRebarSurface);

                var ptsWithOffsets = new List<IIsmPoint3D>();

                // With two or more layers, the layers run in equal steps from one face offset to
                // its mirror on the other face.
                if (cbNoLayersLegs[i] > 1)
                {
                    // Rebar is placed in multiple layers, and we need to find the locations of all

                    // Get first rebar location
                    var ptfirst = twallvec.UnitVector().Times(wallThicknessHalf - DefaultWallClearCoverDistance - tieBarDiameter - barRadius);
                    var layerSpacing = ptfirst.Magnitude() * 2.0 / (cbNoLayersLegs[i] - 1);
                    pt = pt.Plus(ptfirst);
                    
                    ptsWithOffsets.Add(pt);

                    // Get intermediate placement locations
                    var ptNext = ptfirst.Times(-1).UnitVector().Times(layerSpacing);

                    for (int j = 1; j < cbNoLayersLegs[i]; j++)
                    {
                        pt = pt.Plus(ptNext);
                        ptsWithOffsets.Add(pt);
                    }
                }
                else
                {
                    // A single layer stays at the segment's start point with no thickness offset.
                    ptsWithOffsets.Add(pt);
                }

                foreach (var p in ptsWithOffsets)
                {
                    // Create rebar and add it to the model
                    var id = GetRebarId<IIsmConcentratedSurfaceRebar>(ismData.Model, _rebarIsmIds);
                    var ismRebar = ismWall.AddConcentratedSurfaceRebar(id);
                    ismRebar.BarCount = cbNoBarsPerLayer[i];
                    ismRebar.BarDirection = cblayout;
                    ismRebar.BarLength = cbLength;
                    ismRebar.BarSpacing = cbBarSpacings[i];
                    ismRebar.LayoutDirection = barlayout;
                    ismRebar.LayoutPoint = p.Offset(origin);
                    // Material must be applied before PutInStandardForm
                    ismRebar.Use = IsmRebarUse.Longitudinal;
                    ismRebar.Material = ismBarMaterial;
                    ismRebar.PutInStandardForm();

                    rebarIsmIds.Add(ismRebar.Id);

                }
            }
        }

        /// <summary>
        /// Exports the coupling beam rebar of all wall design groups and saves the id table.
        /// Coupling beams are first grouped by their wall; beams with no wall section design cuts,
        /// and beams whose wall is not found, are skipped. Stored entries for other walls are
        /// dropped. For each wall, every beam's tie and then its longitudinal bars are created from
        /// one shared id stack, and the refreshed table is stored.
        /// </summary>
        public static void ExportConcreteWallCouplingBeamsRebar(RssData rssData, IsmData ismData)
        {
            // Get a list of all wall design groups.
            var wdgRoot = rssData.Model.GetWallDesignGroups();

            // Get a list of all wall design groups that have coupling beams.
            var mappingsFromRssWallId = new List<string>();
            var rssWallToCouplingBeamsMapping = new Dictionary<IWall, List<ICouplingBeam>>();

            for (int i = 0; i < wdgRoot.GetCount(); i++)
            {
                var wdg = wdgRoot.GetAt(i);

                var cbs = wdg.GetCouplingBeams();

                for (int j = 0; j < cbs.GetCount(); j++)
                {
                    var cb = cbs.GetAt(j);

                    if (cb.GetWallSectionDsnCuts().GetCount() == 0) continue;

                    var wall = cb.GetWall(rssData);

                    if (wall == null) continue;

                    // A wall's Ism id is recorded when the wall is first seen, alongside its new
                    // beam list.
                    if (!rssWallToCouplingBeamsMapping.ContainsKey(wall))
                    {
                        rssWallToCouplingBeamsMapping.Add(wall, new List<ICouplingBeam>());
                        mappingsFromRssWallId.Add(wall.GetIsmId());
                    }

                    rssWallToCouplingBeamsMapping[wall].Add(cb);
                }
            }

            // Clear the rebar table for all coupling beams in the list retrieved
            var rebarIdMapping = GetWallCouplingBeamIdMapping(rssData);

            // Keeps only the entries keyed by a wall that has coupling beams now. For example,
            // stored keys A, B and C with walls A and C leave A and C.
            ClearRebarIdMapping(rebarIdMapping, mappingsFromRssWallId);

            foreach (var kvp in rssWallToCouplingBeamsMapping)
            {
                var rssWall = kvp.Key;
                var couplingBeams = kvp.Value;

                var id = rssWall.GetIsmId();

                // A null id can sit in the list passed above, where ClearRebarIdMapping ignores
                // it; such walls are skipped here.
                if (id == null) continue;

                var rebarIsmIds = new List<string>();

                // When the wall has a stored list, that same list object is reused, so its entry
                // in rebarIdMapping is refilled in place.
                if (rebarIdMapping.ContainsKey(id))
                {
                    rebarIsmIds = rebarIdMapping[id];
                }
                else
                {
                    rebarIdMapping.Add(id, rebarIsmIds);
                }

                // The stack is filled from the list before the list is cleared, and Pop returns
                // the last stored id first.
                var rebarIsmIdsStack = new Stack<string>(rebarIsmIds);

                rebarIsmIds.Clear();

                couplingBeams.ForEach(x =>
                {
                    ExportConcreteWallCouplingBeamsTieRebar(rssData, ismData, rssWall, x, rebarIsmIdsStack, rebarIsmIds);
                    ExportConcreteWallCouplingBeamsLongitudinalRebar(rssData, ismData, rssWall, x, rebarIsmIdsStack, rebarIsmIds);
                });

                // Reversing puts the first created rebar's id at the end of the list, which is the
                // first one the next run's stack pops.
                rebarIsmIds.Reverse();

                rebarIdMapping[id] = rebarIsmIds;
            }

            StoreWallCouplingBeamIdMapping(rssData, rebarIdMapping);
        }

        /// <summary>
        /// Exports the horizontal and vertical area rebar, and any manual ties, of each wall panel
        /// onto the Ism surface member of the panel's first wall. Panels whose first wall, Ism id
        /// or member is missing are skipped. The ids of each panel's rebar are put into
        /// rebarIdMapping under the member's id, but the table itself is not written here. Finally,
        /// each rebar on the member is linked to the members of the panel's other walls.
        /// </summary>
        public static void ExportConcreteWallRebar(RssData rssData, IsmData ismData, Dictionary<string, List<string>> rebarIdMapping)
        {
            var origin = GeometryUtils.Api.NewPoint3D(0, 0, rssData.OriginZ);


            // these values are angles in degrees
            var hookAnglesHorVectors = new Dictionary<IWallPanelExtensionMethods.BarCurtainPlacement, double>
            {
                { IWallPanelExtensionMethods.BarCurtainPlacement.Left, 270.0 },
                { IWallPanelExtensionMethods.BarCurtainPlacement.Middle, 90.0 },
                { IWallPanelExtensionMethods.BarCurtainPlacement.Right, 90.0 }
            };

            var hookAnglesVerVectors = new Dictionary<IWallPanelExtensionMethods.BarCurtainPlacement, double>
            {
                { IWallPanelExtensionMethods.BarCurtainPlacement.Left, 0.0 },
                { IWallPanelExtensionMethods.BarCurtainPlacement.Middle, 0.0 },
                { IWallPanelExtensionMethods.BarCurtainPlacement.Right, 0.0 }
            };

            foreach (var rssPanel in rssData.Model.GetWallPanelsList())
            {
                var wallsInPanel = rssPanel.WallsAsList();

                var firstRssWall = rssPanel.GetFirstWall();
                if (firstRssWall == null) continue;

                var id = firstRssWall.GetIsmId();
                if (id == null) continue;

                var ismWall = ismData.Model.FindSurfaceMember(id);
                if (ismWall == null) continue;

                List<double> horBarDiameters;
                List<double> verBarDiameters;

                List<IIsmPoint3D[]> horVectors;
                List<IIsmPoint3D[]> verVectors;

                List<IIsmPoint3D[]> horBoundaries;
                List<IIsmPoint3D[]> verBoundaries;

                List<string> horBarLabels;
                List<string> verBarLabels;

                List<double> horBarSpacings;
                List<double> verBarSpacings;

                List<int> horBarCounts;
                List<int> verBarCounts;

                List<double> horBarAreas;
                List<double> verBarAreas;

                IIsmPoint3D verBarDirection;
                IIsmPoint3D horBarDirection;

                List<bool> manualReinforcementTies;

                // Both readers take the first wall and the wall clear cover. They return lists
                // indexed by bar set: labels, spacings, counts, areas, diameters, boundaries and
                // curtain offset vectors, plus manual tie flags for the vertical sets.
                rssPanel.GetHorizontalAreaRebarProperties(firstRssWall,
                           DefaultWallClearCoverDistance,
                           out horBarDirection,
                           out horBarLabels,
                           out horBarSpacings,
                           out horBarCounts,
                           out horBarAreas,
                           out horBarDiameters,
                           out horBoundaries,
                           out horVectors);

                rssPanel.GetVerticalAreaRebarProperties(rssData,
                           firstRssWall,
                           DefaultWallClearCoverDistance,
                           out verBarDirection,
                           out verBarLabels,
                           out verBarSpacings,
                           out verBarCounts,
                           out verBarAreas,
                           out verBarDiameters,
                           out verBoundaries,
                           out manualReinforcementTies,
                           out verVectors);

                // True whenever the vertical reader returned any flags, even if every flag is
                // false. It gates the radius step below and the tie export.
                var condition1 = manualReinforcementTies.Count > 0;

                var maxHorBarDiameter = MathUtils.Max(horBarDiameters, 0.0);
                var maxHorBarRadius = maxHorBarDiameter / 2;

                if (condition1)
                {
                    // Half the vertical diameter of each manually tied set is collected and passed
                    // with the horizontal maximum to MathUtils.Max. This lets tied vertical bars
                    // widen the offset used for every curtain.
                    var mByRadius = new List<double>();

                    for (int i = 0; i < manualReinforcementTies.Count; i++)
                    {
                        if (manualReinforcementTies[i])
                        {
                            mByRadius.Add(verBarDiameters[i] / 2);
                        }
                    }

                    maxHorBarRadius = MathUtils.Max(mByRadius, maxHorBarRadius);
                }

                var maxVerBarDiameter = MathUtils.Max(verBarDiameters, 0.0);
                var maxVerBarRadius = maxVerBarDiameter / 2;

                // The vectors are adjusted in place before any rebar is created; the boundaries
                // are not touched by this call.
                AdjustWallRebarPlacementVectors(horBarDiameters, verBarDiameters, horVectors, verVectors, maxHorBarRadius, maxVerBarRadius, firstRssWall.TAxis());

                var rebarIsmIds = new List<string>();

                if (rebarIdMapping.ContainsKey(ismWall.Id))
                {
                    rebarIsmIds = rebarIdMapping[ismWall.Id];
                }
                else
                {
                    rebarIdMapping.Add(ismWall.Id, rebarIsmIds);
                }

                // Same id reuse scheme as the other exports: a stack built from the stored ids,
                // and the list cleared and refilled in creation order.
                var rebarIsmIdsStack = new Stack<string>(rebarIsmIds);

                rebarIsmIds.Clear();

                // shift all values in horBoundaries and verBoundaries by the model origin
                for (int i = 0; i < horBoundaries.Count; i++)
                {
                    horBoundaries[i] = GeometryUtils.AddPoint(horBoundaries[i], origin);
                }

                for (int i = 0; i < verBoundaries.Count; i++)
                {
                    verBoundaries[i] = GeometryUtils.AddPoint(verBoundaries[i], origin);
                }

                // The creation order (horizontal sets, then ties, then vertical sets) fixes which
                // stored id each rebar pops, so it must stay the same between runs. Horizontal
                // bars get 90 hooks at both ends, vertical bars Continuous ends.
                ExportWallAreaRebar(ismData.Model, ismWall, firstRssWall.TAxis(), horBoundaries, horBarLabels, horBarDiameters, horBarSpacings, horBarCounts, horBarAreas, horVectors, horBarDirection, IsmRebarHook.Hook90, IsmRebarHook.Hook90, hookAnglesHorVectors, rebarIsmIdsStack, rebarIsmIds);

                if (condition1)
                {
                    ExportWallRectangleTies(ismData.Model, firstRssWall, verBoundaries, verBarLabels, verBarDiameters, verBarAreas, verVectors, manualReinforcementTies, rebarIsmIdsStack, rebarIsmIds);
                }

                ExportWallAreaRebar(ismData.Model, ismWall, firstRssWall.TAxis(), verBoundaries, verBarLabels, verBarDiameters, verBarSpacings, verBarCounts, verBarAreas, verVectors, verBarDirection, IsmRebarHook.Continuous, IsmRebarHook.Continuous, hookAnglesVerVectors, rebarIsmIdsStack, rebarIsmIds);

                rebarIsmIds.Reverse();

                rebarIdMapping[ismWall.Id] = rebarIsmIds;

                // Linking is best effort: any exception in this block is swallowed, and the rebar
                // already created and its ids are kept.
                try
                {
                    var otherMembers = new List<IIsmMember>();
                    foreach (var rssWall in wallsInPanel)
                    {
                        // Another wall of the panel is collected only if it has its own Ism
                        // surface member, distinct from the first wall's.
                        if (rssWall.lUID == firstRssWall.lUID) continue;
                        var otherWallId = rssWall.GetIsmId();
                        if (otherWallId == null) continue;
                        var otherIsmWall = ismData.Model.FindSurfaceMember(otherWallId);
                        if (otherIsmWall == null || otherIsmWall == ismWall) continue;
                        otherMembers.Add(otherIsmWall);
                    }

                    // Each rebar on the first wall's member gets every collected member that is an
                    // IIsmSpanningMember added to it.
                    foreach (var rebar in ismWall.Rebars)
                    {
                        foreach (var otherMember in otherMembers)
                        {
                            var otherSpanningMember = otherMember as IIsmSpanningMember;
                            if (otherSpanningMember != null)
                            {
                                rebar.AddMember(otherSpanningMember);
                            }
                        }
                    }
                }
                catch
                {

                }

            }
        }

        /// <summary>
        /// Returns the 1-based bar positions along one face where the interior shear legs go:
        /// numLegs - 2 positions, gap apart and centred. Example: numLong 6 and numLegs 4 give gap
        /// round(4/2) = 2, start (6 - 2)/2 = 2, and positions 2 and 4. With numLegs 2 or less the
        /// loop adds nothing.
        /// </summary>
        private static IEnumerable<int> GetColumnLegsPlacement(int numLong, int numLegs)
        {
            // Math.Round rounds halves to even: numLong 7 and numLegs 4 give 5/2 = 2.5, which
            // rounds to 2, and start is (7 - 2)/2 = 2 by integer division.
            var gap = (int)Math.Round((numLong - 2.0) / (numLegs - 2));
            var start = (numLong - (numLegs - 3) * gap) / 2;
            var placements = new List<int>();

            for (int i = 0; i < numLegs - 2; i++)
            {
                placements.Add((i * gap) + start);
            }

            return placements;
        }

        /// <summary>
        /// Picks out the longitudinal bar positions of one face of a rectangle parallel rebar and
        /// places shear legs through them. For major it drops the corner and bottom bars and keeps
        /// LeftBarCount positions. For minor it drops the corner, bottom, left and right bars and
        /// keeps TopBarCount. This relies on BarPositions listing the groups in that order. Missing
        /// counts leave the list untrimmed, and a non-rectangle rebar creates nothing.
        /// </summary>
        private static void ExportConcreteColumnShearLegsMajMin(IIsmModel ismModel, bool major, IIsmParallelRebar parallelRebar, IIsmCurve3D layoutPath, IIsmRebarMaterial perpRebarMat, double barSpacing, int numLong, int numLegs, IIsmCurveMember ismColumn, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            var rectParallelRebar = parallelRebar as IIsmRectangleParallelRebar;

            if (rectParallelRebar == null) return;

            var barPlacements = new List<IIsmPoint2D>(rectParallelRebar.BarPositions);
            // Column direction taken at the end of its location curve; crossing it with the
            // orientation gives the other section axis.
            var colvec = ismColumn.Location.DirectionAlongLength(ismColumn.Location.Length);

            IIsmPoint3D tAxis, sAxis;

            double majMinLength = 0.0;
            if (major)
            {
                if (rectParallelRebar.CornerBarCount != null && rectParallelRebar.BottomBarCount != null) barPlacements.RemoveRange(0, rectParallelRebar.CornerBarCount.Value + rectParallelRebar.BottomBarCount.Value);
                sAxis = ismColumn.Orientation;
                tAxis = sAxis.CrossProduct(colvec).UnitVector();

                if (rectParallelRebar.LeftBarCount != null) barPlacements = barPlacements.GetRange(0, rectParallelRebar.LeftBarCount.Value);
                // Major legs span the band Width and minor legs its Depth; majMinLength stays 0
                // when the value is missing.
                if (rectParallelRebar.Width != null) majMinLength = rectParallelRebar.Width.Value;
            }
            else
            {
                
                if (rectParallelRebar.CornerBarCount != null && rectParallelRebar.BottomBarCount != null && rectParallelRebar.LeftBarCount != null && rectParallelRebar.RightBarCount != null)
                {
                    barPlacements.RemoveRange(0, rectParallelRebar.CornerBarCount.Value + rectParallelRebar.BottomBarCount.Value + rectParallelRebar.LeftBarCount.Value + rectParallelRebar.RightBarCount.Value);
                }

                tAxis = ismColumn.Orientation;
                sAxis = tAxis.CrossProduct(colvec).UnitVector();

                if (rectParallelRebar.TopBarCount != null) barPlacements = barPlacements.GetRange(0, rectParallelRebar.TopBarCount.Value);
                if (rectParallelRebar.Depth != null) majMinLength = rectParallelRebar.Depth.Value;
            }

            var legsPlacement = GetColumnLegsPlacement(numLong, numLegs);

            // Any exception from leg creation is swallowed; legs finished before it keep their ids
            // in rebarIsmIds.
            try
            {
                ExportConcreteColumnShearLegs(ismModel, layoutPath, majMinLength, perpRebarMat, parallelRebar.Material, barSpacing, legsPlacement, barPlacements, ismColumn, sAxis, tAxis, _rebarIsmIds, rebarIsmIds);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Wrappers that fix the major flag to true or false.
        /// </summary>
        private static void ExportConcreteColumnShearLegsMaj(IIsmModel ismModel, IIsmParallelRebar parallelRebar, IIsmCurve3D layoutPath, IIsmRebarMaterial perpRebarMat, double barSpacing, int numLong, int numLegs, IIsmCurveMember ismColumn, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            ExportConcreteColumnShearLegsMajMin(ismModel, true, parallelRebar, layoutPath, perpRebarMat, barSpacing, numLong, numLegs, ismColumn, _rebarIsmIds, rebarIsmIds);
        }
        private static void ExportConcreteColumnShearLegsMin(IIsmModel ismModel, IIsmParallelRebar parallelRebar, IIsmCurve3D layoutPath, IIsmRebarMaterial perpRebarMat, double barSpacing, int numLong, int numLegs, IIsmCurveMember ismColumn, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            ExportConcreteColumnShearLegsMajMin(ismModel, false, parallelRebar, layoutPath, perpRebarMat, barSpacing, numLong, numLegs, ismColumn, _rebarIsmIds, rebarIsmIds);
        }

        /// <summary>
        /// Creates one straight perpendicular rebar per entry of legsPlacement, each crossing the
        /// section at the bar position it names. A bar position (X, Y) is swapped to (Y, X) and
        /// rotated by the angle of the column orientation from the X axis, less 180 degrees. It is
        /// then added to the layout start and projected along the layout direction onto the plane
        /// through the start that is normal to that direction. Each leg is laid along the whole
        /// segment, moved half the section length along tAxis, and lengthened by both bar
        /// diameters.
        /// </summary>
        private static void ExportConcreteColumnShearLegs(IIsmModel ismModel, IIsmCurve3D layoutPath, double length, IIsmRebarMaterial perpRebarMat, IIsmRebarMaterial parallelRebarMat, double barSpacing, IEnumerable<int> legsPlacement, IList<IIsmPoint2D> barPlacements, IIsmCurveMember ismColumn, IIsmPoint3D sAxis, IIsmPoint3D tAxis, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            var startPt = layoutPath.StartPoint;
            var endPt = layoutPath.EndPoint;

            var segmentVector = endPt.Minus(startPt);

            var directionVector = GeometryUtils.PointToVector(segmentVector.UnitVector());
            var startPoint = GeometryUtils.ConvertPoint(startPt);
            
            GeometryUtils.ConvertPoint(endPt);

            var legPlane = new DPlane3d(ref startPoint, ref directionVector);

            var cvec = new DVector3d(ismColumn.Orientation.X, ismColumn.Orientation.Y, 0);
            var xvec = new DVector3d(1, 0, 0);
            var theta = xvec.AngleToXY(ref cvec);
            theta.Degrees = theta.Degrees - 180;

            var tiePt = tAxis.Times(length / 2);

            var flipFlop = false;
            foreach (var i in legsPlacement)
            {
                var id = GetRebarId<IIsmStraightPerpendicularRebar>(ismModel, _rebarIsmIds);
                var rebar = ismColumn.AddStraightPerpendicularRebar(id);
                rebar.SetSAxisTAxis(sAxis, tAxis);
                rebar.Spacing = barSpacing;

                // legsPlacement holds 1-based indexes, so index i reads barPlacements[i - 1]. An
                // index beyond the list throws, and the caller catches it.
                var rebarVec = new DVector3d(barPlacements[i - 1].Y, barPlacements[i - 1].X, 0.0);
                rebarVec.RotateXY(theta);

                var offsetPt = new DPoint3d(rebarVec.X + startPt.X, rebarVec.Y + startPt.Y, rebarVec.Z + startPt.Z);
                var line = GeometryUtils.MakeSegment(offsetPt, directionVector);

                double temp = 0;
                DPoint3d pointOnIntersect = default(DPoint3d);
                DPlane3d.Intersect(ref legPlane, ref line, ref temp, ref pointOnIntersect);

                var startPtAtIntersect = GeometryUtils.ConvertPoint(pointOnIntersect);

                // The leg start is pushed along sAxis by half of each diameter, so the leg passes
                // beside the longitudinal bar; e.g. 1.0 and 0.5 give 0.75. This is skipped when
                // either diameter is unknown.
                if (parallelRebarMat.Diameter != null && perpRebarMat.Diameter != null)
                {
                    var shiftDistance = parallelRebarMat.Diameter.Value / 2 + perpRebarMat.Diameter.Value / 2;
                    startPtAtIntersect = startPtAtIntersect.Plus(sAxis.Times(shiftDistance));
                }

                var endPtAtIntersect = startPtAtIntersect.Plus(segmentVector);

                rebar.LayoutPath = GeometryUtils.CreateSegment(startPtAtIntersect.Plus(tiePt), endPtAtIntersect.Plus(tiePt));

                rebar.Material = perpRebarMat;

                double extraLength = 0;
                if (parallelRebarMat.Diameter != null && perpRebarMat.Diameter != null)
                {
                    extraLength = parallelRebarMat.Diameter.Value + perpRebarMat.Diameter.Value;
                }

                // Example: length 14 with diameters 1.0 and 0.5 gives 15.5.
                rebar.Length = length + extraLength;
                rebar.Use = IsmRebarUse.Shear;
                rebar.StartHook = IsmRebarHook.Hook90;
                rebar.EndHook = IsmRebarHook.Hook135;
                rebar.StartHookDirection = 0;
                rebar.EndHookDirection = 0;
                rebar.PutInStandardForm();

                flipFlop = !flipFlop;

                // Both axes flip after each leg, so successive legs alternate the axes they
                // receive and the side of the diameter shift. tiePt was fixed before the loop and
                // does not flip.
                tAxis = tAxis.Times(-1);
                sAxis = sAxis.Times(-1);

                rebarIsmIds.Add(rebar.Id);
            }
        }

        /// <summary>
        /// Reads a tableName/fieldName id table as strings and splits each value on commas,
        /// dropping empty pieces. Example: "a,b," becomes [a, b], and an empty string becomes an
        /// empty list.
        /// </summary>
        private static Dictionary<string, List<string>> GetRebarIdMapping(RssData rssData, string tableName, string fieldName)
        {
            var mapping = new Dictionary<string, string>();
            GenericTableUtils.ReadIdMapping(rssData, tableName, fieldName, mapping);
            var result = new Dictionary<string, List<string>>();
            foreach (var x in mapping)
            {
                var value = new List<string>(x.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                result.Add(x.Key, value);
            }

            return result;
        }

        /// <summary>
        /// Puts a comma after every id, so [a, b] is written as "a,b," and an empty list as an
        /// empty string; GetRebarIdMapping reads both back unchanged.
        /// </summary>
        private static void StoreRebarIdMapping(RssData rssData, string tableName, string fieldName, Dictionary<string, List<string>> rebarIdPairs)
        {
            var mapping = new Dictionary<string, string>();

            foreach (var x in rebarIdPairs)
            {
                string idString;
                idString = x.Value.Aggregate(string.Empty, (current, id) => current + id + ",");
                mapping.Add(x.Key, idString);
            }

            GenericTableUtils.StoreIdPairs(rssData, tableName, fieldName, mapping);
        }

        /// <summary>
        /// Keeps entries only for the IsmId values of the given members.
        /// </summary>
        public static void ClearRebarIdMapping<T>(Dictionary<string, List<string>> rebarIdMapping, List<T> rssMembers) where T : IIsmId
        {
            var ids = rssMembers.ConvertAll(x => x.IsmId);

            ClearRebarIdMapping(rebarIdMapping, ids);
        }

        /// <summary>
        /// Removes from rebarIdMapping every entry whose key is not in rssMembers; null ids in
        /// rssMembers are ignored. The keys to remove are found on a copy, so the dictionary is not
        /// changed while it is being iterated. Example: keys A, B and C with members [A, null]
        /// leave only A. An empty mapping returns at once.
        /// </summary>
        public static void ClearRebarIdMapping(Dictionary<string, List<string>> rebarIdMapping, List<string> rssMembers)
        {
            if (rebarIdMapping.Count == 0) return;

            var copy = new Dictionary<string, List<string>>(rebarIdMapping);

            foreach (string id in rssMembers)
            {
                if (id != null && copy.ContainsKey(id))
                {
                    copy.Remove(id);
                }
            }

            foreach (string id in copy.Keys)
            {
                rebarIdMapping.Remove(id);
            }
        }

        /// <summary>
        /// Each extension method below binds one table and field name to the shared read or store
        /// helper.
        /// </summary>
        public static Dictionary<string, List<string>> GetBeamsRebarIdMapping(this RssData rssData)
        {
            return GetRebarIdMapping(rssData, BeamsRebarIdTableName, BeamsRebarIdTableFieldName);
        }

        public static void StoreBeamsRebarIdMapping(this RssData rssData, Dictionary<string, List<string>> rebarIdPairs)
        {
            StoreRebarIdMapping(rssData, BeamsRebarIdTableName, BeamsRebarIdTableFieldName, rebarIdPairs);
        }

        public static Dictionary<string, List<string>> GetWallRebarIdMapping(this RssData rssData)
        {
            return GetRebarIdMapping(rssData, WallsRebarIdTableName, WallsRebarIdTableFieldName);
        }

        public static void StoreWallRebarIdMapping(this RssData rssData, Dictionary<string, List<string>> rebarIdPairs)
        {
            StoreRebarIdMapping(rssData, WallsRebarIdTableName, WallsRebarIdTableFieldName, rebarIdPairs);
        }

        public static Dictionary<string, List<string>> GetWallCouplingBeamIdMapping(this RssData rssData)
        {
            return GetRebarIdMapping(rssData, WallsCouplingBeamIdTableName, WallsCouplingBeamIdTableFieldName);
        }

        public static void StoreWallCouplingBeamIdMapping(this RssData rssData, Dictionary<string, List<string>> rebarIdPairs)
        {
            StoreRebarIdMapping(rssData, WallsCouplingBeamIdTableName, WallsCouplingBeamIdTableFieldName, rebarIdPairs);
        }

        public static Dictionary<string, List<string>> GetColumnRebarIdMapping(this RssData rssData)
        {
            return GetRebarIdMapping(rssData, ColumnRebarIdTableName, ColumnRebarIdTableFieldName);
        }

        public static void StoreColumnRebarIdMapping(this RssData rssData, Dictionary<string, List<string>> rebarIdPairs)
        {
            StoreRebarIdMapping(rssData, ColumnRebarIdTableName, ColumnRebarIdTableFieldName, rebarIdPairs);
        }

        public static Dictionary<string, List<string>> GetIsolatedFndRebarIdMapping(this RssData rssData)
        {
            return GetRebarIdMapping(rssData, IsolatedFndRebarIdTableName, IsolatedFndRebarIdTableFieldName);
        }

        public static void StoreIsolatedFndRebarIdMapping(this RssData rssData, Dictionary<string, List<string>> rebarIdPairs)
        {
            StoreRebarIdMapping(rssData, IsolatedFndRebarIdTableName, IsolatedFndRebarIdTableFieldName, rebarIdPairs);
        }

        /// <summary>
        /// Pops the next stored id, or gives null when the stack is empty. When the model has a
        /// shadow model, the id is kept only if the shadow object under it is of rebar type T; a
        /// missing or differently typed object gives null. With no shadow model, the popped id is
        /// returned unchecked. A rejected id is still consumed, so each call uses up at most one
        /// stored position.
        /// </summary>
        private static string GetRebarId<T>(this IIsmModel ismModel, Stack<string> _rebarIsmIds)
        {
            var preexistingId = _rebarIsmIds.Count > 0 ? _rebarIsmIds.Pop() : null;

            // Do we have a preexisting rebar and can be accessed in the shadow model of ismModel?
            // And is it of corresponding type?
            if (ismModel.ShadowModel != null && preexistingId != null)
            {
                var shadow = ismModel.ShadowModel.FindObject(preexistingId);
                if (!(shadow is T)) preexistingId = null;
            }

            return preexistingId;
        }

        /// <summary>
        /// Adds one concentrated surface rebar for a top or bottom bar run of a beam. It is placed
        /// at mid-run on the beam location moved half the section depth against the orientation,
        /// then offset toward the top or bottom face. Runs with no Ism member, shorter than 0.0001,
        /// with an invalid designation index, or with no bars create nothing. maxTieRebarDiameter
        /// is the largest shear bar diameter of the beam, which ExportConcreteBeamsRebar gathers
        /// first.
        /// </summary>
        private static void ExportConcreteBeamLongitudinalRebar(RssData rssData, IsmData ismData, BeamWrapper rssBeam, BeamRebarData beamRebarData, double maxTieRebarDiameter, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            var origin = GeometryUtils.Api.NewPoint3D(0, 0, rssData.OriginZ);

            if (rssBeam.IsmId == null) return;

            var ismBeam = ismData.Model.FindCurveMember(rssBeam.IsmId);
            if (ismBeam == null) return;

            var length = beamRebarData.EndLoc - beamRebarData.StartLoc;

            if (length < 0.0001) return;

            var concreteClearCover = (rssData.Units == EUnits.UnitsEnglish) ? DefaultColumnClearCoveDistanceInches : DefaultColumnClearCoveDistanceMm / UnitConversion.cMillimeterPerInch;

            var barDesignationList = rssData.GetBarDesignationList();

            var isTop = beamRebarData.RebarType == BeamLineRebarData.RebarType.Top;

            var rssSection = rssData.Model.GetConcreteSectionProp(rssBeam.Element.lSectionID);

            var depth = rssSection.dDepth;
            var effDepth = depth - 2 * concreteClearCover;
            // Example: depth 24, cover 1.5, bar diameter 1.0 and tie diameter 0.5 give effDepth 21
            // and tieDepth 21 - 1 - 1 = 19. tieWidth is built the same way from the web width.
            var tieDepth = effDepth - beamRebarData.Diameter - 2 * maxTieRebarDiameter;

            var width = rssSection.dWebWidth;
            var effWidth = width - 2 * concreteClearCover;
            var tieWidth = effWidth - beamRebarData.Diameter - 2 * maxTieRebarDiameter;

            if (rssSection.eShape == ECONC_OTHER_SEC.ECOTHER_RECT_T_SEC)
            {
                if (isTop)
                {
                    width += rssSection.dFlangeOverhangLeft + rssSection.dFlangeOverhangRight;
                }
            }

            var ismBeamLocation = rssBeam.LocationLine.Offset(origin);
            var offsetLocation = ismBeamLocation.Offset(ismBeam.Orientation.UnitVector().Times(-depth / 2));

            var beamLine = beamRebarData.BarSet;

            // The designation index must be within the label list, and the run must have at least
            // one bar.
            if (beamLine.lReinIndexNum == -1 || barDesignationList.Count - 1 < beamLine.lReinIndexNum || beamLine.lNumBars <= 0) return;

            // Offset from mid-depth to the bar centre. It is reduced by 1.5 when a top bar is in
            // the lower layer or a bottom bar is in the upper layer. Example: tieDepth 19 and
            // radius 0.5 give 9.0, or 7.5 for a top bar in the lower layer.
            var compression = tieDepth / 2 - beamRebarData.Radius;
            if (isTop)
            {
                compression -= (beamLine.eBarLayerLoc == (int)BeamBarLayoutLocation.LowerLayer) ? 1.5 : 0;
            }
            else
            {
                compression -= (beamLine.eBarLayerLoc == (int)BeamBarLayoutLocation.UpperLayer) ? 1.5 : 0;
            }

            var offsetLengthStart = ismBeam.Orientation.UnitVector().Times(compression);

            // Bottom bars are offset against the orientation instead.
            if (beamRebarData.RebarType == BeamLineRebarData.RebarType.Bottom)
            {
                offsetLengthStart = offsetLengthStart.Times(-1);
            }

            var id = GetRebarId<IIsmConcentratedSurfaceRebar>(ismData.Model, _rebarIsmIds);
            var ismRebar = ismBeam.AddConcentratedSurfaceRebar(id);
            ismRebar.BarDirection = offsetLocation.StartDirection;

            var barPoint = beamRebarData.StartLoc + length / 2;
            
            ismRebar.LayoutPoint = offsetLocation.PointAlongLength(barPoint).Plus(offsetLengthStart);
            ismRebar.LayoutDirection = offsetLocation.StartDirection.CrossProduct(ismBeam.Orientation);
            ismRebar.BarCount = beamLine.lNumBars;
            ismRebar.BarLength = length;
            // Bars are spread evenly over tieWidth: 9.0 with 4 bars gives 3.0.
            ismRebar.BarSpacing = (tieWidth) / (beamLine.lNumBars - 1);

            // Source end conditions are compared as integers with BeamBarEndCondition. Any
            // condition not listed leaves the hook as it is.
            switch (beamLine.eStartCondition)
            {
                case (int)BeamBarEndCondition.Hook90:
                    {
                        ismRebar.StartHook = IsmRebarHook.Hook90;
                        break;
                    }
                case (int)BeamBarEndCondition.LapSplice:
                    {
                        ismRebar.StartHook = IsmRebarHook.Straight;
                        break;
                    }
                case (int)BeamBarEndCondition.Hook180:
                    {
                        ismRebar.StartHook = IsmRebarHook.Hook180;
                        break;
                    }
                case (int)BeamBarEndCondition.Anchor:
                    {
                        ismRebar.StartHook = IsmRebarHook.Anchor;
                        break;
                    }
            }

            switch (beamLine.eEndCondition)
            {
                case (int)BeamBarEndCondition.Hook90:
                    {
                        ismRebar.EndHook = IsmRebarHook.Hook90;
                        break;
                    }
                case (int)BeamBarEndCondition.LapSplice:
                    {
                        ismRebar.EndHook = IsmRebarHook.Straight;
                        break;
                    }
                case (int)BeamBarEndCondition.Hook180:
                    {
                        ismRebar.EndHook = IsmRebarHook.Hook180;
                        break;
                    }
                case (int)BeamBarEndCondition.Anchor:
                    {
                        ismRebar.EndHook = IsmRebarHook.Anchor;
                        break;
                    }
            }

            // Top bars turn their hooks to 90 and bottom bars to 270.
            ismRebar.EndHookDirection = isTop ? 90 : 270;
            ismRebar.StartHookDirection = isTop ? 90 : 270;

            ismRebar.Material = MaterialUtils.FindIsmRebarMaterial(ismData.Model, beamRebarData.Label, beamRebarData.Area, DefaultYieldStress, beamRebarData.Diameter, DefaultRebarSurface);
            ismRebar.Use = IsmRebarUse.Longitudinal;
            ismRebar.PutInStandardForm();

            rebarIsmIds.Add(ismRebar.Id);
        }

        /// <summary>
        /// Adds the shear reinforcement of one bar run: a closed rectangle tie when the start
        /// condition is Hoop, and an open U tie otherwise, plus extra straight bars when the run
        /// has three or more legs. The tie is laid along the run on the same mid-depth line as the
        /// longitudinal bars. Its size is the section less cover on both faces and one tie
        /// diameter. Zero-length runs, non-positive depth or width, and invalid designation indexes
        /// create nothing.
        /// </summary>
        private static void ExportConcreteBeamTransverseRebar(RssData rssData, IsmData ismData, BeamWrapper rssBeam, BeamRebarData beamRebarData, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            if (rssBeam.IsmId == null) return;

            var ismBeam = ismData.Model.FindCurveMember(rssBeam.IsmId);
            if (ismBeam == null) return;

            var length = beamRebarData.EndLoc - beamRebarData.StartLoc;

            if (length < 0.0001) return;

            var origin = GeometryUtils.Api.NewPoint3D(0, 0, rssData.OriginZ);

            var ismBeamLocation = rssBeam.LocationLine.Offset(origin);

            var concreteClearCover = (rssData.Units == EUnits.UnitsEnglish) ? DefaultColumnClearCoveDistanceInches : DefaultColumnClearCoveDistanceMm / UnitConversion.cMillimeterPerInch;

            var barDesignationList = rssData.GetBarDesignationDataList();

            var rssSection = rssData.Model.GetConcreteSectionProp(rssBeam.Element.lSectionID);

            var depth = rssSection.dDepth;
            if (depth <= 0) return;

            var effDepth = depth - 2 * concreteClearCover;
            // Example: depth 24 with cover 1.5 and tie diameter 0.5 gives 21 - 0.5 = 20.5.
            var tieDepth = effDepth - beamRebarData.Diameter;

            var width = rssSection.dWebWidth;
            if (width <= 0) return;

            var effWidth = width - 2 * concreteClearCover;
            var tieWidth = effWidth - beamRebarData.Diameter;

            var offsetLocation = ismBeamLocation.Offset(ismBeam.Orientation.UnitVector().Times(-depth / 2));
            var layoutPath = ismData.Api.NewLineSegment3D(offsetLocation.PointAlongLength(beamRebarData.StartLoc), offsetLocation.PointAlongLength(beamRebarData.EndLoc));

            var beamLine = beamRebarData.BarSet;

            // Here the designation index is checked against the data list.
            if (beamLine.lReinIndexNum == -1 || barDesignationList.Count - 1 < beamLine.lReinIndexNum) return;


            var ismRebarMaterial = MaterialUtils.FindIsmRebarMaterial(ismData.Model, beamRebarData.Label, beamRebarData.Area, DefaultYieldStress, beamRebarData.Diameter, DefaultRebarSurface);

            string id;
            IIsmPerpendicularRebar ismTieRebar;

            if (beamLine.eStartCondition == (int)BeamBarEndCondition.Hoop)
            {
                id = GetRebarId<IIsmRectangleTieRebar>(ismData.Model, _rebarIsmIds);
                ismTieRebar = ismBeam.AddRectangleTieRebar(id);
                // Each id is recorded as soon as its rebar is added, so the tie comes before any
                // auxiliary bars in rebarIsmIds.
                rebarIsmIds.Add(ismTieRebar.Id);
                var ismTie = ismTieRebar as IIsmRectangleTieRebar;

                ismTie.Depth = tieDepth;
                ismTie.Width = tieWidth;
                ismTie.EndHook = IsmRebarHook.Hook135;
                ismTie.StartHook = IsmRebarHook.Hook135;
                ismTie.StartHookDirection = 0;
                ismTie.EndHookDirection = 0;
                ismTie.Use = IsmRebarUse.Shear;
                ismTie.PutInStandardForm();
            }
            else // open stirrup
            {
                id = GetRebarId<IIsmOpenUTieRebar>(ismData.Model, _rebarIsmIds);
                ismTieRebar = ismBeam.AddOpenUTieRebar(id);
                rebarIsmIds.Add(ismTieRebar.Id);
                var ismTie = ismTieRebar as IIsmOpenUTieRebar;

                ismTie.Depth = tieDepth;
                ismTie.Width = tieWidth;
                ismTie.Use = IsmRebarUse.Longitudinal;
                if (beamLine.eStartCondition == (int)BeamBarEndCondition.Hook135)
                {
                    ismTie.EndHook = IsmRebarHook.Hook135;
                    ismTie.StartHook = IsmRebarHook.Hook135;
                    ismTie.StartHookDirection = 0;
                    ismTie.EndHookDirection = 0;
                }
                else if (beamLine.eStartCondition == (int)BeamBarEndCondition.Closed)
                {
                    id = GetRebarId<IIsmStraightPerpendicularRebar>(ismData.Model, _rebarIsmIds);
                    var ismHorAuxBar = ismBeam.AddStraightPerpendicularRebar(id);
                    rebarIsmIds.Add(ismHorAuxBar.Id);

                    ismHorAuxBar.LayoutPath = layoutPath.Offset(ismBeam.Orientation.Times(tieDepth / 2));
                    ismHorAuxBar.Spacing = beamLine.fBarSpacing;
                    ismHorAuxBar.Length = tieWidth;
                    ismHorAuxBar.Material = ismRebarMaterial;
                    ismHorAuxBar.SetSAxisTAxis(ismBeam.Orientation, offsetLocation.StartDirection.CrossProduct(ismBeam.Orientation));
                    ismHorAuxBar.Use = IsmRebarUse.Longitudinal;
                    ismHorAuxBar.EndHook = IsmRebarHook.Hook135;
                    ismHorAuxBar.StartHook = IsmRebarHook.Hook90;
                    ismHorAuxBar.EndHookDirection = 0;
                    ismHorAuxBar.StartHookDirection = 0;
                    ismHorAuxBar.PutInStandardForm();

                    ismTie.EndHook = IsmRebarHook.Hook135;
                    ismTie.StartHook = IsmRebarHook.Hook135;
                    ismTie.EndHookDirection = 0;
                    ismTie.StartHookDirection = 0;
                }
                ismTie.PutInStandardForm();
            }

            // Legs beyond the tie's two sides become lNumLayersOrLegs - 2 straight bars of
            // tieDepth length, evenly spaced across tieWidth. Example: 4 legs and tieWidth 9 give
            // spacing 3, with bars at -4.5 + 3 = -1.5 and -4.5 + 6 = +1.5 from the centre.
            if (beamLine.lNumLayersOrLegs >= 3)
            {
                var numLoops = beamLine.lNumLayersOrLegs - 2;
                // AUX BAR
                // Draw additional bars
                var orientationOfAuxBar = ismBeam.Orientation.CrossProduct(offsetLocation.StartDirection).UnitVector();
                var vector = layoutPath.Offset(orientationOfAuxBar.Times(-tieWidth / 2));
                var spacing = tieWidth / (beamLine.lNumLayersOrLegs - 1);
                for (int i = 0; i < numLoops; i++)
                {
                    id = GetRebarId<IIsmStraightPerpendicularRebar>(ismData.Model, _rebarIsmIds);
                    var ismHorAuxBar = ismBeam.AddStraightPerpendicularRebar(id);
                    rebarIsmIds.Add(ismHorAuxBar.Id);

                    ismHorAuxBar.LayoutPath = vector.Offset(orientationOfAuxBar.Times(spacing * (i + 1)));
                    ismHorAuxBar.Spacing = beamLine.fBarSpacing;
                    ismHorAuxBar.Length = tieDepth;
                    ismHorAuxBar.Material = ismRebarMaterial;
                    ismHorAuxBar.SetSAxisTAxis(ismBeam.Orientation.CrossProduct(offsetLocation.StartDirection), ismBeam.Orientation);
                    ismHorAuxBar.Use = IsmRebarUse.Longitudinal;
                    ismHorAuxBar.EndHook = IsmRebarHook.Hook135;
                    ismHorAuxBar.StartHook = IsmRebarHook.Hook90;
                    ismHorAuxBar.StartHookDirection = 0;
                    ismHorAuxBar.EndHookDirection = 0;
                    ismHorAuxBar.PutInStandardForm();
                }
            }

            // The shared tie properties are set last, after any auxiliary bars. The Use set here
            // replaces the value set earlier for the U tie, and PutInStandardForm runs again.
            ismTieRebar.LayoutPath = layoutPath;
            ismTieRebar.Spacing = beamLine.fBarSpacing;
            ismTieRebar.Material = ismRebarMaterial;
            ismTieRebar.Use = IsmRebarUse.Shear;
            ismTieRebar.SetSAxisTAxis(ismBeam.Orientation.CrossProduct(offsetLocation.UnitVector()).UnitVector(), ismBeam.Orientation);
            ismTieRebar.PutInStandardForm();
        }

        /// <summary>
        /// One BeamLineRebarData per beam line, in the same order.
        /// </summary>
        public static List<BeamLineRebarData> GetBeamLinesRebarData(RssData rssData, List<List<BeamWrapper>> beamLines)
        {
            return beamLines
                .Select(beamLine => new BeamLineRebarData(rssData, beamLine))
                .ToList();
        }

        /// <summary>
        /// Regroups the bar runs of all beam lines by beam and then by type. Within each beam line,
        /// runs are added in the order Shear, Top, Bottom, and they keep their order within each
        /// type.
        /// </summary>
        public static Dictionary<BeamWrapper, Dictionary<BeamLineRebarData.RebarType, List<BeamRebarData>>> GetBeamLineRebarDataGrouped(RssData rssData, List<List<BeamWrapper>> beamLines)
        {
            var beamLineRebar = GetBeamLinesRebarData(rssData, beamLines);
            var group = new Dictionary<BeamWrapper, Dictionary<BeamLineRebarData.RebarType, List<BeamRebarData>>>();

            var addOrder =
                new List<BeamLineRebarData.RebarType>
                {
                    BeamLineRebarData.RebarType.Shear,
                    BeamLineRebarData.RebarType.Top,
                    BeamLineRebarData.RebarType.Bottom
                };

            foreach (var beamLine in beamLineRebar)
            {
                addOrder.ForEach(type => beamLine.GetBeamLineRebarData(type).ForEach(x =>
                {
                    if (!group.ContainsKey(x.Beam)) group.Add(x.Beam, new Dictionary<BeamLineRebarData.RebarType, List<BeamRebarData>>());
                    if (!group[x.Beam].ContainsKey(type)) group[x.Beam].Add(type, new List<BeamRebarData>());
                    group[x.Beam][type].Add(x);
                }));
            }

            return group;
        }


        /// <summary>
        /// Members take the values 0 to 10 in order and are compared with integer end conditions
        /// from the Rss model, so inserting or reordering members changes which condition matches.
        /// </summary>
        private enum BeamBarEndCondition
        {
            Straight,
            LapSplice,
            Hook90,
            Hook135,
            Closed,
            U,
            Hoop,
            Mechanical,
            Hook180,
            Anchor,
            NoneDefinedOrUnknown,
        }

        /// <summary>
        /// Only the two layer values compared against eBarLayerLoc are named.
        /// </summary>
        private enum BeamBarLayoutLocation
        {
            UpperLayer = 4,
            LowerLayer = 5
        }

        /// <summary>
        /// Exports the rebar of every beam that has grouped bar data and an Ism curve member,
        /// reusing stored ids, then writes the beams id table. Stored entries for beams not
        /// exported here are written back as they were.
        /// </summary>
        public static void ExportConcreteBeamsRebar(RssData rssData, IsmData ismData, List<List<BeamWrapper>> beamLines)
        {
            var rebarIdMapping = GetBeamsRebarIdMapping(rssData);

            var beamLineRebarList = GetBeamLineRebarDataGrouped(rssData, beamLines);

            foreach (var rssBeam in beamLineRebarList.Keys)
            {
                var id = rssBeam.IsmId;
                if (id == null) continue;
                if (ismData.Model.FindCurveMember(id) == null) continue;

                var rebarIsmIds = new List<string>();

                if (rebarIdMapping.ContainsKey(id))
                {
                    rebarIsmIds = rebarIdMapping[id];
                }
                else
                {
                    rebarIdMapping.Add(id, rebarIsmIds);
                }

                var rebarIsmIdsStack = new Stack<string>(rebarIsmIds);

                rebarIsmIds.Clear();

                // Shear runs go first because their largest bar diameter feeds the tie deductions
                // of the top and bottom bars; a beam with no shear runs uses 0.
                var maxDiameter = 0.0;

                if (beamLineRebarList[rssBeam].ContainsKey(BeamLineRebarData.RebarType.Shear))
                {
                    // maxDiameter takes each shear run's diameter even when that run creates no
                    // rebar.
                    beamLineRebarList[rssBeam][BeamLineRebarData.RebarType.Shear].ForEach(beamLineRebar =>
                    {
                        ExportConcreteBeamTransverseRebar(rssData, ismData, rssBeam, beamLineRebar, rebarIsmIdsStack, rebarIsmIds);
                        maxDiameter = Math.Max(beamLineRebar.Diameter, maxDiameter);
                    });
                }

                if (beamLineRebarList[rssBeam].ContainsKey(BeamLineRebarData.RebarType.Top))
                {
                    beamLineRebarList[rssBeam][BeamLineRebarData.RebarType.Top].ForEach(beamLineRebar =>
                    {
                        ExportConcreteBeamLongitudinalRebar(rssData, ismData, rssBeam, beamLineRebar, maxDiameter, rebarIsmIdsStack, rebarIsmIds);
                    });
                }

                if (beamLineRebarList[rssBeam].ContainsKey(BeamLineRebarData.RebarType.Bottom))
                {
                    beamLineRebarList[rssBeam][BeamLineRebarData.RebarType.Bottom].ForEach(beamLineRebar =>
                    {
                        ExportConcreteBeamLongitudinalRebar(rssData, ismData, rssBeam, beamLineRebar, maxDiameter, rebarIsmIdsStack, rebarIsmIds);
                    });
                }

                rebarIsmIds.Reverse();

                rebarIdMapping[id] = rebarIsmIds;
            }

            StoreBeamsRebarIdMapping(rssData, rebarIdMapping);
        }

        /// <summary>
        /// Exports a column's longitudinal band, an extra inner band when the column sits on an
        /// isolated footing, and the ties or spirals of each bar group with their shear legs. The
        /// caller's list supplies the ids to reuse; it is cleared, refilled in creation order and
        /// reversed, and storing it is left to the caller. A failure reading the final bar data or
        /// the bar group ends the export early, after the list has been cleared.
        /// </summary>
        public static void ExportConcreteColumnRebar(RssData rssData, IsmData ismData, IColumn rssColumn, IIsmCurveMember ismColumn, List<string> rebarIsmIds)
        {
            var _rebarIsmIds = new Stack<string>(rebarIsmIds);
            rebarIsmIds.Clear();

            string id;
            SBAR_PATTERN barPattern;
            barPattern = default(SBAR_PATTERN);

            int numGroups = 0;
            // get groups
            IMemberData1 md = rssData.MemberData;
            IntPtr pBarGroupInfos = IntPtrUtils.GetPtrToNullPtr();
            IntPtr bBarGroupsCovered = IntPtrUtils.GetPtrToNullPtr();
            try
            {
                // Fills barPattern and numGroups and writes per-group structs into the two pointer
                // buffers. The buffers are read in the group loop and freed at the end with
                // numGroups.
                rssData.ConcreteModule.GetFinalBarData(rssColumn.lUID, ref barPattern, ref numGroups,
                        pBarGroupInfos, bBarGroupsCovered);
            }
            catch
            {
                return;
            }

            // get actual longitudinal and shear bar data
            if (numGroups == 0) return;

            string longBarReinforcementLabel = StringUtils.ConvertSByteToAsciiString(barPattern.rpLongBarReinProp.cLabel);
            string bandBarReinforcementLabel = StringUtils.ConvertSByteToAsciiString(barPattern.rpTieBarReinProp.cLabel);

            IConcSectProp rssSection = rssData.Model.GetConcreteSectionProp(rssColumn.lSectionID);

            double long_a, long_b;
            // A circular section uses its diameter for both dimensions.
            bool isCircVBE = rssSection.eShape == ECONC_OTHER_SEC.ECOTHER_CIR_SEC;

            if (isCircVBE)
            {
                long_a = rssSection.dDiameter;
                long_b = rssSection.dDiameter;
            }
            else
            {
                long_a = rssSection.dDepth;
                long_b = rssSection.dWebWidth;
            }

            // GetBarGroup is given lGroupNumber - 1.
            int gNum = barPattern.lGroupNumber - 1;
            string gReiForceLabel = null;
            string lPenetratedMemberLabel = null;
            string gLtr1 = null;
            string gLtr2 = null;
            string gLong = null;
            int gTotalBars = 0;
            int gBarsFlatDir = 0;
            int gBarsCorner = 0;
            int gBarsLineDir = 0;
            int gBarArrangement = 0;
            int gBarFlatDir = 0;
            int gBarLineDir = 0;


            try
            {
                rssData.ConcreteModule.GetBarGroup(gNum, ref gReiForceLabel, ref lPenetratedMemberLabel, ref gLtr1, ref gLtr2, ref gLong, ref gTotalBars, ref gBarsFlatDir, ref gBarsLineDir, ref gBarsCorner, ref gBarArrangement, ref gBarFlatDir, ref gBarLineDir);
            }
            catch
            {
                return;
            }

            var tieBarDiameter = barPattern.rpTieBarReinProp.dDiameter;
            var longBarDiameter = barPattern.rpLongBarReinProp.dDiameter;

            IIsmParallelRebar ismBand;
            IIsmParallelRebar penetratedRebar = null;

            var clearcov = (rssData.Units == EUnits.UnitsEnglish) ? DefaultColumnClearCoveDistanceInches : DefaultColumnClearCoveDistanceMm / UnitConversion.cMillimeterPerInch;

            // Distance from the face to the longitudinal bar centres: cover, one tie diameter and
            // half a bar diameter. Example: 1.5 + 0.5 + 0.5 = 2.5.
            var longLoc = clearcov + tieBarDiameter + longBarDiameter / 2;

            var numVert = 0;
            var numHor = 0;

            EUniqueMemberTypeID memType = 0;
            rssData.ModelGeometry2.GetColumnSupportInfo(rssColumn.lUID, ref numVert, ref memType, ref numHor);

            // Any horizontal support count above zero counts as sitting on a footing; numVert is
            // then passed to GetIsolatedFnd below.
            var supportedByFooting = numHor > 0;

            IIsmSurfaceMember penetratedFoundation = null;
            IIsmCurve3D penetratedCurve = null;
            IIsmRebarMaterial ismRebarMaterial = MaterialUtils.FindIsmRebarMaterial(ismData.Model, longBarReinforcementLabel, barPattern.rpLongBarReinProp.dArea, DefaultYieldStress, longBarDiameter, DefaultRebarSurface);

            // Failures anywhere in this block are swallowed; penetratedCurve is set only if the
            // block reaches its end.
            if (supportedByFooting)
            {

                try
                {
                    var rssIsoFoundation = rssData.Model.GetIsolatedFnd(numVert);
                    penetratedFoundation = ismData.Model.FindSurfaceMember(rssIsoFoundation.GetIsmId());
                    IntPtr ppProps = IntPtrUtils.GetPtrToNullPtr();

                    var rebarTableExists = 0;
                    SFND_REINF_OTHER_DATA rebarOtherData;
                    rebarOtherData = default(SFND_REINF_OTHER_DATA);
                    // Read failures are swallowed, leaving rebarOtherData at its default.
                    try
                    {
                        rssData.ModelData.GetRebarTable_ConcBeam(ref rebarTableExists, ppProps);
                        rebarOtherData = rssIsoFoundation.GetReinforcementOtherData();
                    }
                    catch { }

                    var botAdDiameter = GetBarDiameter(rssIsoFoundation, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Bottom_Ad, ppProps);

                    var botAsDiameter = GetBarDiameter(rssIsoFoundation, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Bottom_As, ppProps);

                    var cgBottom = rebarOtherData.dCoverBottom;
                    
                    var origin = ismColumn.Location.StartPoint;

                    double offsetLength = 0.0;
                    // With no bottom bars, the inner band reaches half the footing thickness;
                    // otherwise it stops above the bottom mats. Example: thickness 24, cover 3, Ad
                    // and As diameters 0.75 and bar diameter 1.0 give 24 - 3 - 0.375 - 0.75 - 0.5
                    // = 19.375.
                    if (MathUtils.DoubleEqualsZero(botAdDiameter) && MathUtils.DoubleEqualsZero(botAsDiameter))
                    {
                        if (penetratedFoundation.AverageThickness != null)
                        {
                            offsetLength = penetratedFoundation.AverageThickness.Value / 2;
                        }
                    }
                    else
                    {
                        if (penetratedFoundation.AverageThickness != null)
                        {
                            if (ismRebarMaterial.Diameter != null)
                            {
                                offsetLength = penetratedFoundation.AverageThickness.Value - cgBottom - botAdDiameter / 2 - botAsDiameter - ismRebarMaterial.Diameter.Value / 2;
                            }
                        }
                    }

                    // Vertical segment from offsetLength below the column start up to it, used as
                    // the inner band's layout path.
                    var translate = origin.Minus(GeometryUtils.Api.NewPoint3D(0, 0, offsetLength));
                    penetratedCurve = GeometryUtils.Api.NewLineSegment3D(translate, origin);

                }
                catch { }
            }

            // gBarArrangement is read as BarType: Tie builds a rectangular band, and any other
            // value builds a circular band.
            var results = (RebarUtils.BarType)gBarArrangement;

            switch (results)
            {
                case RebarUtils.BarType.Tie:
                    // The flat-direction count includes both corners, hence minus 2. Example: 4
                    // flat and 2 line bars give 4 corners + 2 top + 2 bottom + 2 left + 2 right =
                    // 12 bars.
                    var numTop = gBarsFlatDir - 2;
                    var numBottom = numTop;
                    var numLeft = gBarsLineDir;
                    var numRight = numLeft;

                    // Create rebar and add it to the column
                    id = GetRebarId<IIsmRectangleParallelRebar>(ismData.Model, _rebarIsmIds);
                    ismBand = ismColumn.AddRectangleParallelRebar(id);
                    ismBand.CopyAllShadowProperties();
                    var rectBand = ismBand as IIsmRectangleParallelRebar;
                    rectBand.CornerBarCount = 4;
                    rectBand.TopBarCount = numTop;
                    rectBand.LeftBarCount = numLeft;
                    rectBand.RightBarCount = numRight;
                    rectBand.BottomBarCount = numBottom;

                    if (isCircVBE)
                    {
                        // Square inscribed in the circle of bar centres. Example: diameter 24 and
                        // longLoc 2.5 give 19 / 1.414, about 13.44.
                        rectBand.Depth = ((rssSection.dDiameter - 2 * longLoc) / Math.Sqrt(2));
                        rectBand.Width = ((rssSection.dDiameter - 2 * longLoc) / Math.Sqrt(2));
                    }
                    else
                    {
                        const double squareRectMultiplier = 2.0;
                        rectBand.Depth = long_a - squareRectMultiplier * longLoc;
                        rectBand.Width = long_b - squareRectMultiplier * longLoc;
                    }
                    rebarIsmIds.Add(ismBand.Id);

                    // If supported by a foundation, add an extra inner layer of longitudinal rebar.
                    if (penetratedFoundation != null)
                    {
                        id = GetRebarId<IIsmRectangleParallelRebar>(ismData.Model, _rebarIsmIds);
                        penetratedRebar = ismColumn.AddRectangleParallelRebar(id);
                        penetratedRebar.CopyAllShadowProperties();
                        var penetratedBand = penetratedRebar as IIsmRectangleParallelRebar;
                        penetratedBand.CornerBarCount = 4;
                        penetratedBand.TopBarCount = numTop;
                        penetratedBand.LeftBarCount = numLeft;
                        penetratedBand.RightBarCount = numRight;
                        penetratedBand.BottomBarCount = numBottom;
                        if (isCircVBE)
                        {
                            penetratedBand.Depth = ((rssSection.dDiameter - 2 * longLoc) / Math.Sqrt(2)) - 2 * longBarDiameter;
                            penetratedBand.Width = ((rssSection.dDiameter - 2 * longLoc) / Math.Sqrt(2)) - 2 * longBarDiameter;
                        }
                        else
                        {
                            penetratedBand.Depth = long_a - 2 * longLoc - 2 * longBarDiameter;
                            penetratedBand.Width = long_b - 2 * longLoc - 2 * longBarDiameter;
                        }
                        penetratedBand.PutInStandardForm();
                        rebarIsmIds.Add(penetratedRebar.Id);
                    }
                    break;
                default:

                    // Create rebar and add it to the column
                    id = GetRebarId<IIsmCircleParallelRebar>(ismData.Model, _rebarIsmIds);
                    ismBand = ismColumn.AddCircleParallelRebar(id);
                    ismBand.CopyAllShadowProperties();
                    var circParallelRebar = ismBand as IIsmCircleParallelRebar;
                    circParallelRebar.BarCount = gBarsFlatDir;
                    circParallelRebar.Diameter = long_a - 2 * longLoc;
                    rebarIsmIds.Add(ismBand.Id);

                    // If supported by a foundation, add an extra inner layer of comp auxillary bars.
                    if (penetratedFoundation != null)
                    {
                        id = GetRebarId<IIsmCircleParallelRebar>(ismData.Model, _rebarIsmIds);
                        penetratedRebar = ismColumn.AddCircleParallelRebar(id);
                        penetratedRebar.CopyAllShadowProperties();
                        circParallelRebar = penetratedRebar as IIsmCircleParallelRebar;

                        circParallelRebar.BarCount = gBarsFlatDir;
                        circParallelRebar.Diameter = long_a - 2 * longLoc - 2 * longBarDiameter;
                        penetratedRebar.PutInStandardForm();

                        rebarIsmIds.Add(penetratedRebar.Id);
                    }
                    break;
            }

            // Column direction at the end of its location, used below for the tie axes.
            var tAxisBase = ismColumn.Location.DirectionAlongLength(ismColumn.Location.Length);
            ismBand.TAxis = ismColumn.Orientation;
            ismBand.LayoutPath = ismColumn.Location;

            // Set the general rebar properties.
            ismBand.Use = IsmRebarUse.Longitudinal;
            ismBand.Material = ismRebarMaterial;
            ismBand.PutInStandardForm();

            // The inner band gets a 90 hook at its start, a straight end, and is laid along the
            // segment into the footing.
            if (penetratedRebar != null)
            {
                penetratedRebar.Use = IsmRebarUse.Longitudinal;
                penetratedRebar.TAxis = ismColumn.Orientation;
                penetratedRebar.StartHook = IsmRebarHook.Hook90;
                penetratedRebar.EndHook = IsmRebarHook.Straight;
                penetratedRebar.Material = ismRebarMaterial;
                penetratedRebar.LayoutPath = penetratedCurve;
                penetratedRebar.SetStartHookDirectionsOutward();
            }

            var hasColumnBelow = false;

            IColumn rssColumnBelow;
            if (rssColumn.lMemberBelowUID > -1)
            {
                try
                {
                    rssColumnBelow = rssData.Model.GetColumn(rssColumn.lMemberBelowUID);
                    hasColumnBelow = (rssColumnBelow.lSectionID == 0) ? false : true;
                }
                catch { }

            }

            // A column below with a non-zero section id, or a footing, makes the bars continue at
            // the base; otherwise they end in outward 90 hooks.
            if (hasColumnBelow || supportedByFooting)
            {
                ismBand.StartHook = IsmRebarHook.Continuous;
            }
            else
            {
                ismBand.StartHook = IsmRebarHook.Hook90;
                ismBand.SetStartHookDirectionsOutward();
            }

            var hasColumnAbove = false;
            IColumn rssColumnAbove;

            if (rssColumn.lColumnAboveUID > -1)
            {
                rssColumnAbove = rssData.Model.GetColumn(rssColumn.lColumnAboveUID);
                hasColumnAbove = (rssColumnAbove.lSectionID == 0) ? false : true;
            }

            // A column above with a non-zero section id gives inward cranked ends; otherwise the
            // ends get outward 90 hooks.
            if (hasColumnAbove)
            {
                ismBand.EndHook = IsmRebarHook.Cranked;
                ismBand.SetEndHookDirectionsInward();
            }
            else
            {
                ismBand.EndHook = IsmRebarHook.Hook90;
                ismBand.SetEndHookDirectionsOutward();
            }

            var minPen = clearcov + (tieBarDiameter / 2);

            var tieRebarMaterial = MaterialUtils.FindIsmRebarMaterial(ismData.Model, bandBarReinforcementLabel, barPattern.rpTieBarReinProp.dArea, DefaultYieldStress, barPattern.rpTieBarReinProp.dDiameter, DefaultRebarSurface);

            int numMinLegs = 0, numMajLegs = 0, bottomReinStatus = 0, topReinStatus = 0;

            // The minor and major leg counts feed the leg exports in the Tie case.
            md.GetConcColShearLegs(rssColumn.lUID, ref numMinLegs, ref numMajLegs, ref bottomReinStatus, ref topReinStatus);
            
            int it;
            EDA_SEG_SET_INFO segInfo;
            EDA_REIN_PLACE_SET supports;
            IIsmPerpendicularRebar perpBand;
            IIsmPoint3D zDir;
            IIsmPoint3D endStart, endEnd;
            IIsmLineSegment3D segment;
            var startingPoint = 0.0;
            for (it = 0; it < numGroups; it++)
            {
                // The structs for group it are read from the buffers GetFinalBarData filled.
                segInfo = IntPtrUtils.GetStructAt<EDA_SEG_SET_INFO>(pBarGroupInfos, it);
                supports = IntPtrUtils.GetStructAt<EDA_REIN_PLACE_SET>(bBarGroupsCovered, it);

                // Groups with a spacing below 0.0001 create no ties.
                if (supports.dBarSpacing < 0.0001) continue;
                startingPoint = segInfo.dStartSeg;

                // The first group starts one cover above its segment start; the last group ends
                // one cover below its segment end.
                if (it == 0)
                {
                    startingPoint = startingPoint + clearcov;
                }

                endStart = ismColumn.Location.PointAlongLength(startingPoint);
                endEnd = ismColumn.Location.PointAlongLength(ismColumn.Location.Length - clearcov);

                var endingPoint = segInfo.dEndSeg;

                if (it == numGroups - 1)
                {
                    endingPoint = endingPoint - clearcov;
                }

                // The end defaults to one cover below the column top and is replaced only when the
                // segment end is shorter than the column. Example: column length 120, cover 1.5
                // and last segment end 120 give 118.5.
                if (ismColumn.Location.Length > endingPoint)
                {
                    endEnd = ismColumn.Location.PointAlongLength(endingPoint);
                }

                segment = GeometryUtils.CreateSegment(endStart, endEnd);

                switch (results)
                {
                    case RebarUtils.BarType.Tie:
                        id = GetRebarId<IIsmRectangleTieRebar>(ismData.Model, _rebarIsmIds);
                        perpBand = ismColumn.AddRectangleTieRebar(id);
                        perpBand.CopyAllShadowProperties();
                        rebarIsmIds.Add(perpBand.Id);
                        var rectBand = perpBand as IIsmRectangleTieRebar;
                        if (isCircVBE)
                        {
                            // Tie sizes are measured to the tie centreline: the section less cover
                            // and half a tie diameter on each face. On a circular section, the
                            // inscribed square is widened by one tie diameter.
                            rectBand.Depth = ((rssSection.dDiameter - 2 * (clearcov + tieBarDiameter / 2)) / Math.Sqrt(2)) + tieBarDiameter;
                            rectBand.Width = ((rssSection.dDiameter - 2 * (clearcov + tieBarDiameter / 2)) / Math.Sqrt(2)) + tieBarDiameter;
                        }
                        else
                        {
                            rectBand.Depth = long_a - 2 * (clearcov + tieBarDiameter / 2);
                            rectBand.Width = long_b - 2 * (clearcov + tieBarDiameter / 2);
                        }
                        perpBand.StartHook = IsmRebarHook.Hook135;
                        perpBand.EndHook = IsmRebarHook.Hook135;
                        perpBand.StartHookDirection = 0;
                        perpBand.EndHookDirection = 0;
                        // Major legs use the line-direction bars plus the two corners; minor legs
                        // use the flat-direction count, which already includes the corners.
                        RebarUtils.ExportConcreteColumnShearLegsMaj(ismData.Model, ismBand, segment, tieRebarMaterial, supports.dBarSpacing, gBarsLineDir + 2, numMajLegs, ismColumn, _rebarIsmIds, rebarIsmIds);
                        RebarUtils.ExportConcreteColumnShearLegsMin(ismData.Model, ismBand, segment, tieRebarMaterial, supports.dBarSpacing, gBarsFlatDir, numMinLegs, ismColumn, _rebarIsmIds, rebarIsmIds);
                        break;
                    case RebarUtils.BarType.Circular:
                        id = GetRebarId<IIsmCircleTieRebar>(ismData.Model, _rebarIsmIds);
                        perpBand = ismColumn.AddCircleTieRebar(id);
                        perpBand.CopyAllShadowProperties();
                        rebarIsmIds.Add(perpBand.Id);
                        var circSpiralStirrup = perpBand as IIsmCircleTieRebar;
                        circSpiralStirrup.Diameter = long_a - 2 * (clearcov + (tieBarDiameter / 2));
                        break;
                    case RebarUtils.BarType.Spiral:
                    default:
                        id = GetRebarId<IIsmSpiralTieRebar>(ismData.Model, _rebarIsmIds);
                        perpBand = ismColumn.AddSpiralTieRebar(id);
                        perpBand.CopyAllShadowProperties();
                        rebarIsmIds.Add(perpBand.Id);
                        var circSpiral = perpBand as IIsmSpiralTieRebar;
                        circSpiral.Diameter = long_a - 2 * (clearcov + (tieBarDiameter / 2));
                        break;
                }

                perpBand.Use = IsmRebarUse.Shear;
                perpBand.Material = tieRebarMaterial;
                perpBand.LayoutPath = segment;
                // For every tie type: S axis = orientation crossed with the column direction, T
                // axis = orientation.
                zDir = ismColumn.Orientation.CrossProduct(tAxisBase).UnitVector();
                perpBand.SetSAxisTAxis(zDir, ismColumn.Orientation);
                perpBand.Spacing = supports.dBarSpacing;
                perpBand.PutInStandardForm();
            }
            // Reversed for the next run's stack; the caller stores the list.
            rebarIsmIds.Reverse();
            // Both buffers are freed with the group count they were filled with.
            IntPtrUtils.FreeMemPtrToPtr(pBarGroupInfos, numGroups);
            IntPtrUtils.FreeMemPtrToPtr(bBarGroupsCovered, numGroups);
        }

        /// <summary>
        /// Returns false when reading the footing's reinforcement at loc throws.
        /// </summary>
        private static bool Get_SFND_ISO_REINF(IIsolatedFnd rssIsolatedFnd, EFndReinfLoc loc, out SFND_ISO_REINF rssRebarInfo)
        {
            rssRebarInfo = default(SFND_ISO_REINF);

            try
            {
                rssRebarInfo = rssIsolatedFnd.GetReinforcement(loc);
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns false for zero bars; otherwise reads the property struct at lReinIndexNum from
        /// the ppProps buffer.
        /// </summary>
        private static bool Get_SREIN_PROP(SFND_ISO_REINF rssRebarInfo, IntPtr ppProps, out SREIN_PROP propMaterial)
        {
            propMaterial = default(SREIN_PROP);

            if (rssRebarInfo.lNumBars == 0)
            {
                return false;
            }

            propMaterial = IntPtrUtils.GetStructAt<SREIN_PROP>(ppProps, rssRebarInfo.lReinIndexNum);

            return true;
        }

        /// <summary>
        /// Chains the two reads and stops at the first one that fails.
        /// </summary>
        private static bool GetIsolatedFndRebarProps(IIsolatedFnd rssIsolatedFnd, EFndReinfLoc loc, IntPtr ppProps, out SFND_ISO_REINF rssRebarInfo, out SREIN_PROP propMaterial)
        {
            rssRebarInfo = default(SFND_ISO_REINF);
            propMaterial = default(SREIN_PROP);

            if (!Get_SFND_ISO_REINF(rssIsolatedFnd, loc, out rssRebarInfo))
            {
                return false;
            }

            if (!Get_SREIN_PROP(rssRebarInfo, ppProps, out propMaterial))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 when the footing has no bars at loc or a read fails. The column export and the
        /// As mat offsets rely on that 0.
        /// </summary>
        private static double GetBarDiameter(IIsolatedFnd rssIsolatedFnd, EFndReinfLoc loc, IntPtr ppProps)
        {
            SFND_ISO_REINF rssRebarInfo;

            rssRebarInfo = default(SFND_ISO_REINF);
            SREIN_PROP propMaterial;
            propMaterial = default(SREIN_PROP);

            if (!GetIsolatedFndRebarProps(rssIsolatedFnd, loc, ppProps, out rssRebarInfo, out propMaterial))
            {
                return 0;
            }

            return propMaterial.dDiameter;
        }


        /// <summary>
        /// Adds one concentrated surface rebar for the bar mat of an isolated footing at loc. As
        /// mats run along the H location line and Ad mats along the V line. Ad is the outer mat at
        /// each face, and As sits one Ad diameter inside it. Bars span the footing less side cover
        /// at both ends, centred on the location line's midpoint, and the stored spacing is capped
        /// so the bars fit in the other dimension less side cover.
        /// </summary>
        private static void ExportIsolatedFndRebar(RssData rssData, IIsmModel ismModel, IsolatedFndWrapper rssIsolatedFnd, EFndReinfLoc loc, IIsmSurfaceMember ismIsolatedFnd, IntPtr ppProps, SFND_REINF_OTHER_DATA rebarOtherData, Stack<string> _rebarIsmIds, List<string> rebarIsmIds)
        {
            SFND_ISO_REINF rssRebarInfo;
            rssRebarInfo = default(SFND_ISO_REINF);
            SREIN_PROP propMaterial;
            propMaterial = default(SREIN_PROP);

            if (!GetIsolatedFndRebarProps(rssIsolatedFnd.Element, loc, ppProps, out rssRebarInfo, out propMaterial))
            {
                return;
            }

            if (rssRebarInfo.dBarSpacing <= 0) return;
            if (rssRebarInfo.lNumBars <= 0) return;

            var ismBarMatName = StringUtils.ConvertSByteToAsciiString(propMaterial.cLabel);

            IIsmCurve3D location;

            IIsmPoint3D locOffset;
            var isTop = loc == EFndReinfLoc.RESDA_Fnd_Iso_Rein_Top_As || loc == EFndReinfLoc.RESDA_Fnd_Iso_Rein_Top_Ad;

            double length;
            var width = 0.0;

            switch (loc)
            {
                case EFndReinfLoc.RESDA_Fnd_Iso_Rein_Bottom_As:
                    {
                        location = rssIsolatedFnd.Element.GetHLocationLine();

                        var adRebarDiameter = GetBarDiameter(rssIsolatedFnd.Element, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Bottom_Ad, ppProps);
                        // Example: cover 3, thickness 24 and Ad diameter 0.75 give z = 3 - 24 +
                        // 0.75 = -20.25 from the location line, while the Bottom_Ad mat sits at
                        // -21.
                        locOffset = GeometryUtils.Api.NewPoint3D(0, 0, rebarOtherData.dCoverBottom - rssIsolatedFnd.Thickness + adRebarDiameter);
                        length = rssIsolatedFnd.Length;
                        width = rssIsolatedFnd.Width;
                        break;
                    }
                case EFndReinfLoc.RESDA_Fnd_Iso_Rein_Top_As:
                    {
                        location = rssIsolatedFnd.Element.GetHLocationLine();

                        var adRebarDiameter = GetBarDiameter(rssIsolatedFnd.Element, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Top_Ad, ppProps);

                        locOffset = GeometryUtils.Api.NewPoint3D(0, 0, -(rebarOtherData.dCoverTop + adRebarDiameter));
                        length = rssIsolatedFnd.Length;
                        width = rssIsolatedFnd.Width;
                        break;
                    }
                case EFndReinfLoc.RESDA_Fnd_Iso_Rein_Bottom_Ad:
                    {
                        location = rssIsolatedFnd.Element.GetVLocationLine();

                        locOffset = GeometryUtils.Api.NewPoint3D(0, 0, rebarOtherData.dCoverBottom - rssIsolatedFnd.Thickness);
                        length = rssIsolatedFnd.Width;
                        width = rssIsolatedFnd.Length;
                        break;
                    }
                case EFndReinfLoc.RESDA_Fnd_Iso_Rein_Top_Ad:
                    {
                        location = rssIsolatedFnd.Element.GetVLocationLine();

                        locOffset = GeometryUtils.Api.NewPoint3D(0, 0, -rebarOtherData.dCoverTop);
                        length = rssIsolatedFnd.Width;
                        width = rssIsolatedFnd.Length;
                        break;
                    }
                // Any other location creates nothing.
                default:
                    return;
            }

            length -= (2 * rebarOtherData.dCoverSide);

            var origin = GeometryUtils.Api.NewPoint3D(0, 0, rssData.OriginZ);

            location = location.Offset(origin);

            var id = GetRebarId<IIsmConcentratedSurfaceRebar>(ismModel, _rebarIsmIds);
            var ismRebar = ismIsolatedFnd.AddConcentratedSurfaceRebar(id);

            ismRebar.LayoutPoint = location.PointAlongRatio(0.5).Plus(locOffset);
            // Bars are spread horizontally, perpendicular to the location line.
            ismRebar.LayoutDirection = location.StartDirection.CrossProduct(GeometryUtils.Api.NewPoint3D(0, 0, 1));
            ismRebar.BarDirection = location.StartDirection;
            ismRebar.BarCount = rssRebarInfo.lNumBars;
            ismRebar.BarLength = length;
            ismRebar.BarSpacing = rssRebarInfo.dBarSpacing;

            width -= (2 * rebarOtherData.dCoverSide);
            if (width > 0)
            {
                var totalwidth = width;
                // Example: width 60 and side cover 3 leave 54; with 10 bars that allows 54 / 9 =
                // 6, so a stored spacing of 8 becomes 6 and a spacing of 5 is kept.
                var secondLength = totalwidth / (ismRebar.BarCount.Value - 1);

                if (ismRebar.BarSpacing > secondLength)
                {
                    ismRebar.BarSpacing = secondLength;
                }
            }

            // Hooks are set only when bHooked is 1, with direction 90 for top mats and 270 for
            // bottom mats.
            if (rebarOtherData.bHooked == 1)
            {
                ismRebar.StartHook = IsmRebarHook.Hook90;
                ismRebar.EndHook = IsmRebarHook.Hook90;

                var hookDirection = (isTop) ? 90 : 270;
                ismRebar.StartHookDirection = hookDirection;
                ismRebar.EndHookDirection = hookDirection;
            }

            ismRebar.Material = MaterialUtils.FindIsmRebarMaterial(ismModel, ismBarMatName, propMaterial.dArea, DefaultYieldStress, propMaterial.dDiameter, DefaultRebarSurface);
            ismRebar.Use = IsmRebarUse.Longitudinal;
            rebarIsmIds.Add(ismRebar.Id);
            ismRebar.PutInStandardForm();
        }

        /// <summary>
        /// Exports the four bar mats of an isolated footing into ismIsolatedFnd. The stored ids in
        /// rebarIsmIds seed the reuse stack and the list is cleared; if the rebar table or other
        /// data cannot be read, it returns with the list empty. The mats are created in the order
        /// Bottom_As, Bottom_Ad, Top_As, Top_Ad, which fixes their id positions, and the list is
        /// reversed for the next run.
        /// </summary>
        public static void ExportIsolatedFndRebar(RssData rssData, IsmData ismData, IsolatedFndWrapper rssIsolatedFnd, IIsmSurfaceMember ismIsolatedFnd, List<string> rebarIsmIds)
        {
            var pp = IntPtrUtils.GetPtrToNullPtr();
            var rebarTableExists = 0;

            SFND_REINF_OTHER_DATA rebarOtherData;
            rebarOtherData = default(SFND_REINF_OTHER_DATA);

            var _rebarIsmIds = new Stack<string>(rebarIsmIds);

            rebarIsmIds.Clear();

            try
            {
                rssData.ModelData.GetRebarTable_ConcBeam(ref rebarTableExists, pp);
                rebarOtherData = rssIsolatedFnd.Element.GetReinforcementOtherData();
            }
            catch { return; }

            ExportIsolatedFndRebar(rssData, ismData.Model, rssIsolatedFnd, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Bottom_As, ismIsolatedFnd, pp, rebarOtherData, _rebarIsmIds, rebarIsmIds);
            ExportIsolatedFndRebar(rssData, ismData.Model, rssIsolatedFnd, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Bottom_Ad, ismIsolatedFnd, pp, rebarOtherData, _rebarIsmIds, rebarIsmIds);
            ExportIsolatedFndRebar(rssData, ismData.Model, rssIsolatedFnd, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Top_As, ismIsolatedFnd, pp, rebarOtherData, _rebarIsmIds, rebarIsmIds);
            ExportIsolatedFndRebar(rssData, ismData.Model, rssIsolatedFnd, EFndReinfLoc.RESDA_Fnd_Iso_Rein_Top_Ad, ismIsolatedFnd, pp, rebarOtherData, _rebarIsmIds, rebarIsmIds);

            
            rebarIsmIds.Reverse();
            // Frees the properties buffer using the count returned by GetRebarTable_ConcBeam.
            IntPtrUtils.FreeMemPtrToPtr(pp, rebarTableExists);
        }

        public static void ExportContinuousFndRebar(RssData rssData, IsmData ismData, ContinuousFndWrapper rssContinuousFnd, IIsmSurfaceMember ismContinuousFnd)
        {

        }

        /// <summary>
        /// Values are matched against the integer gBarArrangement from the bar group. Tie gives
        /// rectangular bands and ties, and Circular gives circle ties. Spiral, Irregular or any
        /// other value gives spiral ties, and every non-Tie value gets a circular band.
        /// </summary>
        private enum BarType
        {
            Tie = 0,
            Spiral = 1,
            Circular = 2,
            Irregular = 3,
        }
    }
}
