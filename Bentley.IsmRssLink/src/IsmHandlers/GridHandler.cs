/*
 * Copies ISM grids and their grid lines into the RSS model as grid systems and model grids, for
 * import, modify and remove actions. Import and Modify first sort the pending items so grids come
 * before grid lines. Each item is then dispatched by its runtime type to a method for its kind. A
 * grid line finds its RSS grid system through the ISM id of its parent grid, so a line whose grid
 * was rejected or not yet created is skipped. A new grid system gets a label unique among existing
 * RSS labels, offsets from the grid origin and a rotation from its R axis. It is linked to its ISM
 * id through GridSystemHandler and added to the floor types of the stories that use it; all shared
 * state lives in RssData.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bentley.IsmRssLink.RssHandlers;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.IsmHandlers
{
    /// <summary>
    /// The overridden ImportElement, ModifyElement and RemoveElement each hand a type-dispatching
    /// Impl method to the base class's ExecuteTypedAction; the five types this handler takes are
    /// listed by GetIsmObjectType.
    /// </summary>
    internal sealed class GridHandler : IsmObjectHandler
    {      
        #region Cartesian Grids Management

        // return true if IIsmCartesianGrid can be imported (orthogonal and planar grid system)
        private bool IsCartesianGridImportable (IIsmCartesianGrid ismGrid, out string reason)
        {
            // The orthogonal test runs first, so a grid that is neither orthogonal nor planar
            // reports only the non-orthogonal reason.
            if (!ismGrid.IsOrthogonal)
            {
                reason = StringTable.ids_GridSystemIsNotOrthogonal;
                return false;
            }

            if (!ismGrid.IsPlanGrid)
            {
                reason = StringTable.ids_GridSystemIsNotPlanar;
                return false;
            }

            // An out parameter must be assigned on every path, so success returns an empty reason.
            reason = string.Empty;
            return true;
        }

        private void ImportCartesianGrid (IIsmCartesianGrid ismGrid)
        {
            string reason = string.Empty;
            // A rejected grid only produces a warning against the current task; no RSS grid system
            // is created, so its grid lines later find no parent and are skipped without a warning
            // of their own.
            if (!IsCartesianGridImportable(ismGrid, out reason))
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, reason, ismGrid);
                return;
            }

            ImportGrid (ismGrid);
        }

        private void ModifyCartesianGrid (IIsmCartesianGrid ismGrid)
        {
            string reason = string.Empty;
            // The same check guards Modify, so a grid that has become non-orthogonal or non-planar
            // keeps its earlier RSS label, offsets and rotation.
            if (!IsCartesianGridImportable(ismGrid, out reason))
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, reason, ismGrid);
                return;
            }

            ModifyGrid(ismGrid);
        }

        private void RemoveCartesianGrid (IIsmCartesianGrid ismGrid)
        {
            // Removal has no importability check, so any grid with a mapped RSS system is deleted
            // whatever its geometry.
            RemoveGrid (ismGrid);
        }

        #endregion Cartesian Grids Management

        public GridHandler (RssData rssData, IsmData ismData, IIsmUpdateApplicationInfo updateInfo) : base (rssData, ismData, updateInfo)
        {
        }

        /// <summary>
        /// The labels are read again from the model on each call, so a grid system added earlier in
        /// the same run is counted when the next unique name is made.
        /// </summary>
        private List<string> GetGridSystemNames ()
        {
            IGridSystems gridSystems = RssData.Model.GetGridSystems();
            var gridSystemNames = new List <string>();
            for (var gridSystemIndex = 0; gridSystemIndex < gridSystems.GetCount(); ++gridSystemIndex)
            {
                IGridSystem gridSystem = gridSystems.GetAt (gridSystemIndex);
                gridSystemNames.Add (gridSystem.strLabel);
            }
            return gridSystemNames;
        }

        protected override string GetElementName()
        {
            return StringTable.ids_GridSystems;
        }

        protected override IsmObjectType[] GetIsmObjectType()
        {
            return new[]
            {
                IsmObjectType.IsmCartesianGrid,
                IsmObjectType.IsmCartesianGridLine,
                IsmObjectType.IsmRadialGrid,
                IsmObjectType.IsmRadialGridLine,
                IsmObjectType.IsmCircularGridLine
            };
        }

        #region Cartesian Grid Lines Management

        private IModelGrid GetCorrespondingRssGridLine (IIsmGridLine ismGridLine)
        {
            GridSystemWrapper rssGridSystem = null;
            // Overload for callers that need only the line and not its parent system.
            return GetCorrespondingRssGridLine(ismGridLine, out rssGridSystem);
        }

        private IModelGrid GetCorrespondingRssGridLine(IIsmGridLine ismGridLine, out GridSystemWrapper gridSystem)
        {
            // Two-step lookup: the parent grid's ISM id gives the RSS grid system, then the line's
            // ISM id is looked up only within that system; the result is null if either step
            // fails.
            gridSystem = GridSystemHandler.FindGridSystemById(RssData, ismGridLine.Grid.Id);
            if (gridSystem == null)
                return null;
            return GridSystemHandler.FindModelGridById (RssData, gridSystem, ismGridLine.Id);
        }

        private void RemoveGridLineById (IIsmGridLine ismGridLine)
        {
            GridSystemWrapper rssGridSystem = null;
            IModelGrid correspondingGridLine = GetCorrespondingRssGridLine(ismGridLine, out rssGridSystem);
            if (correspondingGridLine == null)
                return;

            // The line is deleted by its RSS unique id and its id mapping is then cleared, so a
            // later modify of the same ISM line finds nothing and does nothing.
            rssGridSystem.Element.GetGrids().Delete(correspondingGridLine.lUID);
            GridSystemHandler.UnsetGridLineIsmId (RssData, correspondingGridLine.lUID.ToString());
        }

        #endregion Cartesian Grid Lines Management

        #region Grids Management

        private double GetGridSystemRotationAngle (IIsmGrid ismGrid)
        {
            // The angle is measured in the XY plane from +X to the grid's R axis, with Z dropped;
            // for example an R axis of (1, 1, 0) gives 45 degrees and (0, 1, 5) gives 90.
            Bentley.Geometry.DVector3d referenceVector = new Bentley.Geometry.DVector3d (1, 0, 0);
            Bentley.Geometry.DVector3d gridRotationVector = new Bentley.Geometry.DVector3d (ismGrid.RAxis.X, ismGrid.RAxis.Y, 0);
            double rotationAngle = referenceVector.AngleToXY(ref gridRotationVector).Degrees;
            return rotationAngle;
        }

        private string GetGridSystemUniqueName (IIsmGrid ismGrid)
        {
            // The ISM name is passed with the list of current RSS labels so StringUtils can derive
            // a label that does not clash with them.
            return StringUtils.GetUniqueName (ismGrid.Name, GetGridSystemNames());
        }

        private void ImportGrid(IIsmGrid ismGrid)
        {
            IGridSystems gridSystems = RssData.Model.GetGridSystems();
            string gridSystemName = GetGridSystemUniqueName (ismGrid);
            IGridSystem rssGridSystem = gridSystems.Add (gridSystemName);

            // SetGridSystemProperties writes the label again, along with the origin X and Y as
            // offsets and the rotation in degrees.
            SetGridSystemProperties (rssGridSystem, gridSystemName, GetGridSystemRotationAngle (ismGrid), ismGrid.Origin.X, ismGrid.Origin.Y);
            // Radial grids become polar grid systems; every other grid that reaches here becomes
            // cartesian.
            rssGridSystem.eOrientationType = (ismGrid is IIsmRadialGrid) ? SGridSysType.SGridSysPolar : SGridSysType.SGridSysCartesian;
            // The RSS-to-ISM id link must be stored before AssignGridToFloortypes, which finds the
            // system again by ISM id; in the other order the new system would be assigned to no
            // floor type.
            GridSystemHandler.SetGridSystemIsmId (RssData, rssGridSystem.lUID.ToString(), ismGrid.Id);
            AssignGridToFloortypes (ismGrid);
        }

        private void ModifyGrid (IIsmGrid ismGrid)
        {
            GridSystemWrapper rssGridSystem = GridSystemHandler.FindGridSystemById (RssData, ismGrid.Id);
            if (rssGridSystem == null)
                return;
            // The ISM name is kept when the current RSS label already matches it ignoring case, so
            // its casing may change; any other name is made unique first because it could clash
            // with another system.
            string gridSystemName = ismGrid.Name;
            if (!rssGridSystem.Element.strLabel.Equals(ismGrid.Name, StringComparison.InvariantCultureIgnoreCase))
                gridSystemName = GetGridSystemUniqueName (ismGrid);
            // Modify updates only the label, offsets and rotation; the orientation type and the
            // floor type assignments stay as they were.
            SetGridSystemProperties (rssGridSystem.Element, gridSystemName, GetGridSystemRotationAngle (ismGrid), ismGrid.Origin.X, ismGrid.Origin.Y);
        }

        // assign grid to used stories
        private void AssignGridToFloortypes (IIsmGrid ismGrid)
        {
            // grid to be assigned to rss
            GridSystemWrapper rssGridSystem = GridSystemHandler.FindGridSystemById(RssData, ismGrid.Id);
            // A grid that was never mapped to an RSS system has nothing to assign.
            if (rssGridSystem == null)
                return;

            foreach (IIsmStory ismStory in ismGrid.UsedByStories)
            {
                // rss story corresponding to grid ism story
                int storyIndex = RssData.Model.GetStoryIndex (ismStory.Id);
                // Stories without an RSS counterpart are skipped.
                if (storyIndex == -1)
                    continue;
                IStory rssStory = RssData.Model.GetStories().GetAt (storyIndex);

                // floor type assigned to rss story
                IFloorType floorType = rssStory.GetFloorType();

                // array of grid ids for rss floor type
                DAArray rssGridIdArray = floorType.GetGridSystemIDArray();
                // The floor type's grid id array is scanned so the id is not added twice; if two
                // stories return the same floor type, the second finds the id already there.
                int rssArraySize = 0;
                rssGridIdArray.GetSize (ref rssArraySize);

                // is grid already assigned ?
                bool isAlreadyAssigned = false;
                object currentId = 0;
                int pos = 0;
                for (int k = 0 ; k < rssArraySize ; ++k)
                {
                    rssGridIdArray.GetAt (k, ref currentId);
                    // Array entries come back as boxed objects and are unboxed to int before being
                    // compared with the system's lUID.
                    pos = (int)currentId;
                    if (pos == rssGridSystem.Element.lUID)
                    {
                        isAlreadyAssigned = true;
                        break;
                    }
                }

                // assign grid if is not already assigned
                if (isAlreadyAssigned)
                    continue;

                // The id is boxed to object for the by-ref Add call, and the edited array is then
                // written back to the floor type with SetGridSystemIDArray.
                object newEntry = rssGridSystem.Element.lUID;
                rssGridIdArray.Add (ref newEntry, ref pos);
                floorType.SetGridSystemIDArray (rssGridIdArray);
            }
        }

        // unassign grid system from all floor types where grid system is assigned
        private void UnassignGridFromFloortypes (GridSystemWrapper rssGridSystem)
        {
            // Works from the stories the wrapper reports for the system; in each floor type only
            // the first matching id is removed, and the array is written back even when nothing
            // matched.
            foreach (RAMDATAACCESSLib.IStory rssStory in rssGridSystem.Stories)
            {
                DAArray rssGridIdArray = rssStory.GetFloorType().GetGridSystemIDArray();
                int rssArraySize = 0;
                rssGridIdArray.GetSize (ref rssArraySize);

                for (int k = 0 ; k < rssArraySize ; ++k)
                {
                    object currentId = null;
                    rssGridIdArray.GetAt (k, ref currentId);
                    if ((int)currentId == rssGridSystem.Element.lUID)
                    {
                        rssGridIdArray.RemoveAt (k);
                        break;
                    }
                }
                rssStory.GetFloorType().SetGridSystemIDArray (rssGridIdArray);
            }
        }

        private void UnassignGridFromFloortypes (IIsmGrid ismGrid)
        {
            GridSystemWrapper rssGridSystem = GridSystemHandler.FindGridSystemById (RssData, ismGrid.Id);
            UnassignGridFromFloortypes (rssGridSystem);
        }

        private void RemoveGrid (IIsmGrid ismGrid)
        {
            GridSystemWrapper rssGridSystem = GridSystemHandler.FindGridSystemById (RssData, ismGrid.Id);
            if (rssGridSystem == null)
                return;
            // Floor types are unlinked first, then the system is deleted and its ISM id mapping
            // cleared, so no floor type is left with the id of a removed system.
            UnassignGridFromFloortypes (rssGridSystem);
            RssData.Model.GetGridSystems().Delete (rssGridSystem.Element.lUID);
            GridSystemHandler.UnsetGridSystemIsmId (RssData, rssGridSystem.Element.lUID.ToString());
        }

        private void SetGridSystemProperties (IGridSystem rssGridSystem, string name, double rotation,
                                              double offsetX, double offsetY)
        {
            // Only the X and Y of the ISM origin are used; Z has no RSS counterpart here.
            rssGridSystem.dXOffset = offsetX;
            rssGridSystem.dYOffset = offsetY;
            rssGridSystem.dRotation = rotation;
            rssGridSystem.strLabel = name;
        }

        private void SetGridLineProperties (IModelGrid rssGrid, string name, bool? bubbleAtI, bool? bubbleAtJ,
                                            double? maxExtent, double? minExtent, double? coodinateOrAngle)
        {
            // A null argument leaves the matching RSS property unchanged, while the label is
            // always written; booleans go to COM as 1 or 0.
            if (bubbleAtI.HasValue)
                rssGrid.bDisplayLabelAtI = (bool)bubbleAtI ? 1 : 0;
            if (bubbleAtJ.HasValue)
                rssGrid.bDisplayLabelAtJ = (bool)bubbleAtJ ? 1 : 0;
            if (coodinateOrAngle.HasValue)
                rssGrid.dCoordinate_Angle = (double)coodinateOrAngle;

            // Giving a limit also turns on its apply flag, but a missing limit does not clear a
            // flag already set; for example maxExtent 30 with minExtent null sets dMaxLimitValue
            // to 30 and bApplyMaxLimit to 1, and leaves the minimum untouched.
            if (maxExtent.HasValue)
            {
                rssGrid.dMaxLimitValue = (double)maxExtent;
                rssGrid.bApplyMaxLimit = 1;
            }

            if (minExtent.HasValue)
            {
                rssGrid.dMinLimitValue = (double)minExtent;
                rssGrid.bApplyMinLimit = 1;
            }

            rssGrid.strLabel = name;
        }

        #endregion Grids Management

        #region Handler Actions

        private void ImportElementImpl (IIsmObject ismGrid)
        {
            // Cartesian grids are tested before radial ones; an object of any type not listed
            // falls through and nothing happens.
            if (ismGrid is IIsmCartesianGrid)
                ImportCartesianGrid ((IIsmCartesianGrid)ismGrid);
            else if (ismGrid is IIsmRadialGrid)
                ImportRadialGrid ((IIsmRadialGrid)ismGrid);
            else if (ismGrid is IIsmCartesianGridLine)
                ImportCartesianGridLine ((IIsmCartesianGridLine)ismGrid);
            else if (ismGrid is IIsmRadialGridLine)
                ImportRadialGridLine ((IIsmRadialGridLine)ismGrid);
            else if (ismGrid is IIsmCircularGridLine)
                ImportCircularGridLine ((IIsmCircularGridLine)ismGrid);
        }

        private void ModifyElementImpl (IIsmObject ismGrid)
        {
            if (ismGrid is IIsmCartesianGrid)
                ModifyCartesianGrid ((IIsmCartesianGrid)ismGrid);
            else if (ismGrid is IIsmRadialGrid)
                ModifyRadialGrid ((IIsmRadialGrid)ismGrid);
            else if (ismGrid is IIsmCartesianGridLine)
                ModifyCartesianGridLine ((IIsmCartesianGridLine)ismGrid);
            else if (ismGrid is IIsmRadialGridLine)
                ModifyRadialGridLine ((IIsmRadialGridLine)ismGrid);
            else if (ismGrid is IIsmCircularGridLine)
                ModifyCircularGridLine ((IIsmCircularGridLine)ismGrid);
        }

        private void RemoveElementImpl (IIsmObject ismGrid)
        {
            if (ismGrid is IIsmCartesianGrid)
                RemoveCartesianGrid ((IIsmCartesianGrid)ismGrid);
            else if (ismGrid is IIsmRadialGrid)
                RemoveRadialGrid ((IIsmRadialGrid)ismGrid);
            else if (ismGrid is IIsmCartesianGridLine)
                RemoveCartesianGridLine ((IIsmCartesianGridLine)ismGrid);
            else if (ismGrid is IIsmRadialGridLine)
                RemoveRadialGridLine ((IIsmRadialGridLine)ismGrid);
            else if (ismGrid is IIsmCircularGridLine)
                RemoveCircularGridLine ((IIsmCircularGridLine)ismGrid);
        }

        // sort grids and grid lines to ensure that grids are handled before grid lines
        private void SortGrids (List<IIsmObject> grids)
        {
            // Any grid sorts before any grid line; List.Sort is not stable, so the order among
            // grids, or among lines, may change.
            grids.Sort ((first, second) =>
                        {
                            if (first is IIsmGrid && second is IIsmGridLine)
                                return -1;
                            if ((first is IIsmGrid && second is IIsmGrid) || (first is IIsmGridLine && second is IIsmGridLine))
                                return 0;
                            return 1;
                        });
        }
        
        public override void Import()
        {
            ActionName = StringTable.ids_Import;
            // Sorting has to come before ForEachElement so each parent grid system exists by the
            // time its lines look it up.
            SortGrids (ImportedItems);
            ForEachElement (_ImportElement, ImportedItems);
        }

        public override void Modify()
        {
            ActionName = StringTable.ids_Modify;
            SortGrids (ModifiedItems);
            ForEachElement (_ModifyElement, ModifiedItems);
        }

        protected override void ImportElement(IIsmObject ismObject)
        {
            ExecuteTypedAction<IIsmObject> (ImportElementImpl, ismObject);
        }

        protected override void ModifyElement(IIsmObject ismObject)
        {
            ExecuteTypedAction<IIsmObject> (ModifyElementImpl, ismObject);
        }
        
        protected override void RemoveElement(IIsmObject ismObject)
        {
            ExecuteTypedAction<IIsmObject> (RemoveElementImpl, ismObject);
        }

        #endregion Handler Actions

        #region Cartesian Grid Lines Management

        private void SetCartesianGridLineProperties (IModelGrid rssGridLine, IIsmCartesianGridLine ismGridLine)
        {
            // For cartesian lines the extents are plain limits and the coordinate is the line's
            // position on its axis.
            SetGridLineProperties (rssGridLine, ismGridLine.Name, ismGridLine.StartBubble, ismGridLine.EndBubble,
                                   ismGridLine.MaximumExtent, ismGridLine.MinimumExtent, ismGridLine.Coordinate);
        }

        private void ImportCartesianGridLine (IIsmCartesianGridLine ismGridLine)
        {
            // coordinate
            double? coordinate = ismGridLine.Coordinate;
            // A line without a coordinate is skipped silently, with no warning reported.
            if (!coordinate.HasValue)
                return;
            GridSystemWrapper rssGridSystem = GridSystemHandler.FindGridSystemById (RssData, ismGridLine.Grid.Id);
            if (rssGridSystem == null)
                return;

            IModelGrids rssGrids = rssGridSystem.Element.GetGrids();
			// R grid lines go on the X axis and all other cartesian lines on the Y axis; the
			// coordinate given to Add is set again by SetCartesianGridLineProperties.
			var eGridAxis = ismGridLine.IsRGridLine ? EGridAxis.eGridAxisX : EGridAxis.eGridAxisY;
            IModelGrid rssGridLine = rssGrids.Add (ismGridLine.Name, eGridAxis, (double)ismGridLine.Coordinate);

            SetCartesianGridLineProperties (rssGridLine, ismGridLine);
            // The new line's RSS id is linked to its ISM id so GetCorrespondingRssGridLine can
            // find it for later modify and remove actions.
            GridSystemHandler.SetGridLineIsmId (RssData, rssGridLine.lUID.ToString(), ismGridLine.Id);
        }

        private void ModifyCartesianGridLine (IIsmCartesianGridLine ismGridLine)
        {
            IModelGrid rssGridLine = GetCorrespondingRssGridLine (ismGridLine);
            if (rssGridLine == null)
                return;
            SetCartesianGridLineProperties (rssGridLine, ismGridLine);
        }

        private void RemoveCartesianGridLine (IIsmCartesianGridLine ismGridLine)
        {
            RemoveGridLineById (ismGridLine);
        }

        #endregion Cartesian Grid Lines Management
        
        #region Circular Grid Lines Management

        private void SetCircularGridLineProperties (IModelGrid rssGridLine, IIsmCircularGridLine ismGridLine)
        {
            // For circular lines the extents passed are the minimum and maximum angles, and the
            // coordinate value is the radius.
            SetGridLineProperties (rssGridLine, ismGridLine.Name, ismGridLine.StartBubble, ismGridLine.EndBubble,
                                   ismGridLine.MaximumAngle, ismGridLine.MinimumAngle, ismGridLine.Radius);
        }

        private void ImportCircularGridLine (IIsmCircularGridLine ismGridLine)
        {
            // check that radius is filled
            double? radius = ismGridLine.Radius;
            // A circular line without a radius is skipped silently, just as a cartesian line
            // without a coordinate is.
            if (!radius.HasValue)
                return;

            GridSystemWrapper rssGridSystem = GridSystemHandler.FindGridSystemById (RssData, ismGridLine.Grid.Id);
            if (rssGridSystem == null)
                return;

            IModelGrids rssGrids = rssGridSystem.Element.GetGrids();
            // Circular lines are added on the Y axis with the radius as their value.
            IModelGrid rssGridLine = rssGrids.Add (ismGridLine.Name, EGridAxis.eGridAxisY, (double)ismGridLine.Radius);

            SetCircularGridLineProperties (rssGridLine, ismGridLine);
            GridSystemHandler.SetGridLineIsmId (RssData, rssGridLine.lUID.ToString(), ismGridLine.Id);
        }

        private void ModifyCircularGridLine (IIsmCircularGridLine ismGridLine)
        {
            IModelGrid rssGridLine = GetCorrespondingRssGridLine (ismGridLine);
            if (rssGridLine == null)
                return;
            SetCircularGridLineProperties (rssGridLine, ismGridLine);
        }

        private void RemoveCircularGridLine (IIsmCircularGridLine ismGridLine)
        {
            RemoveGridLineById (ismGridLine);
        }

        #endregion Circular Grid Lines Management

        #region Radial Grids Management

        /// <summary>
        /// Radial grids need only to be planar; unlike cartesian grids they are not checked for
        /// orthogonality.
        /// </summary>
        private bool IsRadialGridImportable (IIsmGrid ismGrid, out string reason)
        {
            if (!ismGrid.IsPlanGrid)
            {
                reason = StringTable.ids_GridSystemIsNotPlanar;
                return false;
            }
            reason = string.Empty;
            return true;
        }

        private void ImportRadialGrid (IIsmRadialGrid ismGrid)
        {
            string reason = string.Empty;
            if (!IsRadialGridImportable(ismGrid, out reason))
            {
                // As for cartesian grids, a rejected radial grid creates no grid system, so its
                // radial and circular lines are skipped later.
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, reason, ismGrid);
                return;
            }

            ImportGrid (ismGrid);
        }

        private void ModifyRadialGrid (IIsmRadialGrid ismGrid)
        {
            string reason = string.Empty;
            if (!IsRadialGridImportable(ismGrid, out reason))
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, reason, ismGrid);
                return;
            }

            ModifyGrid(ismGrid);
        }

        private void RemoveRadialGrid (IIsmRadialGrid ismGrid)
        {
            RemoveGrid (ismGrid);
        }

        #endregion Radial Grids Management

        #region Radial Grids Lines Management

        private void SetRadialGridLineProperties (IModelGrid rssGridLine, IIsmRadialGridLine ismGridLine)
        {
            // For radial lines the extents passed are the minimum and maximum radii, and the
            // coordinate value is the angle.
            SetGridLineProperties (rssGridLine, ismGridLine.Name, ismGridLine.StartBubble, ismGridLine.EndBubble,
                                   ismGridLine.MaximumRadius, ismGridLine.MinimumRadius, ismGridLine.Angle);
        }

        private void ImportRadialGridLine (IIsmRadialGridLine ismGridLine)
        {
            // check that angle is filled
            double? angle = ismGridLine.Angle;
            // A radial line without an angle is skipped silently.
            if (!angle.HasValue)
                return;

            GridSystemWrapper rssGridSystem = GridSystemHandler.FindGridSystemById (RssData, ismGridLine.Grid.Id);
            if (rssGridSystem == null)
                return;

            IModelGrids rssGrids = rssGridSystem.Element.GetGrids();
            // Radial lines are added on the X axis with the angle as their value, the reverse of
            // circular lines.
            IModelGrid rssGridLine = rssGrids.Add (ismGridLine.Name, EGridAxis.eGridAxisX, (double)ismGridLine.Angle);

            SetRadialGridLineProperties (rssGridLine, ismGridLine);
            GridSystemHandler.SetGridLineIsmId (RssData, rssGridLine.lUID.ToString(), ismGridLine.Id);
        }

        private void ModifyRadialGridLine (IIsmRadialGridLine ismGridLine)
        {
            IModelGrid rssGridLine = GetCorrespondingRssGridLine (ismGridLine);
            if (rssGridLine == null)
                return;
            SetRadialGridLineProperties (rssGridLine, ismGridLine);
        }

        private void RemoveRadialGridLine (IIsmRadialGridLine ismGridLine)
        {
            // Radial, circular and cartesian lines are all removed the same way, by lookup through
            // the parent grid's ISM id.
            RemoveGridLineById (ismGridLine);
        }
        #endregion Radial Grids Lines Management
    }
}
