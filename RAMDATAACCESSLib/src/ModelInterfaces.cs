/*
 * IModel is the root object. It hands out stories, floor types, grid systems, section, slab and
 * deck property collections, design criteria, and single members or properties looked up by uid.
 * Each story gives its floor type and its own beams, columns, braces, walls and footings. The
 * floor type gives layout members, slab edges and openings, decks, load sets and grid system ids.
 * A typical read goes model, then stories, then each story, then its floor type, then that floor
 * type's layout or load collections. Declaration order fixes each member's call slot.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: model.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("062014E6-E2FE-41FF-BB13-77C3F0B59D48"), TypeLibType((short)4160)]
    public interface IModel
    {
        EUnits eDisplayUnits { get; set; }
        SCoordinate sOrigin { get; set; }
        IStories GetStories();
        IWall GetWall(int uid);
        ISteelCriteria GetSteelCriteria();
        IVerticalBraces GetVerticalBraces();
        IConcSectProps GetConcreteSectionProps();
        IOtherSectProps GetOtherSectionProps();
        IConcreteCriteria GetConcreteCriteria();
        INonCompDeckProps GetNonCompDeckProps();
        IConcSlabProps GetConcreteSlabProps();
        /// <summary>
        /// GetStory and the other Get… (uid) methods take the value of an object's lUID, while the
        /// collections' GetAt take a position, and the two are not interchangeable.
        /// </summary>
        IStory GetStory(int uid);
        IGridSystems GetGridSystems();
        IWallDesignGroups GetWallDesignGroups();
        /// <summary>
        /// The table name is a plain string, so a misspelt name is not caught at compile time.
        /// </summary>
        ITable GetGenericTable(string tableName);
        ILayoutWall GetLayoutWall(int uid);
        IOtherMaterial GetOtherMaterial(int uid);
        IConcreteMaterial GetConcreteMaterial(int uid);
        ISteelMaterial GetSteelMaterial(int uid);
        IConcSectProp GetConcreteSectionProp(int uid);
        IIsolatedFnd GetIsolatedFnd(int uid);
        IColumn GetColumn(int uid);
        ILayoutColumn GetLayoutColumn(int uid);
        ILayoutHorizBrace GetLayoutHorizBrace(int uid);
        ILayoutBeam GetLayoutBeam(int uid);
        ISurfaceLoadPropertySets GetSurfaceLoadPropertySets();
        ILayoutContinuousFnd GetLayoutContinuousFnd(int uid);
        ILayoutIsolatedFnd GetLayoutIsolatedFnd(int uid);
        ICompDeckProp GetCompositeDeckProp(int uid);
        IConcSlabProp GetConcreteSlabProp(int uid);
        INonCompDeckProp GetNonCompDeckProp(int uid);
        ILineLoadPropertySets GetLineLoadPropertySets();
        IPointLoadPropertySets GetPointLoadPropertySets();
        IOtherSectProp GetOtherSectionProp(int uid);
        ICompDeckProps GetCompositeDeckProps();
        IFloorTypes GetFloorTypes();
        IBeam GetBeam(int uid);
        IHorizBrace GetHorizBrace(int uid);
        IContinuousFnd GetContinuousFnd(int uid);
        IDeck GetDeck(int uid);
    }

    [ComImport, Guid("8B13A923-7E56-4B37-B898-D2CF2A412C5E"), TypeLibType((short)4160)]
    public interface IStories
    {
        /// <summary>
        /// filter has a default, so callers may write GetPropertyDefinitions(). As with every C#
        /// optional parameter, the default value is compiled into each call site.
        /// </summary>
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IStory GetAt(int i);
        /// <summary>
        /// floorTypeUid is taken from an existing IFloorType's lUID and is passed together with the
        /// new story's name and height.
        /// </summary>
        IStory Add(int floorTypeUid, string name, double storyHeight);
        void Delete(int uid);
    }

    [ComImport, Guid("D2FE00F0-C9FC-4EAB-A832-0AAFDE48B6A2"), TypeLibType((short)4160)]
    public interface IStory
    {
        int lUID { get; }
        string strLabel { get; set; }
        /// <summary>
        /// dElevation and lLevel are read-only here; of the story's height values, only dFlrHeight
        /// has a setter.
        /// </summary>
        double dElevation { get; }
        int lLevel { get; }
        double dFlrHeight { get; set; }
        IProperty GetProperty(string name);
        void IsolateFloorType();
        IFloorType GetFloorType();
        IBeams GetBeams();
        IColumns GetColumns();
        IHorizBraces GetHorizBraces();
        IWalls GetWalls();
        IContinuousFnds GetContinuousFnds();
        IIsolatedFnds GetIsolatedFnds();
        double GetZForPoint(double x, double y);
    }

    [ComImport, Guid("2521AADF-C8FE-45B0-924D-725E0C752DAD"), TypeLibType((short)4160)]
    public interface IFloorTypes
    {
        int GetCount();
        IFloorType GetAt(int i);
        IFloorType Add(string name2);
    }

    [ComImport, Guid("F627BBD2-AD62-4427-A8D5-BA67C3AB8E73"), TypeLibType((short)4160)]
    public interface IFloorType
    {
        string strLabel { get; }
        int lUID { get; }
        ISlabEdges GetAllSlabEdges();
        /// <summary>
        /// GetAllSlabOpenings returns the same ISlabEdges type as GetAllSlabEdges, while
        /// GetSlabOpenings returns ISlabOpenings, so the two opening calls cannot be swapped for
        /// each other in typed code.
        /// </summary>
        ISlabEdges GetAllSlabOpenings();
        IDecks GetDecks();
        ILineLoadSets GetLineLoadSets();
        IPointLoadSets GetPointLoadSets();
        /// <summary>
        /// The collection comes back through a ref argument rather than a return value. Callers
        /// declare an ISurfaceLoadSets variable, assign it first (null satisfies definite
        /// assignment) and read it after the call.
        /// </summary>
        void GetSurfaceLoadSets(ref ISurfaceLoadSets surfaceLoadSets);
        /// <summary>
        /// Grid system ids are read here and written through SetGridSystemIDArray, and both calls
        /// pass the whole DAArray.
        /// </summary>
        DAArray GetGridSystemIDArray();
        ILayoutWalls GetLayoutWalls();
        ILayoutColumns GetLayoutColumns();
        ILayoutHorizBraces GetLayoutHorizBraces();
        ILayoutBeams GetLayoutBeams();
        ILayoutContinuousFnds GetLayoutContinuousFnds();
        ILayoutIsolatedFnds GetLayoutIsolatedFnds();
        ISlabOpenings GetSlabOpenings();
        ISlabPerimeters GetSlabPerimeters();
        void SetGridSystemIDArray(DAArray rssGridIdArray);
    }
}
