/*
 * COM interface declarations for reading wall design results and wall reinforcement from the
 * data-access API. Navigation is strictly top-down: a design group yields wall panels and coupling
 * beams. A wall panel yields reinforcement zones, walls and bar layouts. A bar layout yields bar
 * sets plus horizontal and vertical bar patterns, and a bar set yields individual bar placements
 * with start and end points. Every collection is read through a GetCount/GetAt pair, and members
 * bind to native method slots in declaration order, so their order must be kept.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: wall design and wall rebar.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D1B8E5D4-2118-4BAB-A28E-8A118B7E9452"), TypeLibType((short)4160)]
    public interface IWallDesignGroups
    {
        int GetCount();
        IWallDesignGroup GetAt(int i);
    }

    [ComImport, Guid("420E57A4-F87A-4F0E-AEB1-17D37C21CD8B"), TypeLibType((short)4160)]
    public interface IWallDesignGroup
    {
        /// <summary>
        /// Each group exposes two separate collections, one for panels and one for coupling beams.
        /// Code that walks a group therefore reads both to see all of its design data.
        /// </summary>
        IWallPanels GetWallPanels();
        ICouplingBeams GetCouplingBeams();
    }

    [ComImport, Guid("49889CD0-E92B-4A3A-BA51-F9BDD996AF29"), TypeLibType((short)4160)]
    public interface IWallPanels
    {
        int GetCount();
        IWallPanel GetAt(int j);
    }

    [ComImport, Guid("B7674340-09B4-46BE-9BC3-863C3E1126C9"), TypeLibType((short)4160)]
    public interface IWallPanel
    {
        /// <summary>
        /// The three collections reached from a panel are independent views of the panel's
        /// reinforcement: summary zones, the walls, and detailed bar layouts.
        /// </summary>
        IWallPanelReinfZones GetWallPanelReinfZones();
        IWalls GetWalls();
        IWallBarLayouts GetWallBarLayouts();
    }

    [ComImport, Guid("208B4C4D-87E8-44FF-98F0-86E78EFFF190"), TypeLibType((short)4160)]
    public interface IWallPanelReinfZones
    {
        int GetCount();
        IWallPanelReinfZone GetAt(int i);
    }

    [ComImport, Guid("135C960B-82D0-4EEE-B4CD-184575524997"), TypeLibType((short)4160)]
    public interface IWallPanelReinfZone
    {
        /// <summary>
        /// Zone data arrives as read-only properties; bar size is a string here, while coupling
        /// beams report bar sizes as ints.
        /// </summary>
        double dBarSpacing { get; }
        string strBarSize { get; }
        double dStartOffset { get; }
        int lNumCurtains { get; }
        /// <summary>
        /// The boundary setting comes back as the EBoundaryFlags enum rather than as a raw int.
        /// </summary>
        EBoundaryFlags eBoundary { get; }
    }

    [ComImport, Guid("AE070B1E-5924-4BC4-9CA0-04E25B9D7117"), TypeLibType((short)4160)]
    public interface IWallBarLayouts
    {
        int GetCount();
        IWallBarLayout GetAt(int barLayoutIndex);
    }

    [ComImport, Guid("6A601F30-5E34-47A3-A53C-EE06DB863EAF"), TypeLibType((short)4160)]
    public interface IWallBarLayout
    {
        /// <summary>
        /// Bar sets lead down to actual placements, while the two patterns give only a spacing
        /// each.
        /// </summary>
        IWallBarSets GetWallBarSets();
        IWallBarPattern GetHorizBarPattern();
        IWallBarPattern GetVertBarPattern();
    }

    [ComImport, Guid("90C2960C-F92A-40E2-8401-1E4598AD74FB"), TypeLibType((short)4160)]
    public interface IWallBarPattern
    {
        double dSpacing { get; }
    }

    [ComImport, Guid("291962BE-E5D9-4A31-AF2E-AA2AD130906D"), TypeLibType((short)4160)]
    public interface IWallBarSets
    {
        int GetCount();
        IWallBarSet GetAt(int i);
    }

    [ComImport, Guid("7456E3C3-94D6-43A9-A199-E2BD148E2A0E"), TypeLibType((short)4160)]
    public interface IWallBarSet
    {
        IWallBarPlacements GetWallBarPlacements();
    }

    [ComImport, Guid("D6AFAC80-A87C-463F-B25C-69DCC0F8FD09"), TypeLibType((short)4160)]
    public interface IWallBarPlacements
    {
        int GetCount();
        IWallBarPlacement GetAt(int uid);
    }

    [ComImport, Guid("BA4D9679-0174-444E-9DF9-D89911DE2725"), TypeLibType((short)4160)]
    public interface IWallBarPlacement
    {
        string strBarName { get; }
        double dDiameter { get; }
        int lNumCurtains { get; }
        /// <summary>
        /// Each endpoint comes back by value as the sequential-layout SCoordinate struct, with x, y
        /// and z as doubles.
        /// </summary>
        SCoordinate sCoordinateStart { get; }
        SCoordinate sCoordinateEnd { get; }
    }

    [ComImport, Guid("48FB9574-9056-490F-B37B-89F4910DAEB2"), TypeLibType((short)4160)]
    public interface ICouplingBeams
    {
        int GetCount();
        ICouplingBeam GetAt(int j);
    }

    [ComImport, Guid("0ACCF616-8652-4ED7-9708-A4CB4FC8CC59"), TypeLibType((short)4160)]
    public interface ICouplingBeam
    {
        /// <summary>
        /// An int used as a flag, following the b-prefix convention of the other int booleans in
        /// this API.
        /// </summary>
        int bUseUniformLayout { get; }
        int lNumTopLongBarRows { get; }
        double dTopLongRowSpacing { get; }
        int lNumBotLongBarRows { get; }
        double dBotLongRowSpacing { get; }
        int lNumLayers { get; }
        /// <summary>
        /// Bar sizes on coupling beams are ints, unlike the string bar size on wall reinforcement
        /// zones.
        /// </summary>
        int lLongBarSize { get; }
        double dLongBarSpacing { get; }
        int lNumTopLongBars { get; }
        int lTopLongBarSize { get; }
        int lNumBotLongBars { get; }
        int lBotLongBarSize { get; }
        int lSideBarSize { get; }
        double dSideBarSpacing { get; }
        /// <summary>
        /// Both a "Uniform" and a plain stirrup size and spacing are exposed. A reader must pick
        /// the pair that matches how the beam is laid out.
        /// </summary>
        int lStirrupSizeUniform { get; }
        int lStirrupSize { get; }
        double dTransBarSpacingUniform { get; }
        double dStirrupSpacing { get; }
        /// <summary>
        /// Design cuts and points are reached through methods, not properties, like the other child
        /// collections in this file.
        /// </summary>
        IWallSectionDsnCuts GetWallSectionDsnCuts();
        IPoints GetPoints();
    }

    [ComImport, Guid("A439F0B8-0CC8-4025-BF83-596C51EB7167"), TypeLibType((short)4160)]
    public interface IWallSectionDsnCuts
    {
        int GetCount();
        IWallSectionDsnCut GetAt(int uid);
    }

    [ComImport, Guid("CDC04204-8D6C-4449-913D-3C872818050A"), TypeLibType((short)4160)]
    public interface IWallSectionDsnCut
    {
        /// <summary>
        /// Each cut reports only the UID of a related member, as an int.
        /// </summary>
        int lRelativeMemberUID { get; }
    }
}
