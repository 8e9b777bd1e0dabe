// Stand-in for the model-repository API: the object classes (one per kind of repository object) with their
// methods and computed properties. Stored properties: Properties.cs. Back-references (UsedBy..., Openings,
// Nodes, ...) are computed from the forward references of the objects in the same model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Ism.Api_3_0
{
    partial class CurveMember : IsmObject, IIsmCurveMember
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmFeatureCurveObj; } }

        T AddChild<T>(T child, string id = null) where T : IsmObject
        {
            Model.Add(child, id);
            child.Values["Member"] = Id;
            return child;
        }

        T AddRebar<T>(string id) where T : Rebar, new()
        {
            var rebar = Model.Add(new T(), id);
            rebar.AddMember(this);
            return rebar;
        }

        public IIsmCircleParallelRebar AddCircleParallelRebar(string id) { return AddRebar<CircleParallelRebar>(id); }
        public IIsmRectangleParallelRebar AddRectangleParallelRebar(string id) { return AddRebar<RectangleParallelRebar>(id); }
        public IIsmCircleTieRebar AddCircleTieRebar(string id) { return AddRebar<CircleTieRebar>(id); }
        public IIsmRectangleTieRebar AddRectangleTieRebar(string id) { return AddRebar<RectangleTieRebar>(id); }
        public IIsmSpiralTieRebar AddSpiralTieRebar(string id) { return AddRebar<SpiralTieRebar>(id); }
        public IIsmOpenUTieRebar AddOpenUTieRebar(string id) { return AddRebar<OpenUTieRebar>(id); }
        public IIsmStraightPerpendicularRebar AddStraightPerpendicularRebar(string id) { return AddRebar<StraightPerpendicularRebar>(id); }
        public IIsmConcentratedSurfaceRebar AddConcentratedSurfaceRebar(string id) { return AddRebar<ConcentratedSurfaceRebar>(id); }

        public IIsmFeatureAddition AddFeatureAddition() { return AddChild(new FeatureAddition()); }
        public IIsmFeatureSubtraction AddFeatureSubtraction() { return AddChild(new FeatureSubtraction()); }

        public IIsmShearStudZone AddShearStudZone()
        {
            var zone = AddChild(new ShearStudZone());
            zone.Values["Index"] = ShearStudZones.Count - 1;
            return zone;
        }

        public List<IIsmObject> Features { get { return Model.Objects.Where(o => (o is FeatureAddition || o is FeatureSubtraction) && o.RefersTo("Member", Id)).Cast<IIsmObject>().ToList(); } }

        public List<IIsmShearStudZone> ShearStudZones { get { return UsedBy<IIsmShearStudZone>("Member"); } }

        public List<IIsmShearStudZone> ShearStudZonesInOrder { get { return ShearStudZones.OrderBy(z => z.Index).ToList(); } }

        public List<IIsmNode> Nodes { get { return UsedBy<IIsmNode>("Members"); } }

        // Ordered by the distance of their projection from the start of the member.
        public List<IIsmNode> NodesInOrder
        {
            get
            {
                var start = Location.StartPoint;
                var direction = Location.UnitVector();
                return Nodes.OrderBy(n => n.Location.Minus(start).DotProduct(direction)).ToList();
            }
        }

        // A curve member always ends at nodes: one is made (and joined to every member ending there) when none is there yet.
        public IIsmNode FirstNode { get { return Model.NodeAt(Location.StartPoint, this); } }

        public IIsmNode LastNode { get { return Model.NodeAt(Location.EndPoint, this); } }

        // Origin at the start, R along the member, S along the orientation (made perpendicular to R), T = R x S.
        public IIsmCoordinateSystem3D CoordinateSystemAtStart()
        {
            var r = Location.UnitVector();
            var orientation = Orientation ?? (Math.Abs(r.Z) > 0.999 ? new Point3D(1, 0, 0) : new Point3D(0, 0, 1));
            var s = orientation.Minus(r.Times(orientation.DotProduct(r)));
            return new CoordinateSystem3D(Location.StartPoint, new AxesOrientation3D(r, s));
        }

        public void CopyShadowMirrorAndAdjustAll() { CopyShadowProperty("MirrorShapeAboutYAxis"); }

        public void CopyShadowPlacementPointAndAdjustLocation() { CopyShadowProperty("PlacementPoint"); }

        public void SetPlacementPointAndAdjustLocation(IsmSectionPlacementPoint placementPoint) { PlacementPoint = placementPoint; }

        // Takes the shadow's stud zones, with their Ids, when their stud counts add up to the given count.
        public bool CopyShadowShearStudZones(int studCount)
        {
            var shadow = Shadow as CurveMember;
            if (shadow == null || shadow.ShearStudZones.Count == 0 || shadow.ShearStudZones.Sum(z => z.StudCount ?? 0) != studCount)
                return false;
            foreach (IsmObject zone in Model.Objects.OfType<ShearStudZone>().Where(z => z.RefersTo("Member", Id)).ToList())
                Model.Remove(zone);
            foreach (ShearStudZone zone in shadow.ShearStudZonesInOrder)
            {
                var copy = AddChild(new ShearStudZone(), zone.Id);
                foreach (var pair in zone.Values)
                    if (pair.Key != "Member")
                        copy.Values[pair.Key] = pair.Value;
            }
            return true;
        }

        // Vertical members become columns; horizontal ones beams, or horizontal braces when written as braces; the rest vertical braces.
        public void SetUseBasedOnLocation()
        {
            var direction = Location.UnitVector();
            if (Math.Abs(Math.Abs(direction.Z) - 1.0) < 1e-6)
                Use = IsmCurveMemberUse.Column;
            else if (Math.Abs(direction.Z) < 1e-6)
                Use = Use == IsmCurveMemberUse.Brace || Use == IsmCurveMemberUse.HorizontalBrace ? IsmCurveMemberUse.HorizontalBrace : IsmCurveMemberUse.Beam;
            else
                Use = IsmCurveMemberUse.VerticalBrace;
        }
    }

    partial class SurfaceMember : IsmObject, IIsmSurfaceMember
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmFeatureAdditionObj; } }

        T AddOwned<T>(T child, string id) where T : IsmObject
        {
            Model.Add(child, id);
            child.Values["SurfaceMember"] = Id;
            return child;
        }

        T AddRebar<T>(string id) where T : Rebar, new()
        {
            var rebar = Model.Add(new T(), id);
            rebar.AddMember(this);
            return rebar;
        }

        public IIsmSurfaceMemberOpening AddOpening(string id) { return AddOwned(new SurfaceMemberOpening(), id); }
        public IIsmSurfaceMemberModifier AddModifier(string id) { return AddOwned(new SurfaceMemberModifier(), id); }
        public IIsmAreaSurfaceRebar AddAreaSurfaceRebar(string id) { return AddRebar<AreaSurfaceRebar>(id); }
        public IIsmConcentratedSurfaceRebar AddConcentratedSurfaceRebar(string id) { return AddRebar<ConcentratedSurfaceRebar>(id); }
        public IIsmLayerParallelRebar AddLayerParallelRebar(string id) { return AddRebar<LayerParallelRebar>(id); }
        public IIsmRectangleTieRebar AddRectangleTieRebar(string id) { return AddRebar<RectangleTieRebar>(id); }

        public List<IIsmSurfaceMemberOpening> Openings { get { return UsedBy<IIsmSurfaceMemberOpening>("SurfaceMember"); } }
        public List<IIsmSurfaceMemberModifier> Modifiers { get { return UsedBy<IIsmSurfaceMemberModifier>("SurfaceMember"); } }
        public List<IIsmRebar> Rebars { get { return UsedBy<IIsmRebar>("Members"); } }
        public List<IIsmNode> Nodes { get { return UsedBy<IIsmNode>("Members"); } }

        public List<IIsmMember> NodeConnectedMembers
        {
            get { return Nodes.SelectMany(n => n.Members).Where(m => m.Id != Id).GroupBy(m => m.Id).Select(g => g.First()).ToList(); }
        }

        public bool HasUniformThickness { get { var t = Thickness; return t != null && t.Length > 0 && t.All(x => x == t[0]); } }

        public double? AverageThickness { get { var t = Thickness; return t == null || t.Length == 0 ? (double?)null : t.Average(); } }

        public void SetUniformThickness(double thickness) { Values["Thickness"] = new[] { thickness }; }

        public void SetUniformOffset(double offset) { Values["Offset"] = offset; }
        internal double? Offset { get { return Get<double?>(); } }

        public void SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface placementSurface) { PlacementSurface = placementSurface; }

        public void CopyShadowPlacementSurfaceAndAdjustAll() { CopyShadowProperty("PlacementSurface"); }

        public void CopyCompatibleShadowSystemKind() { if (Shadow != null) CopyShadowProperty("SystemKind"); }

        public void CopyShadowBoundaryPointOrderAndAdjustAll() { BoundaryOrder.CopyShadowOrder(this, "Boundary"); }

        // The boundary is kept as given: corner order is what the callers compare and copy from the shadow.
        public void PutInStandardForm() { }
    }

    static class BoundaryOrder
    {
        // Takes the shadow's boundary when it holds the same corners (in any order or direction).
        internal static void CopyShadowOrder(IsmObject obj, string property)
        {
            var shadow = obj.Shadow;
            object mine, theirs;
            if (shadow == null || !obj.Values.TryGetValue(property, out mine) || !shadow.Values.TryGetValue(property, out theirs))
                return;
            var a = ((IIsmCurve3D)mine).ControlPoints();
            var b = ((IIsmCurve3D)theirs).ControlPoints();
            if (a.Count == b.Count && a.All(p => b.Any(q => q.Equals(p, 0, 1e-4))))
                obj.Values[property] = theirs;
        }
    }

    partial class SurfaceMemberModifier : IsmObject, IIsmSurfaceMemberModifier
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmFeatureBoundObj; } }
        internal override string OwnerId { get { return Values.ContainsKey("SurfaceMember") ? (string)Values["SurfaceMember"] : null; } }
        public double[] Thickness { get { return Get<double[]>(); } }
        public double? AverageThickness { get { var t = Thickness; return t == null || t.Length == 0 ? (double?)null : t.Average(); } }
        public void SetUniformThickness(double thickness) { Values["Thickness"] = new[] { thickness }; }
        public void SetPlacementSurfaceAndAdjustOffset(IsmPlacementSurface placementSurface) { PlacementSurface = placementSurface; }
        public void CopyShadowBoundaryPointOrderAndAdjustAll() { BoundaryOrder.CopyShadowOrder(this, "Boundary"); }
    }

    partial class SurfaceMemberOpening : IsmObject, IIsmSurfaceMemberOpening
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmFeatureOpeningObj; } }
        internal override string OwnerId { get { return Values.ContainsKey("SurfaceMember") ? (string)Values["SurfaceMember"] : null; } }
        public void CopyShadowBoundaryPointOrder() { BoundaryOrder.CopyShadowOrder(this, "Boundary"); }

        // Projects the boundary on the plane of the surface member's boundary.
        public void ForceBoundaryToBeInSurfaceMemberSurface()
        {
            var owner = SurfaceMember as SurfaceMember;
            var plane = owner == null ? null : owner.Boundary as Polyline3D;
            if (plane == null || Boundary == null)
                return;
            var normal = plane.Normal();
            var origin = plane.StartPoint;
            Values["Boundary"] = new Polyline3D(Boundary.ControlPoints().Select(p => p.Minus(normal.Times(p.Minus(origin).DotProduct(normal)))), true);
        }
    }

    partial class Story : IsmObject, IIsmStory
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmGridlinesObj; } }
        public void AddGrid(IIsmGrid grid) { AddRef("Grids", grid); }
        internal string[] Grids { get { return Get<string[]>(); } }
    }

    abstract partial class Grid : IsmObject
    {
        public bool IsPlanGrid { get { return true; } }
        public List<IIsmStory> UsedByStories { get { return UsedBy<IIsmStory>("Grids"); } }
        public void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis)
        {
            Values["RAxis"] = rAxis.UnitVector();
            Values["SAxis"] = sAxis.UnitVector();
        }
        internal IIsmPoint3D SAxis { get { return Get<IIsmPoint3D>(); } }

        protected T AddLine<T>(T line, string id) where T : IsmObject
        {
            Model.Add(line, id);
            line.Values["Grid"] = Id;
            return line;
        }
    }

    partial class CartesianGrid : Grid, IIsmCartesianGrid
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmStoryObj; } }
        public IIsmCartesianGridLine AddRGridLine(string id) { var line = AddLine(new CartesianGridLine(), id); line.Values["IsRGridLine"] = true; return line; }
        public IIsmCartesianGridLine AddSGridLine(string id) { var line = AddLine(new CartesianGridLine(), id); line.Values["IsRGridLine"] = false; return line; }
        public bool IsOrthogonal { get { return RAxis == null || SAxis == null || Math.Abs(RAxis.DotProduct(SAxis)) < 1e-9; } }
    }

    partial class RadialGrid : Grid, IIsmRadialGrid
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmLinearStoryGridLineObj; } }
        public IIsmRadialGridLine AddRadialGridLine(string id) { return AddLine(new RadialGridLine(), id); }
        public IIsmCircularGridLine AddCircularGridLine(string id) { return AddLine(new CircularGridLine(), id); }
    }

    abstract class GridLineBase : IsmObject
    {
        internal override string OwnerId { get { return Values.ContainsKey("Grid") ? (string)Values["Grid"] : null; } }

        // A grid line is placed by its coordinate, angle or radius.
        internal override List<double[]> PlaceKey()
        {
            return Values.Where(p => p.Value is double && (p.Key == "Coordinate" || p.Key == "Angle" || p.Key == "Radius"))
                .Select(p => new[] { (double)p.Value, Values.ContainsKey("IsRGridLine") && (bool)Values["IsRGridLine"] ? 1.0 : 0.0 }).ToList();
        }
    }

    partial class CartesianGridLine : GridLineBase, IIsmCartesianGridLine
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmLinearGridLineObj; } }
    }

    partial class RadialGridLine : GridLineBase, IIsmRadialGridLine
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRadialGridLineObj; } }
    }

    partial class CircularGridLine : GridLineBase, IIsmCircularGridLine
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmArclineGridLineObj; } }
    }

    partial class Concrete : IsmObject, IIsmConcrete
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmMaterialObj; } }
        public List<IIsmCurveMember> UsedByCurveMembers { get { return UsedBy<IIsmCurveMember>("Material"); } }
    }

    partial class Steel : IsmObject, IIsmSteel
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarMaterialObj; } }
        public List<IIsmCurveMember> UsedByCurveMembers { get { return UsedBy<IIsmCurveMember>("Material"); } }
    }

    partial class RebarMaterial : IsmObject, IIsmRebarMaterial
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarAreaDefnObj; } }
    }

    partial class CompositeDeck : IsmObject, IIsmCompositeDeck
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmCompositeSteelDeckObj; } }
    }

    // Without the maker's deck catalogue the profile dimensions are those stored with the deck (none by default).
    partial class TableSteelDeck : IsmObject, IIsmTableSteelDeck, IIsmParametricSteelDeck
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmJoistObj; } }
        public List<IIsmCompositeDeck> UsedByCompositeDecks { get { return UsedBy<IIsmCompositeDeck>("SteelDeck"); } }
        public List<IIsmSurfaceMember> UsedBySurfaceMembers { get { return UsedBy<IIsmSurfaceMember>("Material"); } }
        public List<IIsmSurfaceMemberModifier> UsedBySurfaceMemberModifiers { get { return UsedBy<IIsmSurfaceMemberModifier>("Material"); } }
        internal double[] Dimensions { get { return Get<double[]>(); } }

        double Dimension(int i) { var d = Dimensions; return d != null && d.Length > i ? d[i] : 0.0; }

        public void GetSineWaveDeckDimensions(ref double depth, ref double pitch) { depth = Dimension(0); pitch = Dimension(1); }

        public void GetStandardDeckDimensions(ref double depth, ref double pitch, ref double topWidth, ref double bottomWidth)
        {
            depth = Dimension(0); pitch = Dimension(1); topWidth = Dimension(2); bottomWidth = Dimension(3);
        }
    }

    // Dimensions are stored as one list in the order of the Set...Dimensions arguments.
    abstract partial class FixedParametricSection : IsmObject
    {
        public List<IIsmCurveMember> UsedByCurveMembers { get { return UsedBy<IIsmCurveMember>("Section"); } }
        internal IsmParametricShapeKind? Kind { get { return Get<IsmParametricShapeKind?>(); } }
        internal double[] Dimensions { get { return Get<double[]>(); } }

        public IsmParametricShapeKind? ParametricShapeKind() { return Kind; }

        protected void SetDimensions(params double[] values) { Values["Dimensions"] = values; }

        protected double D(int i) { var d = Dimensions; return d != null && d.Length > i ? d[i] : 0.0; }

        public void GetCShapeDimensions(ref double depth, ref double flangeThickness, ref double flangeWidth, ref double webThickness) { depth = D(0); flangeThickness = D(1); flangeWidth = D(2); webThickness = D(3); }
        public void GetIShapeDimensions(ref double depth, ref double flangeThickness, ref double flangeWidth, ref double webThickness) { depth = D(0); flangeThickness = D(1); flangeWidth = D(2); webThickness = D(3); }
        public void GetDoubleLShapeDimensions(ref double depth, ref double width, ref double thickness, ref double gap) { depth = D(0); width = D(1); thickness = D(2); gap = D(3); }
        public void GetHollowCircleDimensions(ref double diameter, ref double thickness) { diameter = D(0); thickness = D(1); }
        public void GetHollowRectangleDimensions(ref double depth, ref double width, ref double thickness) { depth = D(0); width = D(1); thickness = D(2); }
        public void GetLShapeDimensions(ref double depth, ref double width, ref double thickness) { depth = D(0); width = D(1); thickness = D(2); }
        public void GetRoundedHollowRectangleDimensions(ref double depth, ref double width, ref double thickness, ref double radius) { depth = D(0); width = D(1); thickness = D(2); radius = D(3); }
        public void GetSolidCircleDimensions(out double diameter) { diameter = D(0); }
        public void GetSolidRectangleDimensions(out double depth, out double width) { depth = D(0); width = D(1); }
        public void GetTShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness) { depth = D(0); flangeThickness = D(1); flangeWidth = D(2); webThickness = D(3); }
    }

    partial class ParametricSection : FixedParametricSection, IIsmParametricSection
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmParametricShapeObj; } }
        public void SetCShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness) { SetDimensions(depth, flangeThickness, flangeWidth, webThickness); }
        public void SetIShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness) { SetDimensions(depth, flangeThickness, flangeWidth, webThickness); }
        public void SetTShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness) { SetDimensions(depth, flangeThickness, flangeWidth, webThickness); }
        public void SetDoubleLShapeDimensions(double depth, double width, double thickness, double gap) { SetDimensions(depth, width, thickness, gap); }
        public void SetHollowCircleDimensions(double diameter, double thickness) { SetDimensions(diameter, thickness); }
        public void SetHollowRectangleDimensions(double depth, double width, double thickness) { SetDimensions(depth, width, thickness); }
        public void SetLShapeDimensions(double depth, double width, double thickness) { SetDimensions(depth, width, thickness); }
        public void SetSolidCircleDimensions(double diameter) { SetDimensions(diameter); }
        public void SetSolidRectangleDimensions(double depth, double width) { SetDimensions(depth, width); }
    }

    // Without the maker's section catalogue a table section has no shape kind and no dimensions.
    partial class TableSection : FixedParametricSection, IIsmTableSection
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmProfileObj; } }
    }

    partial class TableSteelJoist : IsmObject, IIsmTableSteelJoist
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmJoistMemberObj; } }
        internal string Standard { get { return Get<string>(); } }
        public List<IIsmCurveMember> UsedByCurveMembers { get { return UsedBy<IIsmCurveMember>("Section"); } }
    }

    partial class SjiParallelChordJoistGirder : IsmObject, IIsmSjiParallelChordJoistGirder
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmSpaceObj; } }
        public List<IIsmCurveMember> UsedByCurveMembers { get { return UsedBy<IIsmCurveMember>("Section"); } }

        // The SJI designation: depth in inches, G, spaces N, point load in kips, K.
        public void SetStandardSjiName()
        {
            Name = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}G{1}N{2}K", Depth, Spaces, PointLoad);
        }

        public void GetSjiGirderParallelChord(ref double depth, ref int spaces, ref double pointLoad, ref IsmLimitState loadKind, ref IsmSteelJoistBearing bearing)
        {
            depth = Depth; spaces = Spaces; pointLoad = PointLoad; loadKind = LoadKind; bearing = Bearing;
        }
    }

    partial class FeatureAddition : IsmObject, IIsmFeatureAddition
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmCurveMemberObj; } }
        internal override string OwnerId { get { return Values.ContainsKey("Member") ? (string)Values["Member"] : null; } }
        internal IIsmCurveMember Member { get { return GetRef<IIsmCurveMember>(); } }
    }

    // Both kinds of curve-member feature are of the filter's curve-member feature kind.
    partial class FeatureSubtraction : IsmObject, IIsmFeatureSubtraction
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmCurveMemberObj; } }
        internal override string OwnerId { get { return Values.ContainsKey("Member") ? (string)Values["Member"] : null; } }
        internal IIsmCurveMember Member { get { return GetRef<IIsmCurveMember>(); } }
    }

    partial class ShearStudZone : IsmObject, IIsmShearStudZone
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmShearStudZoneObj; } }
        internal IIsmCurveMember Member { get { return GetRef<IIsmCurveMember>(); } }
    }

    partial class LoadCase : IsmObject, IIsmLoadCase
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmLoadCaseObj; } }
        internal string Name { get { return Get<string>(); } }

        T AddLoad<T>(T load, IIsmObject member, string name) where T : IsmObject
        {
            Model.Add(load, null);
            load.Values["LoadCase"] = Id;
            load.Values["Member"] = member.Id;
            if (name != null)
                load.Values["Name"] = name;
            return load;
        }

        public IIsmCurveForceMemberLoad AddCurveForce(IIsmSpanningMember member, string name) { return AddLoad(new CurveForceMemberLoad(), member, name); }
        public IIsmPointForceMemberLoad AddPointForce(IIsmSpanningMember member, string name) { return AddLoad(new PointForceMemberLoad(), member, name); }
        public IIsmSurfaceForceMemberLoad AddSurfaceForce(IIsmSurfaceMember member, string name) { return AddLoad(new SurfaceForceMemberLoad(), member, name); }
    }

    // Loads: the "CopyShadowForceInMemberCoordinatesAndAdjustLoads" command keeps the shadow's force and moment
    // values where they equal the new ones within tolerance, so that an unchanged load reads as unchanged.
    abstract class MemberLoad : IsmObject
    {
        internal IIsmLoadCase LoadCase { get { return GetRef<IIsmLoadCase>(); } }
        internal IIsmSpanningMember Member { get { return GetRef<IIsmSpanningMember>(); } }
        internal string Name { get { return Get<string>(); } }
        internal IIsmPoint3D Moment { get { return Get<IIsmPoint3D>(); } }

        public void SetUniformForceAndMoment(IIsmPoint3D force, IIsmPoint3D moment)
        {
            Set(force, "Force");
            Set(moment, "Moment");
        }

        public object Command(string command, params object[] args)
        {
            if (command != "CopyShadowForceInMemberCoordinatesAndAdjustLoads")
                throw new NotSupportedException(command);
            var shadow = Shadow;
            if (shadow == null)
                return false;
            foreach (var name in new[] { "Force", "Moment" })
            {
                object mine, theirs;
                if (Values.TryGetValue(name, out mine) && shadow.Values.TryGetValue(name, out theirs) && ((IIsmPoint3D)mine).Equals((IIsmPoint3D)theirs, 1e-9, 1e-9))
                    Values[name] = theirs;
            }
            return true;
        }
    }

    partial class CurveForceMemberLoad : MemberLoad, IIsmCurveForceMemberLoad
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmCurveLoadObj; } }
        internal IIsmPoint3D Force { get { return Get<IIsmPoint3D>(); } }
    }

    partial class PointForceMemberLoad : MemberLoad, IIsmPointForceMemberLoad
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmPointLoadObj; } }
    }

    partial class SurfaceForceMemberLoad : MemberLoad, IIsmSurfaceForceMemberLoad
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmPointLoadOnSpectrumObj; } }
        internal IIsmPoint3D Force { get { return Get<IIsmPoint3D>(); } }
    }

    partial class Node : IsmObject, IIsmNode
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmStructureGroupObj; } }
        public List<IIsmMember> Members { get { return GetRefs<IIsmMember>("Members"); } }
        internal void AddMember(IIsmMember member) { AddRef("Members", member); }
        public void RemoveMember(IIsmMember member) { RemoveRef("Members", member); }
    }

    // Every rebar belongs to the members it was added to.
    abstract class Rebar : IsmObject, IIsmRebar
    {
        internal string[] Members { get { return Get<string[]>(); } }
        public void AddMember(IIsmSpanningMember member) { AddRef("Members", member); }

        // Nothing to normalise in a stored rebar description.
        public void PutInStandardForm() { }

        public void SetStartHookDirectionsOutward() { Values["StartHookDirections"] = "Outward"; }
        public void SetEndHookDirectionsOutward() { Values["EndHookDirections"] = "Outward"; }
        public void SetEndHookDirectionsInward() { Values["EndHookDirections"] = "Inward"; }
        internal string StartHookDirections { get { return Get<string>(); } }
        internal string EndHookDirections { get { return Get<string>(); } }

        public void SetSAxisTAxis(IIsmPoint3D sAxis, IIsmPoint3D tAxis)
        {
            Values["SAxis"] = sAxis;
            Values["TAxis"] = tAxis;
        }
        internal IIsmPoint3D SAxis { get { return Get<IIsmPoint3D>(); } }
    }

    partial class CircleParallelRebar : Rebar, IIsmCircleParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarCircleObj; } }
    }

    // Bars placed in the section's S-T plane: corners, then the bars between them on each face.
    partial class RectangleParallelRebar : Rebar, IIsmRectangleParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarCageObj; } }

        public List<IIsmPoint2D> BarPositions
        {
            get
            {
                double w = (Width ?? 0.0) / 2.0, d = (Depth ?? 0.0) / 2.0;
                var positions = new List<IIsmPoint2D>();
                if ((CornerBarCount ?? 0) > 0)
                    positions.AddRange(new[] { new Point2D(-w, -d), new Point2D(w, -d), new Point2D(w, d), new Point2D(-w, d) });
                Action<int?, double, double, double, double> face = (count, x0, y0, x1, y1) =>
                {
                    int n = count ?? 0;
                    for (int i = 1; i <= n; i++)
                        positions.Add(new Point2D(x0 + (x1 - x0) * i / (n + 1), y0 + (y1 - y0) * i / (n + 1)));
                };
                face(BottomBarCount, -w, -d, w, -d);
                face(RightBarCount, w, -d, w, d);
                face(TopBarCount, w, d, -w, d);
                face(LeftBarCount, -w, d, -w, -d);
                return positions;
            }
        }
    }

    // Parallel bars counted across a width: of the filter's kind for counted parallel bars.
    partial class LayerParallelRebar : Rebar, IIsmLayerParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarCircleObj; } }
        public void SetUniformStartHookDirection(double direction) { Values["StartHookDirection"] = direction; }
        public void SetUniformEndHookDirection(double direction) { Values["EndHookDirection"] = direction; }
        internal double? StartHookDirection { get { return Get<double?>(); } }
        internal double? EndHookDirection { get { return Get<double?>(); } }
    }

    partial class CircleTieRebar : Rebar, IIsmCircleTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarLinearObj; } }
    }

    partial class RectangleTieRebar : Rebar, IIsmRectangleTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarHoopObj; } }
    }

    partial class SpiralTieRebar : Rebar, IIsmSpiralTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarRectangleObj; } }
    }

    partial class OpenUTieRebar : Rebar, IIsmOpenUTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarSpiralObj; } }
    }

    partial class StraightPerpendicularRebar : Rebar, IIsmStraightPerpendicularRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarSpiralLinearObj; } }
    }

    partial class AreaSurfaceRebar : Rebar, IIsmAreaSurfaceRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmRebarSurfaceObj; } }
    }

    partial class ConcentratedSurfaceRebar : Rebar, IIsmConcentratedSurfaceRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmStraightRebarSurfaceObj; } }
    }
}
