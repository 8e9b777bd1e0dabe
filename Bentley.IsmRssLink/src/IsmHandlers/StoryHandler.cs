/*
 * Keeps the RSS model's story list in step with the ISM stories of an import or update. Import
 * drops imported stories that have no elevation or repeat an elevation. When none remain, it
 * deduces stories from member geometry, moves the model origin down for stories below it, and then
 * builds stories bottom-up, giving each one a height equal to its rise over the story below.
 * IsUpdateAllowed replays removals, additions and changes on a copy of the existing list and
 * checks that sorting by elevation keeps the stored sequence order. ModifyElement and
 * RemoveElement change the floor heights of a story and its neighbour, then reset or rebuild the
 * beams, columns, walls and braces placed on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.IsmRssLink.RssHandlers;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.IsmHandlers
{
    /// <summary>
    /// Handles only IsmObjectType.Story; per-element import is a no-op because Import processes all
    /// imported stories together.
    /// </summary>
    internal sealed class StoryHandler : IsmObjectHandler
    {
        /// <summary>
        /// One elevation bucket built by AddPointToElevationList: the first Z seen within 0.0001,
        /// and how many points fell into it.
        /// </summary>
        private class PointsCountAtElevation
        {
            public int PointCount;
            public double Elevation;
        }

        public StoryHandler(RssData rssData, IsmData ismData, IIsmUpdateApplicationInfo updateInfo)
            : base(rssData, ismData, updateInfo)
        {
        }

        protected override string GetElementName()
        {
            return StringTable.ids_Story;
        }

        protected override IsmObjectType[] GetIsmObjectType()
        {
            return new[] { IsmObjectType.Story };
        }

        /// <summary>
        /// Buckets point.Z by linear search with a 0.0001 tolerance, so Z values of 120.0 and
        /// 120.00005 share one bucket whose Elevation stays at the first value seen.
        /// </summary>
        private void AddPointToElevationList(IIsmPoint3D point, List<PointsCountAtElevation> list)
        {
            PointsCountAtElevation slist =
                list.Find(x => Math.Abs(x.Elevation - point.Z) < 0.0001);
            if (slist == null)
            {
                list.Add(new PointsCountAtElevation { PointCount = 1, Elevation = point.Z });
            }
            else
            {
                slist.PointCount++;
            }
        }

        /// <summary>
        /// Simulates an update on a copy of the given stories: drops RemovedItems by
        /// case-insensitive id, appends ImportedItems that have an elevation, applies new
        /// elevations from ModifiedItems, then sorts by elevation so IsStoryListInOrder can compare
        /// the result with the Sequence numbers.
        /// </summary>
        private IEnumerable<StoryElement> GetUpdatedStoryList(IEnumerable<StoryElement> stories)
        {
            var resultStoryList = new List<StoryElement>(stories);
            if (resultStoryList.Count == 0)
            {
                return resultStoryList;
            }

            // The last entry's Sequence is taken as the highest, so the input is expected in
            // sequence order; with a last Sequence of 4, two imported stories get 5 and 6, which
            // places them above every existing story in sequence terms.
            int maxSequence = resultStoryList[resultStoryList.Count - 1].Sequence;
            // Remove deleted Stories
            foreach (IIsmStory ismStory in RemovedItems)
            {
                String ismStoryId = ismStory.Id;
                resultStoryList.RemoveAll(obj => obj.Id.Equals(ismStoryId, StringComparison.InvariantCultureIgnoreCase));
            }

            // Import new Stories
            foreach (IIsmStory ismStory in ImportedItems)
            {
                // Imported stories without a reference elevation are left out here, as Import
                // drops them too.
                if (ismStory.ReferenceElevation != null)
                {
                    maxSequence++;
                    resultStoryList.Add(new StoryElement(ismStory.Name, ismStory.ReferenceElevation.Value, ismStory.Id, maxSequence));
                }
            }

            // Update modified Stories
            foreach (IIsmStory ismStory in ModifiedItems)
            {
                StoryElement rssStory = resultStoryList.Find(obj => obj.Id.Equals(ismStory.Id, StringComparison.InvariantCultureIgnoreCase));
                rssStory.ReferenceElevation = ismStory.ReferenceElevation.Value;
            }

            // After this sort, a story added or moved below an existing one has a lower elevation
            // but a higher Sequence than that story, which IsStoryListInOrder detects.
            resultStoryList.Sort((obj1, obj2) => obj1.ReferenceElevation.CompareTo(obj2.ReferenceElevation));

            return resultStoryList;
        }

        /// <summary>
        /// True when Sequence never decreases along the list; empty and one-item lists are in
        /// order. For sequences 1, 3, 2 the check at index 1 finds 3 &gt; 2 and returns false.
        /// </summary>
        private bool IsStoryListInOrder(IList<StoryElement> stories)
        {
            for (int i = 0; i < stories.Count - 1; i++)
            {
                if (stories[i].Sequence > stories[i + 1].Sequence)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps the first story for each elevation (compared with MathUtils.DoubleEquals) and
        /// preserves list order, so after a sort by elevation the survivor of a tie is the one that
        /// sorted first.
        /// </summary>
        private List<StoryElement> RemoveNonUnique(IEnumerable<StoryElement> storyList)
        {
            List<StoryElement> storyListUnique = new List<StoryElement>();
            foreach (StoryElement story in storyList)
            {
                if (storyListUnique.Find(obj => MathUtils.DoubleEquals(obj.ReferenceElevation, story.ReferenceElevation)) == null)
                {
                    storyListUnique.Add(story);
                }
            }

            return storyListUnique;
        }

        /// <summary>
        /// A plain import is always allowed. An update is allowed only if, after replaying the
        /// changes on the RSS stories from the base story up and discarding repeated elevations,
        /// sorting by elevation leaves the sequence numbers ascending, so new stories may only go
        /// above the existing ones.
        /// </summary>
        public bool IsUpdateAllowed()
        {
            if (!IsUpdateAction())
            {
                return true;
            }

            IEnumerable<StoryElement> updStories = GetUpdatedStoryList(RssData.Model.GetStoryList(RssData.GetBaseStoryId()));
            return IsStoryListInOrder(RemoveNonUnique(updStories));
        }

        /// <summary>
        /// Builds elevation buckets from model geometry. Every node of each located curve member
        /// counts once per member, so a node shared by three beams adds three points. Floor and
        /// roof surfaces add only the lowest control point of their boundary.
        /// </summary>
        private List<PointsCountAtElevation> GetStoriesElevations()
        {
            var elevationsList = new List<PointsCountAtElevation>();

            foreach (IIsmCurveMember ismCurveMember in IsmData.Model.GetCurveMembers())
            {
                if (ismCurveMember.Location != null)
                {
                    foreach (IIsmNode node in ismCurveMember.NodesInOrder)
                    {
                        AddPointToElevationList(node.Location, elevationsList);
                    }
                }
            }

            foreach (IIsmSurfaceMember surface in IsmData.Model.GetSurfaceMembers())
            {
                if (surface.Boundary == null)
                {
                    continue;
                }

                // Only floor and roof uses are counted; walls and other surface uses do not add
                // elevations.
                if (surface.Use == IsmSurfaceMemberUse.HorizontalFloor ||
                    surface.Use == IsmSurfaceMemberUse.HorizontalRoof ||
                    surface.Use == IsmSurfaceMemberUse.SlopedRoof ||
                    surface.Use == IsmSurfaceMemberUse.InclinedOrSlopedFloor)
                {
                    IList<IIsmPoint3D> boundary = surface.Boundary.ControlPoints();
                    // Folds from the first control point and keeps the one with the smaller Z, so
                    // ties keep the earlier point.
                    var lowestPoint = boundary.Aggregate(boundary.First(),
                        (min, curr) => curr.Z < min.Z ? curr : min);
                    AddPointToElevationList(lowestPoint, elevationsList);
                }
            }

            return elevationsList;
        }

        /// <summary>
        /// Returns the lowest geometry elevation, or 0.0 when the model has no qualifying points;
        /// it rebuilds the buckets each time it is called.
        /// </summary>
        private double GetLowestZValue()
        {
            List<PointsCountAtElevation> storiesElevations = GetStoriesElevations();
            storiesElevations.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));
            return storiesElevations.Count > 0 ? storiesElevations[0].Elevation : 0.0;
        }

        /// <summary>
        /// Turns well-populated geometry elevations into stories named Story0, Story1 and so on in
        /// ascending order. Each one is reported with its elevation converted from inches, so 144
        /// shows as 12 ft in English units and 3.6576 m otherwise.
        /// </summary>
        private List<StoryElement> CreateStoriesAutomatically()
        {
            List<PointsCountAtElevation> storiesElevations = GetStoriesElevations();

            // Story candidate must have more then two members defining it's lowest elevation
            storiesElevations.RemoveAll(obj => obj.PointCount <= 2 || MathUtils.DoubleEqualsZero(obj.Elevation));

            var newStories = new List<StoryElement>();

            storiesElevations.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));
            for (int i = 0; i < storiesElevations.Count; i++)
            {
                string name = String.Format("Story{0}", i);
                double elevation = storiesElevations[i].Elevation;
                string unit = "ft";
                // Elevations are in inches: multiplying by 1/12 gives feet and by 0.0254 gives
                // metres.
                double conversion = 1.0 / 12.0;
                if (RssData.Units != EUnits.eENGLISH)
                {
                    conversion = 0.0254;
                    unit = "m";
                }

                StatusReportMethods.ReportWarning(TaskContext.CurrentTask,
                    String.Format(StringTable.ids_StoryAddedAutomatically, name, elevation * conversion, unit),
                    StringTable.ids_ModelStoriesId, LogMessage.IdType.Unknown);
                newStories.Add(new StoryElement(name, elevation));
            }

            // Reached when no bucket had at least three points away from zero, so the model still
            // gets one story.
            if (newStories.Count == 0)
            {
                // In English units the warning shows 12 × 1/12 = 1 ft.
                double elevation = 12.0;
                string unit = "ft";
                double conversion = 1.0 / 12.0;
                if (RssData.Units != EUnits.eENGLISH)
                {
                    conversion = 0.0254;
                    unit = "m";
                }

                string message = String.Format(StringTable.ids_CouldNotDeduceStories, elevation * conversion, unit);
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, message, StringTable.ids_ModelStoriesId,
                    LogMessage.IdType.Unknown);
                // The fallback story is added at 12 regardless of units. Only the reported value
                // is converted, as 12 × 0.0254 = 0.3048 m in metric units.
                newStories.Add(new StoryElement("Story0", elevation));
            }

            return newStories;
        }

        /// <summary>
        /// Uses ReferenceElevation.Value, so RemoveStoriesWithNoElevation must run first or the
        /// comparison throws on a missing value.
        /// </summary>
        private void SortStoriesByElevation(List<IIsmStory> ismStories)
        {
            ismStories.Sort((a, b) => a.ReferenceElevation.Value.CompareTo(b.ReferenceElevation.Value));
        }

        /// <summary>
        /// The predicate returns true for stories without an elevation, so those are removed, and
        /// each removal reports an error naming the story's ShortId.
        /// </summary>
        private void RemoveStoriesWithNoElevation(List<IIsmStory> ismStories)
        {
            ismStories.RemoveAll(obj =>
            {
                bool ret = obj.ReferenceElevation.HasValue;
                if (!ret)
                {
                    StatusReportMethods.ReportError(TaskContext.CurrentTask,
                        String.Format(StringTable.ids_ErrCannotImportStoryNoReference, obj.ShortId),
                        StringTable.ids_ErrCannotImportStoryNoReference, LogMessage.IdType.IsmId);
                }
                return !ret;
            });
        }

        /// <summary>
        /// Wraps each ISM story in a StoryElement in the same order, keeping the elevation sort
        /// from SortStoriesByElevation.
        /// </summary>
        private List<StoryElement> GetStoryElementsList(IEnumerable<IIsmStory> ismStories)
        {
            return ismStories.Select(ismStory => new StoryElement(ismStory)).ToList();
        }

        /// <summary>
        /// Current story labels, used by AddStory so that new names do not clash with existing
        /// ones.
        /// </summary>
        private List<string> GetRssStoriesNames()
        {
            IStories rssStories = RssData.Model.GetStories();
            var rssStoriesNames = new List<string>();
            for (int i = 0; i < rssStories.GetCount(); i++)
            {
                rssStoriesNames.Add(rssStories.GetAt(i).strLabel);
            }
            return rssStoriesNames;
        }

        /// <summary>
        /// Current floor type labels, used by AddStory to name the new floor type separately from
        /// the stories.
        /// </summary>
        private List<string> GetRssFloorTypeNames()
        {
            IFloorTypes rssFloorTypes = RssData.Model.GetFloorTypes();
            var rssFloorTypesNames = new List<string>();
            for (int i = 0; i < rssFloorTypes.GetCount(); i++)
            {
                rssFloorTypesNames.Add(rssFloorTypes.GetAt(i).strLabel);
            }
            return rssFloorTypesNames;
        }

        /// <summary>
        /// Creates a new floor type and then a story on it with the given height above the story
        /// beneath. The floor type is created first because the story refers to its lUID. Names are
        /// made unique separately for stories and floor types, so the two labels can differ. The
        /// ISM id is stored only when one is given.
        /// </summary>
        private IStory AddStory(string storyName, string ismId, double storyHeight)
        {
            IStories rssStories = RssData.Model.GetStories();
            IFloorTypes rssFloorTypes = RssData.Model.GetFloorTypes();

            string name = StringUtils.GetUniqueName(storyName, GetRssStoriesNames());
            string name2 = StringUtils.GetUniqueName(storyName, GetRssFloorTypeNames());

            IFloorType rssFloorType = rssFloorTypes.Add(name2);
            IStory rssStory = rssStories.Add(rssFloorType.lUID, name, storyHeight);

            if (!String.IsNullOrEmpty(ismId))
            {
                rssStory.SetIsmId(ismId);
            }

            return rssStory;
        }

        /// <summary>
        /// Stacks the given stories on top of the existing RSS stories. A story at elevation zero
        /// only becomes the base story id and adds no RSS story.
        /// </summary>
        private void ImportStoriesOnUpdate(IEnumerable<StoryElement> stories)
        {
            IStories rssStories = RssData.Model.GetStories();
            // Called once for the story collection, and once below for the first story added.
            RssData.SetupIsmIds(ref rssStories);
            bool ismIdsAreSet = false;

            foreach (StoryElement story in stories)
            {
                StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);

                if (MathUtils.DoubleEqualsZero(story.ReferenceElevation))
                {
                    RssData.SetBaseStoryId(story.Id);
                    continue;
                }

                // Reads the stories again on each pass because AddStory has just appended one. The
                // new height is measured from the current top story, so a top story at 240 and a
                // new story at 360 give a height of 120; a story below the current top would get a
                // negative height.
                rssStories = RssData.Model.GetStories();
                int storiesCount = rssStories.GetCount();
                double prevStoriesElevation = storiesCount == 0 ? 0.0 : rssStories.GetAt(storiesCount - 1).dElevation;
                double elevation = story.ReferenceElevation - prevStoriesElevation;
                IStory rssStory = AddStory(story.Name, story.Id, elevation);
                if (!ismIdsAreSet)
                {
                    RssData.SetupIsmIds(ref rssStory);
                    ismIdsAreSet = true;
                }
            }
        }

        /// <summary>
        /// Full import: clears the base story id, then adds the stories in list order. Each height
        /// is the elevation difference from the previous list entry, so the list must be sorted
        /// ascending.
        /// </summary>
        private void ImportStories(List<StoryElement> stories)
        {
            IStories rssStories = RssData.Model.GetStories();
            RssData.SetupIsmIds(ref rssStories);
            bool ismIdsAreSet = false;

            RssData.ClearBaseStoryId();
            for (int i = 0; i < stories.Count; i++)
            {
                StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);

                StoryElement story = stories[i];

                if (MathUtils.DoubleEqualsZero(story.ReferenceElevation))
                {
                    RssData.SetBaseStoryId(story.Id);
                    continue;
                }

                // For elevations 0, 120 and 264, the zero entry only sets the base story; 120 is
                // added with height 120 − 0 = 120 and 264 with height 144.
                double elevation = (i == 0) ? story.ReferenceElevation : (story.ReferenceElevation - stories[i - 1].ReferenceElevation);
                IStory rssStory = AddStory(story.Name, story.Id, elevation);
                if (!ismIdsAreSet)
                {
                    RssData.SetupIsmIds(ref rssStory);
                    ismIdsAreSet = true;
                }

                StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
            }
        }

        /// <summary>
        /// Imports all ISM stories in one pass: filters and sorts them, deduces stories from
        /// geometry when needed, adjusts the origin for low stories, and then runs a full import or
        /// an update.
        /// </summary>
        public override void Import()
        {
            ActionName = StringTable.ids_Import;

            // Create one list of stories and remove stories without ReferenceElevation defined
            List<IIsmStory> ismStories = ImportedItems.ConvertAll(obj => obj as IIsmStory);
            // Must run before SortStoriesByElevation, which reads ReferenceElevation.Value.
            RemoveStoriesWithNoElevation(ismStories);

            // Sort list of stories by ReferenceElevation
            SortStoriesByElevation(ismStories);

            // Copy IIsmStories to our RssStory container
            List<StoryElement> stories = GetStoryElementsList(ismStories);

            // Update progress bar to remove warning about stories without ReferenceElevation and non-unique
            int count = ImportedItems.Count;
            // Stories dropped here and by RemoveStoriesWithNoElevation never reach the import
            // loops, so their progress steps are taken now; for example, 5 imported, 1 without
            // elevation and 1 repeated leave 3 stories and 2 extra increments.
            stories = RemoveNonUnique(stories);
            int numDiff = Math.Abs(stories.Count - count);
            for (int i = 0; i < numDiff; i++)
            {
                StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
            }

            // Create stories if they are not present in imported model
            bool createStories = ismStories.Count == 0;

            // Create new model stories if there are no stories in our model either
            bool createNewStories = RssData.Model.GetStories().GetCount() == 0;

            // Nothing to do when updating a model that already has stories and none are imported
            if (IsUpdateAction() && createStories && !createNewStories)
            {
                return;
            }

            // Create dummy story if there are no stories in imported model and no stories in new model
            if ((!IsUpdateAction() && createStories && createNewStories) ||
                (createNewStories && IsUpdateAction() && createStories) ||
                (!IsUpdateAction() && createStories))
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_ModelDoesntContainStories,
                    StringTable.ids_ModelStoriesId, LogMessage.IdType.Unknown);
                stories = CreateStoriesAutomatically();
            }

            if (stories.Count > 0) // Update model origin if any new stories have ReferenceElevation below origin or no stories were imported
            {
                // The list is sorted, so this is the lowest story elevation.
                double elevation = stories[0].ReferenceElevation;
                if (!MathUtils.DoubleEqualsZero(elevation) &&
                    elevation < RssData.OriginZ)
                {
                    // The origin moves to whichever is lower, the lowest story or the lowest
                    // geometry point, so members below the first story are not left under the
                    // origin.
                    double zValue = GetLowestZValue();
                    elevation = (zValue < elevation) ? zValue : elevation;
                    var point = RssData.Model.sOrigin;
                    point.dZLoc = elevation;
                    RssData.Model.sOrigin = point;
                }

                // A negative origin Z shifts every story up by its magnitude: with OriginZ at −48,
                // a story at −48 becomes 0, which is then treated as the base story, and one at 96
                // becomes 144.
                if (RssData.OriginZ < 0.0)
                {
                    foreach (StoryElement story in stories)
                    {
                        story.ReferenceElevation -= RssData.OriginZ;
                    }
                }
            }

            // Do full import or update
            if (IsUpdateAction())
            {
                // On update, stories are stacked on the existing RSS stories instead of rebuilding
                // the list.
                ImportStoriesOnUpdate(stories);
            }
            else
            {
                ImportStories(stories);
            }
        }

        /// <summary>
        /// Import builds all stories in one pass so that each height can come from the neighbouring
        /// elevation.
        /// </summary>
        protected override void ImportElement(IIsmObject ismStory)
        {
            // Stories are imported while importing IsmHeader
        }

        /// <summary>
        /// Applies a changed name or elevation from an ISM story to its RSS story. When the
        /// elevation changes, it moves only that story's floor by adjusting its own height and the
        /// height of the story above, then resets the elements placed on the two stories.
        /// </summary>
        protected override void ModifyElement(IIsmObject ismObject)
        {
            var ismStory = ismObject as IIsmStory;
            if (ismStory == null)
            {
                return;
            }

            if (ismStory.ReferenceElevation == null) // Check it twice to be sure
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    String.Format(StringTable.ids_StoryCannotBeProcessed, ismStory.ShortId),
                    StringTable.ids_ErrCannotImportStoryNoReference, LogMessage.IdType.IsmId);
                return;
            }

            // Find story in RSS model
            IStory rssStoryBelow = null;
            IStory rssStory = null;

            IStories rssStories = m_RssData.Model.GetStories();
            // On a match, rssStoryBelow is the matched story and rssStory is the next one up, or
            // the same story when it is the top one. Clearing rssStoryBelow at the end of each
            // pass leaves it null when no id matches.
            for (int i = 0; i < rssStories.GetCount(); ++i)
            {
                rssStoryBelow = rssStories.GetAt(i);
                if (rssStoryBelow.GetIsmId().Equals(ismStory.Id, StringComparison.InvariantCultureIgnoreCase))
                {
                    rssStory = i < rssStories.GetCount() - 1 ? rssStories.GetAt(i + 1) : rssStoryBelow;
                    break;
                }
                rssStoryBelow = null;
            }

            if (rssStoryBelow == null)
            {
                return;
            }

            // The label is kept when the ISM name equals it (ignoring case) or starts with it
            // (case-sensitive). Otherwise the ISM name is cut to 15 characters, or "Story" is used
            // when the name is empty, and the result is made unique against all story names.
            if (!ismStory.Name.Equals(rssStoryBelow.strLabel, StringComparison.InvariantCultureIgnoreCase)
                && !ismStory.Name.StartsWith(rssStoryBelow.strLabel))
            {
                List<string> rssStoryNames = RssData.Model.GetStoryNamesList();
                string name = !String.IsNullOrEmpty(ismStory.Name) ?
                    (ismStory.Name.Length > 15 ? ismStory.Name.Substring(0, 15) : ismStory.Name) : "Story";

                rssStoryBelow.strLabel = StringUtils.GetUniqueName(name, rssStoryNames);
            }

            // Change story elevation if it differs more than 0.0001
            double elevationOfThisStory = ismStory.ReferenceElevation.Value - RssData.OriginZ;
            if (Math.Abs(elevationOfThisStory - rssStoryBelow.dElevation) < 0.0001)
            {
                // No change needed
                return;
            }

            // Preserve data to be able to set location of objects back after story has been modified
            var beams = m_RssData.Model.GetBeamList(new List<IStory> { rssStoryBelow });
            var columns = m_RssData.Model.GetColumnList(new List<IStory> { rssStoryBelow, rssStory });
            var horzBraces = m_RssData.Model.GetHorizBraceList(new List<IStory> { rssStoryBelow });
            var walls = m_RssData.Model.GetWallList(new List<IStory> { rssStoryBelow, rssStory });
            var isolatedFnds = m_RssData.Model.GetIsolatedFndsList(new List<IStory> { rssStoryBelow, rssStory });
            var continuousFnds = m_RssData.Model.GetContinuousFndsList(new List<IStory> { rssStoryBelow, rssStory });
            var vertBraces = m_RssData.Model.GetVertBraceList(new List<IStory> { rssStoryBelow });

            // Both stories are isolated before their heights are edited, since each gets its own
            // height change.
            rssStoryBelow.EnsureFloorTypeIsolation();
            rssStory.EnsureFloorTypeIsolation();

            // Moving the story from 240 to 252 gives a difference of 12: its height grows by 12
            // and the story above shrinks by 12, so every higher elevation stays put. For the top
            // story rssStory is the same object and only the first change applies.
            double elevationDiff = elevationOfThisStory - rssStoryBelow.dElevation;
            rssStoryBelow.dFlrHeight += elevationDiff;
            if (rssStoryBelow.lUID != rssStory.lUID)
            {
                rssStory.dFlrHeight -= elevationDiff;
            }

            foreach (BeamWrapper beam in beams)
            {
                beam.ResetLocation();
            }

            foreach (ColumnWrapper col in columns)
            {
                col.ResetLocation();
            }

            foreach (HorizBraceWrapper hbrace in horzBraces)
            {
                hbrace.ResetLocation();
            }

            foreach (VertBraceWrapper vbrace in vertBraces)
            {
                vbrace.ResetLocation();
            }

            foreach (WallWrapper wall in walls)
            {
                wall.ResetLocation();
            }

            foreach (IsolatedFndWrapper isolfnd in isolatedFnds)
            {
                isolfnd.ResetLocation();
            }

            foreach (ContinuousFndWrapper cont in continuousFnds)
            {
                cont.ResetLocation();
            }
        }

        /// <summary>
        /// Deletes the RSS story tagged with the ISM story's id after picking neighbour stories to
        /// take over its elements. Columns, walls and vertical braces that belong to the neighbour
        /// are only reset; the removed story's beams, columns, walls and braces are recreated on a
        /// neighbour with their preserved properties.
        /// </summary>
        protected override void RemoveElement(IIsmObject ismStory)
        {
            // Verify that story exists in our model
            IStory rssStoryBelow = null;
            IStory rssStory = null;
            IStory rssStoryAbove = null;
            bool isTopStory = false;
            IStories rssStories = m_RssData.Model.GetStories();
            int numstories = rssStories.GetCount();

            if (numstories == 0)
            {
                return;
            }

            // If user tried to delete only story then abort
            if (numstories == 1)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ItIsTheOnlyStory,
                    ismStory);
                return;
            }

            bool elementExists = false;
            // If no id matches, rssStory is left pointing at the last story, but the elementExists
            // check returns before it is used.
            for (int i = 0; i < numstories; i++)
            {
                rssStory = rssStories.GetAt(i);

                if (rssStory.GetIsmId().Equals(ismStory.Id, StringComparison.InvariantCultureIgnoreCase))
                {
                    // IsmStory is defined within ReferenceElevation of IsmModel
                    // Copy PropertiesData to a neighbouring story
                    // and delete RSS story defined by IsmStory

                    // If user tried to delete the lowest story then use the story above it
                    if (i == 0)
                    {
                        rssStoryBelow = rssStories.GetAt(i + 1);
                        rssStoryAbove = rssStoryBelow;
                    }
                    // If user tried to delete the top story then use the story below it
                    else if (i == rssStories.GetCount() - 1)
                    {
                        rssStoryBelow = rssStories.GetAt(i - 1);
                        rssStoryAbove = rssStoryBelow;
                        isTopStory = true;
                    }
                    // Otherwise merge with the closest story
                    else
                    {
                        // For a middle story, beams and braces go to the nearer neighbour by
                        // elevation, with ties going to the story below; with the story below at
                        // 120, this one at 240 and the one above at 372, the gaps are 132 up and
                        // 120 down, so the story below is chosen.
                        IStory up = rssStories.GetAt(i + 1),
                            down = rssStories.GetAt(i - 1);

                        double diffUp = Math.Abs(up.dElevation - rssStory.dElevation),
                            diffDown = Math.Abs(down.dElevation - rssStory.dElevation);

                        rssStoryBelow = diffUp < diffDown ? up : down;
                        rssStoryAbove = up;
                    }

                    elementExists = true;
                    break;
                }
            }

            if (!elementExists)
            {
                return;
            }

            List<BeamWrapper> beams = m_RssData.Model.GetBeamList(new List<IStory> { rssStory });
            // Columns and walls are gathered from the removed story and rssStoryAbove. After the
            // split below, columns and walls hold only the elements that must be recreated.
            List<ColumnWrapper> columns = m_RssData.Model.GetColumnList(new List<IStory> { rssStory, rssStoryAbove });

            // Collect list of columns to be removed on rssStory
            var columnsFromRssStory = new List<ColumnWrapper>();
            if (isTopStory)
            {
                // If the top story is removed then do not keep columns of the story below
                columns.RemoveAll(obj => obj.Story.lUID == rssStoryAbove.lUID);
            }
            else
            {
                // Otherwise collect columns of the story above separately
                columnsFromRssStory = columns.FindAll(obj => obj.Story.lUID == rssStoryAbove.lUID);
                columns.RemoveAll(obj => obj.Story.lUID == rssStoryAbove.lUID);
            }

            List<WallWrapper> walls = m_RssData.Model.GetWallList(new List<IStory> { rssStory, rssStoryAbove });

            // Collect list of walls to be removed on rssStory
            var wallsFromRssStory = new List<WallWrapper>();
            if (isTopStory)
            {
                // If the top story is removed then do not keep walls of the story below
                walls.RemoveAll(obj => obj.Story.lUID == rssStoryAbove.lUID);
            }
            else
            {
                // Otherwise collect walls of the story above separately
                wallsFromRssStory = walls.FindAll(obj => obj.Story.lUID == rssStoryAbove.lUID);
                walls.RemoveAll(obj => obj.Story.lUID == rssStoryAbove.lUID);
            }

            List<HorizBraceWrapper> horzBraces = m_RssData.Model.GetHorizBraceList(new List<IStory> { rssStory });
            List<VertBraceWrapper> vertBraces = m_RssData.Model.GetVertBraceList(new List<IStory> { rssStory });
            // Vertical braces whose top is on another story are only reset later. The rest, with
            // their top on the removed story, are recreated on rssStoryBelow.
            var vertBracesFromRssStory = vertBraces.FindAll(obj => obj.StoryAtTop.lUID != rssStory.lUID);
            vertBraces.RemoveAll(obj => obj.StoryAtTop.lUID != rssStory.lUID);

            rssStoryBelow.EnsureFloorTypeIsolation();
            rssStoryAbove.EnsureFloorTypeIsolation();

            // Properties are captured before the story is deleted so that they can be applied to
            // the recreated members below.
            foreach (BeamWrapper beam in beams)
            {
                beam.PreservePropertiesData();
            }

            foreach (ColumnWrapper col in columns)
            {
                col.PreservePropertiesData();
            }

            foreach (WallWrapper wall in walls)
            {
                wall.PreservePropertiesData();
            }

            foreach (VertBraceWrapper vbrace in vertBraces)
            {
                vbrace.PreservePropertiesData();
            }

            foreach (HorizBraceWrapper hbrace in horzBraces)
            {
                hbrace.PreservePropertiesData();
            }

            // The story above absorbs the removed story's height to keep its own elevation:
            // heights of 120 removed and 132 above give 252. A top story has nothing above it to
            // adjust.
            if (!isTopStory)
            {
                rssStoryAbove.dFlrHeight += rssStory.dFlrHeight;
            }

            m_RssData.Model.GetStories().Delete(rssStory.lUID);

            // Restore PropertiesData to related objects
            foreach (BeamWrapper beam in beams)
            {
                // Beams are rebuilt as steel segments on rssStoryBelow with the same end points.
                // The wrapper is pointed at the new beam before its properties are restored.
                ILayoutBeam lb = CurveMemberHandler.AddBeamSegment(beam.StartPoint(), beam.EndPoint(), rssStoryBelow,
                    EMATERIALTYPES.emtsteel);
                IBeam nb = m_RssData.Model.GetBeam(lb.lUID);
                beam.Element = nb;

                beam.RestorePropertiesData();
            }

            // Grr. Have to reset all columns separately because the next loop invalidates
            // replaced columns and causes HandlersListExecutor to fail HandlersData check ("Object not exist" error)
            foreach (ColumnWrapper col in columnsFromRssStory)
            {
                col.ResetLocation();
            }

            foreach (ColumnWrapper col in columns)
            {
                // Each recreated column is placed on the story closest to its end point Z and
                // keeps its hanger flag.
                IStory sStory = m_RssData.Model.GetClosestStory(col.EndPoint().Z);
                ILayoutColumn lc = CurveMemberHandler.AddColumnSegment(col.StartPoint(), col.EndPoint(), sStory,
                    m_RssData.Model, EMATERIALTYPES.emtsteel, col.Element.bHanger == 1);
                IColumn nc = m_RssData.Model.GetColumn(lc.lUID);
                col.Element = nc;

                col.RestorePropertiesData();
            }

            foreach (WallWrapper wall in wallsFromRssStory)
            {
                wall.ResetLocation();
            }
            foreach (WallWrapper wall in walls)
            {
                // Each wall is placed on the story closest to its first boundary point Z. Its
                // boundary is passed in the order 3, 0, 2, 1, and it is rebuilt as concrete.
                IStory sStory = m_RssData.Model.GetClosestStory(wall.Boundary[0].Z);

                var boundary = new[] { wall.Boundary[3], wall.Boundary[0], wall.Boundary[2], wall.Boundary[1] };
                ILayoutWall lw = SurfaceMemberHandler.AddWallSegment(boundary, wall.Thickness, sStory,
                    m_RssData.Model, EMATERIALTYPES.emtconcrete);
                IWall nw = m_RssData.Model.GetWall(lw.lUID);
                wall.Element = nw;

                wall.RestorePropertiesData();
            }

            foreach (HorizBraceWrapper brace in horzBraces)
            {
                // Horizontal braces are rebuilt as steel on rssStoryBelow and get their properties
                // back, as the beams do.
                ILayoutHorizBrace lhb = CurveMemberHandler.AddHorizontalBraceSegment(brace.StartPoint(), brace.EndPoint(),
                    rssStoryBelow, EMATERIALTYPES.emtsteel);
                IHorizBrace nhb = m_RssData.Model.GetHorizBrace(lhb.lUID);
                brace.Element = nhb;

                brace.RestorePropertiesData();
            }

            // Grr. Have to reset all vert braces separately because the next loop invalidates
            // replaced braces and causes HandlersListExecutor to fail HandlersData check ("Object not exist" error)
            foreach (VertBraceWrapper brace in vertBracesFromRssStory)
            {
                brace.ResetLocation();
            }
            foreach (VertBraceWrapper brace in vertBraces)
            {
                // AddVerticalBraceSegment returns the brace itself, so no lookup by lUID is needed
                // before restoring its properties.
                IVerticalBrace nvb = CurveMemberHandler.AddVerticalBraceSegment(brace.StartPoint(), brace.EndPoint(),
                    rssStoryBelow, m_RssData.Model, EMATERIALTYPES.emtsteel);

                brace.Element = nvb;

                brace.RestorePropertiesData();
            }
        }
    }
}
