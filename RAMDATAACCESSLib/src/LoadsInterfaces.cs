/*
 * Loads are read in two steps. A floor type's line, point or surface load sets each give a
 * location and an lPropertySetUID. That uid is then looked up in the matching model-level
 * property-set collection, which gives the dead, live, construction dead and construction live
 * values and the live-load case type. Every property declared here has only a getter, so these
 * interfaces read loads and never write them. The location differs by kind: line sets give two
 * coordinates, point sets give one, and surface sets give a list of points.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: loads.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BE86F933-D49E-4D2A-BC1C-F14929CF6EBC"), TypeLibType((short)4160)]
    public interface ILineLoadSets
    {
        int GetCount();
        /// <summary>
        /// GetAt works by position alongside GetCount, whereas the property-set collections' Get
        /// takes a uid.
        /// </summary>
        ILineLoadSet GetAt(int j);
    }

    [ComImport, Guid("F21B44D9-0BF4-42D6-AC0E-989ED9B36AC2"), TypeLibType((short)4160)]
    public interface ILineLoadSet
    {
        SCoordinate sCoordinateStart { get; }
        SCoordinate sCoordinateEnd { get; }
        int lUID { get; }
        /// <summary>
        /// This uid is the key passed to ILineLoadPropertySets.Get, reached through
        /// IModel.GetLineLoadPropertySets, to fetch this set's load values.
        /// </summary>
        int lPropertySetUID { get; }
    }

    [ComImport, Guid("1F8ACC6F-96F2-4CE4-B3E7-1587AECFF6F4"), TypeLibType((short)4160)]
    public interface ILineLoadPropertySets
    {
        ILineLoadPropertySet Get(int uid);
    }

    [ComImport, Guid("9210C345-6096-4830-B9D3-4E2D23655191"), TypeLibType((short)4160)]
    public interface ILineLoadPropertySet
    {
        double dDeadLoad { get; }
        double dLiveLoad { get; }
        double dConstDeadLoad { get; }
        double dConstLiveLoad { get; }
        /// <summary>
        /// The point and surface property sets declare the same five getters with the same names
        /// and types, so code that reads any of the three kinds can share one shape.
        /// </summary>
        ELoadCaseType eLiveLoadType { get; }
    }

    [ComImport, Guid("C852D96F-7F3D-408C-8153-F175B9364D15"), TypeLibType((short)4160)]
    public interface IPointLoadSets
    {
        int GetCount();
        IPointLoadSet GetAt(int j);
    }

    [ComImport, Guid("CFEECABA-05D5-40A7-A063-78F31EB014D3"), TypeLibType((short)4160)]
    public interface IPointLoadSet
    {
        /// <summary>
        /// The location property has the same name as its type, SCoordinate. Where both appear in
        /// an expression, C# resolves which one is meant from the context.
        /// </summary>
        SCoordinate SCoordinate { get; }
        int lUID { get; }
        int lPropertySetUID { get; }
    }

    [ComImport, Guid("AFB644FA-3737-4349-9DEA-EEE49657BAF3"), TypeLibType((short)4160)]
    public interface IPointLoadPropertySets
    {
        IPointLoadPropertySet Get(int uid);
    }

    [ComImport, Guid("2E5C0193-393B-4AD8-A6B4-7B994FBA57E6"), TypeLibType((short)4160)]
    public interface IPointLoadPropertySet
    {
        double dDeadLoad { get; }
        double dLiveLoad { get; }
        double dConstDeadLoad { get; }
        double dConstLiveLoad { get; }
        ELoadCaseType eLiveLoadType { get; }
    }

    [ComImport, Guid("6159B325-D0CC-410D-B895-8D26FB525332"), TypeLibType((short)4160)]
    public interface ISurfaceLoadSets
    {
        int GetCount();
        ISurfaceLoadSet GetAt(int j);
    }

    [ComImport, Guid("96246D43-7128-49CF-BD7C-9654ECAF5280"), TypeLibType((short)4160)]
    public interface ISurfaceLoadSet
    {
        int lUID { get; }
        int lPropertySetUID { get; }
        /// <summary>
        /// A surface load set has no coordinate properties. Its outline comes from GetPoints, and
        /// its values come from ISurfaceLoadPropertySets, reached through
        /// IModel.GetSurfaceLoadPropertySets.
        /// </summary>
        IPoints GetPoints();
    }

    [ComImport, Guid("70C6863B-5DB2-44A2-8A49-606580FE52FF"), TypeLibType((short)4160)]
    public interface ISurfaceLoadPropertySets
    {
        ISurfaceLoadPropertySet Get(int uid);
    }

    [ComImport, Guid("1CB9ED46-7759-4581-B710-D08D20B783CA"), TypeLibType((short)4160)]
    public interface ISurfaceLoadPropertySet
    {
        double dDeadLoad { get; }
        double dLiveLoad { get; }
        double dConstDeadLoad { get; }
        double dConstLiveLoad { get; }
        ELoadCaseType eLiveLoadType { get; }
    }
}
