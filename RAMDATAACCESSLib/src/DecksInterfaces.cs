/*
 * Declares the slab side of the data-access API as COM interfaces bound by their GUIDs. It covers
 * the deck collection, each deck's outline points and final per-story polygons, and three property
 * tables for composite, noncomposite and concrete slabs. A deck names its property through
 * lPropID, and eDeckPropType tells which of the three tables that id belongs to. Collections are
 * walked with GetCount and GetAt.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: slabs.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("58C17B27-C21B-476E-B16B-9C5837C892A3"), TypeLibType((short)4160)]
    public interface IDecks
    {
        int GetCount();
        IDeck GetAt(int j);
        /// <summary>
        /// Delete's argument is named as a uid, not a position like GetAt's index.
        /// </summary>
        void Delete(int uid);
        IDeck AddDropCap(int propId, int numPoints, int columnId);
        IDeck Add(int propId, int numPoints);
    }

    [ComImport, Guid("732B4781-E3B7-41A6-981E-020E519E9573"), TypeLibType((short)4160)]
    public interface IDeck
    {
        int lPropID { get; }
        int lUID { get; }
        /// <summary>
        /// This is an int flag, not a bool, in the COM style, so test it against zero.
        /// </summary>
        int bDropCap { get; }
        /// <summary>
        /// Selects which property table (composite, concrete or noncomposite) holds the id in
        /// lPropID.
        /// </summary>
        EDeckType eDeckPropType { get; }
        double dAngle { get; set; }
        ESlabActions eSlabAction { get; set; }
        IPoints GetPoints();
        /// <summary>
        /// Final diaphragms and polygons are counted per story, so the same storyId goes to the
        /// count and to GetFinalPolygon.
        /// </summary>
        int GetNumFinalDiaphragms(int storyId);
        int GetNumFinalPolygons(int storyId);
        IPoints GetFinalPolygon(int storyId, int i);
        void SetPoints(IPoints rssPoints);
    }

    [ComImport, Guid("0C01FD2E-2012-4402-8542-D2EE4F31E479"), TypeLibType((short)4160)]
    public interface IPoints
    {
        int GetCount();
        IPoint GetAt(int j);
        void Delete(int uid);
        void Add2(double x, double y, double z);
    }

    [ComImport, Guid("3346F11D-D0D3-40AE-9A0B-4FAAE42AA9FE"), TypeLibType((short)4160)]
    public interface IPoint
    {
        /// <summary>
        /// Fills a caller-supplied SCoordinate through ref instead of returning one, so pass an
        /// existing struct.
        /// </summary>
        void GetCoordinate(ref SCoordinate coord);
    }

    [ComImport, Guid("BF47C083-488E-4CE1-AA74-3B6BAD434086"), TypeLibType((short)4160)]
    public interface ICompDeckProps
    {
        int GetCount();
        ICompDeckProp GetAt(int i);
        /// <summary>
        /// Adding a property takes only the deck type and two depths; concrete strength, unit
        /// weight and label are set afterwards through their settable properties.
        /// </summary>
        ICompDeckProp Add(string deckType, double thickness, double ribHeight);
    }

    [ComImport, Guid("B3D1F5E8-7D9F-4270-A48E-7D5B3AA42C01"), TypeLibType((short)4160)]
    public interface ICompDeckProp
    {
        double dFpc { get; set; }
        double dUnitWeight { get; set; }
        double dThickAboveFlutes { get; }
        string strDeckType { get; }
        string strLabel { get; set; }
        int lUID { get; }
    }

    [ComImport, Guid("BF5CCCE1-0430-4498-BD41-803EFB3D2DAB"), TypeLibType((short)4160)]
    public interface INonCompDeckProps
    {
        int GetCount();
        INonCompDeckProp GetAt(int i);
        INonCompDeckProp Add(string label);
    }

    [ComImport, Guid("BEA5630F-195E-45FF-AC7B-480476DC53A0"), TypeLibType((short)4160)]
    public interface INonCompDeckProp
    {
        string strLabel { get; }
        double dPoissonsRatio { get; }
        double dElasticModulus { get; }
        double dEffectiveThickness { get; set; }
        int lUID { get; }
        double dSelfWeight { get; }
    }

    [ComImport, Guid("B0F47D38-6108-4DEE-A7EF-E4FBEC49EA95"), TypeLibType((short)4160)]
    public interface IConcSlabProps
    {
        int GetCount();
        IConcSlabProp GetAt(int i);
        IConcSlabProp Add(string label, double thickness, double ribHeight);
    }

    [ComImport, Guid("DDDCA440-331A-4DD0-A70C-6F07E095528F"), TypeLibType((short)4160)]
    public interface IConcSlabProp
    {
        string strLabel { get; }
        double dFpc { get; set; }
        double dElasticModulus { get; set; }
        double dPoissonsRatio { get; set; }
        double dUnitWeight { get; set; }
        double dThickness { get; }
        double dSelfWeight { get; set; }
        /// <summary>
        /// Int flag, like bDropCap on decks.
        /// </summary>
        int bUseElasticModulus { get; set; }
        int lUID { get; }
    }
}
