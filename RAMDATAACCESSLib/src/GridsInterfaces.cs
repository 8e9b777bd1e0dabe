/*
 * Grid systems are read as a collection that counts, indexes, adds and deletes them. Each grid
 * system carries an orientation type, rotation, x and y offsets and a label, and hands out its own
 * grid collection. A caller walks GetCount and GetAt on the systems, calls GetGrids on each one,
 * then walks the grids the same way. The runtime binds each call to a slot by where it is
 * declared, so inserting, removing or reordering members shifts every later call.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: grids.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3B46F81D-CCB5-4FF6-9B9D-D934147D9065"), TypeLibType((short)4160)]
    public interface IGridSystems
    {
        int GetCount();
        IGridSystem GetAt(int i);
        IGridSystem Add(string gridSystemName);
        /// <summary>
        /// Delete's argument is named uid, matching the lUID getter on IGridSystem, not the
        /// position that GetAt takes.
        /// </summary>
        void Delete(int uid);
    }

    [ComImport, Guid("A146B279-25AD-49B0-B150-42545CFBB195"), TypeLibType((short)4160)]
    public interface IGridSystem
    {
        int lUID { get; }
        SGridSysType eOrientationType { get; set; }
        double dRotation { get; set; }
        double dXOffset { get; set; }
        double dYOffset { get; set; }
        string strLabel { get; set; }
        IModelGrids GetGrids();
    }

    [ComImport, Guid("5C785F80-C04E-45E6-BE82-51C99B6D6EBC"), TypeLibType((short)4160)]
    public interface IModelGrids
    {
        IModelGrid Get(int uid);
        int GetCount();
        IModelGrid GetAt(int gridIter);
        void Delete(int uid);
        IModelGrid Add(string label, EGridAxis axis, double coordinate);
    }

    [ComImport, Guid("04E51347-8828-41DD-9ECF-2FC78008AA5D"), TypeLibType((short)4160)]
    public interface IModelGrid
    {
        int lUID { get; }
        /// <summary>
        /// eAxis has only a getter here, so a grid's axis is chosen once, through the axis argument
        /// of IModelGrids.Add.
        /// </summary>
        EGridAxis eAxis { get; }
        double dCoordinate_Angle { get; set; }
        double dMaxLimitValue { get; set; }
        double dMinLimitValue { get; set; }
        string strLabel { get; set; }
        int bDisplayLabelAtI { get; set; }
        int bDisplayLabelAtJ { get; set; }
        int bApplyMaxLimit { get; set; }
        int bApplyMinLimit { get; set; }
    }
}
