/*
 * Extension methods that read an RSS wall's geometry as ISM points and segments, and keep a
 * per-wall map from RSS opening ids to ISM ids. The geometry derives from the four-point polygon
 * of GetWallPolygon. Slots 0 and 1 give the top segment and the wall length, slots 3 and 2 give
 * the bottom segment and the direction vector, and slot 3 is the origin for Translate. The id map
 * is stored as text in a wall property, and UpdateOpeningsRssIsmIdMapping runs Get, Clean and Set
 * on it in that order. GetWallOpenings reads the map once and passes it to each opening it wraps.
 */
using System.Collections.Generic;
using System.Linq;

using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    using RSSDataAccess = RAMDATAACCESSLib;

    internal static class IWallExtensionMethods
    {
        public static IIsmPoint3D[] GetWallPolygon(this RSSDataAccess.IWall rssWall)
        {
            RSSDataAccess.SCoordinate[] coordinates = new RSSDataAccess.SCoordinate[4];
            // The third and fourth outputs go to slots 3 and 2 in swapped order, giving the slot
            // layout the later methods index: 0-1 for the top segment and length, 1-2 for the
            // height, 3-2 for the bottom segment.
            rssWall.GetEndCoordinates(ref coordinates[0], ref coordinates[1], ref coordinates[3], ref coordinates[2]);

            IIsmPoint3D[] ptr = new IIsmPoint3D[4];
            for (int i = 0; i < coordinates.Length; ++i)
            {
                ptr[i] = GeometryUtils.Api.NewPoint3D(coordinates[i].dXLoc, coordinates[i].dYLoc, coordinates[i].dZLoc);
            }
            return ptr;
        }

        public static void UpdateOpeningsRssIsmIdMapping(this RSSDataAccess.IWall rssWall)
        {
            // Reads the stored map, drops ids of openings no longer on the wall, then writes the
            // pruned map back; the same Dictionary instance is changed in place between the steps.
            var mapping = GetWallOpeningsRssIsmIdMapping(rssWall);
            CleanWallOpeningsRssIsmIdMapping(rssWall, mapping);
            SetWallOpeningsRssIsmIdMapping(rssWall, mapping);
        }

        public static void CleanWallOpeningsRssIsmIdMapping(this RSSDataAccess.IWall rssWall, Dictionary<int, string> mapping)
        {
            RSSDataAccess.IRawWallOpenings rssOpennigs = rssWall.GetRawOpenings();

            List<int> rssOpeningsIds = new List<int>();
            for (int idx = 0; idx < rssOpennigs.GetCount(); ++idx)
            {
                rssOpeningsIds.Add(rssOpennigs.GetAt(idx).lUID);
            }

            // The ids to remove are copied to a list first because a Dictionary can't be changed
            // while its keys are being enumerated.
            var rssIdsToDump = mapping.Keys.Where(rssId => !rssOpeningsIds.Contains(rssId)).ToList();

            foreach (var rssId in rssIdsToDump)
            {
                mapping.Remove(rssId);
            }
        }

        public static void SetWallOpeningsRssIsmIdMapping(this RSSDataAccess.IWall rssWall, Dictionary<int, string> mapping)
        {
            // Each entry becomes "rssId#ismId " with a trailing space. For example, entries 12→a
            // and 15→b give "12#a 15#b " in dictionary enumeration order.
            string mappingString = mapping.Aggregate(
                "",
                (current, rssIsmId) => current + string.Format("{0}#{1} ", rssIsmId.Key, rssIsmId.Value)
            );

            // An empty map stores the default marker instead of an empty string, and
            // GetWallOpeningsRssIsmIdMapping reads that marker back as an empty map.
            if (string.IsNullOrEmpty(mappingString))
            {
                mappingString = RssData.IsmIdParameterDefValue;
            }

            rssWall.GetProperty(RssData.WallOpeningsMapping).SetValueAsString(mappingString);
            rssWall.GetProperty(RssData.WallOpeningsMapping).SetValueAsString(mappingString);
        }

        public static Dictionary<int, string> GetWallOpeningsRssIsmIdMapping(this RSSDataAccess.IWall rssWall)
        {
            // Starting from the default marker means a failed property read, swallowed by the
            // empty catch, ends as an empty map.
            string mappingString = RssData.IsmIdParameterDefValue;
            Dictionary<int, string> mapping = new Dictionary<int, string>();
            try
            {
                rssWall.GetProperty( RssData.WallOpeningsMapping ).GetValueAsString(ref mappingString);
            }
            catch
            {
            }

            // A case-insensitive match on the default marker means no pairs are stored.
            if (mappingString.Equals(RssData.IsmIdParameterDefValue, System.StringComparison.InvariantCultureIgnoreCase))
            {
                return mapping;
            }

            // Splitting "12#a 15#b " on spaces yields "12#a", "15#b" and a trailing empty piece.
            // The empty piece splits into one element and is skipped by the length check.
            string[] pairs = mappingString.Split(new char[] { ' ' });
            foreach (string pair in pairs)
            {
                var elements = pair.Split(new char[] { '#' });
                if (elements.Length != 2)
                {
                    continue;
                }
                // A first part that isn't an integer makes int.Parse throw, and nothing here
                // catches it. A repeated id keeps the last ismId.
                int rssId = int.Parse(elements[0]);
                string ismId = elements[1];

                if (!mapping.ContainsKey(rssId))
                {
                    mapping.Add(rssId, ismId);
                }

                mapping[rssId] = ismId;
            }

            return mapping;
        }

        public static IIsmPoint3D[] GetIsmPolygon(this RSSDataAccess.IWall rssWall)
        {
            return rssWall.GetWallPolygon();
        }

        public static IIsmLineSegment3D GetBotomLocation3D(this RSSDataAccess.IWall rssWall)
        {
            // The segment runs from slot 3 to slot 2, the same direction that GetLocationVector
            // uses.
            var poly = rssWall.GetIsmPolygon();
            return GeometryUtils.Api.NewLineSegment3D(poly[3], poly[2]);
        }

        public static IIsmLineSegment3D GetTopLocation3D(this RSSDataAccess.IWall rssWall)
        {
            var poly = rssWall.GetIsmPolygon();
            return GeometryUtils.Api.NewLineSegment3D(poly[0], poly[1]);
        }

        public static IIsmLineSegment2D GetLocation2D(this RSSDataAccess.IWall rssWall)
        {
            var poly = rssWall.GetIsmPolygon();
            // Projects the slot 0 to slot 1 edge to 2D through ToPoint2D.
            return GeometryUtils.Api.NewLineSegment2D(poly[0].ToPoint2D(), poly[1].ToPoint2D());
        }

        public static IIsmPoint3D GetLocationVector(this RSSDataAccess.IWall rssWall)
        {
            var poly = rssWall.GetIsmPolygon();
            // Unit vector pointing from slot 3 toward slot 2.
            return poly[2].Minus(poly[3]).UnitVector();
        }

        public static IIsmPoint3D TAxis(this RSSDataAccess.IWall rssWall)
        {
            // Crossing with +Z gives a horizontal vector perpendicular to the wall. A location
            // vector of (1,0,0) gives (0,-1,0).
            return rssWall.GetLocationVector().CrossProduct(GeometryUtils.Api.NewPoint3D(0, 0, 1)).UnitVector();
        }

        public static Angle GetRotationAngle(this RSSDataAccess.IWall rssWall)
        {
            // Angle in the XY plane from +X to the wall's location vector; Translate uses it to
            // turn wall-local points.
            DVector3d x = new DVector3d(1, 0, 0);
            DVector3d y = GeometryUtils.PointToVector(rssWall.GetLocationVector());
            return x.AngleToXY(ref y);
        }

        public static IIsmPoint3D[] Translate(this RSSDataAccess.IWall rssWall, IIsmPoint3D[] points)
        {
            var wallPoly = rssWall.GetIsmPolygon();

            Angle angle = rssWall.GetRotationAngle();
            IIsmPoint3D refPoint = wallPoly[3];

            IIsmPoint3D[] converted = new IIsmPoint3D[points.Length];

            // Each point is rotated in XY by the wall angle and then shifted by slot 3. With angle
            // 0 and slot 3 at (10,5,0), the local point (2,0,1) maps to (12,5,1).
            for (int idx = 0; idx < points.Length; ++idx)
            {
                IIsmPoint3D point = points[idx];

                DVector3d tmpLocal = new DVector3d(point.X, point.Y, point.Z);
                tmpLocal.RotateXY(angle);
                converted[idx] = GeometryUtils.Api.NewPoint3D(tmpLocal.X, tmpLocal.Y, tmpLocal.Z).Plus(refPoint);
            }

            return converted;
        }

        /// <summary>
        /// Wraps one raw opening with its vertices and its ISM id from idsMap, or null when the id
        /// is absent or idsMap is null. It also carries an x, y offset expressed in the frame of
        /// the TOP_LEFT case.
        /// </summary>
        private static RssHandlers.WallOpeningWrapper GetWallOpening(
            this RSSDataAccess.IWall rssWall,
            RSSDataAccess.IRawWallOpening rssWallOpening,
            Dictionary<int, string> idsMap
        )
        {
            // Get opening vertices
            RSSDataAccess.IPoints poiNtList = rssWallOpening.GetOpeningVertices();

            var wallLoc3d = rssWall.GetIsmPolygon();
            // The wall length from slot 0 to 1 and the height from slot 1 to 2 are used to flip
            // offsets taken from the right or lower side.
            var wlLen = wallLoc3d[0].Distance(wallLoc3d[1]);
            var wlHgh = wallLoc3d[1].Distance(wallLoc3d[2]);

            IIsmPoint3D[] points = new IIsmPoint3D[poiNtList.GetCount()];
            for (int pointInde = 0; pointInde < poiNtList.GetCount(); pointInde++)
            {
                RSSDataAccess.IPoint rssVertex = poiNtList.GetAt(pointInde);
                RSSDataAccess.SCoordinate pointCoord = new RSSDataAccess.SCoordinate();
                rssVertex.GetCoordinate(ref pointCoord);
                points[pointInde] = GeometryUtils.Api.NewPoint3D(pointCoord.dXLoc, pointCoord.dYLoc, pointCoord.dZLoc);
            }

            string ismId = null;
            if (idsMap != null && idsMap.ContainsKey(rssWallOpening.lUID))
            {
                ismId = idsMap[rssWallOpening.lUID];
            }

            double x = 0.0;
            double y = 0.0;
            // Right-side corners convert the offset. With wall length 20, horizontal location 3
            // and width 4, x = 20 - 3 - 4 = 13. Lower corners do the same for y using the height.
            // Any other corner value leaves x and y at 0.
            switch (rssWallOpening.eWallRefCorner)
            {
                case RSSDataAccess.EDA_MEMBER_LOC.DA_MEMBER_LOC_TOP_LEFT:
                    x = rssWallOpening.dHorizontalLoc;
                    y = rssWallOpening.dVerticalLoc;
                    break;

                case RSSDataAccess.EDA_MEMBER_LOC.DA_MEMBER_LOC_TOP_RIGHT:
                    x = (wlLen - rssWallOpening.dHorizontalLoc - rssWallOpening.dOpeningWidth);
                    y = rssWallOpening.dVerticalLoc;
                    break;

                case RSSDataAccess.EDA_MEMBER_LOC.DA_MEMBER_LOC_LOWER_LEFT:
                    x = rssWallOpening.dHorizontalLoc;
                    y = (wlHgh - rssWallOpening.dVerticalLoc - rssWallOpening.dOpeningHeight);
                    break;

                case RSSDataAccess.EDA_MEMBER_LOC.DA_MEMBER_LOC_LOWER_RIGHT:
                    x = (wlLen - rssWallOpening.dHorizontalLoc - rssWallOpening.dOpeningWidth);
                    y = (wlHgh - rssWallOpening.dVerticalLoc - rssWallOpening.dOpeningHeight);
                    break;
            }

            RssHandlers.WallOpeningWrapper opening = new RssHandlers.WallOpeningWrapper(
                points,
                x, y,
                rssWallOpening.dOpeningWidth, rssWallOpening.dOpeningHeight,
                ismId,
                rssWallOpening.lUID
            );

            return opening;
        }

        public static List<RssHandlers.WallOpeningWrapper> GetWallOpenings(this RSSDataAccess.IWall rssWall)
        {
            List<RssHandlers.WallOpeningWrapper> openings = new List<RssHandlers.WallOpeningWrapper>();
            RSSDataAccess.IRawWallOpenings rssWallOpenings = null;

            // If the wall's raw openings can't be read, the exception is swallowed and an empty
            // list is returned.
            try
            {
                rssWallOpenings = rssWall.GetRawOpenings();
            }
            catch
            {
                return openings;
            }

            // The id map is read once here and shared by every opening in the loop.
            var rssIsmIdMap = rssWall.GetWallOpeningsRssIsmIdMapping();

            for (int wallOpeningIndex = 0; wallOpeningIndex < rssWallOpenings.GetCount(); wallOpeningIndex++)
            {
                RSSDataAccess.IRawWallOpening rssWallOpening = rssWallOpenings.GetAt(wallOpeningIndex);
                openings.Add(rssWall.GetWallOpening(rssWallOpening, rssIsmIdMap));
            }

            return openings;
        }
    }
}
