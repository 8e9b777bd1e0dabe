/*
 * Groups the model's columns into vertical stacks and picks out the leading run of each stack to
 * report as a hanging group. GetColumnStack chains columns whose end coordinates coincide, going
 * down and then up from a seed column. HangingStackIndex then inspects the stack's lowest column
 * and the beams, walls and columns on the stories below each column to decide how many leading
 * columns belong to the group. HangingColumnSelect drives this for every column. It tracks columns
 * already grouped or already examined, so each one seeds at most one stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bentley.Structural.Ism.Api_3_0;

using Bentley.IsmRssLink.RssHandlers;

namespace Bentley.IsmRssLink.IsmHandlers
{
    /// <summary>
    /// A static class containing util methods for CurveMemberHandler.cs
    /// </summary>
    static class CurveMemberHandlerUtils
    {

        /// <summary>
        /// Linear search of the model's stories by level number. Returns the first match, or null
        /// when no story has that level.
        /// </summary>
        public static RAMDATAACCESSLib.IStory GetStory(RssData rssData, int inLevel)
        {
            RAMDATAACCESSLib.IStories stories;
            stories = rssData.Model.GetStories();
            for (int i = 0; i < stories.GetCount(); i++)
            {
                if (stories.GetAt(i).lLevel == inLevel)
                {
                    return stories.GetAt(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns column ids ordered from bottom to top, with the seed column somewhere inside.
        /// Its ends are swapped if needed so the downward search starts at the lower Z. A nonzero
        /// status from GetEndCoordinates throws.
        /// </summary>
        static List<int> GetColumnStack(RssData rssData, int inColumnId, List<ColumnWrapper> inList)
        {
            List<int> currentStack = new List<int>() { inColumnId };
            RAMDATAACCESSLib.SCoordinate start = new RAMDATAACCESSLib.SCoordinate();
            RAMDATAACCESSLib.SCoordinate end = new RAMDATAACCESSLib.SCoordinate();

            if (rssData.Model.GetColumn(inColumnId).GetEndCoordinates(ref start, ref end) != 0)
            {
                throw new Exception("Unable to retrieve column end coordinates.");
            }

            if (start.dZLoc > end.dZLoc)
            {
                RAMDATAACCESSLib.SCoordinate temp = start;
                start = end;
                end = temp;
            }

            // Downward search first, prepending to the list. Then the upward search from the upper
            // end appends, so the list order matches height.
            FillStack(ref currentStack, inList, start, false);
            FillStack(ref currentStack, inList, end, true);
            return currentStack;
        }

        /// <summary>
        /// Repeats full passes over inList, each time taking the first column not already in the
        /// stack whose matching end equals currentPoint. Going down (direction false), a
        /// candidate's second end must match; it is inserted at the front, and the search moves to
        /// its first end. Going up, its first end must match; it is appended, and the search moves
        /// to its second end. The search stops after a pass finds nothing. Skipping ids already in
        /// the stack stops it from revisiting columns.
        /// </summary>
        static void FillStack(ref List<int> currentStack, List<ColumnWrapper> inList, RAMDATAACCESSLib.SCoordinate lookupPoint, bool direction)
        {
            RAMDATAACCESSLib.SCoordinate currentPointOne = new RAMDATAACCESSLib.SCoordinate();
            RAMDATAACCESSLib.SCoordinate currentPointTwo = new RAMDATAACCESSLib.SCoordinate();

            var currentPoint = lookupPoint;
            bool successfulLoop = true;
            while (successfulLoop)
            {
                successfulLoop = false;
                foreach (var item in inList)
                {
                    item.Element.GetEndCoordinates(ref currentPointOne, ref currentPointTwo);
                    if (currentStack.Contains(item.Element.lUID))
                        continue;

                    if (CompareCoordinates(currentPoint, direction ? currentPointOne : currentPointTwo))
                    {
                        if (!direction)
                        {
                            currentStack.Insert(0, item.Element.lUID);
                        }
                        else
                        {
                            currentStack.Add(item.Element.lUID);
                        }

                        currentPoint = direction ? currentPointTwo : currentPointOne;
                        successfulLoop = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Points match when all three coordinates agree under MathUtils.DoubleEquals.
        /// </summary>
        public static bool CompareCoordinates(RAMDATAACCESSLib.SCoordinate p1, RAMDATAACCESSLib.SCoordinate p2)
        {
            return MathUtils.DoubleEquals(p1.dXLoc, p2.dXLoc) &&
                                    MathUtils.DoubleEquals(p1.dYLoc, p2.dYLoc) &&
                                    MathUtils.DoubleEquals(p1.dZLoc, p2.dZLoc);
        }

        /// <summary>
        /// Returns one list per hanging group, each a bottom-up run of column ids taken from the
        /// front of a stack. Columns in a returned group, or past the cut of an examined stack, are
        /// not used as seeds again.
        /// </summary>
        public static IEnumerable<List<int>> HangingColumnSelect(RssData rssData)
        {
            List<ColumnWrapper> fullColumnList = rssData.Model.GetColumnList();

            List<List<int>> result = new List<List<int>>();
            List<int> checkList = new List<int>();

            foreach (var item in fullColumnList)
            {
                if (result.Exists(x => x.Exists(y => y == item.Element.lUID)) ||
                    checkList.Exists(x => x == item.Element.lUID))
                {
                    continue;
                }

                var columnStack = GetColumnStack(rssData, item.Element.lUID, fullColumnList);
                var stackCut = HangingStackIndex(rssData, columnStack);
                // A cut of 0 means the stack has no hanging part, so nothing is added for it.
                if (stackCut != 0)
                {
                    result.Add(columnStack.GetRange(0, stackCut));
                }

                // Columns from the cut onward are marked as examined, which keeps later iterations
                // from starting a new stack at them.
                for (int i = stackCut; i < columnStack.Count; i++)
                {
                    checkList.Add(columnStack[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns how many leading columns of the stack form the hanging group, where 0 means
        /// none. Example for the main loop: a 3-column stack whose lowest column is on level 4
        /// checks stories 3, 4 and 5, one below each column. It returns 3 if no beam condition
        /// stops it earlier.
        /// </summary>
        static int HangingStackIndex(RssData rssData, List<int> inColumnStack)
        {
            RAMDATAACCESSLib.SCoordinate start = new RAMDATAACCESSLib.SCoordinate();
            RAMDATAACCESSLib.SCoordinate end = new RAMDATAACCESSLib.SCoordinate();
            rssData.Model.GetColumn(inColumnStack[0]).GetEndCoordinates(ref start, ref end);
            // A lowest column whose end Z is zero gives no hanging group.
            if (MathUtils.DoubleEqualsZero(end.dZLoc))
            {
                return 0;
            }

            int currentLevel = rssData.Model.GetStory(rssData.Model.GetColumn(inColumnStack[0]).lStoryID).lLevel;
            if (currentLevel == 1)
            {
                return 0;
            }

            // Walls on the story directly below are checked against the column end. A gap in level
            // numbering throws here rather than skipping the check.
            RAMDATAACCESSLib.IStory belowStory = GetStory(rssData, currentLevel - 1);
            if (belowStory == null)
            {
                throw new Exception("Missing level in model.");
            }
            var colEnd = GeometryUtils.ConvertPoint(end); //end of a column in a stack

            var belowWalls = belowStory.GetWalls();
            for (int i = 0; i < belowWalls.GetCount(); i++)
            {
                var wall = belowWalls.GetAt(i);
                RAMDATAACCESSLib.SCoordinate wallStart = new RAMDATAACCESSLib.SCoordinate();
                RAMDATAACCESSLib.SCoordinate wallEnd = new RAMDATAACCESSLib.SCoordinate();
                RAMDATAACCESSLib.SCoordinate wallStart2 = new RAMDATAACCESSLib.SCoordinate();
                RAMDATAACCESSLib.SCoordinate wallEnd2 = new RAMDATAACCESSLib.SCoordinate();
                wall.GetEndCoordinates(ref wallStart, ref wallEnd, ref wallStart2, ref wallEnd2);

                // If the column end lies on any wall segment of the story below, the result is 0.
                if (GeometryUtils.IsPointOnLineAndBetweenPoints(
                    GeometryUtils.ConvertPoint(wallStart),
                    colEnd,
                    GeometryUtils.ConvertPoint(wallEnd)))
                {
                    return 0;
                }
            }

            int aboveLevel = currentLevel - 1;
            int topLevel = currentLevel + inColumnStack.Count - 1;
            int currentColumn = 0;

            bool sidewaysContinues = true;

            // aboveLevel starts one below the stack's first story and currentColumn starts at 0,
            // so each pass looks at the story under column currentColumn.
            while (aboveLevel < topLevel)
            {
                RAMDATAACCESSLib.IStory newStory = GetStory(rssData, aboveLevel);
                aboveLevel++;

                var currColumn = rssData.Model.GetColumn(inColumnStack[currentColumn]);
                bool beamAbove = false;

                RAMDATAACCESSLib.IBeams beamsInNewLevel = newStory.GetBeams();
                for (int i = 0; i < beamsInNewLevel.GetCount(); i++)
                {
                    RAMDATAACCESSLib.IBeam beam = beamsInNewLevel.GetAt(i);
                    // Only beams whose location line passes through the column's start point are
                    // considered.
                    if (!MathUtils.DoubleEqualsZero(
                        beam.GetLocationLine().DistanceFromSegment(
                        currColumn.GetLocationLine().StartPoint)))
                    {
                        continue;
                    }
                    // beamAbove is recorded only on the first pass; later passes never return 0
                    // from a missing beam.
                    if (sidewaysContinues)
                    {
                        beamAbove = true;
                    }

                    var beamLine = beam.GetLocationLine(
                        RAMDATAACCESSLib.EBeamCoordLoc.BC_ONGRID_TOP_CENTER);

                    // If the column start is off the beam's top-center line, the group ends before
                    // the current column.
                    if (!MathUtils.DoubleEqualsZero(
                        beamLine.DistanceFromSegment(
                        currColumn.GetLocationLine().StartPoint)))
                    {
                        return currentColumn;
                    }

                    var newLevedColumns = newStory.GetColumns();

                    bool beamEnd1 = false;
                    bool beamEnd2 = false;
                    // Both flags reset for each beam. The group ends before the current column
                    // once both ends of the beam's top-center line coincide with end points of
                    // columns on that story.
                    for (int j = 0; j < newLevedColumns.GetCount(); j++)
                    {
                        if (MathUtils.DoubleEqualsZero(
                            newLevedColumns.GetAt(j).GetLocationLine().EndPoint.Distance(beamLine.StartPoint)))
                        {
                            beamEnd1 = true;
                        }
                        if (MathUtils.DoubleEqualsZero(
                               newLevedColumns.GetAt(j).GetLocationLine().EndPoint.Distance(beamLine.EndPoint)))
                        {
                            beamEnd2 = true;
                        }

                        if (beamEnd1 && beamEnd2)
                        {
                            return currentColumn;
                        }
                    }
                }
                // On the first pass, no beam through the lowest column means the stack has no
                // hanging group.
                if (sidewaysContinues && !beamAbove)
                {
                    return 0;
                }

                sidewaysContinues = false;
                currentColumn++;
            }

            // Reached after every column has been passed, so the whole stack forms the group.
            return currentColumn;
        }
    }
}
