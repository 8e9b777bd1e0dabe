/*
 * Exports each grid system of the RSS model as a cartesian or radial ISM grid, with its grid
 * lines, and attaches it to the ISM stories the grid system is on. Two stored tables map RSS lUID
 * strings to ISM ids: one for grid systems and one for grid lines. A later export passes the
 * mapped ids back to the Add calls, and the static helpers let other code read or edit the tables.
 * Export first prunes stale table entries in CleanUpMapping. It then runs ExportGrid for each grid
 * system on at least one story: GetIsmGrid, then the line setter that matches the grid kind, then
 * SetGridStories. Each helper that changes a table reads the whole table, edits it in memory and
 * stores it back.
 */
using Bentley.Geometry;
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.IsmRssLink.RssHandlers
{
    internal class GridSystemHandler : ObjectHandler, IObjectExportable
    {
        /// <summary>
        /// The two tables share the field name "RssIsmId" and are told apart only by table name.
        /// </summary>
        const string m_GridsIDTableName = "GridsIdTable";
        const string m_GridsIDTableFieldName = "RssIsmId";
        const string m_GridLinesIDTableName = "GridLinesIdTable";
        const string m_GridLinesIDTableFieldName = "RssIsmId";

        public GridSystemHandler(RssData rssData, IsmData ismData)
            : base(rssData, ismData)
        { }

        public override void HandleObjects()
        {
            Export();
        }

        /// <summary>
        /// A read-modify-write of the whole grid system table, so each call does one full read and
        /// one full store.
        /// </summary>
        public static void SetGridSystemIsmId(RssData rssData, string gridSystemId, string ismId)
        {
            var idMapping = GetIdMapping(rssData);
            GenericTableUtils.SetIdPair(gridSystemId, ismId, idMapping);
            SetIdMapping(rssData, idMapping);
        }

        /// <summary>
        /// The table is stored again only when the key was present, so unsetting an unknown id
        /// writes nothing.
        /// </summary>
        public static void UnsetGridSystemIsmId(RssData rssData, string gridSystemId)
        {
            var idMapping = GetIdMapping(rssData);
            if (idMapping.Remove(gridSystemId))
            {
                SetIdMapping(rssData, idMapping);
            }
        }

        public static void UnsetGridLineIsmId(RssData rssData, string gridLineId)
        {
            var idMapping = GetGridLinesIdMapping(rssData);
            if (idMapping.Remove(gridLineId))
            {
                SetGridLinesIdMapping(rssData, idMapping);
            }
        }

        public static void SetGridLineIsmId(RssData rssData, string gridLineId, string ismId)
        {
            var idMapping = GetGridLinesIdMapping(rssData);
            GenericTableUtils.SetIdPair(gridLineId, ismId, idMapping);
            SetGridLinesIdMapping(rssData, idMapping);
        }

        public static Dictionary<string, string> GetGridLinesIdMapping(RssData rssData)
        {
            var idMapping = new Dictionary<string, string>();
            GenericTableUtils.ReadIdMapping(rssData, m_GridLinesIDTableName, m_GridLinesIDTableFieldName, idMapping);
            return idMapping;
        }

        public static void SetGridLinesIdMapping(RssData rssData, Dictionary<string, string> idPairs)
        {
            GenericTableUtils.StoreIdPairs(rssData, m_GridLinesIDTableName, m_GridLinesIDTableFieldName, idPairs);
        }

        public static Dictionary<string, string> GetIdMapping(RssData rssData)
        {
            var idMapping = new Dictionary<string, string>();
            GenericTableUtils.ReadIdMapping(rssData, m_GridsIDTableName, m_GridsIDTableFieldName, idMapping);
            return idMapping;
        }

        public static void SetIdMapping(RssData rssData, Dictionary<string, string> idPairs)
        {
            GenericTableUtils.StoreIdPairs(rssData, m_GridsIDTableName, m_GridsIDTableFieldName, idPairs);
        }

        /// <summary>
        /// Finds an IModelGrid that has a certain ISM id.
        /// </summary>
        public static IModelGrid FindModelGridById(RssData rssData, GridSystemWrapper rssGridSystem, string ismId)
        {
            // The swap gives an ISM id to RSS lUID string lookup. The stored key must be numeric,
            // because Int32.Parse throws otherwise. An unmapped ISM id returns null without
            // touching the model.
            var reversedMapping = GenericTableUtils.SwapKeyValues(GetGridLinesIdMapping(rssData));
            if (reversedMapping.ContainsKey(ismId))
            {
                var uid = Int32.Parse(reversedMapping[ismId]);
                var grids = rssGridSystem.Element.GetGrids();
                return grids.Get(uid);
            }
            return null;
        }

        /// <summary>
        /// Finds a represented GridSystemWrapper by its ISM id.
        /// </summary>
        public static GridSystemWrapper FindGridSystemById(RssData rssData, string ismId)
        {
            var allGridSystems = rssData.Model.GetGridSystemsList();
            var reversedMapping = GenericTableUtils.SwapKeyValues(GetIdMapping(rssData));
            // -1 marks an ISM id with no entry in the table.
            int rssId = reversedMapping.ContainsKey(ismId) ? Int32.Parse(reversedMapping[ismId]) : -1;
            if (rssId == -1)
            {
                return null;
            }
            var gridSystem = allGridSystems.Find(x => x.Element.lUID == rssId);
            // A mapped lUID that no longer matches any grid system in the model is stale. Its
            // entry is removed as a side effect of the lookup, and null is still returned.
            if (gridSystem == null)
            {
                UnsetGridSystemIsmId(rssData, rssId.ToString());
            }
            return gridSystem;
        }

        /// <summary>
        /// Returns null for any orientation other than cartesian or radial-linear, and ExportGrid
        /// then skips that grid system. A non-null mappedIsmId is passed to the Add call so an
        /// earlier export's id is used again.
        /// </summary>
        IIsmGrid GetIsmGrid(IGridSystem rssGridSystem, string ismId)
        {
            IIsmGrid ismGrid = null;
            switch (rssGridSystem.eOrientationType)
            {
                case SGridSysType.SGridSys_CART:
                    ismGrid = IsmData.Model.AddCartesianGrid(ismId);
                    break;
                case SGridSysType.SGridSys_RADLIN:
                    ismGrid = IsmData.Model.AddRadialGrid(ismId);
                    break;
                default:
                    return null;
            }

            // Both unit axes are turned by the same dRotation angle, so they stay perpendicular.
            // With a rotation of 0 they remain the world X and Y axes.
            DVector3d dir1 = new DVector3d(1.0, 0.0, 0.0);
            DVector3d dir2 = new DVector3d(0.0, 1.0, 0.0);

            Angle gridAngle = new Angle { Degrees = rssGridSystem.dRotation };
            dir1.RotateXY(gridAngle);
            dir2.RotateXY(gridAngle);

            // The grid origin is the RSS X/Y offset at z = 0. Story elevation is not applied here.
            IIsmPoint3D origin = IsmData.Api.NewPoint3D(rssGridSystem.dXOffset, rssGridSystem.dYOffset, 0.0);

            ismGrid.CopyAllShadowProperties();
            ismGrid.Origin = origin;
            ismGrid.Name = rssGridSystem.strLabel;
            ismGrid.SetRAxisSAxis(IsmData.Api.NewPoint3D(dir1.X, dir1.Y, 0.0), IsmData.Api.NewPoint3D(dir2.X, dir2.Y, 0.0));
            return ismGrid;
        }

        /// <summary>
        /// Lines on the R_or_Degree axis become radial lines at dCoordinate_Angle, and all others
        /// become circular lines. Each line's lUID is looked up in the line table, so an existing
        /// ISM id is passed to the Add call. The new id is written back into the in-memory table,
        /// and the table is stored once after the loop.
        /// </summary>
        void SetRadialGridLines(IGridSystem rssGridSystem, IIsmRadialGrid ismRadialGrid)
        {
            var rssGridLines = rssGridSystem.GetGrids();
            var idPairs = GetGridLinesIdMapping(RssData);

            for (var gridIter = 0; gridIter < rssGridLines.GetCount(); gridIter++)
            {
                var rssGridLine = rssGridLines.GetAt(gridIter);
                string ismId = GenericTableUtils.GetValueByKey(rssGridLine.lUID.ToString(), idPairs);
                IIsmGridLine ismGridLine = null;

                if (rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree)
                {
                    ismGridLine = ismRadialGrid.AddRadialGridLine(ismId);
                    var ismRadialGridLine = (IIsmRadialGridLine)ismGridLine;
                    ismRadialGridLine.Angle = rssGridLine.dCoordinate_Angle;
                    // In this branch eAxis is always R_or_Degree, so a zero limit falls back to
                    // the extent of the S-axis lines. Example: circular lines at radii 10, 20 and
                    // 30 with both limits 0 give MinimumRadius 10 and MaximumRadius 30. A limit
                    // counts as set only when its magnitude exceeds 0.0001.
                    ismRadialGridLine.MaximumRadius = Math.Abs(rssGridLine.dMaxLimitValue) > 0.0001 ? rssGridLine.dMaxLimitValue : GetMaximumExtent(rssGridSystem, rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree ? EGridAxis.Axis_S_or_Distance : EGridAxis.Axis_R_or_Degree);
                    ismRadialGridLine.MinimumRadius = Math.Abs(rssGridLine.dMinLimitValue) > 0.0001 ? rssGridLine.dMinLimitValue : GetMinimumExtent(rssGridSystem, rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree ? EGridAxis.Axis_S_or_Distance : EGridAxis.Axis_R_or_Degree);
                    ismRadialGridLine.CopyShadowId(0.0001);
                }
                else
                {
                    ismGridLine = ismRadialGrid.AddCircularGridLine(ismId);
                    var ismCircularGridLine = (IIsmCircularGridLine)ismGridLine;

                    // The radius is assigned only when the coordinate is positive and above the
                    // 0.0001 tolerance. Otherwise the value from AddCircularGridLine is kept.
                    if (Math.Abs(rssGridLine.dCoordinate_Angle) > 0.0001 && rssGridLine.dCoordinate_Angle > 0)
                    {
                        ismCircularGridLine.Radius = rssGridLine.dCoordinate_Angle;
                    }
                    // Here eAxis is never R_or_Degree, so an unset angle limit falls back to the
                    // range of the radial lines' angles.
                    ismCircularGridLine.MaximumAngle = Math.Abs(rssGridLine.dMaxLimitValue) > 0.0001 ? rssGridLine.dMaxLimitValue : GetMaximumExtent(rssGridSystem, rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree ? EGridAxis.Axis_S_or_Distance : EGridAxis.Axis_R_or_Degree);
                    ismCircularGridLine.MinimumAngle = Math.Abs(rssGridLine.dMinLimitValue) > 0.0001 ? rssGridLine.dMinLimitValue : GetMinimumExtent(rssGridSystem, rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree ? EGridAxis.Axis_S_or_Distance : EGridAxis.Axis_R_or_Degree);
                    ismCircularGridLine.CopyShadowId(0.0001);
                }
                GenericTableUtils.SetIdPair(rssGridLine.lUID.ToString(), ismGridLine.Id, idPairs);
                SetCommonGridLineProperties(rssGridLine, ismGridLine);
            }

            SetGridLinesIdMapping(RssData, idPairs);
        }

        /// <summary>
        /// Collects dCoordinate_Angle for every line on the given axis. For radial grids this is an
        /// angle on one axis and a radius on the other.
        /// </summary>
        List<double> GetCoordinates(IGridSystem rssGridSystem, EGridAxis axis)
        {
            var rssGridLines = rssGridSystem.GetGrids();
            var coordinates = new List<double>();

            for (var gridIter = 0; gridIter < rssGridLines.GetCount(); gridIter++)
            {
                var rssGridLine = rssGridLines.GetAt(gridIter);
                if (rssGridLine.eAxis == axis)
                {
                    coordinates.Add(rssGridLine.dCoordinate_Angle);
                }
            }
            return coordinates;
        }

        double GetMaximumExtent(IGridSystem rssGridSystem, EGridAxis axis)
        {
            var coordinates = GetCoordinates(rssGridSystem, axis);
            // With no lines on that axis the extent is 0.0, so an unset limit stays 0.
            return coordinates.Count > 0 ? coordinates.Max() : 0.0;
        }

        double GetMinimumExtent(IGridSystem rssGridSystem, EGridAxis axis)
        {
            var coordinates = GetCoordinates(rssGridSystem, axis);
            return coordinates.Count > 0 ? coordinates.Min() : 0.0;
        }

        /// <summary>
        /// R_or_Degree lines become R lines and all other axes become S lines. Each line's ISM id
        /// is reused through the line table, which is stored once after the loop.
        /// </summary>
        void SetCartesianGridLines(IGridSystem rssGridSystem, IIsmCartesianGrid cartesianGrid)
        {
            var idPairs = GetGridLinesIdMapping(RssData);
            var rssGridLines = rssGridSystem.GetGrids();

            for (var gridIter = 0; gridIter < rssGridLines.GetCount(); gridIter++)
            {
                var rssGridLine = rssGridLines.GetAt(gridIter);
                string ismId = GenericTableUtils.GetValueByKey(rssGridLine.lUID.ToString(), idPairs);
                IIsmCartesianGridLine ismGridline = null;
                if (rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree)
                {
                    ismGridline = cartesianGrid.AddRGridLine(ismId);
                }
                else
                {
                    ismGridline = cartesianGrid.AddSGridLine(ismId);
                }
                // A limit with magnitude 0.0001 or less is replaced by the coordinate range of the
                // other axis. Example: S lines at 0, 6 and 12, plus an R line with both limits 0,
                // give that R line MinimumExtent 0 and MaximumExtent 12.
                ismGridline.MaximumExtent = Math.Abs(rssGridLine.dMaxLimitValue) > 0.0001 ? rssGridLine.dMaxLimitValue : GetMaximumExtent(rssGridSystem, rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree ? EGridAxis.Axis_S_or_Distance : EGridAxis.Axis_R_or_Degree);
                ismGridline.MinimumExtent = Math.Abs(rssGridLine.dMinLimitValue) > 0.0001 ? rssGridLine.dMinLimitValue : GetMinimumExtent(rssGridSystem, rssGridLine.eAxis == EGridAxis.Axis_R_or_Degree ? EGridAxis.Axis_S_or_Distance : EGridAxis.Axis_R_or_Degree);
                ismGridline.Coordinate = rssGridLine.dCoordinate_Angle;

                SetCommonGridLineProperties(rssGridLine, ismGridline);
                ismGridline.CopyShadowId(0.0001);
                GenericTableUtils.SetIdPair(rssGridLine.lUID.ToString(), ismGridline.Id, idPairs);
            }

            SetGridLinesIdMapping(RssData, idPairs);
        }

        /// <summary>
        /// Only stories that already carry an ISM id are linked. Stories therefore have to be
        /// exported, and their ids set, before grids.
        /// </summary>
        void SetGridStories(GridSystemWrapper gridSystem, IIsmGrid ismGrid)
        {
            foreach (var storyGrid in gridSystem.Stories)
            {
                var ismId = storyGrid.GetIsmId();
                if (ismId != null)
                {
                    var ismStory = IsmData.Model.FindStory(ismId);
                    ismStory.AddGrid(ismGrid);
                }
            }
        }

        void SetCommonGridLineProperties(IModelGrid rssGridLine, IIsmGridLine ismGridLine)
        {
            ismGridLine.Name = rssGridLine.strLabel;
            // A bubble is shown only when the flag equals exactly 1. Any other value hides it.
            ismGridLine.StartBubble = rssGridLine.bDisplayLabelAtI == 1;
            ismGridLine.EndBubble = rssGridLine.bDisplayLabelAtJ == 1;
        }

        /// <summary>
        /// The grid kind returned by GetIsmGrid decides which line setter runs. Stories are
        /// attached only after all lines exist.
        /// </summary>
        IIsmGrid ExportGrid(GridSystemWrapper gridSystem, string ismId)
        {
            IIsmGrid ismGrid = GetIsmGrid(gridSystem.Element, ismId);
            if (ismGrid == null)
            {
                return null;
            }

            if (ismGrid is IIsmCartesianGrid)
            {
                SetCartesianGridLines(gridSystem.Element, (IIsmCartesianGrid)ismGrid);
            }
            else if (ismGrid is IIsmRadialGrid)
            {
                SetRadialGridLines(gridSystem.Element, (IIsmRadialGrid)ismGrid);
            }

            SetGridStories(gridSystem, ismGrid);
            return ismGrid;
        }

        /// <summary>
        /// Removes inconsistencies in the grid systems mapping table:
        /// - when a grid system does not exist in the model anymore,
        /// - grid systems and their gridlines when the grid system is not on any story anymore (stories arrangement state may have changed)
        /// </summary>
        /// <param name="gridSystems">List of grid systems that are located on stories belonging to the model.</param>
        void CleanUpMapping(List<GridSystemWrapper> gridSystems)
        {
            // The first pass drops every key whose lUID matches no grid system in the list.
            // Example: keys "5" and "9" with only grid system 5 present leave just "5".
            var idMapping = GetIdMapping(RssData);
            var nonExistingIds = idMapping.Keys.Select(id => new { id, gridSystem = gridSystems.Find(x => x.Element.lUID.ToString().Equals(id)) })
                .Where(a => a.gridSystem == null)
                .Select(a => a.id).ToList();
            foreach (var id in nonExistingIds)
            {
                idMapping.Remove(id);
            }

            // The second pass finds mapped grid systems that have no stories. It removes the
            // line-table entries for each of their lines, and then the grid system's own entry.
            // Those grid systems are not exported, so their ids are not kept.
            var gridSystemsWithoutStory = idMapping.Keys.Select(id => gridSystems.Find(x => x.Element.lUID.ToString().Equals(id) && x.Stories.Count == 0))
                .Where(gridSystem => gridSystem != null).ToList();

            var gridLinesIdPairs = GetGridLinesIdMapping(RssData);

            foreach (var gridSystem in gridSystemsWithoutStory)
            {
                var allGridLines = gridSystem.Element.GetGrids();
                for (var gridIter = 0; gridIter < allGridLines.GetCount(); gridIter++)
                {
                    var gridLine = allGridLines.GetAt(gridIter);
                    var ismId = GenericTableUtils.GetValueByKey(gridLine.lUID.ToString(), gridLinesIdPairs);
                    if (ismId != null)
                    {
                        gridLinesIdPairs.Remove(gridLine.lUID.ToString());
                    }
                }
                idMapping.Remove(gridSystem.Element.lUID.ToString());
            }

            // Both tables are stored even when nothing was removed.
            SetGridLinesIdMapping(RssData, gridLinesIdPairs);
            SetIdMapping(RssData, idMapping);
        }

        public void Export()
        {
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, StringTable.ids_GridSystems);
            var gridSystems = RssData.Model.GetGridSystemsList();
            // Cleanup must run before the mapping is read on the next line. Otherwise the ids it
            // removed would be used again.
            CleanUpMapping(gridSystems);
            var gridSystemsIdMapping = GetIdMapping(RssData);
            // Progress is incremented for every grid system, including skipped ones, so that it
            // matches GetTotalElementsCount.
            foreach (var gridSystem in gridSystems)
            {
                try
                {
                    StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
                    if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
                    {
                        // A cancel returns before the grid system table is stored. Line tables
                        // already stored by the setters for earlier grid systems remain.
                        return;
                    }
                    // Ignore gridSystem without stories
                    if (gridSystem.Stories.Count == 0)
                        continue;
                    String ismId = null;
                    if (gridSystemsIdMapping.ContainsKey(gridSystem.Element.lUID.ToString()))
                    {
                        ismId = gridSystemsIdMapping[gridSystem.Element.lUID.ToString()];
                    }
                    IIsmGrid ismGrid = ExportGrid(gridSystem, ismId);
                    if (ismGrid == null)
                    {
                        continue;
                    }
                    // Records the grid's actual Id, whether it was newly created or reused.
                    gridSystemsIdMapping[gridSystem.Element.lUID.ToString()] = ismGrid.Id;
                }
                catch (Exception ex)
                {
                    // A failure is reported against the grid system's lUID, and the loop
                    // continues. That system's table entry keeps its earlier value.
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, "An error occurred during the export of a grid system (Error message: " + ex.Message + ")", gridSystem.Element.lUID);
                }
            }
            SetIdMapping(RssData, gridSystemsIdMapping);
        }

        public override int GetTotalElementsCount()
        {
            // Counts all grid systems, including those without stories that Export skips.
            var gridSystems = RssData.Model.GetGridSystemsList();
            return gridSystems.Count;
        }
    }
}
