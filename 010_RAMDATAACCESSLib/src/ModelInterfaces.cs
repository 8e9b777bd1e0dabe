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
        IWall GetWall(int wallRssId);
        ISteelCriteria GetSteelCriteria();
        IVerticalBraces GetVerticalBraces();
        IConcSectProps GetConcreteSectionProps();
        IOtherSectProps GetOtherSectionProps();
        IConcreteCriteria GetConcreteCriteria();
        INonCompDeckProps GetNonCompDeckProps();
        IConcSlabProps GetConcreteSlabProps();
        IStory GetStory(int p0);
        IGridSystems GetGridSystems();
        IWallDesignGroups GetWallDesignGroups();
        ITable GetGenericTable(string tableName);
        ILayoutWall GetLayoutWall(int p0);
        IOtherMaterial GetOtherMaterial(int p0);
        IConcreteMaterial GetConcreteMaterial(int p0);
        ISteelMaterial GetSteelMaterial(int p0);
        IConcSectProp GetConcreteSectionProp(int p0);
        IIsolatedFnd GetIsolatedFnd(int numVert);
        IColumn GetColumn(int p0);
        ILayoutColumn GetLayoutColumn(int p0);
        ILayoutHorizBrace GetLayoutHorizBrace(int p0);
        ILayoutBeam GetLayoutBeam(int p0);
        ISurfaceLoadPropertySets GetSurfaceLoadPropertySets();
        ILayoutContinuousFnd GetLayoutContinuousFnd(int p0);
        ILayoutIsolatedFnd GetLayoutIsolatedFnd(int p0);
        ICompDeckProp GetCompositeDeckProp(int p0);
        IConcSlabProp GetConcreteSlabProp(int p0);
        INonCompDeckProp GetNonCompDeckProp(int p0);
        ILineLoadPropertySets GetLineLoadPropertySets();
        IPointLoadPropertySets GetPointLoadPropertySets();
        IOtherSectProp GetOtherSectionProp(int p0);
        ICompDeckProps GetCompositeDeckProps();
        IFloorTypes GetFloorTypes();
        IBeam GetBeam(int p0);
        IHorizBrace GetHorizBrace(int p0);
        IContinuousFnd GetContinuousFnd(int p0);
        IDeck GetDeck(int lUID);
    }

    [ComImport, Guid("8B13A923-7E56-4B37-B898-D2CF2A412C5E"), TypeLibType((short)4160)]
    public interface IStories
    {
        IPropertyDefinitions GetPropertyDefinitions(string p0 = "");
        int GetCount();
        IStory GetAt(int i);
        IStory Add(int p0, string name, double storyHeight);
        void Delete(int p0);
    }

    [ComImport, Guid("D2FE00F0-C9FC-4EAB-A832-0AAFDE48B6A2"), TypeLibType((short)4160)]
    public interface IStory
    {
        int lUID { get; }
        string strLabel { get; set; }
        double dElevation { get; }
        int lLevel { get; }
        double dFlrHeight { get; set; }
        IProperty GetProperty(string p0);
        void IsolateFloorType();
        IFloorType GetFloorType();
        IBeams GetBeams();
        IColumns GetColumns();
        IHorizBraces GetHorizBraces();
        IWalls GetWalls();
        IContinuousFnds GetContinuousFnds();
        IIsolatedFnds GetIsolatedFnds();
        double GetZForPoint(double p0, double p1);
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
        ISlabEdges GetAllSlabOpenings();
        IDecks GetDecks();
        ILineLoadSets GetLineLoadSets();
        IPointLoadSets GetPointLoadSets();
        void GetSurfaceLoadSets(ref ISurfaceLoadSets surfaceLoadSets);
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
