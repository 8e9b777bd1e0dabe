/*
 * Reads a wall panel's reinforcement from RAMDATAACCESSLib objects and turns it, for one wall,
 * into parallel lists of bar labels, spacings, bar counts, diameters, areas, region boundaries and
 * per-curtain offset vectors. The vertical entry point uses the panel's manual reinforcement zones
 * when it has any. Otherwise, and always for horizontal bars, GetAreaRebarProperties finds the
 * matching bar layout and passes its bar sets to GetRebarProperties. Both paths build curtain
 * offsets with GetBarCurtainPlacement and GetCurtainTranslationVector. Entry i of every output
 * list describes the same bar set or zone, so callers must read the lists in step.
 */
using System;
using System.Collections.Generic;

using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    static class IWallPanelExtensionMethods
    {
        /// <summary>
        /// Which face of the wall thickness a curtain of bars is offset toward; Middle also covers
        /// single-curtain walls and every inner curtain.
        /// </summary>
        public enum BarCurtainPlacement
        {
            Left = 0,
            Middle,
            Right,
        }

        /// <summary>
        /// Chooses which pattern (horizontal or vertical) a bar layout is searched and read for.
        /// </summary>
        public enum BarLayoutType
        {
            Horizontal,
            Vertical,
        }

        /// <summary>
        /// With more than one curtain, index 0 maps to Left and the last index to Right. Any other
        /// index, and any count of 0 or 1, maps to Middle. Example: count 3 gives Left, Middle,
        /// Right, while count 1 gives Middle.
        /// </summary>
        public static BarCurtainPlacement GetBarCurtainPlacement(int currCurtainIndex, int curtainCount)
        {
            if (curtainCount > 1)
            {
                if (currCurtainIndex == 0)
                {
                    return BarCurtainPlacement.Left;
                }
                else if (currCurtainIndex == curtainCount - 1)
                {
                    return BarCurtainPlacement.Right;
                }
            }

            return BarCurtainPlacement.Middle;
        }

        public static IIsmPoint3D GetCurtainTranslationVector(RAMDATAACCESSLib.IWall rssWall,
            BarCurtainPlacement barPlacement, double clearCoverDist)
        {
            IIsmPoint3D locationVector = rssWall.TAxis();
            // Example: thickness 10 and cover 2 give half thickness 5 and offset 3. Left returns
            // TAxis times 3, and Right returns TAxis times -3.
            double wallHalfThickness = rssWall.dThickness / 2;
            double halfCoverThickness = wallHalfThickness - clearCoverDist;
            switch (barPlacement)
            {
                case BarCurtainPlacement.Left:
                    return locationVector.Times(halfCoverThickness);
                case BarCurtainPlacement.Right:
                    return locationVector.Times(halfCoverThickness).Times(-1.0);
                // Middle curtains stay on the wall's plane, so they get a zero offset.
                default:
                    return GeometryUtils.Api.NewPoint3D(0, 0, 0);
            }
        }

        /// <summary>
        /// Appends one entry per bar set to every output list, so entries at the same index belong
        /// together. Bar sets with no placements add nothing to any list, which keeps the lists
        /// aligned. The lists are filled, not cleared, so they must be created by the caller.
        /// </summary>
        public static void GetRebarProperties(
            RAMDATAACCESSLib.IWall rssWall,
            List<RAMDATAACCESSLib.IWallBarSet> wallBarSets,
            RAMDATAACCESSLib.IWallBarPattern wallHVBarPattern,
            List<string> labels,
            List<double> spacings,
            List<int> barCount,
            List<double> diameters,
            List<double> areas,
            List<IIsmPoint3D[]> boundaries,
            List<IIsmPoint3D[]> vectors,
            double clearCoverDist)
        {
            foreach (RAMDATAACCESSLib.IWallBarSet wallBarSet in wallBarSets)
            {
                RAMDATAACCESSLib.IWallBarPlacements barPlacements
                    = wallBarSet.GetWallBarPlacements();

                if (barPlacements.GetCount() < 1)
                {
                    continue;
                }

                barCount.Add(barPlacements.GetCount());

                // Label and diameter come from the first placement only, and the set is treated as
                // uniform.
                RAMDATAACCESSLib.IWallBarPlacement barPlacement = barPlacements.GetAt(0);
                labels.Add(barPlacement.strBarName);
                // Spacing comes from the shared pattern, not the bar set, so every set in one call
                // gets the same value.
                spacings.Add(wallHVBarPattern.dSpacing);
                diameters.Add(barPlacement.dDiameter);
                // Circular bar area from diameter: d = 0.5 gives (0.25)^2 * pi ≈ 0.196.
                areas.Add(Math.Pow(barPlacement.dDiameter / 2, 2) * Math.PI);
                IIsmPoint3D[] gridBoundaries = barPlacements.GetLayoutBoundary();
                // The layout boundary is passed through the wall's Translate before it is stored.
                boundaries.Add(rssWall.Translate(gridBoundaries));
                /* add translation vectors for main body, or left-hand, and right-hand curtains */
                int currCurtainCount = barPlacement.lNumCurtains;
                // One offset vector per curtain, so a two-curtain set gets [Left, Right] and a
                // one-curtain set gets [Middle].
                IIsmPoint3D[] currCurtainVectors = new IIsmPoint3D[currCurtainCount];
                for (int curtainIndex = 0; curtainIndex < currCurtainCount; curtainIndex++)
                {
                    BarCurtainPlacement barPlacementInWall = GetBarCurtainPlacement(curtainIndex, currCurtainCount);
                    currCurtainVectors[curtainIndex] = GetCurtainTranslationVector(rssWall, barPlacementInWall, clearCoverDist);
                }
                vectors.Add(currCurtainVectors);
            }
        }

        /// <summary>
        /// Picks the wall whose polygon point at index 3 has the smallest X. Ties within 0.0001 in
        /// X go to the smaller Y. Returns null for a panel without walls.
        /// </summary>
        public static RAMDATAACCESSLib.IWall GetFirstWall(this RAMDATAACCESSLib.IWallPanel wallPanel)
        {
            List<RAMDATAACCESSLib.IWall> rssWallList = wallPanel.WallsAsList();
            if (rssWallList.Count == 0)
            {
                return null;
            }

            RAMDATAACCESSLib.IWall firstWall = rssWallList[0];
            IIsmPoint3D lyingPoint = rssWallList[0].GetIsmPolygon()[3];
            foreach (RAMDATAACCESSLib.IWall currWall in rssWallList)
            {
                IIsmPoint3D[] wallPoints = currWall.GetIsmPolygon();
                IIsmPoint3D topLeftPoint = wallPoints[3];
                // && binds tighter than ||, so this reads X smaller OR (X within 0.0001 AND Y
                // smaller). Example: current (0, 5), candidate (0.00005, 2): X is not smaller, but
                // the X difference is under 0.0001 and 2 < 5, so the candidate wins.
                if ((topLeftPoint.X < lyingPoint.X) ||
                     Math.Abs(topLeftPoint.X - lyingPoint.X) < 0.0001 &&
                     topLeftPoint.Y < lyingPoint.Y)
                {
                    lyingPoint = topLeftPoint;
                    firstWall = currWall;
                }
            }
            return firstWall;
        }

        /// <summary>
        /// Shared by both directions when the panel has no manual zones. It fills the out lists
        /// from the panel's horizontal or vertical bar layout, using GetRebarProperties.
        /// </summary>
        static void GetAreaRebarProperties(
            BarLayoutType layoutType,
            RAMDATAACCESSLib.IWallPanel wallPanel,
            RAMDATAACCESSLib.IWall rssWall,
            double clearCoverDist,
            out IIsmPoint3D direction,
            out List<string> labels,
            out List<double> spacings,
            out List<int> barCount,
            out List<double> areas,
            out List<double> diameters,
            out List<IIsmPoint3D[]> boundaries,
            out List<IIsmPoint3D[]> vectors)
        {
            bool horizBars = layoutType == BarLayoutType.Horizontal;

            // Every out value is set before any early return, so callers get empty lists and a
            // zero direction when the panel has no walls, the wall is not in the panel, or no
            // matching layout exists.
            boundaries = new List<IIsmPoint3D[]>();
            vectors = new List<IIsmPoint3D[]>();
            diameters = new List<double>();
            areas = new List<double>();
            direction = GeometryUtils.Api.NewPoint3D(0, 0, 0);
            spacings = new List<double>();
            barCount = new List<int>();
            labels = new List<string>();

            List<RAMDATAACCESSLib.IWall> rssWallList = wallPanel.WallsAsList();
            if (rssWallList.Count == 0)
            {
                return;
            }

            // Membership is tested by lUID, not by reference, so a separately fetched wall object
            // with the same id still counts as part of this panel.
            bool rssWallBelongsToThisPanel = rssWallList.Find(x => x.lUID == rssWall.lUID) != null;
            if (!rssWallBelongsToThisPanel)
            {
                return;
            }

            // Null when no layout in the panel has a pattern for the requested direction (see
            // GetBarLayout).
            RAMDATAACCESSLib.IWallBarLayout wallBarLayout = horizBars ?
                wallPanel.GetHorizontalBarLayout() : wallPanel.GetVerticalBarLayout();

            if (wallBarLayout == null)
            {
                return;
            }

            // set direction for horizontal bars as the wall location vector, for vertical bars as (0, 0, 1).
            RAMDATAACCESSLib.IWallBarPattern wallHVBarPattern = horizBars ?
                wallBarLayout.GetHorizBarPattern() : wallBarLayout.GetVertBarPattern();

            IIsmPoint3D locationVector = rssWall.GetLocationVector();
            direction = (layoutType == BarLayoutType.Horizontal) ?
                locationVector : GeometryUtils.Api.NewPoint3D(0, 0, 1);

            // The layout's bar sets and the chosen direction's pattern go to the shared list
            // builder. The pattern supplies spacing for every set.
            GetRebarProperties(rssWall, wallBarLayout.WallBarSetsAsList(),
                wallHVBarPattern, labels, spacings, barCount, diameters,
                areas, boundaries, vectors, clearCoverDist);
        }

        /// <summary>
        /// Builds one entry per manual reinforcement zone, in zone order. Each zone runs along the
        /// wall from its own start offset up to the next zone's start offset. The last zone runs to
        /// the wall's end corners. Bar direction is always vertical here.
        /// </summary>
        static void GetManualAreaRebarProperties(
            RssData rssData,
            RAMDATAACCESSLib.IWallPanel wallPanel,
            RAMDATAACCESSLib.IWall rssWall,
            double clearCoverDist,
            out IIsmPoint3D direction,
            out List<string> labels,
            out List<double> spacings,
            out List<int> barCount,
            out List<double> areas,
            out List<double> diameters,
            out List<IIsmPoint3D[]> boundaries,
            out List<bool> ties,
            out List<IIsmPoint3D[]> vectors)
        {
            boundaries = new List<IIsmPoint3D[]>();
            ties = new List<bool>();
            vectors = new List<IIsmPoint3D[]>();
            diameters = new List<double>();
            areas = new List<double>();
            spacings = new List<double>();
            labels = new List<string>();
            barCount = new List<int>();
            direction = GeometryUtils.Api.NewPoint3D(0, 0, 1);

            // Bar sizes are looked up by label: element 0 is read as area and element 1 as
            // diameter. A label missing from the dictionary makes the indexer throw
            // KeyNotFoundException.
            Dictionary<string, double[]> barDesignationData = rssData.GetBarDesignationData();
            RAMDATAACCESSLib.IWallPanelReinfZones wallPanelReinfZones = wallPanel.GetWallPanelReinfZones();
            int panelReinfZonesCount = wallPanelReinfZones.GetCount();
            IIsmPoint3D locationVector = rssWall.GetLocationVector();
            IIsmPoint3D[] wallIsmPoints = rssWall.GetIsmPolygon();
            // Length is the distance between polygon corners 0 and 1, and it feeds the bar count
            // below.
            double wallLength = wallIsmPoints[0].Distance(wallIsmPoints[1]);
            for (int reinfZoneIndex = 0; reinfZoneIndex < panelReinfZonesCount; reinfZoneIndex++)
            {
                RAMDATAACCESSLib.IWallPanelReinfZone manReinfZone = wallPanelReinfZones.GetAt(reinfZoneIndex);
                spacings.Add(manReinfZone.dBarSpacing);
                RAMDATAACCESSLib.IWallPanelReinfZone nextManReinfZone = null;
                // The last zone has no successor, so its end corners are left as the wall
                // polygon's corners 1 and 2.
                if (reinfZoneIndex + 1 < panelReinfZonesCount)
                {
                    nextManReinfZone = wallPanelReinfZones.GetAt(reinfZoneIndex + 1);
                }

                string label = manReinfZone.strBarSize;
                labels.Add(label);
                double area = barDesignationData[label][0];
                double diameter = barDesignationData[label][1];
                diameters.Add(diameter);
                areas.Add(area);

                // Corners 0 and 3 are moved along the location vector by the zone's start offset.
                // Corners 1 and 2 are moved from those same base corners by the next zone's
                // offset. Example: offsets 0 and 4 give a first zone spanning 0 to 4 and a second
                // zone from 4 to the wall end.
                IIsmPoint3D startOffset = locationVector.Times(manReinfZone.dStartOffset);
                IIsmPoint3D[] currBoundaries = rssWall.GetIsmPolygon();
                currBoundaries[0] = wallIsmPoints[0].Plus(startOffset);
                currBoundaries[3] = wallIsmPoints[3].Plus(startOffset);
                if (nextManReinfZone != null)
                {
                    IIsmPoint3D endOffset = locationVector.Times(nextManReinfZone.dStartOffset);
                    currBoundaries[1] = wallIsmPoints[0].Plus(endOffset);
                    currBoundaries[2] = wallIsmPoints[3].Plus(endOffset);
                }
                boundaries.Add(currBoundaries);

                int currCurtainCount = manReinfZone.lNumCurtains;
                IIsmPoint3D[] currCurtainVectors = new IIsmPoint3D[currCurtainCount];
                for (int curtainIndex = 0; curtainIndex < currCurtainCount; curtainIndex++)
                {
                    BarCurtainPlacement barPlacementInWall = GetBarCurtainPlacement(curtainIndex, currCurtainCount);
                    currCurtainVectors[curtainIndex] = GetCurtainTranslationVector(rssWall, barPlacementInWall, clearCoverDist);
                }
                vectors.Add(currCurtainVectors);

                // The count uses the full wall length, not the zone's width, truncated toward
                // zero. Example: length 10 with spacing 3 gives 3.
                barCount.Add((int)(wallLength / manReinfZone.dBarSpacing));
                // A zone is flagged true only when its boundary flag equals
                // BF_REGION_FINISH_LAYOUT.
                ties.Add(manReinfZone.eBoundary == RAMDATAACCESSLib.EBoundaryFlags.BF_REGION_FINISH_LAYOUT);
            }
        }

        /// <summary>
        /// Dispatches on whether the panel has manual reinforcement zones. With zones, the
        /// zone-based builder runs and fills ties. Without zones, the layout-based builder runs and
        /// ties stays an empty list.
        /// </summary>
        public static void GetVerticalAreaRebarProperties(
            this RAMDATAACCESSLib.IWallPanel wallPanel,
            RssData rssData,
            RAMDATAACCESSLib.IWall wall,
            double clearCoverDist,
            out IIsmPoint3D direction,
            out List<string> labels,
            out List<double> spacings,
            out List<int> barCount,
            out List<double> areas,
            out List<double> diameters,
            out List<IIsmPoint3D[]> boundaries,
            out List<bool> ties,
            out List<IIsmPoint3D[]> vectors)
        {
            var wallPanelReinfZones = wallPanel.GetWallPanelReinfZones();

            // ties must be assigned here because the layout branch never sets it. labels is
            // overwritten by both branches.
            ties = new List<bool>();
            labels = new List<string>();

            if (wallPanelReinfZones.GetCount() != 0)
            {
                barCount = new List<int>();
                GetManualAreaRebarProperties(
                    rssData, wallPanel, wall, clearCoverDist, out direction,
                    out labels, out spacings, out barCount, out areas,
                    out diameters, out boundaries, out ties
,                   out vectors);
            }
            else
            {
                // The layout path has no notion of ties, so callers see an empty ties list
                // whenever the panel has no manual zones.
                GetAreaRebarProperties(
                    BarLayoutType.Vertical,
                    wallPanel, wall, clearCoverDist,
                    out direction, out labels, out spacings, out barCount,
                    out areas, out diameters, out boundaries, out vectors);
            }



        }

        /// <summary>
        /// Horizontal bars always come from the bar layout. Manual zones are not consulted, and no
        /// ties list is produced.
        /// </summary>
        public static void GetHorizontalAreaRebarProperties(
            this RAMDATAACCESSLib.IWallPanel wallPanel,
            RAMDATAACCESSLib.IWall wall,
            double clearCoverDist,
            out IIsmPoint3D direction,
            out List<string> labels,
            out List<double> spacings,
            out List<int> barCount,
            out List<double> areas,
            out List<double> diameters,
            out List<IIsmPoint3D[]> boundaries,
            out List<IIsmPoint3D[]> vectors)
        {
            GetAreaRebarProperties(
                BarLayoutType.Horizontal,
                wallPanel, wall, clearCoverDist,
                out direction, out labels, out spacings, out barCount,
                out areas, out diameters, out boundaries, out vectors);
        }
     
        /// <summary>
        /// Shortcut that materialises the panel's walls through the IWalls AsList extension.
        /// </summary>
        public static List<RAMDATAACCESSLib.IWall> WallsAsList(this RAMDATAACCESSLib.IWallPanel wallPanel)
        {
            return wallPanel.GetWalls().AsList();
        }

        /// <summary>
        /// Scans layouts in index order and returns the first non-null one that has a pattern for
        /// the requested direction. A layout carrying both patterns satisfies either request.
        /// Returns null when none match.
        /// </summary>
        public static RAMDATAACCESSLib.IWallBarLayout GetBarLayout(
            BarLayoutType type,
            RAMDATAACCESSLib.IWallBarLayouts wallBarLayouts)
        {
            for (int barLayoutIndex = 0; barLayoutIndex < wallBarLayouts.GetCount(); barLayoutIndex++)
            {
                RAMDATAACCESSLib.IWallBarLayout currBarLayout = wallBarLayouts.GetAt(barLayoutIndex);
                if (currBarLayout != null)
                {
                    RAMDATAACCESSLib.IWallBarPattern currHorizBarPattern = currBarLayout.GetHorizBarPattern();
                    RAMDATAACCESSLib.IWallBarPattern currVertBarPattern = currBarLayout.GetVertBarPattern();
                    /* find the bar layout corresponding to the requested layout type (H/V) */
                    if ((currHorizBarPattern != null && type == BarLayoutType.Horizontal)
                        || (currVertBarPattern != null && type == BarLayoutType.Vertical))
                    {
                        return currBarLayout;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Panel-level overload that fetches the panel's layout collection and delegates to the
        /// collection search.
        /// </summary>
        static RAMDATAACCESSLib.IWallBarLayout GetBarLayout(
            BarLayoutType type, RAMDATAACCESSLib.IWallPanel wallPanel)
        {
            RAMDATAACCESSLib.IWallBarLayouts wallBarLayouts = wallPanel.GetWallBarLayouts();
            return GetBarLayout(type, wallBarLayouts);
        }

        public static RAMDATAACCESSLib.IWallBarLayout GetVerticalBarLayout(
            this RAMDATAACCESSLib.IWallPanel wallPanel)
        {
            return GetBarLayout(BarLayoutType.Vertical, wallPanel);
        }

        public static RAMDATAACCESSLib.IWallBarLayout GetHorizontalBarLayout(
            this RAMDATAACCESSLib.IWallPanel wallPanel)
        {
            return GetBarLayout(BarLayoutType.Horizontal, wallPanel);
        }
    }
}
