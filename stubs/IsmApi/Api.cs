// Stand-in for the model-repository API: start-up, entry point, the API object (geometry factories, repository
// calls, commands) and the filter base class. There is no user interface here: the ...WithUi calls do what the
// ...WithoutUi calls do and answer as if the user accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Bentley.Structural.Ism.Api_3_0
{
    public static class BackgroundIsmStartup
    {
        // Null until Startup has run.
        public static IIsmApi IsmApi { get; private set; }

        public static void Startup(string applicationName)
        {
            if (IsmApi == null)
                IsmApi = new IsmApi(applicationName);
        }
    }

    public static class IsmEntryPoint
    {
        public static int ApiMajorVersion { get { return 3; } }
        public static int ApiMinorVersion { get { return 0; } }
        public static bool IsIsmInstalled() { return true; }
    }

    public static class GeometryUtils
    {
        public static IIsmApi Api { get { return BackgroundIsmStartup.IsmApi; } }
    }

    public static class ApiUtils
    {
        public const double InchesToMillimetersFactor = 25.4;
    }

    // Keeps the objects whose kind was registered; a kept object keeps all its properties.
    public abstract class IsmModelFilterByMap
    {
        readonly Dictionary<IsmObjectType, HashSet<string>> m_keepers = new Dictionary<IsmObjectType, HashSet<string>>();

        public void AddKeeperObjectType(IsmObjectType type)
        {
            if (!m_keepers.ContainsKey(type))
                m_keepers.Add(type, new HashSet<string>());
        }

        public void AddKeeperProperty(IsmObjectType type, string propertyName)
        {
            AddKeeperObjectType(type);
            m_keepers[type].Add(propertyName);
        }

        public virtual void Initialize(string initializerString) { }

        public virtual bool KeepObject(IIsmObject obj) { return m_keepers.ContainsKey(obj.IsmType); }

        // Loads the filter class from the DLL and initializes it.
        internal static IsmModelFilterByMap Load(string filterDllPath, string filterClassName, string filterInitializer)
        {
            if (string.IsNullOrEmpty(filterDllPath) || string.IsNullOrEmpty(filterClassName))
                return null;
            var type = Assembly.LoadFrom(filterDllPath).GetType(filterClassName, true);
            var filter = (IsmModelFilterByMap)Activator.CreateInstance(type);
            filter.Initialize(filterInitializer);
            return filter;
        }
    }

    class UpdateApplicationInfo : IIsmUpdateApplicationInfo
    {
        public List<IIsmObject> AddedObjects { get; } = new List<IIsmObject>();
        public List<IIsmObject> ModifiedObjects { get; } = new List<IIsmObject>();
        public List<IIsmObject> RemovedObjects { get; } = new List<IIsmObject>();
        public IIsmModel UpdatedModel { get; internal set; }
    }

    class IsmApi : IIsmApi
    {
        internal IsmApi(string applicationName) { ApplicationName = applicationName; }

        internal string ApplicationName { get; }

        internal IsmUserUnits UserUnits { get; private set; } = IsmUserUnits.None;

        public void SetUserUnits(IsmUserUnits units) { UserUnits = units; }

        public IIsmModel CreateModel() { return new IsmModel(); }

        public IIsmPoint3D NewPoint3D(double x, double y, double z) { return new Point3D(x, y, z); }
        public IIsmPoint2D NewPoint2D(double x, double y) { return new Point2D(x, y); }
        public IIsmLineSegment3D NewLineSegment3D(IIsmPoint3D start, IIsmPoint3D end) { return new LineSegment3D(start, end); }
        public IIsmLineSegment3D NewLineSegment3D(double x1, double y1, double z1, double x2, double y2, double z2) { return new LineSegment3D(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2)); }
        public IIsmLineSegment2D NewLineSegment2D(IIsmPoint2D start, IIsmPoint2D end) { return new LineSegment2D(start, end); }
        public IIsmCurve3D NewPolyline3D(IIsmPoint3D[] points) { return points.Length == 2 ? new LineSegment3D(points[0], points[1]) : new Polyline3D(points, false); }

        // A closed polyline lists each corner once: a repeated first point at the end is dropped.
        public IIsmCurve3D NewClosedPolyline3D(IIsmPoint3D[] points)
        {
            var list = points.ToList();
            if (list.Count > 1 && list[0].Equals(list[list.Count - 1], 0, 1e-9))
                list.RemoveAt(list.Count - 1);
            return new Polyline3D(list, true);
        }

        public IIsmPolyline2D NewPolyline2D(IIsmPoint2D[] points) { return new Polyline2D(points); }
        public IIsmSurface2D NewSurface2D(IIsmCurve2D boundary) { return new Surface2D(boundary); }
        public IIsmSurface2D NewCircle2D(IIsmPoint2D center, double radius) { return new Surface2D(new CircularArc2D(center, radius)); }
        public IIsmAxesOrientation3D NewAxesOrientation3D(IIsmPoint3D rAxis, IIsmPoint3D sAxis) { return new AxesOrientation3D(rAxis, sAxis); }
        public IIsmCoordinateSystem3D NewCoordinateSystem3D(IIsmPoint3D origin, IIsmAxesOrientation3D axes) { return new CoordinateSystem3D(origin, axes); }
        public IIsmVolumeExtrusion3D NewSolidExtrusion3D(IIsmCoordinateSystem3D cs, IIsmShape2D baseShape, double depth, IsmExtrusionPlacement placement) { return new VolumeExtrusion3D(cs, baseShape, depth, placement); }
        public IIsmVolumeExtrusion3D NewVolumeExtrusion3D(IIsmCoordinateSystem3D cs, IIsmShape2D baseShape, double depth, IsmExtrusionPlacement placement) { return new VolumeExtrusion3D(cs, baseShape, depth, placement); }

        const string SupportsCommand = "Api2.SupportsCommand";
        const string WriteIfc = "Api2.WriteIfc";

        // "Api2.SupportsCommand" (args: command name) answers whether the command exists;
        // "Api2.WriteIfc" (args: model, target path) writes the model's members as an IFC file.
        public object Command(string command, params object[] args)
        {
            switch (command)
            {
                case SupportsCommand:
                    var name = args != null && args.Length > 0 ? args[0] as string : null;
                    return name == SupportsCommand || name == WriteIfc;
                case WriteIfc:
                    IfcWriter.Write((IsmModel)args[0], (string)args[1], UserUnits, ApplicationName);
                    return true;
                default:
                    throw new NotSupportedException("Unknown command " + command);
            }
        }

        public bool CreateRepositoryWithUi(string repositoryPath, IIsmModel model, string applicationInfo)
        {
            CreateRepositoryWithoutUi(repositoryPath, model, applicationInfo);
            return true;
        }

        public void CreateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string changeDescription)
        {
            Repository.Write(repositoryPath, ((IsmModel)model).Objects, UserUnits, changeDescription);
        }

        // The objects read count as read by the link.
        public IIsmModel ReadRepositoryWithoutUi(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer)
        {
            var model = Repository.Read(repositoryPath, IsmModelFilterByMap.Load(filterDllPath, filterClassName, filterInitializer));
            Repository.Keep(repositoryPath, model.Objects);
            return model;
        }

        // The shadow model (the file as it is, for reference): what the link last read stays as it was.
        public IIsmModel ReadRepository(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer)
        {
            return Repository.Read(repositoryPath, IsmModelFilterByMap.Load(filterDllPath, filterClassName, filterInitializer));
        }

        public bool UpdateRepositoryWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string applicationInfo)
        {
            UpdateRepositoryWithoutUi(repositoryPath, model, filterDllPath, filterClassName, filterInitializer, IsmChangeMagnitude.Unknown, applicationInfo);
            return true;
        }

        public void UpdateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, IsmChangeMagnitude magnitude, string applicationInfo)
        {
            Repository.Update(repositoryPath, (IsmModel)model, IsmModelFilterByMap.Load(filterDllPath, filterClassName, filterInitializer), UserUnits, applicationInfo);
        }

        public IIsmUpdateApplicationInfo UpdateApplicationWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string applicationInfo)
        {
            return Repository.Diff(repositoryPath, (IsmModel)model, IsmModelFilterByMap.Load(filterDllPath, filterClassName, filterInitializer));
        }
    }
}

namespace Bentley.Structural.Ism
{
    // The namespace exists for the callers' using lines; nothing is taken from it.
    static class NamespaceMarker { }
}

namespace Bentley.Structural.Ism.Api
{
    static class NamespaceMarker { }
}

namespace Bentley.Structural.Ism.Api_3_0.ReinforcedConcrete
{
    static class NamespaceMarker { }
}

namespace Bentley.Structural.Ism.Utils
{
    public static class StaticVars
    {
        public const double DoubleComparisonTolerance = 1e-9;
    }
}
