// Stand-in for the model-repository API: the in-memory model. Objects are kept in insertion order with a
// look-up by Id; an object added without an Id gets a new GUID. Nodes are made at member ends, lists are
// returned as copies, and the coordinate change maps every position and direction stored in the model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_3_0
{
    class IsmModel : IIsmModel
    {
        readonly List<IsmObject> m_objects = new List<IsmObject>();
        readonly Dictionary<string, IsmObject> m_byId = new Dictionary<string, IsmObject>();

        internal IEnumerable<IsmObject> Objects { get { return m_objects; } }

        public IIsmModel ShadowModel { get; set; }

        internal T Add<T>(T obj, string id) where T : IsmObject
        {
            obj.IdGiven = !string.IsNullOrEmpty(id) && !m_byId.ContainsKey(id);
            obj.Id = obj.IdGiven ? id : Guid.NewGuid().ToString();
            obj.Model = this;
            m_objects.Add(obj);
            m_byId.Add(obj.Id, obj);
            return obj;
        }

        internal void Remove(IsmObject obj)
        {
            m_objects.Remove(obj);
            m_byId.Remove(obj.Id);
        }

        // Gives an object another Id and points every reference to it at the new Id.
        internal void ChangeId(IsmObject obj, string newId)
        {
            string oldId = obj.Id;
            m_byId.Remove(oldId);
            obj.Id = newId;
            obj.IdGiven = true;
            m_byId.Add(newId, obj);
            foreach (var o in m_objects)
                o.ReplaceReference(oldId, newId);
        }

        public IIsmObject FindObject(string id)
        {
            IsmObject obj;
            return id != null && m_byId.TryGetValue(id, out obj) ? obj : null;
        }

        public IIsmCurveMember FindCurveMember(string id) { return FindObject(id) as IIsmCurveMember; }
        public IIsmSurfaceMember FindSurfaceMember(string id) { return FindObject(id) as IIsmSurfaceMember; }
        public IIsmStory FindStory(string id) { return FindObject(id) as IIsmStory; }
        public IIsmParametricSection FindParametricSection(string id) { return FindObject(id) as IIsmParametricSection; }

        List<T> Get<T>() { return m_objects.OfType<T>().ToList(); }

        public List<IIsmObject> GetObjects() { return Get<IIsmObject>(); }
        public List<IIsmCurveMember> GetCurveMembers() { return Get<IIsmCurveMember>(); }
        public List<IIsmSurfaceMember> GetSurfaceMembers() { return Get<IIsmSurfaceMember>(); }
        public List<IIsmStory> GetStories() { return Get<IIsmStory>(); }
        public List<IIsmNode> GetNodes() { return Get<IIsmNode>(); }
        public List<IIsmConcrete> GetConcretes() { return Get<IIsmConcrete>(); }
        public List<IIsmSteel> GetSteels() { return Get<IIsmSteel>(); }
        public List<IIsmRebarMaterial> GetRebarMaterials() { return Get<IIsmRebarMaterial>(); }
        public List<IIsmCompositeDeck> GetCompositeDecks() { return Get<IIsmCompositeDeck>(); }
        public List<IIsmTableSteelDeck> GetTableSteelDecks() { return Get<IIsmTableSteelDeck>(); }
        public List<IIsmTableSection> GetTableSections() { return Get<IIsmTableSection>(); }
        public List<IIsmParametricSection> GetParametricSections() { return Get<IIsmParametricSection>(); }
        public List<IIsmSjiParallelChordJoistGirder> GetSjiParallelChordJoistGirders() { return Get<IIsmSjiParallelChordJoistGirder>(); }

        public IIsmCurveMember AddCurveMember(string id) { return Add(new CurveMember(), id); }
        public IIsmSurfaceMember AddSurfaceMember(string id) { return Add(new SurfaceMember(), id); }
        public IIsmStory AddStory(string id) { return Add(new Story(), id); }
        public IIsmCartesianGrid AddCartesianGrid(string id) { return Placed(Add(new CartesianGrid(), id)); }
        public IIsmRadialGrid AddRadialGrid(string id) { return Placed(Add(new RadialGrid(), id)); }

        // A new grid lies at the global origin along the global axes.
        static T Placed<T>(T grid) where T : Grid
        {
            grid.Values["Origin"] = new Point3D(0, 0, 0);
            grid.SetRAxisSAxis(new Point3D(1, 0, 0), new Point3D(0, 1, 0));
            return grid;
        }
        public IIsmConcrete AddConcrete(string id) { return Add(new Concrete(), id); }
        public IIsmSteel AddSteel(string id) { return Add(new Steel(), id); }
        public IIsmRebarMaterial AddRebarMaterial(string id) { return Add(new RebarMaterial(), id); }
        public IIsmCompositeDeck AddCompositeDeck(string id) { return Add(new CompositeDeck(), id); }
        public IIsmLoadCase AddLoadCase(string name) { var c = Add(new LoadCase(), null); c.Values["Name"] = name; return c; }
        public IIsmSjiParallelChordJoistGirder AddSjiParallelChordJoistGirder(string id) { var g = Add(new SjiParallelChordJoistGirder(), id); g.Values["JoistKind"] = IsmSteelJoistKind.Girder; return g; }

        public IIsmParametricSection AddParametricSection(string id, IsmParametricShapeKind kind)
        {
            var section = Add(new ParametricSection(), id);
            section.Values["Kind"] = kind;
            return section;
        }

        // Table objects are identified by their names: an existing one of the same names is returned, and a new
        // one takes the Id of the shadow model's object of the same names.
        T AddTable<T>(Func<T, bool> same, Func<T> create) where T : IsmObject
        {
            var existing = m_objects.OfType<T>().FirstOrDefault(same);
            if (existing != null)
                return existing;
            var shadow = ShadowModel as IsmModel;
            var match = shadow == null ? null : shadow.m_objects.OfType<T>().FirstOrDefault(same);
            return Add(create(), match == null ? null : match.Id);
        }

        public IIsmTableSection AddTableSection(string standardsOrganization, string sectionName)
        {
            return AddTable(s => s.StandardsOrganization == standardsOrganization && s.SectionName == sectionName, () =>
            {
                var s = new TableSection();
                s.Values["StandardsOrganization"] = standardsOrganization;
                s.Values["SectionName"] = sectionName;
                s.Values["Name"] = sectionName;
                return s;
            });
        }

        public IIsmTableSteelDeck AddTableSteelDeck(string organization, string revision, string profileName, double thickness)
        {
            return AddTable(d => d.Organization == organization && d.Revision == revision && d.ProfileName == profileName && d.Thickness == thickness, () =>
            {
                var d = new TableSteelDeck();
                d.Values["Organization"] = organization;
                d.Values["Revision"] = revision;
                d.Values["ProfileName"] = profileName;
                d.Values["Thickness"] = thickness;
                d.Values["Name"] = profileName;
                d.Values["DeckKind"] = IsmSteelDeckKind.Standard;
                return d;
            });
        }

        public IIsmTableSteelJoist AddTableSteelJoist(string standard, string joistName, IsmSteelJoistBearing bearing)
        {
            return AddTable(j => j.Name == joistName && j.Bearing == bearing && j.Standard == standard, () =>
            {
                var j = new TableSteelJoist();
                j.Values["Standard"] = standard;
                j.Values["Name"] = joistName;
                j.Values["Bearing"] = bearing;
                return j;
            });
        }

        public IIsmTableSteelJoist AddShadowTableSteelJoist(string joistName, IsmSteelJoistBearing bearing)
        {
            var shadow = ShadowModel as IsmModel;
            var match = shadow == null ? null : shadow.m_objects.OfType<TableSteelJoist>().FirstOrDefault(j => j.Name == joistName && j.Bearing == bearing);
            return AddTableSteelJoist(match == null ? null : match.Standard, joistName, bearing);
        }

        // There is no section or joist catalogue here: every name is accepted and stored as given.
        public bool IsTableSectionSupported(string standardsOrganization, string sectionName) { return !string.IsNullOrEmpty(sectionName); }
        public bool IsTableSteelJoistSupported(ref string standard, ref string joistName) { return !string.IsNullOrEmpty(joistName); }

        // A shadow joist is supported when the shadow model holds a joist of that name and bearing.
        public bool IsShadowTableSteelJoistSupported(string joistName, IsmSteelJoistBearing bearing)
        {
            var shadow = ShadowModel as IsmModel;
            return shadow != null && shadow.m_objects.OfType<TableSteelJoist>().Any(j => j.Name == joistName && j.Bearing == bearing);
        }

        void RemoveWhere<T>(Func<T, bool> unused) where T : IsmObject
        {
            foreach (var o in m_objects.OfType<T>().Where(unused).ToList())
                Remove(o);
        }

        // Removes the objects of the kind that no other object refers to.
        void RemoveUnreferenced(Func<IsmObject, bool> kind)
        {
            var referenced = new HashSet<string>(m_objects.SelectMany(o => o.ReferencedIds()));
            RemoveWhere<IsmObject>(o => kind(o) && !referenced.Contains(o.Id));
        }

        public void RemoveUnusedSections() { RemoveUnreferenced(o => o is FixedParametricSection); }
        public void RemoveUnusedMaterials() { RemoveUnreferenced(o => o is Concrete || o is Steel || o is CompositeDeck); }
        public void RemoveUnusedRebarMaterials() { RemoveUnreferenced(o => o is RebarMaterial); }
        public void RemoveUnusedTableSteelJoists() { RemoveUnreferenced(o => o is TableSteelJoist || o is SjiParallelChordJoistGirder); }
        public void RemoveUnusedTableSteelDecks() { RemoveUnreferenced(o => o is TableSteelDeck); }
        public void RemoveUnusedNodes() { RemoveWhere<Node>(n => n.Members.Count == 0); }

        double m_nodeMergingTolerance = 1e-3;

        // The end points of curve members and the corners of surface members.
        IEnumerable<Tuple<IIsmMember, IIsmPoint3D>> MemberPoints()
        {
            foreach (var o in m_objects)
            {
                var curve = o as CurveMember;
                var surface = o as SurfaceMember;
                if (curve != null && curve.Location != null)
                {
                    yield return Tuple.Create((IIsmMember)curve, curve.Location.StartPoint);
                    yield return Tuple.Create((IIsmMember)curve, curve.Location.EndPoint);
                }
                else if (surface != null && surface.Boundary != null)
                    foreach (var p in surface.Boundary.ControlPoints())
                        yield return Tuple.Create((IIsmMember)surface, p);
            }
        }

        // The member's node at the point, made when there is none and joined to every member with an end point there.
        internal IIsmNode NodeAt(IIsmPoint3D point, IIsmMember member)
        {
            var node = m_objects.OfType<Node>().Where(n => n.Members.Any(m => m.Id == member.Id)).OrderBy(n => n.Location.Distance(point)).FirstOrDefault();
            if (node != null && node.Location.Distance(point) <= m_nodeMergingTolerance)
                return node;
            node = m_objects.OfType<Node>().FirstOrDefault(n => n.Location.Distance(point) <= m_nodeMergingTolerance);
            if (node == null)
            {
                node = Add(new Node(), null);
                node.Values["Location"] = Point3D.Of(point);
            }
            foreach (var pair in MemberPoints().Where(p => p.Item2.Distance(point) <= m_nodeMergingTolerance).ToList())
                node.AddMember(pair.Item1);
            node.AddMember(member);
            return node;
        }

        // Makes a node at every member end point that has none within the merging tolerance, joins every member
        // to the nodes at its ends, and curve members to the nodes within connectionProximity of their span.
        // Returns the nodes made.
        public List<IIsmNode> AddMissingNodes(double connectionProximity, double nodeMergingTolerance)
        {
            m_nodeMergingTolerance = nodeMergingTolerance;
            var created = new List<IIsmNode>();
            foreach (var pair in MemberPoints().ToList())
            {
                var node = m_objects.OfType<Node>().FirstOrDefault(n => n.Location.Distance(pair.Item2) <= nodeMergingTolerance);
                if (node == null)
                {
                    node = Add(new Node(), null);
                    node.Values["Location"] = Point3D.Of(pair.Item2);
                    created.Add(node);
                }
                node.AddMember(pair.Item1);
            }
            foreach (var curve in m_objects.OfType<CurveMember>().Where(c => c.Location is IIsmLineSegment3D).ToList())
                foreach (var node in m_objects.OfType<Node>().ToList())
                    if (((IIsmLineSegment3D)curve.Location).DistanceFromSegment(node.Location) <= Math.Max(connectionProximity, nodeMergingTolerance))
                        node.AddMember(curve);
            return created;
        }

        // Rebuilds all nodes.
        public List<IIsmNode> FixNodes(double connectionProximity, double nodeMergingTolerance, double nodeMemberSeparationFactor)
        {
            RemoveWhere<Node>(n => true);
            return AddMissingNodes(connectionProximity, nodeMergingTolerance);
        }

        // Node positions are kept as made: the members' geometry is what the repository stores.
        public void MoveNodesIntoSimplifiedPlanes(List<IIsmNode> nodes, double planeTolerance, double nodeMergingTolerance) { }

        public void AlignNodes(List<IIsmNode> nodes, bool alignCurveMembers, bool alignSurfaceMembers) { }

        public void ToLocalCoordinates(IIsmCoordinateSystem3D cs)
        {
            var system = (CoordinateSystem3D)cs;
            Transform(p => system.ToLocalPoint(p), v => (Point3D)system.ToLocalVector(v));
        }

        public void ToGlobalCoordinates(IIsmCoordinateSystem3D cs)
        {
            var system = (CoordinateSystem3D)cs;
            Transform(system.ToGlobalPoint, system.ToGlobalVector);
        }

        // Point-valued properties that are positions; the other points are directions.
        static readonly HashSet<string> s_positions = new HashSet<string> { "Location", "LayoutPoint", "Origin" };

        // Feature geometry is given in the member's own coordinates and story elevations are moved by the caller.
        void Transform(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector)
        {
            foreach (var o in m_objects)
            {
                if (o is FeatureAddition || o is FeatureSubtraction)
                    continue;
                foreach (var key in o.Values.Keys.ToList())
                {
                    var g = o.Values[key] as Geometry;
                    if (g is Point3D)
                        o.Values[key] = s_positions.Contains(key) ? point((Point3D)g) : vector((Point3D)g);
                    else if (g != null)
                        o.Values[key] = g.Map(point, vector);
                }
            }
        }
    }
}
