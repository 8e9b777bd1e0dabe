/*
 * Extension methods on the RAMDATAACCESSLib model that walk its stories, floor types, wall design
 * groups and element collections, and return .NET lists or dictionaries of wrapper objects for
 * beams, columns, braces, walls, foundations, decks, loads and grid systems. Most list builders
 * loop over every story in model order and wrap each element with the model, and often with its
 * story. The story-filtered overloads first build the full list, then keep items whose story lUID
 * matches one of the given stories. The Find...ById methods filter a full list by IsmId through
 * FindWrappedObjectById. FindWallBreakPoints uses the per-story wall and column groupings to work
 * out sorted distances along each wall where a vertical column or another wall meets it. Nothing
 * is cached, so each call reads the model again and creates new wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RAMDATAACCESSLib;
using Bentley.IsmRssLink.IsmHandlers;
using Bentley.IsmRssLink.RssHandlers;
using Api_3_0 = Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    static class IModelExtensionMethods
    {
        /// <summary>
        /// Builds the column list for all stories, then keeps the columns whose IsmId equals ismId,
        /// ignoring case. A null or empty ismId gives an empty list, and every match is returned
        /// when several wrappers share an id.
        /// </summary>
        public static List<ColumnWrapper> FindColumnsById(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            return FindWrappedObjectById<ColumnWrapper>(rssModel.GetColumnList(), ismId);
        }

        /// <summary>
        /// Each call builds a wrapper for every beam in the model before filtering, so the cost
        /// grows with the model size, not with the number of matches.
        /// </summary>
        public static List<BeamWrapper> FindBeamsById(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            return FindWrappedObjectById<BeamWrapper>(rssModel.GetBeamList(), ismId);
        }

        /// <summary>
        /// Candidates are the continuous foundations of every story, with no filter by type before
        /// the id match.
        /// </summary>
        public static List<ContinuousFndWrapper> FindContinuousFndById(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            return FindWrappedObjectById<ContinuousFndWrapper>(rssModel.GetContinuousFndsList(), ismId);
        }

        public static List<HorizBraceWrapper> FindHorizBraceById(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            return FindWrappedObjectById<HorizBraceWrapper>(rssModel.GetHorizBraceList(), ismId);
        }

        /// <summary>
        /// Only footings of type IFND_ISOLATEDFOOTING can match, because GetIsolatedFndsList drops
        /// every other isolated foundation type before the id filter runs.
        /// </summary>
        public static List<IsolatedFndWrapper> FindIsolatedFndById(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            return FindWrappedObjectById<IsolatedFndWrapper>(rssModel.GetIsolatedFndsList(), ismId);
        }

        /// <summary>
        /// Vertical braces come from the model-level brace collection, not from a loop over stories
        /// like the other element kinds.
        /// </summary>
        public static List<VertBraceWrapper> FindVertBraceById(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            return FindWrappedObjectById<VertBraceWrapper>(rssModel.GetVertBraceList(), ismId);
        }

        /// <summary>
        /// Walls that GetWrapped rejects never reach the id filter, so their ids are not found
        /// here.
        /// </summary>
        public static List<WallWrapper> FindWallsById(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            return FindWrappedObjectById<WallWrapper>(rssModel.GetWallList(), ismId);
        }

        /// <summary>
        /// Returns the distinct lPropID values of the given decks in first-seen order. The Where
        /// predicate runs lazily as the foreach advances, so it sees ids added in earlier passes;
        /// decks with prop ids 5, 7, 5 give [5, 7].
        /// </summary>
        public static List<int> GetDeckPropIdsList(this RAMDATAACCESSLib.IModel rssModel, List<DeckWrapper> decks)
        {
            // We maintain the deck propId list in order to avoid to insert two times the same deck
            List<int> propIds = new List<int>();
            foreach (DeckWrapper deck in decks.Where(deck => !propIds.Contains(deck.Element.lPropID)))
            {
                propIds.Add(deck.Element.lPropID);
            }
            return propIds;
        }

        /// <summary>
        /// Goes through GetDeckList, so every story's floor type is isolated before composite decks
        /// are picked and their prop ids are deduplicated.
        /// </summary>
        public static List<int> GetCompDeckPropIdsList(this RAMDATAACCESSLib.IModel rssModel)
        {
            return GetDeckPropIdsList(rssModel, rssModel.GetDeckList().FindAll(x => x.IsComposite));
        }

        public static List<int> GetNoncompDeckPropIdsList(this RAMDATAACCESSLib.IModel rssModel)
        {
            // Same path as the composite version, filtered on IsNoncomposite instead, so a deck
            // that reports neither flag is in neither list.
            return GetDeckPropIdsList(rssModel, rssModel.GetDeckList().FindAll(x => x.IsNoncomposite));
        }

        /// <summary>
        /// Reads the labels of the model's non-composite deck property table in collection order,
        /// whether or not any deck uses them. Duplicate labels are kept.
        /// </summary>
        public static List<string> GetNoncompDeckNamesList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<string> propNames = new List<string>();
            INonCompDeckProps nonCompDeckPropList = rssModel.GetNonCompDeckProps();
            for (int i = 0; i < nonCompDeckPropList.GetCount(); ++i)
            {
                INonCompDeckProp nonCompDeckProp = nonCompDeckPropList.GetAt(i);
                propNames.Add(nonCompDeckProp.strLabel);
            }
            return propNames;
        }
        
        /// <summary>
        /// Same walk as GetNoncompDeckNamesList, over the concrete slab property table.
        /// </summary>
        public static List<string> GetConcreteSlabNamesList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<string> propNames = new List<string>();
            IConcSlabProps concSlabPropsList = rssModel.GetConcreteSlabProps();
            for (int i = 0; i < concSlabPropsList.GetCount(); ++i)
            {
                IConcSlabProp concSlabProp = concSlabPropsList.GetAt(i);
                propNames.Add(concSlabProp.strLabel);
            }
            return propNames;
        }

        /// <summary>
        /// Walks the stories in model order and wraps every deck of each story's floor type
        /// together with that story. When stories share a floor type, that floor type's decks
        /// appear once for each story.
        /// </summary>
        public static List<DeckWrapper> GetDeckList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<DeckWrapper> decksList = new List<DeckWrapper>();
            // Loop the stories and give the elements of each
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                // Isolate the floor type.
                story.IsolateFloorType();
                RAMDATAACCESSLib.IDecks decks = story.GetFloorType().GetDecks();
                for (int j = 0; j < decks.GetCount(); ++j)
                {
                    // The story is passed to each wrapper, so one deck element listed under two
                    // stories gives two separate wrappers; GetDeckPropIdsList dedupes by prop id
                    // for this reason.
                    decksList.Add(new DeckWrapper(rssModel, decks.GetAt(j), story));
                }
            }
            return decksList;
        }

        /// <summary>
        /// Removes every deck whose lUID equals the lUID of any wrapper listed in some deck's
        /// Modifiers. For decks A(1), B(2) and C(3), where A.Modifiers holds a wrapper with lUID 3,
        /// the result is A and B. Matching on lUID works even when the modifier wrappers are
        /// different objects from those in decks, and it removes every copy that carries that lUID.
        /// </summary>
        public static List<DeckWrapper> GetDeckListWithoutModifiers(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<DeckWrapper> decks = rssModel.GetDeckList();
            List<DeckWrapper> modifiers = new List<DeckWrapper>();
            decks.ForEach(x=>modifiers.AddRange(x.Modifiers));
            // Modifiers are gathered completely before any removal, so removing a deck does not
            // affect which modifiers are taken into account.
            modifiers.ForEach(x=>decks.RemoveAll(y=>y.Element.lUID == x.Element.lUID));

            return decks;
        }    

        /// <summary>
        /// Walks the stories and wraps each line load set of the story's floor type with that
        /// story. Unlike GetDeckList, this does not call IsolateFloorType first.
        /// </summary>
        public static List<LineLoadWrapper> GetLineLoadList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<LineLoadWrapper> lineLoadList = new List<LineLoadWrapper>();
            // Loop the stories and give the elements of each
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                RAMDATAACCESSLib.IFloorType floorType = story.GetFloorType();
                RAMDATAACCESSLib.ILineLoadSets lineLoadSets = floorType.GetLineLoadSets();
                for (int j = 0; j < lineLoadSets.GetCount(); ++j)
                {
                    RAMDATAACCESSLib.ILineLoadSet lineLoadSet = lineLoadSets.GetAt(j);
                    lineLoadList.Add(new LineLoadWrapper(rssModel, story, lineLoadSet));
                }
            }
            return lineLoadList;
        }

        /// <summary>
        /// Same story and floor-type walk as GetLineLoadList, for point load sets.
        /// </summary>
        public static List<PointLoadWrapper> GetPointLoadList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<PointLoadWrapper> pointLoadList = new List<PointLoadWrapper>();
            // Loop the stories and give the elements of each
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                RAMDATAACCESSLib.IFloorType floorType = story.GetFloorType();
                RAMDATAACCESSLib.IPointLoadSets pointLoadSets = floorType.GetPointLoadSets();
                for (int j = 0; j < pointLoadSets.GetCount(); ++j)
                {
                    RAMDATAACCESSLib.IPointLoadSet pointLoadSet = pointLoadSets.GetAt(j);
                    pointLoadList.Add(new PointLoadWrapper(rssModel, story, pointLoadSet));
                }
            }
            return pointLoadList;
        }

        /// <summary>
        /// Same story and floor-type walk, for surface load sets.
        /// </summary>
        public static List<SurfaceLoadWrapper> GetSurfaceLoadList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<SurfaceLoadWrapper> surfaceLoadList = new List<SurfaceLoadWrapper>();
            // Loop the stories and give the elements of each
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                RAMDATAACCESSLib.IFloorType floorType = story.GetFloorType();
                ISurfaceLoadSets surfaceLoadSets = null;
                // This call returns the collection through a ref parameter, so the local starts as
                // null and is filled in before its count is read.
                floorType.GetSurfaceLoadSets(ref surfaceLoadSets);
                for (int j = 0; j < surfaceLoadSets.GetCount(); ++j)
                {
                    RAMDATAACCESSLib.ISurfaceLoadSet surfaceLoadSet = surfaceLoadSets.GetAt(j);
                    surfaceLoadList.Add(new SurfaceLoadWrapper(rssModel, story, surfaceLoadSet));
                }
            }
            return surfaceLoadList;
        }

        /// <summary>
        /// Reads the wall polygon and openings, and returns null when vertices 0 and 3 have the
        /// same Z and vertices 1 and 2 have the same Z, within DoubleEqualsTiny. Callers must check
        /// for null, as GetWallList does. The polygon must have at least four points, because
        /// indices 0 to 3 are read.
        /// </summary>
        public static WallWrapper GetWrapped(this RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.IWall rssWall, RAMDATAACCESSLib.IStory rssStory)
        {
            var polygon = rssWall.GetWallPolygon();
            // Collecting Wall Openings
            var openingsList = rssWall.GetWallOpenings();
            // We don't create the wall when the polygon has shape like a plane in a vertical plane
            if (MathUtils.DoubleEqualsTiny(polygon[0].Z, polygon[3].Z) && MathUtils.DoubleEqualsTiny(polygon[1].Z, polygon[2].Z))
            {
                return null;
            }
            return new WallWrapper(rssModel, rssWall, rssStory, polygon, openingsList);
        }

        /// <summary>
        /// Collects the walls of every story in model order. Walls for which GetWrapped returns
        /// null are left out, so the count can be lower than the model's wall count.
        /// </summary>
        public static List<WallWrapper> GetWallList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<WallWrapper> wallList = new List<WallWrapper>();
            RAMDATAACCESSLib.IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                RAMDATAACCESSLib.IWalls wallsList = story.GetWalls();
                for (int j = 0; j < wallsList.GetCount(); ++j)
                {
                    RAMDATAACCESSLib.IWall wall = wallsList.GetAt(j);
                    WallWrapper wrapped = rssModel.GetWrapped(wall, story);
                    if (wrapped != null)
                    {
                        wallList.Add(wrapped);
                    }
                }
            }
            return wallList;
        }

        /// <summary>
        /// Keeps walls whose Story.lUID equals the lUID of any non-null entry in rssStories; the
        /// Where plus Aggregate with || works like Any. For stories with lUIDs 4 and 9, walls on
        /// story 4 or 9 are kept and a wall on story 6 is dropped. An empty or all-null list
        /// returns no walls, and the order of the full list is kept.
        /// </summary>
        public static List<WallWrapper> GetWallList(this RAMDATAACCESSLib.IModel rssModel, List<RAMDATAACCESSLib.IStory> rssStories)
        {
            return
                rssModel.GetWallList().FindAll(delegate(WallWrapper obj)
                                               {
                                                   return
                                                       rssStories.Where(
                                                           rssStory =>
                                                           !ReferenceEquals(rssStory, null)).
                                                           Aggregate(false,
                                                                     (current, rssStory) =>
                                                                     current ||
                                                                     obj.Story.lUID == rssStory.lUID);
                                               });
        }

        /// <summary>
        /// Reads the model-level vertical brace collection in its own order and passes each brace's
        /// location to the wrapper.
        /// </summary>
        public static List<VertBraceWrapper> GetVertBraceList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<VertBraceWrapper> vertBraceList = new List<VertBraceWrapper>();
            IVerticalBraces vertBracesList = rssModel.GetVerticalBraces();
            for (int i = 0; i < vertBracesList.GetCount(); ++i)
            {
                IVerticalBrace vertBrace = vertBracesList.GetAt(i);
                // The as cast yields null when the location is not a 3D line segment, and that
                // null is passed on to the wrapper.
                Api_3_0.IIsmLineSegment3D line = vertBrace.GetLocationLine() as Api_3_0.IIsmLineSegment3D;
                vertBraceList.Add(new VertBraceWrapper(rssModel, vertBrace, line));
            }
            return vertBraceList;
        }

        /// <summary>
        /// A brace is kept when its top or bottom story lUID matches a non-null entry of
        /// rssStories. An lUID of -1 on either end means no story, and that end is never compared.
        /// A brace from bottom story 2 to top story 5 is kept when the list holds story 2 or 5. One
        /// with bottom -1 and top 5 is kept only when story 5 is listed.
        /// </summary>
        public static List<VertBraceWrapper> GetVertBraceList(this RAMDATAACCESSLib.IModel rssModel, List<RAMDATAACCESSLib.IStory> rssStories)
        {
            var vertBraces = rssModel.GetVertBraceList();
            return vertBraces.FindAll(delegate(VertBraceWrapper obj)
                {
                    // Check if the object has valid story top and story at boy ids
                    bool validBottomStory = 
                        obj.StoryAtBot.lUID != -1;
                    bool validTopStory = 
                        obj.StoryAtTop.lUID != -1;

                    bool found = false;
                    foreach(var rssStory in rssStories)
                    {
                        // Only if the story exist
                        if(!ReferenceEquals(rssStory, null))
                        {
                            // Check if the story is top or bot
                            if(validTopStory)
                            {
                                // Once found is true, the || short-circuits and the later
                                // comparisons are skipped, but the loop still runs over the
                                // remaining stories.
                                found = found || obj.StoryAtTop.lUID == rssStory.lUID;
                            }
                            if(validBottomStory)
                            {
                                found = found || obj.StoryAtBot.lUID == rssStory.lUID;
                            }
                        }
                    }          
                    return found;
                });
        }

        /// <summary>
        /// Same story filter as the wall overload, applied to the pad-footing list, so non-pad
        /// isolated foundations are never returned.
        /// </summary>
        public static List<IsolatedFndWrapper> GetIsolatedFndsList(this RAMDATAACCESSLib.IModel rssModel, List<RAMDATAACCESSLib.IStory> rssStories)
        {
            return
                rssModel.GetIsolatedFndsList().FindAll(delegate(IsolatedFndWrapper obj)
                                               {
                                                   return
                                                       rssStories.Where(
                                                           rssStory =>
                                                           !ReferenceEquals(rssStory, null)).
                                                           Aggregate(false,
                                                                     (current, rssStory) =>
                                                                     current ||
                                                                     obj.Story.lUID == rssStory.lUID);
                                               });
        }

        /// <summary>
        /// Walks each story's isolated foundations and wraps only pad footings with their footing
        /// polygon and story. Other foundation types are skipped without any record.
        /// </summary>
        public static List<IsolatedFndWrapper> GetIsolatedFndsList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<IsolatedFndWrapper> isoFndList = new List<IsolatedFndWrapper>();
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                IIsolatedFnds isoFndsList = story.GetIsolatedFnds();
                for (int j = 0; j < isoFndsList.GetCount(); ++j)
                {
                    RAMDATAACCESSLib.IIsolatedFnd isoFnd = isoFndsList.GetAt(j);
                    // Only foundation by pads
                    if (isoFnd.eType == EIsolatedFndType.IFND_ISOLATEDFOOTING)
                    {
                        // The footing polygon is read only for foundations that pass the type
                        // check.
                        Api_3_0.IIsmPoint3D[] polygon = isoFnd.GetFootingPolygon();
                        isoFndList.Add(new IsolatedFndWrapper(rssModel, isoFnd, polygon, story));
                    }
                }
            }
            return isoFndList;
        }

        /// <summary>
        /// Gathers the horizontal braces of every story. The brace count is read once per story
        /// into cHorzBraces, not on every pass.
        /// </summary>
        public static List<HorizBraceWrapper> GetHorizBraceList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<HorizBraceWrapper> horizBraceList = new List<HorizBraceWrapper>();
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                IHorizBraces horizBracesList = story.GetHorizBraces();
                for (int j = 0, cHorzBraces = horizBracesList.GetCount(); j < cHorzBraces; j++) 
                {
                    RAMDATAACCESSLib.IHorizBrace horizBrace = horizBracesList.GetAt(j);
                    // The direct cast throws InvalidCastException when the location is not a 3D
                    // line segment. GetVertBraceList uses as instead.
                    var line = (Api_3_0.IIsmLineSegment3D)horizBrace.GetLocationLine();
                    horizBraceList.Add(new HorizBraceWrapper(rssModel, horizBrace, line));
                }
            }
            return horizBraceList;
        }

        /// <summary>
        /// Keeps horizontal braces whose Story.lUID matches any non-null entry of rssStories, in
        /// full-list order; an empty story list gives an empty result.
        /// </summary>
        public static List<HorizBraceWrapper> GetHorizBraceList(this RAMDATAACCESSLib.IModel rssModel, 
            List<RAMDATAACCESSLib.IStory> rssStories)
        {
            List<HorizBraceWrapper> horizBraceList = rssModel.GetHorizBraceList();
            return
                horizBraceList.FindAll(delegate(HorizBraceWrapper obj)
                {
                    return
                        rssStories.Where(
                            rssStory =>
                            !ReferenceEquals(rssStory, null)).
                            Aggregate(false,
                                        (current, rssStory) =>
                                        current ||
                                        obj.Story.lUID == rssStory.lUID);
                });
        }

        #region Private types

        private delegate void Func<in T1, in T2>(T1 a1, T2 a2);

        #endregion

       
        /// <summary>
        /// Wraps every continuous foundation of every story with its footing polygon and story. No
        /// type filter is applied, unlike the isolated case.
        /// </summary>
        public static List<ContinuousFndWrapper> GetContinuousFndsList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<ContinuousFndWrapper> continuousFndList = new List<ContinuousFndWrapper>();
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                IContinuousFnds continuousFndsList = story.GetContinuousFnds();
                for (int j = 0; j < continuousFndsList.GetCount(); ++j)
                {
                    RAMDATAACCESSLib.IContinuousFnd continuousFnd = continuousFndsList.GetAt(j);
                    Api_3_0.IIsmPoint3D[] footingPolygon = continuousFnd.GetFootingPolygon();
                    continuousFndList.Add(new ContinuousFndWrapper(rssModel, continuousFnd, footingPolygon, story));
                }
            }
            return continuousFndList;
        }

        /// <summary>
        /// Same story filter as the other overloads, applied to continuous foundations.
        /// </summary>
        public static List<ContinuousFndWrapper> GetContinuousFndsList(this RAMDATAACCESSLib.IModel rssModel, List<RAMDATAACCESSLib.IStory> rssStories)
        {
            return
                rssModel.GetContinuousFndsList().FindAll(delegate(ContinuousFndWrapper obj)
                {
                    return
                        rssStories.Where(
                            rssStory =>
                            !ReferenceEquals(rssStory, null)).
                            Aggregate(false,
                                        (current, rssStory) =>
                                        current ||
                                        obj.Story.lUID == rssStory.lUID);
                });
        }

        /// <summary>
        /// Keeps columns whose Story.lUID matches a listed story. Story is read from the wrapper,
        /// which is not given the story in its constructor.
        /// </summary>
        public static List<ColumnWrapper> GetColumnList(this RAMDATAACCESSLib.IModel rssModel, List<RAMDATAACCESSLib.IStory> rssStories)
        {
            return
                rssModel.GetColumnList().FindAll(delegate(ColumnWrapper obj)
                {
                    return
                        rssStories.Where(
                            rssStory =>
                            !ReferenceEquals(rssStory, null)).
                            Aggregate(false,
                                        (current, rssStory) =>
                                        current ||
                                        obj.Story.lUID == rssStory.lUID);
                });
        }

        /// <summary>
        /// Gathers the columns story by story and reads each story's count once. Each wrapper gets
        /// the model, the element and its 3D location line.
        /// </summary>
        public static List<ColumnWrapper> GetColumnList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<ColumnWrapper> columnList = new List<ColumnWrapper>();
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                IColumns columnsList = story.GetColumns();
                for (int j = 0, cColumns = columnsList.GetCount(); j < cColumns; j++)
                {
                    RAMDATAACCESSLib.IColumn column = columnsList.GetAt(j);
                    // The direct cast throws InvalidCastException when the location is not a 3D
                    // line segment.
                    var line = (Api_3_0.IIsmLineSegment3D)column.GetLocationLine();
                    columnList.Add(new ColumnWrapper(rssModel, column, line));
                }
            }
            return columnList;
        }

        /// <summary>
        /// Keeps beams whose Story.lUID matches any non-null listed story, in the order of the
        /// unfiltered list.
        /// </summary>
        public static List<BeamWrapper> GetBeamList(this RAMDATAACCESSLib.IModel rssModel, List<RAMDATAACCESSLib.IStory> rssStories)
        {
            return
                rssModel.GetBeamList().FindAll(delegate(BeamWrapper obj)
                {
                    return
                        rssStories.Where(
                            rssStory =>
                            !ReferenceEquals(rssStory, null)).
                            Aggregate(false,
                                        (current, rssStory) =>
                                        current ||
                                        obj.Story.lUID == rssStory.lUID);
                });
        }

        /// <summary>
        /// Gathers every story's beams with their 3D location lines, as GetColumnList does for
        /// columns.
        /// </summary>
        public static List<BeamWrapper> GetBeamList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<BeamWrapper> beamList = new List<BeamWrapper>();
            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                IBeams beamsList = story.GetBeams();
                for (int j = 0, cBeams = beamsList.GetCount(); j < cBeams; j++)
                {
                    RAMDATAACCESSLib.IBeam beam = beamsList.GetAt(j);
                    Api_3_0.IIsmLineSegment3D line = (Api_3_0.IIsmLineSegment3D)beam.GetLocationLine();
                    beamList.Add(new BeamWrapper(rssModel, beam, line));
                }
            }
            return beamList;
        }

        // Returns a dictionary such that
        //      key -> story id
        //      value -> list of gridsystem ids 
        private static Dictionary<int, List<int>> GetGridSystemIdArray(RAMDATAACCESSLib.IModel rssModel)
        {
            // Every story gets a key even when its floor type lists no grid systems. Each grid id
            // is added only once per story, so a floor type listing 3, 3, 8 gives [3, 8]. The
            // ContainsKey check keeps Add from throwing if two stories report the same lUID.
            Dictionary<int, List<int>> gridSystemsIdList = new Dictionary<int, List<int>>();

            IStories storiesList = rssModel.GetStories();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IStory story = storiesList.GetAt(i);
                RAMDATAACCESSLib.IFloorType floorType = story.GetFloorType();
                RAMDATAACCESSLib.DAArray gridIdArray = floorType.GetGridSystemIDArray();

                if (!gridSystemsIdList.ContainsKey(story.lUID))
                {
                    gridSystemsIdList.Add(story.lUID, new List<int>());
                }
                
                int size = 0;
                gridIdArray.GetSize(ref size);
                for (int j = 0; j < size; ++j)
                {
                    // The array hands values back as object through a ref parameter, so each one
                    // is unboxed to int; a value that is not a boxed int throws
                    // InvalidCastException.
                    object gridSystemIdObj = 0;
                    gridIdArray.GetAt(j, ref gridSystemIdObj);
                    int gridSystemId = (int)gridSystemIdObj;
                    if (!gridSystemsIdList[story.lUID].Contains(gridSystemId))
                    {
                        gridSystemsIdList[story.lUID].Add(gridSystemId);
                    }
                }
            }

            return gridSystemsIdList;
        }

        /// <summary>
        /// Inverts the story-to-grid map: it returns, through rssModel.GetStory, every story whose
        /// grid id list contains gridSystemId. With the map {10: [3, 8], 11: [8]}, grid 8 gives
        /// stories 10 and 11 and grid 3 gives story 10 only. A grid that no story uses gives an
        /// empty list.
        /// </summary>
        private static List<RAMDATAACCESSLib.IStory> GetStoryListForGridSystem(
            RAMDATAACCESSLib.IModel rssModel, Dictionary<int, List<int>> gridSystemsIdList, int gridSystemId)
        {
            List<RAMDATAACCESSLib.IStory> storyList = gridSystemsIdList
                    .Keys.Select(key => new { key, idList = gridSystemsIdList[key] })
                    .Where(a => a.idList.Contains(gridSystemId))
                    .Select(a => rssModel.GetStory(a.key)).ToList();
            return storyList;
        }

        public static List<GridSystemWrapper> GetGridSystemsList(this RAMDATAACCESSLib.IModel rssModel)
        {
            // The story-to-grid map is built once before the loop, so each grid system only does a
            // lookup and does not walk the stories again.
            Dictionary<int, List<int>> gridSystemsIdList = GetGridSystemIdArray(rssModel);
            List<GridSystemWrapper> gridSystemsList = new List<GridSystemWrapper>();

            RAMDATAACCESSLib.IGridSystems gridSystemList = rssModel.GetGridSystems();
            for (int i = 0; i < gridSystemList.GetCount(); ++i)
            {
                RAMDATAACCESSLib.IGridSystem gridSystems = gridSystemList.GetAt(i);
                List<RAMDATAACCESSLib.IStory> storyList = GetStoryListForGridSystem(rssModel, gridSystemsIdList, gridSystems.lUID);
                // Every grid system in the model is wrapped, including grids with an empty story
                // list.
                gridSystemsList.Add(new GridSystemWrapper(rssModel, storyList, gridSystems));
            }
            return gridSystemsList;
        }

        /// <summary>
        /// Collects the wall panels of all wall design groups in group order. Only panels holding
        /// at least one wall are kept, and they are returned as raw panel interfaces, not wrappers.
        /// </summary>
        public static List<IWallPanel> GetWallPanelsList(this RAMDATAACCESSLib.IModel rssModel)
        {
            List<RAMDATAACCESSLib.IWallPanel> wallPanelsList = new List<IWallPanel>();
            RAMDATAACCESSLib.IWallDesignGroups groupsList = rssModel.GetWallDesignGroups();
            for (int i = 0; i < groupsList.GetCount(); ++i)
            {
                IWallDesignGroup group = groupsList.GetAt(i);
                IWallPanels panelsList = group.GetWallPanels();
                for (int j = 0; j < panelsList.GetCount(); ++j)
                {
                    RAMDATAACCESSLib.IWallPanel panel = panelsList.GetAt(j);
                    // Checking if the panel contains a wall
                    if (panel.GetWalls().GetCount() > 0)
                    {
                        wallPanelsList.Add(panel);
                    }
                }
            }
            return wallPanelsList;
        }

        // Returns a dictionary such that
        //      key -> story id
        //      value -> list of walls
        public static Dictionary<int, List<WallWrapper>> GetWallListGroupedByStories(this RAMDATAACCESSLib.IModel rssModel)
        {
            // Keys appear in the order stories are first met in GetWallList, and each list keeps
            // that order. Stories with no kept wall get no key, so callers must check ContainsKey.
            Dictionary<int, List<WallWrapper>> wallsMapStories = new Dictionary<int, List<WallWrapper>>();
            foreach (WallWrapper wall in rssModel.GetWallList())
            {
                if (!wallsMapStories.ContainsKey(wall.Story.lUID))
                {
                    wallsMapStories.Add(wall.Story.lUID, new List<WallWrapper>());
                }
                wallsMapStories[wall.Story.lUID].Add(wall);
            }
            return wallsMapStories;
        }

        // Returns a dictionary such that
        //      key -> story id
        //      value -> list of columns
        public static Dictionary<int, List<ColumnWrapper>> GetColumnListGroupedByStories(this RAMDATAACCESSLib.IModel rssModel)
        {
            // Stories without columns get no key, which is why FindWallBreakPoints checks
            // ContainsKey before it reads the map.
            Dictionary<int, List<ColumnWrapper>> columnsMapStories = new Dictionary<int, List<ColumnWrapper>>();
            foreach (ColumnWrapper column in rssModel.GetColumnList())
            {
                if (!columnsMapStories.ContainsKey(column.Story.lUID))
                {
                    columnsMapStories.Add(column.Story.lUID, new List<ColumnWrapper>());
                }
                columnsMapStories[column.Story.lUID].Add(column);
            }
            return columnsMapStories;
        }

        // Calculate the breakpoints of all the wals on the same story.
        public static Dictionary<object, List<double>> FindWallBreakPoints(this RAMDATAACCESSLib.IModel rssModel)
        {
            // Store the walls grouped by stories
            Dictionary<int, List<WallWrapper>> storiesWalls = rssModel.GetWallListGroupedByStories();

            // Store the columns grouped by stories
            Dictionary<int, List<ColumnWrapper>> storiesColumns = rssModel.GetColumnListGroupedByStories();

            // Breaks are keyed by the wall wrapper object. A wall with no break gets no entry, so
            // callers must check for a missing key, not for an empty list.
            var breakPoints = new Dictionary<object, List<double>>();

            // Creates a wall's list on first use and skips a value that is within DoubleEqualsTiny
            // of one already stored. A spot found from both walls of a pair, or from both a column
            // and a wall, is therefore stored only once.
            Action<object, double> addBreak = ((wall, value) =>
            {
                if (!breakPoints.ContainsKey(wall))
                {
                    breakPoints.Add(wall, new List<double>());
                }
                if (!breakPoints[wall].Exists(x => MathUtils.DoubleEqualsTiny(x, value)))
                {
                    breakPoints[wall].Add(value);
                }
            });

            // Only walls and columns on the same story are compared, so a column or a wall on
            // another story never breaks a wall.
            foreach (var storyWalls in storiesWalls)
            {
                int storyId = storyWalls.Key;
                var wals = storyWalls.Value;
                // A story without columns uses an empty list, so its wall-to-wall intersections
                // are still checked.
                List<ColumnWrapper> cols = new List<ColumnWrapper>();
                if (storiesColumns.ContainsKey(storyId))
                {
                    cols = storiesColumns[storyId];
                }

                foreach (WallWrapper wall in wals)
                {
                    // Both the column test and the intersection test work on the wall's 2D
                    // location line in plan; heights are ignored.
                    Api_3_0.IIsmLineSegment2D line = wall.Element.GetLocation2D();
                    var min = GeometryUtils.ToPoint3D(GeometryUtils.ToPoint2D(line.StartPoint));

                    // Calculate column breaks
                    foreach (ColumnWrapper col in cols)
                    {
                        if (!col.IsVertical)
                        {
                            continue;
                        }

                        // Column position
                        Api_3_0.IIsmPoint2D point2D = GeometryUtils.ToPoint2D(col.StartPoint());

                        // Distance to the wall
                        double distance = line.DistanceFromSegment(point2D);
                        // A column counts only when its plan position lies within 0.0001 of the
                        // wall line. Its break spot is Length times its ratio along the line, so a
                        // wall 20 long with the column at ratio 0.25 gets a break at 5.
                        if (Math.Abs(distance) > 0.0001)
                        {
                            continue;
                        }

                        // Calculate the distance in the wall
                        double breakSpot = line.Length * line.Ratio(point2D);

                        // Check if the column is inside the Segment and is not close of any wall end
                        if (GeometryUtils.IsInsideOfLineSegment(line, breakSpot, 10.0))
                        {
                            addBreak(wall, breakSpot);
                        }
                    }

                    // Calculate walls breaks

                    // Check intersections points with other walls
                    foreach (WallWrapper otherWall in wals)
                    {
                        // Skip the same wall
                        if (ReferenceEquals(otherWall, wall))
                        {
                            // Comparison is by reference, so a wall is never intersected with
                            // itself, even if another wrapper has equal geometry.
                            continue;
                        }

                        // Calculate intersection point
                        Api_3_0.IIsmLineSegment2D otherline = otherWall.Element.GetLocation2D();
                        // IntersectionPoints gives the crossing as a parameter along each line,
                        // [0] for this wall and [1] for the other. Both must lie in [0, 1] for the
                        // crossing to fall on both segments; a pair like 0.5 and 1.2 is skipped.
                        double[] interPoints = GeometryUtils.IntersectionPoints(line, otherline);

                        // No intersecion point
                        if (interPoints[0] < 0.0 || interPoints[0] > 1.0 ||
                            interPoints[1] < 0.0 || interPoints[1] > 1.0)
                        {
                            continue;
                        }

                        // Calculate the break spot
                        double thisBreak = line.Length * interPoints[0];
                        // Each parameter becomes a distance from that wall's start: lengths 30 and
                        // 12 with parameters 0.5 and 0.25 give 15 and 3. Each pair of walls is
                        // visited twice, in both orders, and addBreak drops the repeated values.
                        double otherBreak = otherline.Length * interPoints[1];

                        // Check if the intersection point is inside of Segment and is not close of any wall end
                        if (GeometryUtils.IsInsideOfLineSegment(line, thisBreak, 10.0))
                        {
                            addBreak(wall, thisBreak);
                        }

                        // Check if the intersection point is inside of Segment and is not close of any wall end
                        if (GeometryUtils.IsInsideOfLineSegment(otherline, otherBreak, 10.0))
                        {
                            addBreak(otherWall, otherBreak);
                        }
                    }
                }
            }

            // Order break points
            foreach (var pair in breakPoints)
            {
                // Sorting happens only after every story is done, because later walls can still
                // add breaks to earlier walls; the values then run from the wall start toward its
                // end.
                pair.Value.Sort();
            }

            return breakPoints;
        }

        /// <summary>
        /// Returns the story labels in model story order, with no dedupe.
        /// </summary>
        public static List<string> GetStoryNamesList(this RAMDATAACCESSLib.IModel rssModel)
        {
            IStories storiesList = rssModel.GetStories();
            var storyList = new List<string>();
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                IStory story = storiesList.GetAt(i);
                storyList.Add(story.strLabel);
            }
            return storyList;
        }

        /// <summary>
        /// Builds story entries with a running index. When baseStoryId is not null, a "Base" entry
        /// at elevation 0.0 takes index 0 and the model stories follow from 1; for three stories
        /// the indices are 0 to 3. When it is null, the model stories start at 0.
        /// </summary>
        public static List<StoryElement> GetStoryList(this RAMDATAACCESSLib.IModel rssModel, string baseStoryId)
        {
            var storyList = new List<StoryElement>();
            IStories storiesList = rssModel.GetStories();

            int count = 0;
            if (!ReferenceEquals(null, baseStoryId))
            {
                storyList.Add(new StoryElement("Base", 0.0, baseStoryId, count));
                count++;
            }

            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                IStory story = storiesList.GetAt(i);
                storyList.Add(new StoryElement(story.strLabel, story.dElevation, story.GetIsmId(), count));
                ++count;
            }
            return storyList;
        }

        /// <summary>
        /// Scans all stories for the smallest absolute difference between elevation and z. The
        /// strict &lt; keeps the earliest story on a tie: elevations 0, 12 and 24 with z 18 give
        /// distances 18, 6 and 6, so index 1 wins. With no stories, null is returned.
        /// </summary>
        public static IStory GetClosestStory(this RAMDATAACCESSLib.IModel rssModel, double z)
        {
            IStories storiesList = rssModel.GetStories();
            double minDistance = Double.MaxValue;
            int minIndex = -1;
            for (int i = 0; i < storiesList.GetCount(); ++i)
            {
                IStory story = storiesList.GetAt(i);
                double distance = Math.Abs(story.dElevation - z);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    minIndex = i;
                }
            }
            if (minIndex != -1)
            {
                // The winning story is fetched again by index, since only its index was kept
                // during the scan.
                return storiesList.GetAt(minIndex);
            }
            return null;
        }
        /// <summary>
        /// Get the closest story index to a given Z value
        /// </summary>
        /// <param name="z">The Z value in foots</param>
        /// <param name="rssModel">The RSS model</param>
        /// <returns></returns>
        public static int GetClosestStoryIndex(this RAMDATAACCESSLib.IModel rssModel, double z)
        {
            // The index is found again through the lUID overload, which reads the story list
            // again. The result is -1 when the model has no stories or the lUID cannot be found.
            IStory closestStory = rssModel.GetClosestStory(z);
            if (!ReferenceEquals(null, closestStory))
            {
                // Find its index on the Story list
                return rssModel.GetStoryIndex(closestStory.lUID);
            }
            return -1;
        }

        /// <summary>
        /// Gets the index of an Story on the story list
        /// </summary>
        /// <param name="rssModel">The RSS model</param>
        /// <param name="ismId">The unique Id of the Story</param>
        /// <returns>the index of an Story on the story list and -1 if it is not found</returns>
        public static int GetStoryIndex(this RAMDATAACCESSLib.IModel rssModel, string ismId)
        {
            // A null model or a null or empty id returns -1 before the story list is read.
            if (ReferenceEquals(null, rssModel) || string.IsNullOrEmpty(ismId))
            {
                return -1;
            }

            IStories storiesList = rssModel.GetStories();
            // Compare each Story to find the one that is equal to ismId
            for (int storyIdx = 0; storyIdx < storiesList.GetCount(); ++storyIdx)
            {
                IStory story = storiesList.GetAt(storyIdx);
                string storyIsmId = story.GetIsmId();
                // Stories without an IsmId are skipped. The comparison ignores case using the
                // invariant culture, so "ABC" matches "abc", and the first matching story wins.
                if (!string.IsNullOrEmpty(storyIsmId) &&
                    storyIsmId.Equals(ismId, StringComparison.InvariantCultureIgnoreCase))
                {
                    return storyIdx;
                }
            }

            return -1;
        }
        /// <summary>
        /// Gets the index of an Story on the story list
        /// </summary>
        /// <param name="rssModel">The RSS model</param>
        /// <param name="lUID">The unique id of the Story</param>
        /// <returns>the index of an Story on the story list and -1 if it is not found</returns>
        public static int GetStoryIndex(this RAMDATAACCESSLib.IModel rssModel, int lUID)
        {
            // Only a null model is rejected here; any int, including -1, is searched for in the
            // story list.
            if (ReferenceEquals(null, rssModel))
            {
                return -1;
            }

            IStories storiesList = rssModel.GetStories();
            // Compare each Story to find the one that is equal to lUID
            for (int storyIdx = 0; storyIdx < storiesList.GetCount(); ++storyIdx)
            {
                IStory story = storiesList.GetAt(storyIdx);
                // The first story whose lUID matches wins, and -1 means no match.
                if (story.lUID == lUID)
                {
                    return storyIdx;
                }
            }

            return -1;
        }

        #region Helpers

        // Filters a generic
        public static List<T> FindWrappedObjectById<T>(List<T> objList, string ismId) where T : IIsmId
        {
            // FindAll returns a new list, so the caller's list is not changed; the parameter is
            // only reassigned. When ismId is null or empty, the predicate is false for every item,
            // and the result is empty.
            objList = objList.FindAll(delegate(T obj)
            {
                return !string.IsNullOrEmpty(ismId) && obj.IsmId.Equals(ismId, StringComparison.InvariantCultureIgnoreCase);
            });
            return objList;
        }

        #endregion
    }
}
