/*
 * Wall openings belong to a story wall and are reached through IWall.GetRawOpenings. Each one is
 * placed by a reference corner, horizontal and vertical distances, and a width and height, and its
 * vertices are returned as points. Beam web openings come from a collection reached through
 * ILayoutBeam.GetWebOpenings and are then positioned within the web. The wall-opening collection
 * supports count, position access, uid lookup, add and delete, while the web-opening collection
 * supports only add.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: openings.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B5AF4699-E348-487A-8F2F-A1D34A9DAAD3"), TypeLibType((short)4160)]
    public interface IRawWallOpenings
    {
        int GetCount();
        IRawWallOpening GetAt(int idx);
        /// <summary>
        /// The corner comes first. The same corner, offsets and size stay settable afterwards
        /// through the returned opening.
        /// </summary>
        IRawWallOpening Add(EDA_MEMBER_LOC corner, double horizontal, double vertical, double width, double height);
        void Delete(int uid);
        IRawWallOpening Get(int uid);
    }

    [ComImport, Guid("DC271704-AE9F-470B-B512-02C25AF6F386"), TypeLibType((short)4160)]
    public interface IRawWallOpening
    {
        int lUID { get; }
        EDA_MEMBER_LOC eWallRefCorner { get; set; }
        double dHorizontalLoc { get; set; }
        double dVerticalLoc { get; set; }
        double dOpeningWidth { get; set; }
        double dOpeningHeight { get; set; }
        IPoints GetOpeningVertices();
    }

    [ComImport, Guid("CDDF5254-4EA0-4CD2-ABB5-ABB3E6827B6F"), TypeLibType((short)4160)]
    public interface ILWebOpening
    {
        /// <summary>
        /// Add takes a relative horizontal distance, a shape, a height and a width. The returned
        /// opening's ePositionInWeb and dDistFromTop can then be set.
        /// </summary>
        IWebOpening Add(double relativeHorDist, EWebOpenShape shape, double dHeight, double dWidth);
    }

    [ComImport, Guid("DBD7E3A1-D9A4-4199-91EF-7E356BAD35E2"), TypeLibType((short)4160)]
    public interface IWebOpening
    {
        EWebOpenPosition ePositionInWeb { get; set; }
        double dDistFromTop { get; set; }
    }
}
